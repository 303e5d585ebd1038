/*
 * Registers two spurious-emission test entry points with the QTM test framework through QTMTest
 * and QTMParameter attributes, and adds a private helper that maps a data-rate enum value to a
 * span figure. Both entry points first give every output a single-element -999 array. They then
 * forward their whole parameter set to the shared routine
 * WlanSpurTestNonRestrictedBandEmissions_NxN, passing the two power bounds in swapped positions.
 * The DTS variant passes a relative limit in dBc with the flag false. The UNII variant passes an
 * absolute limit in dBm with the flag true, after first storing a gain-corrected limit in the
 * class member combinedSpurPeakLimit. An exception raised inside either call is logged with the
 * entry point's name and becomes a false result.
 */
using SpectrumAnalyzer = RALNOZA.TILib.SpectrumAnalyzer;
using System;

using QC.QMSLPhone;
using RALNOZA.TestResource;
using System.IO;
using RALNOZA.TILib;
using RALNOZA.QTMDotNetKernelInterface;
using WLAN_DataRate = QC.QMSLPhone.Phone.WLAN_DataRate;
using WLAN_CHAIN_MASK = QC.QMSLPhone.Phone.WLAN_CHAIN_MASK;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Runs the spur test against a relative limit: spurPeakRelativeLimit, 30.0 dBc by default,
        /// goes to the shared routine together with the flag false, and no gain correction is
        /// computed here. Unlike the UNII entry point, this one has no combinedSpurPeakPower
        /// output; the shared routine's value for it lands in a local. The registered defaults give
        /// txPowerStart 18.0 and txPowerStop 0.0. Each scan-frequency default lists two entries,
        /// which line up by position as 5720 to 5725 MHz and 5850 to 5875 MHz.
        /// </summary>
        [QTMTest]
        [QTMParameter("txPowerStop", "0.0", " ", " ", "dBm", "TX Power starting level in DBm")]
        [QTMParameter("txPowerStart", "18.0", " ", " ", "dBm", "TX Power stopping level in DBm")]
        [QTMParameter("txPowerStep", "1.0", " ", " ", "dBm", "TX Power incremental step")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("channel", "5180", " ", " ", "", " Tx Center frequency in MHz or channel number")]
        [QTMParameter("channel2", "0", " ", " ", "", " 80+80 2nd. channel Tx Center frequency in MHz or channel number")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS0", " ", " ", "WLAN_RATE", "WLAN Data rate Enums")]
        [QTMParameter("antennaGain", "0.0", " ", " ", "dBm", "Antenna gain in DBm")]
        [QTMParameter("arrayGain", "-999.0", " ", " ", "dB", "array gain in DB")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower", DefaultValue = "-999.0", Description = " Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower2", DefaultValue = "-999.0", Description = "80+80 2nd. channel Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "dutTxPower", DefaultValue = "-999.0", Description = " Dut Tx power in DBm", LowerLimit = "", UpperLimit = "")]

        [QTMParameter(ArgumentName = "startScanFreq", DefaultValue = "5720.0,5850.0", Description = " Spurious emission detection starting scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "stopScanFreq", DefaultValue = "5725.0,5875.0", Description = " Spurious emission detection starting scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter("spurPeakRelativeLimit", "30.0", " ", " ", "dBc", " Relative Spurious emission detection peak power")]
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

        [QTMParameter(ArgumentName = "measuredSpurPeakPower", DefaultValue = "-999.0", Description = " Measured Spur peak power in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPowerFreq", DefaultValue = "-999.0", Description = " Measured Spur peak power frequency in MHz", LowerLimit = "", UpperLimit = "")]

        public bool WlanSpurTestNonRestrictedBandEmissions_DTS_NxN(
                                            Double channel, WLAN_DataRate rate,
                                            WLAN_CHAIN_MASK chainMask,
                                            Double antennaGain,
                                            Double arrayGain,
                                            Double txPowerStart,
                                            Double txPowerStop,
                                            Double txPowerStep,
                                            Double[] startScanFreq,
                                            Double[] stopScanFreq,
                                            Double spurPeakRelativeLimit,
                                            Boolean AutoSpuriousMeasurementSettingsEnable,
                                            int spur_rbw,
                                            int spur_vbw,
                                            SpectrumAnalyzer.DetectionTypeOption spur_detectionType,
                                            SpectrumAnalyzer.TraceTypeOption spur_traceType,
                                            Boolean AutoSweepTimeEnable,
                                            Double spur_sweepTime,
                                            Double CP_sweepTime,
                                            Boolean AutoAttenuationEnable,
                                            Double spur_attenuation,
                                            Double spur_refLevel,
                                            Double CP_attenuation,
                                            Double CP_refLevel,
                                            Boolean AutoTraceAveragesEnable,
                                            int spur_traceAverages,
                                            int spur_finalTraceAverages,
                                            int CP_traceAverages,
                                            int CP_rbw,
                                            int CP_vbw,
                                            SpectrumAnalyzer.DetectionTypeOption CP_detectorType,
                                            SpectrumAnalyzer.TraceTypeOption CP_traceType,
                                            int dutTxSettlingDelay,
                                            String switchResourceName,
                                            string switchAutoConfigResourceName,
                                            string termType,
                                            out Double[] dutTxPower,
                                            out Double[] measuredDutPeakPower,
                                            out Double[] measuredSpurPeakPower,
                                            out Double[] measuredSpurPeakPowerFreq,
                                            Double channel2,
                                            out Double[] measuredDutPeakPower2 )
        {
            // The banner carries the method name, as does the LogError text in the catch block, so
            // a failure line in the log can be tied to this entry point.
            QTALogMgr.Log(String.Format("\n*************** WlanSpurTestNonRestrictedBandEmissions_DTS_NxN ********************"));

            // test_result only changes when the shared routine returns normally; the catch block
            // returns false itself and never reads it.
            Boolean test_result = false;
            // Every out parameter gets a one-element -999 array before the call, because C#
            // requires out parameters to be assigned on every return path, the catch path
            // included. The -999 value matches the -999.0 defaults registered in the attributes
            // above.
            measuredDutPeakPower = new Double[] { -999 };
            measuredDutPeakPower2 = new Double[] { -999 };
            measuredSpurPeakPower = new Double[] { -999 };
            measuredSpurPeakPowerFreq = new Double[] { -999 };
            dutTxPower = new Double[] { -999 };
            // Receives the shared routine's combined spur peak power output; nothing in this
            // method reads it after the call.
            Double combinedSpurPeakPower = -999;
            // Only the shared routine call sits in the try, so any exception it raises, whatever
            // its type, is turned into a logged error and a false result.
            try
            {
                // Because this method's out parameters are passed on as out arguments, whatever
                // the routine assigns replaces the -999 presets directly. Trace with the
                // registered defaults: the sixth argument is txPowerStop, 0.0, and the seventh is
                // txPowerStart, 18.0, the reverse of this method's own parameter order. The
                // eleventh and twelfth arguments are spurPeakRelativeLimit and false.
                test_result = WlanSpurTestNonRestrictedBandEmissions_NxN(channel,
                                                                 rate,
                                                                 chainMask,
                                                                 antennaGain,
                                                                 arrayGain,
                                                                 txPowerStop, // note the inversion - this is neccessary in order to kick off the first measurement set
                                                                 txPowerStart, // note the inversion - this is neccessary in order to kick off the first measurement set
                                                                 txPowerStep,
                                                                 startScanFreq,
                                                                 stopScanFreq,
                                                                 spurPeakRelativeLimit,
                                                                 false,
                                                                 AutoSpuriousMeasurementSettingsEnable,
                                                                 spur_rbw,
                                                                 spur_vbw,
                                                                 spur_detectionType,
                                                                 spur_traceType,
                                                                 AutoSweepTimeEnable,
                                                                 spur_sweepTime,
                                                                 CP_sweepTime,
                                                                 AutoAttenuationEnable,
                                                                 spur_attenuation,
                                                                 spur_refLevel,
                                                                 CP_attenuation,
                                                                 CP_refLevel,
                                                                 AutoTraceAveragesEnable,
                                                                 spur_traceAverages,
                                                                 spur_finalTraceAverages,
                                                                 CP_traceAverages,
                                                                 CP_rbw,
                                                                 CP_vbw,
                                                                 CP_detectorType,
                                                                 CP_traceType,
                                                                 dutTxSettlingDelay,
                                                                 switchResourceName,
                                                                 switchAutoConfigResourceName,
                                                                 termType,
                                                                 out dutTxPower,
                                                                 out measuredDutPeakPower,
                                                                 out measuredSpurPeakPower,
                                                                 out measuredSpurPeakPowerFreq,
                                                                 out combinedSpurPeakPower,
                                                                 channel2,
                                                                 out measuredDutPeakPower2);
            }
            catch (Exception e)
            {
                // Only e.Message is written, prefixed with the method name; the exception type and
                // stack trace do not reach the log.
                LogError("WlanSpurTestNonRestrictedBandEmissions_DTS_NxN: " + e.Message);
                // The result is false even when the routine had already written some out values
                // before throwing. Those partial values stay in the caller's variables because the
                // out arguments alias them.
                return false;
            }

            // The shared routine's verdict is passed through unchanged; this method adds no limit
            // check of its own.
            return test_result;
        }


        /// <summary>
        /// Runs the spur test against an absolute limit: absSpurPeakLimit, -27.0 dBm by default,
        /// goes to the shared routine with the flag true. The combined spur peak power is handed
        /// back as an extra out value. Before the call it derives a gain-corrected limit from the
        /// chain mask, antenna gain and array gain. That limit is stored in the class member
        /// combinedSpurPeakLimit and is not passed as an argument. The parameter set otherwise
        /// mirrors the DTS entry point, including the swapped hand-over of txPowerStart and
        /// txPowerStop.
        /// </summary>
        [QTMTest]
        [QTMParameter("txPowerStop", "0.0", " ", " ", "dBm", "TX Power starting level in DBm")]
        [QTMParameter("txPowerStart", "18.0", " ", " ", "dBm", "TX Power stopping level in DBm")]
        [QTMParameter("txPowerStep", "1.0", " ", " ", "dBm", "TX Power incremental step")]
        [QTMParameter("chainMask", "3", " ", " ", "", "Chain mask")]
        [QTMParameter("channel", "5180", " ", " ", "", " Tx Center frequency in MHz or channel number")]
        [QTMParameter("channel2", "0", " ", " ", "", "80+80 2nd channel Tx Center frequency in MHz or channel number")]
        [QTMParameter("rate", "RATE_11N_HT20_MCS0", " ", " ", "WLAN_RATE", "WLAN Data rate Enums")]
        [QTMParameter("antennaGain", "0.0", " ", " ", "dBm", "Antenna gain in DBm")]
        [QTMParameter("arrayGain", "-999.0", " ", " ", "dB", "array gain in DB")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower", DefaultValue = "-999.0", Description = " Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredDutOutputPower2", DefaultValue = "-999.0", Description = "80+80 2nd channel Measured Tx power at instrument side in DBm", LowerLimit = "", UpperLimit = "")]        
        [QTMParameter(ArgumentName = "dutTxPower", DefaultValue = "-999.0", Description = " Dut Tx power in DBm", LowerLimit = "", UpperLimit = "")]

        [QTMParameter(ArgumentName = "startScanFreq", DefaultValue = "5720.0,5850.0", NumberOfElements = 1, Description = " Spurious emission detection starting scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "stopScanFreq", DefaultValue = "5725.0,5875.0", NumberOfElements = 1, Description = " Spurious emission detection stop scan frequency", UnitOfMeasure = "MHz")]
        [QTMParameter("absSpurPeakLimit", "-27.0", " ", " ", "dBm", " Absolute Spurious emission detection peak power")]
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

        [QTMParameter(ArgumentName = "measuredSpurPeakPower", DefaultValue = "-999.0", Description = " Measured Spur peak power in DBm", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "measuredSpurPeakPowerFreq", DefaultValue = "-999.0", Description = " Measured Spur peak power frequency in MHz", LowerLimit = "", UpperLimit = "")]
        [QTMParameter(ArgumentName = "combinedSpurPeakPower", DefaultValue = "-999.0", Description = "Combined spur peak power", LowerLimit = "", UpperLimit = "", UnitOfMeasure = "dBm")]
        public bool WlanSpurTestNonRestrictedBandEmissions_UNII_NxN(
                                            Double channel, WLAN_DataRate rate,
                                            WLAN_CHAIN_MASK chainMask,
                                            Double antennaGain,
                                            Double arrayGain,
                                            Double txPowerStart,
                                            Double txPowerStop,
                                            Double txPowerStep,
                                            Double[] startScanFreq,
                                            Double[] stopScanFreq,
                                            Double absSpurPeakLimit,
                                            Boolean AutoSpuriousMeasurementSettingsEnable,
                                            int spur_rbw,
                                            int spur_vbw,
                                            SpectrumAnalyzer.DetectionTypeOption spur_detectionType,
                                            SpectrumAnalyzer.TraceTypeOption spur_traceType,
                                            Boolean AutoSweepTimeEnable,
                                            Double spur_sweepTime,
                                            Double CP_sweepTime,
                                            Boolean AutoAttenuationEnable,
                                            Double spur_attenuation,
                                            Double spur_refLevel,
                                            Double CP_attenuation,
                                            Double CP_refLevel,
                                            Boolean AutoTraceAveragesEnable,
                                            int spur_traceAverages,
                                            int spur_finalTraceAverages,
                                            int CP_traceAverages,
                                            int CP_rbw,
                                            int CP_vbw,
                                            SpectrumAnalyzer.DetectionTypeOption CP_detectorType,
                                            SpectrumAnalyzer.TraceTypeOption CP_traceType,
                                            int dutTxSettlingDelay,
                                            String switchResourceName,
                                            string switchAutoConfigResourceName,
                                            string termType,
                                            out Double[] dutTxPower,
                                            out Double[] measuredDutPeakPower,
                                            out Double[] measuredSpurPeakPower,
                                            out Double[] measuredSpurPeakPowerFreq,
                                            out Double combinedSpurPeakPower,
                                            Double channel2,
                                            out Double[] measuredDutPeakPower2 )
        {
            // The banner names this entry point so its log output can be told apart from the DTS
            // variant, which shares the same routine.
            QTALogMgr.Log(String.Format("\n*************** WlanSpurTestNonRestrictedBandEmissions_UNII_NxN ********************"));
            
            // test_result stays false unless the shared routine returns; the catch block returns
            // false on its own.
            Boolean test_result = false;
            // These presets match the DTS entry point: one-element -999 arrays, so every out
            // parameter is assigned even when the catch path returns early.
            measuredDutPeakPower = new Double[] { -999 };
            measuredDutPeakPower2 = new Double[] { -999 };
            measuredSpurPeakPower = new Double[] { -999 };
            measuredSpurPeakPowerFreq = new Double[] { -999 };
            dutTxPower = new Double[] { -999 };
            // combinedSpurPeakPower is a real out parameter here, so it also needs a value before
            // any return. The -999 preset matches its registered default.
            combinedSpurPeakPower = -999;
            // The try covers the gain arithmetic as well as the shared call, so an exception from
            // either is logged the same way and yields false.
            try
            {
                // cmCount is the result of BitCount applied to the chain mask cast to byte. The
                // cast keeps only the low eight bits of the enum value, so mask bits above bit 7
                // never reach BitCount. cmCount is used only in the log10 branch below.
                int cmCount = BitCount((byte)chainMask);
                Double combinedGain;
                // A negative arrayGain, such as the -999.0 default, selects the chain-count
                // formula. Zero or any positive value is taken as an explicit gain, so arrayGain
                // 0.0 means a real 0 dB, not an unset value.
                if (arrayGain < 0)
                {
                    // Adds 10*log10(cmCount) dB to antennaGain. Example: cmCount 2 and antennaGain
                    // 0.0 give 10*log10(2) = 3.0103, so combinedGain is 3.0103 dB, while cmCount 1
                    // adds nothing. A cmCount of 0 makes Math.Log10 return negative infinity, so
                    // combinedGain becomes negative infinity instead of an exception being thrown.
                    combinedGain = antennaGain + 10 * Math.Log10(cmCount);
                }
                else
                {
                    // An explicit array gain replaces the chain-count term entirely. For example,
                    // antennaGain 2.0 and arrayGain 3.0 give combinedGain 5.0, whatever cmCount
                    // is.
                    combinedGain = antennaGain + arrayGain;
                }

                // Lowers the absolute limit by the combined gain and rounds to two decimals with
                // Math.Round's default round-half-to-even. Trace: -27.0 - 3.0103 = -30.0103,
                // stored as -30.01; with combinedGain 5.0 it becomes -32.0. It is written to the
                // class member before the shared routine is called. The argument list below still
                // carries the unadjusted absSpurPeakLimit.
                combinedSpurPeakLimit = Math.Round(absSpurPeakLimit - combinedGain, 2);

                // The argument order matches the DTS call, except that absSpurPeakLimit fills the
                // limit slot and the flag is true. combinedSpurPeakPower is forwarded straight to
                // this method's own out parameter, so the routine's value reaches the caller
                // directly.
                test_result = WlanSpurTestNonRestrictedBandEmissions_NxN(channel,
                                                                 rate,
                                                                 chainMask,
                                                                 antennaGain,
                                                                 arrayGain,
                                                                 txPowerStop, // note the inversion - this is neccessary in order to kick off the first measurement set
                                                                 txPowerStart, // note the inversion - this is neccessary in order to kick off the first measurement set
                                                                 txPowerStep,
                                                                 startScanFreq,
                                                                 stopScanFreq,
                                                                 absSpurPeakLimit,
                                                                 true,
                                                                 AutoSpuriousMeasurementSettingsEnable,
                                                                 spur_rbw,
                                                                 spur_vbw,
                                                                 spur_detectionType,
                                                                 spur_traceType,
                                                                 AutoSweepTimeEnable,
                                                                 spur_sweepTime,
                                                                 CP_sweepTime,
                                                                 AutoAttenuationEnable,
                                                                 spur_attenuation,
                                                                 spur_refLevel,
                                                                 CP_attenuation,
                                                                 CP_refLevel,
                                                                 AutoTraceAveragesEnable,
                                                                 spur_traceAverages,
                                                                 spur_finalTraceAverages,
                                                                 CP_traceAverages,
                                                                 CP_rbw,
                                                                 CP_vbw,
                                                                 CP_detectorType,
                                                                 CP_traceType,
                                                                 dutTxSettlingDelay,
                                                                 switchResourceName,
                                                                 switchAutoConfigResourceName,
                                                                 termType,
                                                                 out dutTxPower,
                                                                 out measuredDutPeakPower,
                                                                 out measuredSpurPeakPower,
                                                                 out measuredSpurPeakPowerFreq,
                                                                 out combinedSpurPeakPower,
                                                                 channel2,
                                                                 out measuredDutPeakPower2);
            }
            catch (Exception e)
            {
                // As in the DTS entry point, only the message is logged, prefixed with this
                // method's name, and out values written before the throw are left in place.
                LogError("WlanSpurTestNonRestrictedBandEmissions_UNII_NxN: " + e.Message);
                // Returning false here also covers failures in the gain arithmetic above, not only
                // in the shared routine.
                return false;
            }

            // The shared routine's verdict is returned as is; combinedSpurPeakLimit is not
            // compared against anything in this method.
            return test_result;
        }

        /// <summary>
        /// Maps a WLAN_DataRate to a span value by the enum's integer value alone, in four tiers:
        /// 37.5, 60.0, 120.0, or 20.0 for every value not listed. Each case label is a single
        /// value, so the gaps between listed runs fall to the default. For example, 4 through 19,
        /// 28 through 37, 58 through 65 and 74 through 83 all return 20.0.
        /// </summary>
        private double getSpanBWFromWlanRate(WLAN_DataRate rate)
        {
            double SpanBW = 30.0;
            // Switching on the int cast instead of named enum members means a change in the enum's
            // numbering changes the returned span without any compile error.
            switch ((int)rate)
            {
                // Values 0 through 3 are the only ones mapped to 37.5.
                case 0:
                case 1:
                case 2:
                case 3:

                    SpanBW = 37.5;
                    break;

                // Six runs map to 60.0: 20 to 27, 38 to 47, 66 to 73, 84 to 93, 112 to 119 and 130
                // to 139. For example, value 21 or 135 returns 60.0, while 28 or 120 falls to the
                // default.
                case 20:
                case 21:
                case 22:
                case 23:
                case 24:
                case 25:
                case 26:
                case 27:
                case 38:
                case 39:
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 45:
                case 46:
                case 47:
                case 66:
                case 67:
                case 68:
                case 69:
                case 70:
                case 71:
                case 72:
                case 73:
                case 84:
                case 85:
                case 86:
                case 87:
                case 88:
                case 89:
                case 90:
                case 91:
                case 92:
                case 93:
                case 112:
                case 113:
                case 114:
                case 115:
                case 116:
                case 117:
                case 118:
                case 119:
                case 130:
                case 131:
                case 132:
                case 133:
                case 134:
                case 135:
                case 136:
                case 137:
                case 138:
                case 139:

                    SpanBW = 60.0;
                    break;

                // Three runs of ten map to 120.0: 48 to 57, 94 to 103 and 140 to 149. For example,
                // 100 returns 120.0, while 104 falls to the default.
                case 48:
                case 49:
                case 50:
                case 51:
                case 52:
                case 53:
                case 54:
                case 55:
                case 56:
                case 57:
                case 94:
                case 95:
                case 96:
                case 97:
                case 98:
                case 99:
                case 100:
                case 101:
                case 102:
                case 103:
                case 140:
                case 141:
                case 142:
                case 143:
                case 144:
                case 145:
                case 146:
                case 147:
                case 148:
                case 149:

                    SpanBW = 120.0;
                    break;

                // Any value not listed above, including negative values and anything above 149,
                // returns 20.0; for example 4, 58 or 150.
                default:

                    SpanBW = 20.0;
                    break;
            }

            // The tier value is returned unchanged; no scaling is applied.
            return SpanBW;
        }
    }

}
