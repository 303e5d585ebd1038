/*
 * Two LE receiver test entry points on the shared test class. The blocking test sets class-wide
 * fields (PHY, ARB file name, signaling test type, modulation index) and hands the whole
 * measurement to ComputeLEInterferenceResults. The max-input test configures the LE tester itself
 * and then measures PER at one power level, or runs a coarse PER_loop search followed by an
 * optional fine one. Both methods return false with errorMessage filled when an exception escapes,
 * and return true otherwise. Their finally blocks turn the signal sources off and put phyType and
 * modulationIndexForRxTests back to LE_1M_PHY and 0, so a later test starts from those defaults.
 */
using System;
using RALNOZA.TestResource;
using RALNOZA.CTE.BT;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.WCNTester;
using System.IO;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {     
        #region LE Blocking Tests

        /// <summary>
        /// Modulation blocking test: it fills shared fields, selects the RF path and passes every
        /// input to ComputeLEInterferenceResults, which writes PACKET_ERROR_RATE and BLOCK_LEVEL
        /// through its own out parameters.
        /// </summary>
        [QTMTest(Description = "Low Energy Modulation Blocking Performance]")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.CHECK, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "ARB Signal Generator Frequency", UnitOfMeasure = "MHz", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CW_INTERFERER_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation", UnitOfMeasure = "MHz", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", UnitOfMeasure = "dB", DefaultValue = "0.5", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", UnitOfMeasure = "dB", DefaultValue = "2.0", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MOD_WAVEFORM_NAME", DisplayHint = DisplayHints.FILE, Description = "arb file for Blocking Performance test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.CHECK, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]

        [QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]

        public bool Measure_LE_ModBlockingPerformance(  int RX_CHANNEL,
                                                        bool DIRTY_TX,
                                                        double RX_LEVEL,
                                                        RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                                                        double INTERFERER_FREQUENCY,

                                                        double INTERFERER_POWER_START,
                                                        double INTERFERER_POWER_STOP,

                                                        double POWER_RESOLUTION,
                                                        double POWER_RESOLUTION_COARSE,
                                                        int COARSE_NUM_PACKETS,
                                                        int NUMBER_OF_PACKETS,
                                                        string MOD_WAVEFORM_NAME,
                                                        double CW_INTERFERER_FREQUENCY,
                                                        int PACKET_PAYLOAD_LENGTH,

                                                        LePhyTypeEnum DATA_RATE,
                                                        bool USE_STABLE_MODULATION,

                                                        out double PACKET_ERROR_RATE,
                                                        out double BLOCK_LEVEL,
                                                        out string errorMessage  )
        {
            bool testResult = false;
            errorMessage = "";
            
            // phyType is a class field, so it also reaches other methods of this class; the
            // finally block puts it back to LE_1M_PHY.
            phyType = DATA_RATE;
            // Passed unchanged to ComputeLEInterferenceResults; nothing in this method fills it.
            string theARBFileReadResults = "";
            ARBFileName = MOD_WAVEFORM_NAME;

            // This value also decides the cleanup in finally. For ModBlockingPerformance only the
            // SGModDevice branch runs there, and the SGDevice branch is skipped.
            signalingrxTestType = SignalingRxTestType.ModBlockingPerformance;
            btARBOptionType = BTARBOptionType.Waveform;

            // Maps the checkbox to 1 for stable modulation and 0 otherwise; the finally block
            // resets it to 0.
            modulationIndexForRxTests = USE_STABLE_MODULATION?1:0;
            

            // The outputs keep -999 when an exception is raised before
            // ComputeLEInterferenceResults writes them.
            PACKET_ERROR_RATE = -999;
            BLOCK_LEVEL = -999;

            // Doubles the LE channel index, so 0..39 becomes 0..78. For example, 39 becomes 78,
            // and 2402 + 78 = 2480 MHz, which matches the channel range in the parameter
            // description.
            RX_CHANNEL = RX_CHANNEL * 2;
            
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                // Only a real switch path replaces BTStationCalPathName; with NONE the name from
                // an earlier test stays in place.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                ComputeLEInterferenceResults(signalingrxTestType, btARBOptionType, phyType,
                    ARBFileName, RX_CHANNEL, INTERFERER_POWER_START,
                    INTERFERER_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE,
                     PACKET_PAYLOAD_LENGTH, theARBFileReadResults, INTERFERER_FREQUENCY, CW_INTERFERER_FREQUENCY,
                     DIRTY_TX, RX_LEVEL, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out PACKET_ERROR_RATE, out BLOCK_LEVEL);

                
                // true only means no exception occurred; the 0..30 % PER limit in the attribute is
                // not compared here.
                testResult = true;
                return testResult;
            }
            catch (Exception e)
            {
                // Fills errorMessage with the exception details under the current test name before
                // the method reports failure.
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // Cleanup has its own try, so a failing instrument call is logged into
                // errorMessage instead of propagating. The return value chosen in try or catch
                // stays unchanged.
                try
                {
                    // Not true for ModBlockingPerformance; the CW generator is switched off only
                    // for intermodulation and CW blocking tests.
                    if ((signalingrxTestType == SignalingRxTestType.IntermodulationPerformance) || (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance))
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    // True for this test: the modulated generator is lowered to the turn-off
                    // amplitude, then its ARB playback and RF output are disabled.
                    if ((signalingrxTestType == SignalingRxTestType.C2IPerformance) || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance) || (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance) )
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }


                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);

                    // Restores the shared defaults that this method changed at its start.
                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                }
            }
        }

    #endregion

        #region LE Measure RxMaxInput

        /// <summary>
        /// Maximum-input receiver test. It configures the LE tester (PHY, dirty mode, packet
        /// integrity, stable modulation, payload length), then measures PER at a single level or
        /// searches upward in power with PER_loop.
        /// </summary>
        [QTMTest(Description = @"TP/RCV-LE/CA/BV-06-C [Maximum input signal level at 1 Ms/s]
TP/RCV-LE/CA/BV-12-C [Maximum input signal level at 2 Ms/s]
TP/RCV-LE/CA/BV-18-C [Maximum input signal level at 1 Ms/s, Stable Modulation Index]
TP/RCV-LE/CA/BV-24-C [Maximum input signal level at 2 Ms/s, Stable Modulation Index]")]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", UnitOfMeasure = "dB", DefaultValue = "0.5", Description = "step size for PER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", UnitOfMeasure = "dB", DefaultValue = "2.0", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", DefaultValue = "", IOType = ParameterIOType.Output , UnitOfMeasure = "%", UpperLimit = "30.8", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_INTEGRITY", DisplayHint = DisplayHints.CHECK, Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.CHECK, Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.CHECK, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", UpperLimit = "-70", LowerLimit = "-70", IOType = ParameterIOType.Output)]

        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]

        //For sensitivity tests COARSE_NUM_PACKETS << NUMBER_OF_PACKETS 
        //eg: COARSE_NUM_PACKETS=100 and NUMBER_OF_PACKETS=10000

        public bool Measure_LE_RxMaxInput(
                int RX_CHANNEL,
                RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                double SEARCH_POWER_START,
                double SEARCH_POWER_STOP,
                ushort NUMBER_OF_PACKETS,
                ushort COARSE_NUM_PACKETS,
                out double PACKET_ERROR_RATE, 
                out double RX_LEVEL,
                double POWER_RESOLUTION,
                double POWER_RESOLUTION_COARSE,
                bool PACKET_INTEGRITY,
                bool DIRTY_TX,
                LePhyTypeEnum DATA_RATE,
                bool USE_STABLE_MODULATION,
                out string errorMessage,
                int PACKET_PAYLOAD_LENGTH = 37)                       
            {
            errorMessage = "";
            string theARBFileReadResults = "";
            RxTestType rxTestType = RxTestType.MaxInput;
            bool testResult = false;


            // Shared field read by the setup helpers and PER_loop; it is reset in finally.
            phyType = DATA_RATE;

            PACKET_ERROR_RATE = -999;
            RX_LEVEL = -999;

            ushort actualNumberOfBadPackets = 0;
            // Copies the local test type into the shared field; the local copy stays MaxInput for
            // the branch choice below.
            this.rxTestType = rxTestType;
            bool goodDirty = false;
            bool goodPattern = false;

            // Guards against a zero request before any halving below. For example, 0 becomes 1 as
            // the total used for GetPER and the log.
            ushort actualNumOfPackets = (ushort)((NUMBER_OF_PACKETS == 0) ? 1 : NUMBER_OF_PACKETS);
            ushort testEndPacketCount;

            // Same index-to-channel doubling as in the blocking test, e.g. 20 becomes 40.
            RX_CHANNEL = RX_CHANNEL * 2;

            try
            {
                /* Select the switch path before using the instruments */
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The PHY enum is cast straight to the tester's option enum, so the two enums need
                // matching numeric values.
                if (BTTestBox_LE != null)
                    { BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType); }
                
                if (BTTestBox_LE != null)
                    { 
                        // set the dirty tx condition                        
                        if (DIRTY_TX != false)
                        {
                            // goodDirty reports whether the tester accepted the mode. Further down
                            // it switches packet counting to blocks of 20.
                            BTTestBox_LE.SetLEDirtyOrClean(true, out goodDirty);
                        }
                        else
                        {
                            BTTestBox_LE.SetLEDirtyOrClean(false, out goodDirty);
                        }

                        // set the packet integrity condition
                        if (PACKET_INTEGRITY != false)
                        {
                            // goodPattern reports whether integrity was enabled. Further down it
                            // halves the per-step counts.
                            BTTestBox_LE.SetPERIntegrity(true, out goodPattern);
                        }
                        else
                        {
                            BTTestBox_LE.SetPERIntegrity(false, out goodPattern);
                        }

                        BTTestBox_LE.SetLEStableModulation(USE_STABLE_MODULATION);
                        // load the ARB Filename
                        BTTestBox_LE.VSGLoadWaveform(theARBFileReadResults);
                    }

                // Keeps the generator's RF off until the search or single-point setup turns it on.
                BTTestBox_LE.VSGEnableRF(false, 1);
                
                // Take care of always expected actions above.

                // log the start
                QTALogMgr.Log(" ");
                QTALogMgr.Log("RX Channel : " + RX_CHANNEL);
                // Column headings for the rows written by the single-point log line below and,
                // presumably, by PER_loop.
                QTALogMgr.Log("Power\tPER%\t\tBad/Total\tResult");
                QTALogMgr.Log("---------\t------\t\t--------------\t---------");

                // With integrity on, the counts sent to the tester are halved while the total for
                // PER stays twice that. For example, 2000 becomes 1000 with a total of 2000, and
                // 2001 also gives 1000 and 2000 by integer division.
                if (goodPattern)
                {
                    NUMBER_OF_PACKETS = (ushort)(NUMBER_OF_PACKETS / 2);
                    COARSE_NUM_PACKETS = (ushort)(COARSE_NUM_PACKETS / 2);
                    actualNumOfPackets = (ushort)(NUMBER_OF_PACKETS * 2);

                }

                // If stable modulation is used set to 1 else use 0
                modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

                // In dirty mode each count is first raised to at least 20, then expressed in
                // blocks of 20. For example, coarse 50 becomes 2, and fine 2000 becomes 100 with a
                // total of 2000. With integrity also on, 2000 becomes 1000, then 50, with a total
                // of 1000.
                if (goodDirty)
                {
                    if (COARSE_NUM_PACKETS < 20)
                    {
                        QTALogMgr.Log("Minimum Coarse Number of packets must be 20");
                        COARSE_NUM_PACKETS = 20;
                    }
                    if (NUMBER_OF_PACKETS < 20)
                    {
                        QTALogMgr.Log("Minimum Fine Number of packets must be 20");
                        NUMBER_OF_PACKETS = 20;
                    }

                    NUMBER_OF_PACKETS = (ushort)(NUMBER_OF_PACKETS / 20);
                    COARSE_NUM_PACKETS = (ushort)(COARSE_NUM_PACKETS / 20);
                    actualNumOfPackets = (ushort)(NUMBER_OF_PACKETS * 20);

                }

                // Payload length is set after the count adjustments and before the device test is
                // ended and set up again.
                BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);

                // Stops any LE test the device is running before the receiver setup that follows.
                dutInterface.BT_LE_Test_End(out testEndPacketCount);

                // Equal start and stop power means a go/no-go check at one level instead of a
                // search.
                if (SEARCH_POWER_START == SEARCH_POWER_STOP)
                {
                    this.SetupRxSensitivityLE((ushort)(RX_CHANNEL));
                    // The tester gets the reduced NUMBER_OF_PACKETS, while GetPER below uses
                    // actualNumOfPackets as the total.
                    this.SetupTesterForRxSensitivityLE((ushort)(RX_CHANNEL), SEARCH_POWER_START, NUMBER_OF_PACKETS);
                    this.GetPER((ushort)actualNumOfPackets, ref PACKET_ERROR_RATE, ref actualNumberOfBadPackets);

                    // The pass limit comes from the PACKET_ERROR_RATE upper limit, 30.8 % by
                    // default; a PER equal to it still counts as Pass.
                    double maxPER = QTMInfo.ParamUL("PACKET_ERROR_RATE");

                    string passFail = (PACKET_ERROR_RATE > maxPER) ? "Fail" : "Pass";
                    // Logs power, PER, good/total and Pass or Fail. Good packets are total minus
                    // bad, e.g. 2000 - 12 = 1988/2000.
                    QTALogMgr.Log(string.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t", SEARCH_POWER_START, PACKET_ERROR_RATE, (actualNumOfPackets - actualNumberOfBadPackets), actualNumOfPackets) + passFail);

                    // Reports the single test level and returns true whether the row said Pass or
                    // Fail.
                    RX_LEVEL = SEARCH_POWER_START;
                    testResult = true;
                    return testResult;
                }
                else if (rxTestType == RxTestType.Sensitivity)
                {
                    globalBERLoopSign = 1;
                    if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                        throw (new Exception("For sensitivity test, start power needs to be bigger than stop power."));
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    // globalBERLoopSign is shared with the search code. For max input it is -1,
                    // and start must not exceed stop, so a search such as -20 to 0 dBm runs
                    // upward.
                    globalBERLoopSign = -1;
                    if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                        throw (new Exception("For max input test, start power needs to be smaller than stop power."));
                }
                else
                {
                    throw (new Exception("The receiver test type is not supported."));
                }

                // With equal step sizes the coarse pass already uses the fine packet count, and
                // the fine pass below is skipped.
                if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                    COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
                // start PER loop to find the PER
                PER_SearchResults coarseSearchResults;

                // Coarse pass over the full range with the coarse step and the coarse packet
                // count.
                coarseSearchResults = PER_loop(goodDirty, goodPattern, startPower: SEARCH_POWER_START, stopPower:SEARCH_POWER_STOP, rxTestType: rxTestType,
                    numofPackets: COARSE_NUM_PACKETS, channel: RX_CHANNEL, stepSize: POWER_RESOLUTION_COARSE);

                if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && coarseSearchResults.pass)
                {
                    // Fine pass starts from the power the coarse pass found good, with the fine
                    // step and count, and its result replaces the coarse one.
                    coarseSearchResults = PER_loop(goodDirty, goodPattern, startPower: coarseSearchResults.goodPower, stopPower: SEARCH_POWER_STOP, rxTestType: rxTestType,
                       numofPackets: NUMBER_OF_PACKETS, channel: RX_CHANNEL, stepSize: POWER_RESOLUTION);
                }

                // Both outputs are taken from the last search that ran.
                if (coarseSearchResults.pass)
                {
                    PACKET_ERROR_RATE = coarseSearchResults.measuredPER;
                    RX_LEVEL = coarseSearchResults.goodPower;

                    testResult = true;
                }
                else
                {
                    // berLoopEarlyExit is a shared flag set outside this method. Its results are
                    // reported, and the flag is cleared so the next run does not see it. Without
                    // the flag both outputs stay -999.
                    if (berLoopEarlyExit == true)
                    {
                        PACKET_ERROR_RATE = coarseSearchResults.measuredPER;
                        RX_LEVEL = coarseSearchResults.goodPower;
                        berLoopEarlyExit = false;
                        testResult = false;
                    }
                    else
                    {
                        testResult = false;
                    }
                }

                return testResult;
            }
            catch (Exception e)
            {
                this.SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxMaxInput()");
                return false;
            }
            finally
            {
                //Turn off the VSG    
                try
                {
                    // The VSG is turned off on every exit path through TesterLEVsgEnable with a
                    // count of 0, and the shared PHY and modulation index go back to their
                    // defaults.
                    string VsgReturnValue = "";
                    TesterLEVsgEnable( out VsgReturnValue, false, 0);
                    phyType = LePhyTypeEnum.LE_1M_PHY;

                    modulationIndexForRxTests = 0;

                    // error message will only contain error messages from LE commands, not BT commands
                    errorMessage += VsgReturnValue;
                }
                catch (Exception e)
                {
                    // A cleanup failure replaces errorMessage, including any text set earlier in
                    // this run.
                    this.SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_RxMaxInput() in finally");
                }
            }
        }


    #endregion
    }
}
