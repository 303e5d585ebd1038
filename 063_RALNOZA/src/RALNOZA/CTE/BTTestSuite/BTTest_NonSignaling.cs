/*
 * Runs Bluetooth classic and LE non-signaling production tests on a device under test (DUT), using
 * a tester box with a generator and analyzer, one or two signal generators as interferers, and the
 * DUT's HCI interface. Transmit tests set up the analyzer and read values from the tester. The
 * analyzer setup covers the channel frequency (2402 MHz plus the channel), the expected maximum RF
 * level, the calibrated path loss and the trigger settings. The tester's values are then rounded
 * or converted from Hz to kHz. Receive tests set the wanted and interferer levels, arm the DUT,
 * send packets and turn the DUT counters into BER, PER or LPR. When the start power equals the
 * stop power, one go/no-go point runs; otherwise a coarse search and then a fine search find where
 * the verdict changes. The search methods read shared class fields that their callers set first:
 * the test type, globalBERLoopSign for direction, interferenceType and berLoopEarlyExit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Linq;

using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;

using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;
using System.Diagnostics;
using RALNOZA.TILib.GenericInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Test class whose public bool methods are test steps. Each step returns false and fills
    /// errorMessage through SetAndPrintExceptionError when an exception escapes its body. Most out
    /// values start at -999, so a failed step reports that value instead of a stale number.
    /// InitializeBTTester_NonSignaling sets both tester references used here to one object, so
    /// classic and LE methods share one connection.
    /// </summary>
    [QTMTestClass]
    public class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region variables
        /// <summary>
        /// Passed as the last SetBTVSA argument in every analyzer setup in this class. Unlike the
        /// trigger level and the maximum RF level, it has no setter.
        /// </summary>
        private const double triggerPreTimeout = 0.00001; //10us

        /// <summary>
        /// Trigger level sent with each SetBTVSA call. SetVSATriggerLevel replaces it, and the new
        /// value stays for all later transmit measurements on this instance.
        /// </summary>
        private double triggerLevel = -25;

        //maximum RF power the analyzer can expect at the RF input port
        private double maxRfdBLevel = 12;

        /// <summary>
        /// Only PER_loop reads this, as a provisional bound before its test-type branch. Both
        /// supported types then overwrite that bound using
        /// deltaFromMaxStartPowerForSensitivitySearch, and any other type throws.
        /// </summary>
        private int deltaFromMaxStartPowerForLESensitivitySearch = 20;
        /// <summary>
        /// GetBER waits NumberOfPackets times this many milliseconds before it reads DUT
        /// statistics. For example, 500 packets give a wait of 500 * 4 = 2000 ms.
        /// </summary>
        private int maxBTPacketLengthMilliSec = 4; //max is 2896 us for DH5, 5ms=5000us
        /// <summary>
        /// Width in dB of the search window on the side opposite the stop power. A search gives up
        /// with pass=false once the level moves more than this far from the start. For example, a
        /// sensitivity search that starts at -70 dBm stops above -50 dBm.
        /// </summary>
        private int deltaFromMaxStartPowerForSensitivitySearch = 20;
        /// <summary>
        /// Copied from the SkipHCIReset argument of Measure_RxSensitivity.
        /// SetupRxSensitivityFirstTime and that method's finally block read it to decide whether to
        /// send an HCI reset.
        /// </summary>
        private bool skipHCIReset;
        /// <summary>
        /// LT address passed to the DUT when an RX burst starts. Measure_RxSensitivity and
        /// EnhancedRxSensitivity load it from the tester's LT ADDRESS config item or set 0.
        /// NonSignaling_ReceiverPerformance uses whatever value the field already holds, and the
        /// byte default is 0.
        /// </summary>
        private byte ltAddressToUse;
        #endregion

        /// <summary>
        /// Measures classic receiver performance under interference. The tester sends the wanted
        /// signal at BTRxPowerdBm while a CW and/or modulated generator adds interference from
        /// StartPowerdBm toward StopPowerdBm. It reports BER, PER and LPR at the last passing point
        /// and InterferenLevel, which is the interferer level or, for C2I, the wanted level minus
        /// the interferer level. It returns false when no passing point is found or on any
        /// exception, and the finally block turns the generators off.
        /// </summary>
        [QTMParameter(ArgumentName = "InterferenLevel", DisplayHint = DisplayHints.None, Description = "Interference level", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "fineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.MenuList, Description = "RX Test Type", DefaultValue = "CWBlockingPerformance", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ARBOptionType", DisplayHint = DisplayHints.MenuList, Description = "ARB waveform option type", DefaultValue = "Custom", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ModulatedWaveformName", DisplayHint = DisplayHints.None, Description = "Modulation waveform name", DefaultValue = "", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "PERPercent", DisplayHint = DisplayHints.None, Description = "PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "BERPercent", DisplayHint = DisplayHints.None, Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PERPercent", DisplayHint = DisplayHints.None, Description = "PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "40", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "LPRPercent", DisplayHint = DisplayHints.None, Description = "LPR in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.15", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "BTRxPowerdBm", DisplayHint = DisplayHints.None, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-90", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Coarse number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "VSGARBFrequency", DisplayHint = DisplayHints.None, Description = "ARB VSG frequency", DefaultValue = "", UnitOfMeasure = "MHz", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "VSGCWFrequency", DisplayHint = DisplayHints.None, Description = "CW VSG frequency", DefaultValue = "", UnitOfMeasure = "MHz", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "coarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        public bool NonSignaling_ReceiverPerformance(int RxChannel, double BTRxPowerdBm, double FineStepSize, double CoarseStepSize, BlueTooth_PacketType PacketType, int CoarseNumberOfPackets, int FineNumberOfPackets, NonSignalingRxTestType ReceiverTestType, BTARBOptionType ARBOptionType, string ModulatedWaveformName, double VSGARBFrequency, double VSGCWFrequency, double StartPowerdBm, double StopPowerdBm, out string errorMessage, out double BERPercent, out double PERPercent, out double LPRPercent, out double InterferenLevel)
        {
            // Out values begin at -999, so callers see that value whenever the method returns
            // early or throws.
            errorMessage = "";
            BERPercent = -999;
            PERPercent = -999;
            LPRPercent = -999;
            InterferenLevel = -999;
            // These go into class fields because NS_BER_loop and TurnOffEquipWhenUserAbort read
            // nonsignalingrxTestType from the field. The validation below reads ARBFileName from
            // the field.
            nonsignalingrxTestType = ReceiverTestType;
            btARBOptionType = ARBOptionType;
            ARBFileName = ModulatedWaveformName;
            // Replaced by each measurement; only its packetReceived count is logged in the
            // go/no-go row.
            BTRxStatsChannel iChannelRxStats = new BTRxStatsChannel();
            // Pass limits are the upper limits declared on the out parameters and are read from
            // the test framework. A point passes only when BER, PER and LPR are all at or below
            // their limits.
            double berPercentLimit = QTMInfo.ParamUL("BERPercent");
            double perPercentLimit = QTMInfo.ParamUL("PERPercent");
            double lprPercentLimit = QTMInfo.ParamUL("LPRPercent");
            string testResultText;
            try
            {
                // VSGModulationSet configures the tester's wanted signal for the packet type. It
                // is skipped when no tester is set, but later calls in this method still use
                // BTTestBox_NonSignaling.
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet(PacketType);
                }

                // Validates the option and packet combination for each test type, then picks
                // interferenceType and the search direction. A type outside these four cases
                // leaves both fields as they were, and the search path then throws inside
                // NS_BER_loop.
                switch (nonsignalingrxTestType)
                {
                    // CW blocking accepts only the custom ARB option and DH1 packets.
                    case NonSignalingRxTestType.CWBlockingPerformance:
                        if (btARBOptionType != BTARBOptionType.Custom)
                        {
                            throw new WCNCustomException("CW Blocking Performance must use custom waveform option.");
                        }

                        if (PacketType != BlueTooth_PacketType.BT_DH1)
                        {
                            throw new WCNCustomException("CW Blocking Performance only support DH1.");
                        }
                        interferenceType = InterferenceType.GFSK;
                        // With the sign at -1, NS_BER_loop's next level is current + step after a
                        // pass, so the interferer rises until the DUT fails.
                        globalBERLoopSign = -1;
                        break;
                    // Modulated blocking needs the waveform option and a non-empty waveform name.
                    // A null name would throw from Equals and land in the catch block.
                    case NonSignalingRxTestType.ModBlockingPerformance:
                        if (btARBOptionType != BTARBOptionType.Waveform)
                        {
                            throw new WCNCustomException("Modulated Blocking Performance must select test type as waveform.");
                        }

                        if (ARBFileName.Equals(""))
                        {
                            throw new WCNCustomException("Waveform name can not be empty in Modulated Blocking Performance.");
                        }

                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;
                        break;
                    // For C2I the interferer modulation depends on the packet rate and on whether
                    // the modulated generator is on the wanted channel. For example, with
                    // RxChannel 10 and VSGARBFrequency 2412 an EDR packet picks the matching EDR
                    // modulation; any other frequency picks GFSK.
                    case NonSignalingRxTestType.C2IPerformance:
                        globalBERLoopSign = -1;
                        if (PacketType == BlueTooth_PacketType.BT_DH1)
                        {
                            interferenceType = InterferenceType.GFSK;
                        }
                        else if (PacketType == BlueTooth_PacketType.BT_2_DH1 || PacketType == BlueTooth_PacketType.BT_2_DH3 || PacketType == BlueTooth_PacketType.BT_2_DH5)
                        {
                            // Exact double comparison: the ARB frequency must equal 2402 +
                            // RxChannel MHz precisely to count as co-channel.
                            if (VSGARBFrequency == RxChannel + 2402)
                            {
                                interferenceType = InterferenceType.Pi4DQPSK_2DH5;
                            }
                            else
                            {
                                interferenceType = InterferenceType.GFSK;
                            }
                        }
                        else if (PacketType == BlueTooth_PacketType.BT_3_DH1 || PacketType == BlueTooth_PacketType.BT_3_DH3 || PacketType == BlueTooth_PacketType.BT_3_DH5)
                        {
                            if (VSGARBFrequency == RxChannel + 2402)
                            {
                                interferenceType = InterferenceType.DPSK_8_3DH5;
                            }
                            else
                            {
                                interferenceType = InterferenceType.GFSK;
                            }
                        }
                        else
                        {
                            // Packet types other than DH1, 2-DHx and 3-DHx are rejected for C2I
                            // before any instrument is touched.
                            throw new WCNCustomException("C2I Performance doesn't support current packet type. Support packet type: DH1,2DH1,2DH3,2DH5,3DH1,3DH3,3DH5.");
                        }
                        break;
                    // Intermodulation drives both generators, and like CW blocking it accepts only
                    // DH1.
                    case NonSignalingRxTestType.IntermodulationPerformance:
                        if (PacketType != BlueTooth_PacketType.BT_DH1)
                        {
                            throw new WCNCustomException("Intermodulation Performance only support DH1.");
                        }
                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;
                        break;
                }

                // Starts the result table in the log. Each measured point later adds one row with
                // power, received/sent count, BER and verdict.
                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                // The CW frequency is logged only for types that drive the CW generator, and the
                // modulated frequency only for types that drive the modulated generator.
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    QTALogMgr.Log(String.Format("CW SG Frequency : {0} MHz", VSGCWFrequency));
                }

                if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    QTALogMgr.Log(String.Format("Mod SG Frequency : {0} MHz", VSGARBFrequency));
                }
                QTALogMgr.Log(String.Format("Power\tReceived/Sent\t\tBER%\tresult"));
                QTALogMgr.Log(String.Format("---------\t---------------\t\t------"));
                // Equal start and stop powers select a single go/no-go measurement at
                // StartPowerdBm instead of a search.
                if (StartPowerdBm == StopPowerdBm)
                {
                    // The CW generator gets the interferer level plus the calibrated loss of its
                    // path at that frequency, so StartPowerdBm is the level at the DUT. For
                    // example, -40 dBm with 6 dB loss sets the generator to -34 dBm.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetFrequency(VSGCWFrequency, SGFrequencyUnits.MHz);
                        SGDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, VSGCWFrequency));
                        // Turning modulation off is best effort. If the generator rejects the
                        // call, its RF output is still enabled.
                        try
                        {
                            SGDevice.EnableModulation(false);
                        }
                        catch (Exception)
                        {
                        }
                        SGDevice.EnableRFOutput(true);
                    }
                    // The modulated generator gets its frequency, compensated level and modulation
                    // type before its output turns on.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MHz);
                        SGModDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));
                        SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType);
                        SGModDevice.EnableRFOutput(true);
                    }

                    // The DUT is told the burst size before the measurement sends that many
                    // packets from the tester.
                    dutInterface.RXBurstConfig(FineNumberOfPackets);
                    // Measures once with the wanted signal at BTRxPowerdBm, sending
                    // FineNumberOfPackets packets while the interferer stays at StartPowerdBm.
                    SetPowerAndGetBERPERWithPacketsNum(PacketType, BTRxPowerdBm, FineNumberOfPackets, RxChannel, out BERPercent, out PERPercent, out LPRPercent, out iChannelRxStats);

                    // Any one of BER, PER or LPR above its limit fails the point; a value equal to
                    // its limit passes.
                    if (BERPercent > berPercentLimit || PERPercent > perPercentLimit || LPRPercent > lprPercentLimit)
                    {
                        testResultText = "Fail";
                    }
                    else
                    {
                        testResultText = "Pass";
                    }

                    // Generators are parked at the turn-off level and disabled before the row is
                    // logged. The finally block repeats this for the same types.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.EnableRFOutput(false);
                    }
                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", StartPowerdBm, iChannelRxStats.packetReceived, FineNumberOfPackets, BERPercent) + testResultText);
                    // InterferenLevel reports the interferer level used. For C2I it becomes the
                    // carrier-to-interference ratio BTRxPowerdBm minus StartPowerdBm, so a -60 dBm
                    // wanted signal and a -70 dBm interferer give 10 dB.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = StartPowerdBm;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = StartPowerdBm;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                    {
                        InterferenLevel = StartPowerdBm;
                        InterferenLevel = BTRxPowerdBm - StartPowerdBm;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = StartPowerdBm;
                    }

                    // The tester's wanted signal is stopped before returning. The verdict is only
                    // logged, so this path returns true even when testResultText is Fail.
                    BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    return true;
                }

                // NS_BER_loop takes these as its two interferer frequencies. The first serves the
                // generator a type drives alone; the second serves the CW generator only in
                // intermodulation. -999 marks the unused one.
                double InterferenceLevel1accuracy_GT_MARGIN = -999;
                double InterferenceLevel1accuracy_LE_MARGIN = -999;
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGCWFrequency;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                    InterferenceLevel1accuracy_LE_MARGIN = VSGCWFrequency;
                }

                // Equal step sizes mean no fine pass runs, so the coarse pass uses the fine packet
                // count to keep the final result at fine precision.
                if (FineStepSize == CoarseStepSize)
                {
                    CoarseNumberOfPackets = FineNumberOfPackets;
                }

                // Coarse search from StartPowerdBm toward StopPowerdBm. LPRPercent comes back from
                // the last passing point.
                BER_SearchResults iResult = NS_BER_loop(PacketType, InterferenceLevel1accuracy_GT_MARGIN, InterferenceLevel1accuracy_LE_MARGIN, BTRxPowerdBm, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, CoarseStepSize, RxChannel, berPercentLimit, perPercentLimit, lprPercentLimit, out LPRPercent);
                // The fine search restarts at the coarse pass's last good level with the smaller
                // step, but only while that level is below the stop power. For example, a coarse
                // good level of -20 dBm with stop -10 dBm refines from -20 dBm in 0.5 dB steps.
                if (FineStepSize != CoarseStepSize && iResult.pass && iResult.goodPower < StopPowerdBm)
                {
                    iResult = NS_BER_loop(PacketType, InterferenceLevel1accuracy_GT_MARGIN, InterferenceLevel1accuracy_LE_MARGIN, BTRxPowerdBm, iResult.goodPower, StopPowerdBm, FineNumberOfPackets, FineStepSize, RxChannel, berPercentLimit, perPercentLimit, lprPercentLimit, out LPRPercent);
                }

                // A pass reports the BER and PER of the last passing point, rounded to five
                // decimals.
                if (iResult.pass)
                {
                    BERPercent = Math.Round(iResult.measuredBER, 5);
                    PERPercent = Math.Round(iResult.measuredFER, 5);
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                    {
                        // C2I converts the highest passing interferer level into a ratio against
                        // the wanted level. For example, -60 dBm wanted and -72 dBm interferer
                        // give 12 dB.
                        InterferenLevel = BTRxPowerdBm - iResult.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }

                    return true;
                }

                // Reached only when no passing point was found. If the search stopped at a power
                // limit, whatever its result holds is still copied out before returning false, and
                // the flag is cleared for the next run.
                if (berLoopEarlyExit == true)
                {
                    BERPercent = Math.Round(iResult.measuredBER, 5);
                    PERPercent = Math.Round(iResult.measuredFER, 5);
                    InterferenLevel = iResult.goodPower;
                    berLoopEarlyExit = false;

                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including the validation throws above and a user abort, is logged
                // and copied into errorMessage, and the method reports failure.
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // Cleanup runs after every path, including the early go/no-go return. A cleanup
                // error overwrites errorMessage but cannot change the bool already being returned.
                try
                {
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        // ARB playback on the modulated generator is stopped here as well, which
                        // the go/no-go turn-off above does not do.
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                    // Stops the wanted signal through BTTestBox_LE, which
                    // InitializeBTTester_NonSignaling sets to the same tester object.
                    BTTestBox_LE.VSGEnableRF(false, FineNumberOfPackets);
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                }
            }
        }

        /// <summary>
        /// Steps the interferer level from startPower by stepSize while the wanted signal stays at
        /// testerpower, until the verdict changes once. Starting in pass, it moves in the pass
        /// direction until the first fail; starting in fail, it moves the other way until the first
        /// pass. Trace with sign -1, start -30 and step 2: passes at -30 through -20 and a fail at
        /// -18 return goodPower -20. It returns pass=true early past stopPower and pass=false below
        /// startPower - 20 dB.
        /// </summary>
        private BER_SearchResults NS_BER_loop(BlueTooth_PacketType PacketType, double jammer1frequency, double jammer2frequency, double testerpower
            , double startPower, double stopPower, int numOfPackets, double stepSize, int RxChannel
            , double BERLimitPercent, double PERLimitPercent, double LPRLimitPercent, out double LPRPercent)
        {
            BER_SearchResults iResult = new BER_SearchResults();
            BTRxStatsChannel iChannelRxStats = new BTRxStatsChannel();
            // pass stays false until some point meets all limits. The caller uses it to decide
            // whether a result exists and whether a fine pass runs.
            iResult.pass = false;
            double upperPowerLimit = -999;
            // Cleared for each search so the flag reflects only this run. Callers read it after
            // the fine pass as well.
            berLoopEarlyExit = false;

            bool good = false;
            bool failed = false;

            double current_dBm = startPower;
            // Copy of the sign chosen by the caller. A search started without setting
            // globalBERLoopSign uses whatever value the previous test left there.
            double directionFactor = globalBERLoopSign;
            double BER = -999;
            double PER = -999;
            LPRPercent = -999;
            double LPR = -999;

            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                // All four types share one bound, 20 dB below the start level. For example, a
                // start of -30 dBm gives -50 dBm.
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                // Any other test type aborts the search before any generator is touched.
                throw new WCNCustomException(string.Format("Invalid test type: {0}", rxTestType));
            }

            // Each generator the type uses gets its frequency set and its RF output on before the
            // loop. Levels are set per point inside the loop.
            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.SetFrequency(jammer1frequency, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.SetFrequency(jammer1frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                // SetSGModulationType receives the type, the interferer modulation and the ARB
                // option chosen by the caller.
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetFrequency(jammer1frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                SGModDevice.SetFrequency(jammer1frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType);
                // Intermodulation drives both generators, the modulated one at the first frequency
                // and the CW one at the second. Both follow current_dBm.
                SGDevice.SetFrequency(jammer2frequency, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }

            // The burst count is given to the DUT once per search, because every point in this
            // search sends numOfPackets.
            dutInterface.RXBurstConfig(numOfPackets);
            while (true)
            {
                // A stop or abort request turns off the generators and throws. The exception ends
                // the search and reaches the caller's catch block.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    TurnOffEquipWhenUserAbort();
                }

                // Each generator's level is current_dBm plus the path loss at its frequency, so
                // current_dBm is the level at the DUT port.
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                {
                    SGDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, jammer1frequency));
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, jammer1frequency));
                    SGDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, jammer2frequency));
                }

                // Each point resets and re-arms the DUT and sends a fresh burst of numOfPackets at
                // the fixed wanted level testerpower.
                SetPowerAndGetBERPERWithPacketsNum(PacketType, testerpower, numOfPackets, RxChannel, out BER, out PER, out LPR, out iChannelRxStats);

                string testResultText;
                // Same three-limit verdict as the go/no-go path.
                if (BER > BERLimitPercent || PER > PERLimitPercent || LPR > LPRLimitPercent)
                {
                    testResultText = "Fail";
                }
                else
                {
                    testResultText = "Pass";
                }

                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", current_dBm, iChannelRxStats.packetReceived, numOfPackets, BER) + testResultText);

                // A pass records this point as the best so far. Before any fail, the level moves
                // to current - sign*step; with sign -1 that raises the interferer by one step.
                if (testResultText == "Pass")
                {
                    good = true;
                    iResult.goodPower = current_dBm;
                    iResult.measuredBER = BER;
                    iResult.measuredFER = PER;
                    LPRPercent = LPR;
                    iResult.pass = true;
                    if (!failed)
                    {
                        current_dBm = current_dBm - directionFactor * stepSize;
                    }
                }
                else
                { // fail test limit; while we are below pass limit
                    // A fail records the failing power, with failedBER and failedFER set to 0.
                    // Before any pass, the level moves to current + sign*step, which lowers the
                    // interferer.
                    failed = true;
                    iResult.failedBER = 0;
                    iResult.failedFER = 0;
                    iResult.failedPower = current_dBm;
                    if (!good)
                    {
                        current_dBm = current_dBm + directionFactor * stepSize;
                    }
                }

                // Both flags set means the verdict has changed once, either a pass after a run of
                // fails or a fail after a run of passes. The loop stops without moving the level
                // again.
                if (failed && good)
                { // The fine search after two line crossing is done. Set labels and return.
                    break;
                }

                // Going past stopPower while still passing ends the search with pass=true. For
                // example, with stop -10 and step 2, a pass at -12 moves to -10, which is still
                // measured, and a pass there moves to -8, which exits.
                if ((current_dBm > stopPower))
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));

                    return new BER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredBER,
                        iResult.failedBER, iResult.measuredFER, iResult.failedFER, true);
                }

                // Dropping below the lower bound means the region near the start never passed. The
                // search returns pass=false with whatever the result holds.
                if (current_dBm < upperPowerLimit)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));

                    return new BER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredBER,
                        iResult.failedBER, iResult.measuredFER, iResult.failedFER, false);
                }
            }

            // Reached only after the verdict change. The early returns above leave the generators
            // on for the caller's finally block to turn off.
            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.EnableRFOutput(false);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }
            else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.EnableRFOutput(false);
                SGModDevice.EnableRFOutput(false);
            }
            // The tester's wanted signal is also stopped before the result is returned.
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);

            return iResult;
        }

        /* Start test according to input */
        private void SetPowerAndGetBERPERWithPacketsNum(BlueTooth_PacketType packetType, double startPower, int coursePktCount, int channel, out double BER, out double PER, out double LPR, out BTRxStatsChannel c)
        {
            //Set VSG signal type and push the power level
            BTTestBox_NonSignaling.VSGSet(2402 + channel, startPower + GetPathLoss(BTStationCalPathName, channel));

            // reset the transmitter's (this device's) receiver statistics
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);
            // Set up the receiver of the device under test

            #region isssue HCI reset, put it back to normal state and issue RX command
            dutInterface.HCIReset();
            // Each call sets the tester level, stops the tester's output, resets the DUT and
            // starts its RX burst. Every measurement point therefore begins with a newly armed
            // receiver, and the 200 ms pauses separate the reset, the RX command and the tester
            // burst.
            Thread.Sleep(200);

            // DutStartRxBurst takes the address from the tester waveform and the LT address from
            // ltAddressToUse.
            DutStartRxBurst(channel, packetType);
            Thread.Sleep(200);
            #endregion

            // Enable the VSG signal and wait for it to finish
            BTTestBox_NonSignaling.VSGEnableRF(true, coursePktCount);
            // Called after the tester starts sending; its return value is not checked here.
            BTTestBox_NonSignaling.VSGSentDone();

            // Statistics are read only after the burst. The sent count coursePktCount is the
            // denominator for PER and LPR.
            GetBERPERWithSpecificNumber(packetType, coursePktCount, out BER, out PER, out LPR, out c);
        }

        /* Determines BER by performing numerous RX attempts */
        private void GetBERPERWithSpecificNumber(BlueTooth_PacketType PacketType, int NumberOfPackets, out double BER, out double PER, out double LPR, out BTRxStatsChannel c)
        {
            // Get Number of received packets and correctly received packets
            c = GetRxStats();
            // The length from GetPacketLength is multiplied by 8 below and used as bits per
            // packet.
            ushort PL = GetPacketLength(PacketType);
            // BER% is the average bit errors per received packet divided by bits per packet, times
            // 100. For example, 400 errors over 1000 packets with length 27 gives 0.4 / 216 * 100
            // = 0.185%.
            BER = ((double)c.totalPacketBitErrors / (double)c.packetReceived) / (PL * 8) * 100;
            // Rounded to eight decimals before the 999 check below.
            BER = Math.Round(BER, 8);
            // When every received packet was an access error, including the case where none was
            // received, BER is set to 999, which fails any BER limit.
            if (c.packetAccessError == c.packetReceived)
            {
                BER = 999;
            }

            // Good packets are those received without an access error. For example, 1990 received
            // with 10 access errors gives 1980.
            int correctPackets = (int)(c.packetReceived - c.packetAccessError);
            // PER% counts sent packets that did not arrive good: (2000 - 1980) / 2000 * 100 = 1%.
            PER = (double)(NumberOfPackets - correctPackets) / (double)NumberOfPackets * 100;
            // LPR% counts sent packets the DUT did not receive at all: (2000 - 1990) / 2000 * 100
            // = 0.5%.
            LPR = (double)(NumberOfPackets - c.packetReceived) / (double)NumberOfPackets * 100;
        }

        /// <summary>
        /// For the current non-signaling type, parks each generator it uses at the turn-off
        /// amplitude and disables it, stopping ARB playback on the modulated generator. It then
        /// throws BTException on every call, so the abort unwinds NS_BER_loop into the caller's
        /// catch block.
        /// </summary>
        private void TurnOffEquipWhenUserAbort()
        {
            if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGDevice.EnableRFOutput(false);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGModDevice.DMOD_EnableARB(false);
                SGModDevice.EnableRFOutput(false);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGModDevice.DMOD_EnableARB(false);
                SGModDevice.EnableRFOutput(false);
            }
            if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGDevice.EnableRFOutput(false);
                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                SGModDevice.DMOD_EnableARB(false);
                SGModDevice.EnableRFOutput(false);
            }

            throw new BTException("User aborted the test");
        }

        /// <summary>
        /// Measures transmit power, initial carrier frequency deviation, 20 dB bandwidth and seven
        /// adjacent-channel powers in one tester call on 2402 + TxChannel MHz. The analyzer is set
        /// up first with the class's maximum RF level, trigger level and pre-trigger time plus the
        /// calibrated loss for the channel.
        /// </summary>
        [QTMParameter(ArgumentName = "Power", DisplayHint = DisplayHints.None, Description = "Transmit power in dBm",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "ACPResults", DisplayHint = DisplayHints.None, Description = "Array of power values", IOType = ParameterIOType.OUT, DefaultValue = "",
            LowerLimit = "-70,-70,-70,-4,-70,-70,-70", UpperLimit = "-40,-20,13,13,13,-20,-40", NumberOfElements = 7, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "FrequencyDeviation", DisplayHint = DisplayHints.None, Description = "Frequency deviation KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75")]
        [QTMParameter(ArgumentName = "Bandwidth20dB", DisplayHint = DisplayHints.None, Description = "20dB Bandwidth",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "MHz", UpperLimit = "1", LowerLimit = "0")]
        public bool MeasureOutputPower_ICF_20dBBandwidth_ACP(out string errorMessage, int TxChannel, BlueTooth_PacketType PacketType,
            out double Power, out double FrequencyDeviation, out double Bandwidth20dB, out double[] ACPResults)
        {
            errorMessage = "";
            FrequencyDeviation = -999;
            Bandwidth20dB = -999;
            // Seven -999 entries match the seven limits declared for ACPResults. The tester call
            // assigns a new array through its out parameter.
            ACPResults = new double[] { -999, -999, -999, -999, -999, -999, -999 };
            Power = -999;
            try
            {
                // Analyzer setup goes through the tester's LE interface. A tester that lacks it
                // throws InvalidCastException, which is reported as a failure.
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                // SetBTVSA receives the channel's center frequency, the expected maximum input
                // level, the channel's path loss and the trigger settings held in the class
                // fields.
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

                BTTestBox_NonSignaling.MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(TxChannel, PacketType, out Power, out FrequencyDeviation, out Bandwidth20dB, out ACPResults);

                // Power is rounded to three decimals with no unit change.
                Power = Math.Round(Power, 3);
                // A deviation of -999 passes through unchanged instead of being divided. Other
                // values become kHz, so 12345 Hz becomes 12.345.
                if (FrequencyDeviation != -999)
                    FrequencyDeviation = Math.Round(FrequencyDeviation / 1000, 3); // convert from Hz to kHz
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP()");
                return false;
            }
        }

        /// <summary>
        /// Stores the analyzer trigger level for later SetBTVSA calls. Nothing is sent to the
        /// tester now, so it has to run before the measurement it should affect.
        /// </summary>
        public bool SetVSATriggerLevel(out string errorMessage, double triggerLeveldB)
        {
            errorMessage = "";
            try
            {
                // Plain field write; the catch below only guards the call pattern shared by the
                // other steps.
                triggerLevel = triggerLeveldB;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetVSATriggerLevel()");
                return false;
            }
        }
        
        /// <summary>
        /// Stores the expected maximum RF input level used by every later analyzer setup. Like the
        /// trigger setter, it sends nothing to the tester itself.
        /// </summary>
        public bool SetMaxVSARFLevel(out string errorMessage, double maxRFLeveldB)
        {
            errorMessage = "";
            try
            {
                maxRfdBLevel = maxRFLeveldB;
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "SetMaxVSARFLevel()");
                return false;
            }
        }

        /// <summary>
        /// Installs the resource manager's stop check, fetches the tester named by ResourceID, and
        /// connects to it. Both tester references point at the one object, so LE and classic
        /// methods share a connection.
        /// </summary>
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.None, Description = "Resource ID for instrument config file", DefaultValue = "BTTesterNS")]
        public bool InitializeBTTester_NonSignaling(out string errorMessage, string ResourceID)
        {
            errorMessage = "";
            try
            {
                ResourceManager.CheckForStop = new CheckForStopDelegate(this.CheckForQSPRAbortOrStop);
                // The as cast yields null for an instrument of another type. ConnectToTester then
                // throws, and the failure is reported through errorMessage.
                BTTestBox_NonSignaling = ResourceManager.GetAnInstrument(ResourceID, this) as IWCNTesterInterface_BT_NS;
                BTTestBox_LE = BTTestBox_NonSignaling;
                // Connection happens only after both references are set, so a connect failure
                // still leaves them pointing at the fetched instrument.
                BTTestBox_NonSignaling.ConnectToTester();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeBTTester_NonSignaling()");
                return false;
            }
        }

        /// <summary>
        /// Disconnects the tester fetched by InitializeBTTester_NonSignaling. Both tester
        /// references still point at it afterward.
        /// </summary>
        public bool DisconnectBTTester_NonSignaling(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                BTTestBox_NonSignaling.DisconnectToTester();
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "DisconnectBTTester_NonSignaling()");
                return false;
            }
        }

        /// <summary>
        /// Sets up the analyzer for the channel and reads maximum delta F2 and carrier drift in Hz,
        /// converting both to kHz with three decimals. For example, 160250 Hz reports 160.25.
        /// </summary>
        [QTMTest(Description = "Measures the Modulation Characteristics of the DUT output for the frequency selected.  The test can be performed using TX burst command." +
          "Delta F2 and Freq Drift is measured using alternate bits as payload and packet type DH5")]
        [QTMParameter(ArgumentName = "FrequencyDrift", DisplayHint = DisplayHints.None, Description = "Frequency drift in KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-40", UpperLimit = "45")]
        [QTMParameter(ArgumentName = "DeltaF2Max", DisplayHint = DisplayHints.None, Description = "Delta F2 Max in KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
       
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        public bool Measure_GFSK_Modulation_DeltaF2_CarrierDrift(out string errorMessage, int TxChannel, out double DeltaF2Max, out double FrequencyDrift)
        {
            errorMessage = "";
            DeltaF2Max = -999;
            FrequencyDrift = -999;
            try
            {
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
                // The tester call always uses BT_3DH5 as its packet type argument; the caller
                // cannot change it.
                BTTestBox_NonSignaling.MeasureGFSKDeltaF2AndCarrierDrift(TxChannel, BTPacketType.BT_3DH5, out DeltaF2Max, out FrequencyDrift);

                DeltaF2Max = Math.Round((DeltaF2Max / 1000), 3); // convert from Hz to kHz
                FrequencyDrift = Math.Round((FrequencyDrift / 1000), 3); // convert from Hz to kHz
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_GFSK_Modulation_DeltaF2_CarrierDrift()");
                return false;
            }
        }

        /// <summary>
        /// Same analyzer setup as the other classic transmit tests, then reads average delta F1 in
        /// Hz and reports it in kHz with three decimals. For example, 157432 Hz becomes 157.432.
        /// </summary>
        [QTMTest(Description = "Measures the Modulation Characteristics of the DUT output for the frequency selected.  The test can be performed using TX burst command."
                + "Delta F1 is measured using alternate nibbles as payload and packet type DH5")]
        [QTMParameter(ArgumentName = "DeltaF1Average", DisplayHint = DisplayHints.None, Description = "Delta F1 in KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "140", UpperLimit = "175")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        public bool Measure_GFSK_Modulation_DeltaF1(out string errorMessage, int TxChannel, out double DeltaF1Average)
        {
            errorMessage = "";
            DeltaF1Average = -999;
            try
            {
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);
                DeltaF1Average = BTTestBox_NonSignaling.MeasureDeltaF1Average(TxChannel, BTPacketType.BT_3DH5);

                DeltaF1Average = Math.Round((DeltaF1Average / 1000), 3); // convert from Hz to kHz
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_GFSK_Modulation_DeltaF1()");
                return false;
            }
        }


        /// <summary>
        /// Runs one list-mode receive pass. The DUT is armed with the address pair from the
        /// tester's list-mode waveform, the tester sends NumberOfPackets of that waveform, and the
        /// DUT's five per-rate counters become BER and PER for DH1, DH5, 2-DH5, 3-DH5 and LE in
        /// that order. No HCI reset is issued.
        /// </summary>
        [QTMTest(Description = "This test is perform Bluetooth list mode RX test with various parameters." +
            "Sequence used for RX configuration DH1-->DH5-->2DH5-->3DH5-->LE--Repeat. There is not HCI reset done before and after the test." +
            "NOTE: Ensure HCI reset is issued before the test. In order to stop receive please issue HCI RESET or PROD STOP COMMAND")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "NumberOfPackets", DisplayHint = DisplayHints.None, Description = "Number of packets for each modulation", DefaultValue = "100", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "PowerLevel", DisplayHint = DisplayHints.None, Description = "VSG power level", DefaultValue = "-70", IOType = ParameterIOType.IN, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "DH1_BER", DisplayHint = DisplayHints.None, Description = "DH1 BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "ThreeDH5_PER", DisplayHint = DisplayHints.None, Description = "3DH5 PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "LE_PER", DisplayHint = DisplayHints.None, Description = "LE PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH1_PER", DisplayHint = DisplayHints.None, Description = "DH1 PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH5_BER", DisplayHint = DisplayHints.None, Description = "DH5 BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "DH5_PER", DisplayHint = DisplayHints.None, Description = "DH5 PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "TwoDH5_BER", DisplayHint = DisplayHints.None, Description = "2DH5 BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "TwoDH5_PER", DisplayHint = DisplayHints.None, Description = "2DH5 PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "ThreeDH5_BER", DisplayHint = DisplayHints.None, Description = "3DH5 BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        public bool MeasureListMode_Rx(out string errorMessage, byte RxChannel, uint NumberOfPackets, double PowerLevel,
            out double DH1_BER, out double DH1_PER, out double DH5_BER, out double DH5_PER, out double TwoDH5_BER,
            out double TwoDH5_PER, out double ThreeDH5_BER, out double ThreeDH5_PER, out double LE_PER)
        {
            errorMessage = "";
            DH1_BER = -999;
            DH1_PER = -999;
            DH5_BER = -999;
            DH5_PER = -999;
            TwoDH5_BER = -999;
            TwoDH5_PER = -999;
            ThreeDH5_BER = -999;
            ThreeDH5_PER = -999;
            LE_PER = -999;

            try
            {
                // The DUT is armed with the BD and LT addresses read from the tester's list-mode
                // waveform.
                ListModeRxBD_LTAddress Bd_LtAddress = new ListModeRxBD_LTAddress();
                ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).GetListModeWaveformBD_LTAddress(out Bd_LtAddress);
                // The DUT is armed before the tester loads and sends the waveform.
                dutInterface.PROD_TEST_ListMode_RX(RxChannel, NumberOfPackets, Bd_LtAddress.BDAddress, Bd_LtAddress.LTAddress);

                BTTestBox_NonSignaling.VSGLoadWaveform("ListModeWaveform");
                // PowerLevel goes to VSGSet directly, with no path loss added, unlike the other
                // receive tests in this class.
                BTTestBox_NonSignaling.VSGSet(2402 + RxChannel, PowerLevel);
                BTTestBox_NonSignaling.VSGEnableRF(true, (int)NumberOfPackets);

                // VSGSentDone is checked once after a 100 ms pause. A false result fails the test
                // through the throw below.
                Thread.Sleep(100);
                if (!BTTestBox_NonSignaling.VSGSentDone())
                {
                    throw new BTException("Failed to send all packets from VSG");
                }

                // Five entries, one per rate in the order listed above; the DUT call fills the
                // array.
                BTListModeRxStats[] iStats = new BTListModeRxStats[5];
                dutInterface.PROD_TEST_ListMode_RxStats(out iStats);

                // GetStats turns the counters into per-rate BER and PER, using NumberOfPackets as
                // the sent count.
                RxListModePerRateResults[] results = GetStats(iStats, (int)NumberOfPackets);
                if (results.Length != 5)
                {
                    throw new WCNCustomException("Rx results not in correct format");
                }

                // Indexes 0 to 4 map to DH1, DH5, 2-DH5, 3-DH5 and LE; LE reports only PER.
                DH1_BER = results[0].BER;
                DH1_PER = results[0].PER;
                DH5_BER = results[1].BER;
                DH5_PER = results[1].PER;
                TwoDH5_BER = results[2].BER;
                TwoDH5_PER = results[2].PER;
                ThreeDH5_BER = results[3].BER;
                ThreeDH5_PER = results[3].PER;
                LE_PER = results[4].PER;

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MeasureListMode_Rx()");
                return false;
            }
            finally
            {
                // The tester's output is stopped on every path. A failure here overwrites
                // errorMessage but not the return value.
                try
                {
                    if (BTTestBox_NonSignaling != null)
                    {
                        BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    }
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "MeasureListMode_Rx()");
                }
            }
        }

        /// <summary>
        /// For each rate, takes the smallest of six counters as the good-packet count: received,
        /// access OK, CRC OK, HEC OK, payload OK and packet type OK. PER is (sent - smallest) * 100
        /// / sent in integer arithmetic, so 100 sent with a smallest count of 97 gives 3, and 300
        /// sent with 299 gives 0. BER is the raw bitErrors value from the DUT.
        /// </summary>
        private RxListModePerRateResults[] GetStats(BTListModeRxStats[] stats, int packetSent)
        {
            // Five slots, one per rate. A slot that no input entry fills keeps BER and PER at the
            // struct default of 0.
            RxListModePerRateResults[] results = new RxListModePerRateResults[5];

            for (int i = 0; i < stats.Length; i++)
            {

                List<UInt32> pktsCorrect = new List<UInt32>();
                pktsCorrect.Add(stats[i].packetReceived);
                pktsCorrect.Add(stats[i].packetReceivedAccessOk);
                pktsCorrect.Add(stats[i].packetReceivedCRCOk);
                pktsCorrect.Add(stats[i].packetReceivedHECOk);
                pktsCorrect.Add(stats[i].packetReceivedPayloadOk);
                pktsCorrect.Add(stats[i].packetReceivedPktTypeOk);

                // results[i] is an element of a struct array, so these assignments write straight
                // into the array.
                results[i].BER = stats[i].bitErrors;
                results[i].PER = (packetSent - pktsCorrect.Min()) * 100 / packetSent;
            }

            return results;
        }


        /// <summary>
        /// Measures EDR DEVM for the packet type. One tester call returns peak and average, and the
        /// average is kept with three decimals. The peak is then replaced by a separate per-channel
        /// peak measurement.
        /// </summary>
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_3DH5")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "EDRPeakDEVM", DisplayHint = DisplayHints.None, Description = "Peak DEVM, Limit for 2DHx = 0.35 and for 3DHx = 0.25", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.35")]
        [QTMParameter(ArgumentName = "EDRAverageDEVM", DisplayHint = DisplayHints.None, Description = "Average DEVM, Limit for 2DHx = 0.20 and for 3DHx = 0.13", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.20")]
        public bool Measure_EDRModulation(out string errorMessage, int TxChannel, BlueTooth_PacketType PacketType,out double EDRAverageDEVM, out double EDRPeakDEVM)
        {
            errorMessage = "";
            EDRAverageDEVM = -999;
            EDRPeakDEVM = -999;
         
            try
            {
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

                // Measure the DEVM PEAK and AVERAGE
                BTTestBox_NonSignaling.MeasureEDRDEVM(PacketType, out EDRPeakDEVM, out EDRAverageDEVM);
                // The average keeps its value from the combined call.
                EDRAverageDEVM = Math.Round(EDRAverageDEVM, 3); 

                //measure the DEVM Peak value again
                EDRPeakDEVM = BTTestBox_NonSignaling.MeasureEDRPeakDEVM(TxChannel, PacketType);
                // Only this second peak is reported; the peak from MeasureEDRDEVM is overwritten.
                EDRPeakDEVM = Math.Round((EDRPeakDEVM), 3);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_EDRModulation()");
                return false;
            }
        }

        /// <summary>
        /// Runs list-mode transmit mode 1. The analyzer is set up for the channel, the tester is
        /// put in list mode 1, and the DUT starts its BR/EDR/LE sequence. One tester capture then
        /// returns power, bandwidth, GFSK and LE modulation values, and EDR DEVM. Every value is
        /// rounded to three decimals, and both maximum drift rates are reported as absolute values.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "Transmit Channel 0-78", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "Power_DH1", DisplayHint = DisplayHints.None, Description = "DH1 Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "Power_DH5", DisplayHint = DisplayHints.None, Description = "DH5 Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "Power_2DH5", DisplayHint = DisplayHints.None, Description = "2DH5 Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "Power_3DH5", DisplayHint = DisplayHints.None, Description = "3DH5 Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "Power_LE", DisplayHint = DisplayHints.None, Description = "LE Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "DEVM_Peak_2DH5", DisplayHint = DisplayHints.None, Description = "2DH5 Peak DEVM", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.35")]
        [QTMParameter(ArgumentName = "DEVM_Peak_3DH5", DisplayHint = DisplayHints.None, Description = "3DH5 Peak DEVM", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.25")]
        [QTMParameter(ArgumentName = "DEVM_AVG_2DH5", DisplayHint = DisplayHints.None, Description = "2DH5 Average DEVM", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.20")]
        [QTMParameter(ArgumentName = "DEVM_AVG_3DH5", DisplayHint = DisplayHints.None, Description = "3DH5 Average DEVM", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "", LowerLimit = "0", UpperLimit = "0.13")]
        [QTMParameter(ArgumentName = "Bandwidth20DB", DisplayHint = DisplayHints.None, Description = "20dB bandwidth", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "MHz", LowerLimit = "0", UpperLimit = "1")]
        [QTMParameter(ArgumentName = "DeltaF1Avg_GFSK", DisplayHint = DisplayHints.None, Description = "Delta F1 in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "140", UpperLimit = "175")]
        [QTMParameter(ArgumentName = "DeltaF2Max_GFSK", DisplayHint = DisplayHints.None, Description = "Delta F2 Max in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
        [QTMParameter(ArgumentName = "DeltaF2Avg_GFSK", DisplayHint = DisplayHints.None, Description = "Delta F2 AVG in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "115", UpperLimit = "300")]
        [QTMParameter(ArgumentName = "FreqDrift_GFSK", DisplayHint = DisplayHints.None, Description = "GFSK Frequency drift in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-40", UpperLimit = "45")]
        [QTMParameter(ArgumentName = "FreqOffset_GFSK", DisplayHint = DisplayHints.None, Description = "Frequency Offset KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75")]
        [QTMParameter(ArgumentName = "MaxDriftRate_GFSK", DisplayHint = DisplayHints.None, Description = "Max Drift Rate", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz/us", LowerLimit = "0", UpperLimit = "20")]
        [QTMParameter(ArgumentName = "DeltaF1_LE", DisplayHint = DisplayHints.None, Description = "LE Delta F1 average in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "225", UpperLimit = "275")]
        [QTMParameter(ArgumentName = "DeltaF2_LE", DisplayHint = DisplayHints.None, Description = "LE Delta F2 average in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "185", UpperLimit = "300")]
        [QTMParameter(ArgumentName = "FreqOffset_LE", DisplayHint = DisplayHints.None, Description = "FrequencyOffset", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-150", UpperLimit = "150")]
        [QTMParameter(ArgumentName = "MaxDriftRate_LE", DisplayHint = DisplayHints.None, Description = "Max drift rate", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "Khz/us", LowerLimit = "0", UpperLimit = "20")]
        public bool MeasureListMode_Tx(out string errorMessage, byte TxChannel, out double Power_DH1, out double Power_DH5,
            out double Power_2DH5, out double Power_3DH5, out double Power_LE, out double Bandwidth20DB, out double DeltaF1Avg_GFSK,
            out double DeltaF2Max_GFSK, out double DeltaF2Avg_GFSK, out double FreqDrift_GFSK, out double FreqOffset_GFSK,
            out double MaxDriftRate_GFSK, out double DeltaF1_LE, out double DeltaF2_LE, out double FreqOffset_LE,
            out double MaxDriftRate_LE, out double DEVM_Peak_2DH5, out double DEVM_AVG_2DH5, out double DEVM_Peak_3DH5, out double DEVM_AVG_3DH5)
        {
            // The same mode number goes to the tester setup and to the DUT command, so both sides
            // use one sequence definition.
            int BTListModeMode = 1; //Mode 1 only in BTTest_NonSignaling
            errorMessage = "";
            Power_DH1 = -999;
            Power_DH5 = -999;
            Power_2DH5 = -999;
            Power_3DH5 = -999;
            Power_LE = -999;
            Bandwidth20DB = -999;
            DeltaF1Avg_GFSK = -999;
            DeltaF2Avg_GFSK = -999;
            DeltaF2Max_GFSK = -999;
            FreqDrift_GFSK = -999;
            FreqOffset_GFSK = -999;
            MaxDriftRate_GFSK = -999;
            DeltaF1_LE = -999;
            DeltaF2_LE = -999;
            FreqOffset_LE = -999;
            MaxDriftRate_LE = -999;
            DEVM_AVG_2DH5 = -999;
            DEVM_AVG_3DH5 = -999;
            DEVM_Peak_2DH5 = -999;
            DEVM_Peak_3DH5 = -999;

            // PowerOnly is passed as the capture configuration. Every field of the returned
            // results is still read below.
            BTTxListModeType TxMeasureConfig = BTTxListModeType.PowerOnly; //default to power only
          
            try
            {
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

                ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).SetupBTListMode(BTListModeMode);

                // Six-byte payload buffer passed to the DUT as allocated, so all its bytes are 0.
                byte[] RandomPayload = new byte[6];
                // Called after SetupBTListMode, so the tester is configured before the DUT starts
                // transmitting.
                dutInterface.PROD_TEST_ListMode_TX(TxChannel, Bluetooth_ListMode_TxMode.TxMode1_BR_EDR_LE, BTListModeMode, RandomPayload);

                //Lists packet types from DH1 to 3DH5 in order only in TxMode1()
                BTListMode_TXResults TxMode1Results = ((IWCNTesterInterface_BT_ListMode)BTTestBox_NonSignaling).MeasureBTTXListMode(TxMeasureConfig);

                Power_DH1 = Math.Round(TxMode1Results.AveragePower_DH1, 3);
                Power_DH5 = Math.Round(TxMode1Results.AveragePower_DH5, 3);
                Power_2DH5 = Math.Round(TxMode1Results.AveragePower_2DH5, 3);
                Power_3DH5 = Math.Round(TxMode1Results.AveragePower_3DH5, 3);
                Power_LE = Math.Round(TxMode1Results.AveragePower_LE, 3);
                Bandwidth20DB = Math.Round(TxMode1Results.Bandwidth_20dB, 3);
                DeltaF1Avg_GFSK = Math.Round(TxMode1Results.DeltaF1_GFSK, 3);
                DeltaF2Avg_GFSK = Math.Round(TxMode1Results.DeltaF2AVG_GFSK, 3);
                DeltaF2Max_GFSK = Math.Round(TxMode1Results.DeltaF2Max_GFSK, 3);
                FreqDrift_GFSK = Math.Round(TxMode1Results.FreqDrift_GFSK, 3);
                FreqOffset_GFSK = Math.Round(TxMode1Results.FreqOffset_GFSK, 3);
                MaxDriftRate_GFSK = Math.Round(TxMode1Results.MaxDriftRate_GFSK, 3);
                // The sign of the drift rate is dropped, so -12.345 kHz/us reports 12.345,
                // matching the limit range that starts at 0.
                MaxDriftRate_GFSK = Math.Abs(MaxDriftRate_GFSK);//take absolute value
                DeltaF1_LE = Math.Round(TxMode1Results.DeltaF1_LE, 3);
                DeltaF2_LE = Math.Round(TxMode1Results.DeltaF2_LE, 3);
                FreqOffset_LE = Math.Round(TxMode1Results.FreqOffset_LE, 3);
                MaxDriftRate_LE = Math.Round(TxMode1Results.MaxDriftRate_LE, 3);
                MaxDriftRate_LE = Math.Abs(MaxDriftRate_LE); //take absolute value
                DEVM_AVG_2DH5 = Math.Round(TxMode1Results.DEVM_AVG_2DH5, 3);
                DEVM_AVG_3DH5 = Math.Round(TxMode1Results.DEVM_AVG_3DH5, 3);
                DEVM_Peak_2DH5 = Math.Round(TxMode1Results.DEVM_Peak_2DH5, 3);
                DEVM_Peak_3DH5 = Math.Round(TxMode1Results.DEVM_Peak_3DH5, 3);
                
                
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MeasureListMode_Tx()");
                return false;
            }
        }

        /// <summary>
        /// Measures LE in-band emission as seven power values. The path loss is looked up by
        /// frequency 2402 + TxChannel through QTAStationCalMgr, while the classic tests pass the
        /// channel to GetPathLoss.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "AcpResult", DisplayHint = DisplayHints.None, Description = "Array of power values", IOType = ParameterIOType.OUT, DefaultValue = "",
        LowerLimit = "-70,-70,-70,-70,-70,-70,-70", UpperLimit = "-30,-20,14,14,14,-20,-30", NumberOfElements = 7, UnitOfMeasure = "dBm")]
        public bool Measure_LE_InbandEmission(out string errorMessage, int TxChannel, out double[] AcpResult)
        {
            errorMessage = "";
            // Seven entries match the seven limits declared for AcpResult. Each stays -999 until
            // the tester call assigns the array.
            int numberOfItems = 7;
            AcpResult = new double[numberOfItems];

            for (int i = 0; i < numberOfItems; i++)
            {
                AcpResult[i] = -999;
            }

            try
            {
                // The LE tester reference is used directly here, without the cast the classic
                // transmit tests use.
                BTTestBox_LE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, 2402 + TxChannel), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.LE_MeasureInbandEmission(TxChannel, out AcpResult);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_InbandEmission()");
                return false;
            }
        }

        /// <summary>
        /// Sets up the analyzer for the LE channel and reads delta F2, frequency offset, drift and
        /// maximum drift rate in one call. Only DeltaF2 is rounded; the other three are returned as
        /// the tester gives them.
        /// </summary>
        [QTMTest(Description = "Measures the Modulation Characteristics of the DUT output for the frequency selected.  The test can be performed using LE TX command. Delta F2, Carrier Freq offset and carrier freq drift is measured using alternate bits as payload")]
        [QTMParameter(ArgumentName = "DeltaF2", DisplayHint = DisplayHints.None, Description = "Delta F2 in KHz", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "185", UpperLimit = "500")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FrequencyDrift", DisplayHint = DisplayHints.None, Description = "Frequency drift", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-50", UpperLimit = "50")]
        [QTMParameter(ArgumentName = "MaxDriftRate", DisplayHint = DisplayHints.None, Description = "Max drift rate", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "Khz/us", LowerLimit = "0", UpperLimit = "20")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "FrequencyOffset", DisplayHint = DisplayHints.None, Description = "FrequencyOffset", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-150", UpperLimit = "150")]
        public bool Measure_LE_Modulation_DeltaF2_FreqOffset_FreqDrift_MaxDriftRate( out string errorMessage, int TxChannel,out double DeltaF2, out double FrequencyOffset, out double FrequencyDrift, out double MaxDriftRate)
        {
            errorMessage = "";
            DeltaF2 = -999;
            FrequencyDrift = -999;
            FrequencyOffset = -999;
            MaxDriftRate = -999;
            try
            {
                BTTestBox_LE.SetBTVSA((2402 + TxChannel), maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, (2402 + TxChannel)), triggerLevel, triggerPreTimeout);
                BTTestBox_LE.LE_MeasureDeltaF2CarrierFrequencyAndDrift(TxChannel, out DeltaF2, out FrequencyOffset, out FrequencyDrift, out MaxDriftRate);
                DeltaF2 = Math.Round((DeltaF2), 3);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_Modulation_DeltaF2_FreqOffset_FreqDrift()");
                return false;
            }
        }

        /// <summary>
        /// Sets up the analyzer with the LE path loss for the frequency and returns the average LE
        /// output power rounded to three decimals.
        /// </summary>
        [QTMParameter(ArgumentName = "AvgPower", DisplayHint = DisplayHints.None, Description = "Average LE Power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "15")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        public bool Measure_LE_TxOutputPower(out string errorMessage, int TxChannel, out double AvgPower)
        {
            errorMessage = "";
            AvgPower = -999;
            try
            {
                BTTestBox_LE.SetBTVSA((2402 + TxChannel), maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, (2402 + TxChannel)), triggerLevel, triggerPreTimeout);
                AvgPower = BTTestBox_LE.LE_MeasureOutputPower(TxChannel);

                AvgPower = Math.Round(AvgPower, 3);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_TxOutputPower()");
                return false;
            }
        }

        #region New Functions
        /// <summary>
        /// Drives the CW generator on 2402 + RxChannel MHz at RFLeveldBm at the DUT, waits
        /// SleepAfterVSGONms, and reads the DUT's RSSI for that channel. Delta is the generator
        /// level minus the RSSI, so -90 dBm with an RSSI of -87 gives -3 dB. It uses SGDevice and
        /// CWSGCalPathName as set by RxAGC_SetupCharacterizationRSSI.
        /// </summary>
        [QTMTest(Description = "This test sets the Sig gen with various parameters and gets RSSI values from device. This test requires RxAGC_SetupCharacterizationRSSI test before running this test")]      
        [QTMParameter(ArgumentName = "RFLeveldBm", DisplayHint = DisplayHints.None, Description = "RF power level of the signal generator", DefaultValue = "-90", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RSSIdBm", DisplayHint = DisplayHints.None, Description = "RSSI value in dBm", UnitOfMeasure = "dBm", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "Rx channel", UnitOfMeasure = "", DefaultValue = "39", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "SleepAfterVSGONms", DisplayHint = DisplayHints.None, Description = "Sleep in ms after VSG is turned on", UnitOfMeasure = "ms", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "Delta", DisplayHint = DisplayHints.None, Description = "RSSI delta from signal generator power in dB", UnitOfMeasure = "dB", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message", DefaultValue = "", IOType = ParameterIOType.OUT)]
        public bool RxAGC_CharacterizationRSSI(double RFLeveldBm, byte RxChannel, out string errorMessage, out short RSSIdBm, int SleepAfterVSGONms, out double Delta)
        {
            errorMessage = "";
            RSSIdBm = -999;
            // Delta starts at 0 rather than -999, so a failed run reports 0.
            Delta = 0;
            // Set signal generator to correct frequency and amplitude
            try
            {
                SGDevice.SetFrequency((2402 + RxChannel), SGFrequencyUnits.MHz);
                // The CW path loss is added so that RFLeveldBm is the level at the DUT.
                SGDevice.SetAmplitude(RFLeveldBm + GetPathLoss(CWSGCalPathName, RxChannel));
                SGDevice.EnableRFOutput(true);

                Thread.Sleep(SleepAfterVSGONms); //sleeping so that the signal generator can turn on current fully before reading the RSSI
                RSSIdBm = dutInterface.GetRSSI((byte)RxChannel);

                // The short RSSI is widened to double before subtracting.
                Delta = RFLeveldBm - (double)RSSIdBm;

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // The generator output is turned off on every path if a generator was obtained.
                if (SGDevice != null)
                {
                    SGDevice.EnableRFOutput(false);
                }
            }
        }

        /// <summary>
        /// Points station calibration and the resource manager at the given files, records Pathname
        /// as the CW generator's calibration path, and fetches the signal generator by ResourceID.
        /// The generator is reset when ResetSG is true. Each file is checked for existence before
        /// its own setting is applied.
        /// </summary>
        [QTMTest(Description = "This test is required for RxAGC_CharacterizationRSSI")]
        [QTMParameter(ArgumentName = "InstrumentConfigFile", DisplayHint = DisplayHints.FilenameLocate, Description = "Instrument config file with signal generator config details", DefaultValue = @"C:\Talvavan\WCN\ProdTests\ConfigFiles\WCNTesterConfig.xml", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StationCalibrationFilename", DisplayHint = DisplayHints.FilenameLocate, Description = "Station calibration file for path from signal generator to DUT", DefaultValue = @"C:\Talvavan\WCN\ProdTests\StationCal\QTA_CalDataFile.xml", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "Pathname", DisplayHint = DisplayHints.None, Description = "Pathname from SIG GEN to DUT, default = BTPath", DefaultValue = "BTPath", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.None, Description = "resource ID of signal generator in the instrument config file", DefaultValue = "", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ResetSG", DisplayHint = DisplayHints.Hidden, Description = "true= resets SIG GEN", DefaultValue = "True", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message", DefaultValue = "", IOType = ParameterIOType.OUT)]
        public bool RxAGC_SetupCharacterizationRSSI(out string errorMessage, string InstrumentConfigFile, string StationCalibrationFilename, string Pathname, string ResourceID, bool ResetSG)
        {
            errorMessage = "";
            try
            {
                // A missing calibration file throws before any setting changes.
                if (File.Exists(StationCalibrationFilename) == false)
                {
                    throw new BTException(string.Format("Failed to find station calibration file at : {0}", StationCalibrationFilename));
                }
                QTAStationCalMgr.StationCalDataFileName = StationCalibrationFilename;
                // Pathname becomes the CW calibration path used by every CW generator level in
                // this class, not only the RSSI test.
                CWSGCalPathName = Pathname;
                if (File.Exists(InstrumentConfigFile) == false)
                {
                    throw new BTException(string.Format("Failed to find instrument config file at : {0}", InstrumentConfigFile));
                }
                // The calibration settings above are already applied when this second file check
                // runs.
                ResourceManager.ConfigFileName = InstrumentConfigFile;
                // SGDevice becomes null if the instrument is not an ISignalGenerator. With ResetSG
                // the Reset call then throws and the step fails; otherwise the null is stored.
                SGDevice = ResourceManager.GetAnInstrument(ResourceID, this) as ISignalGenerator;
                if (ResetSG)
                {
                    SGDevice.Reset();
                }

                return true;
            }
            catch (Exception ex)
            {

                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
        }
        #endregion


        #region LE Sensitivity

        /// <summary>
        /// Result of PER_loop: the last passing and last failing power with their PER values, and
        /// pass set once any point met the limit.
        /// </summary>
        private struct PER_SearchResults
        {
            public double goodPower;
            public double failedPower;
            public double measuredPER;
            public double failedPER;
            public bool pass;
            public PER_SearchResults(double good, double failed, double mPer, double fPer, bool pf)
            {
                goodPower = good;
                failedPower = failed;
                measuredPER = mPer;
                failedPER = fPer;
                pass = pf;
            }
        }

        /// <summary>
        /// Result of BER_loop and BER_loop_packets, with the same layout as PER_SearchResults but
        /// holding BER values.
        /// </summary>
        private struct BER_SearchResultsNS
        {
            public double goodPower;
            public double failedPower;
            public double measuredBER;
            public double failedBER;
            public bool pass;
            public BER_SearchResultsNS(double good, double failed, double mBer, double fBer, bool pf)
            {
                goodPower = good;
                failedPower = failed;
                measuredBER = mBer;
                failedBER = fBer;
                pass = pf;
            }
        }
        /// <summary>
        /// BER and PER for one rate in list-mode receive. BER holds the raw bit error count from
        /// the DUT.
        /// </summary>
        public struct RxListModePerRateResults
        {
            public double BER;
            public double PER;
        }


        /// <summary>
        /// Measures LE receive sensitivity or maximum input by PER. The tester plays the waveform
        /// named by WaveformKey with the chosen integrity and dirty settings. Equal start and stop
        /// powers give one go/no-go point; otherwise PER_loop searches coarse and then fine. The
        /// finally block stops the tester and resets the DUT on every path.
        /// </summary>
        [QTMParameter(ArgumentName = "WaveformKey", DefaultValue = "", UnitOfMeasure = "NA", Description = "Waveform key in the tester config XML file")]
        [QTMParameter(ArgumentName = "fineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for PER fine search loop")]
        [QTMParameter(ArgumentName = "coarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for PER coarse search loop")]
        [QTMParameter(ArgumentName = "PacketIntegrity", DisplayHint = DisplayHints.Hidden, Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.MenuList, Description = "RX Test Type", DefaultValue = "Sensitivity", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "Dirty", DisplayHint = DisplayHints.Hidden, Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.IN)]


        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78),only even channels in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.IN)]

        [QTMParameter(ArgumentName = "PER", DisplayHint = DisplayHints.None, Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", DisplayHint = DisplayHints.None, Description = "Sensitivity Power Level",
            UnitOfMeasure = "dBm", UpperLimit = "-70", LowerLimit = "-70", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.IN)]

        public bool Measure_LE_RxSensitivity(out string errorMessage, int RxChannel, double StartPowerdBm, double StopPowerdBm, Int16 CoarseNumberOfPackets, Int16 FineNumberOfPackets, out double PER, out double RxSensitivityPowerdBm, double fineStepSize, double coarseStepSize, string WaveformKey, bool PacketIntegrity, RxTestType ReceiverTestType, bool Dirty)
        {
            errorMessage = "";
            PER = -999;
            RxSensitivityPowerdBm = -999;
            // Packet counts on the LE path are Int16, so they range up to 32767.
            Int16 NumOfReceivedPackets = -999;
            // Stored in a field because PER_loop picks its bounds from rxTestType.
            rxTestType = ReceiverTestType;
            try
            {
                if (BTTestBox_LE != null)
                {
                    BTTestBox_LE.VSGLoadWaveform(WaveformKey);
                }

                BTTestBox_LE.VSGEnableRF(false, 1); //VSG must be turned off before enabling the packets, otherwise it would be difficult to check for the first packet received

                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                QTALogMgr.Log(String.Format("Power\tPER%\t\tBad/Total\tResult"));
                QTALogMgr.Log(String.Format("---------\t------\t\t--------------\t---------"));
                // Integrity and dirty settings are written on every call, so a previous test's
                // values never carry over.
                if (PacketIntegrity)
                {
                    //if PER integrity is on, use a fixed waveform that won't change
                    BTTestBox_LE.SetPERIntegrity(true);
                }
                else
                {
                    //default mode
                    BTTestBox_LE.SetPERIntegrity(false);
                }

                //dirty mode
                if (Dirty)
                {
                    BTTestBox_LE.SetLEDirtyOrClean(true);
                }
                else
                {
                    BTTestBox_LE.SetLEDirtyOrClean(false);
                }
                if (StartPowerdBm == StopPowerdBm)
                {
                    // Go/no-go: reset and arm the DUT, send FineNumberOfPackets at StartPowerdBm,
                    // then end the DUT test to read the count and compute PER.
                    SetupRxSensitivityLE(RxChannel);
                    SetupTesterForRxSensitivityLE(RxChannel, StartPowerdBm, FineNumberOfPackets);
                    GetPER(FineNumberOfPackets, out PER, out NumOfReceivedPackets);
                    // The PER limit is the upper limit declared for the PER out parameter.
                    double perPercentLimit = QTMInfo.ParamUL("PER");
                    // PER equal to the limit passes; only a strictly greater value fails.
                    string testResultText = PER > perPercentLimit ? "Fail" : "Pass";

                    // The logged bad count is sent minus received, so 2000 sent and 1950 received
                    // logs 50/2000.
                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t", StartPowerdBm, PER, FineNumberOfPackets - NumOfReceivedPackets, FineNumberOfPackets) + testResultText);
                    RxSensitivityPowerdBm = StartPowerdBm;
                    // Returns true whether or not PER met the limit; the verdict is only logged.
                    return true;
                }
                else
                {
                    // Sensitivity searches downward from a higher start with sign 1, and max input
                    // searches upward from a lower start with sign -1. A start on the wrong side
                    // of the stop throws.
                    if (ReceiverTestType == RxTestType.Sensitivity)
                    {
                        globalBERLoopSign = 1;
                        if (StartPowerdBm < StopPowerdBm)
                        {
                            throw new Exception("For sensitivity test, start power needs to be bigger than stop power.");
                        }
                    }
                    else if (ReceiverTestType == RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;
                        if (StartPowerdBm > StopPowerdBm)
                        {
                            throw new Exception("For max input test, start power needs to be smaller than stop power.");
                        }
                    }
                    else
                    {
                        throw new Exception("The receiver test type is not supported.");
                    }
                    // Equal step sizes mean only one pass runs, so it uses the fine packet count.
                    if (fineStepSize == coarseStepSize)
                    {
                        CoarseNumberOfPackets = FineNumberOfPackets;
                    }

                    PER_SearchResults iResult = PER_loop(StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, RxChannel, coarseStepSize);
                    // The fine search restarts from the coarse pass's last passing power and runs
                    // only if the coarse pass found one.
                    if (fineStepSize != coarseStepSize && iResult.pass)
                    {
                        iResult = PER_loop(iResult.goodPower, StopPowerdBm, FineNumberOfPackets, RxChannel, fineStepSize);
                    }

                    if (iResult.pass)
                    {
                        PER = iResult.measuredPER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        return true;
                    }

                    // No passing point: if the search hit a bound, its stored values still go out
                    // before returning false.
                    if (berLoopEarlyExit == true)
                    {
                        PER = iResult.measuredPER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        berLoopEarlyExit = false;

                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }

            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_RxSensitivity()");
                return false;
            }
            finally
            {
                try
                {
                    // Tester off and DUT reset run even after success, so the next test starts
                    // with the tester quiet and the DUT reset.
                    TesterLEVsgEnable(out errorMessage, false, 0);
                    dutInterface.HCIReset();
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_RxSensitivity() in finally");
                }
            }
        }

        /// <summary>
        /// Calls VSGEnableRF on the LE tester reference and turns an exception into false plus
        /// errorMessage instead of throwing. On success it sets errorMessage to empty.
        /// </summary>
        private bool TesterLEVsgEnable(out string errorMessage, bool enable, int numberOfFramesZeroForContinuous)
        {
            errorMessage = "";
            try
            {
                BTTestBox_LE.VSGEnableRF(enable, numberOfFramesZeroForContinuous);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TesterLEVsgEnable()");
                return false;
            }
        }

        /// <summary>
        /// Steps the wanted-signal power from startPower and measures LE PER at each level until
        /// the verdict changes once. Sensitivity uses sign 1: it moves down while passing and up
        /// while failing. With start -70, stop -100 and step 2, passes down to -94 and a fail at
        /// -96 return goodPower -94. It returns pass=true past stopPower, and pass=false beyond
        /// startPower + 20 dB, or startPower - 20 dB for max input.
        /// </summary>
        private PER_SearchResults PER_loop(double startPower, double stopPower, Int16 numofPackets, int channel, double stepSize)
        {
            PER_SearchResults iResult = new PER_SearchResults();
            iResult.pass = false;
            berLoopEarlyExit = false;
            // Provisional bound, replaced by each supported type below.
            double deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForLESensitivitySearch;

            if (rxTestType == RxTestType.Sensitivity)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }

            bool good = false;
            bool failed = false;
            double current_dBm = startPower;
            double directionFactor = globalBERLoopSign;
            double PER = -999;
            Int16 NumOfReceivedPackets = -999;
            // The limit is read once per search from the PER parameter's declared upper limit.
            double perPercentLimit = QTMInfo.ParamUL("PER");
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // An abort here throws without touching the equipment; the caller's finally
                    // block stops the tester.
                    throw new BTException("User aborted the test");
                }

                // Each point re-arms the DUT's LE receiver before the tester sends its burst.
                // GetPER then ends the DUT test to read the count.
                dutInterface.BT_LE_RX_Command(channel);
                SetupTesterForRxSensitivityLE(channel, current_dBm, numofPackets);

                GetPER(numofPackets, out PER, out NumOfReceivedPackets);

                string testResultText = PER > perPercentLimit ? "Fail" : "Pass";
                string testResult = String.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t", current_dBm, PER, numofPackets - NumOfReceivedPackets, numofPackets) + testResultText;
                QTALogMgr.Log(testResult);

                if (testResultText == "Pass")
                {
                    good = true;
                    iResult.goodPower = current_dBm;
                    iResult.measuredPER = PER;
                    iResult.pass = true;
                    // Before any fail, a pass moves to current - sign*step: with step 2 that is 2
                    // dB lower for sensitivity and 2 dB higher for max input.
                    if (!failed)
                    {
                        current_dBm = current_dBm - directionFactor * stepSize;
                    }
                }
                else
                { // fail test limit; while we are below pass limit
                    failed = true;
                    // The failing PER and power are kept for the result.
                    iResult.failedPER = PER;
                    iResult.failedPower = current_dBm;
                    if (!good)
                    {
                        current_dBm = current_dBm + directionFactor * stepSize;
                    }

                }

                if (failed && good)
                { // The fine search after two line crossing is done. Set labels and return.
                    break;
                }


                // Sensitivity bounds: passing below stopPower ends with pass=true, and rising
                // above startPower + 20 dB without a pass ends with pass=false.
                if (rxTestType == RxTestType.Sensitivity)
                {
                    if (current_dBm < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new PER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredPER, iResult.failedPER, true);
                    }

                    if (current_dBm > deltaFromUpperLimit)
                    { // The power cannot be lower than this: This is the sensitivity test
                      // We must have only failures.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));
                        return new PER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredPER, iResult.failedPER, false);
                    }
                }

                // Max input bounds mirror these: above stopPower ends with pass=true, and below
                // startPower - 20 dB ends with pass=false.
                if (rxTestType == RxTestType.MaxInput)
                {
                    if (current_dBm > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new PER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredPER, iResult.failedPER, true);
                    }

                    if (current_dBm < deltaFromUpperLimit)
                    { // The power cannot be bigger than this: This is the max input test
                      // We must have only failures.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));
                        return new PER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredPER, iResult.failedPER, false);
                    }
                }

            }

            return iResult;
        }

        /// <summary>
        /// PER% is the share of sent packets the DUT did not count. For example, 1500 sent and 1100
        /// received gives 26.67%.
        /// </summary>
        private void GetPER(int NumberOfPackets, out double PER, out Int16 NumOfReceivedPackets)
        {
            NumOfReceivedPackets = GetRxNumOfPackets();

            // PER stays at 999, which fails any limit, when the DUT reports a count of zero or
            // below.
            PER = 999;
            if (NumOfReceivedPackets > 0)
            {
                PER = ((NumberOfPackets - NumOfReceivedPackets) / (double)NumberOfPackets);
                PER = PER * 100;
            }
        }
        /// <summary>
        /// The count comes only from BT_LE_Test_End, so reading it also ends the DUT's current LE
        /// test.
        /// </summary>
        private Int16 GetRxNumOfPackets()
        {
            Int16 RxPacketCount = 0;
            dutInterface.BT_LE_Test_End(out RxPacketCount);
            return RxPacketCount;
        }

        /// <summary>
        /// Resets the DUT and starts its LE receiver on the channel. This is used for the go/no-go
        /// point, while PER_loop only re-sends the RX command at each point.
        /// </summary>
        private void SetupRxSensitivityLE(int rxChannel)
        {
            dutInterface.HCIReset();
            dutInterface.BT_LE_RX_Command(rxChannel);
        }

        /// <summary>
        /// Sets the LE tester to the channel frequency at powerdBm plus path loss, sends
        /// numOfPackets, and calls VSGSentDone. The DUT has to be receiving already.
        /// </summary>
        private void SetupTesterForRxSensitivityLE(int rxChannel, double powerdBm, Int16 numOfPackets)
        {
            BTTestBox_LE.VSGSet(2402 + rxChannel, powerdBm + GetPathLoss(BTStationCalPathName, rxChannel));
            BTTestBox_LE.VSGEnableRF(true, numOfPackets);
            BTTestBox_LE.VSGSentDone();
        }

        #endregion

        #region Bluetooth GFSK and EDR modulation measurements

        /// <summary>
        /// Same analyzer setup as the other classic transmit tests, then reads power and initial
        /// carrier frequency deviation. Power is rounded to three decimals, and a deviation other
        /// than -999 is converted from Hz to kHz.
        /// </summary>
        [QTMParameter(ArgumentName = "Power", DisplayHint = DisplayHints.None, Description = "Transmit power in dBm", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "dBm", LowerLimit = "-4", UpperLimit = "13")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "FrequencyDeviation", DisplayHint = DisplayHints.None, Description = "Frequency deviation KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "-75", UpperLimit = "75")]
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
       
        public bool Measure_OutputPower_InitialCarrierFrequencyTolerance(out string errorMessage, int TxChannel, BlueTooth_PacketType PacketType, out double Power, out double FrequencyDeviation)
        {
            errorMessage = "";
            FrequencyDeviation = -999;
            Power = -999;
           
            try
            {
                IWCNTesterInterface_BLE BTTestBoxBLE = (IWCNTesterInterface_BLE)BTTestBox_NonSignaling;
                BTTestBoxBLE.SetBTVSA(2402 + TxChannel, maxRfdBLevel, GetPathLoss(BTStationCalPathName, TxChannel), triggerLevel, triggerPreTimeout);

                BTTestBox_NonSignaling.MeasurePowerAndInitialCarrierFrequencyTolerance(TxChannel, PacketType, out Power, out FrequencyDeviation);
                Power = Math.Round(Power, 3);
                if (FrequencyDeviation != -999)
                    FrequencyDeviation = Math.Round(FrequencyDeviation / 1000, 3); // convert from Hz to kHz
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_OutputPower_InitialCarrierFrequencyTolerance()");
                return false;
            }
        }



        /// <summary>
        /// Measures classic BER sensitivity or maximum input with a continuous tester signal. The
        /// DUT is armed once and the tester runs without a packet limit. Each point changes only
        /// the tester level and waits a time based on the packet count before reading DUT
        /// statistics. Equal start and stop powers give one go/no-go point; otherwise BER_loop
        /// searches coarse and then fine.
        /// </summary>
        [QTMParameter(ArgumentName = "MinimumCoarseNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.None, Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-90", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "MinimumFineNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "coarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "fineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.MenuList, Description = "RX Test Type", DefaultValue = "Sensitivity", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "SkipHCIReset", DisplayHint = DisplayHints.Hidden, Description = "Yes : will not do any HCI resets in the test , NO : will perform HCI reset before and after test", DefaultValue = "No", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", DisplayHint = DisplayHints.None, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.OUT)]
        public bool Measure_RxSensitivity(out string errorMessage, int RxChannel, double StartPowerdBm, double StopPowerdBm, BlueTooth_PacketType PacketType, int MinimumCoarseNumberOfPackets, int MinimumFineNumberOfPackets, out double BER, out double RxSensitivityPowerdBm, double fineStepSize, double coarseStepSize, RxTestType ReceiverTestType, bool SkipHCIReset)
        {
            skipHCIReset = SkipHCIReset;
            errorMessage = "";
            BER = -999;
            RxSensitivityPowerdBm = -999;
            rxTestType = ReceiverTestType;

            // The LT address comes from the tester's optional config item named LT ADDRESS,
            // compared after ToUpper; a tester without that interface uses 0. This runs outside
            // the try, so a value Byte.Parse rejects throws to the caller instead of filling
            // errorMessage.
            if (BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                foreach (IOptionalConfigInfo_ItemInfo item in ((IOptionalConfigInfo)BTTestBox_NonSignaling).GetItemInfoList())
                {
                    // A non-matching item sets 0 and the loop continues. A match breaks with the
                    // parsed value, no match leaves 0, and an empty list keeps the field's earlier
                    // value.
                    if (item.name.ToUpper() == "LT ADDRESS")
                    {
                        ltAddressToUse = Byte.Parse(item.defaultValue.ToString());
                        break;
                    }
                    else
                    {
                        ltAddressToUse = 0;
                    }
                }
            }
            else
            {
                ltAddressToUse = 0;
            }

            try
            {
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet(PacketType);
                }

                // The tester level is set with output off, then the DUT is armed, and only then
                // does the tester start sending. Passing 0 frames means continuous, as
                // TesterVsgEnable's parameter name states.
                SetupTesterForRxSensitivity(RxChannel, StartPowerdBm);
                SetupRxSensitivityFirstTime(RxChannel, PacketType);
                BTTestBox_NonSignaling.VSGEnableRF(true, 0);
                // 500 ms settle time before the first statistics read.
                Thread.Sleep(500);

                BTRxStatsChannel iChannelRxStats = new BTRxStatsChannel();
                // If the first statistics read throws, it is retried once after another 500 ms; a
                // second failure goes to the outer catch.
                try
                {
                    iChannelRxStats = GetRxStats();
                }
                catch (Exception)
                {
                    Thread.Sleep(500);
                    iChannelRxStats = GetRxStats();
                }

                QTALogMgr.Log(String.Format(" "));
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                QTALogMgr.Log(String.Format("Power\tBER\tBad/Total\tresult"));
                QTALogMgr.Log(String.Format("---------\t------\t--------------\t------"));

                if (StartPowerdBm == StopPowerdBm)
                {
                    // Go/no-go uses the fine packet count to size the timed wait in GetBER.
                    SetPowerAndGetBER(PacketType, StartPowerdBm, MinimumFineNumberOfPackets, RxChannel, out BER, out iChannelRxStats);
                    double berPercentLimit = QTMInfo.ParamUL("BER");
                    string testResultText;
                    if (BER > berPercentLimit)
                    {
                        testResultText = "Fail";
                    }
                    else
                    {
                        testResultText = "Pass";
                    }

                    // The bad/total columns log access errors over packets received, not over
                    // packets sent.
                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", StartPowerdBm, BER, iChannelRxStats.packetAccessError, iChannelRxStats.packetReceived) + testResultText);
                    RxSensitivityPowerdBm = StartPowerdBm;
                    return true;
                }
                else
                {
                    // Sign and order checks match the LE search: sensitivity needs the start above
                    // the stop, and max input needs it below.
                    if (ReceiverTestType == RxTestType.Sensitivity)
                    {
                        globalBERLoopSign = 1;
                        if (StartPowerdBm < StopPowerdBm)
                        {
                            throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                        }
                    }
                    else if (ReceiverTestType == RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;
                        if (StartPowerdBm > StopPowerdBm)
                        {
                            throw new BTException("For max input test, start power needs to be smaller than stop power.");
                        }
                    }
                    else
                    {
                        throw new BTException("The receiver test type is not supported.");
                    }
                    if (fineStepSize == coarseStepSize)
                    {
                        MinimumCoarseNumberOfPackets = MinimumFineNumberOfPackets;
                    }
                    // Coarse then fine: the fine pass starts at the coarse pass's last passing
                    // power and runs only if the coarse pass found one.
                    BER_SearchResultsNS iResult = BER_loop(PacketType, StartPowerdBm, StopPowerdBm, MinimumCoarseNumberOfPackets, RxChannel, coarseStepSize);
                    if (fineStepSize != coarseStepSize && iResult.pass)
                    {
                        iResult = BER_loop(PacketType, iResult.goodPower, StopPowerdBm, MinimumFineNumberOfPackets, RxChannel, fineStepSize);
                    }

                    if (iResult.pass)
                    {
                        BER = iResult.measuredBER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        return true;
                    }

                    if (berLoopEarlyExit == true)
                    {
                        BER = iResult.measuredBER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        berLoopEarlyExit = false;
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                try
                {
                    // TesterVsgEnable catches its own errors, so the 500 ms wait and the reset
                    // below still run if stopping the tester fails.
                    TesterVsgEnable(out errorMessage, false, 0);
                    Thread.Sleep(500);
                    // The reset is skipped when the caller asked to keep the DUT state.
                    if (!skipHCIReset)
                    {
                        dutInterface.HCIReset();
                        skipHCIReset = false;
                    }
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Measure_RxSensitivity()");
                }
            }
        }

        /// <summary>
        /// Plays NumberOfPackets of the packet type's waveform on 2402 + RxChannel MHz at
        /// PowerLevel, with no path loss added. The wait loop polls VSGSentDone with no delay and
        /// leaves only when it returns true or throws.
        /// </summary>
        public bool StartRxWaveform(out string errorMessage, int RxChannel, BlueTooth_PacketType PacketType, int NumberOfPackets, int PowerLevel)
        {
            errorMessage = "";
            try
            {
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet(PacketType);
                }

                BTTestBox_NonSignaling.VSGSet(2402 + RxChannel, PowerLevel);
                BTTestBox_NonSignaling.VSGEnableRF(false, NumberOfPackets);
                BTTestBox_NonSignaling.VSGEnableRF(true, NumberOfPackets);

                bool waitSentDone = true;
                while (waitSentDone)
                {
                    if (BTTestBox_NonSignaling.VSGSentDone())
                    {
                        break;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "StartRxWaveform()");
                return false;
            }
        }

        /// <summary>
        /// Stops the tester's output. Errors come back as false through TesterVsgEnable, which
        /// catches them itself.
        /// </summary>
        public bool TurnVSGOff(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                return TesterVsgEnable(out errorMessage, false, 0);
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TurnVSGOff()");
                return false;
            }
        }

        /// <summary>
        /// Classic BER search over the continuous tester signal. Each point sets the level through
        /// SetPowerAndGetBER and fails when BER exceeds the BER parameter's upper limit. Stepping
        /// and bounds follow PER_loop. With start -70, stop -90 and step 2, passes down to -86 and
        /// a fail at -88 return goodPower -86.
        /// </summary>
        private BER_SearchResultsNS BER_loop(BlueTooth_PacketType packetType, double startPower, double stopPower
            , int coursePktCount, int channel, double stepSize)
        {
            BER_SearchResultsNS iResult = new BER_SearchResultsNS();
            iResult.pass = false;

            double deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            berLoopEarlyExit = false;
            if (rxTestType == RxTestType.Sensitivity)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }
            bool good = false;
            bool failed = false;

            double current_dBm = startPower;
            // One statistics read before the first point; the variable is replaced at every point.
            BTRxStatsChannel iChannelRxStats = GetRxStats();

            double directionFactor = globalBERLoopSign;
            double BER = -999;
            double berPercentLimit = QTMInfo.ParamUL("BER");
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }

                SetPowerAndGetBER(packetType, current_dBm, coursePktCount, channel, out BER, out iChannelRxStats);

                string testResultText;
                if (BER > berPercentLimit)
                {
                    testResultText = "Fail";
                }
                else
                {
                    testResultText = "Pass";
                }

                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", current_dBm, BER, iChannelRxStats.packetAccessError, iChannelRxStats.packetReceived) + testResultText);
                if (testResultText == "Pass")
                {
                    good = true;
                    iResult.goodPower = current_dBm;
                    iResult.measuredBER = BER;
                    iResult.pass = true;
                    if (!failed)
                    {
                        current_dBm = current_dBm - directionFactor * stepSize;
                    }
                }
                else
                { // fail test limit; while we are below pass limit
                    failed = true;
                    // The failing BER is kept together with its power.
                    iResult.failedBER = BER;
                    iResult.failedPower = current_dBm;
                    if (!good)
                    {
                        current_dBm = current_dBm + directionFactor * stepSize;
                    }

                }

                if (failed && good)
                { // The fine search after two line crossing is done. Set labels and return.
                    break;
                }

                if (rxTestType == RxTestType.Sensitivity)
                {
                    if ((current_dBm < stopPower))
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                          true);
                    }

                    if (current_dBm > deltaFromUpperLimit)
                    { // The power cannot be lower than this: This is the sensitivity test
                      // We must have only failures.

                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));

                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            false);
                    }
                }
                if (rxTestType == RxTestType.MaxInput)
                {
                    if (current_dBm > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                          true);
                    }

                    if (current_dBm < deltaFromUpperLimit)
                    { // The power cannot be bigger than this: This is the max input test
                      // We must have only failures.

                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));

                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            false);
                    }
                }
            }

            return iResult;
        }

        /* Start test according to input */
        private void SetPowerAndGetBER(BlueTooth_PacketType packetType, double startPower, int coursePktCount, int channel, out double BER, out BTRxStatsChannel c)
        {
            //Set VSG signal type and push the power level
            BTTestBox_NonSignaling.VSGSet(2402 + channel, startPower + GetPathLoss(BTStationCalPathName, channel));
            //Sleep a short time befor getting the RX statistics to allow the VSG adjust its power level
            Thread.Sleep(150);
            // This read comes 150 ms after the level change. GetBER replaces its value through the
            // same out variable, so only the call itself matters here.
            c = GetRxStats();
            Thread.Sleep(150);
            // GetBER waits for the time the packet count implies and then reads the statistics
            // that determine BER.
            GetBER(packetType, coursePktCount, out BER, out c);
        }

        /* Determines BER by performing numerous RX attempts */
        private void GetBER(BlueTooth_PacketType PacketType, int NumberOfPackets, out double BER, out BTRxStatsChannel c)
        {
            // GetBER times a wait instead of counting packets. It polls for abort until
            // NumberOfPackets * maxBTPacketLengthMilliSec ms have passed, so 2000 packets wait
            // 8000 ms, and then reads the DUT statistics.
            Stopwatch iWatch = new Stopwatch();

            iWatch.Start();

            // The loop spins without sleeping and checks the framework's stop flag on every pass,
            // so an abort ends the wait promptly.
            do
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }
            } while ((iWatch.ElapsedMilliseconds) <= (NumberOfPackets * maxBTPacketLengthMilliSec));

            // Get Number of received packets and correctly received packets
            c = GetRxStats();
            ushort PL = GetPacketLength(PacketType);

            // Same BER formula as GetBERPERWithSpecificNumber: bit errors per received packet over
            // bits per packet, as a percentage.
            BER = ((double)c.totalPacketBitErrors / (double)c.packetReceived) / (PL * 8) * 100;
            BER = Math.Round(BER, 8);
            // When all received packets were access errors, or none were received, BER becomes
            // 999.
            if (c.packetAccessError == c.packetReceived)
            {
                BER = 999;
            }
        }

        /// <summary>
        /// Reads the Bluetooth address of the tester waveform and starts the DUT's RX burst on the
        /// channel with that address, the packet type and ltAddressToUse. It returns true whenever
        /// the calls do not throw, and DUT errors propagate.
        /// </summary>
        private bool DutStartRxBurst(int rxChannel, BlueTooth_PacketType packetType)
        {
            byte[] BTAddress = BTTestBox_NonSignaling.GetWaveformBluetoothAddress();
            //call the HCI interface on the device under test (DUT) & issue RX test command
            dutInterface.StartRXBurst(rxChannel, BTAddress, packetType, ltAddressToUse);
            return true;
        }

        /// <summary>
        /// Resets the DUT unless skipHCIReset is set, then starts its RX burst and waits 200 ms
        /// before the tester transmits.
        /// </summary>
        private void SetupRxSensitivityFirstTime(int rxChannel, BlueTooth_PacketType packetType)
        {
            if (!skipHCIReset)
            {
                dutInterface.HCIReset();
            }
            DutStartRxBurst(rxChannel, packetType);
            Thread.Sleep(200);
        }

        /// <summary>
        /// Enables or disables the classic tester output; 0 frames means continuous, as the
        /// parameter name says. Exceptions become false plus errorMessage, and a successful call
        /// sets errorMessage to empty.
        /// </summary>
        private bool TesterVsgEnable(out string errorMessage, bool enable, int numberOfFramesZeroForContinuous)
        {
            errorMessage = "";
            try
            {
                BTTestBox_NonSignaling.VSGEnableRF(enable, numberOfFramesZeroForContinuous);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Tester_VSGEnable()");
                return false;
            }
        }

        // Gets the RX statistics for the embedded BT chipset under test
        private BTRxStatsChannel GetRxStats()
        {
            // Call the DUT HCIinterface to get its RX statistics
            BTRxStatsChannel[] RxStats = new BTRxStatsChannel[5];
            // The DUT returns its statistics as an array; the loop below reads exactly five
            // entries from it.
            dutInterface.GetRxStats(out RxStats);
            // Make average for all channels
            BTRxStatsChannel OverAllRxStats = new BTRxStatsChannel();
            int avgRssi = 0;

            DebugMessage.Write(debugWindowName, "===================RX Stats====================\n\n");
            // Counters are summed across the five entries; RSSI is summed and then averaged.
            for (int i = 0; i < 5; i++)
            {

                OverAllRxStats.packetReceived = OverAllRxStats.packetReceived + RxStats[i].packetReceived;
                OverAllRxStats.packetAccessError = OverAllRxStats.packetAccessError + RxStats[i].packetAccessError;
                OverAllRxStats.crcError = OverAllRxStats.crcError + RxStats[i].crcError;
                OverAllRxStats.firstHalfBitErrors = OverAllRxStats.firstHalfBitErrors + RxStats[i].firstHalfBitErrors;
                OverAllRxStats.hecError = OverAllRxStats.hecError + RxStats[i].hecError;
                OverAllRxStats.lastHalfBitErrors = OverAllRxStats.lastHalfBitErrors + RxStats[i].lastHalfBitErrors;
                OverAllRxStats.totalPacketBitErrors = OverAllRxStats.totalPacketBitErrors + RxStats[i].totalPacketBitErrors;
                avgRssi += RxStats[i].rssiReading;
            }

            // Integer division truncates toward zero: readings of -60, -61, -62, -60 and -61 sum
            // to -304 and give -60.
            avgRssi /= 5;
            OverAllRxStats.rssiReading = avgRssi;

            DebugMessage.Write(debugWindowName, String.Format("Total Packets Received : {0}", OverAllRxStats.packetReceived));
            DebugMessage.Write(debugWindowName, String.Format("Total Access Errors : {0}", OverAllRxStats.packetAccessError));
            DebugMessage.Write(debugWindowName, String.Format("Total CRC errors : {0}", OverAllRxStats.crcError));
            DebugMessage.Write(debugWindowName, String.Format("Total HEC errors : {0}", OverAllRxStats.hecError));
            DebugMessage.Write(debugWindowName, String.Format("Total Last Half Bit Errors : {0}", OverAllRxStats.lastHalfBitErrors));
            DebugMessage.Write(debugWindowName, String.Format("Total Packet Bit Errors : {0}", OverAllRxStats.totalPacketBitErrors));
            DebugMessage.Write(debugWindowName, String.Format("RSSI : {0}", OverAllRxStats.rssiReading));
            return OverAllRxStats;
        }

        /// <summary>
        /// Sets the tester level with the channel's path loss and leaves the output off.
        /// Measure_RxSensitivity turns it on continuously after the DUT is armed.
        /// </summary>
        private void SetupTesterForRxSensitivity(int rxChannel, double powerdBm)
        {
            BTTestBox_NonSignaling.VSGSet(2402 + rxChannel, powerdBm + GetPathLoss(BTStationCalPathName, rxChannel));
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);
        }
        /// <summary>
        /// Sets the level and starts a burst of numOfPackets + 200 frames, so 1000 requested sends
        /// 1200.
        /// </summary>
        private void SetupTesterForRxSensitivity(int rxChannel, double powerdBm, int numOfPackets)
        {
            BTTestBox_NonSignaling.VSGSet(2402 + rxChannel, powerdBm + GetPathLoss(BTStationCalPathName, rxChannel));
            BTTestBox_NonSignaling.VSGEnableRF(true, numOfPackets + 200); //MARGIN_FOR_RX_BURST
        }

        #endregion

        #region Bluetooth LE modulation measurements

        /// <summary>
        /// LE analyzer setup with the path loss looked up by frequency, then average delta F1
        /// rounded to three decimals. No Hz-to-kHz division is applied here, unlike the classic
        /// delta F1 test.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "DeltaF1Average", DisplayHint = DisplayHints.None, Description = "Delta F1 average in KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "225", UpperLimit = "275")]
        public bool Measure_LE_Modulation_DeltaF1(out string errorMessage, int TxChannel, out double DeltaF1Average)
        {
            errorMessage = "";
            DeltaF1Average = -999;
            try
            {
                BTTestBox_LE.SetBTVSA((2402 + TxChannel), maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, (2402 + TxChannel)), triggerLevel, triggerPreTimeout);
                DeltaF1Average = BTTestBox_LE.LE_MeasureDeltaF1Average(TxChannel);
                DeltaF1Average = Math.Round((DeltaF1Average), 3);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_Modulation_DeltaF1()");
                return false;
            }
        }

        /// <summary>
        /// Same LE setup, then average delta F2 rounded to three decimals with no unit division.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DisplayHint = DisplayHints.None, Description = "TX Channel,only even channel in BLE", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "DeltaF2Average", DisplayHint = DisplayHints.None, Description = "Delta F2 average in KHz",
            DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "KHz", LowerLimit = "225", UpperLimit = "275")]
        public bool Measure_LE_Modulation_DeltaF2(out string errorMessage, int TxChannel, out double DeltaF2Average)
        {
            errorMessage = "";
            DeltaF2Average = -999;
            try
            {
                BTTestBox_LE.SetBTVSA((2402 + TxChannel), maxRfdBLevel, QTAStationCalMgr.GetPathLoss(BTStationCalPathName, (2402 + TxChannel)), triggerLevel, triggerPreTimeout);
                DeltaF2Average = BTTestBox_LE.LE_MeasureDeltaF2Average(TxChannel);
                DeltaF2Average = Math.Round((DeltaF2Average), 3);
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_LE_Modulation_DeltaF2()");
                return false;
            }
        }

        /// <summary>
        /// LE receive performance under interference. The tester sends the LE waveform at
        /// TesterPowerdBm while the CW and/or modulated generator adds interference from
        /// StartPowerdBm toward StopPowerdBm. Go/no-go runs one point, split into 10000-packet
        /// blocks when FineNumberOfPackets is 10000 or more; otherwise LE_BER_loop searches coarse
        /// and then fine. The finally block turns all generators and the tester off.
        /// </summary>
        [QTMParameter(ArgumentName = "CoarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.MenuList, Description = "RX Test Type, options :Blocking Performance, C2I Performance and Intermodulation Performance", DefaultValue = "BlockingPerformance", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "ARBOptionType", DisplayHint = DisplayHints.MenuList, Description = "RX ARB Option Type, options :Custom, Wave", DefaultValue = "Custom", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "arbFile", DisplayHint = DisplayHints.FilenameLocate, Description = "arb file for Blocking Performance test", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "WaveformKey", DefaultValue = "", UnitOfMeasure = "NA", Description = "Waveform key in the tester config XML file")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "InterferenLevel", DisplayHint = DisplayHints.None, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "PERPercent", DisplayHint = DisplayHints.None, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.OUT, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "Dirty", DisplayHint = DisplayHints.Hidden, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "TesterPowerdBm", DisplayHint = DisplayHints.None, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "VSGARBFrequency", DisplayHint = DisplayHints.None, Description = "ARB Signal Generator Frequency", UnitOfMeasure = "MHz", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RXVSGCWFrequency", DisplayHint = DisplayHints.None, Description = "CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation", UnitOfMeasure = "MHz", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.IN)]
        public bool LE_ReceiverPerformance(int RxChannel, bool Dirty, double TesterPowerdBm, double VSGARBFrequency, string WaveformKey, double StartPowerdBm, double StopPowerdBm, double FineStepSize, double CoarseStepSize, int CoarseNumberOfPackets, int FineNumberOfPackets, SignalingRxTestType ReceiverTestType, BTARBOptionType ARBOptionType, string arbFile, double VSGCWFrequency, out string errorMessage, out double PERPercent, out double InterferenLevel)
        {
            errorMessage = "";
            PERPercent = -999;
            InterferenLevel = -999;

            // These fields are read by LE_BER_loop and the finally block.
            signalingrxTestType = ReceiverTestType;
            btARBOptionType = ARBOptionType;
            ARBFileName = arbFile;

            try
            {
                // Every supported type uses GFSK interference and sign -1, so the search raises
                // the interferer after each pass. An unknown type leaves both fields unchanged.
                switch (signalingrxTestType)
                {
                    case SignalingRxTestType.CWBlockingPerformance:
                        {
                            interferenceType = InterferenceType.GFSK;
                            globalBERLoopSign = -1;
                            break;
                        }
                    case SignalingRxTestType.ModBlockingPerformance:
                        {
                            globalBERLoopSign = -1;
                            interferenceType = InterferenceType.GFSK;
                            break;
                        }
                    case SignalingRxTestType.C2IPerformance:
                        {
                            globalBERLoopSign = -1;
                            interferenceType = InterferenceType.GFSK;
                            break;
                        }
                    case SignalingRxTestType.IntermodulationPerformance:
                        {
                            interferenceType = InterferenceType.GFSK;
                            globalBERLoopSign = -1;
                            break;
                        }
                }

                // PER limit taken from the PERPercent parameter's declared upper limit.
                double perPercentLimit = QTMInfo.ParamUL("PERPercent");
                QTALogMgr.Log(" ");
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    QTALogMgr.Log(String.Format("CW SG Frequency : {0} MHz", VSGCWFrequency));
                }

                if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    QTALogMgr.Log(String.Format("Mod SG Frequency : {0} MHz", VSGARBFrequency));
                }
                QTALogMgr.Log(String.Format("Power\tReceived/Sent\t\tPER%\tresult"));
                QTALogMgr.Log(String.Format("---------\t---------------\t\t------"));

                BTTestBox_LE.SetLEDirtyOrClean(false);
                BTTestBox_LE.VSGLoadWaveform(WaveformKey);
                // The wanted level is TesterPowerdBm at the DUT, using the channel's path loss.
                // LE_BER_loop sets this again at each point.
                BTTestBox_LE.VSGSet(2402 + RxChannel, TesterPowerdBm + GetPathLoss(BTStationCalPathName, RxChannel));

                if (StartPowerdBm == StopPowerdBm)
                {
                    // Below 10000 packets a single burst is used; at 10000 or more the count is
                    // split into blocks.
                    if (FineNumberOfPackets < 10000)
                    {
                        // The DUT's LE receiver is armed before the interferers come on and before
                        // the tester sends.
                        dutInterface.BT_LE_RX_Command(RxChannel);

                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            SGDevice.SetFrequency(VSGCWFrequency, SGFrequencyUnits.MHz);
                            SGDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, VSGCWFrequency));
                            try
                            {
                                SGDevice.EnableModulation(false);
                            }
                            catch (Exception)
                            {
                            }
                            SGDevice.EnableRFOutput(true);
                        }
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MHz);
                            SGModDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));
                            SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
                            SGModDevice.EnableRFOutput(true);

                        }
                        BTTestBox_LE.VSGEnableRF(true, FineNumberOfPackets);
                        BTTestBox_LE.VSGSentDone();
                        Int16 NumOfReceivedPackets = -999;
                        // Ending the DUT test returns the received count.
                        dutInterface.BT_LE_Test_End(out NumOfReceivedPackets);
                        // PER% = (sent - received) / sent * 100, so 500 sent and 480 received
                        // gives 4%.
                        PERPercent = ((FineNumberOfPackets - NumOfReceivedPackets) / (double)FineNumberOfPackets);
                        PERPercent = PERPercent * 100;
                        string testResultText = PERPercent > perPercentLimit ? "Fail" : "Pass";

                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            SGDevice.EnableRFOutput(false);
                        }

                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                            SGModDevice.EnableRFOutput(false);

                        }
                        QTALogMgr.Log(String.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", StartPowerdBm, NumOfReceivedPackets, FineNumberOfPackets, PERPercent) + testResultText);
                        // C2I reports TesterPowerdBm minus StartPowerdBm, so -67 dBm and -80 dBm
                        // give 13 dB; the other types report StartPowerdBm.
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                            InterferenLevel = TesterPowerdBm - StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }

                        // Returns true whatever the verdict; the verdict appears only in the log.
                        BTTestBox_LE.VSGEnableRF(false, FineNumberOfPackets);
                        return true;
                    }
                    else
                    {
                        // Number of whole 10000-packet blocks: 25000 packets gives 2 blocks, so
                        // 20000 packets are measured.
                        int i = FineNumberOfPackets / 10000;

                        PERPercent = 0;
                        for (int j = 0; j < i; j++)
                        {
                            // Each block uses 10000 packets. The variable keeps this value for the
                            // rest of the method, including the finally block.
                            FineNumberOfPackets = 10000;

                            dutInterface.BT_LE_RX_Command(RxChannel);
                            BTTestBox_LE.VSGEnableRF(true, FineNumberOfPackets);
                            BTTestBox_LE.VSGSentDone();

                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                SGDevice.SetFrequency(VSGCWFrequency, SGFrequencyUnits.MHz);
                                SGDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, VSGCWFrequency));
                                try
                                {
                                    SGDevice.EnableModulation(false);
                                }
                                catch (Exception)
                                {
                                }
                                SGDevice.EnableRFOutput(true);
                            }
                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MHz);
                                SGModDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));
                                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
                                SGModDevice.EnableRFOutput(true);
                            }
                            Int16 NumOfReceivedPackets = -999;
                            dutInterface.BT_LE_Test_End(out NumOfReceivedPackets);
                            double PER = ((FineNumberOfPackets - NumOfReceivedPackets) / (double)FineNumberOfPackets);
                            PER = PER * 100;
                            string testResultText = PER > perPercentLimit ? "Fail" : "Pass";

                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGDevice.EnableRFOutput(false);
                            }

                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGModDevice.EnableRFOutput(false);
                            }
                            // Logs the running total, which is 10000 times the number of blocks
                            // done.
                            QTALogMgr.Log(String.Format("Total packets: {0} : ", (FineNumberOfPackets * (j + 1))));
                            QTALogMgr.Log(String.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", StartPowerdBm, NumOfReceivedPackets, FineNumberOfPackets, PER) + testResultText);
                            // Block PER values are summed here and averaged below, so blocks at 2%
                            // and 4% report 3%.
                            PERPercent = PERPercent + PER;
                        }
                        PERPercent = PERPercent / i;
                        PERPercent = Math.Round(PERPercent, 5);
                        QTALogMgr.Log(String.Format("\nPower : {0:0.00}\t FER% : {1:0.00}\t", StartPowerdBm, PERPercent));
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                            InterferenLevel = TesterPowerdBm - StartPowerdBm;
                        }
                        else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }

                        BTTestBox_LE.VSGEnableRF(false, FineNumberOfPackets);
                        return true;
                    }
                }


                // The search path rejects more than 10000 packets for either pass.
                if (FineNumberOfPackets > 10000 || CoarseNumberOfPackets > 10000)
                {
                    throw new WCNCustomException("Packets greater than 10000 is only supported in GoNoGo mode (Make StartPower = StopPower)");
                }

                // Interferer frequencies for LE_BER_loop, chosen per type as in the classic test.
                double InterferenceLevel1accuracy_GT_MARGIN = -999;
                double InterferenceLevel1accuracy_LE_MARGIN = -999;
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGCWFrequency;
                }
                else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                }
                else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                }
                else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    InterferenceLevel1accuracy_GT_MARGIN = VSGARBFrequency;
                    InterferenceLevel1accuracy_LE_MARGIN = VSGCWFrequency;
                }

                if (FineStepSize == CoarseStepSize)
                {
                    CoarseNumberOfPackets = FineNumberOfPackets;
                }

                // LE reuses BER_SearchResults. measuredFER carries the measured PER from
                // LE_BER_loop, so PERPercent reports it on a pass.
                BER_SearchResults iResult = LE_BER_loop(InterferenceLevel1accuracy_GT_MARGIN, InterferenceLevel1accuracy_LE_MARGIN, TesterPowerdBm, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, CoarseStepSize, RxChannel, perPercentLimit, WaveformKey);
                // The fine pass runs only with different step sizes, a coarse pass, and a passing
                // level still below StopPowerdBm.
                if (FineStepSize != CoarseStepSize && iResult.pass && iResult.goodPower < StopPowerdBm)
                {
                    iResult = LE_BER_loop(InterferenceLevel1accuracy_GT_MARGIN, InterferenceLevel1accuracy_LE_MARGIN, TesterPowerdBm, iResult.goodPower, StopPowerdBm, FineNumberOfPackets, FineStepSize, RxChannel, perPercentLimit, WaveformKey);
                }

                if (iResult.pass)
                {
                    PERPercent = Math.Round(iResult.measuredFER, 5);
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        // C2I result is the wanted level minus the interferer level, so -67 dBm
                        // and -80 dBm give 13 dB.
                        InterferenLevel = TesterPowerdBm - iResult.goodPower;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = iResult.goodPower;
                    }
                    return true;
                }

                // No passing point: values from a bound stop still go out, and the flag is cleared
                // before returning false.
                if (berLoopEarlyExit == true)
                {
                    PERPercent = Math.Round(iResult.measuredFER, 5);
                    InterferenLevel = iResult.goodPower;
                    berLoopEarlyExit = false;

                    return false;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                try
                {
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }

                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                    // Stops the tester using FineNumberOfPackets, which the block loop may have
                    // set to 10000.
                    BTTestBox_LE.VSGEnableRF(false, FineNumberOfPackets);
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
            }
        }

        /// <summary>
        /// Interference search for LE. Each point sets the interferer level, re-arms the DUT's LE
        /// receiver, reloads the waveform, sends numOfPackets at testerpower and computes PER from
        /// the DUT count. With sign -1, a pass raises the interferer and a fail before any pass
        /// lowers it. It returns pass=true past stopPower and pass=false below startPower - 20 dB.
        /// </summary>
        private BER_SearchResults LE_BER_loop(double frequency, double frequency2, double testerpower, double startPower, double stopPower
    , int numOfPackets, double stepSize, int RxChannel, double PERLimitPercent, string waveformKey)
        {
            BER_SearchResults iResult = new BER_SearchResults();
            iResult.pass = false;
            double upperPowerLimit = -999;
            berLoopEarlyExit = false;
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                upperPowerLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new WCNCustomException(string.Format("Invalid test type: {0}", rxTestType));
            }

            bool good = false;
            bool failed = false;

            double current_dBm = startPower;
            double directionFactor = globalBERLoopSign;

            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }
            if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
            }
            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
            }
            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MHz);
                SGModDevice.EnableRFOutput(true);
                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
                SGDevice.SetFrequency(frequency2, SGFrequencyUnits.MHz);
                SGDevice.EnableRFOutput(true);
            }

            while (true)
            {
                // On abort this loop turns off the generators the type uses, then throws.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                    throw new BTException("User aborted the test");
                }

                // Levels are set at the DUT port by adding each generator's path loss at its own
                // frequency.
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    SGDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }
                else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    SGModDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                    SGDevice.SetAmplitude(current_dBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency2));
                }

                dutInterface.BT_LE_RX_Command(RxChannel);

                // The waveform and the wanted level are applied again at every point.
                BTTestBox_LE.VSGLoadWaveform(waveformKey);
                BTTestBox_LE.VSGSet(2402 + RxChannel, testerpower + GetPathLoss(BTStationCalPathName, RxChannel));
                BTTestBox_LE.VSGEnableRF(true, numOfPackets);
                BTTestBox_LE.VSGSentDone();

                Int16 NumOfReceivedPackets = -999;
                dutInterface.BT_LE_Test_End(out NumOfReceivedPackets);
                // Same PER formula as the go/no-go path, so a count of 0 gives 100%.
                double PER = ((numOfPackets - NumOfReceivedPackets) / (double)numOfPackets);
                PER = PER * 100;

                string testResultText = PER > PERLimitPercent ? "Fail" : "Pass";
                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", current_dBm, NumOfReceivedPackets, numOfPackets, PER) + testResultText);

                if (testResultText == "Pass")
                {
                    good = true;
                    iResult.goodPower = current_dBm;
                    // Measured BER is stored as 0. Measured FER holds the PER of this point.
                    iResult.measuredBER = 0;
                    iResult.measuredFER = PER;
                    iResult.pass = true;
                    if (!failed)
                    {
                        current_dBm = current_dBm - directionFactor * stepSize;
                    }
                }
                else
                { // fail test limit; while we are below pass limit
                    failed = true;
                    // On a fail, failedBER and failedFER are both set to 0.
                    iResult.failedBER = 0;
                    iResult.failedFER = 0;
                    iResult.failedPower = current_dBm;
                    if (!good)
                    {
                        current_dBm = current_dBm + directionFactor * stepSize;
                    }

                }

                if (failed && good)
                { // The fine search after two line crossing is done. Set labels and return.
                    break;
                }

                // Past stopPower with the verdict still pass, the search returns pass=true with
                // the last passing point.
                if ((current_dBm > stopPower))
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    return new BER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredBER,
                        iResult.failedBER, iResult.measuredFER, iResult.failedFER, true);
                }

                // Below startPower - 20 dB, the search returns pass=false.
                if (current_dBm < upperPowerLimit)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", upperPowerLimit));

                    return new BER_SearchResults(iResult.goodPower, iResult.failedPower, iResult.measuredBER,
                        iResult.failedBER, iResult.measuredFER, iResult.failedFER, false);
                }
            }

            // After the verdict change the generators are turned off here; the early returns leave
            // that to the caller's finally block.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.EnableRFOutput(false);
                SGModDevice.EnableRFOutput(false);
            }

            BTTestBox_LE.VSGEnableRF(false, numOfPackets);
            return iResult;
        }

        /// <summary>
        /// Classic sensitivity or max-input search in which each point is a counted burst. The DUT
        /// is reset and re-armed, the tester sends a set number of packets, and BER, the
        /// good-packet count and PER come from the DUT statistics. Equal start and stop powers run
        /// one go/no-go point; otherwise BER_loop_packets searches coarse and then fine.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "RxChannel", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "BER", DisplayHint = DisplayHints.None, Description = "BER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", DisplayHint = DisplayHints.None, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-90", UnitOfMeasure = "dBm", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DisplayHint = DisplayHints.None, Description = "Coarse number of packets required for test", DefaultValue = "500", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "coarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "fineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "PacketType", DisplayHint = DisplayHints.MenuList, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DisplayHint = DisplayHints.MenuList, Description = "RX Test Type", DefaultValue = "Sensitivity", IOType = ParameterIOType.IN)]
        [QTMParameter(ArgumentName = "NumberofGoodPackets", DisplayHint = DisplayHints.None, Description = "Number of good packets received", DefaultValue = "", IOType = ParameterIOType.OUT)]
        [QTMParameter(ArgumentName = "PER", DisplayHint = DisplayHints.None, Description = "PER in percent", DefaultValue = "", IOType = ParameterIOType.OUT, UnitOfMeasure = "%", UpperLimit = "50", LowerLimit = "0")]
        public bool EnhancedRxSensitivity(out string errorMessage, int RxChannel, double StartPowerdBm, double StopPowerdBm, BlueTooth_PacketType PacketType, int CoarseNumberOfPackets, int FineNumberOfPackets, out double BER, out double RxSensitivityPowerdBm, double fineStepSize, double coarseStepSize, RxTestType ReceiverTestType, out int NumberofGoodPackets, out double PER)
        {
            errorMessage = "";
            BER = -999;
            PER = -999;
            RxSensitivityPowerdBm = -999;
            NumberofGoodPackets = -999;

            rxTestType = ReceiverTestType;
            // LT address lookup as in Measure_RxSensitivity. It runs before the try, so a parse
            // error escapes to the caller.
            if (BTTestBox_NonSignaling is IOptionalConfigInfo)
            {
                foreach (IOptionalConfigInfo_ItemInfo item in ((IOptionalConfigInfo)BTTestBox_NonSignaling).GetItemInfoList())
                {
                    if (item.name.ToUpper() == "LT ADDRESS")
                    {
                        ltAddressToUse = Byte.Parse(item.defaultValue.ToString());
                        break;
                    }
                    else
                    {
                        ltAddressToUse = 0;
                    }
                }
            }
            else
            {
                ltAddressToUse = 0;
            }
            try
            {
                BTRxStatsChannel iChannelRxStats = new BTRxStatsChannel();
                if (BTTestBox_NonSignaling != null)
                {
                    BTTestBox_NonSignaling.VSGModulationSet(PacketType);
                }
                QTALogMgr.Log(String.Format(" "));
                QTALogMgr.Log(String.Format("RX Channel : {0}", RxChannel));
                QTALogMgr.Log(String.Format("Power\tBER\tBad/Total\tresult"));
                QTALogMgr.Log(String.Format("---------\t------\t--------------\t------"));

                if (StartPowerdBm == StopPowerdBm)
                {
                    // The burst count is given to the DUT before SetPowerAndGetBERWithPacketsNum
                    // resets and re-arms it.
                    dutInterface.RXBurstConfig(FineNumberOfPackets);
                    SetPowerAndGetBERWithPacketsNum(PacketType, StartPowerdBm, FineNumberOfPackets, RxChannel, out BER, out iChannelRxStats);

                    double berPercentCriteria = QTMInfo.ParamUL("BER");
                    string testResultText;
                    if (BER > berPercentCriteria)
                    {
                        testResultText = "Fail";
                    }
                    else
                    {
                        testResultText = "Pass";
                    }


                    QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", StartPowerdBm, BER, iChannelRxStats.packetAccessError, iChannelRxStats.packetReceived) + testResultText);
                    RxSensitivityPowerdBm = StartPowerdBm;
                    // Good packets are packets received minus access errors: 1990 received with 10
                    // errors gives 1980, and PER for 2000 sent is 1%.
                    NumberofGoodPackets = (int)(iChannelRxStats.packetReceived - iChannelRxStats.packetAccessError);
                    PER = (double)(FineNumberOfPackets - NumberofGoodPackets) / (double)FineNumberOfPackets * 100;
                    return true;
                }
                else
                {
                    if (ReceiverTestType == RxTestType.Sensitivity)
                    {
                        globalBERLoopSign = 1;
                        if (StartPowerdBm < StopPowerdBm)
                        {
                            throw new BTException("For sensitivity test, start power needs to be bigger than stop power.");
                        }
                    }
                    else if (ReceiverTestType == RxTestType.MaxInput)
                    {
                        globalBERLoopSign = -1;
                        if (StartPowerdBm > StopPowerdBm)
                        {
                            throw new BTException("For max input test, start power needs to be smaller than stop power.");
                        }
                    }
                    else
                    {
                        throw new BTException("The receiver test type is not supported.");
                    }
                    if (fineStepSize == coarseStepSize)
                    {
                        CoarseNumberOfPackets = FineNumberOfPackets;
                    }
                    // PER and NumberofGoodPackets come back from the last point each pass
                    // measured.
                    BER_SearchResultsNS iResult = BER_loop_packets(PacketType, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, RxChannel, coarseStepSize, out NumberofGoodPackets, out PER);
                    if (fineStepSize != coarseStepSize && iResult.pass)
                    {
                        iResult = BER_loop_packets(PacketType, iResult.goodPower, StopPowerdBm, FineNumberOfPackets, RxChannel, fineStepSize, out NumberofGoodPackets, out PER);
                    }

                    if (iResult.pass)
                    {
                        BER = iResult.measuredBER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        return true;
                    }

                    if (berLoopEarlyExit == true)
                    {
                        BER = iResult.measuredBER;
                        RxSensitivityPowerdBm = iResult.goodPower;
                        berLoopEarlyExit = false;
                        return false;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "Measure_RxSensitivity()");
                return false;
            }
            finally
            {
                try
                {
                    TesterVsgEnable(out errorMessage, false, 0);
                    // Clears the DUT's burst count, then resets the DUT, after every path.
                    dutInterface.RXBurstConfig(0);
                    dutInterface.HCIReset();
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, "Measure_RxSensitivity()");
                }
            }
        }

        /// <summary>
        /// Same stepping and bounds as BER_loop, but each point calls
        /// SetPowerAndGetBERWithPacketsNum, which resets and re-arms the DUT and sends exactly
        /// coursePktCount packets. Good-packet count and PER are updated after every point, so they
        /// describe the last point measured, not necessarily the last passing one.
        /// </summary>
        private BER_SearchResultsNS BER_loop_packets(BlueTooth_PacketType packetType, double startPower, double stopPower
         , int coursePktCount, int channel, double stepSize, out int NumberofGoodPackets, out double PER)
        {
            BER_SearchResultsNS iResult = new BER_SearchResultsNS();
            iResult.pass = false;

            double deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            PER = -999;
            berLoopEarlyExit = false;

            if (rxTestType == RxTestType.Sensitivity)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                deltaFromUpperLimit = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;
            }
            else
            {
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));
            }

            // The burst count is set once per search; every point sends the same number of
            // packets.
            dutInterface.RXBurstConfig(coursePktCount);
            bool good = false;
            bool failed = false;

            double current_dBm = startPower;
            BTRxStatsChannel iChannelRxStats = new BTRxStatsChannel();

            double directionFactor = globalBERLoopSign;
            double BER = -999;

            double berPercentCriteria = QTMInfo.ParamUL("BER");
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }

                SetPowerAndGetBERWithPacketsNum(packetType, current_dBm, coursePktCount, channel, out BER, out iChannelRxStats);

                string testResultText;
                if (BER > berPercentCriteria)
                {
                    testResultText = "Fail";
                }
                else
                {
                    testResultText = "Pass";
                }
                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.00000000}\t{2:0}/{3:0}\t\t", current_dBm, BER, iChannelRxStats.packetAccessError, iChannelRxStats.packetReceived) + testResultText);
                if (testResultText == "Pass")
                {
                    good = true;
                    iResult.goodPower = current_dBm;
                    iResult.measuredBER = BER;
                    iResult.pass = true;
                    // For example, 500 sent with 495 received and 5 access errors gives 490 good
                    // and PER (500 - 490) / 500 * 100 = 2%.
                    NumberofGoodPackets = (int)(iChannelRxStats.packetReceived - iChannelRxStats.packetAccessError);
                    PER = ((coursePktCount - NumberofGoodPackets) / (double)coursePktCount) * 100;
                    if (!failed)
                    {
                        current_dBm = current_dBm - directionFactor * stepSize;
                    }
                }
                else
                { // fail test limit; while we are below pass limit

                    failed = true;
                    iResult.failedBER = BER;
                    iResult.failedPower = current_dBm;
                    NumberofGoodPackets = (int)(iChannelRxStats.packetReceived - iChannelRxStats.packetAccessError);
                    PER = ((coursePktCount - NumberofGoodPackets) / (double)coursePktCount) * 100;

                    if (!good)
                    {
                        current_dBm = current_dBm + directionFactor * stepSize;
                    }
                }

                if (failed && good)
                { // The fine search after two line crossing is done. Set labels and return.
                    break;
                }
                if (rxTestType == RxTestType.Sensitivity)
                {
                    if (current_dBm < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            true);
                    }

                    if (current_dBm > deltaFromUpperLimit)
                    { // The power cannot be lower than this: This is the sensitivity test
                      // We must have only failures.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));

                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            false);
                    }
                }
                if (rxTestType == RxTestType.MaxInput)
                {
                    if (current_dBm > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            true);
                    }

                    if (current_dBm < deltaFromUpperLimit)
                    { // The power cannot be bigger than this: This is the max input test
                      // We must have only failures.
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(String.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", deltaFromUpperLimit));

                        return new BER_SearchResultsNS(iResult.goodPower, iResult.failedPower, iResult.measuredBER, iResult.failedBER,
                            false);
                    }
                }
            }

            return iResult;
        }

        /* Start test according to input */
        private void SetPowerAndGetBERWithPacketsNum(BlueTooth_PacketType packetType, double startPower, int coursePktCount, int channel, out double BER, out BTRxStatsChannel c)
        {
            //Set VSG signal type and push the power level
            BTTestBox_NonSignaling.VSGSet(2402 + channel, startPower + GetPathLoss(BTStationCalPathName, channel));


            // reset the transmitter's (this device's) receiver statistics
            BTTestBox_NonSignaling.VSGEnableRF(false, 0);
            // Set up the receiver of the device under test

            #region isssue HCI reset, put it back to normal state and issue RX command
            dutInterface.HCIReset();
            // As in SetPowerAndGetBERPERWithPacketsNum, the DUT is reset and re-armed for every
            // point, with 200 ms after each step.
            Thread.Sleep(200);

            DutStartRxBurst(channel, packetType);
            Thread.Sleep(200);
            #endregion

            // Enable the VSG signal and wait for it to finish
            BTTestBox_NonSignaling.VSGEnableRF(true, coursePktCount);

            // Statistics are read only after this call for the burst.
            BTTestBox_NonSignaling.VSGSentDone();
            // Computes BER only; the caller derives PER from the returned statistics.
            GetBERWithSpecificNumber(packetType, coursePktCount, out BER, out c);
        }

        /* Determines BER by performing numerous RX attempts */
        private void GetBERWithSpecificNumber(BlueTooth_PacketType PacketType, int NumberOfPackets, out double BER, out BTRxStatsChannel c)
        {
            // Get Number of received packets and correctly received packets
            c = GetRxStats();
            ushort PL = GetPacketLength(PacketType);
            // No timed wait here, unlike GetBER; the caller has already called VSGSentDone.
            BER = ((double)c.totalPacketBitErrors / (double)c.packetReceived) / (PL * 8) * 100;
            BER = Math.Round(BER, 8);
            // 999 when every received packet was an access error, including 0 received with 0
            // access errors.
            if (c.packetAccessError == c.packetReceived)
            {
                BER = 999;
            }
        }
        #endregion
    }
}
