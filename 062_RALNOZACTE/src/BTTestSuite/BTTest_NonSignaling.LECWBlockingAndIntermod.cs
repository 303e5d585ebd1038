/*
 * Runs two BLE receiver interference tests, CW blocking and intermodulation, each as a thin
 * wrapper around ComputeLEInterferenceResults, which supplies the packet error rate and block
 * level. Each wrapper first writes instance fields (phyType, signalingrxTestType, btARBOptionType,
 * modulationIndexForRxTests and, for intermodulation, ARBFileName), routes the RF switch, and then
 * makes the measurement call. The fields are set before the call, and the finally block shuts the
 * signal sources down according to signalingrxTestType. It then puts phyType and the modulation
 * index back to LE_1M_PHY and 0, so the next test starts from those defaults. Any exception is
 * turned into errorMessage and a false return rather than being rethrown.
 */
using System;
using QC.QMSLPhone;
using Microsoft.Win32;
using System.Linq;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;
namespace RALNOZA.CTE.BTTestSuite
{
    #region Measure_LE_CWBlockingPerformance

    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {

        /// <summary>
        /// The attributes below declare the inputs and outputs the test framework binds to this
        /// method's parameters by ArgumentName. PACKET_ERROR_RATE is limited to 0 to 30 percent.
        /// </summary>
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BLOCK_FREQUENCY", DisplayHint = DisplayHints.NORMAL, Description = "CW Signal Generator Frequency for CW Blocking, Modulation Blocking and Intermodulation", UnitOfMeasure = "MHz", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.NORMAL, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.YESNO, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/RCV-LE/CA/BV-04-C [Blocking Performance at 1 Ms/s]\r\n" +
        "TP/RCV-LE/CA/BV-10-C [Blocking performance at 2 Ms/s]\r\n" +
        "TP/RCV-LE/CA/BV-16-C [Blocking Performance, Stable Modulation Index]\r\n" +
        "TP/RCV-LE/CA/BV-22-C [Blocking performance at 2 Ms/s, Stable Modulation Index]")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]

        public bool Measure_LE_CWBlockingPerformance(int RX_CHANNEL, bool DIRTY_TX, double RX_LEVEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, double INTERFERER_POWER_START, double INTERFERER_POWER_STOP,
            double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS, double BLOCK_FREQUENCY, int PACKET_PAYLOAD_LENGTH, LePhyTypeEnum DATA_RATE,
            bool USE_STABLE_MODULATION, out double PACKET_ERROR_RATE, out double BLOCK_LEVEL, out string errorMessage)
        {

            // Starting empty means a run with no exception, in the test or in cleanup, reports an
            // empty errorMessage.
            errorMessage = "";
            // phyType is an instance field, not a local, so it outlives this call until the
            // finally block resets it to LE_1M_PHY.
            phyType = DATA_RATE;
            // CW blocking plays no ARB file, so an empty name goes to the measurement call and
            // btARBOptionType stays Custom.
            string INTERFERER_WAVEFORM_NAME = "";
            // PICS_N is fixed at 0 here and sits in the argument slot where the intermodulation
            // test passes its interferer frequency. BLOCK_FREQUENCY sits in the slot where that
            // test passes its signal frequency.
            double PICS_N = 0;

            // The test type is stored on the instance and is also what the finally block checks.
            // For CWBlockingPerformance only SGDevice is shut down there.
            signalingrxTestType = SignalingRxTestType.CWBlockingPerformance;
            btARBOptionType = BTARBOptionType.Custom;

            // The yes/no input becomes 1 for the stable modulation index and 0 otherwise; cleanup
            // sets it back to 0.
            modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

            string residualDirtyTXMode = "";

            // The -999 values are what the caller sees if the measurement call throws before
            // assigning its out parameters.
            PACKET_ERROR_RATE = -999;
            BLOCK_LEVEL = -999;

            // LE channels are 2 MHz apart, so the 0 to 39 channel index becomes a MHz offset from
            // 2402. For example, channel 39 becomes 78, which is 2480 MHz, and channel 10 becomes
            // 20, which is 2422 MHz.
            RX_CHANNEL = RX_CHANNEL * 2;

            try
            {
                // The switch path is set before any measurement so the RF routing is in place
                // first.
                SetRFSwitchPath(SWITCHBOX_PATH);

                // The enum is compared by its name. When the path is NONE, BTStationCalPathName
                // keeps whatever value it already had.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // All RF setup and the coarse and fine power stepping are delegated here. The
                // coarse step and packet count and the fine step and packet count are passed
                // separately, and the outputs come straight back through the out parameters.
                ComputeLEInterferenceResults(signalingrxTestType, btARBOptionType, phyType, INTERFERER_WAVEFORM_NAME, RX_CHANNEL,
                    INTERFERER_POWER_START, INTERFERER_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_PAYLOAD_LENGTH,
                    residualDirtyTXMode, PICS_N, BLOCK_FREQUENCY, DIRTY_TX, RX_LEVEL, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out PACKET_ERROR_RATE,
                    out BLOCK_LEVEL);


                return true;
            }
            catch (Exception ex)
            {
                // The exception text goes into errorMessage and the test reports false. The
                // finally block still runs afterward.
                this.SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // The inner try stops a cleanup failure from escaping. If cleanup throws,
                // errorMessage is overwritten with that error while the return value already
                // chosen by the try or catch stays as it was.
                try
                {
                    // This branch applies to the CW and intermodulation tests. Amplitude is
                    // lowered to the turn-off level before RF output is disabled.
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    // This branch does not match for CW blocking. It matches for intermodulation,
                    // which is why the same block appears in both methods.
                    if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance ||
                     signalingrxTestType == SignalingRxTestType.C2IPerformance || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                    // The tester's VSG, which sends the wanted packets, is turned off whatever
                    // test type ran.
                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);

                    // These resets keep a stable-index or 2M PHY setting from carrying into the
                    // next test that reads these fields.
                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                }
                catch (Exception ex)
                {
                    this.SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
            }
        }

        #endregion

        #region Measure_LE_IntermodPerformance

        /// <summary>
        /// The attributes below declare the intermodulation test's parameters. PICS_N is the N
        /// value that sets how far the two interferers are spaced from the wanted channel.
        /// </summary>
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.NORMAL, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.YESNO, Description = "Dirty mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.NORMAL, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Test RX power from Tester", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PICS_N", DisplayHint = DisplayHints.NORMAL, Description = "N Value declared in the PICS performa IXIT table, N = 3, 4 or 5 or N=6,8,10 for QHS", DefaultValue = "4", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_START", DisplayHint = DisplayHints.NORMAL, Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_STOP", DisplayHint = DisplayHints.NORMAL, Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_WAVEFORM_NAME", DisplayHint = DisplayHints.FILE, Description = "ARB file to play as interferer", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "BLOCK_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", DefaultValue = "500", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.YESNO, Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/RCV-LE/CA/BV-05-C [Intermodulation Performance at 1 Ms/s]" +
        "\r\nTP/RCV-LE/CA/BV-11-C [Intermodulation performance at 2 Ms/s]" +
        "\r\nTP/RCV-LE/CA/BV-17-C [Intermodulation Performance at 1 Ms/s, Stable Modulation Index]" +
        "\r\nTP/RCV-LE/CA/BV-23-C [Intermodulation Performance at 2 Ms/s, Stable Modulation Index]")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", DisplayHint = DisplayHints.NORMAL, Description = "FER %", UnitOfMeasure = "%", IOType = ParameterIOType.Output, UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool Measure_LE_IntermodPerformance(int RX_CHANNEL, bool DIRTY_TX, double RX_LEVEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, double INTERFERER_POWER_START, double INTERFERER_POWER_STOP,
            string INTERFERER_WAVEFORM_NAME, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS, int PACKET_PAYLOAD_LENGTH, LePhyTypeEnum DATA_RATE, int PICS_N,
            bool USE_STABLE_MODULATION, out double PACKET_ERROR_RATE, out double BLOCK_LEVEL, out string errorMessage)
        {

            errorMessage = "";
            string residualDirtyTXMode = "";
            phyType = DATA_RATE;
            // The waveform name is kept in the ARBFileName field and is also what gets passed to
            // the measurement call.
            ARBFileName = INTERFERER_WAVEFORM_NAME;

            signalingrxTestType = SignalingRxTestType.IntermodulationPerformance;
            btARBOptionType = BTARBOptionType.Custom;

            modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

            // A non-empty file name switches the interferer source to a played waveform; otherwise
            // the Custom option set above remains.
            if (!String.IsNullOrEmpty(ARBFileName))
            {
                btARBOptionType = BTARBOptionType.Waveform;
            }

            PACKET_ERROR_RATE = -999;
            BLOCK_LEVEL = -999;

            // The channel index is converted to a MHz offset in the same way as in CW blocking:
            // channel index times 2.
            RX_CHANNEL = RX_CHANNEL * 2;

            // Both interferer frequencies sit above the wanted channel, one N MHz above it and the
            // other 2N MHz above it. For example, channel 0 with PICS_N 4 gives 2406 and 2410 MHz,
            // and channel 10 (offset 20) with PICS_N 3 gives 2425 and 2428 MHz.
            double SignalFrequency = 2402 + RX_CHANNEL + PICS_N;
            double InterferrerFrequency = 2402 + RX_CHANNEL + (2 * PICS_N);


            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // The two computed frequencies go in the slots where the CW test passes PICS_N and
                // BLOCK_FREQUENCY, with the interferer frequency first and the signal frequency
                // second.
                ComputeLEInterferenceResults(signalingrxTestType, btARBOptionType, phyType, ARBFileName, RX_CHANNEL,
             INTERFERER_POWER_START, INTERFERER_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_PAYLOAD_LENGTH, residualDirtyTXMode, InterferrerFrequency, SignalFrequency, DIRTY_TX, RX_LEVEL, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out PACKET_ERROR_RATE, out BLOCK_LEVEL);

                return true;
            }
            catch (Exception ex)
            {
                this.SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {

                try
                {
                    // IntermodulationPerformance matches both conditions, so both SGDevice and
                    // SGModDevice are shut down. For SGModDevice, ARB playback is also stopped.
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        SGDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGDevice.EnableRFOutput(false);
                    }
                    if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance ||
                     signalingrxTestType == SignalingRxTestType.C2IPerformance || (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance))
                    {
                        SGModDevice.SetAmplitude(sigGenTurnOffAmplitudeLevel);
                        SGModDevice.DMOD_EnableARB(false);
                        SGModDevice.EnableRFOutput(false);
                    }

                    // Disabling the VSG and resetting phyType and the modulation index mirror the
                    // CW blocking cleanup, so neither test leaves these fields changed.
                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);

                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                }
                catch (Exception ex)
                {
                    this.SetAndPrintExceptionError(out errorMessage, ex, QTMInfo.CurrentTestName);
                }
            }
        }
        #endregion Measure_LE_IntermodPerformance
    }
}
