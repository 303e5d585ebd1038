/*
 * Two test entry points look for the highest DUT Tx power at which spurious emissions stay under a
 * peak limit. The first builds evenly shifted scan segments around the Tx channel and passes them
 * to the second. The second takes explicit start and stop lists. It copies the caller's analyzer
 * choices into the shared SA_operationSettings object. It then works out the combined gain, stores
 * the gain-adjusted limit in the shared combinedSpurPeakLimit field, and returns the boolean from
 * FindMaxPowerSpurComplianceAllSegments. Each entry point stops DUT Tx, presets the analyzer and
 * waits 5 s before its own work, and turns any exception into a logged false result.
 */
using System;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TestResource;
using System.Threading;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region ETSI Spur

        /// <summary>
        /// <para>Runs the restricted band spurious emission test on scan segments placed relative to the Tx channel.</para>
        /// </summary>
        [QTMParameter("channel", "3000", " ", " ", "", " Tx Center frequency in MHz or channel number")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS0", " ", " ", "WLAN_RATE", "WLAN Data rate Enums")]
        [QTMParameter("arrayGain", "-999.0", " ", " ", "dB", "array gain in DB")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("antennaGain", "0.0", " ", " ", "dBm", "Antenna gain in DBm")]
        [QTMParameter("txPowerStart", "18.0", " ", " ", "dBm", "TX Power start level in DBm")]
        [QTMParameter("txPowerStop", "0.0", " ", " ", "dBm", "TX Power stop level in DBm")]
        [QTMParameter("txPowerStep", "1.0", " ", " ", "dBm", "TX Power incremental step")]
        [QTMParameter("relativeScanSegFreqStart", "1500", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "MHz", Description = " Spurious emission detection starting scan frequency")]
        [QTMParameter("relativeScanSegFreqStop", "500", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "MHz", Description = " Spurious emission detection stop scan frequency")]
        [QTMParameter("spurPeakLimit", "-40.0", " ", " ", "dBm", " Spurious emission detection peak power limit in DBm")]
        [QTMParameter("traceAvgSegmentScan", "10", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Number of Spur measurement averages on each segment")]
        [QTMParameter("traceAvgMaxSegScan", "30", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Number of Spur measurement averages on each segment")]
        [QTMParameter("AutoSpuriousMeasurementSettingsEnable", "False", " ", " ", "", "Use automatic SA settings ( true : Use vendor default values )")]
        [QTMParameter("spur_rbw", "1000", " ", " ", "KHZ", "Resolution Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_vbw", "3000", " ", " ", "KHZ", "Video Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_detectionType", "3", " ", " ", "Detection Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_traceType", "4", " ", " ", "Trace Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("AutoSweepTimeEnable", "True", " ", " ", "", "Auto setting for sweep time ( false : use input sweep times )")]
        [QTMParameter("spur_sweepTime", "1", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]
        [QTMParameter("CP_sweepTime", "10", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]
        [QTMParameter("AutoAttenuationEnable", "True", " ", " ", "", "Auto attenuation ( false : use input attenuation for spur and channel power measurement )")]
        [QTMParameter("spur_attenuation", "30.0", " ", "dB", "Attenuation setting for spur measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("spur_refLevel", "3.0", " ", "dB", "Reference Level for spur measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("CP_attenuation", "30.0", " ", "dB", "Attenuation for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("CP_refLevel", "10.0", " ", "dB", "Reference Level for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("AutoTraceAveragesEnable", "True", " ", " ", "", "Auto setting for number of averaging ( false : use input sweep times )")]
        [QTMParameter("spur_traceAverages", "10", " ", "", "Trace Average for Initial Spurious Search", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("spur_finalTraceAverages", "100", " ", "", "Trace Average for Final Spurious Peak Search", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("CP_traceAverages", "10", " ", "", "Trace Average for Channel Power Measurement", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("CP_rbw", "1000", "KHZ", ", ", " ", "Resolution Bandwidth for Channel Power Measurement")]
        [QTMParameter("CP_vbw", "3000", "KHZ ", ", ", " ", "Video Bandwidth for Channel Power Measurement")]
        [QTMParameter("CP_detectorType", "3", " ", ", ", " ", "Detector Type for Channel Power Measurement")]
        [QTMParameter("CP_traceType", "1", " ", " ", "", "Trace Type for Channel Power Measurement")]
        [QTMParameter("dutTxSettlingDelay", "10", " ", " ", "ms", "DUT Tx setting time delay in ms")]
        [QTMParameter("switchResourceName", "SWITCH_1", " ", " ", "", "RF switch name")]
        [QTMParameter("switchAutoConfigResourceName", "", " ", " ", "", "RF switches auto-configuration file name")]
        [QTMParameter("termType", "", " ", " ", "", "Path termination type string for RF switches auto-configuration")]
        [QTMParameter(ArgumentName = "dutTxPower", DefaultValue = "-999.0", Description = " Dut Tx power in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower", DefaultValue = "-999.0", Description = " Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPower", DefaultValue = "-999.0", Description = " Measured Spur peak power in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPowerFreq", DefaultValue = "-999.0", Description = " Measured Spur peak power frequency in MHz", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "combinedSpurPeakPower", DefaultValue = "-999.0", Description = "Combined Spur peak power in dBm", UnitOfMeasure = "dBm", LowerLimit = "-999.9", UpperLimit = "999.0")]
        [QTMParameter("channel2", "0", " ", " ", "", "80+80 2nd channel Tx Center frequency in MHz or channel number")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower2", DefaultValue = "-999.0", Description = "80+80 2nd channel Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMTest]
        public bool WlanSpurTestEtsiEmissions_NxN(double channel, Phone.WLAN_DataRate rate, Phone.WLAN_CHAIN_MASK chainMask, double antennaGain, double arrayGain, double txPowerStart, double txPowerStop, double txPowerStep, double relativeScanSegFreqStart, double relativeScanSegFreqStop, double spurPeakLimit, bool AutoSpuriousMeasurementSettingsEnable, int spur_rbw, int spur_vbw, DetectionTypeOption spur_detectionType, TraceTypeOption spur_traceType, bool AutoSweepTimeEnable, double spur_sweepTime, double CP_sweepTime, bool AutoAttenuationEnable, double spur_attenuation, double spur_refLevel, double CP_attenuation, double CP_refLevel, bool AutoTraceAveragesEnable, int spur_traceAverages, int spur_finalTraceAverages, int CP_traceAverages, int CP_rbw, int CP_vbw, DetectionTypeOption CP_detectorType, TraceTypeOption CP_traceType, int dutTxSettlingDelay, string switchResourceName, string switchAutoConfigResourceName, string termType, out double[] dutTxPower, out double[] measuredDutOutputPower, out double[] measSpurPeakPowerOnMaxSegment, out double[] measSpurPeakPowerFreqOnMaxSegment, out double combinedSpurPeakPowerOnMaxSegment, out double[] combinedSpurPkPowerOnEverySegment,
               double channel2, out double[] measuredDutOutputPower2)
        {
            QTALogMgr.Log(string.Format("\n*************** WlanSpurTestEtsiEmissions_NxN ********************" ));
            
            // testResult stays false unless the inner test call completes and returns true.
            bool testResult = false;
            // Out parameters must be definitely assigned before the catch block can return, so
            // each gets a one-element array holding -999.99. That is what the caller sees if the
            // steps before the inner call throw. On success the inner call overwrites them all.
            dutTxPower = new double[] { -999.99 };
            measuredDutOutputPower = new double[] { -999.99 };
            measuredDutOutputPower2 = new double[] { -999.99 };
            measSpurPeakPowerOnMaxSegment = new double[] { -999.99 };
            measSpurPeakPowerFreqOnMaxSegment = new double[] { -999.99 };
            combinedSpurPeakPowerOnMaxSegment = -999.99;
            combinedSpurPkPowerOnEverySegment = new double[] { -999.99 };

            // DEFAULT_spur_sweepTime is used here as the MHz spacing between consecutive segments.
            // The cast truncates the ratio before the doubling, so a ratio of 2.7 becomes 2 and
            // yields 4 segments. A ratio below 1 yields 0 segments and two empty arrays, which
            // still pass the inner length check.
            int numOfSpurSegments = (int)(relativeScanSegFreqStart / DEFAULT_spur_sweepTime)*2;
            double[] startFreqSpur = new double[numOfSpurSegments];
            double[] stopFreqSpur = new double[numOfSpurSegments];

            for (int i = 0; i < numOfSpurSegments; i++)
            {
                // Every segment has the same width, relativeScanSegFreqStart minus
                // relativeScanSegFreqStop, which is 1000 MHz with the defaults. Each segment is
                // shifted up one step from the previous one. With channel 3000 and the defaults,
                // segment 0 runs from 1500 to 2500 MHz. Because the count is twice the number of
                // steps in relativeScanSegFreqStart, the starts climb to about channel +
                // relativeScanSegFreqStart - step, so the segments cover both sides of the
                // channel.
                startFreqSpur[i] = (channel - relativeScanSegFreqStart) + i*DEFAULT_spur_sweepTime;
                stopFreqSpur[i] = (channel - relativeScanSegFreqStop) + i*DEFAULT_spur_sweepTime;
            }

            try
            {
                // DUT Tx is stopped and the analyzer preset before the inner test runs. The inner
                // test repeats the same stop, preset and 5 s wait itself.
                WlanTestSharedInfo.Dut.StopDutTx();
                saHandle.Preset();
                Thread.Sleep(5000);
                // The computed segment arrays take the place of the explicit scan lists. Every
                // other input and output is passed straight through, so this method's outputs and
                // result are those of the restricted band test.
                testResult = WlanSpurTestRestrictedBandEmissions_NxN(channel, rate, chainMask, antennaGain, arrayGain, txPowerStart, txPowerStop, txPowerStep, startFreqSpur, stopFreqSpur, spurPeakLimit, AutoSpuriousMeasurementSettingsEnable, spur_rbw, spur_vbw, spur_detectionType, spur_traceType, AutoSweepTimeEnable, spur_sweepTime, CP_sweepTime, AutoAttenuationEnable, spur_attenuation, spur_refLevel, CP_attenuation, CP_refLevel, AutoTraceAveragesEnable, spur_traceAverages, spur_finalTraceAverages, CP_traceAverages, CP_rbw, CP_vbw, CP_detectorType, CP_traceType, dutTxSettlingDelay, switchResourceName, switchAutoConfigResourceName, termType, out dutTxPower, out measuredDutOutputPower, out measSpurPeakPowerOnMaxSegment, out measSpurPeakPowerFreqOnMaxSegment, out combinedSpurPeakPowerOnMaxSegment, out combinedSpurPkPowerOnEverySegment, channel2, out measuredDutOutputPower2);
            }

            catch (Exception e)
            {
                // The inner call catches its own exceptions, so exceptions caught here come from
                // the stop, preset or wait steps. The outputs then keep their -999.99 values.
                LogError("WlanSpurTestEtsiEmissions_NxN: " + e.Message);
                return false;
            }

            return testResult;
        }
        #endregion

        #region Restricted Band Spurious Emission

        /// <summary>
        /// <para>Configures the spectrum analyzer for spur search and channel power measurement, then searches the given scan segments for the highest Tx power that keeps the spurious emissions within the limit.</para>
        /// </summary>
        [QTMParameter("channel", "5180", " ", " ", "", " Tx Center frequency in MHz or channel number")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS0", " ", " ", "WLAN_RATE", "WLAN Data rate Enums")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("antennaGain", "0.0", " ", " ", "dBm", "Antenna gain in DBm")]
        [QTMParameter("arrayGain", "-999.0", " ", " ", "dB", "array gain in DB")]
        [QTMParameter("txPowerStart", "18.0", " ", " ", "dBm", "TX Power start level in DBm")]
        [QTMParameter("txPowerStop", "0.0", " ", " ", "dBm", "TX Power stop level in DBm")]
        [QTMParameter("txPowerStep", "1.0", " ", " ", "dBm", "TX Power incremental step")]
        [QTMParameter(ArgumentName = "startScanFreq", DefaultValue = "960.0,1300.0,1435.0,1645.5,1660.0,1718.8,2200.0,2310.0,2483.5,2690.0,3260.0,3332.0,3345.5,3600.0,7250.0,8025.0,9000.0,9300.0,10600.0,13250.0,14470.0,15350.0,17700.0,4500.0,5350.0", Description = " Spurious emission detection starting scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "stopScanFreq", DefaultValue = "1240.0,1427.0,1626.5,1646.5,1710.0,1722.2,2300.0,2390.0,2500.0,2900.0,3267.0,3339.0,3358.0,4400.0,7750.0,8500.0,9200.0,9500.0,12700.0,13400.0,14500.0,16200.0,21400.0,5150.0,5460.0", Description = " Spurious emission detection stop scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter("spurPeakLimit", "-40.0", " ", " ", "dBm", " Spurious emission detection peak power limit in DBm")]
        [QTMParameter("traceAvgSegmentScan", "10", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Number of Spur measurement averages on each segment")]
        [QTMParameter("traceAvgMaxSegScan", "30", LowerLimit = " ", UpperLimit = " ", UnitOfMeasure = "", Description = "Number of Spur measurement averages on each segment")]
        [QTMParameter("AutoSpuriousMeasurementSettingsEnable", "False", " ", " ", "", "Use automatic SA settings ( true : Use vendor default values )")]
        [QTMParameter("spur_rbw", "1000", " ", " ", "KHZ", "Resolution Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_vbw", "3000", " ", " ", "KHZ", "Video Bandwidth for Spurious Peak Measurement", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_detectionType", "3", " ", " ", "Detection Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("spur_traceType", "4", " ", " ", "Trace Type", ParentName = "AutoSpuriousMeasurementSettingsEnable")]
        [QTMParameter("AutoSweepTimeEnable", "True", " ", " ", "", "Auto setting for sweep time ( false : use input sweep times )")]
        [QTMParameter("spur_sweepTime", "1", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]
        [QTMParameter("CP_sweepTime", "10", " ", "Ms", "VBW in KHz", ParentName = "AutoSweepTimeEnable")]
        [QTMParameter("AutoAttenuationEnable", "True", " ", " ", "", "Auto attenuation ( false : use input attenuation for spur and channel power measurement )")]
        [QTMParameter("spur_attenuation", "30.0", " ", "dB", "Attenuation setting for spur measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("spur_refLevel", "3.0", " ", "dB", "Reference Level for spur measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("CP_attenuation", "30.0", " ", "dB", "Attenuation for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("CP_refLevel", "10.0", " ", "dB", "Reference Level for Channel Power Measurement", ParentName = "AutoAttenuationEnable")]
        [QTMParameter("AutoTraceAveragesEnable", "True", " ", " ", "", "Auto setting for number of averaging ( false : use input sweep times )")]
        [QTMParameter("spur_traceAverages", "10", " ", "", "Trace Average for Initial Spurious Search", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("spur_finalTraceAverages", "100", " ", "", "Trace Average for Final Spurious Peak Search", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("CP_traceAverages", "10", " ", "", "Trace Average for Channel Power Measurement", ParentName = "AutoTraceAveragesEnable")]
        [QTMParameter("CP_rbw", "1000", "KHZ", ", ", " ", "Resolution Bandwidth for Channel Power Measurement")]
        [QTMParameter("CP_vbw", "3000", "KHZ ", ", ", " ", "Video Bandwidth for Channel Power Measurement")]
        [QTMParameter("CP_detectorType", "3", " ", ", ", " ", "Detector Type for Channel Power Measurement")]
        [QTMParameter("CP_traceType", "1", " ", " ", "", "Trace Type for Channel Power Measurement")]
        [QTMParameter("dutTxSettlingDelay", "10", " ", " ", "ms", "DUT Tx setting time delay in ms")]
        [QTMParameter("switchResourceName", "SWITCH_1", " ", " ", "", "RF switch name")]
        [QTMParameter("switchAutoConfigResourceName", "", " ", " ", "", "RF switches auto-configuration file name")]
        [QTMParameter("termType", "", " ", " ", "", "Path termination type string for RF switches auto-configuration")]
        [QTMParameter(ArgumentName = "dutTxPower", DefaultValue = "-999.0", Description = " Dut Tx power in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower", DefaultValue = "-999.0", Description = " Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measSpurPeakPowerOnMaxSegment", DefaultValue = "-999.0", Description = " Measured Spur peak power on max segment in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measSpurPeakPowerFreqOnMaxSegment", DefaultValue = "-999.0", Description = " Measured Spur peak power frequencyr on max segment in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "combinedSpurPeakPowerOnMaxSegment", DefaultValue = "-999.0", Description = " Measured Spur peak power on max segment in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "combinedSpurPkPowerOnEverySegment", DefaultValue = "-999.0", Description = " Measured combined Spur peak power on every segment in DBm", LowerLimit = "", UpperLimit = "")]
        //Dual channel support 80+80
        [QTMParameter("channel2", "0", " ", " ", "", "80+80 2nd channel Tx Center frequency in MHz or channel number")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower2", DefaultValue = "-999.0", Description = "80+80 2nd channel Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMTest]
        public bool WlanSpurTestRestrictedBandEmissions_NxN(double channel, Phone.WLAN_DataRate rate, Phone.WLAN_CHAIN_MASK chainMask, double antennaGain, double arrayGain, double txPowerStart,
            double txPowerStop, double txPowerStep, double[] startScanFreq, double[] stopScanFreq, double spurPeakLimit, bool AutoSpuriousMeasurementSettingsEnable, int spur_rbw,
            int spur_vbw, DetectionTypeOption spur_detectionType, TraceTypeOption spur_traceType, bool AutoSweepTimeEnable, double spur_sweepTime, double CP_sweepTime,
            bool AutoAttenuationEnable, double spur_attenuation, double spur_refLevel, double CP_attenuation, double CP_refLevel, bool AutoTraceAveragesEnable, int spur_traceAverages,
            int spur_finalTraceAverages, int CP_traceAverages, int CP_rbw, int CP_vbw, DetectionTypeOption CP_detectorType, TraceTypeOption CP_traceType, 
            int dutTxSettlingDelay, string switchResourceName, string switchAutoConfigResourceName,string termType, out double[] dutTxPower, out double[] measuredDutOutputPower, out double[] measSpurPeakPowerOnMaxSegment, 
            out double[] measSpurPeakPowerFreqOnMaxSegment, out double combinedSpurPeakPowerOnMaxSegment, out double[] combinedSpurPkPowerOnEverySegment,              
            //Dual channel support 80+80
            double channel2, out double[] measuredDutOutputPower2)
        {

            QTALogMgr.Log(string.Format("\n*************** WlanSpurTestRestrictedBandEmissions_NxN ********************" ));

            // The same -999.99 defaults as in the ETSI wrapper. They let the catch block return
            // with every out parameter assigned, for example after the start/stop length mismatch
            // below.
            dutTxPower = new double[] { -999.99 };
            measuredDutOutputPower = new double[] { -999.99 };
            measuredDutOutputPower2 = new double[] { -999.99 };
            measSpurPeakPowerOnMaxSegment = new double[] { -999.99 };
            measSpurPeakPowerFreqOnMaxSegment = new double[] { -999.99 };
            combinedSpurPeakPowerOnMaxSegment = -999.99;
            combinedSpurPkPowerOnEverySegment = new double[] { -999.99 };

            try
            {
                // Tx is stopped and the analyzer reset to its preset state, with a fixed 5000 ms
                // pause, before any settings are stored or measurements made.
                WlanTestSharedInfo.Dut.StopDutTx();
                saHandle.Preset();
                Thread.Sleep(5000);
          
                // These analyzer choices are not passed to FindMaxPowerSpurComplianceAllSegments
                // as arguments. They are stored on the shared SA_operationSettings object, so they
                // must be assigned before that call.
                SA_operationSettings.AutoSpuriousMeasurementSettingsEnable = AutoSpuriousMeasurementSettingsEnable;
                SA_operationSettings.spur_rbw = spur_rbw;
                SA_operationSettings.spur_vbw = spur_vbw;
                SA_operationSettings.spur_detectMode = spur_detectionType;
                SA_operationSettings.spur_traceType = spur_traceType;
                SA_operationSettings.spur_sweepTime = spur_sweepTime;
                SA_operationSettings.spur_attenuation = spur_attenuation;
                SA_operationSettings.spur_refLevel = spur_refLevel;
                // The auto-enable flags are stored next to the explicit values. The explicit sweep
                // time and attenuation values are stored even when the flags are set.
                SA_operationSettings.AutoSweepTimeEnable = AutoSweepTimeEnable;
                SA_operationSettings.AutoAttenuatonEnable = AutoAttenuationEnable;
          
                //set CP measurement parameters
                SA_operationSettings.CP_rbw = CP_rbw;
                SA_operationSettings.CP_vbw = CP_vbw;
                // Three trace-average counts are stored: one for the initial spur search, one for
                // the final spur peak search, and one for channel power.
                SA_operationSettings.spur_traceAverages = spur_traceAverages;
                SA_operationSettings.spur_finalTraceAverages = spur_finalTraceAverages;
                SA_operationSettings.CP_traceAverages = CP_traceAverages;
                SA_operationSettings.CP_sweepTime = CP_sweepTime;
                SA_operationSettings.CP_attenuation = CP_attenuation;
                SA_operationSettings.CP_refLevel = CP_refLevel;
                SA_operationSettings.CP_sweepTime = CP_sweepTime;
                // The detector and trace types for channel power come from parameters that have no
                // Auto parent flag, unlike the spur detection and trace types.
                SA_operationSettings.CP_detectorType = CP_detectorType;
                SA_operationSettings.CP_traceType = CP_traceType;

                // The two handle checks run after all settings are stored and before any scan or
                // power search.
                checkSAHandle();
                checkSAOneButtonHandle();

                // The start and stop lists describe segments as start/stop pairs, so their lengths
                // must match. The exception thrown here is caught by this method's own catch,
                // logged, and turned into a false result with the default outputs.
                if (startScanFreq.Length != stopScanFreq.Length)
                {
                    throw new WLANCustomException(string.Format("startScanFreq and stopScanFreq should have the same number of elements please check these params"));
                }
                // The chain mask is narrowed to a byte and its BitCount result is used as the
                // number of Tx chains. The default mask 3 is binary 11, which has two set bits.
                int numOfTxChains = BitCount((byte)chainMask);
                double combinedOutputPower;
                // A negative arrayGain, such as the default -999.0, selects the chain-count gain
                // instead of the array gain. For example, antennaGain 0 with 2 chains gives
                // 10*log10(2), about 3.01 dB.
                if (arrayGain < 0)
                {
                    // This uses 10 as the multiplier on log10 of the chain
                    // count. With a chain count of 0, Math.Log10 returns negative infinity, and so
                    // does the combined gain.
                    combinedOutputPower = antennaGain + 10 * Math.Log10(numOfTxChains);

                }
                else
	            {
                    // A zero or positive arrayGain is added directly: antennaGain 2 with arrayGain
                    // 3 gives 5 dB, whatever the chain count.
                    combinedOutputPower = antennaGain + arrayGain;
	            }
                // combinedSpurPeakLimit is a class-level field, not a local. It holds the limit
                // lowered by the combined gain and rounded to two decimals: -40 dBm with 3.0103 dB
                // of gain gives -43.01. A chain count of 0 gives negative infinite gain, which
                // makes this limit positive infinity. The search below is passed the unadjusted
                // spurPeakLimit, not this value.
                combinedSpurPeakLimit = Math.Round(spurPeakLimit - combinedOutputPower, 2);
                // Receives the search's dutTxPowerStart output, starting at -999.
                double dutTxPowerStart = -999;

                // The search gets the Tx power start, stop and step, the limit, the literal true,
                // the gain inputs, both channels, the rate, the segment lists, the settling delay
                // and the RF switch settings. It assigns every out parameter of this method, and
                // its boolean becomes this test's result.
                if (FindMaxPowerSpurComplianceAllSegments(txPowerStart, txPowerStop, txPowerStep, spurPeakLimit, true, chainMask, antennaGain, arrayGain,  channel, channel2, rate, startScanFreq, stopScanFreq, dutTxSettlingDelay, switchResourceName, switchAutoConfigResourceName,termType, out dutTxPowerStart,  out dutTxPower, out measuredDutOutputPower, out measuredDutOutputPower2, out measSpurPeakPowerOnMaxSegment, out measSpurPeakPowerFreqOnMaxSegment, out combinedSpurPeakPowerOnMaxSegment, out combinedSpurPkPowerOnEverySegment) == true)
		        {
			        return true;
		        }

                return false;
            }
            catch (Exception e)
            {
                // Exceptions from the setup, the length check or the search all end here, logged
                // with the method name and reported as false. Out arguments are passed by
                // reference, so values the search wrote before it threw stay in the outputs.
                LogError("WlanSpurTestRestrictedBandEmissions_NxN: " + e.Message);
                return false;
            }
        }
        #endregion
    }
}
