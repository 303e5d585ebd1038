using System;
using System.Diagnostics;
using System.Linq;
using System.IO;

using QC.QMSLPhone;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.CTE.BT;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        #region Test Interface
        /// <summary>
        /// Test from GFSK Modulation Blocking Performance
        /// </summary>
        /// <param name="FIXED_INTERFERER">If TRUE, this will set a constant blocker signal power at RX_LEVEL and run a sensitivity check on DUT. If FALSE (default), then blocker signal is variable</param>
        /// <param name="TX_CHANNEL">TX channel (0-78)</param>
        /// <param name="DIRTY_TX">Dirty mode</param>
        /// <param name="RX_CHANNEL">RX channel (0-78)</param>
        /// <param name="PACKET_TYPE">Bluetooth Packet Type, valid packets DH1, DH3 and DH5</param>
        /// <param name="SWITCHBOX_PATH">RF Switch Path Type</param>
        /// <param name="HOPPING">Channel Hopping mode</param>
        /// <param name="RX_LEVEL">Test RX power from Tester</param>
        /// <param name="INTERFERER_CHANNEL">ARB Signal Generator Frequency</param>
        /// <param name="CW_INTERFERER_CHANNEL">CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation</param>
        /// <param name="SEARCH_POWER_START">Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo. If FIXED_INTERFERER parameter is set to YES, then this is the higher power for sensitivity search.</param>
        /// <param name="SEARCH_POWER_STOP">Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo. If FIXED_INTERFERER parameter is set to YES, then this is the lower power for sensitivity search.</param>
        /// <param name="POWER_RESOLUTION">step size for BER fine search loop</param>
        /// <param name="POWER_RESOLUTION_COARSE">step size for BER coarse search loop</param>
        /// <param name="NUMBER_OF_PACKETS">Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets</param>
        /// <param name="COARSE_NUM_PACKETS">Minimum coarse number of packets required for test</param>
        /// <param name="MOD_WAVEFORM_NAME">Modulation waveform name for Modulated Blocking Performance test</param>
        /// <param name="SAMPLE_CLOCK_RATE">Signal Generator Sample rate in MHz for fixed interferer scenario</param>
        /// <param name="BLOCK_LEVEL">Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati</param>
        /// <param name="BIT_ERROR_RATE">BER %</param>
        /// <param name="PACKET_ERROR_RATE">FER %</param>
        /// <param name="LOST_PACKET_RATE">LPR %</param>
        [QTMTest(Description = "Modulation Blocking Performance]")]
        [QTMParameter(ArgumentName = "FIXED_INTERFERER", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "No", Description = "If TRUE, this will set a constant blocker signal power at RX_LEVEL and run a sensitivity check on DUT. If FALSE (default), then blocker signal is variable")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, DefaultValue = "78", Description = "TX channel (0-78)")]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "No", Description = "Dirty mode")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, DefaultValue = "0", Description = "RX channel (0-78)")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.NORMAL, DefaultValue = "BT_DH1", Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.NORMAL, DefaultValue = "NONE", Description = "RF Switch Path Type")]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "No", Description = "Channel Hopping mode")]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", DefaultValue = "-70", Description = "Test RX power from Tester")]
        [QTMParameter(ArgumentName = "INTERFERER_CHANNEL", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "MHz", Description = "ARB Signal Generator Frequency")]
        [QTMParameter(ArgumentName = "CW_INTERFERER_CHANNEL", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "MHz", Description = "CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", DefaultValue = "-70", Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo. If FIXED_INTERFERER parameter is set to YES, then this is the higher power for sensitivity search.")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "dBm", DefaultValue = "-70", Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo. If FIXED_INTERFERER parameter is set to YES, then this is the lower power for sensitivity search.")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, DefaultValue = "500", Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets")]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, DefaultValue = "50", Description = "Minimum coarse number of packets required for test")]
        [QTMParameter(ArgumentName = "MOD_WAVEFORM_NAME", DisplayHint = DisplayHints.FILE, Description = "Modulation waveform name for Modulated Blocking Performance test")]
        [QTMParameter(ArgumentName = "SAMPLE_CLOCK_RATE", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "MHz", DefaultValue = "125", Description = "Signal Generator Sample rate in MHz for fixed interferer scenario")]
        [QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati")]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "BER %", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.1")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "FER %", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "30")]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "LPR %", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.15")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, DefaultValue = "", Description = "error message from test")]
        public Boolean ModBlockingPerformance(Int32 RX_CHANNEL, Int32 TX_CHANNEL, Boolean DIRTY_TX, Double RX_LEVEL, Double INTERFERER_CHANNEL,
            Double SEARCH_POWER_START, Double SEARCH_POWER_STOP, Double POWER_RESOLUTION_COARSE, Double POWER_RESOLUTION, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, Boolean HOPPING,
            Int32 COARSE_NUM_PACKETS, Int32 NUMBER_OF_PACKETS, Double CW_INTERFERER_CHANNEL, String MOD_WAVEFORM_NAME, Double SAMPLE_CLOCK_RATE, Boolean FIXED_INTERFERER,
            out Double BIT_ERROR_RATE, out Double PACKET_ERROR_RATE, out Double LOST_PACKET_RATE, out Double BLOCK_LEVEL, out String errorMessage)
        {
            // All rate and level outputs start at -999, so a run that returns early or throws
            // still reports a recognisable no-result value.
            errorMessage = "";
            Double DefaultTxPower = -40;
            Int32 NumberOfAttempts = 3;
            // ARBFileName and the test-type fields are shared state. They are set before the
            // search helpers run, and those helpers select generators and limits from them.
            ARBFileName = MOD_WAVEFORM_NAME;

            signalingrxTestType = SignalingRxTestType.ModBlockingPerformance;
            btARBOptionType = BTARBOptionType.Waveform;
            
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            BLOCK_LEVEL = -999;

            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                // The cal path name is replaced only for a real switch path. With NONE, the
                // previously set BTStationCalPathName stays in use for path-loss lookups.
                if (SWITCHBOX_PATH.ToString() != RFSwitchBox_BTDVT.BTPathType.NONE.ToString())
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // In fixed mode, the modulated interferer is held at RX_LEVEL while a sensitivity
                // search steps the wanted signal from SEARCH_POWER_START down to
                // SEARCH_POWER_STOP. In variable mode, the wanted signal stays at RX_LEVEL and the
                // interferer is stepped.
                if (FIXED_INTERFERER)
                {                    
                    Boolean test = EnableModulatedSignalGenerator(out errorMessage, false, INTERFERER_CHANNEL, RX_LEVEL, MOD_WAVEFORM_NAME, SAMPLE_CLOCK_RATE);
                    // If the generator cannot be set up, no search runs. The outputs keep -999,
                    // and the finally block still tries to switch the generator off.
                    if (!test) { return false; }
                    ComputeEDR_RXSensitivity(RxTestType.Sensitivity, RX_LEVEL, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START, SEARCH_POWER_STOP,
                        POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_TYPE, HOPPING, NUMBER_OF_PACKETS, COARSE_NUM_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out BLOCK_LEVEL, out LOST_PACKET_RATE);
                }
                else
                {
                    ComputeInterferenceResults(signalingrxTestType, btARBOptionType, PACKET_TYPE, ARBFileName, NumberOfAttempts, RX_CHANNEL, TX_CHANNEL, 
                        SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, INTERFERER_CHANNEL, CW_INTERFERER_CHANNEL, DIRTY_TX, RX_LEVEL, HOPPING, DefaultTxPower,
                        COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out LOST_PACKET_RATE, out BLOCK_LEVEL);                    
                }

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // Generator shutdown has its own try, so a failure while switching off is logged
                // through errorMessage. It does not replace the return value already chosen.
                try
                {
                    if (FIXED_INTERFERER)
                    {
                        DisableModulatedSignalGenerator(out errorMessage);                        
                    }
                    else
                    {
                        // These checks read the shared test-type field set at the start. For this
                        // test, only the modulated-generator branch applies, which sets the
                        // turn-off amplitude, stops the ARB and disables RF.
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            BTTestSuiteCommon.SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            BTTestSuiteCommon.SGDevice.EnableRFOutput(false);
                        }
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                            signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            BTTestSuiteCommon.SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            BTTestSuiteCommon.SGModDevice.DMOD_EnableARB(false);
                            BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
            }
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// The lost packet rate measured at the good power of the last BER_loop or
        /// BlockingBER_loop search.
        /// </summary>
        private double berLoopGoodLPR = 0;

        /// <summary>
        /// Steps the tester power for rxTestType until a pass and a fail point are both seen, or a
        /// limit is crossed. The start power is measured first.
        /// </summary>
        private BER_SearchResults BER_loop(RxTestType rxTestType, double startPower,
          double stopPower, int numOfPackets, double stepSize)
        {
            // The flag is cleared on entry so that it reflects only this search. Every exit other
            // than a found pass/fail pair sets it.
            berLoopEarlyExit = false;
            berLoopGoodLPR = 0;

            BER_SearchResults results = new BER_SearchResults();
            results.pass = false;
            double earlyExitLimit = -999;
            if (rxTestType == RxTestType.Sensitivity)
            {
                // For Sensitivity, the early-exit limit is above the start, at startPower plus the
                // delta. For MaxInput it is mirrored below the start, at startPower minus the
                // delta. Any other test type throws.
                earlyExitLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                earlyExitLimit = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }
            bool passFound = false;
            bool failFound = false;
            double power = startPower;
            GFSKSensitivityResults gresults = new GFSKSensitivityResults();
            // globalBERLoopSign sets the direction of every step. A pass moves power by
            // -sign*stepSize, and a fail moves it by +sign*stepSize. With a sign of 1 and a 2 dB
            // step, a pass at -70 goes next to -72, and a fail goes to -68.
            double step = globalBERLoopSign;

            // Keep looping until fail is found or max power reached
            while (true)
            {
                // An abort is checked before every measurement, so a stop request ends the search
                // within one step.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }

                BTTestBox_Signaling.MeasureGFSK_BER_FER(power, numOfPackets, out gresults);
                
                string Result = gresults.passFail ? "Pass" : "Fail";
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", power, gresults.OverallBER,
                  gresults.pktsReceived, gresults.pktsSent, gresults.OverallFER, gresults.LPR) + Result);

                // Test passed. Keep raising the power to find failure point.
                if (Result == "Pass")
                {
                    // Only the latest passing point is kept. Once a fail has been seen, power
                    // stops moving on a pass, and the loop ends on the next check.
                    passFound = true;
                    results.goodPower = power;
                    results.measuredBER = gresults.OverallBER;
                    results.measuredFER = gresults.OverallFER;
                    berLoopGoodLPR = gresults.LPR;
                    results.pass = true;

                    // If a fail point hasen't been found yet, keep looping upwards in power
                    if (!failFound) power -= step * stepSize;
                }
                // Test failed. Keep lowering the power to find the passing point.
                else
                {
                    // Once a pass has been seen, power stops moving on a fail. The pair of
                    // adjacent pass and fail powers is then returned.
                    failFound = true;
                    results.failedBER = gresults.OverallBER;
                    results.failedFER = gresults.OverallFER;
                    results.failedPower = power;

                    // If a pass point hasen't been found yet, keep looping upwards in power
                    if (!passFound) power += step * stepSize;
                }


                //  If both, the pass and fail power level have been found, return the results
                if (passFound && failFound)
                {
                    return results;
                }

                //  Check to see if the loop has hit the start or stop limits and if so, exit
                if (rxTestType == RxTestType.Sensitivity)
                {
                    // Stopping due to hitting the Stop power limit
                    if (power < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResults(results.goodPower, results.failedPower,
                          results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, true);
                    }
                    
                    // Early exit when the upper power limit is passed
                    if (power > earlyExitLimit)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", earlyExitLimit));
                        return new BER_SearchResults(results.goodPower, results.failedPower,
                          results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, false);
                    }
                }

                // Check to see if the loop has hit the start or stop limits and if so, exit
                if (rxTestType == RxTestType.MaxInput)
                {
                    // Stopping due to hitting the Stop power limit
                    if (power > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResults(results.goodPower, results.failedPower,
                          results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, true);
                    }
                    // Early exit when the lower power limit is passed
                    if (power < earlyExitLimit)
                    {
                        break;
                    }
                }
            }
            berLoopEarlyExit = true;
            QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", earlyExitLimit));
            return new BER_SearchResults(results.goodPower, results.failedPower,
              results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, false);
        }
        /// <summary>
        /// Same as BER_loop but with Blocking frequency activation at each power in loop
        /// </summary>
        private BER_SearchResults BlockingBER_loop(double frequency, double frequency2, double testerpower, double startPower
            , double stopPower, int numOfPackets, double stepSize, double DefaultTxPower, string BluetoothAddress, int NumberOfAttempts, Int32 TxChannel)
        {
            BER_SearchResults results = new BER_SearchResults();
            results.pass = false;
            berLoopGoodLPR = 0;

            double earlyExitLimit = -999;

            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                // All four interference types share the same limit, startPower minus the delta.
                // The search therefore gives up once power falls more than that delta below the
                // start.
                earlyExitLimit = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                earlyExitLimit = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                earlyExitLimit = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                earlyExitLimit = startPower + (deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                throw new WCNCustomException(string.Format("Invalid test type: {0}", signalingrxTestType));
            }

            bool passFound = false;
            bool failFound = false;
            double power = startPower;
            GFSKSensitivityResults gresults = new GFSKSensitivityResults();
            double step = globalBERLoopSign;

            // Frequencies and RF output are set once, before the loop. Inside the loop only
            // amplitude is changed per step.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                BTTestSuiteCommon.SGDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                BTTestSuiteCommon.SGDevice.EnableRFOutput(true);
            }
            if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                BTTestSuiteCommon.SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(true);
                // The modulation type is applied after RF output is enabled, using the current
                // interferenceType and btARBOptionType fields.
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
            }
            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                BTTestSuiteCommon.SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(true);
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
            }
            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                BTTestSuiteCommon.SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(true);
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
                BTTestSuiteCommon.SGDevice.SetFrequency(frequency2, SGFrequencyUnits.MHz);
                BTTestSuiteCommon.SGDevice.EnableRFOutput(true);
            }

            // Keep looping until fail is found or max power reached
            while (true)
            {
                // On abort, each generator used by this test type is set to the turn-off level and
                // disabled. This happens before throwing, because the exception bypasses the
                // cleanup after the loop.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        BTTestSuiteCommon.SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        BTTestSuiteCommon.SGDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        BTTestSuiteCommon.SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        BTTestSuiteCommon.SGModDevice.DMOD_EnableARB(false);
                        BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        BTTestSuiteCommon.SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        BTTestSuiteCommon.SGModDevice.DMOD_EnableARB(false);
                        BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        BTTestSuiteCommon.SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        BTTestSuiteCommon.SGDevice.EnableRFOutput(false);
                        BTTestSuiteCommon.SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        BTTestSuiteCommon.SGModDevice.DMOD_EnableARB(false);
                        BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
                    }
                    throw new BTException("User aborted the test");
                }
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    // Only the interferer level is stepped here. The tester's wanted signal stays
                    // at testerpower for the whole loop. The generator is set to power plus the
                    // calibrated path loss at the interferer frequency, so power is the level at
                    // the device. For example, -30 with 5 dB of loss programs -25.
                    BTTestSuiteCommon.SGDevice.SetAmplitude(power + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.CWSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    BTTestSuiteCommon.SGModDevice.SetAmplitude(power + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.ModSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    BTTestSuiteCommon.SGModDevice.SetAmplitude(power + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.ModSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    BTTestSuiteCommon.SGModDevice.SetAmplitude(power + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.ModSGCalPathName, frequency));
                    // Both generators get the same device-referred power, each corrected with its
                    // own cal path loss at its own frequency.
                    BTTestSuiteCommon.SGDevice.SetAmplitude(power + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.CWSGCalPathName, frequency2));
                }
               
                // The link is re-established before each measurement if it has dropped, since
                // raising the interferer can break it. If it still cannot connect, the test is
                // aborted rather than logging a failed point.
                if (!BTTestSuiteCommon.BTTestBox_Signaling.IsConnected())
                {
                    BTTestSuiteCommon.BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, BluetoothAddress, NumberOfAttempts, BTTestSuiteCommon.GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, TxChannel));
                    if (!BTTestSuiteCommon.BTTestBox_Signaling.IsConnected())
                    {
                        throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                    }
                }
                BTTestSuiteCommon.BTTestBox_Signaling.MeasureGFSK_BER_FER(testerpower, numOfPackets, out gresults);
                // A failed reading at the start power is measured once more before it counts. This
                // guards the first point, which decides the search direction, against a single bad
                // run. A BER of -999 is not retried.
                if ((!gresults.passFail) && (power == startPower) && (gresults.OverallBER != (-999)))
                {
                    // At the start power, a failed measurement is repeated once
                    BTTestSuiteCommon.BTTestBox_Signaling.MeasureGFSK_BER_FER(testerpower, numOfPackets, out gresults);
                }

                string Result = gresults.passFail ? "Pass" : "Fail";
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", power, gresults.OverallBER,
                  gresults.pktsReceived, gresults.pktsSent, gresults.OverallFER, gresults.LPR) + Result);

                // Test passed. Keep raising the power to find failure point.
                if (Result == "Pass")
                {
                    passFound = true;
                    results.goodPower = power;
                    results.measuredBER = gresults.OverallBER;
                    results.measuredFER = gresults.OverallFER;
                    berLoopGoodLPR = gresults.LPR;
                    results.pass = true;
                    
                    // If a fail point hasen't been found yet, keep looping upwards in power
                    if (!failFound) power -= step * stepSize;
                }
                // Test failed. Keep lowering the power to find the passing point.
                else
                {
                    failFound = true;
                    results.failedBER = gresults.OverallBER;
                    results.failedFER = gresults.OverallFER;
                    results.failedPower = power;
                    
                    // If a pass point hasen't been found yet, keep looping upwards in power
                    if (!passFound) power += step * stepSize;
                }

                //  If both, the pass and fail power level have been found, exit the loop
                if (passFound && failFound)
                {
                    break;
                }

                //  Check to see if the loop has hit the start or stop limits and if so, exit
                // Stopping due to hitting the Stop power limit
                if (power > stopPower)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    // This return and the next one skip the RF-off block after the loop, so the
                    // generators are still on when they are taken. For this test the finally block
                    // of ModBlockingPerformance switches them off.
                    return new BER_SearchResults(results.goodPower, results.failedPower,
                      results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, true);
                }

                // Early exit when the lower power limit is passed
                if (power < earlyExitLimit)
                {
                    berLoopEarlyExit = true;
                    berLoopEarlyExitWithStartPowerLower = true;
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", earlyExitLimit));
                    return new BER_SearchResults(results.goodPower, results.failedPower,
                      results.measuredBER, results.failedBER, results.measuredFER, results.failedFER, false);
                }

            }
            // This is reached only through the break, when both a pass and a fail point were
            // found. It turns off RF output but leaves amplitude and ARB state as they are.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                BTTestSuiteCommon.SGDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                BTTestSuiteCommon.SGDevice.EnableRFOutput(false);
                BTTestSuiteCommon.SGModDevice.EnableRFOutput(false);
            }
            return results;
        }
        #endregion
    }
}
