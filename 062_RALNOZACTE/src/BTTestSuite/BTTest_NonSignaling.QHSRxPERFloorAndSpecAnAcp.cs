/*
 * Measures a Bluetooth LE receiver's packet error rate floor while a signal generator injects an
 * interferer, and provides spectrum analyzer helpers for adjacent-channel power and output power.
 * The QHS test checks that the two stage lists match, sets up the interferer, and configures the
 * LE tester. It then runs each stage as a coarse power search followed by an optional fine search,
 * and each passing stage hands its good power to the next stage as its start. The test shares
 * class fields such as phyType, rxTestType, modulationIndexForRxTests, earlyExitForMultiStage and
 * berLoopEarlyExit with the search loop, and its finally block restores phyType and the modulation
 * index. SpecAnMeasureAcp sets up the analyzer once and then calls Measure_ACP_1Channel_SpecAn for
 * each 1 MHz point from 2401 to 2481 MHz.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZA.TILib.SignalGenerator;
using SELSATRO.CYNENIA.BT;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region QHS TESTCASES

        /// <summary>
        /// These attributes declare the test's inputs and outputs to the test kernel.
        /// PACKET_ERROR_RATE is limited to 0–30.8 %, and RX_LEVEL to exactly -70 dBm.
        /// </summary>
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "INTERFERER_LEVEL",
			DisplayHint = DisplayHints.NORMAL,
			Description = "Interferer signal level",
			UnitOfMeasure = "dBm",
			DefaultValue = "-98",
			IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS_PER_STAGE", DisplayHint = DisplayHints.NORMAL, Description = "Colon separated Number of packets per stage", DefaultValue = "760:1500:3000:4500:6000", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "PACKETS_IN_ERROR_PER_STAGE", DisplayHint = DisplayHints.NORMAL, Description = "Allowed packets in error per stage, colon separated", DefaultValue = "0:3:13:24:36", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", DefaultValue = "", IOType = ParameterIOType.Output, UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", UpperLimit = "-70", LowerLimit = "-70", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for PER fine search loop")]

        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "PACKET_INTEGRITY", DisplayHint = DisplayHints.TRUEFALSE, Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.CHECK, Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.CHECK, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "INTERFERER_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "Interferer frequency", UnitOfMeasure = "MHz", DefaultValue = "2440", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "INTERFERER_WAVEFORM_NAME", DisplayHint = DisplayHints.NORMAL, Description = "Interferer waveform name. If empty LE1M modulation is used for DATA_RATE = LE1M, otherwise LE2M is used", UnitOfMeasure = "NA", DefaultValue = "", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/RCV-QHS-03 Receiver PER floor performance")]
        public bool Measure_QHS_Rx_PER_Floor_Performance(int RX_CHANNEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, double SEARCH_POWER_START, double SEARCH_POWER_STOP, string NUMBER_OF_PACKETS_PER_STAGE, string PACKETS_IN_ERROR_PER_STAGE, out double PACKET_ERROR_RATE, out double RX_LEVEL, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, bool PACKET_INTEGRITY, bool DIRTY_TX, LePhyTypeEnum DATA_RATE, bool USE_STABLE_MODULATION, double INTERFERER_LEVEL, double INTERFERER_FREQUENCY, string INTERFERER_WAVEFORM_NAME, out string errorMessage, int PACKET_PAYLOAD_LENGTH = 37)
        {
            // Outputs start at -999, so any return before a stage passes reports that value.
            PACKET_ERROR_RATE = -999;
            RX_LEVEL = -999;
            string errorMessageRF = "";
            errorMessage = "";

            // The test type is fixed to Sensitivity, so every stage requires the start power to be
            // above the stop power.
            BTTestSuiteCommon.RxTestType rxTestType = BTTestSuiteCommon.RxTestType.Sensitivity;
            try
            {
                // Cleared before the stages run, because it is read after each passing stage to
                // decide whether to stop early.
                earlyExitForMultiStage = false;
                interferenceType = BTTestSuiteCommon.InterferenceType.GFSK;
                ARBFileName = INTERFERER_WAVEFORM_NAME;
                rxTestType = BTTestSuiteCommon.RxTestType.Sensitivity;
                phyType = DATA_RATE;
                this.rxTestType = rxTestType;
                bool isDirtyEnabled = false;
                bool isPERIntegrityEnabled = false;
                // Both lists are colon separated with one entry per stage, e.g. the defaults give
                // five stages of 760/0, 1500/3 and so on up to 6000/36. An empty string splits
                // into one empty item, which later fails to parse; the catch below turns that into
                // a false result.
                string[] numberOfPackets = NUMBER_OF_PACKETS_PER_STAGE.Split(':');
                string[] allowedPackets = PACKETS_IN_ERROR_PER_STAGE.Split(':');
                if (numberOfPackets.Length != allowedPackets.Length)
                    throw new BTException("Number of items in NUMBER_OF_PACKETS_PER_STAGE and PACKETS_IN_ERROR_PER_STAGE does not match");

                // An empty interferer waveform name selects the custom modulation option; any
                // other name selects a stored waveform.
                if (string.IsNullOrEmpty(ARBFileName))
                    btARBOptionType = BTARBOptionType.Custom;
                else
                    btARBOptionType = BTARBOptionType.Waveform;

                // Returns before any instrument is touched when the interferer generator was never
                // set up.
                if (SGModDevice == null)
                {
                    SetAndPrintError(out errorMessage, "SG device is not initialized");
                    return false;
                }

                // The output stays off while frequency, amplitude and modulation change, and is
                // switched back on only once all three are set.
                SGModDevice.EnableRFOutput(false);

                SGModDevice.SetFrequency(INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
                // Path loss at the interferer frequency is added so the level at the device
                // matches INTERFERER_LEVEL, e.g. -98 dBm with 3 dB loss is programmed as -95 dBm.
                SGModDevice.SetAmplitude(INTERFERER_LEVEL + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, INTERFERER_FREQUENCY));

                // The generator modulation is chosen as for a C/I performance test, even though
                // the receiver test type is Sensitivity.
                signalingrxTestType = SignalingRxTestType.C2IPerformance;
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);
                SGModDevice.EnableRFOutput(true);

                // The last stage's allowed error count (36 with the defaults) is passed to every
                // stage's search together with that stage's own count.
                int totalAllowedPacketsInLastStage = int.Parse(allowedPackets[allowedPackets.Length - 1]);
                ushort actualNPackets = 0;
                ushort actualNPacketsforBLE = 0;
                // The channel is doubled before use, e.g. 19 becomes 38, and this doubled value is
                // what gets logged and passed to the searches.
                RX_CHANNEL = RX_CHANNEL * 2;

                SetRFSwitchPath(SWITCHBOX_PATH);

                // A real switch path also names the calibration path used for loss lookups; NONE
                // keeps the current calibration path.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The cast relies on LePhyTypeEnum and the tester's PHY option enum sharing
                // underlying values.
                if (BTTestBox_LE != null)
                    BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);      //added for LE PHYTYPE

                if (BTTestBox_LE != null)
                {
                    if (DIRTY_TX == true)
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(true, out isDirtyEnabled);
                    }
                    else
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(false, out isDirtyEnabled);
                    }

                    if (PACKET_INTEGRITY == true)
                    {
                        BTTestBox_LE.SetPERIntegrity(true, out isPERIntegrityEnabled);
                    }
                    else
                    {
                        BTTestBox_LE.SetPERIntegrity(false, out isPERIntegrityEnabled);
                    }

                    BTTestBox_LE.SetLEStableModulation(USE_STABLE_MODULATION);

                    BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);

                    BTTestBox_LE.VSGLoadWaveform(DATA_RATE.ToString());
                }

                // The tester generator starts each run disabled; the finally block disables it
                // again through TesterLEVsgEnable.
                BTTestBox_LE.VSGEnableRF(false, 0);

                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("RX Channel : {0}", RX_CHANNEL));
                QTALogMgr.Log(String.Format("Power\tPER%\t\tBad/Total\tResult"));
                QTALogMgr.Log(String.Format("---------\t------\t\t--------------\t---------"));
                // Each stage uses its own packet count and error allowance, and stages run in list
                // order.
                for (int i = 0; i < allowedPackets.Length; i++)
                {

                    actualNPackets = ushort.Parse(numberOfPackets[i]);
                    actualNPacketsforBLE = ushort.Parse(numberOfPackets[i]);
                    // With packet integrity on, both counts are halved, e.g. 1500 becomes 750.
                    if (isPERIntegrityEnabled)
                    {
                        actualNPackets = (ushort)(actualNPackets / 2);
                        actualNPacketsforBLE = (ushort)(actualNPacketsforBLE / 2);
                    }

                    modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

                    // In dirty mode the counts are floored at 20 and then divided by 20, e.g. 1500
                    // becomes 75.
                    if (isDirtyEnabled)
                    {
                        if (actualNPacketsforBLE < 20)
                        {
                            QTALogMgr.Log(String.Format("Minimum Coarse Number of packets must be 20"));
                            actualNPacketsforBLE = 20;
                        }
                        else if (actualNPackets < 20)
                        {
                            QTALogMgr.Log(String.Format("Minimum Fine Number of packets must be 20"));
                            actualNPackets = 20;
                        }

                        actualNPackets = (ushort)(actualNPackets / 20);
                        actualNPacketsforBLE = (ushort)(actualNPacketsforBLE / 20);
                    }

                    // A JTAG device receives the fine-search packet count and the payload length
                    // directly.
                    if (dutInterface is BTDUT_JTAG)
                    {
                        ((BTDUT_JTAG)dutInterface).SetNumPackets(actualNPackets);
                        ((BTDUT_JTAG)dutInterface).SetPayloadLength(PACKET_PAYLOAD_LENGTH);
                    }

                    ushort msg2Byte1;
                    // Any LE test still running on the device is ended before this stage's search
                    // starts.
                    dutInterface.BT_LE_Test_End(out msg2Byte1);

                    // Equal start and stop power given to the test makes no search range, so this
                    // test rejects it. Later stages may start at the stop power.
                    if (i == 0 && SEARCH_POWER_START == SEARCH_POWER_STOP)
                        throw new BTException("Start and Stop search power cannot be same for this test");
                    else if (rxTestType == BTTestSuiteCommon.RxTestType.Sensitivity)
                    {
                        // A sign of 1 pairs with a start power above the stop power, so the
                        // sensitivity search walks downward in power.
                        globalBERLoopSign = 1;
                        if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                            throw new Exception("For sensitivity test, start power needs to be bigger than stop power.");
                    }
                    else if (rxTestType == BTTestSuiteCommon.RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;
                        if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                            throw new Exception("For max input test, start power needs to be smaller than stop power.");
                    }
                    else
                        throw new Exception("The receiver test type is not supported.");

                    // When both resolutions are equal only one pass runs, so it uses the fine
                    // packet count.
                    if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                    {
                        actualNPacketsforBLE = actualNPackets;
                    }

                    // The coarse pass sweeps from the current start power toward the stop power in
                    // coarse steps, using the coarse (BLE) packet count.
                    PER_SearchResults searchResultsForStageCoarse = PER_loop_Multi_Stage(isDirtyEnabled, isPERIntegrityEnabled, rxTestType, SEARCH_POWER_START, SEARCH_POWER_STOP, actualNPacketsforBLE, RX_CHANNEL, POWER_RESOLUTION_COARSE, short.Parse(allowedPackets[i]), totalAllowedPacketsInLastStage);

                    // The fine pass runs only after a coarse pass succeeds, and it restarts at the
                    // coarse good power with the finer step.
                    if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE)
                        if (searchResultsForStageCoarse.pass == true)
                            searchResultsForStageCoarse = PER_loop_Multi_Stage(isDirtyEnabled, isPERIntegrityEnabled, rxTestType, searchResultsForStageCoarse.goodPower, SEARCH_POWER_STOP, actualNPackets, RX_CHANNEL, POWER_RESOLUTION, short.Parse(allowedPackets[i]), totalAllowedPacketsInLastStage);

                    // On a pass, the outputs take this stage's result and the next stage starts at
                    // this power, e.g. a pass at -88 dBm makes -88 the next start.
                    if (searchResultsForStageCoarse.pass == true)
                    {
                        PACKET_ERROR_RATE = searchResultsForStageCoarse.measuredPER;
                        RX_LEVEL = searchResultsForStageCoarse.goodPower;
                        SEARCH_POWER_START = RX_LEVEL;

                        // Only the final stage returns true. The early-exit flag breaks out of the
                        // loop, and that leads to the false return after the loop.
                        if (i == (allowedPackets.Length - 1))
                            return true;

                        else if (earlyExitForMultiStage == true)
                            break;

                        else continue;
                    }
                    else
                    {
                        // When the search flags an early exit, the outputs take the failing
                        // stage's result. The flag is cleared so it does not carry over into the
                        // next call.
                        if (berLoopEarlyExit == true)
                        {
                            PACKET_ERROR_RATE = searchResultsForStageCoarse.measuredPER;
                            RX_LEVEL = searchResultsForStageCoarse.goodPower;
                            berLoopEarlyExit = false;
                        }

                        return false;
                    }
                }

                // Reached only through the early-exit break, because Split always yields at least
                // one stage.
                return false;
            }
            catch (Exception e)
            {
                // Every exception in setup or in a stage, including parse failures of the stage
                // lists, ends here with a false result.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxSensitivity()");
                return false;
            }
            finally
            {
                // Cleanup runs on every exit path. It turns off both sources and resets phyType
                // and the modulation index, so later tests that share these fields start from LE
                // 1M and index 0.
                try
                {
                    if (SGModDevice != null)
                        SGModDevice.EnableRFOutput(false);

                    TesterLEVsgEnable(out errorMessageRF, false, 0);

                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                    // Any RF disable error text is appended after the test's own error message.
                    errorMessage = errorMessage + errorMessageRF;
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxSensitivity() in finally");
                }
            }
        }
        #endregion

        #region BLE Meta Modulation Methods
        /// <summary>
        /// Measures channel power at 81 points, 2401 through 2481 MHz in 1 MHz steps. The arrays
        /// are allocated before the try, so callers get them even on failure; points not reached
        /// before an exception keep the array default of 0.
        /// </summary>
        private bool SpecAnMeasureAcp(int TX_CHANNEL, out double[] ACP_POWER_LEVEL, out double[] FREQUENCY, out string errorMessage)
        {
            errorMessage = "";
            double power = -999;
            int span = 81;
            ACP_POWER_LEVEL = new double[span];
            FREQUENCY = new double[span];
            try
            {
                // The analyzer is set up once for all points: RMS detector, 1 MHz span, 100 kHz
                // resolution bandwidth, 20 dBm reference level and 100 ms single sweeps. There is
                // then a 1 s settle.
                SADevice.Reset();
                DetectionTypeOption detectorType = DetectionTypeOption.RMS;
                SAFrequencyUnit MHz = SAFrequencyUnit.MHZ;
                SADevice.SetDetectorType(detectorType);

                SADevice.SetSingleSweep();

                SADevice.SetFreqSpan(1, MHz);
                SAAmplitudeUnit SAamplUnit = SAAmplitudeUnit.DBM;
                SADevice.SetAmplUNIT(SAamplUnit);

                SADevice.SetRefLevel(20);
                DebugMessage.Write(logWindowName, string.Format("Reference Level: {0}{1}", 20, SAamplUnit), TraceLevel.Info);

                SADevice.SetResBW(0.1, MHz);
                SADevice.SetVidBW(0.3, MHz);
                SADevice.SetVbwRbwRatio(3);
                SADevice.SetSweepTimeMS(100);

                SADevice.SetSingleSweep();
                SADevice.SetDisplayType(DisplayOption.VIEW_A);
                SADevice.SetDisplayType(DisplayOption.BLANK1);

                Thread.Sleep(1000);

                DebugMessage.Write(debugWindowName, "=============================");
                // TX_CHANNEL is only used in this log line as a MHz offset from 2402; the sweep
                // range itself does not depend on it.
                DebugMessage.Write(debugWindowName, "ACP Frequency : " + (TX_CHANNEL + 2402) + "MHz");
                DebugMessage.Write(debugWindowName, "=============================");
                DebugMessage.Write(debugWindowName, "Frequency      Power(100Khz BW)");
                for (int i = 0; i < span; i++)
                {
                    ACP_POWER_LEVEL[i] = -999;
                    FREQUENCY[i] = i + 2401;
                    // Each point is -999 only until its measurement returns a power.
                    Measure_ACP_1Channel_SpecAn((int)FREQUENCY[i], out power);
                    ACP_POWER_LEVEL[i] = power;
                    DebugMessage.Write(debugWindowName, FREQUENCY[i] + "MHz     " + Math.Round(power, 3) + "dBm");
                }
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "SpecAnMeasureAcp()");
                return false;
            }
        }

        /// <summary>
        /// Sets up path loss and the center frequency, then runs ten sweeps 400 ms apart. It reads
        /// ten markers at f-0.45 through f+0.45 MHz in 0.1 MHz steps, which covers 1 MHz with 100
        /// kHz bins, and sums them in linear power. For example, ten readings of -50 dBm each sum
        /// to 1e-4 mW, which gives -40 dBm.
        /// </summary>
        private void Measure_ACP_1Channel_SpecAn(int frequency, out double Power)
        {
            int delayPerMarkerMove = 500; // in ms
            Power = -999;

            SetupLossInSpecAn(frequency, frequency);
            SADevice.SetCenterFreq(frequency, SAFrequencyUnit.MHZ);

            for (int i = 0; i < 10; i++)
            {
                SADevice.StartSweep();
                Thread.Sleep(400);
            }

            double actualFrequency, powerlevel;
            double linearSumOfPowerValues = 0;
            double currentFreqValue = (double)frequency - 0.45;

            for (int i = 0; i < 10; i++)
            {
                // The abort check runs before every marker move, so a stop request takes effect
                // within one 500 ms step.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    throw new WCNCustomException("Test Aborted by user");
                SADevice.SetMarker(SAAbsolutePosition.CENTER_FREQ, SAPositionOffset.NONE, currentFreqValue, FrequencyUnits);
                Thread.Sleep(delayPerMarkerMove);
                GetMarkerFreqAndLevel(out actualFrequency, out powerlevel);

                if (powerlevel > Power)
                    Power = powerlevel;

                // Converts the dBm reading to milliwatts so the bins add as power rather than as
                // decibels.
                linearSumOfPowerValues += Math.Pow(10, (powerlevel / 10));

                currentFreqValue = currentFreqValue + 0.1;
            }

            // Converts the summed milliwatts back to dBm; the result is rounded to two decimals.
            linearSumOfPowerValues = Math.Log10(linearSumOfPowerValues) * 10;
            Power = linearSumOfPowerValues;
            Power = Math.Round(Power, 2);
        }


        /// <summary>
        /// Reads the power at one frequency in zero span with a sample detector, 3 MHz bandwidths
        /// and an external trigger, using the given reference level and a marker at that frequency.
        /// Any exception is logged and -999 is returned instead of being thrown.
        /// </summary>
        private double SpecAnMeasureOutputPower(int frequency, double referenceLevel)
        {
            double td = -999;
            try
            {
                SADevice.Reset();
                DetectionTypeOption detectorType = DetectionTypeOption.SMP;
                SAFrequencyUnit MHz = SAFrequencyUnit.MHZ;
                SADevice.SetDetectorType(detectorType);
                SetupLossInSpecAn(frequency, frequency);

                SADevice.SetSingleSweep();
                SADevice.SetCenterFreq(frequency, SAFrequencyUnit.MHZ);

                SADevice.SetFreqSpan(0, MHz);
                SAAmplitudeUnit SAamplUnit = SAAmplitudeUnit.DBM;
                SADevice.SetAmplUNIT(SAamplUnit);

                SADevice.SetRefLevel(referenceLevel);
                DebugMessage.Write(logWindowName, string.Format("Reference Level at {2}: {0}{1}", 20, SAamplUnit, frequency), TraceLevel.Info);

                SADevice.SetResBW(3, MHz);
                SADevice.SetVidBW(3, MHz);
                SADevice.SetVbwRbwRatio(3);
                SADevice.SetSweepTimeMS(100);

                SADevice.SetSingleSweep();
                SADevice.SetDisplayType(DisplayOption.VIEW_A);
                
                // The external video trigger ties each zero-span sweep to an outside trigger
                // signal rather than to free-running sweeps.
                SADevice.SetVideoTriggerMode(VideoTriggerMode.EXTERNAL, 0, true);

                SADevice.SetMarker(SAAbsolutePosition.USER_DEFINED_FREQUENCY, SAPositionOffset.NONE, frequency, SAFrequencyUnit.MHZ);
                double actualFrequency;
                GetMarkerFreqAndLevel(out actualFrequency, out td);
                DebugMessage.Write(logWindowName, string.Format("Power measured at {0} MHz: {1}", actualFrequency * Math.Pow(10, 6), td), TraceLevel.Info);

                return td;
            }
            catch (Exception e)
            {
                string errorMessage;
                SetAndPrintExceptionError(out errorMessage, e, "SpecAnMeasureOutputPower()");
                return td;
            }
        }
        #endregion
    }
}
