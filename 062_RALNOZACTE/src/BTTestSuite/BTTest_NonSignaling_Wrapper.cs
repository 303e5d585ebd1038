/*
 * Runs one Bluetooth non-signaling receiver test in which the device under test receives packets
 * at RX_LEVEL while a CW and/or modulated interferer is applied, for CW blocking, modulated
 * blocking, C/I and intermodulation test types. The method first checks the inputs for the chosen
 * type and stores the type, ARB option, waveform name, interferenceType and globalBERLoopSign in
 * class fields. SetSGModulationType and NS_BER_loop then read these fields. When
 * SEARCH_POWER_START equals SEARCH_POWER_STOP it makes one go/no-go measurement at that interferer
 * power. Otherwise it runs a coarse NS_BER_loop sweep and may follow it with a finer sweep,
 * reporting BER, PER and the interferer level from whichever pass succeeded. The finally block
 * turns the generators off on every exit path.
 */
using System;
using System.Linq;
using RALNOZA.TestResource;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.WCNTester;
using System.Diagnostics;

using QC.QMSL;
using RALNOZA.TILib.LibraryManager;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Measurements

        #region QTM_Measurement_ReceiverPerformance

        [QTMTest(Description = "RF/RCV/CA/BV-03-C [C/I Performance]")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "PER in percent", UnitOfMeasure = "%", DefaultValue = "", UpperLimit = "50", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "LPR in percent", UnitOfMeasure = "%", DefaultValue = "", UpperLimit = "0.15", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RxChain", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "Select Rx ChainID", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "INTERFERER_LEVEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "Interference level", UnitOfMeasure = "dB", DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "error message from test", DefaultValue = "")]
        [QTMParameter(ArgumentName = "TxChain", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "Select Tx ChainID ", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output, Description = "BER in percent", UnitOfMeasure = "%", DefaultValue = "", UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "RX channel (0-78)", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Test RX power from Tester", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", UnitOfMeasure = "dBm", DefaultValue = "-70")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", UnitOfMeasure = "dBm", DefaultValue = "-90")]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Coarse number of packets required for test", DefaultValue = "500")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Fine number of packets required for test", DefaultValue = "2000")]
        [QTMParameter(ArgumentName = "INTERFERER_CHANNEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "ARB VSG frequency", DefaultValue = "", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "CW_INTERFERER_CHANNEL", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "CW VSG frequency", DefaultValue = "", UnitOfMeasure = "MHz")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", IOType = ParameterIOType.Input, DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", IOType = ParameterIOType.Input, DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "RX_TEST_TYPE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "RX Test Type", DefaultValue = "CWBlockingPerformance")]
        [QTMParameter(ArgumentName = "ARB_TYPE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "ARB waveform option type", DefaultValue = "Custom")]
        [QTMParameter(ArgumentName = "MOD_WAVEFORM_NAME", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input, Description = "Modulation waveform name", DefaultValue = "")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input, Description = "RF Switch Path Type", DefaultValue = "NONE")]
        [QTMParameter(ArgumentName = "RFChainEnabled", DisplayHint = DisplayHints.YESNO, IOType = ParameterIOType.Input, Description = "Plesae select RF Chain is enabled or not", UnitOfMeasure = "", DefaultValue = "No")]
        public bool Measure_ReceiverPerformance(
            int RX_CHANNEL, double RX_LEVEL, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, BlueTooth_PacketType PACKET_TYPE, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS,
            NonSignalingRxTestType RX_TEST_TYPE, BTARBOptionType ARB_TYPE, string MOD_WAVEFORM_NAME, double INTERFERER_CHANNEL, double CW_INTERFERER_CHANNEL, double SEARCH_POWER_START, double SEARCH_POWER_STOP,
            RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool RFChainEnabled, VSRFChainID TxChain, VSRFChainID RxChain,
            out string errorMessage, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double LOST_PACKET_RATE, out double INTERFERER_LEVEL)
        {
            // Every output starts at -999, so a run that throws or fails before measuring leaves
            // this marker value in the datasheet.
            errorMessage = "";
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            INTERFERER_LEVEL = -999;

            // These class fields are set before anything else runs because the helpers called
            // below take their test type, ARB option and waveform name from them.
            nonsignalingrxTestType = RX_TEST_TYPE;

            btARBOptionType = ARB_TYPE;
            ARBFileName = MOD_WAVEFORM_NAME;

            // Filled by reference by SetPowerAndGetBERPERWithPacketsNum; only its packetReceived
            // count is used, in the go/no-go log row.
            BTRxStatsChannel rxStats = new BTRxStatsChannel();

            // The limit values are read from the upper limits of the output parameters declared
            // above.
            double max_BER_limit = QTMInfo.ParamUL("BIT_ERROR_RATE");
            // With the limits declared above, a measurement passes only while BER <= 0.1, PER <=
            // 50 and LPR <= 0.15; the same three limits go into both search loops.
            double max_PER_limit = QTMInfo.ParamUL("PACKET_ERROR_RATE");
            double max_LPR_limit = QTMInfo.ParamUL("LOST_PACKET_RATE");

            string testResult;

            // Frequencies stay at -999 unless the test type below picks them; CWSGFrequency is
            // given a value only for intermodulation.
            double ModSGFrequency = -999;
            double CWSGFrequency = -999;

            try
            {
                // The shared calibration path name changes only when a real path is chosen; with
                // NONE it keeps whatever value it already held.
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTTestSuiteCommon.BTStationCalPathName = (SWITCHBOX_PATH).ToString();
                }
                if (BTTestSuiteCommon.BTTestBox_NonSignaling != null)
                {
                    // The enum cast maps BlueTooth_PacketType to the tester's BTPacketType by
                    // underlying value, so both enums must list the packet types in the same
                    // order.
                    BTTestSuiteCommon.BTTestBox_NonSignaling.VSGModulationSet((RALNOZA.TILib.WCNTester.BTPacketType)PACKET_TYPE, false);
                }
               

                // Each known type checks its preconditions and throws WCNCustomException if they
                // fail, which ends up in the catch block with errorMessage set. All four set
                // globalBERLoopSign to -1. The default branch leaves both globalBERLoopSign and
                // interferenceType at their previous values.
                switch (nonsignalingrxTestType)
                {
                    case NonSignalingRxTestType.CWBlockingPerformance:
                        // CW blocking accepts only the Custom ARB option and DH1 packets;
                        // interferenceType is not changed in this case.
                        if (btARBOptionType != BTARBOptionType.Custom)
                        {
                            throw new WCNCustomException("CW Blocking Performance must use custom waveform option.");
                        }
                        if (PACKET_TYPE != BlueTooth_PacketType.BT_DH1)
                        {
                            throw new WCNCustomException("CW Blocking Performance only support DH1.");
                        }
                        globalBERLoopSign = -1;
                       break;
                    case NonSignalingRxTestType.ModBlockingPerformance:
                        // Modulated blocking needs a named waveform file, so an empty
                        // MOD_WAVEFORM_NAME is rejected before any hardware is switched on.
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
                    case NonSignalingRxTestType.C2IPerformance:
                        globalBERLoopSign = -1;
                        if (PACKET_TYPE == BlueTooth_PacketType.BT_DH1)
                        {
                            interferenceType = InterferenceType.GFSK;
                        }
                        else if ((PACKET_TYPE == BlueTooth_PacketType.BT_2_DH1) || (PACKET_TYPE == BlueTooth_PacketType.BT_2_DH3) || (PACKET_TYPE == BlueTooth_PacketType.BT_2_DH5))
                        {
                            // INTERFERER_CHANNEL is in MHz and RX_CHANNEL is an index from 2402
                            // MHz. For example, channel 10 and an interferer at 2412 MHz count as
                            // co-channel and get the matching π/4-DQPSK interferer; any other
                            // frequency gets GFSK. The int cast drops fractions, so 2412.7 MHz
                            // also counts as co-channel.
                            if ((int)INTERFERER_CHANNEL == RX_CHANNEL + 2402)
                            {
                                interferenceType = InterferenceType.Pi4DQPSK_2DH5;
                            }
                            else
                            {
                                interferenceType = InterferenceType.GFSK;
                            }
                        }
                        else if ((PACKET_TYPE == BlueTooth_PacketType.BT_3_DH1) || (PACKET_TYPE == BlueTooth_PacketType.BT_3_DH3) || (PACKET_TYPE == BlueTooth_PacketType.BT_3_DH5))
                        {
                            // Works like the 2-DH case: a co-channel interferer uses the 8DPSK
                            // type, and an adjacent or other channel uses GFSK.
                            if ((int)INTERFERER_CHANNEL == RX_CHANNEL + 2402)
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
                            // Packet types other than the seven listed are refused for C/I.
                            throw new WCNCustomException("C2I Performance doesn't support current packet type. Support packet type: DH1,2DH1,2DH3,2DH5,3DH1,3DH3,3DH5.");
                        }
                        break;
                    case NonSignalingRxTestType.IntermodulationPerformance:
                        if (PACKET_TYPE != BlueTooth_PacketType.BT_DH1)
                        {
                            throw new WCNCustomException("Intermodulation Performance only support DH1.");
                        }
                        interferenceType = InterferenceType.GFSK;
                        globalBERLoopSign = -1;
                        break;

                    default: break;
                }

                

                // The blank line and test name start each test's block in the log, followed by the
                // frequencies that apply to the chosen type.
                QTALogMgr.Log(" ");
                QTALogMgr.Log(QTMInfo.CurrentTestName);
                QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    QTALogMgr.Log(string.Format("CW SG Frequency : {0} MHz", CW_INTERFERER_CHANNEL));
                }
                if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    QTALogMgr.Log(string.Format("Mod SG Frequency : {0} MHz", INTERFERER_CHANNEL));
                }
                // Column header for the rows this method or the search loop writes: power,
                // received/sent packets, BER and result.
                QTALogMgr.Log(string.Format("Power\tReceived/Sent\t\tBER%\tresult"));
                QTALogMgr.Log(string.Format("---------\t---------------\t\t------"));

                // Go/no-go mode: when the start and stop powers are equal, one measurement is made
                // at that interferer power and no search runs.
                if (SEARCH_POWER_START == SEARCH_POWER_STOP)
                {
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        // The CW generator is used by CW blocking and intermodulation. Its
                        // amplitude is the wanted interferer power plus the calibrated path loss
                        // at that frequency; for example, -60 dBm with a loss of 2.5 dB is set as
                        // -57.5 dBm.
                        SGDevice.SetFrequency(CW_INTERFERER_CHANNEL, SGFrequencyUnits.MHz);
                        SGDevice.SetAmplitude(SEARCH_POWER_START + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.CWSGCalPathName, CW_INTERFERER_CHANNEL));
                        // Any exception from disabling modulation is ignored, so a generator that
                        // rejects the call still goes on to output the plain carrier.
                        try {SGDevice.EnableModulation(false);} catch (Exception){}
                        SGDevice.EnableRFOutput(true);
                    }
                    if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        // The modulated generator is used by C/I, modulated blocking and
                        // intermodulation, so in intermodulation both sources are on together.
                        SGModDevice.SetFrequency(INTERFERER_CHANNEL, SGFrequencyUnits.MHz);
                        SGModDevice.SetAmplitude(SEARCH_POWER_START + QTAStationCalMgr.GetPathLoss(BTTestSuiteCommon.ModSGCalPathName, INTERFERER_CHANNEL));
                    
                        // The waveform is set from the test type, interference type and ARB option
                        // before RF output is enabled.
                        SetSGModulationType(nonsignalingrxTestType, interferenceType, btARBOptionType, LePhyTypeEnum.LE_1M_PHY);
                        // Start VSG
                        SGModDevice.EnableRFOutput(true);
                    }

                    // The device is set up for the packet count before the measurement, which then
                    // uses the same NUMBER_OF_PACKETS.
                    dutInterface.RXBurstConfig(NUMBER_OF_PACKETS);
                    // The wanted signal is applied at RX_LEVEL on RX_CHANNEL while the interferers
                    // stay on; the three rates come back through ref.
                    SetPowerAndGetBERPERWithPacketsNum(PACKET_TYPE, RX_LEVEL, NUMBER_OF_PACKETS, RX_CHANNEL, RFChainEnabled , TxChain , RxChain, ref BIT_ERROR_RATE, ref PACKET_ERROR_RATE, ref LOST_PACKET_RATE, ref rxStats);
                    // A single rate above its limit makes the row Fail.
                    if ((BIT_ERROR_RATE > max_BER_limit) || (PACKET_ERROR_RATE > max_PER_limit) || (LOST_PACKET_RATE > max_LPR_limit))
                        testResult = "Fail";
                    else
                        testResult = "Pass";

                    // Each interferer is turned off by setting the off amplitude first and then
                    // disabling output; the finally block does the same again.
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
                    // testResult is joined onto the format string, so this row has the same layout
                    // as the search rows.
                    QTALogMgr.Log(string.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t" + testResult, SEARCH_POWER_START, rxStats.packetReceived, NUMBER_OF_PACKETS, BIT_ERROR_RATE));

                    // For the blocking and intermodulation types, the reported level is the
                    // interferer power itself.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                    {
                        INTERFERER_LEVEL = SEARCH_POWER_START;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        INTERFERER_LEVEL = SEARCH_POWER_START;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                    {
                        INTERFERER_LEVEL = SEARCH_POWER_START;
                        // For C/I the reported value is the carrier-to-interferer ratio in dB. For
                        // example, RX_LEVEL -67 dBm with an interferer at -78 dBm gives 11 dB.
                        INTERFERER_LEVEL = RX_LEVEL - SEARCH_POWER_START;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        INTERFERER_LEVEL = SEARCH_POWER_START;
                    }
                    // The method returns true here whatever testResult is, so the pass/fail
                    // verdict appears only in the log row and the output values.
                    BTTestSuiteCommon.BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    return true;
                }

                // For CW blocking the CW frequency is passed in the ModSGFrequency slot. Only
                // intermodulation gives NS_BER_loop two real frequencies; for the other types
                // CWSGFrequency stays -999.
                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                {
                    ModSGFrequency = CW_INTERFERER_CHANNEL;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                {
                    
                    ModSGFrequency = INTERFERER_CHANNEL;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                {
                    
                    ModSGFrequency = INTERFERER_CHANNEL;
                }
                else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                {
                    
                    ModSGFrequency = INTERFERER_CHANNEL;
                    CWSGFrequency = CW_INTERFERER_CHANNEL;
                }
                // With equal step sizes no fine pass follows, so the single sweep uses the full
                // NUMBER_OF_PACKETS instead of the coarse count.
                if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                {
                    COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
                }
                
                // The coarse sweep runs from start to stop in POWER_RESOLUTION_COARSE steps. Its
                // result gives the pass flag, the last good power and the BER/FER measured there.
                BER_SearchResults coarsesearch_data = NS_BER_loop(PACKET_TYPE, ModSGFrequency, CWSGFrequency, RX_LEVEL, SEARCH_POWER_START, SEARCH_POWER_STOP, COARSE_NUM_PACKETS, 
                    POWER_RESOLUTION_COARSE, RX_CHANNEL, max_BER_limit, max_PER_limit, max_LPR_limit, RFChainEnabled , TxChain , RxChain, out LOST_PACKET_RATE);
                // A fine pass runs only when the step sizes differ.
                if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE)
                {
                    if (coarsesearch_data.pass)
                    {
                        // The comparison follows the sweep direction: the fine pass runs only if
                        // the coarse good power has not already reached the stop. For example,
                        // start -70, stop -90 and good -84 give a fine sweep from -84 toward -90
                        // in 0.5 dB steps.
                        if ((SEARCH_POWER_START > SEARCH_POWER_STOP) ? (coarsesearch_data.goodPower > SEARCH_POWER_STOP) : (coarsesearch_data.goodPower < SEARCH_POWER_STOP)) 
                        {
                            // The fine sweep starts at the coarse good power and uses
                            // NUMBER_OF_PACKETS, so only the narrowed range is measured with the
                            // larger packet count. Its LOST_PACKET_RATE replaces the coarse one.
                            BER_SearchResults finesearch_data = NS_BER_loop(PACKET_TYPE, ModSGFrequency, CWSGFrequency, RX_LEVEL, coarsesearch_data.goodPower, SEARCH_POWER_STOP, 
                                NUMBER_OF_PACKETS, POWER_RESOLUTION, RX_CHANNEL, max_BER_limit, max_PER_limit, max_LPR_limit, RFChainEnabled, TxChain , RxChain, out LOST_PACKET_RATE);
                            if (finesearch_data.pass)
                            {
                                // Rates are rounded to five decimals before they are reported.
                                BIT_ERROR_RATE = Math.Round(finesearch_data.measuredBER, 5);
                                PACKET_ERROR_RATE = Math.Round(finesearch_data.measuredFER, 5);
                                if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                                {
                                    INTERFERER_LEVEL = finesearch_data.goodPower;
                                }
                                else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                                {
                                    INTERFERER_LEVEL = finesearch_data.goodPower;
                                }
                                else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                                {
                                    // For C/I, as in the go/no-go branch, the result is RX_LEVEL
                                    // minus the highest passing interferer power.
                                    INTERFERER_LEVEL = RX_LEVEL - finesearch_data.goodPower;
                                }
                                else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                                {
                                    INTERFERER_LEVEL = finesearch_data.goodPower;
                                }

                                return true;
                            }
                            // When the fine pass fails, its result replaces the coarse one. The
                            // pass check below then sees false, and the early-exit branch reports
                            // the fine sweep's values.
                            coarsesearch_data = finesearch_data;
                        }
                    }
                }
                // Reached when the fine pass was skipped or the coarse sweep already reached the
                // stop power; the coarse result is then the final answer.
                if (coarsesearch_data.pass) 
                {
                    BIT_ERROR_RATE = Math.Round(coarsesearch_data.measuredBER, 5);
                    PACKET_ERROR_RATE = Math.Round(coarsesearch_data.measuredFER, 5);
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance)
                    {
                        INTERFERER_LEVEL = coarsesearch_data.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        INTERFERER_LEVEL = coarsesearch_data.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance)
                    {
                        INTERFERER_LEVEL = RX_LEVEL - coarsesearch_data.goodPower;
                    }
                    else if (nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        INTERFERER_LEVEL = coarsesearch_data.goodPower;
                    }
                        return true;
                }

                // berLoopEarlyExit is a class field. It is cleared after use so the next call does
                // not report stale values, and the method still returns false even though values
                // are written.
                if (berLoopEarlyExit)
                {
                    // Limit found and thus place this in the datasheet
                    BIT_ERROR_RATE = Math.Round(coarsesearch_data.measuredBER, 5);
                    PACKET_ERROR_RATE = Math.Round(coarsesearch_data.measuredFER, 5);
                    INTERFERER_LEVEL = coarsesearch_data.goodPower;
                    berLoopEarlyExit = false;
                    return false;
                }
                return false;
            }
            catch (Exception e)
            {
                // Any exception, including the precondition errors above, is turned into
                // errorMessage and the method returns false; the finally block still runs.
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // Cleanup runs after every return and exception. It has its own try so a shutdown
                // error does not escape; instead, that error's text replaces errorMessage.
                try
                {
                    if (nonsignalingrxTestType == NonSignalingRxTestType.CWBlockingPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    // The ARB player is stopped as well as the RF output, so the waveform does not
                    // keep playing on the modulated generator.
                    if (nonsignalingrxTestType == NonSignalingRxTestType.C2IPerformance || nonsignalingrxTestType == NonSignalingRxTestType.IntermodulationPerformance || nonsignalingrxTestType == NonSignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }
                    // Both tester personalities are told to disable their VSG output, the LE one
                    // with the packet count and the non-signaling one, if present, with zero.
                    BTTestSuiteCommon.BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);
                    if (BTTestSuiteCommon.BTTestBox_NonSignaling != null)
                    {
                        BTTestSuiteCommon.BTTestBox_NonSignaling.VSGEnableRF(false, 0);
                    }
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                }
            }
        }
        #endregion

        #endregion
    }
}
