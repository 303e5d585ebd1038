/*
 * Runs three Bluetooth receiver tests that are registered through QTMTest attributes: a CW
 * blocking test, an EDR carrier-to-interference test and an EDR sensitivity search. Each method
 * first presets its outputs to -999 and routes the RF switch box. Unless the path is NONE, it
 * records the path name in BTStationCalPathName, then hands its inputs to a shared computation
 * routine that fills the outputs. The two interference tests store their type in the shared
 * signalingrxTestType field before the work starts, and their finally blocks read that field to
 * choose which signal generator to switch off. Every method catches exceptions and turns them into
 * an errorMessage and a false return.
 */
using System;
using RALNOZA.TILib.WCNTester;
using RALNOZA.QTMDotNetKernelInterface;
using System.Runtime.CompilerServices;
namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// This class encompasses BT RALNOZA test classes.
    /// </summary>
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {

        #region Functions

        #region General Tests

        /// <summary>
        /// BT test for TP/RCV/CA/BV-04-C [Blocking Performance]
        /// </summary>
        [QTMTest(Description = "TP/RCV/CA/BV-04-C [Blocking Performance]")]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.15", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO|DisplayHints.NORMAL, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.NORMAL | DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BLOCK_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "CW Signal Generator Frequency for CW Blocking", UnitOfMeasure = "MHz", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.1", LowerLimit = "0")]
        public bool CWBlockingPerformance(out string errorMessage, int RX_CHANNEL, int TX_CHANNEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool DIRTY_TX, double RX_LEVEL, double SEARCH_POWER_START, double SEARCH_POWER_STOP, double POWER_RESOLUTION_COARSE,
            double POWER_RESOLUTION, BTPacketType PACKET_TYPE, bool HOPPING, double DEFAULT_TX_POWER, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS, double BLOCK_FREQUENCY, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double LOST_PACKET_RATE, out double BLOCK_LEVEL)
        {
            // errorMessage starts empty so a successful run reports no error; only the catch
            // blocks below replace it.
            errorMessage = "";
            // The interferer state, the empty ARB file name and the pattern selector are fixed for
            // this test and forwarded unchanged to ComputeInterferenceResults.
            int ARB_INTERFERER_STATE = 3;
            string ARB_FILE_NAME = "";
            double ARB_PATTERN_SELECT = 0;
            // This is written to the shared field, not to a local, because the finally block below
            // reads it to pick which generator to shut down. CWBlockingPerformance selects the
            // SGDevice branch.
            signalingrxTestType = SignalingRxTestType.CWBlockingPerformance;
            // btARBOptionType is also a shared field rather than a local, and it is forwarded to
            // ComputeInterferenceResults with the other settings.
            btARBOptionType = BTARBOptionType.Custom;
            // -999 stays in an output if the computation throws before assigning it. That value
            // lies below the LowerLimit of 0 declared for the rate outputs, so a failed run cannot
            // fall inside those limits.
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            BLOCK_LEVEL = -999;

            // Everything that touches instruments sits inside this try, so the finally block runs
            // cleanup whether the measurement succeeds or throws.
            try
            {
                // The switch box is routed before any measurement so the computation runs on the
                // requested path; the call happens even for NONE.
                SetRFSwitchPath(SWITCHBOX_PATH);
                // Only a real path renames BTStationCalPathName. For NONE the field keeps whatever
                // value an earlier test left in it, and that value is what later path lookups see.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Runs the measurement and fills all four outputs through out parameters. If it
                // throws, control skips the return and goes to the catch, and the outputs keep
                // their -999 presets unless it had already assigned them.
                ComputeInterferenceResults(signalingrxTestType, btARBOptionType, PACKET_TYPE, ARB_FILE_NAME, ARB_INTERFERER_STATE,
                    RX_CHANNEL, TX_CHANNEL, SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, ARB_PATTERN_SELECT, BLOCK_FREQUENCY, DIRTY_TX,
                    RX_LEVEL, HOPPING, DEFAULT_TX_POWER, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out LOST_PACKET_RATE, out BLOCK_LEVEL);

                // Reached only when the computation returns normally; the finally block still runs
                // after this.
                return true;
            }
            catch (Exception exc)
            {
                // Fills errorMessage from the exception, tagged with the current test name taken
                // from QTMInfo.
                SetAndPrintExceptionError(out errorMessage, exc, QTMInfo.CurrentTestName);
                // Failure is reported through the return value without rethrowing, and the finally
                // block still runs afterwards.
                return false;
            }
            finally
            {
                // Cleanup has its own try so that a failing instrument call cannot throw out of
                // the finally block and replace the result already being returned.
                try
                {

                    // Branches on the shared field set at the top of the method; with
                    // CWBlockingPerformance this branch runs.
                    if ((signalingrxTestType == SignalingRxTestType.CWBlockingPerformance) ||
                        (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        // The amplitude is lowered to sigGenTurnOffAmplitudeLevel before the RF
                        // output is disabled, so the CW interferer is already at its off level
                        // when its output is switched.
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        // After this call the CW generator's output is off, ready for whatever
                        // test runs next.
                        SGDevice.EnableRFOutput(false);

                    }

                    // Covers the modulated-interferer test types. CWBlockingPerformance is not in
                    // this list, so this method leaves SGModDevice untouched.
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                        signalingrxTestType == SignalingRxTestType.IntermodulationPerformance ||
                        signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        //Turn off ARB_EVM_measure signal generator
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        // ARB playback is stopped after the amplitude drop and before the RF
                        // output is turned off.
                        SGModDevice.DMOD_EnableARB(false);
                        // This is the last cleanup step, disabling the modulated generator's
                        // output.
                        SGModDevice.EnableRFOutput(false);
                    }

                }
                catch (Exception exc)
                {
                    // errorMessage is an out parameter, so a cleanup failure overwrites the
                    // message the caller sees, even after a true return. The return value itself
                    // is not changed by this catch.
                    SetAndPrintExceptionError(out errorMessage, exc, QTMInfo.CurrentTestName);
                }
            }
        }

        /// <summary>
        /// BT test for TP/RCV/CA/BV-09-C [EDR C/I Performance]
        /// </summary>
        [QTMTest(Description = "TP/RCV/CA/BV-09-C [EDR C/I Performance]")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.15", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]

        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO|DisplayHints.NORMAL, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.NORMAL | DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "ARB Signal Generator Channel", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CARRIER_INTERFERER_RATIO", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        public bool EDRC2IPerformance(out string errorMessage, int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, double RX_LEVEL, double INTERFERER_CHANNEL, double SEARCH_POWER_START, double SEARCH_POWER_STOP, double POWER_RESOLUTION_COARSE, double POWER_RESOLUTION, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, double DEFAULT_TX_POWER, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS, out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double LOST_PACKET_RATE, out double CARRIER_INTERFERER_RATIO)
        {
            // Empty until one of the catch blocks below fills it.
            errorMessage = "";
            // The ARB settings are fixed here, as in CWBlockingPerformance, and passed unchanged
            // to the shared computation.
            int ARB_INTERFERER_STATE = 3;
            string ARB_FILE_NAME = "";
            // Turns the interferer channel index into a frequency in MHz at 1 MHz spacing from
            // 2402. For example, channel 10 gives 2412 MHz and channel 78 gives 2480 MHz.
            // INTERFERER_CHANNEL is a double, so a fractional channel gives a fractional
            // frequency.
            double BLOCK_FREQUENCY = INTERFERER_CHANNEL + 2402;
            double ARB_PATTERN_SELECT = 0;
            // With C2IPerformance, the finally block below runs only the SGModDevice branch, not
            // the SGDevice one.
            signalingrxTestType = SignalingRxTestType.C2IPerformance;
            // A shared field that is passed to ComputeInterferenceResults along with the test
            // type.
            btARBOptionType = BTARBOptionType.Custom;
            // The -999 presets remain whenever the run throws before the computation assigns the
            // outputs.
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            LOST_PACKET_RATE = -999;
            // CARRIER_INTERFERER_RATIO fills the fourth result slot that BLOCK_LEVEL fills in
            // CWBlockingPerformance.
            CARRIER_INTERFERER_RATIO = -999;

            // The finally block attached to this try switches off the modulated generator on both
            // success and failure.
            try
            {
                // The route must be set before the measurement, as in the CW test.
                SetRFSwitchPath(SWITCHBOX_PATH);
                // For NONE, BTStationCalPathName keeps its earlier value.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Checks the packet type before any measurement starts. If this throws, the catch
                // reports the error and no interference run takes place, but the finally cleanup
                // still runs.
                CheckEDRPacketType(PACKET_TYPE);

                // Receives the frequency derived from INTERFERER_CHANNEL together with the fixed
                // ARB settings, and fills the four outputs through out parameters.
                ComputeInterferenceResults(signalingrxTestType, btARBOptionType, PACKET_TYPE, ARB_FILE_NAME, ARB_INTERFERER_STATE,
                    RX_CHANNEL, TX_CHANNEL, SEARCH_POWER_START, SEARCH_POWER_STOP, POWER_RESOLUTION,POWER_RESOLUTION_COARSE, BLOCK_FREQUENCY, ARB_PATTERN_SELECT, DIRTY_TX,
                    RX_LEVEL, HOPPING, DEFAULT_TX_POWER, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out LOST_PACKET_RATE, out CARRIER_INTERFERER_RATIO);

                // Reached only after the computation returns without throwing.
                return true;

            }
            catch (Exception exc)
            {
                // Tags the message with the current test name from QTMInfo.
                SetAndPrintExceptionError(out errorMessage, exc, QTMInfo.CurrentTestName);
                // Failure is signalled by the return value; the exception is not rethrown.
                return false;
            }
            finally
            {
                // Guards the cleanup so that instrument errors here are reported rather than
                // thrown from the finally block.
                try
                {
                        
                    // Not taken for this method, because signalingrxTestType was set to
                    // C2IPerformance above.
                    if ((signalingrxTestType == SignalingRxTestType.CWBlockingPerformance) ||
                        (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        // Same off sequence as the CW test: amplitude first, then output.
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);

                    }

                    // Taken for C2IPerformance, so this is where this method's interferer is shut
                    // down.
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance ||
                        signalingrxTestType == SignalingRxTestType.IntermodulationPerformance||
                        signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        //Turn off ARB_EVM_measure signal generator
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        // ARB playback stops before the RF output is disabled.
                        SGModDevice.DMOD_EnableARB(false);
                        // This is the final cleanup step, and it leaves the modulated generator's
                        // output off.
                        SGModDevice.EnableRFOutput(false);
                    }

                }
                catch (Exception exc)
                {
                    // A cleanup failure replaces errorMessage even after a true return.
                    SetAndPrintExceptionError(out errorMessage, exc, QTMInfo.CurrentTestName);
                }
            }

        }




        /// <summary>
        /// Searches for the EDR receiver sensitivity level. Unlike the two interference tests, it
        /// does not set signalingrxTestType, it makes sure a signalling link exists first, and it
        /// has no finally block, so no generator is switched off afterwards.
        /// </summary>
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/RCV/CA/BV-07-C [EDR Sensitivity], EDR Power Continuity-EDRPCT, EDR Frequency Continuity-EDRFCT")]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO|DisplayHints.NORMAL, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST|DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.NORMAL | DisplayHints.YESNO, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.007", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "LPR %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "0.15", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output, UpperLimit = "-70", LowerLimit = "-100")]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959", DefaultValue = "295", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool EDRRxSensitivity(int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, double SEARCH_POWER_START, double SEARCH_POWER_STOP,
            double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
            bool HOPPING, int NUMBER_OF_PACKETS, int COARSE_NUM_PACKETS, double DEFAULT_TX_POWER,
            out double BIT_ERROR_RATE, out double PACKET_ERROR_RATE, out double RX_LEVEL, out double LOST_PACKET_RATE, out string errorMessage)
        {
            // Starts empty; only the catch below fills it.
            errorMessage = "";
            // The -999 presets are what the caller sees if any step before the computation throws.
            BIT_ERROR_RATE = -999;
            PACKET_ERROR_RATE = -999;
            // Here RX_LEVEL is an output that holds the sensitivity level found by the search.
            RX_LEVEL = -999;
            LOST_PACKET_RATE = -999;
            // The Sensitivity test type is handed to ComputeEDR_RXSensitivity; the shared
            // signalingrxTestType field is not touched.
            RxTestType txtest = RxTestType.Sensitivity;
            // This try has a catch but no finally, so no instrument cleanup follows this test.
            try
            {
                // The switch box is routed before the connection step, because the path loss used
                // there depends on the path name.
                SetRFSwitchPath(SWITCHBOX_PATH);

                // Updating BTStationCalPathName here matters for the GetPathLoss call below, which
                // reads it. For NONE, the earlier value is used.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Rejects an unsuitable packet type before any connection attempt is made.
                CheckEDRPacketType(PACKET_TYPE);

                // A link is opened only when none exists, so a connection left by an earlier test
                // is reused as it is.
                if (!BTTestBox_Signaling.IsConnected())
                {
                    // Opens the link at DEFAULT_TX_POWER, with the path loss looked up for the
                    // current BTStationCalPathName; the other arguments are fixed values.
                    BTTestBox_Signaling.MakeBTConnection(DEFAULT_TX_POWER, "", 2, GetPathLoss(BTStationCalPathName, 39));
                    // A second check after the attempt turns a connection that did not come up
                    // into an exception, which the catch reports with a false return.
                    if (!BTTestBox_Signaling.IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }
                // Forwards every search parameter unchanged: start and stop levels, coarse and
                // fine step sizes, and coarse and fine packet counts. It fills all four outputs
                // through out parameters.
                ComputeEDR_RXSensitivity(txtest, DEFAULT_TX_POWER, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START,
                    SEARCH_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_TYPE, HOPPING, NUMBER_OF_PACKETS, COARSE_NUM_PACKETS,
                    out BIT_ERROR_RATE, out PACKET_ERROR_RATE, out RX_LEVEL, out LOST_PACKET_RATE);

                // Reached only when both the connection step and the search finish without
                // throwing.
                return true;
            }
            catch (Exception exc)
            {
                // The message is tagged with a fixed method name, not with QTMInfo.CurrentTestName
                // as in the other two tests.
                SetAndPrintExceptionError(out errorMessage, exc, "EDRRxSensitivity()");
                // Failure is reported through the return value, and the outputs keep any -999
                // presets that were not overwritten.
                return false;
            }
        }
        #endregion

        #endregion
    }
}
