/*
 * Runs Bluetooth signaling-mode transmitter and receiver measurements as QTM test methods. Each
 * method sets its outputs to -999, checks the packet type where needed, and calls the signaling
 * tester in BTTestBox_Signaling with a calibrated path loss. Any exception becomes errorMessage
 * and a false return. InitializeBTTester_Signaling must run first, because every other public
 * method here calls through the tester object it stores. The receiver tests set shared fields
 * (rxTestType or signalingrxTestType, interferenceType, globalBERLoopSign) before calling the
 * step-search helpers, which report a search that hit a limit through berLoopEarlyExit.
 * ReceiverPerformance also drives two signal generators, SGDevice and SGModDevice, and switches
 * them off in its finally block.
 */
using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.ResourceManager;
using QC.QMSLT32DotNetInterface;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.DutDotNetInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// The QTMParameter attributes on each method give the input defaults and the pass/fail limits
    /// for outputs. ReceiverPerformance, BERFloorSensitivity_EDR and the two RxSensitivity tests
    /// read some of those upper limits back at run time through QTMInfo.ParamUL, so editing a limit
    /// in an attribute also changes what they pass to the tester.
    /// </summary>
    [QTMTestClass]
    public class BTTest_Signaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Width in dB of the window in which the search helpers keep stepping without a pass.
        /// BER_loop's hard stop is startPower + 20 for Sensitivity and startPower - 20 for
        /// MaxInput. BlockingBER_loop and LE_BER_loop use startPower - 20 for every test type they
        /// accept. For example, with a -70 dBm start, a Sensitivity search that keeps failing gives
        /// up once the power climbs above -50 dBm.
        /// </summary>
        private int deltaFromMaxStartPowerForSensitivitySearch = 20;
        #region BT EDR Measurement Tests
		#region EDR_FCS_ModulationAccuracy

        /// <summary>
        /// Measures EDR initial, block and overall frequency error plus RMS, peak and 99 percent
        /// DEVM in one tester call. The packet type must be one of the six EDR types, or
        /// CheckEDRPacketType throws and the method returns false with errorMessage set. TestType,
        /// Hopping and NumOfPackets pass straight through to the tester. The path loss handed over
        /// comes from the BT station calibration at TxChannel.
        /// </summary>
        [QTMParameter(ArgumentName = "DEVMRMS", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.20", LowerLimit = "0", Description = "DEVMRMS Limit for 2DHx limit = 0.20 and for 3DHx limit = 0.13", UnitOfMeasure = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
		[QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_2_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FreqError", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "10", LowerLimit = "-10", Description = "FreqError", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DEVM99Percent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "100", LowerLimit = "99", Description = "DEVM99Percent", UnitOfMeasure = "%")]
		[QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "InitialFreqError", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "75", LowerLimit = "-75", Description = "InitialFreqError", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "BlockFreqError", IOType =  ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "75", LowerLimit = "-75", Description = "BlockFreqError", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEVMPeak", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.35", LowerLimit = "0", Description = "DEVMPeak  Limit for 2DHx limit = 0.35 and for 3DHx limit = 0.25", UnitOfMeasure = "")]
        public bool EDR_FCS_ModulationAccuracy(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double InitialFreqError, out double FreqError, out double BlockFreqError, out double DEVMRMS, out double DEVMPeak, out double DEVM99Percent)
        {
            errorMessage = "";
            // Every output starts at -999 so that a run which throws before the tester writes a
            // result reports that value rather than a plausible number. C# also requires each out
            // parameter to be assigned before the catch block can return.
            InitialFreqError = -999;
            FreqError = -999;
            BlockFreqError = -999;
            DEVMRMS = -999;
            DEVMPeak = -999;
            DEVM99Percent = -999;

            try
            {
                CheckEDRPacketType(PacketType);

                // The tester writes the six results straight into this method's out parameters.
                // The method's own return value only says whether the call completed without an
                // exception, not whether the limits passed; QTM judges the limits from the
                // attribute values.
                BTTestBox_Signaling.MeasureEDR_CFS_ModulationAccuracy(TxChannel, RxChannel, PacketType, Hopping, DefaultTxPower, NumOfPackets, TestType, GetPathLoss(BTStationCalPathName, TxChannel), out InitialFreqError, out FreqError, out BlockFreqError, out DEVMRMS, out DEVMPeak, out DEVM99Percent);

                return true;
            }
            catch ( Exception ex )
            {
                // SetAndPrintExceptionError fills errorMessage from the exception and tags it with
                // the method name. Any output the tester had not yet written keeps its -999
                // default.
                SetAndPrintExceptionError(out errorMessage, ex, "EDR_FCS_ModulationAccuracy()");
                return false;
            }
            finally
            {

            }
        }

        #endregion

		#region EDRPhaseEncoding

        /// <summary>
        /// Measures the share of EDR packets received with zero bit errors. Only the six EDR packet
        /// types are accepted. The default of 100 packets is larger than in the other EDR test, so
        /// each percent step in the result corresponds to one packet.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketsWithZeroBitErrors", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "100", LowerLimit = "99", Description = "Packets with 0 bit errors in percent")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_2_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "100", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
		[QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool EDRPhaseEncoding(out string errorMessage, int TxChannel, BTPacketType PacketType, double DefaultTxPower, int NumOfPackets, out double PacketsWithZeroBitErrors)
        {
            errorMessage = "";

            // Left at -999 if the packet check or the tester call throws, which falls outside the
            // 99 to 100 percent pass window.
            PacketsWithZeroBitErrors = -999;

            try
            {
                CheckEDRPacketType(PacketType);

                // Path loss is looked up at TxChannel and passed with the packet type, default
                // power and packet count. The tester fills PacketsWithZeroBitErrors directly.
                BTTestBox_Signaling.MeasureEDRPhaseEncoding(TxChannel, PacketType, DefaultTxPower, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out PacketsWithZeroBitErrors);

                return true;
            }
            catch ( Exception ex )
            {                
                SetAndPrintExceptionError(out errorMessage, ex, "EDRPhaseEncoding()");

                return false;
            }
            finally
            {

            }
        }
		#endregion
        #endregion BT EDR Measurement Tests

        #region Receiver Performance Test

        #region ReceiverPerformance

        /// <summary>
        /// Measures BER, FER and LPR while one or two signal generators add an interferer. It
        /// covers CW blocking, modulated blocking, carrier-to-interference and intermodulation.
        /// When StartPowerdBm equals StopPowerdBm it makes one go/no-go measurement at the start
        /// level, split into batches of 10000 packets above that count. Otherwise it steps the
        /// interferer level with BlockingBER_loop, first coarsely and then finely, until it finds
        /// the highest passing level. The wanted signal from the tester stays at TesterPowerdBm
        /// throughout. InterferenLevel reports the interferer level, or for C2I the
        /// carrier-to-interference ratio.
        /// </summary>
        [QTMParameter(ArgumentName = "TesterPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Test RX power from Tester", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "VSGARBFrequency", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.None, Description = "ARB Signal Generator Frequency", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RXVSGCWFrequency", UnitOfMeasure = "MHz", DisplayHint = DisplayHints.None, Description = "CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StartPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CoarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "FineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DefaultValue = "50", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DefaultValue = "500", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ReceiverTestType", DefaultValue = "BlockingPerformance", DisplayHint = DisplayHints.ReferenceSetting, Description = "RX Test Type, options :Blocking Performance, C2I Performance and Intermodulation Performance", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ARBOptionType", DefaultValue = "Custom", DisplayHint = DisplayHints.ReferenceSetting, Description = "RX ARB Option Type, options :Custom, Wave", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumberOfBTConnecttionAttempts", DefaultValue = "2", DisplayHint = DisplayHints.None, Description = "number of retry attempts for connection", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "WaveformName", DisplayHint = DisplayHints.FileLocation, Description = "Modulation waveform name for Modulated Blocking Performance test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "InterferenLevel", DisplayHint = DisplayHints.None, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.PassFail)]
        [QTMParameter(ArgumentName = "BERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.1", LowerLimit = "0", Description = "BER %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "PERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "30", LowerLimit = "0", Description = "FER %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "LPR", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.15", LowerLimit = "0", Description = "LPR %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "Dirty", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Dirty mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        public bool ReceiverPerformance(int RxChannel, int TxChannel, bool Dirty, double TesterPowerdBm, double VSGARBFrequency, double StartPowerdBm, double StopPowerdBm,
            double FineStepSize, double CoarseStepSize, BTPacketType PacketType, bool Hopping, double DefaultTxPower, int CoarseNumberOfPackets, int FineNumberOfPackets, SignalingRxTestType ReceiverTestType,
            BTARBOptionType ARBOptionType, int NumberOfBTConnecttionAttempts, string ModulatedWaveformName,
            double VSGCWFrequency, out string errorMessage, out double BERPercent, out double PERPercent, out double LPR, out double InterferenLevel)
        {
            errorMessage = "";
            BERPercent = -999;
            PERPercent = -999;
            LPR = -999;
            // Outputs start at -999, so an aborted or failed run is reported with that value in
            // every result.
            InterferenLevel = -999;

            // These three values go into shared fields rather than being passed on, because
            // BlockingBER_loop and SetSGModulationType read them from the fields. The finally
            // block also uses signalingrxTestType to decide which generator to shut down. They
            // must therefore be set before the try block.
            signalingrxTestType = ReceiverTestType;
            btARBOptionType = ARBOptionType;
            ARBFileName = ModulatedWaveformName;

            try
            {
                // Checks the packet type and ARB option for each interference test and picks
                // interferenceType. Every listed case sets globalBERLoopSign to -1, so
                // BlockingBER_loop raises the interferer level after a pass and lowers it after a
                // fail. Any other test type leaves both fields as an earlier call left them;
                // BlockingBER_loop then throws for it when a search is requested.
                switch (signalingrxTestType)
                {
                    default:
                        break;
                    case SignalingRxTestType.CWBlockingPerformance:
                        // CW blocking is accepted only with the Custom ARB option and a DH1
                        // packet. Either mismatch throws, so the catch block reports it and no
                        // generator is touched.
                        if (btARBOptionType != BTARBOptionType.Custom)
                            throw new WCNCustomException("Modulated Blocking Performance must be provided with custom waveform name.");

                        if (PacketType != BTPacketType.BT_DH1)
                            throw new WCNCustomException("CW Blocking Performance only support DH1.");

                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;

                        break;
                    case SignalingRxTestType.ModBlockingPerformance:
                        // Modulated blocking needs the Waveform option and a non-empty waveform
                        // name. A null name throws from Equals and is reported the same way
                        // through the catch block.
                        if (btARBOptionType != BTARBOptionType.Waveform)
                            throw new WCNCustomException("Modulated Blocking Performance must select test type as waveform.");

                        if ( ARBFileName.Equals("") )
                            throw new WCNCustomException("Modulated Blocking Performance must be provided with custom waveform name.");
                    
                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;

                        break;
                    case SignalingRxTestType.C2IPerformance:
                        // For C2I the interferer modulation follows the packet type. DH1 always
                        // gets GFSK. Two- and three-megabit EDR packets get matching EDR
                        // modulation only when the interferer sits on the receive channel itself;
                        // otherwise they get GFSK.
                        globalBERLoopSign = -1;

                        if ( PacketType == BTPacketType.BT_DH1 )
                            interferenceType = InterferenceType.GFSK;
                        else if (PacketType == BTPacketType.BT_2_DH1 || PacketType == BTPacketType.BT_2_DH3 || PacketType == BTPacketType.BT_2_DH5)
                        {
                            // The fractional MHz is dropped before the comparison. For example,
                            // with RxChannel 10 the channel frequency is 2412 MHz. A
                            // VSGARBFrequency of 2412.4 truncates to 2412 and selects the 2-DH5
                            // style interferer, while 2413 selects GFSK.
                            if ((int)(VSGARBFrequency) == (2402 + RxChannel))
                                interferenceType = InterferenceType.Pi4DQPSK_2DH5;
                            else
                                interferenceType = InterferenceType.GFSK;
                        }
                        else if (PacketType == BTPacketType.BT_3_DH1 || PacketType == BTPacketType.BT_3_DH3 || PacketType == BTPacketType.BT_3_DH5)
                        {
                            // Same co-channel rule as above, but three-megabit packets get the
                            // 8DPSK 3-DH5 style interferer when the frequencies match.
                            if ((int)(VSGARBFrequency) == (2402 + RxChannel))
                                interferenceType = InterferenceType.DPSK_8_3DH5;
                            else
                                interferenceType = InterferenceType.GFSK;
                        }
                        else
                            throw new WCNCustomException("C2I Performance doesn't support current packet type. Support packet type: DH1,2DH1,2DH3,2DH5,3DH1,3DH3,3DH5.");


                        break;

                    case SignalingRxTestType.IntermodulationPerformance:
                        // Intermodulation accepts only DH1 and always uses a GFSK interferer. This
                        // matches CW blocking, so both CW-based tests share the same packet
                        // restriction.
                        if (PacketType != BTPacketType.BT_DH1)
                            throw new WCNCustomException("Intermodulation Performance only support DH1.");

                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;

                        break;
                }

                // The pass limits are the attributes' upper limits (0.1 percent BER, 30 percent
                // PER and 0.15 LPR by default). They are handed to SetupRxSensitivity below, so
                // changing an attribute limit changes the tester's own pass/fail decision.
                double berlimit = QTMInfo.ParamUL("BERPercent");
                double perlimit = QTMInfo.ParamUL("PERPercent");
                double lpslimit = QTMInfo.ParamUL("LPR");

                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RxChannel));
                // Only the tests that use the CW generator log its frequency; C2I and modulated
                // blocking never switch SGDevice on.
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    QTALogMgr.Log(string.Format("CW SG Frequency : {0} MHz", VSGCWFrequency));
                }

                // Intermodulation logs both frequencies because it drives both generators at once.
                if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    QTALogMgr.Log(string.Format("Mod SG Frequency : {0} MHz", VSGARBFrequency));
                }

                // Column header for the per-measurement rows logged below and by BlockingBER_loop;
                // both use the same tab layout.
                QTALogMgr.Log(string.Format("Power\tBER%\tReceived/Sent\t\tPER%\tLPR%\tresult"));
                QTALogMgr.Log(string.Format("---------\t------\t---------------\t\t----------\t------"));

                // The tester setup is given at most 10000 packets per measurement. For example,
                // FineNumberOfPackets 25000 sets up with 10000, and the go/no-go branch below
                // repeats the measurement in 10000-packet batches.
                int fineNumOfPackets = -999;
                if (FineNumberOfPackets > 10000)
                    fineNumOfPackets = 10000;
                else
                    fineNumOfPackets = FineNumberOfPackets;

                // The setup uses the tester path loss at TxChannel and the fixed TesterPowerdBm as
                // the wanted-signal level. A false return is turned into an exception in the else
                // branch, so no generator is enabled when setup fails.
                if (BTTestBox_Signaling.SetupRxSensitivity(RxChannel, TxChannel, PacketType, Dirty, Hopping, DefaultTxPower, fineNumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), TesterPowerdBm, berlimit, perlimit, lpslimit))
                {
                    GFSKSensitivityResults rres = new GFSKSensitivityResults();

                    //do a sensitivity run, single power setting, with and without interference
                    if (StartPowerdBm == StopPowerdBm)
                    {
                        // Below 10000 packets one measurement is enough. Exactly 10000 or more
                        // falls through to the batch loop, which runs 10000 / 10000 = 1 batch for
                        // exactly 10000.
                        if (FineNumberOfPackets < 10000)
                        {                            
                            // Turn on Sig Gen at specified power level
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                // The CW generator is tuned to VSGCWFrequency. The requested level
                                // has the calibrated path loss for that frequency added, so with a
                                // -40 dBm start and 5 dB of loss the generator is set to -35 dBm.
                                SGDevice.SetFrequency(VSGCWFrequency, SGFrequencyUnits.MegaHerz);
                                SGDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, VSGCWFrequency));
                                try
                                {
                                    // Any exception from disabling modulation is swallowed, so the
                                    // generator still goes on to enable its RF output as an
                                    // unmodulated carrier.
                                    SGDevice.EnableModulation(false);
                                }
                                catch (Exception)
                                {
                                }
                                SGDevice.EnableRFOutput(true);
                            }

                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                // The modulated generator is tuned to VSGARBFrequency and levelled
                                // the same way, using its own calibration path. Intermodulation
                                // reaches both this block and the CW block above, so both
                                // generators run together.
                                SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MegaHerz);
                                SGModDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));

                                // Modulation is applied from the test type, the interferenceType
                                // chosen in the switch and the ARB option, and only then is RF
                                // turned on.
                                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);

                                SGModDevice.EnableRFOutput(true);
                            }


                            // The link is checked only after the interferer is on. If it is down,
                            // one reconnect is tried with the given attempt count, and a second
                            // failure ends the test with an exception.
                            if (BTTestBox_Signaling.IsConnected() == false)
                            {
                                BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, "", NumberOfBTConnecttionAttempts, GetPathLoss(BTStationCalPathName, TxChannel));

                                if (BTTestBox_Signaling.IsConnected() == false)
                                    throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                            }

                            // Measure GFSK BER FER
                            BTTestBox_Signaling.MeasureGFSK_BER_FER(TesterPowerdBm, FineNumberOfPackets, out rres);

                            // Turn off received signal
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                // The amplitude is dropped to the turn-off level before RF is
                                // disabled, so the generator is not left at the test level if it
                                // is re-enabled later.
                                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGDevice.EnableRFOutput(false);
                            }

                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGModDevice.EnableRFOutput(false);
                            }


                            // The row logs the start power, not TesterPowerdBm, because the
                            // interferer level is the value that varies between runs.
                            string rPassFail = (rres.passFail ? "Pass" : "Fail");
                            QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", StartPowerdBm, rres.OverallBER, rres.pktsReceived, rres.pktsSent,
                            rres.OverallFER, rres.LPR) + rPassFail);

                            // Results are rounded to five decimals before they are compared with
                            // the limits.
                            BERPercent = Math.Round(rres.OverallBER, 5);
                            PERPercent = Math.Round(rres.OverallFER, 5);
                            LPR = Math.Round(rres.LPR, 5);

                            // For the blocking and intermodulation tests the reported level is the
                            // interferer power itself.
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance || 
                                signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                InterferenLevel = StartPowerdBm;
                            }

                            // For C2I the final value is the wanted level minus the interferer
                            // level. For example, TesterPowerdBm -60 with an interferer at -71
                            // gives 11 dB.
                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                            {
                                InterferenLevel = StartPowerdBm;
                                InterferenLevel = TesterPowerdBm - StartPowerdBm;
                            }

                            return true;
                        }

                        // From here FineNumberOfPackets is 10000 or more. The three outputs become
                        // running sums that are averaged after the loop.
                        BERPercent = 0;
                        PERPercent = 0;
                        LPR = 0;

                        // Integer division drops any remainder. For example, 25000 packets gives 2
                        // batches, so only 20000 are measured.
                        int packetsLoop = FineNumberOfPackets / 10000;
                        for (int fplN = 0; fplN < packetsLoop; fplN++)
                        {
                            // Each batch measures 10000 packets. The reassignment also drives the
                            // running total logged below, which is 10000 times the batch number.
                            FineNumberOfPackets = 10000;

                            // Turn on Sig Gen at specified power level
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                // The generators are re-tuned, re-levelled and switched on at the
                                // start of every batch, because each batch ends by switching them
                                // off.
                                SGDevice.SetFrequency(VSGCWFrequency, SGFrequencyUnits.MegaHerz);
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

                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                SGModDevice.SetFrequency(VSGARBFrequency, SGFrequencyUnits.MegaHerz);
                                SGModDevice.SetAmplitude(StartPowerdBm + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, VSGARBFrequency));

                                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);

                                SGModDevice.EnableRFOutput(true);
                            }


                            // The link is rechecked each batch because it may have dropped while
                            // the interferer was active in the previous one.
                            if (BTTestBox_Signaling.IsConnected() == false)
                            {
                                BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, "", NumberOfBTConnecttionAttempts, GetPathLoss(BTStationCalPathName, TxChannel));

                                if (BTTestBox_Signaling.IsConnected() == false)
                                    throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                            }

                            // Measure GFSK BER FER
                            BTTestBox_Signaling.MeasureGFSK_BER_FER(TesterPowerdBm, FineNumberOfPackets, out rres);

                            // Turn off received signal
                            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                            {
                                SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGDevice.EnableRFOutput(false);
                            }

                            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                                signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                            {
                                SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                                SGModDevice.EnableRFOutput(false);
                            }


                            string rPassFail = (rres.passFail ? "Pass" : "Fail");
                            // Logs the cumulative packet count before the batch row. For example,
                            // the second batch prints 20000.
                            QTALogMgr.Log(string.Format("Total packets: {0} : ", FineNumberOfPackets * (fplN + 1)));
                            QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", StartPowerdBm, rres.OverallBER, rres.pktsReceived, rres.pktsSent,
                            rres.OverallFER, rres.LPR) + rPassFail);

                            // Each batch's percentages are summed. The final figure is the mean of
                            // the batch percentages, not a count pooled over all packets.
                            BERPercent = BERPercent + rres.OverallBER;
                            PERPercent = PERPercent + rres.OverallFER;
                            LPR = LPR + rres.LPR;

                        }

                        // For example, batch BERs of 0.02 and 0.04 average to 0.03 over
                        // packetsLoop = 2.
                        BERPercent = BERPercent / packetsLoop;
                        BERPercent = Math.Round(BERPercent, 5);

                        PERPercent = PERPercent / packetsLoop;
                        PERPercent = Math.Round(PERPercent, 5);

                        LPR = LPR / packetsLoop;
                        LPR = Math.Round(LPR, 5);

                        QTALogMgr.Log(string.Format("\nPower : {0:0.00}\t BER% : {1:0.0000}\t FER% : {2:0.00}\t LPR% : {3:0.00}\t", StartPowerdBm, BERPercent, PERPercent, rres.LPR));

                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                        }

                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = StartPowerdBm;
                            InterferenLevel = TesterPowerdBm - StartPowerdBm;
                        }

                        return true;
                    }

                    // The step search cannot split measurements into batches, so more than 10000
                    // packets per step is rejected outside go/no-go mode.
                    if (FineNumberOfPackets > 10000 || CoarseNumberOfPackets > 10000)
                        throw new WCNCustomException("Packets greater than 10000 is only supported in GoNoGo mode (Make StartPower = StopPower)");

                    // Selects which generator frequency BlockingBER_loop tunes. Only
                    // intermodulation needs a second frequency, so tFrequency2 keeps -999 for the
                    // other tests.
                    double tFrequency = -999;
                    double tFrequency2 = -999;

                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        tFrequency = VSGCWFrequency;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        tFrequency = VSGARBFrequency;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        tFrequency = VSGARBFrequency;
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        // Intermodulation passes the ARB frequency first and the CW frequency
                        // second. BlockingBER_loop tunes SGModDevice to the first and SGDevice to
                        // the second.
                        tFrequency = VSGARBFrequency;
                        tFrequency2 = VSGCWFrequency;
                    }

                    // With equal step sizes the fine pass below is skipped, so the single coarse
                    // pass uses the fine packet count instead.
                    if (FineStepSize == CoarseStepSize)
                        CoarseNumberOfPackets = FineNumberOfPackets;

                    // The coarse search starts at StartPowerdBm, steps by CoarseStepSize and keeps
                    // the wanted signal at TesterPowerdBm.
                    BER_SearchResults coarse = BlockingBER_loop(tFrequency, tFrequency2, TesterPowerdBm, StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, CoarseStepSize, DefaultTxPower, "", NumberOfBTConnecttionAttempts, TxChannel);

                    // The fine search restarts from the last passing coarse level with the finer
                    // step and more packets. It runs only if the coarse search passed and that
                    // level is still below StopPowerdBm, because the search moves upward. Its
                    // result replaces the coarse one.
                    if (FineStepSize != CoarseStepSize && coarse.pass && coarse.goodPower < StopPowerdBm)
                        coarse = BlockingBER_loop(tFrequency, tFrequency2, TesterPowerdBm, coarse.goodPower, StopPowerdBm, FineNumberOfPackets, FineStepSize, DefaultTxPower, "", NumberOfBTConnecttionAttempts, TxChannel);

                    // On a pass, the reported BER and FER come from the last passing step of the
                    // search.
                    if (coarse.pass)
                    {
                        BERPercent = Math.Round(coarse.measuredBER, 5);
                        PERPercent = Math.Round(coarse.measuredFER, 5);
                        LPR = Math.Round(rres.LPR, 5);

                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance ||
                            signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            // Blocking and intermodulation report the highest interferer level
                            // that passed.
                            InterferenLevel = coarse.goodPower;
                        }

                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                        {
                            InterferenLevel = coarse.goodPower;
                            // C2I reports the ratio at the highest passing interferer level. For
                            // example, -60 dBm wanted with -72 dBm passing gives 12 dB.
                            InterferenLevel = TesterPowerdBm - coarse.goodPower;
                        }

                        return true;
                    }
                    else
                    {
                        // berLoopEarlyExit is set when a search stopped at a power limit. Only
                        // then are partial results reported alongside the failure. The flag is
                        // cleared so the next test does not inherit it.
                        if (berLoopEarlyExit)
                        {
                            BERPercent = Math.Round(coarse.measuredBER, 5);
                            PERPercent = Math.Round(coarse.measuredFER, 5);
                            LPR = Math.Round(rres.LPR, 5);
                            InterferenLevel = coarse.goodPower;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        return false;
                    }
                }
                else
                {
                    // A failed setup is reported under the current test name, and the finally
                    // block still runs the generator shutdown.
                    string msg = QTMInfo.CurrentTestName + ":Failed to setup ReceiverPerformance";
                    throw new WCNCustomException(msg);
                }
            }
            catch (Exception ex)
            {
                // Unlike the simpler tests, the error is tagged with QTMInfo.CurrentTestName, so
                // errors from different test instances can be told apart.
                SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                #region Shutdown Sig Gen
                // Runs on every exit, including returns and exceptions, so the generators are
                // always told to switch off. The ARB player on the modulated generator is stopped
                // here too. A failure in this shutdown replaces any earlier errorMessage but does
                // not change the return value.
                try
                {
                    // Turn off received signal
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }

                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                        signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }
                }
                catch (Exception ex)
                {
                    SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
                #endregion
            }
        }
        #endregion

        #endregion

        #region BT GFSK Measurement Tests
        #region Power Control
        /// <summary>
        /// Measures the transmitter power-control range through the tester and reports maximum and
        /// minimum power, the largest and smallest step, the dynamic range and every measured
        /// level. No packet-type check is made here; the type goes straight to the tester.
        /// </summary>
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "15", LowerLimit = "4", Description = "Max power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MinPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "15", LowerLimit = "-70", Description = "Min power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MinStep", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "8", LowerLimit = "2", Description = "Min Step", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxStep", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "8", LowerLimit = "2", Description = "Max Step", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DynamicRange", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, Description = "Dynamic range = MaxPower - Min Power", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "PowerLevels", IOType = ParameterIOType.PassFail, DefaultValue = "", DisplayHint = DisplayHints.None, Description = "Array of power steps")]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool PowerControl(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double MaxPower, out double MinPower,
           out double MaxStep, out double MinStep, out double[] PowerLevels, out double DynamicRange)
        {
            errorMessage = "";
            MaxPower = -999;
            MinPower = -999;
            MinStep = -999;
            MaxStep = -999;
            // PowerLevels stays null rather than an empty array when the measurement throws.
            PowerLevels = null;
            DynamicRange = -999;

            // Filled by the tester through its out parameter; the fresh instance only gives the
            // variable a value before the call.
            PowerControlResults pcr = new PowerControlResults();

            try
            {
                BTTestBox_Signaling.MeasurePowerControl(TxChannel, RxChannel, PacketType, DefaultTxPower, TestType, Hopping, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out pcr);

                MaxPower = pcr.maxPower;
                MinPower = pcr.minPower;
                MaxStep = pcr.maxStep;
                MinStep = pcr.minStep;
                DynamicRange = pcr.dynamicRange;
                // The array is sized from the tester's step collection and then filled with
                // CopyTo, so PowerLevels has exactly one entry per measured step.
                PowerLevels = new double[pcr.powerSteps.Count];
                pcr.powerSteps.CopyTo(PowerLevels);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "PowerControl()");
                return false;
            }
            finally
            {

            }


        }
        #endregion
        #region TxSpectrumFrequencyRange

        /// <summary>
        /// Measures the lowest and highest frequencies of the transmitted spectrum over NumOfSweeps
        /// sweeps. Only the basic-rate DH1, DH3 and DH5 packets are accepted. No channel parameters
        /// are taken here.
        /// </summary>
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfSweeps", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of sweeps (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FL", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "2480", LowerLimit = "2400", Description = "FL", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "FH", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "2483.50", LowerLimit = "0", Description = "FH", UnitOfMeasure = "MHz")]
        public bool TxSpectrumFrequencyRange(out string errorMessage, BTPacketType PacketType, double DefaultTxPower, int NumOfSweeps, out double FL, out double FH)
        {
            errorMessage = "";
            FL = -999;
            FH = -999;

            try
            {
                CheckGFSKPacketType(PacketType);

                // The path loss is always looked up at channel 39, near the middle of channels 0
                // to 78, because the measurement covers the whole band rather than one channel.
                BTTestBox_Signaling.MeasureTXSpectrumFrequencyRange(PacketType, DefaultTxPower, NumOfSweeps, GetPathLoss(BTStationCalPathName, 39), out FL, out FH);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TxSpectrumFrequencyRange()");
                return false;
            }
            finally
            {

            }
        }
        #endregion
        #region GFSKModulationCharacteristics

        /// <summary>
        /// Measures GFSK modulation deviation: the DeltaF1 average, the DeltaF2 maximum and their
        /// ratio. The packet type must be DH1, DH3 or DH5. The tester fills all three values from
        /// one call.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "DeltaF2Max", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "250", LowerLimit = "115", Description = "DeltaF2Max", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DeltaF2byF1", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "2", LowerLimit = "0.8", Description = "DeltaF2byF1", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DeltaF1Avg", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "175", LowerLimit = "140", Description = "DeltaF1Avg", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool GFSKModulationCharacteristics(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double DeltaF1Avg, out double DeltaF2Max, out double DeltaF2byF1)
        {
            errorMessage = "";
            DeltaF1Avg = -999;
            DeltaF2Max = -999;
            DeltaF2byF1 = -999;

            try
            {
                // Rejects EDR packet types before the tester is configured.
                CheckGFSKPacketType(PacketType);

                BTTestBox_Signaling.MeasureGFSKModulationCharacteristics(TxChannel, RxChannel, PacketType, DefaultTxPower, NumOfPackets, TestType, GetPathLoss(BTStationCalPathName, TxChannel), out DeltaF1Avg, out DeltaF2Max, out DeltaF2byF1);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKModulationCharacteristics()");
                return false;
            }
            finally
            {

            }
        }
        #endregion

        #region EDRRelativeTransmitPower

        /// <summary>
        /// Measures GFSK and DPSK absolute power and the difference between them through the
        /// tester. No packet-type check is made here, so whether a basic-rate default such as DH1
        /// is accepted depends on the tester.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GFSKPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "12", LowerLimit = "-4", Description = "GFSK absolute power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "DPSKPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "12", LowerLimit = "-4", Description = "DPSK absolute power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "RelativePower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "1", LowerLimit = "-4", Description = "Relative power", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        public bool EDRRelativeTransmitPower(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double GFSKPower, out double DPSKPower, out double RelativePower)
        {
            errorMessage = "";
            GFSKPower = -999;
            DPSKPower = -999;
            RelativePower = -999;

            try
            {
                // All three outputs come from the tester. RelativePower is not computed from the
                // two powers in this method.
                BTTestBox_Signaling.MeasureEDRRelativeTransmitPower(TxChannel, RxChannel, PacketType, TestType, Hopping, DefaultTxPower, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out GFSKPower, out DPSKPower, out RelativePower);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "EDRRelativeTransmitPower()");
                return false;
            } 
            finally
            {
                
            }

        }
        #endregion

        #region TxOutputPower
        /// <summary>
        /// Measures average transmit power; the result is the tester call's return value rather
        /// than an out parameter. The packet type is not checked here.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "20", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "AvgPowerdBm", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "12", LowerLimit = "4", Description = "Average Bluetooth power")]
        public bool TxOutputPower(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, double DefaultTxPower, int NumOfPackets, out double AvgPowerdBm)
        {
            errorMessage = "";
            AvgPowerdBm = -999;

            try
            {
                // If the tester throws, AvgPowerdBm keeps -999, which is outside the 4 to 12 dBm
                // window.
                AvgPowerdBm = BTTestBox_Signaling.MeasureOutputPower(TxChannel, RxChannel, PacketType, Hopping, DefaultTxPower, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel));

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TxOutputPower()");
                return false;
            }
            finally
            {

            }

        }
        #endregion

        #region RxSenistivity_EDR

        /// <summary>
        /// Measures EDR BER at one fixed RX power, with no search. Unlike the other tests, the
        /// return value is the tester's pass/fail verdict, not just whether the call completed. A
        /// result the tester marks invalid is turned into an exception and a false return.
        /// </summary>
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_2_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TotalBERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.007", LowerLimit = "0", Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "RXPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "RX power to the DUT from BT tester", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TotalNumberOfPackets", DefaultValue = "295", DisplayHint = DisplayHints.None, Description = "Total number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ThresholdBERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.007", LowerLimit = "0", Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%")]
        public bool BERFloorSensitivity_EDR(out string errorMessage, int RxChannel, int TxChannel, double RXPowerdBm, BTPacketType PacketType, bool Hopping, int TotalNumberOfPackets, out double BERPercent)
        {
            errorMessage = "";
            BERPercent = -999;

            // Filled by the tester through its out parameter.
            EDRBERFloorResults res = new EDRBERFloorResults();

            try
            {
                // The BER limit is read from the BERPercent parameter's upper limit.
                double berLimit = QTMInfo.ParamUL("BERPercent");
                // The path loss here is looked up at RxChannel.
                double pathLoss = GetPathLoss(BTStationCalPathName, RxChannel);

                // The same packet count and BER limit are each passed twice, filling two pairs of
                // tester arguments with identical values.
                BTTestBox_Signaling.MeasureEDRBERFloorSensitivity(TxChannel, RxChannel, PacketType, RXPowerdBm, Hopping, TotalNumberOfPackets, TotalNumberOfPackets, pathLoss, berLimit, berLimit, out res);

                // BERPercent is set only for a valid result. Otherwise it stays at -999 and the
                // exception below supplies errorMessage.
                if (res.validResult)
                {
                    BERPercent = res.OverallBER;
                    return res.passFail;
                }
                else
                    throw new WCNCustomException("BER Floor test result is not valid.");
            }
            catch ( Exception ex )
            {                
                SetAndPrintExceptionError(out errorMessage, ex, "BERFloorSensitivity_EDR()");
                return false;
            }
            finally
            {

            }
        }
        #endregion

        #region RxSensitivity_GFSK
        #region BER Helpers

        /// <summary>
        /// Steps the RX power from startPower until one passing and one failing level are both
        /// seen, then returns the last passing level. The direction comes from globalBERLoopSign.
        /// For example, with Sensitivity (sign 1), start -70 and step 2: -70 passes, -72 passes,
        /// -74 fails, so goodPower is -72. If -70 fails instead, the power rises to -68 (fail) and
        /// then -66 (pass), so goodPower is -66.
        /// </summary>
        private BER_SearchResults BER_loop(double startPower, double stopPower, int numOfPackets, double stepSize)
        {
            // Cleared at the start so a flag left over from an earlier search cannot be mistaken
            // for this one's early exit.
            berLoopEarlyExit = false;
            BER_SearchResults retVal = new BER_SearchResults();
            retVal.pass = false;
            double hardTestStopPower = -999;

            // Sensitivity searches upward while failing, so its hard stop lies above the start.
            // MaxInput searches downward while failing, so its hard stop lies below. Any other
            // rxTestType throws before any measurement.
            if (rxTestType == RxTestType.Sensitivity)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch;  //20dB above the start power is the "hard stop" power for the test
            else if (rxTestType == RxTestType.MaxInput)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else
                throw new BTException(string.Format("Invalid test type: {0}", rxTestType));

            bool goodPowerEstablished = false;
            bool badPowerEstablished = false;
            double currentPower = startPower;
            GFSKSensitivityResults rres = new GFSKSensitivityResults();

            // Copied once, so changing the field during the loop does not change this search's
            // direction.
            double rxLoopSign = globalBERLoopSign;
            do
            {
                // If we've been asked to abort, do it now!
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    throw new BTException("User aborted the test");

                // The measured quantity is the RX power itself. This differs from
                // BlockingBER_loop, where the wanted signal stays fixed and the interferer level
                // varies.
                BTTestBox_Signaling.MeasureGFSK_BER_FER(currentPower, numOfPackets, out rres);
                string rPassFail = (rres.passFail ? "Pass" : "Fail");
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", currentPower, rres.OverallBER, rres.pktsReceived, rres.pktsSent, rres.OverallFER, rres.LPR) + rPassFail);

                // Pass: records the level and its BER and FER. Until a failure has been seen it
                // moves toward weaker conditions, which means lower power for Sensitivity (sign 1)
                // and higher power for MaxInput (sign -1).
                if (rPassFail == "Pass")
                {
                    goodPowerEstablished = true;
                    retVal.goodPower = currentPower;
                    retVal.measuredBER = rres.OverallBER;
                    retVal.measuredFER = rres.OverallFER;
                    retVal.pass = true;

                    if (!badPowerEstablished) currentPower -= (rxLoopSign * stepSize);
                }
                else //Fail case
                {
                    // Fail: records the failing level. Until a pass has been seen it moves the
                    // opposite way, toward easier conditions.
                    badPowerEstablished = true;
                    retVal.failedBER = rres.OverallBER;
                    retVal.failedFER = rres.OverallFER;
                    retVal.failedPower = currentPower;

                    if (!goodPowerEstablished) currentPower += (rxLoopSign * stepSize);
                }

                // Once both a pass and a fail exist, the boundary lies between goodPower and
                // failedPower, which are one step apart.
                if ((badPowerEstablished) && (goodPowerEstablished))
                    break;

                if (rxTestType == RxTestType.Sensitivity)
                {
                    // For Sensitivity, stopPower is the lowest level to try. For example, with
                    // stop -90 and step 2 the search ends when it would go to -92. Reaching it
                    // means every measurement passed, so the result is built with true as its last
                    // argument and the early-exit flag is set.
                    if (currentPower < stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, true);
                    }
                    else if (currentPower > hardTestStopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", hardTestStopPower));
                        return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, false);
                    }
                }

                if (rxTestType == RxTestType.MaxInput)
                {
                    // MaxInput mirrors the Sensitivity bounds: stopPower is the highest level to
                    // try, and the hard stop lies 20 dB below the start.
                    if (currentPower > stopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                        return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, true);
                    }
                    else if (currentPower < hardTestStopPower)
                    {
                        berLoopEarlyExit = true;
                        QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", hardTestStopPower));
                        return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, false);
                    }
                }
            } while (true);

            // Reached only through the break above, with both a passing and a failing level
            // recorded.
            return retVal;
        }

        //This function has extremely similar functionality to the BER_loop function above except that it's designed to work
        //properly for interfering and unmodulated interfering signals
        private BER_SearchResults BlockingBER_loop(double frequency, double frequency2, double testerpower, double startPower, double stopPower, int numOfPackets, double stepSize, double DefaultTxPower, string BluetoothAddress, int NumberOfAttempts, int TxChannel)
        {
            // Steps the interferer level rather than the wanted signal, which stays at
            // testerpower. The generators are tuned and enabled before the loop, then re-levelled
            // on each step. With globalBERLoopSign -1 a pass raises the interferer by stepSize and
            // a fail lowers it. For example, with start -40 and step 2: -40 passes, -38 passes,
            // -36 fails, so goodPower is -38. The early-exit returns skip the shutdown at the end,
            // but ReceiverPerformance's finally block switches both generators off.
            BER_SearchResults retVal = new BER_SearchResults();
            retVal.pass = false;
            double hardTestStopPower = -999;

            // All four interference tests use a hard stop 20 dB below the start. Any other
            // signalingrxTestType throws before a generator is touched.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else
                throw new WCNCustomException(string.Format("Invalid test type: {0}", rxTestType));

            bool goodPowerEstablished = false;
            bool badPowerEstablished = false;
            double currentPower = startPower;
            GFSKSensitivityResults rres = new GFSKSensitivityResults();

            // Copied once from the field that ReceiverPerformance set to -1 for every accepted
            // test type.
            double rxLoopSign = globalBERLoopSign;

            // Turn on Sig Gen at specified power level
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                // CW blocking uses only SGDevice. Its amplitude is set inside the loop, just
                // before the first measurement.
                SGDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGDevice.EnableRFOutput(true);
            }

            if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                // For modulated blocking and C2I, the modulated generator is enabled before
                // SetSGModulationType applies the modulation.
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);

                SGModDevice.EnableRFOutput(true);

                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
            }

            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGModDevice.EnableRFOutput(true);

                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
            }

            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                // Intermodulation drives both generators: SGModDevice at frequency and SGDevice at
                // frequency2.
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGModDevice.EnableRFOutput(true);

                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);

                SGDevice.SetFrequency(frequency2, SGFrequencyUnits.MegaHerz);
                SGDevice.EnableRFOutput(true);
            }

            do
            {
                // If we've been asked to abort, do it now!
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // Turn off received signal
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

                // Set power level and make connection
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    // The level is set on every step with the path loss for that frequency added,
                    // so the interferer at the DUT equals currentPower.
                    SGDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency));
                }

                if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    SGModDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }

                if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    SGModDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }

                if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    SGModDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                    // Both intermodulation interferers follow the same currentPower, each
                    // corrected by its own calibration path.
                    SGDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency2));
                }

                // The link may drop under strong interference, so it is checked each step and
                // remade once. Failing that, the search ends with an exception.
                if (BTTestBox_Signaling.IsConnected() == false)
                {
                    BTTestBox_Signaling.MakeBTConnection(DefaultTxPower, BluetoothAddress, NumberOfAttempts, GetPathLoss(BTStationCalPathName, TxChannel));

                    if (BTTestBox_Signaling.IsConnected() == false)
                        throw new WCNCustomException("Can't make BT conncetion to BT Tester!");
                }

                // Measure GFSK BER FER
                BTTestBox_Signaling.MeasureGFSK_BER_FER(testerpower, numOfPackets, out rres);
                // A failure at the very first level, with a BER other than -999, is measured once
                // more, and the second result replaces the first. This keeps one bad reading from
                // sending the search downward.
                if (rres.passFail == false && currentPower == startPower && rres.OverallBER != -999)
                {
                    BTTestBox_Signaling.MeasureGFSK_BER_FER(testerpower, numOfPackets, out rres);
                }

                string rPassFail = (rres.passFail ? "Pass" : "Fail");
                QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", currentPower, rres.OverallBER, rres.pktsReceived, rres.pktsSent, rres.OverallFER, rres.LPR) + rPassFail);

                // Pass: the interferer level is recorded. Because the sign is -1, subtracting sign
                // times step raises the interferer for the next try.
                if (rPassFail == "Pass")
                {
                    goodPowerEstablished = true;
                    retVal.goodPower = currentPower;
                    retVal.measuredBER = rres.OverallBER;
                    retVal.measuredFER = rres.OverallFER;
                    retVal.pass = true;

                    if (!badPowerEstablished) currentPower -= (rxLoopSign * stepSize);
                }
                else //Fail case
                {
                    // Fail: the interferer is lowered by one step until a pass is found.
                    badPowerEstablished = true;
                    retVal.failedBER = rres.OverallBER;
                    retVal.failedFER = rres.OverallFER;
                    retVal.failedPower = currentPower;

                    if (!goodPowerEstablished) currentPower += (rxLoopSign * stepSize);
                }

                //check if both flags are set
                if ((badPowerEstablished) && (goodPowerEstablished))
                    break;

                // Going above stopPower means the interferer passed at every level up to the
                // limit. The result is built with true as its last argument and the early-exit
                // flag is set.
                if (currentPower > stopPower)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, true);
                }
                else if (currentPower < hardTestStopPower)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", hardTestStopPower));
                    return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, false);
                }
            } while (true);

            //turn off sgs
            // Turn off received signal
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                // Reached only after the break. RF is disabled without first lowering the
                // amplitude; the caller's finally block also levels the generators down.
                SGDevice.EnableRFOutput(false);
            }

            if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }

            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }

            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.EnableRFOutput(false);
                SGModDevice.EnableRFOutput(false);
            }
            return retVal;
        }

        /// <summary>
        /// Interference search for Bluetooth LE that counts packets on the DUT rather than using
        /// the signaling tester's BER. The DUT is put in LE receive on 2402 + RxChannel MHz, and
        /// the non-signaling tester sends the wanted signal there at testerpower plus path loss.
        /// The interferer level then steps the same way as in BlockingBER_loop, with a pass judged
        /// from PER against PERLimitPercent. Modulated blocking is not among the accepted test
        /// types.
        /// </summary>
        private BER_SearchResults LE_BER_loop(double frequency, double frequency2, double testerpower, double startPower, double stopPower, int numOfPackets, double stepSize, int RxChannel, double PERLimitPercent)
        {
            BER_SearchResults retVal = new BER_SearchResults();
            retVal.pass = false;
            double hardTestStopPower = -999;

            // Only CW blocking, C2I and intermodulation get a hard stop 20 dB below the start. Any
            // other type throws before the DUT is commanded.
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                hardTestStopPower = startPower + deltaFromMaxStartPowerForSensitivitySearch * -1;  //20dB below the start power is the "hard stop" power for the test
            else
                throw new WCNCustomException(string.Format("Invalid test type: {0}", rxTestType));

            bool goodPowerEstablished = false;
            bool badPowerEstablished = false;
            double currentPower = startPower;

            // Uses the same shared loop sign as the other helpers, so the caller must set
            // globalBERLoopSign before calling.
            double rxLoopSign = globalBERLoopSign;
            //put tester into RX CW mode
            dutInterface.BT_LE_RX_Command(2402 + RxChannel);
            //now tell the tester to transmit a CW at the expected RX frequency
            BTTestBox_NonSignaling.VSGSet(2402 + RxChannel, testerpower + GetPathLoss(BTStationCalPathName, RxChannel));

            // Turn on Sig Gen at specified power level
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                // The generators are tuned and enabled once here and re-levelled on each step
                // inside the loop.
                SGDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGDevice.EnableRFOutput(true);
            }

            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGModDevice.EnableRFOutput(true);

                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);
            }

            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGModDevice.SetFrequency(frequency, SGFrequencyUnits.MegaHerz);
                SGModDevice.EnableRFOutput(true);

                SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType);

                SGDevice.SetFrequency(frequency2, SGFrequencyUnits.MegaHerz);
                SGDevice.EnableRFOutput(true);
            }

            do
            {
                // If we've been asked to abort, do it now!
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    // Turn off received signal
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        // On abort, each generator used by this test type is levelled down and
                        // switched off, and the ARB player is stopped where it is used, before the
                        // exception is thrown.
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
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

                // Set power level and make connection
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    // Each interferer is set to currentPower plus the path loss for its own
                    // frequency.
                    SGDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency));
                }

                if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    SGModDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                }

                if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    SGModDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, frequency));
                    SGDevice.SetAmplitude(currentPower + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, frequency2));
                }

                // Each step sends numOfPackets packets from the tester.
                BTTestBox_NonSignaling.VSGEnableRF(true, numOfPackets);

                // BT_LE_Test_End returns a count from the DUT that the next line subtracts from
                // numOfPackets.
                short PER = -999;
                dutInterface.BT_LE_Test_End(out PER);

                // PER percent = (sent - returned count) / sent × 100. For example, 1500 sent and
                // 1480 counted gives 20 / 1500 × 100 ≈ 1.33 percent. Both operands are cast to
                // double before dividing, so the fraction is not truncated to zero.
                double rPER = (((double)(numOfPackets - PER) / (double)numOfPackets) * 100);
                // A step passes when PER is at or below the limit; only a value strictly above the
                // limit fails.
                string rPassFail = (rPER > PERLimitPercent ? "Fail" : "Pass");
                string bLimitStr = string.Format("{0:0.00}\t{1:0.0000}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", currentPower, PER, numOfPackets, rPER);
                QTALogMgr.Log(bLimitStr + rPassFail);

                if (rPassFail == "Pass")
                {
                    goodPowerEstablished = true;
                    retVal.goodPower = currentPower;
                    // This loop has no BER or FER measurement, so zeros are recorded in those
                    // fields for both passing and failing levels.
                    retVal.measuredBER = 0;
                    retVal.measuredFER = 0;
                    retVal.pass = true;

                    if (!badPowerEstablished) currentPower -= (rxLoopSign * stepSize);
                }
                else //Fail case
                {
                    badPowerEstablished = true;
                    retVal.failedBER = 0;
                    retVal.failedFER = 0;
                    retVal.failedPower = currentPower;

                    if (!goodPowerEstablished) currentPower += (rxLoopSign * stepSize);
                }

                //check if both flags are set
                if ((badPowerEstablished) && (goodPowerEstablished))
                    break;

                // The bounds match BlockingBER_loop: above stopPower the search ends with true as
                // the last argument, and below the hard stop it ends with false.
                if (currentPower > stopPower)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Log(string.Format("Hit the stop Power with no PER test failures. Stop limit: {0:0.00}", stopPower));
                    return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, true);
                }
                else if (currentPower < hardTestStopPower)
                {
                    berLoopEarlyExit = true;
                    QTALogMgr.Error(string.Format("Hit the {0} Power limit with no PER test passes. Upper limit: {1:0.00}", "upper", hardTestStopPower));
                    return new BER_SearchResults(retVal.goodPower, retVal.failedPower, retVal.measuredBER, retVal.failedBER, retVal.measuredFER, retVal.failedFER, false);
                }
            } while (true);

            //turn off sgs
            // Turn off received signal
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
            {
                SGDevice.EnableRFOutput(false);
            }

            if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
            {
                SGModDevice.EnableRFOutput(false);
            }

            if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                SGDevice.EnableRFOutput(false);
                SGModDevice.EnableRFOutput(false);
            }
            // The tester's output is switched off only on this path, after the boundary has been
            // found.
            BTTestBox_NonSignaling.VSGEnableRF(false, numOfPackets);
            return retVal;

        }
        #endregion

        /// <summary>
        /// Finds the RX sensitivity level or maximum usable input for basic-rate packets, with no
        /// interferer. When start equals stop it measures once at that level, in 10000-packet
        /// batches above that count. Otherwise BER_loop searches coarsely and then finely, and
        /// RxSensitivityPowerdBm is the last passing level rounded to three decimals.
        /// ReceiverTestType decides both the search direction and which side the hard stop lies on.
        /// </summary>
        [QTMParameter(ArgumentName = "StartPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "-70", LowerLimit = "-100", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "StopPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "FineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "CoarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DefaultValue = "Sensitivity", DisplayHint = DisplayHints.ReferenceSetting, Description = "RX Test Type, options :Sensitivity and MaxInput", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DefaultValue = "50", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DefaultValue = "500", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.1", LowerLimit = "0", Description = "BER %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "FERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "30", LowerLimit = "0", Description = "FER %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "Dirty", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Dirty mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "LPR", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.15", LowerLimit = "0", Description = "LPR %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool RxSensitivity_GFSK(out string errorMessage, int RxChannel, int TxChannel, bool Dirty, double StartPowerdBm, double StopPowerdBm, double FineStepSize, double CoarseStepSize, BTPacketType PacketType, bool Hopping,
        double DefaultTxPower, int CoarseNumberOfPackets, int FineNumberOfPackets, out double BERPercent, out double FERPercent, out double RxSensitivityPowerdBm, out double LPR, RxTestType ReceiverTestType)
        {
            errorMessage = "";
            BERPercent = -999;
            FERPercent = -999;
            RxSensitivityPowerdBm = -999;
            LPR = -999;

            // Stored in the shared field because BER_loop reads it to pick its bounds.
            rxTestType = ReceiverTestType;

            try
            {
                CheckGFSKPacketType(PacketType);

                // Sensitivity searches downward on a pass (sign 1), and MaxInput upward (sign -1).
                // Any other type leaves the sign unchanged, and BER_loop throws for it.
                switch (rxTestType)
                {
                    default:
                        break;
                    case RxTestType.Sensitivity:
                        globalBERLoopSign = 1;
                        break;
                    case RxTestType.MaxInput:
                        globalBERLoopSign = -1;
                        break;
                }

                // The limits come from the attributes' upper limits and go to the tester setup,
                // which then judges each measurement.
                double berlimit = QTMInfo.ParamUL("BERPercent");
                double perlimit = QTMInfo.ParamUL("FERPercent");
                double lpslimit = QTMInfo.ParamUL("LPR");

                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RxChannel));

                QTALogMgr.Log(string.Format("Power\tBER%\tReceived/Sent\t\tFER%\tLPR%\tresult"));
                QTALogMgr.Log(string.Format("---------\t------\t---------------\t\t----------\t------"));

                // The setup count is capped at 10000, as in ReceiverPerformance. Larger go/no-go
                // counts are covered by repeating batches.
                int fineNumOfPackets = -999;
                if (FineNumberOfPackets > 10000)
                    fineNumOfPackets = 10000;
                else
                    fineNumOfPackets = FineNumberOfPackets;

                // Unlike ReceiverPerformance, the setup power is StartPowerdBm, because here the
                // RX power itself is the quantity being tested.
                if (BTTestBox_Signaling.SetupRxSensitivity(RxChannel, TxChannel, PacketType, Dirty, Hopping, DefaultTxPower, fineNumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), StartPowerdBm, berlimit, perlimit, lpslimit))
                {
                    GFSKSensitivityResults rres = new GFSKSensitivityResults();

                    //do a sensitivity run, single power setting, with and without interference
                    if (StartPowerdBm == StopPowerdBm)
                    {
                        // Exactly 10000 packets takes the batch path below with a single batch.
                        if (FineNumberOfPackets < 10000)
                        {
                            BTTestBox_Signaling.MeasureGFSK_BER_FER(StartPowerdBm, FineNumberOfPackets, out rres);

                            string rPassFail = (rres.passFail ? "Pass" : "Fail");
                            QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", StartPowerdBm, rres.OverallBER, rres.pktsReceived, rres.pktsSent,
                            rres.OverallFER, rres.LPR) + rPassFail);

                            RxSensitivityPowerdBm = Math.Round(StartPowerdBm, 3);
                            BERPercent = rres.OverallBER;
                            FERPercent = rres.OverallFER;
                            LPR = rres.LPR;

                            return true;
                        }

                        // The outputs become running sums, averaged after the loop. For example,
                        // 30000 packets runs three batches.
                        BERPercent = 0;
                        FERPercent = 0;
                        LPR = 0;

                        // Integer division drops any remainder, so 15000 packets measures only one
                        // batch of 10000.
                        int packetsLoop = FineNumberOfPackets / 10000;
                        for (int fplN = 0; fplN < packetsLoop; fplN++)
                        {
                            FineNumberOfPackets = 10000;

                            BTTestBox_Signaling.MeasureGFSK_BER_FER(StartPowerdBm, FineNumberOfPackets, out rres);

                            string rPassFail = (rres.passFail ? "Pass" : "Fail");
                            QTALogMgr.Log(string.Format("Total packets: {0} : ", FineNumberOfPackets * (fplN + 1)));
                            QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", StartPowerdBm, rres.OverallBER, rres.pktsReceived, rres.pktsSent,
                            rres.OverallFER, rres.LPR) + rPassFail);

                            RxSensitivityPowerdBm = Math.Round(StartPowerdBm, 3);
                            BERPercent = BERPercent + rres.OverallBER;
                            FERPercent = FERPercent + rres.OverallFER;
                            LPR = LPR + rres.LPR;
                        }

                        // The mean of the batch percentages, rounded to five decimals.
                        BERPercent = BERPercent / packetsLoop;
                        BERPercent = Math.Round(BERPercent, 5);

                        FERPercent = FERPercent / packetsLoop;
                        FERPercent = Math.Round(FERPercent, 5);

                        LPR = LPR / packetsLoop;
                        LPR = Math.Round(LPR, 5);

                        QTALogMgr.Log(string.Format("\nPower : {0:0.00}\t BER% : {1:0.0000}\t FER% : {2:0.00}\t LPR% : {3:0.00}\t", StartPowerdBm, BERPercent, FERPercent, rres.LPR));

                        return true;
                    }

                    // BER_loop cannot split measurements into batches, so step searches are
                    // limited to 10000 packets per measurement.
                    if (FineNumberOfPackets > 10000 || CoarseNumberOfPackets > 10000)
                        throw new WCNCustomException("Packets greater than 10000 is only supported in GoNoGo mode(Make StartPower = StopPower)");

                    // With equal steps only the coarse pass runs, so it uses the fine packet
                    // count.
                    if (FineStepSize == CoarseStepSize)
                        CoarseNumberOfPackets = FineNumberOfPackets;

                    BER_SearchResults coarse = BER_loop(StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, CoarseStepSize);

                    // The fine pass restarts at the coarse search's last passing level. Unlike
                    // ReceiverPerformance, it runs whenever the coarse search passed, whatever
                    // that level is.
                    if (FineStepSize != CoarseStepSize && coarse.pass)
                        coarse = BER_loop(coarse.goodPower, StopPowerdBm, FineNumberOfPackets, FineStepSize);

                    // The reported BER and FER belong to the last passing level, not the failing
                    // level beside it.
                    if (coarse.pass)
                    {
                        BERPercent = coarse.measuredBER;
                        FERPercent = coarse.measuredFER;
                        RxSensitivityPowerdBm = Math.Round(coarse.goodPower, 3);
                        LPR = rres.LPR;
                        return true;
                    }
                    else
                    {
                        // After an early exit, partial results are reported with a false return,
                        // and the shared flag is cleared for the next test.
                        if (berLoopEarlyExit)
                        {
                            BERPercent = coarse.measuredBER;
                            FERPercent = coarse.measuredFER;
                            RxSensitivityPowerdBm = Math.Round(coarse.goodPower, 3);
                            LPR = rres.LPR;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        return false;
                    }
                }
                else
                    throw new WCNCustomException("Failed to setup RxSensitivity_GFSK");
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "RxSensitivity_GFSK()");
                return false;
            }
            finally
            {

            }

        }
        #endregion
        #region EnhancedPowerControl
        /// <summary>
        /// Same flow as PowerControl, but calls the tester's enhanced power-control measurement.
        /// The out parameters and limits match. PowerLevels stays null if the call throws.
        /// </summary>
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "15", LowerLimit = "4", Description = "Max power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MinPower", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "15", LowerLimit = "-70", Description = "Min power", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MinStep", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "8", LowerLimit = "2", Description = "Min Step", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxStep", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "8", LowerLimit = "2", Description = "Max Step", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DynamicRange", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, Description = "Dynamic range = MaxPower - Min Power", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "PowerLevels", IOType = ParameterIOType.PassFail, DefaultValue = "", DisplayHint = DisplayHints.None, Description = "Array of power steps")]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool EnhancedPowerControl(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double MaxPower, out double MinPower,
           out double MaxStep, out double MinStep, out double[] PowerLevels, out double DynamicRange)
        {
            errorMessage = "";
            MaxPower = -999;
            MinPower = -999;
            MinStep = -999;
            MaxStep = -999;
            PowerLevels = null;
            DynamicRange = -999;

            PowerControlResults pcr = new PowerControlResults();

            try
            {
                BTTestBox_Signaling.MeasureEnhancedPowerControl(TxChannel, RxChannel, PacketType, DefaultTxPower, TestType, Hopping, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out pcr);
                MaxPower = pcr.maxPower;
                MinPower = pcr.minPower;
                MaxStep = pcr.maxStep;
                MinStep = pcr.minStep;
                DynamicRange = pcr.dynamicRange;
                // One array element per measured step, copied from the tester's collection.
                PowerLevels = new double[pcr.powerSteps.Count];
                pcr.powerSteps.CopyTo(PowerLevels);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "EnhancedPowerControl()");
                return false;
            }
            finally
            {

            }

        }
        #endregion
        #endregion BT GFSK Measurement Tests
        #region BT CheckPacketType

        /// <summary>
        /// Throws unless the packet type is DH1, DH3 or DH5. Callers run it first inside their try
        /// block, so a wrong type becomes errorMessage and a false return before the tester is
        /// touched.
        /// </summary>
        private static void CheckGFSKPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    return;
                default:
                    break;
            }

            throw new WCNCustomException("Unsupported packet type: supported packet types are DH1,DH3,DH5");
        }


        /// <summary>
        /// Accepts only the six EDR packet types, two-megabit and three-megabit, each in 1, 3 and 5
        /// slot lengths. Anything else throws with the supported list in the message.
        /// </summary>
        private static void CheckEDRPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    return;
                default:
                    break;
            }

            throw new WCNCustomException("Unsupported packet type: supported packet types are 2DH1,2DH3,2DH5,3DH1,3DH3,3DH5");
        }

        /// <summary>
        /// Narrower check that accepts only the three two-megabit EDR packet types.
        /// </summary>
        private static void Check4DPSKEDRPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                    return;
                default:
                    break;
            }

            throw new WCNCustomException("Unsupported packet type: supported packet types are 2DH1,2DH3,2DH5");
        }

        /// <summary>
        /// Narrower check that accepts only the three three-megabit EDR packet types.
        /// </summary>
        private static void Check8DPSKEDRPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    return;
                default:
                    break;
            }

            throw new WCNCustomException("Unsupported packet type: supported packet types are 3DH1,3DH3,3DH5");
        }
        #endregion
        #region MakeBTConnection

        /// <summary>
        /// Sets up a link between the tester and the DUT. The result is the tester's own success
        /// flag. An exception still returns false, with errorMessage set.
        /// </summary>
        [QTMParameter(ArgumentName = "BluetoothAddress", DefaultValue = "", DisplayHint = DisplayHints.None, Description = "Bluetooth address string, if left blank tester goes in inquiry mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultPowerLeveldBm", DefaultValue = "-40", DisplayHint = DisplayHints.None, Description = "Default Tx Power for connection", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "NumberOfAttempts", DefaultValue = "2", DisplayHint = DisplayHints.None, Description = "number of retry attempts for connection", IOType = ParameterIOType.Input)]
        public bool MakeBTConnection(out string errorMessage, double DefaultPowerLeveldBm, string BluetoothAddress, int NumberOfAttempts)
        {
            errorMessage = "";

            try
            {
                // The path loss is taken at the fixed channel 39, because no test channel is known
                // when the link is set up.
                return BTTestBox_Signaling.MakeBTConnection(DefaultPowerLeveldBm, BluetoothAddress, NumberOfAttempts, GetPathLoss(BTStationCalPathName, 39));
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MakeBTConnection()");
                return false;
            }
            finally
            {

            }

        }
        #endregion
        #region InitializeBTTester_Signaling

        /// <summary>
        /// Must run before any other public method here, because it stores the tester object they
        /// all call through. ResourceID selects the instrument from the resource manager's
        /// configuration.
        /// </summary>
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.None, Description = "Resource ID for instrument config file")]
        public bool InitializeBTTester_Signaling(out string errorMessage, string ResourceID)
        {
            errorMessage = "";

            try
            {
                // The stop delegate is installed before the instrument is created, so the resource
                // manager can check for an abort while it works.
                ResourceManager.CheckForStop = new CheckForStopDelegate(CheckForQSPRAbortOrStop);
                // If the instrument does not implement the signaling interface, the as cast yields
                // null. ConnectToTester then throws a NullReferenceException, which the catch
                // reports as a failure.
                BTTestBox_Signaling = ResourceManager.GetAnInstrument(ResourceID, this) as IWCNTesterInterface_BT_Signaling;
                // The LE tester reference points to the same object, so the LE tests share this
                // connection.
                BTTestBox_LE = BTTestBox_Signaling;
                BTTestBox_Signaling.ConnectToTester();

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeBTTester_Signaling()");
                return false;
            }
            finally
            {

            }
        }

        #endregion
        #region DisconnectBTTester_Signaling

        /// <summary>
        /// Closes the tester connection opened by InitializeBTTester_Signaling. Errors are reported
        /// through errorMessage like the other methods.
        /// </summary>
        public bool DisconnectBTTester_Signaling(out string errorMessage)
        {
            errorMessage = "";

            try
            {
                BTTestBox_Signaling.DisconnectToTester();

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "DisconnectBTTester_Signaling()");
                return false;
            }
            finally
            {

            }
        }
        #endregion
        #region GFSKInitialCarrierFrequencyTolerance
        /// <summary>
        /// Measures GFSK initial carrier frequency offset in kHz. Only DH1, DH3 and DH5 are
        /// accepted, and the path loss is taken at TxChannel.
        /// </summary>
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FrequencyTolerance", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "75", LowerLimit = "-75", Description = "Frequency Tolerance in KHz", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "100", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        public bool GFSKInitialCarrierFrequencyTolerance(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double FrequencyTolerance)
        {
            errorMessage = "";
            FrequencyTolerance = -999;

            try
            {
                CheckGFSKPacketType(PacketType);

                BTTestBox_Signaling.MeasureGFSKInitialCarrierFrequencyTolerance(TxChannel, RxChannel, PacketType, DefaultTxPower, TestType, Hopping, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out FrequencyTolerance);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKInitialCarrierFrequencyTolerance()");
                return false;
            }
            finally
            {

            }

        }
        #endregion
        #region RxSensitivity_EDR

        /// <summary>
        /// EDR version of RxSensitivity_GFSK with the same coarse and fine search through BER_loop.
        /// It accepts up to 40000 packets per measurement and never splits them into batches:
        /// go/no-go mode makes a single measurement with FineNumberOfPackets, and that full count
        /// is passed to the tester setup.
        /// </summary>
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Dirty", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Dirty mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_2_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CoarseStepSize", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "ReceiverTestType", DefaultValue = "Sensitivity", DisplayHint = DisplayHints.ReferenceSetting, Description = "RX Test Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.007", LowerLimit = "0", Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "PERPercent", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "30", LowerLimit = "0", Description = "FER %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "LPR", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0.15", LowerLimit = "0", Description = "LPR %", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "RxSensitivityPowerdBm", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "-70", LowerLimit = "-100", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "StartPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "StopPowerdBm", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FineStepSize", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "CoarseNumberOfPackets", DefaultValue = "295", DisplayHint = DisplayHints.None, Description = "Minimum coarse number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959 ", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FineNumberOfPackets", DefaultValue = "295", DisplayHint = DisplayHints.None, Description = "Minimum fine number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        public bool RxSensitivity_EDR(out string errorMessage, int RxChannel, int TxChannel, bool Dirty, double StartPowerdBm, double StopPowerdBm, double FineStepSize, double CoarseStepSize, BTPacketType PacketType, bool Hopping,
        double DefaultTxPower, int CoarseNumberOfPackets, int FineNumberOfPackets, out double BERPercent, out double PERPercent, out double RxSensitivityPowerdBm, out double LPR, RxTestType ReceiverTestType)
        {
            errorMessage = "";
            BERPercent = -999;
            PERPercent = -999;
            RxSensitivityPowerdBm = -999;
            LPR = -999;

            rxTestType = ReceiverTestType;

            try
            {
                CheckEDRPacketType(PacketType);

                // Checked before the loop sign or any tester setup, so an oversized request fails
                // without touching the instrument.
                if (FineNumberOfPackets > 40000 || CoarseNumberOfPackets > 40000)
                    throw new WCNCustomException("Packets greater than 40000 is not supported");

                // Sets the search direction in the same way as RxSensitivity_GFSK; other types
                // leave it unchanged and BER_loop throws for them.
                switch (rxTestType)
                {
                    default:
                        break;
                    case RxTestType.Sensitivity:
                        globalBERLoopSign = 1;
                        break;
                    case RxTestType.MaxInput:
                        globalBERLoopSign = -1;
                        break;
                }

                double berlimit = QTMInfo.ParamUL("BERPercent");
                double perlimit = QTMInfo.ParamUL("PERPercent");
                double lpslimit = QTMInfo.ParamUL("LPR");

                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RxChannel));

                QTALogMgr.Log(string.Format("Power\tBER%\tReceived/Sent\t\tPER%\tLPR%\tresult"));
                QTALogMgr.Log(string.Format("---------\t------\t---------------\t\t----------\t------"));

                // The uncapped FineNumberOfPackets goes to the setup, so counts up to 40000 reach
                // the tester as they are.
                if (BTTestBox_Signaling.SetupRxSensitivity(RxChannel, TxChannel, PacketType, Dirty, Hopping, DefaultTxPower, FineNumberOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), StartPowerdBm, berlimit, perlimit, lpslimit))
                {
                    GFSKSensitivityResults rres = new GFSKSensitivityResults();

                    //do a sensitivity run, single power setting, with and without interference
                    if (StartPowerdBm == StopPowerdBm)
                    {
                        // The single measurement at StartPowerdBm; its pass/fail appears only in
                        // the log, and the method returns true.
                        BTTestBox_Signaling.MeasureGFSK_BER_FER(StartPowerdBm, FineNumberOfPackets, out rres);
                        string rPassFail = (rres.passFail ? "Pass" : "Fail");
                        QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t\t\t{4:0.00}\t{5:0.00}\t", StartPowerdBm, rres.OverallBER, rres.pktsReceived, rres.pktsSent,
                        rres.OverallFER, rres.LPR) + rPassFail);

                        RxSensitivityPowerdBm = Math.Round(StartPowerdBm, 3);
                        BERPercent = rres.OverallBER;
                        PERPercent = rres.OverallFER;
                        LPR = rres.LPR;

                        return true;
                    }

                    if (FineStepSize == CoarseStepSize)
                        CoarseNumberOfPackets = FineNumberOfPackets;

                    // Same search as the GFSK test. The fine pass restarts from the coarse result
                    // whenever the step sizes differ and the coarse search passed.
                    BER_SearchResults coarse = BER_loop(StartPowerdBm, StopPowerdBm, CoarseNumberOfPackets, CoarseStepSize);

                    if (FineStepSize != CoarseStepSize && coarse.pass)
                        coarse = BER_loop(coarse.goodPower, StopPowerdBm, FineNumberOfPackets, FineStepSize);

                    if (coarse.pass)
                    {
                        BERPercent = coarse.measuredBER;
                        PERPercent = coarse.measuredFER;
                        RxSensitivityPowerdBm = Math.Round(coarse.goodPower, 3);
                        LPR = rres.LPR;
                        return true;
                    }
                    else
                    {
                        // After an early exit, partial results are reported with a false return,
                        // and the shared flag is cleared.
                        if (berLoopEarlyExit)
                        {
                            BERPercent = coarse.measuredBER;
                            PERPercent = coarse.measuredFER;
                            RxSensitivityPowerdBm = Math.Round(coarse.goodPower, 3);
                            LPR = rres.LPR;
                            berLoopEarlyExit = false;
                            return false;
                        }
                        return false;
                    }
                }
                else
                    throw new WCNCustomException("Failed to setup RxSensitivity_GFSK");
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "RxSensitivity_EDR()");
                return false;
            }
            finally
            {

            }

        }
        #endregion
        #region TxSpectrum20dBBandwidth

        /// <summary>
        /// Measures the lower and upper edges of the transmit spectrum at DetectionLevel dB
        /// (default -20) and their difference. Only basic-rate packets are accepted.
        /// </summary>
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DetectionLevel", DefaultValue = "-20", UnitOfMeasure = "dB", DisplayHint = DisplayHints.None, Description = "TX detectionLevel", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "FL", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "0", LowerLimit = "-1000", Description = "FL in Khz", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FH", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "1000", LowerLimit = "0", Description = "FH in Khz", UnitOfMeasure = "KHz")]
        [QTMParameter(ArgumentName = "FH_Minus_FL", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "1000", LowerLimit = "0", Description = "FH_Minus_FL", UnitOfMeasure = "NA")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfSweeps", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of sweeps (1-1000)", IOType = ParameterIOType.Input)]
        public bool TxSpectrum20dBBandwidth(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, double DefaultTxPower, int NumOfSweeps, double DetectionLevel, out double FL, out double FH, out double FH_Minus_FL)
        {
            errorMessage = "";
            FL = -999;
            FH = -999;
            FH_Minus_FL = -999;

            try
            {
                CheckGFSKPacketType(PacketType);

                // All three values come from the tester. FH_Minus_FL is not computed here.
                BTTestBox_Signaling.MeasureTX20dBSpectrumBandwidth(TxChannel, RxChannel, PacketType, DefaultTxPower, NumOfSweeps, GetPathLoss(BTStationCalPathName, TxChannel), DetectionLevel, out FL, out FH, out FH_Minus_FL);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TxSpectrum20dBBandwidth()");
                return false;
            }
            finally
            {

            }

        }
        #endregion


        /// <summary>
        /// Measures the maximum carrier drift and drift rate for basic-rate packets. The same
        /// pattern applies: packet check, then one tester call with the path loss at TxChannel.
        /// </summary>
        [QTMParameter(ArgumentName = "MaxDriftRate", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "20", LowerLimit = "-20", Description = "Max drift rate in KHz/50us", UnitOfMeasure = "KHz/50us")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TestType", DefaultValue = "Loopback", DisplayHint = DisplayHints.ReferenceSetting, Description = "Test Type, loopback or Tx mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "Hopping", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Channel Hopping mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfPackets", DefaultValue = "10", DisplayHint = DisplayHints.None, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MaxDrift", IOType = ParameterIOType.PassFail, DisplayHint = DisplayHints.None, UpperLimit = "25", LowerLimit = "-25", Description = "Max drift in KHz, limit for DH1= +- 25 for DH3 and DH5 limit = +-40", UnitOfMeasure = "KHz")]
        public bool GFSKCarrierFrequencyDrift(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, bool Hopping, BTTestType TestType, double DefaultTxPower, int NumOfPackets, out double MaxDrift, out double MaxDriftRate)
        {
            errorMessage = "";
            MaxDrift = -999;
            MaxDriftRate = -999;

            try
            {
                // Rejects EDR packet types before the tester is set up.
                CheckGFSKPacketType(PacketType);

                BTTestBox_Signaling.MeasureGFSKCarrierFrequencyDrift(TxChannel, RxChannel, PacketType, DefaultTxPower, TestType, Hopping, NumOfPackets, GetPathLoss(BTStationCalPathName, TxChannel), out MaxDrift, out MaxDriftRate);

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKCarrierFrequencyDrift()");
                return false;
            }
            finally
            {

            }
        }

        #region TxSpectrumACP
        /// <summary>
        /// Measures adjacent-channel power, either for the seven channels centred on TxChannel or
        /// for all 79. For EDR packets in seven-channel mode it also checks that both neighbouring
        /// channels are more than 26 dB below the transmit channel. ChannelIndex gives the channel
        /// number for each ACP result, for plotting.
        /// </summary>
        [QTMParameter(ArgumentName = "RxChannel", DefaultValue = "78", DisplayHint = DisplayHints.None, Description = "RX channel (0-78)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "AllChannels", DefaultValue = "No", DisplayHint = DisplayHints.YesNo, Description = "Measure single channel or all channels", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PacketType", DefaultValue = "BT_DH5", DisplayHint = DisplayHints.ReferenceSetting, Description = "Bluetooth Packet Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NumOfSweeps", DefaultValue = "1", DisplayHint = DisplayHints.None, Description = "Number of sweeps (1-1000)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ACPResults", IOType = ParameterIOType.PassFail, DefaultValue = "", DisplayHint = DisplayHints.None, Description = "Array of power values", NumberOfElements = 7, LowerLimit = "-99,-99,-99,-99,-99,-99,-99", UpperLimit = "-40,-20,0,12,0,-20,-40", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "ChannelIndex", IOType = ParameterIOType.PassFail, DefaultValue = "", DisplayHint = DisplayHints.None, Description = "Channel index for plotting")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.None, Description = "error message from test", IOType = ParameterIOType.PassFail, DefaultValue = "")]
        [QTMParameter(ArgumentName = "PTx_Minus26_PassSpec", IOType = ParameterIOType.PassFail, DefaultValue = "", DisplayHint = DisplayHints.None, Description = "PTX-26dB (f) < PTXref -26 dB for |M-N| = 1, only valid is all channel is not true and for gated measurements")]
        [QTMParameter(ArgumentName = "DefaultTxPower", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.None, Description = "Default Tx Power for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TxChannel", DefaultValue = "0", DisplayHint = DisplayHints.None, Description = "TX channel (0-78)", IOType = ParameterIOType.Input)]
        public bool TxSpectrumACP(out string errorMessage, int TxChannel, int RxChannel, BTPacketType PacketType, double DefaultTxPower, int NumOfSweeps, bool AllChannels, out double[] ACPResults, out int[] ChannelIndex, out bool PTx_Minus26_PassSpec)
        {
            // Runs before the try block, so an unknown packet type throws out of the method
            // instead of being reported through errorMessage.
            bool isGated = IsGatedPacketType(PacketType);
            errorMessage = "";
            PTx_Minus26_PassSpec = false;
            // Both arrays are sized for the chosen mode. The tester replaces ACPResults through
            // its out parameter, while ChannelIndex keeps this allocation and is filled below.
            if (AllChannels)
            {
                ACPResults = new double[79];
                ChannelIndex = new int[79];
            }
            else
            {
                ACPResults = new double[7];
                ChannelIndex = new int[7];
            }

            try
            {
                // EDR packets are measured gated and must pass the EDR check; basic-rate ones must
                // pass the GFSK check.
                if (isGated)
                {
                    CheckEDRPacketType(PacketType);
                }
                else
                {
                    CheckGFSKPacketType(PacketType);
                }

                BTTestBox_Signaling.MeasureTXSpectrumACP(TxChannel, RxChannel, isGated, PacketType, DefaultTxPower, NumOfSweeps, AllChannels, GetPathLoss(BTStationCalPathName, TxChannel), out ACPResults);

                if (isGated)
                {
                    if (!AllChannels)
                    {
                        // Indices 2, 3 and 4 are channels TxChannel - 1, TxChannel and TxChannel +
                        // 1. For example, with 5 dBm at the centre the limit is -21 dBm, so
                        // neighbours at -25 and -22 dBm pass, while one at -20 dBm fails. In
                        // all-channel mode or for basic-rate packets the flag stays false.
                        if (ACPResults[2] < (ACPResults[3] - 26) && ACPResults[4] < (ACPResults[3] - 26))
                        {
                            PTx_Minus26_PassSpec = true;
                        }
                    }
                }

                // In all-channel mode each result index equals its channel number, 0 to 78.
                if (AllChannels)
                {
                    for (int chanN = 0; chanN < 79; chanN++)
                    {
                        ChannelIndex[chanN] = chanN;
                    }
                }
                else
                {
                    // Labels the seven results as TxChannel - 3 through TxChannel + 3. For channel
                    // 0 this gives -3 to 3, so edge channels include indices outside 0 to 78.
                    ChannelIndex[0] = TxChannel - 3;
                    ChannelIndex[1] = TxChannel - 2;
                    ChannelIndex[2] = TxChannel - 1;
                    ChannelIndex[3] = TxChannel;
                    ChannelIndex[4] = TxChannel + 1;
                    ChannelIndex[5] = TxChannel + 2;
                    ChannelIndex[6] = TxChannel + 3;
                }

                return true;
            }
            catch ( Exception ex )
            {
                SetAndPrintExceptionError(out errorMessage, ex, "TxSpectrumACP()");
                return false;
            }
            finally
            {

            }

        }

        /// <summary>
        /// Maps packet type to measurement mode: DH1, DH3 and DH5 return false, the six EDR types
        /// return true, and any other value throws. TxSpectrumACP uses the result both to choose
        /// its packet check and to decide whether the -26 dB check is made.
        /// </summary>
        private static bool IsGatedPacketType(BTPacketType PacketType)
        {
            bool retVal = false;

            switch (PacketType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    break;

                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    retVal = true;
                    break;

                default:
                    throw new WCNCustomException("Invalid packet type");
            }

            return retVal;
        }


        #endregion
    }
}
