/*
 * Runs a WLAN transmit measurement on an SCPI-capable tester and reshapes the per-port results
 * into the fixed set of out arrays declared by the QTMParameter attributes. TxWlanMeasureTest
 * first checks that the tester exists and speaks SCPI. It widens single settings into per-DUT
 * arrays sized from the chain mask and makes one TxMeasureWlan call. It then derives the power
 * delta and the mask pass flag, spreads per-port margins and traces over four numbered outputs,
 * and puts _qsprUnUsedPortIndicator placeholders wherever the tester returned nothing. When only
 * active ports are to be shown and the mask leaves some out, results are compacted by
 * BitMaskDataMoveToActiveMaskData before any instrument errors are logged.
 */
using System;
using System.Collections.Generic;
using System.Numerics;
using System.Linq;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        #region Tx measurement

        /// <summary>
        /// Returns false only on a missing tester, a non-SCPI tester or an exception, each logged
        /// through LogError; instrument error-queue entries are logged but still return true. Every
        /// out array refers to physical ports by index i, where bit i of txChainMask marks whether
        /// that port transmits.
        /// </summary>
        [QTMTest("Does the VSA data capture and returns the selected test results, associated to the txChainMask")]
        [QTMParameter("displayMode", "1", " ", " ", "mode", "The output parameters display mode: display all ports with data or display only active ports with data", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("testSelect", "1", " ", " ", "test", "The selected test(s) to measure and return results", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("wlanRate", "14", " ", " ", "WLAN_MODE", "WLAN Mode Enums", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("portBonding", "0", " ", " ", "port_mask", "DUT ports 80+80 waveform bonding: NOT bonded = 0, ports 1 & 2 = 3 , 1 & 3 = 5 , 1 & 4 = 9 , 2 & 3 = 6 , 2 & 4 = 10 , 3 & 4 = 12", NumberOfElements = 4)]
        [QTMParameter("channelFreqMhz", "2412", " ", " ", "MHz", "WLAN channel center frequency", NumberOfElements = 4)]
        [QTMParameter("powerLevelDbm", "10.0", " ", " ", "dBm", "Expected TX Power Level", NumberOfElements = 4)]
        [QTMParameter("vsaTriggerLevelOffsetDbr", "-20.0", " ", " ", "dBr", "Offset of the vsaTriggerLevelDbm to the expected input power level", NumberOfElements = 4)]
        [QTMParameter("vsaNumAverages", "3", " ", " ", "unitless", "Number of samples for averaging", NumberOfElements = 4)]
        [QTMParameter("chEstimationMethod", "1", " ", " ", "method", "ChannelEstimationOption Enums", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("channelEvm", "1", " ", " ", "type", "EVM and Power calculation type: per stream or chain", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("txPowerClass11p", "0", " ", " ", "class", "Transmit Power class for the 802.11p mask margins", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("maskLimitTableName", "", " ", " ", "name", "Name of the mask limit table", NumberOfElements = 4)]
        // EVM
        [QTMParameter("evmDb", "", " ", " ", "dB", "EVM statistical arithmetic mean dB")]
        [QTMParameter("evmMinDb", "", " ", " ", "dB", "EVM statistical arithmetic minimum dB")]
        [QTMParameter("evmMaxDb", "", " ", " ", "dB", "EVM statistical arithmetic maximum dB")]
        [QTMParameter("evmRateMbps", "", " ", " ", "Mbps", "Data Rate")]
        // errors
        [QTMParameter("ampImbDb", "", " ", " ", "dB", "Amplitude Imbalance Error")]
        [QTMParameter("phaseImbDeg", "", " ", " ", "Degree", "Phase Imbalance Error")]
        [QTMParameter("carrierFreqErrorPpm", "", " ", " ", "ppm", "Carrier Frequency Error")]
        [QTMParameter("symbolClockErrorPpm", "", " ", " ", "ppm", "Symbol Clock Error")]
        [QTMParameter("loLeakageDbc", "", " ", " ", "dBc", "Local Oscillator Leakage")]
        //Power
        [QTMParameter("avgTxPowerDbm", "", " ", " ", "dBm", "Tx Avg Power statistical arithmetic mean dBm")]
        [QTMParameter("avgTxPowerMinDbm", "", " ", " ", "dBm", "Tx Avg Power statistical arithmetic minimum dBm")]
        [QTMParameter("avgTxPowerMaxDbm", "", " ", " ", "dBm", "Tx Avg Power statistical arithmetic maximum dBm")]
        [QTMParameter("avgTxPowerDeltaDb", "", " ", " ", "dB", "Delta between requested and measured tx power")]
        [QTMParameter("pkTxPowerDbm", "", " ", " ", "dBm", "Tx Peak Power statistical arithmetic mean dBm")]
        [QTMParameter("pkTxPowerMinDbm", "", " ", " ", "dBm", "Tx Peak Power statistical arithmetic minimum dBm")]
        [QTMParameter("pkTxPowerMaxDbm", "", " ", " ", "dBm", "Tx Peak Power statistical arithmetic maximum dBm")]
        // margins
        [QTMParameter("marginsPass", "", " ", " ", "boolean", "Pass/Fail WLAN Mask Margin for all tested ports")]
        [QTMParameter("marginsViolationPct", "", " ", " ", "%", "Percentage of the mask margins violation points for each chain")]
        [QTMParameter("margins1Dbr", "", " ", " ", "dBr", "1st port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment")]
        [QTMParameter("margins1FreqHz", "", " ", " ", "Hz", "1st port: Frequency Hz at which margin1Dbr value was recorded")]
        [QTMParameter("margins2Dbr", "", " ", " ", "dBr", "2nd port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment")]
        [QTMParameter("margins2FreqHz", "", " ", " ", "Hz", "2nd port: Frequency Hz at which margin2Dbr value was recorded")]
        [QTMParameter("margins3Dbr", "", " ", " ", "dBr", "3rd port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment")]
        [QTMParameter("margins3FreqHz", "", " ", " ", "Hz", "3rd port: Frequency Hz at which margin3Dbr value was recorded")]
        [QTMParameter("margins4Dbr", "", " ", " ", "dBr", "4th port: Power Spectral Density (PSD) level that is closest to (or exceeds) the power mask limit, in the defined mask segment")]
        [QTMParameter("margins4FreqHz", "", " ", " ", "Hz", "4th port: Frequency Hz at which margin4Dbr value was recorded")]
        [QTMParameter("marginsEndpointStartFreqHz", "", " ", " ", "Hz", "trace endpoint start frequency")]
        [QTMParameter("marginsEndpointStopFreqHz", "", " ", " ", "Hz", "trace endpoint stop frequency")]
        // traces
        [QTMParameter("mask1TracePowerDbm", "", " ", " ", "dBm", "1st port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("mask1TraceFreqHz", "", " ", " ", "Hz", "1st port: Spectral Frequency List for mask1TracePowerDbm")]
        [QTMParameter("mask1TraceLimit", "", " ", " ", "dBm", "1st port: Spectral Mask Limit Trace for mask1TracePowerDbm")]
        [QTMParameter("mask2TracePowerDbm", "", " ", " ", "dBm", "2nd port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("mask2TraceFreqHz", "", " ", " ", "Hz", "2nd port: Spectral Frequency List for mask2TracePowerDbm")]
        [QTMParameter("mask2TraceLimit", "", " ", " ", "dBm", "2nd port: Spectral Mask Limit Trace for mask2TracePowerDbm")]
        [QTMParameter("mask3TracePowerDbm", "", " ", " ", "dBm", "3rd port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("mask3TraceFreqHz", "", " ", " ", "Hz", "3rd port: Spectral Frequency List for mask3TracePowerDbm")]
        [QTMParameter("mask3TraceLimit", "", " ", " ", "dBm", "3rd port: Spectral Mask Limit Trace for mask3TracePowerDbm")]
        [QTMParameter("mask4TracePowerDbm", "", " ", " ", "dBm", "4th port: Power Spectral Density (PSD) Trace measured")]
        [QTMParameter("mask4TraceFreqHz", "", " ", " ", "Hz", "4th port: Spectral Frequency List for mask4TracePowerDbm")]
        [QTMParameter("mask4TraceLimit", "", " ", " ", "dBm", "4th port: Spectral Mask Limit Trace for mask4TracePowerDbm")]
        [QTMParameter("spectralFlatnessSubcarrierNumber", "", " ", " ", "carrierNumber", "Margin subcarrier index (from a negative to a positive value) with maximum deviation from average power")]
        [QTMParameter("spectralFlatnessDb", "", " ", " ", "dB", "Maximum spectral power deviation from the average power measured for the subcarriers")]
        // control
        [QTMParameter("errorQueue", "", " ", " ", "error", "The instrument error queue content: error number and error description")]
        [QTMParameter("txChainMask", "1", " ", " ", "WLAN_CHAIN_MASK", "WLAN chain mask for transmit", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("wlanRemoveInBandSegments", "1", " ", " ", "boolean", "Mask margins returned: False = All of the margin segments are returned , True (default) = only the transition bound margins and floor bound margins are returned", DisplayHint = DisplayHints.NORMAL | DisplayHints.NORMAL)]
        public bool TxWlanMeasureTest(DisplayPortResults displayMode,
            TxWlanMeasure testSelect,
            WLAN_RATE wlanRate,
            uint[] portBonding,
            double[] channelFreqMhz,
            double[] powerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr, 
            int[] vsaNumAverages, 
            ChannelEstimationOption chEstimationMethod,
            ChainOrStream channelEvm,
            WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            string[] maskLimitTableName,
            // EVM
            out double[] evmDb,
            out double[] evmMinDb,
            out double[] evmMaxDb, 
            out double[] evmRateMbps,
            // errors
            out double[] ampImbDb,
            out double[] phaseImbDeg,
            out double[] carrierFreqErrorPpm,
            out double[] symbolClockErrorPpm,
            out double[] loLeakageDbc, 
            //Power
            out double[] avgTxPowerDbm,
            out double[] avgTxPowerMinDbm,
            out double[] avgTxPowerMaxDbm,
            out double[] avgTxPowerDeltaDb,
            out double[] pkTxPowerDbm,
            out double[] pkTxPowerMinDbm,
            out double[] pkTxPowerMaxDbm,
            // margins
            out bool marginsPass, 
            out double[] marginsViolationPct, 
            out double[] margins1Dbr,
            out double[] margins1FreqHz,
            out double[] margins2Dbr,
            out double[] margins2FreqHz,
            out double[] margins3Dbr,
            out double[] margins3FreqHz,
            out double[] margins4Dbr,
            out double[] margins4FreqHz,
            out double[] marginsEndpointStartFreqHz,
            out double[] marginsEndpointStopFreqHz,
            // traces
            out double[] mask1TracePowerDbm,
            out double[] mask1TraceFreqHz,
            out double[] mask1TraceLimit,
            out double[] mask2TracePowerDbm,
            out double[] mask2TraceFreqHz,
            out double[] mask2TraceLimit,
            out double[] mask3TracePowerDbm,
            out double[] mask3TraceFreqHz,
            out double[] mask3TraceLimit,
            out double[] mask4TracePowerDbm,
            out double[] mask4TraceFreqHz,
            out double[] mask4TraceLimit,
            out int[] spectralFlatnessSubcarrierNumber,
            out double[] spectralFlatnessDb,
            // control
            out string[] errorQueue,
            Phone.WLAN_CHAIN_MASK txChainMask, 
            bool wlanRemoveInBandSegments = true)
        {
            // Every out parameter must be assigned before any return, so all are set to empty
            // arrays here. That makes the early returns and the catch path hand the caller
            // zero-length results instead of unassigned values.
            evmDb = new double[0];
            evmMinDb = new double[0];
            evmMaxDb = new double[0];
            evmRateMbps = new double[0];
            ampImbDb = new double[0];
            phaseImbDeg = new double[0];
            carrierFreqErrorPpm = new double[0];
            symbolClockErrorPpm = new double[0];
            loLeakageDbc = new double[0];
            avgTxPowerDbm = new double[0];
            avgTxPowerMinDbm = new double[0];
            avgTxPowerMaxDbm = new double[0];
            avgTxPowerDeltaDb = new double[0];
            pkTxPowerDbm = new double[0];
            pkTxPowerMinDbm = new double[0];
            pkTxPowerMaxDbm = new double[0];
            // Starts false so that any exit before the margin evaluation below reports a failed
            // mask.
            marginsPass = false;
            marginsViolationPct = new double[0];
            margins1Dbr = new double[0];
            margins2Dbr = new double[0];
            margins3Dbr = new double[0];
            margins4Dbr = new double[0];
            margins1FreqHz = new double[0];
            margins2FreqHz = new double[0];
            margins3FreqHz = new double[0];
            margins4FreqHz = new double[0];
            marginsEndpointStartFreqHz = new double[0];
            marginsEndpointStopFreqHz = new double[0];
            mask1TracePowerDbm = new double[0];
            mask2TracePowerDbm = new double[0];
            mask3TracePowerDbm = new double[0];
            mask4TracePowerDbm = new double[0];
            mask1TraceFreqHz = new double[0];
            mask2TraceFreqHz = new double[0];
            mask3TraceFreqHz = new double[0];
            mask4TraceFreqHz = new double[0];
            mask1TraceLimit = new double[0];
            mask2TraceLimit = new double[0];
            mask3TraceLimit = new double[0];
            mask4TraceLimit = new double[0];
            spectralFlatnessDb = new double[0];
            spectralFlatnessSubcarrierNumber = new int[0];
            errorQueue = new string[0];

            // ErrorMessage is reset before the run; failures below are reported through LogError.
            ErrorMessage = " ";
            try
            {
                // Set up
                getWLANTestBox();
                // getWLANTestBox is expected to fill WLANTestBox; if it stays null, the tester was
                // never initialised and the method stops with empty outputs.
                if (WLANTestBox == null)
                {
                    LogError("TxWlanMeasureTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                    return false;
                }
                // An explicit cast throws InvalidCastException if the tester does not implement
                // the SCPI interface; that exception lands in the catch below and the method
                // returns false.
                IWCNTesterInterface_SCPI scpiTestBox = (IWCNTesterInterface_SCPI)WLANTestBox;
                // TxMeasureWlan is only reached over SCPI, so a tester that has the interface but
                // has SCPI switched off is rejected here.
                if (!scpiTestBox.ScpiProtocolEnabled())
                {
                    LogError("TxWlanMeasureTest() failed: Test requires SCPI communications to run.\n");
                    return false;
                }
                // The upper-cased enum name is used only for the Contains("EVM") checks that
                // decide whether the power delta and the EVM/average-power compaction apply.
                string testSelectToUpper = testSelect.ToString().ToUpper();
                
                // The first parameters for the SCPI command all end with high=unspecified.
                // Some of their associated parameters in MS SQace do not have high=unspecified, and are treated as vectors.
                // This means sometimes only the first element (underfined high index) is used by test plan.
                // To accommodate that, the vectors must be converted to arrays.
                WLAN_RATE[] wlanRatePerDut = new WLAN_RATE[1] { wlanRate };
                // Wrapped like wlanRate so that FillArrayElements can be given an array to work on
                // for each per-DUT setting.
                ChannelEstimationOption[] chEstimationMethodPerDut = new ChannelEstimationOption[1] { chEstimationMethod };
                WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11pPerDut = new WLAN_P_TRANSMIT_POWER_CLASS[1] { txPowerClass11p };

                // The tester takes frequencies in Hz, so each MHz entry is scaled, e.g. 2412 MHz
                // becomes 2.412e9 Hz; the output keeps the input length, one entry per port.
                double[] channelFreqHz = new double[channelFreqMhz.Length];
                for (int i = 0; i < channelFreqHz.Length; i++)
                {
                    channelFreqHz[i] = channelFreqMhz[i] * 1.0e6;
                }
                // Bit i of chMask stands for port i throughout this method, e.g. a mask of 5
                // (binary 101) selects ports 0 and 2 and leaves 1 and 3 unused.
                uint chMask = (uint)txChainMask;
                int maskActiveNum;
                // Both counts come from the mask: maskActiveNum sizes the per-DUT and placeholder
                // arrays, and the pair is compared before compaction to tell whether some ports
                // are left out.
                int chNum = MaskActiveCount(chMask, out maskActiveNum);
                // Each per-DUT array is passed by ref with maskActiveNum, so the helper may
                // replace it; powerLevelDbm is later read by port index when the delta is
                // computed.
                FillArrayElements(maskActiveNum, ref wlanRatePerDut);
                FillArrayElements(maskActiveNum, ref powerLevelDbm);
                FillArrayElements(maskActiveNum, ref chEstimationMethodPerDut);
                FillArrayElements(maskActiveNum, ref txPowerClass11pPerDut);
                // We only allow 0 or 1 to go through
                RALNOZA.TILib.WCNTester.ChainOrStream[] channelEvmPerDut = new RALNOZA.TILib.WCNTester.ChainOrStream[maskActiveNum];
                // Builds one channel EVM entry per active-count slot, all holding the same value.
                for (int i = 0; i < maskActiveNum; i++)
                {
                    // The local ChainOrStream is mapped through an integer to the tester library's
                    // enum: Chain becomes 1, any other value becomes 0.
                    channelEvmPerDut[i] = (RALNOZA.TILib.WCNTester.ChainOrStream)(channelEvm == ChainOrStream.Chain ? 1 : 0);
                }

                // Process data
                // Call IWLANTesterInterface to get data from driver and hardware for all active ports
                double[][] marginsDbrPerPort, marginsFreqHzPerPort, maskTracePowerDbmPerPort, maskTraceFreqHzPerPort, maskTraceLimitPerPort;
                // The tester returns flat per-port arrays for scalar results and jagged per-port
                // arrays for margins and traces; any of them may come back null or empty, which
                // the checks further down handle. The average power delta is not among the outputs
                // and is derived here afterwards.
                scpiTestBox.TxMeasureWlan(testSelect, chMask, wlanRatePerDut, portBonding, channelFreqHz, 
                    powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaNumAverages, chEstimationMethodPerDut, channelEvmPerDut, 
                    txPowerClass11pPerDut, maskLimitTableName, out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps,
                    out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm, out pkTxPowerDbm, out pkTxPowerMinDbm,
                    out pkTxPowerMaxDbm, out ampImbDb, out phaseImbDeg, out carrierFreqErrorPpm, out symbolClockErrorPpm,
                    out loLeakageDbc, out marginsViolationPct, out marginsDbrPerPort, out marginsFreqHzPerPort,
                    out marginsEndpointStartFreqHz, out marginsEndpointStopFreqHz, out maskTracePowerDbmPerPort,
                    out maskTraceFreqHzPerPort, out maskTraceLimitPerPort, out spectralFlatnessSubcarrierNumber, 
                    out spectralFlatnessDb, out errorQueue, wlanRemoveInBandSegments);

                // Non-active port indicator is prepared for the margins test as it has multiple return params.
                double[] marginsTest = new double[] { _qsprUnUsedPortIndicator };

                // These placeholder arrays, one _qsprUnUsedPortIndicator per maskActiveNum slot,
                // serve as the fallback for many outputs below; assigning one of them to several
                // outputs makes those outputs share a single array instance.
                double[] avgTxPowerDeltaDbTmp = new double[maskActiveNum];
                int[] spectralFlatnessSubcarrierNumberTmp = new int[maskActiveNum];
                for (int i = 0; i < maskActiveNum; i++)
                {
                    avgTxPowerDeltaDbTmp[i] = _qsprUnUsedPortIndicator;
                    // Subcarrier numbers are integers, so the indicator is cast to int for this
                    // placeholder.
                    spectralFlatnessSubcarrierNumberTmp[i] = (int)_qsprUnUsedPortIndicator;
                }
                // The delta is computed only when average power was returned and the run is not an
                // EVM test measured per chain; in that EVM-per-chain case the placeholder array is
                // used instead.
                if (avgTxPowerDbm.Length != 0 &&
                    (!testSelectToUpper.Contains("EVM") ||  // must meet both conditions
                     (channelEvm != ChainOrStream.Chain)))
                {
                    // The delta array takes the length of the returned power array, one entry per
                    // port reported by the tester.
                    int numOfConnectedPorts = avgTxPowerDbm.Length;
                    avgTxPowerDeltaDb = new double[numOfConnectedPorts];
                    for (int i = 0; i < numOfConnectedPorts; i++)
                    {
                        // avgTxPowerDbm or powerLevelDbm can be infinity because QMSL returns unused port number.
                        avgTxPowerDeltaDb[i] = ((chMask >> i & 1) == 0 || Math.Abs(avgTxPowerDbm[i]) > 990.0 || Math.Abs(powerLevelDbm[i]) > 990.0) 
                            ? _qsprUnUsedPortIndicator : avgTxPowerDbm[i] - powerLevelDbm[i];
                    }
                }
                else
                {
                    // The EVM-per-chain case and the no-data case both fall back to one indicator
                    // per active-count slot.
                    avgTxPowerDeltaDb = avgTxPowerDeltaDbTmp;
                }

                // All eight margin outputs start out referring to the same one-element indicator
                // array; the loop below replaces only the slots of the ports the tester returned.
                margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = 
                    margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = marginsTest;
                // A non-empty per-port margin result is what decides whether the mask is judged at
                // all; with no margin data the pass flag stays false.
                if (marginsDbrPerPort.Length != 0)
                {
                    // Pass starts true and is cleared by any port whose mask bit is set and whose
                    // violation percentage is non-zero. For example, with a mask of 3 and
                    // violations [0, 2.5], port 1 fails the whole result, while a non-zero value
                    // on a port with a clear bit is ignored.
                    marginsPass = true;
                    for (int i = 0; i < marginsDbrPerPort.Length; i++)
                    {
                        if ((chMask >> i & 1) != 0 &&
                            marginsViolationPct[i] != 0)
                        {
                            marginsPass = false;
                        }
                    }
                    // Only four numbered outputs exist, so ports beyond index 3 are not copied
                    // into margins1..4, although they were still counted in the pass check above.
                    int numOfConnectedPorts = Math.Min(marginsDbrPerPort.Length, 4);
                    for (int i = 0; i < numOfConnectedPorts; i++)
                    {
                        // Each index i maps to its own numbered output pair; the per-port Dbr and
                        // FreqHz arrays are taken as whole arrays, one margin array per port.
                        switch(i)
                        {
                            case 0:
                                margins1Dbr = marginsDbrPerPort[0];
                                margins1FreqHz = marginsFreqHzPerPort[0];
                                break;
                            case 1:
                                margins2Dbr = marginsDbrPerPort[1];
                                margins2FreqHz = marginsFreqHzPerPort[1];
                                break;
                            case 2:
                                margins3Dbr = marginsDbrPerPort[2];
                                margins3FreqHz = marginsFreqHzPerPort[2];
                                break;
                            case 3:
                                margins4Dbr = marginsDbrPerPort[3];
                                margins4FreqHz = marginsFreqHzPerPort[3];
                                break;
                        }
                    }
                }
                else
                {
                    // No margin data means the mask could not be judged, so the run reports a
                    // fail.
                    marginsPass = false;
                }

                // for test cases that return traces for all ports
                mask1TracePowerDbm = mask2TracePowerDbm = mask3TracePowerDbm = mask4TracePowerDbm =
                    mask1TraceFreqHz = mask2TraceFreqHz = mask3TraceFreqHz = mask4TraceFreqHz =
                    mask1TraceLimit = mask2TraceLimit = mask3TraceLimit = mask4TraceLimit = marginsTest;
                // Works like the margin spread above: the first up to four ports fill mask1..4,
                // each with its measured power, frequency list and limit trace, and the other
                // slots keep the shared indicator array.
                if (maskTracePowerDbmPerPort.Length != 0)
                {
                    // Get the numbers of connected ports will be parsed out.
                    int numOfConnectedPorts = Math.Min(maskTracePowerDbmPerPort.Length, 4);
                    // Fill connected ports' data while other ports will remain _qsprUnUsedPortIndicator
                    for (int i = 0; i < numOfConnectedPorts; i++)
                    {
                        // Index i selects the numbered trace outputs for port i; the power,
                        // frequency and limit arrays for a port are always taken together so they
                        // stay aligned point for point.
                        switch(i)
                        {
                            case 0:
                                mask1TracePowerDbm = maskTracePowerDbmPerPort[0];
                                mask1TraceFreqHz = maskTraceFreqHzPerPort[0];
                                mask1TraceLimit = maskTraceLimitPerPort[0];
                                break;
                            case 1:
                                mask2TracePowerDbm = maskTracePowerDbmPerPort[1];
                                mask2TraceFreqHz = maskTraceFreqHzPerPort[1];
                                mask2TraceLimit = maskTraceLimitPerPort[1];
                                break;
                            case 2:
                                mask3TracePowerDbm = maskTracePowerDbmPerPort[2];
                                mask3TraceFreqHz = maskTraceFreqHzPerPort[2];
                                mask3TraceLimit = maskTraceLimitPerPort[2];
                                break;
                            case 3:
                                mask4TracePowerDbm = maskTracePowerDbmPerPort[3];
                                mask4TraceFreqHz = maskTraceFreqHzPerPort[3];
                                mask4TraceLimit = maskTraceLimitPerPort[3];
                                break;
                        }
                    }
                }

                // Replace null or empty results with unused port indicators.
                if (evmDb == null || evmDb.Length == 0)
                {
                    // When EVM data is missing, the whole EVM and error group is replaced by the
                    // placeholder, even if the tester returned data for some of the error arrays.
                    evmDb = evmMinDb = evmMaxDb = evmRateMbps = ampImbDb = phaseImbDeg = 
                    carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = avgTxPowerDeltaDbTmp;
                }
                if (avgTxPowerDbm == null || avgTxPowerDbm.Length == 0)
                {
                    // The delta is reset together with the average power, since a delta computed
                    // above has no meaning without the power it came from.
                    avgTxPowerDbm = avgTxPowerDeltaDb = avgTxPowerDeltaDbTmp;
                }
                if (avgTxPowerMinDbm == null || avgTxPowerMinDbm.Length == 0)
                {
                    // The minimum array alone decides whether both the minimum and the maximum get
                    // the placeholder.
                    avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDbTmp;
                }
                if (pkTxPowerDbm == null || pkTxPowerDbm.Length == 0)
                {
                    // Likewise the mean peak array decides for its minimum and maximum.
                    pkTxPowerDbm = pkTxPowerMinDbm = pkTxPowerMaxDbm = avgTxPowerDeltaDbTmp;
                }
                if (marginsDbrPerPort == null || marginsDbrPerPort.Length == 0)
                {
                    // The violation percentages and trace endpoints are tied to the presence of
                    // per-port margin data, not to their own lengths.
                    marginsViolationPct = marginsEndpointStartFreqHz = marginsEndpointStopFreqHz =  avgTxPowerDeltaDbTmp;
                }
                // A numbered margin slot can still be empty if the tester returned a null or
                // zero-length inner array for that port; such a slot gets the one-element
                // indicator again, as do the checks for slots 2 to 4.
                if (margins1Dbr == null || margins1Dbr.Length == 0)
                {
                    margins1Dbr = margins1FreqHz = marginsTest;
                }
                if (margins2Dbr == null || margins2Dbr.Length == 0)
                {
                    margins2Dbr = margins2FreqHz = marginsTest;
                }
                if (margins3Dbr == null || margins3Dbr.Length == 0)
                {
                    margins3Dbr = margins3FreqHz = marginsTest;
                }
                if (margins4Dbr == null || margins4Dbr.Length == 0)
                {
                    margins4Dbr = margins4FreqHz = marginsTest;
                }
                // Same rule for the trace slots: an empty power trace resets the matching
                // frequency and limit traces as well, so the three stay consistent.
                if (mask1TracePowerDbm == null || mask1TracePowerDbm.Length == 0)
                {
                    mask1TracePowerDbm = mask1TraceFreqHz = mask1TraceLimit = marginsTest;
                }
                if (mask2TracePowerDbm == null || mask2TracePowerDbm.Length == 0)
                {
                    mask2TracePowerDbm = mask2TraceFreqHz = mask2TraceLimit = marginsTest;
                }
                if (mask3TracePowerDbm == null || mask3TracePowerDbm.Length == 0)
                {
                    mask3TracePowerDbm = mask3TraceFreqHz = mask3TraceLimit = marginsTest;
                }
                if (mask4TracePowerDbm == null || mask4TracePowerDbm.Length == 0)
                {
                    mask4TracePowerDbm = mask4TraceFreqHz = mask4TraceLimit = marginsTest;
                }
                // Both flatness outputs are reset together when the dB values are missing, using
                // the int and double placeholders.
                if (spectralFlatnessDb == null || spectralFlatnessDb.Length == 0)
                {
                    spectralFlatnessSubcarrierNumber = spectralFlatnessSubcarrierNumberTmp;
                    spectralFlatnessDb = avgTxPowerDeltaDbTmp;
                }
                // Fill only the active ports data while non-active port will be filtered
                if (displayMode == DisplayPortResults.ActivePortsWithData &&
                    chNum != maskActiveNum) // not all of the ports are active
                {
                    // The EVM group is left in place for EVM tests measured per chain, matching
                    // the condition under which the power delta was computed above; every other
                    // result is compacted from mask-bit positions to active-port positions.
                    if (!testSelectToUpper.Contains("EVM") || 
                        (channelEvm != ChainOrStream.Chain))
                    {
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref evmDb);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref evmMinDb);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref evmMaxDb);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref evmRateMbps);
                    }
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref ampImbDb);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref phaseImbDeg);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref carrierFreqErrorPpm);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref symbolClockErrorPpm);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref loLeakageDbc);
                    // The average power group follows the same EVM-per-chain exception as the EVM
                    // group.
                    if (!testSelectToUpper.Contains("EVM") ||
                        (channelEvm != ChainOrStream.Chain))
                    {
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref avgTxPowerDbm);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref avgTxPowerMinDbm);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref avgTxPowerMaxDbm);
                        BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref avgTxPowerDeltaDb);
                    }
                    // Peak power, margins, traces and flatness are always compacted in this mode,
                    // including the jagged per-port margin and trace arrays.
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref pkTxPowerDbm);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref pkTxPowerMinDbm);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref pkTxPowerMaxDbm);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref marginsViolationPct);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref marginsDbrPerPort);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref marginsFreqHzPerPort);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref marginsEndpointStartFreqHz);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref marginsEndpointStopFreqHz);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref maskTracePowerDbmPerPort);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref maskTraceFreqHzPerPort);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref maskTraceLimitPerPort);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref spectralFlatnessSubcarrierNumber);
                    BitMaskDataMoveToActiveMaskData(chMask, chNum, maskActiveNum, ref spectralFlatnessDb);
                }
                // Only a queue with more than two entries is treated as an instrument error; each
                // entry is then written to the error, plain and debug logs, and the method still
                // goes on to return true.
                if (errorQueue.Length > 2)
                {
                    RALNOZA.TestResource.QTALogMgr.Error("TxWlanMeasureTest() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.LogHeader("TxWlanMeasureTest() failed: Instrument error queue");
                    RALNOZA.TestResource.QTALogMgr.Debug("TxWlanMeasureTest() failed: Instrument error queue");
                    for (int i = 0; i < errorQueue.Length; i++)
                    {
                        RALNOZA.TestResource.QTALogMgr.Error(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Log(errorQueue[i]);
                        RALNOZA.TestResource.QTALogMgr.Debug(errorQueue[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                // Outputs keep whatever was assigned before the exception, so the caller can get
                // partly filled results alongside the false return.
                LogError("TxWlanMeasureTest() failed: " + ex.Message);
                return false;
            }
            // Reached after a completed measurement, whether or not the mask passed and whether or
            // not the error queue was logged.
            return true;
        }

        #endregion
    }
}
