/*
 * Runs the Bluetooth LE carrier-to-interference receiver test. The tester sends a burst at a
 * wanted level while a signal-generator interferer is on, and the DUT's received-packet count
 * gives a packet error rate. Measure_LE_C2IPerformance stores the PHY, waveform name and
 * modulation index in shared fields, routes the RF switch and calls ComputeLEInterferenceResults,
 * then in its finally block turns the sources off and restores those fields.
 * ComputeLEInterferenceResults either measures one fixed interferer level (start equal to stop),
 * split into 10000-packet bursts for large counts, or runs a coarse then fine search through
 * LE_BER_loop. SendLE_RxCommand picks the DUT receive command from the shared PHY field, so that
 * field must be set before it runs.
 */
#region Using namespace declaration

using System;
using RALNOZA.CTE.BT;
using RALNOZA.TestResource;
using RALNOZA.TILib.WCNTester;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib;
using System.Linq;
using System.IO;

#endregion

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTTest_NonSignaling : BTTestSuiteCommon
    {
        #region Test Methods - Channel Selectivity

        #region LE Interference Test Methods

        /// <summary>
        /// Modulation index passed to the DUT receive command for PHYs other than 1M; it also
        /// decides whether the tester uses stable modulation. It is 1 when USE_STABLE_MODULATION is
        /// set and 0 otherwise, and is reset to 0 in the test's finally block.
        /// </summary>
        private int modulationIndexForRxTests = 0;


        /// <summary>
        /// Test entry point: maps the inputs onto shared fields, runs the measurement and returns
        /// true once a result is produced. Any exception becomes errorMessage and a false return.
        /// The cleanup in finally runs on both paths.
        /// </summary>
        [QTMTest(Description =
            "TP/RCV-LE/CA/BV-03-C [C/I and Receiver Selectivity Performance at 1 Ms/s]\r\n" +
            "TP/RCV-LE/CA/BV-09-C [C/I and Receiver Selectivity Performance at 2 Ms/s]\r\n" +
            "TP/RCV-LE/CA/BV-15-C [C/I and Receiver Selectivity Performance at 1 Ms/s, Stable Modulation Index]\r\n" +
            "TP/RCV-LE/CA/BV-21-C [C/I and Receiver Selectivity Performance at 2 Ms/s, Stable Modulation Index]\r\n" +
            "TP/RCV-LE/CA/BV-28-C [C/I and Receiver Selectivity Performance, LE Coded (S=2)]\r\n" +
            "TP/RCV-LE/CA/BV-29-C [C/I and Receiver Selectivity Performance, LE Coded (S=8)]\r\n" +
            "TP/RCV-LE/CA/BV-34-C [C/I and Receiver Selectivity Performance, LE Coded (S=2), Stable Modulation Index]\r\n" +
            "TP/RCV-LE/CA/BV-35-C [C/I and Receiver Selectivity Performance, LE Coded (S=8), Stable Modulation Index]")]
        [QTMParameter(ArgumentName = "DATA_RATE", DisplayHint = DisplayHints.ENUM_LIST, Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, DefaultValue = "0",
            Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", DisplayHint = DisplayHints.ONOFF, DefaultValue = "No", Description = "Dirty mode", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, DefaultValue = "NONE", Description = "RF Switch Path Type", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", DisplayHint = DisplayHints.NORMAL, DefaultValue = "-70", UnitOfMeasure = "dBm", Description = "Test RX power from Tester", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_FREQUENCY", DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "MHz", Description = "ARB Signal Generator Frequency", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_START", DisplayHint = DisplayHints.NORMAL, DefaultValue = "-70", UnitOfMeasure = "dBm", Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, UnitOfMeasure = "%", Description = "FER %", UpperLimit = "30", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, DefaultValue = "", Description = "error message from test")]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", DisplayHint = DisplayHints.ONOFF, UnitOfMeasure = "", DefaultValue = "No", Description = "Use stable modulation index", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "CARRIER_INTERFERER_RATIO", IOType = ParameterIOType.Output, DisplayHint = DisplayHints.NORMAL, Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati")]
        [QTMParameter(ArgumentName = "INTERFERER_POWER_STOP", DisplayHint = DisplayHints.NORMAL, DefaultValue = "-70", UnitOfMeasure = "dBm", Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_WAVEFORM_NAME", DisplayHint = DisplayHints.FILE, Description = "ARB file to play as interferer", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", DefaultValue = "2.0", UnitOfMeasure = "dB", Description = "step size for BER coarse search loop")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", DefaultValue = "0.5", UnitOfMeasure = "dB", Description = "step size for BER fine search loop")]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", DisplayHint = DisplayHints.NORMAL, DefaultValue = "50", Description = "Minimum coarse number of packets required for test", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, DefaultValue = "500", Description = "Minimum fine number of packets required for test,if more than 10000 packets are used please use in multiples of 10000 packets", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", DisplayHint = DisplayHints.NORMAL, DefaultValue = "37", Description = "LE Payload length extension", IOType = ParameterIOType.Input)]
        public bool Measure_LE_C2IPerformance(
        int RX_CHANNEL,
        bool DIRTY_TX,
        double RX_LEVEL,
        BTPathType SWITCHBOX_PATH,
        double INTERFERER_FREQUENCY,
        double INTERFERER_POWER_START,
        double INTERFERER_POWER_STOP,
        string INTERFERER_WAVEFORM_NAME,
        double POWER_RESOLUTION,
        double POWER_RESOLUTION_COARSE,
        int COARSE_NUM_PACKETS,
        int NUMBER_OF_PACKETS,
        int PACKET_PAYLOAD_LENGTH,
        LePhyTypeEnum DATA_RATE,
        bool USE_STABLE_MODULATION,
        out double PACKET_ERROR_RATE,
        out double CARRIER_INTERFERER_RATIO,
        out string errorMessage)
    {
            errorMessage = "";
            // phyType is a shared field: SendLE_RxCommand and SetSGModulationType read it rather
            // than the DATA_RATE argument, so it must be set before the measurement starts.
            phyType = DATA_RATE;
            ARBFileName = INTERFERER_WAVEFORM_NAME;
            double idealPowersensorBW = 0.0;
            signalingrxTestType = SignalingRxTestType.C2IPerformance;
            // Custom is the default interferer source; a non-empty waveform name switches it to
            // Waveform just below, and the choice is handed on to SetSGModulationType.
            btARBOptionType = BTARBOptionType.Custom;
            modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;

            string interferenceTypeString = "";
            if (!String.IsNullOrEmpty(ARBFileName))
            {
                btARBOptionType = BTARBOptionType.Waveform;
            }

            // -999 marks outputs that no measurement has set yet; ComputeLEInterferenceResults
            // writes the real values.
            PACKET_ERROR_RATE = -999d;
            CARRIER_INTERFERER_RATIO = -999d;
            // Converts the BLE channel index to the 1 MHz offset from 2402 MHz used by VSGSet, the
            // path-loss lookup and the DUT receive command. For example, channel 0 gives offset 0
            // (2402 MHz) and channel 39 gives 78 (2480 MHz).
            int convertedRXChannel = RX_CHANNEL * 2;

            try
            {
                // The switch is set before measuring so the path-loss lookups match the routed
                // path; with NONE, the previously stored BTStationCalPathName stays in use.
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // idealPowersensorBW (0.0) fills the CW interferer frequency slot, which only the
                // CW blocking and intermodulation types read. interferenceTypeString is passed as
                // the tester waveform key.
                ComputeLEInterferenceResults(signalingrxTestType, btARBOptionType, phyType, ARBFileName, convertedRXChannel, INTERFERER_POWER_START, INTERFERER_POWER_STOP, POWER_RESOLUTION, POWER_RESOLUTION_COARSE, PACKET_PAYLOAD_LENGTH, interferenceTypeString, INTERFERER_FREQUENCY, idealPowersensorBW, DIRTY_TX, RX_LEVEL, COARSE_NUM_PACKETS, NUMBER_OF_PACKETS, out PACKET_ERROR_RATE, out CARRIER_INTERFERER_RATIO);
                return true;
            }
            catch (Exception e)
            {
                // The exception text goes to errorMessage; the outputs keep whatever
                // ComputeLEInterferenceResults last assigned, -999 if it got no further.
                SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                return false;
            }
            finally
            {
                // Cleanup runs after success or failure so no source is left on for the next test.
                // An exception here only replaces errorMessage; the true or false already chosen
                // is still returned.
                try
                {
                    // Because signalingrxTestType is set to C2IPerformance above, the
                    // modulated-generator block is the one that switches off here. These type
                    // checks mirror the per-type cleanup in ComputeLEInterferenceResults.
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
                    // The tester burst is stopped after both generators are off.
                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);

                    // Restores the shared defaults so the next test on this instance starts from
                    // the 1M PHY and modulation index 0, whatever this run chose.
                    phyType = LePhyTypeEnum.LE_1M_PHY;
                    modulationIndexForRxTests = 0;
                }
                catch (Exception e)
                {
                    SetAndPrintExceptionError(out errorMessage, e, QTMInfo.CurrentTestName);
                }
            }
    }

        /// <summary>
        /// Configures the tester and DUT, then either measures PER at one interferer level or
        /// searches a level range. PACKET_ERROR_RATE returns the PER; InterferenLevel returns the
        /// interferer power for blocking and intermodulation types, or RX_LEVEL minus the
        /// interferer power for C2I. RX_CHANNEL must already be the doubled offset. Returns true
        /// when a result is produced and false when the search does not pass; a sweep with too many
        /// packets throws.
        /// </summary>
        protected bool ComputeLEInterferenceResults(SignalingRxTestType signalingrxTestType, BTARBOptionType btARBOptionType, LePhyTypeEnum PACKET_TYPE, string ARBFileName, int RX_CHANNEL, double INTERFERER_POWER_MIN, double INTERFERER_POWER_MAX, double POWER_RESOLUTION, double POWER_RESOLUTION_COARSE, int PACKET_PAYLOAD_LENGTH, string WAVEFORM_KEY, double INTERFERER_FREQUENCY, double CW_INTERFERER_FREQUENCY, bool DIRTY_TX, double RX_LEVEL, int COARSE_NUM_PACKETS, int NUMBER_OF_PACKETS, out double PACKET_ERROR_RATE, out double InterferenLevel)
        {
            PACKET_ERROR_RATE = -999d;
            InterferenLevel = -999d;
            bool DIRTY_TX_ISON = false;// because SetLEDirtyOrClean is giving bool as output
            // Each listed type sets the shared interferenceType to GFSK and globalBERLoopSign to
            // -1 before SetSGModulationType and LE_BER_loop run. Any other type leaves both fields
            // as they were.
            switch (signalingrxTestType)
            {
                case SignalingRxTestType.CWBlockingPerformance: interferenceType = InterferenceType.GFSK; globalBERLoopSign = -1; break;
                case SignalingRxTestType.ModBlockingPerformance: globalBERLoopSign = -1; interferenceType = InterferenceType.GFSK; break;
                case SignalingRxTestType.C2IPerformance: globalBERLoopSign = -1; interferenceType = InterferenceType.GFSK; break;
                case SignalingRxTestType.IntermodulationPerformance: interferenceType = InterferenceType.GFSK; globalBERLoopSign = -1; break;

            }
            // Pass/Fail threshold is the value QTMInfo.ParamUL returns for the PACKET_ERROR_RATE
            // output; a PER strictly above it is logged as Fail.
            double FER_THRESHOLD = RALNOZA.QTMDotNetKernelInterface.QTMInfo.ParamUL("PACKET_ERROR_RATE");
            QTALogMgr.Log(" ");
            QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));
            if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
            {
                QTALogMgr.Log(string.Format("CW SG Frequency : {0} MHz", CW_INTERFERER_FREQUENCY));
            }
            if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
            {
                QTALogMgr.Log(string.Format("Mod SG Frequency : {0} MHz", INTERFERER_FREQUENCY));
            }
            QTALogMgr.Log(string.Format("Power\tReceived/Sent\t\tPER%\tresult", new object[] { }));
            QTALogMgr.Log(string.Format("---------\t---------------\t\t------", new object[] { }));
            if (BTTestBox_LE != null)
            {
                // PHY mode, clean transmit and payload length are all set on the tester before the
                // wanted signal level is programmed.
                BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)PACKET_TYPE);
            }
            BTTestBox_LE.SetLEDirtyOrClean(false, out DIRTY_TX_ISON);
            BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);

            // Tester stable modulation follows modulationIndexForRxTests: index 1 turns it on and
            // 0 turns it off.
            bool OLD_DIRTY_TX = (modulationIndexForRxTests == 0) ? false : true;
            BTTestBox_LE.SetLEStableModulation(OLD_DIRTY_TX);
            BTTestBox_LE.VSGLoadWaveform(WAVEFORM_KEY);
            // The wanted level is referenced to the DUT port: the requested RX_LEVEL plus the
            // calibrated loss of BTStationCalPathName at this channel offset. For example, -70 dBm
            // with 3 dB of loss programs -67 dBm.
            BTTestBox_LE.VSGSet(2402 + RX_CHANNEL, RX_LEVEL + GetPathLoss(BTStationCalPathName, RX_CHANNEL));
            // Equal start and stop powers mean a single go/no-go point with no search.
            if (INTERFERER_POWER_MIN == INTERFERER_POWER_MAX)
            {
                // Below 10000 packets, one burst covers the whole count.
                if (NUMBER_OF_PACKETS < 10000)
                {
                    // The DUT is put into receive before any RF is turned on, so it counts the
                    // whole burst.
                    SendLE_RxCommand(RX_CHANNEL);
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        SGDevice.SetFrequency(CW_INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
                        // Requested interferer power plus the CW path loss at its frequency, so
                        // the level is referenced to the DUT.
                        SGDevice.SetAmplitude(INTERFERER_POWER_MIN + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, CW_INTERFERER_FREQUENCY));
                        // A failure to disable modulation is ignored so the CW source still turns
                        // on.
                        try { SGDevice.EnableModulation(false); }
                        catch (Exception) { }
                        SGDevice.EnableRFOutput(true);
                    }
                    if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        SGModDevice.SetFrequency(INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
                        // Requested power plus the loss of the modulated-generator path at the
                        // interferer frequency. SetSGModulationType then applies the modulation or
                        // waveform chosen from btARBOptionType and phyType.
                        SGModDevice.SetAmplitude(INTERFERER_POWER_MIN + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, INTERFERER_FREQUENCY));
                        SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);
                        SGModDevice.EnableRFOutput(true);
                    }

                    // Starts a burst of NUMBER_OF_PACKETS at the wanted level; the interferer is
                    // already on.
                    BTTestBox_LE.VSGEnableRF(true, NUMBER_OF_PACKETS);
                    // Waits for the tester to finish sending before the DUT is asked for its
                    // received count.
                    BTTestBox_LE.VSGSentDone();
                    ushort totalPacketsReceived = 0;
                    dutInterface.BT_LE_Test_End(out totalPacketsReceived);
                    // PER in percent from the sent and received counts. For example, 500 sent and
                    // 480 received gives (500-480)/500*100 = 4.
                    PACKET_ERROR_RATE = ((((double)(NUMBER_OF_PACKETS - totalPacketsReceived)) / NUMBER_OF_PACKETS) * 100);
                    string result = (PACKET_ERROR_RATE > FER_THRESHOLD) ? "Fail" : "Pass";
                    // Interferers are switched off right after the count, before logging and
                    // result reporting.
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

                    // Logs power, received/sent, PER and Pass/Fail in the columns of the header
                    // written above.
                    QTALogMgr.Log(string.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", INTERFERER_POWER_MIN, totalPacketsReceived, NUMBER_OF_PACKETS, PACKET_ERROR_RATE) + result);

                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                        // For C2I the result is the wanted-to-interferer ratio in dB. For example,
                        // RX_LEVEL -70 with the interferer at -80 gives 10.
                        InterferenLevel = (RX_LEVEL - INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    // Tester output is turned off before returning; the caller's finally block
                    // turns it off again.
                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);
                    return true;
                }
                else
                {
                    // if NUMBER_OF_PACKETS >= 10,000, run this loop
                    int testRepetitionCount = NUMBER_OF_PACKETS / 10000;
                    // The burst count above comes from integer division, so 25000 packets gives 2
                    // bursts of 10000 and the remaining 5000 are not sent. PACKET_ERROR_RATE
                    // starts at 0 as the sum of burst PERs.
                    PACKET_ERROR_RATE = 0;
                    for (int iCount = 0; iCount < testRepetitionCount; ++iCount)
                    {
                        // Each burst is fixed at 10000 packets, which also fixes the per-burst PER
                        // divisor and the logged running total.
                        NUMBER_OF_PACKETS = 10000;
                        SendLE_RxCommand(RX_CHANNEL);
                        // As in the single-burst branch above, the interferer is set up and
                        // enabled before the tester burst starts, so every packet meets it.
                        if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                        {
                            SGDevice.SetFrequency(CW_INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
                            SGDevice.SetAmplitude(INTERFERER_POWER_MIN + QTAStationCalMgr.GetPathLoss(CWSGCalPathName, CW_INTERFERER_FREQUENCY));
                            try { SGDevice.EnableModulation(false); }
                            catch (Exception) { }
                            SGDevice.EnableRFOutput(true);
                        }
                        if (signalingrxTestType == SignalingRxTestType.C2IPerformance || signalingrxTestType == SignalingRxTestType.IntermodulationPerformance || signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                        {
                            SGModDevice.SetFrequency(INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
                            SGModDevice.SetAmplitude(INTERFERER_POWER_MIN + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, INTERFERER_FREQUENCY));
                            SetSGModulationType(signalingrxTestType, interferenceType, btARBOptionType, phyType);
                            SGModDevice.EnableRFOutput(true);
                        }

                        BTTestBox_LE.VSGEnableRF(true, NUMBER_OF_PACKETS);
                        BTTestBox_LE.VSGSentDone();
                        ushort totalPacketsReceived = 0;
                        dutInterface.BT_LE_Test_End(out totalPacketsReceived);

                        // Per-burst PER, computed as in the single-burst case and judged against
                        // the same threshold.
                        double subPER = ((((double)(NUMBER_OF_PACKETS - totalPacketsReceived)) / NUMBER_OF_PACKETS) * 100);
                        string subResult = (subPER > FER_THRESHOLD) ? "Fail" : "Pass";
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
                        // Running total of packets sent, for example 20000 after the second burst.
                        QTALogMgr.Log(string.Format("Total packets: {0} : ", (NUMBER_OF_PACKETS * (iCount + 1))));
                        QTALogMgr.Log(string.Format("{0:0.00}\t{1:0}/{2:0}\t\t\t{3:0.00}\t", INTERFERER_POWER_MIN, totalPacketsReceived, NUMBER_OF_PACKETS, subPER) + subResult);
                        PACKET_ERROR_RATE = PACKET_ERROR_RATE + subPER;
                    }
                    // The final PER is the plain mean of the burst PERs, so 2% and 4% give 3%.
                    // Each burst has equal weight because each has 10000 packets.
                    PACKET_ERROR_RATE = (PACKET_ERROR_RATE) / testRepetitionCount;
                    PACKET_ERROR_RATE = Math.Round(PACKET_ERROR_RATE, 5);
                    QTALogMgr.Log(string.Format("\nPower : {0:0.00}\t FER% : {1:0.00}\t", INTERFERER_POWER_MIN, PACKET_ERROR_RATE));

                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                        InterferenLevel = (RX_LEVEL - INTERFERER_POWER_MIN);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = (INTERFERER_POWER_MIN);
                    }
                    // As in the single-burst branch, the tester output is turned off before
                    // returning.
                    BTTestBox_LE.VSGEnableRF(false, NUMBER_OF_PACKETS);
                    return true;
                }
            }
            else if (NUMBER_OF_PACKETS > 10000 || COARSE_NUM_PACKETS > 10000)
            {
                throw new WCNCustomException("Packets greater than 10000 is only supported in GoNoGo mode (Make StartPower = StopPower)");
            }
            else
            {
                // -999 leaves a frequency unset for types that don't use it. Intermodulation also
                // needs the CW frequency as a second interferer.
                double intereferenceSignalFrequency = -999d;
                double intereferenceSignalFrequencyB = -999d;
                if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                {
                    intereferenceSignalFrequency = CW_INTERFERER_FREQUENCY;
                }
                else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                {
                    intereferenceSignalFrequency = INTERFERER_FREQUENCY;
                }
                else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                {
                    intereferenceSignalFrequency = INTERFERER_FREQUENCY;
                }
                else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                {
                    intereferenceSignalFrequency = INTERFERER_FREQUENCY;
                    intereferenceSignalFrequencyB = CW_INTERFERER_FREQUENCY;
                }
                // if user choose Coarse step size equal to Fine step size, then run fine run only and use the same Packets count input for fine run
                if (POWER_RESOLUTION == POWER_RESOLUTION_COARSE)
                {
                    COARSE_NUM_PACKETS = NUMBER_OF_PACKETS;
                }
                // Coarse run
                BER_SearchResults bER_SearchResults = LE_BER_loop(intereferenceSignalFrequency, intereferenceSignalFrequencyB, RX_LEVEL, INTERFERER_POWER_MIN, INTERFERER_POWER_MAX, COARSE_NUM_PACKETS, POWER_RESOLUTION_COARSE, RX_CHANNEL, FER_THRESHOLD, WAVEFORM_KEY);
                // The fine search runs only when the steps differ, the coarse search passed and
                // its goodPower is below the stop power. It restarts at that goodPower with the
                // fine step and NUMBER_OF_PACKETS; for example, a coarse goodPower of -60 with a
                // stop of -50 is refined from -60 to -50 in 0.5 dB steps.
                if (POWER_RESOLUTION != POWER_RESOLUTION_COARSE && bER_SearchResults.pass == true && bER_SearchResults.goodPower < INTERFERER_POWER_MAX)
                {
                    bER_SearchResults = LE_BER_loop(intereferenceSignalFrequency, intereferenceSignalFrequencyB, RX_LEVEL, bER_SearchResults.goodPower, INTERFERER_POWER_MAX, NUMBER_OF_PACKETS, POWER_RESOLUTION, RX_CHANNEL, FER_THRESHOLD, WAVEFORM_KEY);
                }

                if (bER_SearchResults.pass)
                {
                    // Only a passing search reports its level. For C2I, goodPower is converted to
                    // RX_LEVEL minus goodPower, as in the fixed-level branch.
                    PACKET_ERROR_RATE = Math.Round(bER_SearchResults.measuredFER, 5);
                    if (signalingrxTestType == SignalingRxTestType.CWBlockingPerformance)
                    {
                        InterferenLevel = (bER_SearchResults.goodPower);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.ModBlockingPerformance)
                    {
                        InterferenLevel = (bER_SearchResults.goodPower);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.C2IPerformance)
                    {
                        InterferenLevel = (RX_LEVEL - bER_SearchResults.goodPower);
                    }
                    else if (signalingrxTestType == SignalingRxTestType.IntermodulationPerformance)
                    {
                        InterferenLevel = (bER_SearchResults.goodPower);
                    }
                    return true;
                }
                else
                {
                    // berLoopEarlyExit is a shared flag. When it is set, the failing result still
                    // reports measuredFER and the raw goodPower, and the flag is cleared so a
                    // later call starts clear; otherwise the outputs stay at -999.
                    if (berLoopEarlyExit)
                    {
                        PACKET_ERROR_RATE = Math.Round(bER_SearchResults.measuredFER, 5);
                        InterferenLevel = (bER_SearchResults.goodPower);
                        berLoopEarlyExit = false;
                        return false;
                    }
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends the DUT receive command for the shared phyType. LE_1M_PHY uses the basic command.
        /// PHYs at or after LE_2M_PHY in the enum use the QHS production command with a PN9 payload
        /// and the modulation index. Any other PHY uses the enhanced command with the modulation
        /// index.
        /// </summary>
        private void SendLE_RxCommand(int RxChannel)
        {
            if (phyType == LePhyTypeEnum.LE_1M_PHY)
            {
                dutInterface.BT_LE_RX_Command(RxChannel);
            }
            else if (phyType >= LePhyTypeEnum.LE_2M_PHY)
            {
                dutInterface.BT_QHS_PROD_TEST_RX_Command(RxChannel, phyType, modulationIndexForRxTests, BT_LE_TransmittPatternPayload.PN_9, 0, 0, 0);
            }
            else
            {
                dutInterface.BT_LE_ENHANCED_RX_Command(RxChannel, phyType, modulationIndexForRxTests);
            }
        }
        #endregion LE Interference Test Methods
        #endregion Test Methods - Channel Selectivity
    }
}
