/*
 * Runs two Bluetooth LE receiver tests on the shared BTTest_NonSignaling test class. The
 * fixed-interferer test programs the modulated signal generator as a GFSK interferer at a set
 * frequency and level, chosen as C2I or CW blocking. It runs the existing LE sensitivity search
 * with the interferer on, then derives a carrier-to-interference ratio. The waterfall test
 * configures the LE tester and DUT, then has PER_loopWatefall step the power from start toward
 * stop, recording PER at every step. It returns the arrays and the last passing level. Both tests
 * work through instance fields that other methods read, such as phyType, signalingrxTestType,
 * globalBERLoopSign and modulationIndexForRxTests, so these must be set before the helpers that
 * use them are called.
 */
using System;
using System.Collections.Generic;
using RALNOZA.TILib.SignalGenerator;
using QC.QMSLPhone;
using SELSATRO.CYNENIA.FMHCI;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.CTE.BT;
using RALNOZA.TILib.WCNTester;
using SELSATRO.CYNENIA.BT;
using System.IO;
using System.Diagnostics;


namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Class contains tests applicable for Bluetooth over-the-air test cases
    ///  nonsignaling
    /// </summary>
    public partial class BTTest_NonSignaling:BTTestSuiteCommon
    {
        /// <summary>
        /// RX fixed interferer test
        /// 
        /// Measure_LE_RxFixedInterferer
        /// </summary>
        /// <returns></returns>
        /// 

        [QTMTest(Description = "Measures LE Rx Sensitivity using a fixed interferer")]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", Description = "PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", DefaultValue = "", IOType = ParameterIOType.Output, UpperLimit = "30.8", LowerLimit = "0", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", Description = "Minimum fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "COARSE_NUM_PACKETS", Description = "Minimum coarse number of packets required for test", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_LEVEL", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", LowerLimit = "-70", UpperLimit = "-70", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", Description = "step size for PER fine search loop", DefaultValue = "0.5", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION_COARSE", Description = "step size for BER coarse search loop", DefaultValue = "2.0", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "PACKET_INTEGRITY", Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.TRUEFALSE)]
        [QTMParameter(ArgumentName = "DIRTY_TX", Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "C2I_MODE", Description = "Use C2I ARB as interferer", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "INTERFERER_LEVEL", Description = "Interferer signal level", UnitOfMeasure = "dBm", DefaultValue = "-98", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_FREQUENCY", Description = "Interferer frequency", UnitOfMeasure = "MHz", DefaultValue = "2440", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "INTERFERER_WAVEFORM_NAME", Description = "Interferer waveform name. If empty LE1M modulation is used for DATA_RATE = LE1M, otherwise LE2M is used", UnitOfMeasure = "NA", DefaultValue = "", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CARRIER_INTERFERER_RATIO", Description = "Interferen Level, based on test type, either Signal Generator Maximum Output Power Level or Carrier to Interference Rati", IOType = ParameterIOType.Output)]
        public bool Measure_LE_RxFixedInterferer(int RX_CHANNEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, 
           double SEARCH_POWER_START,
           double SEARCH_POWER_STOP,
           double POWER_RESOLUTION,
           double POWER_RESOLUTION_COARSE,
           bool PACKET_INTEGRITY,
           bool DIRTY_TX,
           LePhyTypeEnum DATA_RATE,
           ushort NUMBER_OF_PACKETS,
           ushort COARSE_NUM_PACKETS,
           double INTERFERER_LEVEL,
           double INTERFERER_FREQUENCY,
           string INTERFERER_WAVEFORM_NAME,
           bool C2I_MODE,
           bool USE_STABLE_MODULATION,
            out string errorMessage,
           out double PACKET_ERROR_RATE,
           out double RX_LEVEL,
           out double CARRIER_INTERFERER_RATIO,
           int PACKET_PAYLOAD_LENGTH = 37)
        {
            // Outputs start at -999 so that an early return, such as the missing-generator case
            // below, reports "not measured" rather than zero.
            errorMessage = "";
            this.phyType = DATA_RATE;

            PACKET_ERROR_RATE = -999;
            RX_LEVEL = -999;
            CARRIER_INTERFERER_RATIO = -999;

            // The interferer is always GFSK; an empty or null waveform name selects the Custom ARB
            // option, while any other name selects Waveform, and both fields feed
            // SetSGModulationType below.
            this.interferenceType = InterferenceType.GFSK;
            this.ARBFileName = INTERFERER_WAVEFORM_NAME;
            if (string.IsNullOrEmpty(ARBFileName))
            {
                btARBOptionType = BTARBOptionType.Custom;
            }
            else
            {
                btARBOptionType = BTARBOptionType.Waveform;
            }

            // Without a modulated generator there is no interferer to drive, so the test fails
            // before touching any hardware.
            if (BTTestSuiteCommon.SGModDevice == null)
            {
                SetAndPrintError(out errorMessage, "SG device is not initialized");
                return false;
            }

            //cannot load the waveform during BTSetEDR() function since we need to turn on/off RF which we don't want it to be
            //enabled right away
            SGModDevice.EnableRFOutput(false);
            // The programmed amplitude adds the calibrated path loss at the interferer frequency
            // to the requested level; for example, -98 dBm with a path loss of 3 gives -95 dBm at
            // the generator.
            SGModDevice.SetFrequency(INTERFERER_FREQUENCY, SGFrequencyUnits.MHz);
            SGModDevice.SetAmplitude(INTERFERER_LEVEL + QTAStationCalMgr.GetPathLoss(ModSGCalPathName, INTERFERER_FREQUENCY));

            // C2I mode and CW blocking differ only in the test type passed to SetSGModulationType;
            // the ratio output below is computed only for C2I.
            if (C2I_MODE)
            {
                signalingrxTestType = SignalingRxTestType.C2IPerformance;
            }
            else
            {
                signalingrxTestType = SignalingRxTestType.CWBlockingPerformance;
            }
            //modulation type is changed.
            this.SetSGModulationType(signalingrxTestType, interferenceType,btARBOptionType,phyType);

            // RF is switched on only after frequency, amplitude and modulation are all set, so the
            // interferer is present for the whole sensitivity search that follows.
            SGModDevice.EnableRFOutput(true);

            // The sensitivity search fills PER, RX_LEVEL and errorMessage, replacing the initial
            // values set above.
            bool returnValue = Measure_LE_RxSensitivity(RX_CHANNEL, SWITCHBOX_PATH,
               SEARCH_POWER_START,
               SEARCH_POWER_STOP,
               NUMBER_OF_PACKETS,
               COARSE_NUM_PACKETS,
               out PACKET_ERROR_RATE,
               out RX_LEVEL, 
               POWER_RESOLUTION,
               POWER_RESOLUTION_COARSE,
               PACKET_INTEGRITY,
               DIRTY_TX,
               DATA_RATE,
               USE_STABLE_MODULATION,
               out errorMessage, PACKET_PAYLOAD_LENGTH);
            //restore
            SGModDevice.EnableRFOutput(false);
            // RF output is turned off once the search returns, whether it passed or failed.
            if (C2I_MODE)
            {
                // The ratio is the found sensitivity level minus the interferer level; for
                // example, RX_LEVEL -90 dBm against an interferer at -98 dBm gives 8 dB.
                CARRIER_INTERFERER_RATIO = RX_LEVEL - INTERFERER_LEVEL;
            }
            else
            {
                // A value of -888 marks the ratio as not applicable for CW blocking, separate from
                // the -999 "not measured" value.
                CARRIER_INTERFERER_RATIO = -888;
            }
            // The pass/fail result is the sensitivity search's own result.
            return returnValue;
        }





        [QTMTest(Description = "Measure_LE_Rx_SensitivityWaterfall")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", Description = "RX channel (0-39),BLE channels (0=2402 MHZ, 39=2480MHz)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", Description = "Start Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", Description = "Stop Test RX power from VSG, if Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", Description = "Minimum fine number of packets required for test", DefaultValue = "2000", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", Description = "step size for PER fine search loop", DefaultValue = "1", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "PACKET_INTEGRITY", Description = "LE packet integrity is on or off,not valid if using waveforms", DefaultValue = "False", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.TRUEFALSE)]
        [QTMParameter(ArgumentName = "DIRTY_TX", Description = "Dirty mode,not valid if using waveforms", DefaultValue = "No", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "PACKET_PAYLOAD_LENGTH", Description = "LE Payload length extension", DefaultValue = "37", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DATA_RATE", Description = "PHY options", UnitOfMeasure = "", DefaultValue = "LE_1M_PHY", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter(ArgumentName = "USE_STABLE_MODULATION", Description = "Use stable modulation index", UnitOfMeasure = "", DefaultValue = "No", IOType = ParameterIOType.Input, DisplayHint = DisplayHints.YESNO)]
        [QTMParameter(ArgumentName = "POWER_LEVELS", Description = "List of Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", Description = "List of PER in percent, if packet integrity is on, the limit would be 50% to 65.4%", DefaultValue = "", IOType = ParameterIOType.Output, UpperLimit = "30.8", LowerLimit = "0", UnitOfMeasure = "%")]
        [QTMParameter(ArgumentName = "RX_LEVEL", Description = "Sensitivity Power Level", UnitOfMeasure = "dBm", LowerLimit = "-70", UpperLimit = "-70", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool Measure_LE_Rx_SensitivityWaterfall(int RX_CHANNEL, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
           double SEARCH_POWER_START,
           double SEARCH_POWER_STOP,
           ushort NUMBER_OF_PACKETS,
           double POWER_RESOLUTION,
           bool PACKET_INTEGRITY,
           bool DIRTY_TX,
           LePhyTypeEnum DATA_RATE,
           bool USE_STABLE_MODULATION,
           out string errorMessage,
           out double[] POWER_LEVELS,
           out double[] PACKET_ERROR_RATE,
           out double RX_LEVEL,
           int PACKET_PAYLOAD_LENGTH = 37)
        {
            // The local rxTestType is copied to the field while it still holds Sensitivity; the
            // reassignment further down changes only the local.
            errorMessage = "";
            RxTestType rxTestType = RxTestType.Sensitivity;

            phyType = DATA_RATE;

            // Empty arrays keep the outputs defined if an exception skips the copy at the end.
            PACKET_ERROR_RATE = new double[0];
            POWER_LEVELS = new double[0];
            RX_LEVEL = -999;
            this.rxTestType = rxTestType;

            // These flags hold what the tester reports it applied, and they stay false when no LE
            // tester is present; they, not the input booleans, drive packet scaling later.
            bool dirty_test = false;
            bool PER_test = false;

            int powerLevelSize = 0;
            int PERValueSize = 0;

            // The channel is doubled before use; for example, input 39 becomes 78, and that
            // doubled value is logged and passed to the sweep.
            RX_CHANNEL *= 2;

            try
            {
                // A switch path other than NONE also replaces the station calibration path name
                // with the enum's name.
                SetRFSwitchPath(SWITCHBOX_PATH);
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //VSG and BT settings
                if (BTTestBox_LE != null)
                {
                    // The cast relies on LePhyTypeEnum and the tester's phy option enum sharing
                    // underlying values.
                    BTTestBox_LE.SetLEPhyMode((RALNOZA.TILib.WCNTester.LePhyTypeOptions)phyType);
                }
                if (BTTestBox_LE != null)
                {
                    if (DIRTY_TX)
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(true, out dirty_test);
                    }
                    else
                    {
                        BTTestBox_LE.SetLEDirtyOrClean(false, out dirty_test);
                    }
                    if (PACKET_INTEGRITY)
                    {
                        BTTestBox_LE.SetPERIntegrity(true, out PER_test);
                    }
                    else
                    {
                        BTTestBox_LE.SetPERIntegrity(false, out PER_test);
                    }

                    BTTestBox_LE.SetLEStableModulation(USE_STABLE_MODULATION);
                    BTTestBox_LE.SetLEPayloadExtension(PACKET_PAYLOAD_LENGTH);
                    //Selects ARB file for current VSG, calibrates if it is not done already
                    BTTestBox_LE.VSGLoadWaveform("");
                }

                // The generator's RF is held off before the sweep starts.
                BTTestBox_LE.VSGEnableRF(false, 1);

                // Header for the per-step rows that PER_loopWatefall logs.
                QTALogMgr.Log(" ");
                QTALogMgr.Log(string.Format("RX Channel : {0}", RX_CHANNEL));
                QTALogMgr.Log(string.Format("Power\tPER%\t\tBad/Total\tResult"));
                QTALogMgr.Log(string.Format("---------\t------\t\t--------------\t---------"));

                // With packet integrity on, the count is halved here and the sweep multiplies it
                // by 2 again; for example, 2000 becomes 1000 and is reported as 2000.
                if (PER_test)
                {
                    NUMBER_OF_PACKETS /= 2;
                }

                // The stable modulation choice is stored as index 1 or 0 in a field that the
                // finally block resets to 0.
                this.modulationIndexForRxTests = USE_STABLE_MODULATION ? 1 : 0;
                // In dirty mode the count is raised to at least 20 and then divided by 20, and the
                // sweep multiplies it back by 20. For example, 2000 becomes 100 and is reported as
                // 2000, while 10 becomes 20, then 1, then 20. With integrity also on, 2000 becomes
                // 1000, then 50, reported as 1000.
                if (dirty_test)
                {
                    if (NUMBER_OF_PACKETS < 20)
                    {
                        QTALogMgr.Log(string.Format("Minimum Coarse Number of packets must be 20"));
                        NUMBER_OF_PACKETS = 20;
                    }
                    NUMBER_OF_PACKETS /= 20;
                }

                // A JTAG DUT receives the scaled packet count and payload length directly.
                if (dutInterface is BTDUT_JTAG)
                {
                    ((BTDUT_JTAG)dutInterface).SetNumPackets(NUMBER_OF_PACKETS);
                    ((BTDUT_JTAG)dutInterface).SetPayloadLength(PACKET_PAYLOAD_LENGTH);
                }

                ushort testEndPacketCount;
                // Any LE test already running on the DUT is ended before the sweep; the returned
                // packet count is not used.
                dutInterface.BT_LE_Test_End(out testEndPacketCount);

                // The direction follows from the bounds: start above stop means a downward
                // sensitivity sweep, and anything else, including equal start and stop, means a
                // MaxInput sweep.
                if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                {
                    rxTestType = RxTestType.Sensitivity;
                }
                else
                {
                    rxTestType = RxTestType.MaxInput;
                }

                if (rxTestType == RxTestType.Sensitivity)
                {//sensitivity
                    // A loop sign of 1 makes each step subtract the step size from the power, so
                    // the power falls; -1 makes it rise.
                    globalBERLoopSign = 1;
                    if (SEARCH_POWER_START < SEARCH_POWER_STOP)
                    {
                        throw new Exception(
                            "For sensitivity test, start power needs to be bigger than stop power.");
                    }
                }
                else if (rxTestType == RxTestType.MaxInput)
                {
                    globalBERLoopSign = -1;
                    if (SEARCH_POWER_START > SEARCH_POWER_STOP)
                    {
                        throw new Exception(
                            "For max input test, start power needs to be smaller than stop power.");
                    }
                }
                else
                {
                    throw new Exception("The receiver test type is not supported.");
                }



                // The sweep returns a tuple of the last passing level, the measured levels, and
                // the PER at each level, in sweep order.
                var result = PER_loopWatefall(
                    dirty_test,
                    PER_test,
                    rxTestType,
                    SEARCH_POWER_START,
                    SEARCH_POWER_STOP,
                    NUMBER_OF_PACKETS,
                    RX_CHANNEL,
                    POWER_RESOLUTION);

                // The lists are copied into the output arrays index by index, so POWER_LEVELS[i]
                // pairs with PACKET_ERROR_RATE[i].
                List<double> POWER_LEVEL = new List<double>(result.Item2);
                List<double> PERValue = new List<double>(result.Item3);

                PACKET_ERROR_RATE = new double[PERValue.Count];
                POWER_LEVELS = new double[POWER_LEVEL.Count];

                foreach (double powerI in PERValue)
                {
                    double PERii = powerI;
                    PACKET_ERROR_RATE[PERValueSize++] = PERii;
                }
                foreach (double powerI in POWER_LEVEL)
                {
                    double power = powerI;
                    POWER_LEVELS[powerLevelSize++] = power;
                }

                // RX_LEVEL is the last level whose PER was within the limit, or 0.0 if no step
                // passed.
                RX_LEVEL = result.Item1;               

                return true;
            }
            catch (Exception e)
            {
                // On any exception the test reports failure; the arrays stay empty unless the copy
                // above had already run.
                SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_Rx_SensitivityWaterfall()");
                return false;
            }
            finally
            {
                // Cleanup runs on both success and failure: VSG off, phyType back to LE_1M_PHY and
                // modulation index back to 0, with any VSG error text appended.
                try
                {
                    string vsgErrors = "";
                    TesterLEVsgEnable(out vsgErrors, false, 0);
                    this.phyType = LePhyTypeEnum.LE_1M_PHY;//to reset us back sice this is a static param
                    this.modulationIndexForRxTests = 0;
                    errorMessage += vsgErrors;
                }
                catch (Exception e)
                {
                    // An exception during cleanup replaces errorMessage rather than appending to
                    // it.
                    SetAndPrintExceptionError(out errorMessage, e, "Measure_LE_Rx_SensitivityWaterfall() in finally");
                }
            }
        }
        /// <summary>
        /// This private member function is used to 
        /// 1. Sweep the power level from the start power towards the stop power
        /// 2. Measure the PER value at each power level
        /// 3. Compare the PER value with the upper limit and record each power level with its PER value
        /// Returns the last passing power level with the recorded power levels and PER values
        /// </summary>
        private Tuple<double, List<double>, List<double>> PER_loopWatefall(
           bool isQTISCPIDirty, 
           bool isQTISCPIPER,
           RxTestType rxTestType,
           double startPower, 
           double stopPower,
           ushort numofPackets,
           int channel, double stepSize)
        {
            // The requested count is rescaled each step to the number of packets the tester
            // actually sends, for reporting and for GetPER.
            ushort actualNumOfPackets = numofPackets;
            var powerLevel = new List<double>();
            var PERLevel = new List<double>();
            double PER = -999;
            // The early-exit flag is cleared here and not otherwise changed in this loop.
            berLoopEarlyExit = false;
            // This holds the most recent passing power; it stays 0.0 if every step fails.
            double early_exit_level_PER = 0.0;
            double stop_power_level;

            // A second bound, offset from the start power by
            // deltaFromMaxStartPowerForSensitivitySearch, is added for sensitivity and subtracted
            // for MaxInput; the exit checks below test it alongside stopPower.
            if (rxTestType == RxTestType.Sensitivity)
            {
                stop_power_level = startPower + this.deltaFromMaxStartPowerForSensitivitySearch;
            }
            else if (rxTestType == RxTestType.MaxInput)
            {
                stop_power_level = startPower + (this.deltaFromMaxStartPowerForSensitivitySearch * -1);
            }
            else
            {
                throw new BTException("Invalid test type: " + rxTestType);
            }

            if (dutInterface is BTDUT_JTAG)
            {
                ((BTDUT_JTAG)dutInterface).SetNumPackets(numofPackets);
            }
            ushort bad_pkts = 0;
            // The pass limit is the configured upper limit of PACKET_ERROR_RATE, for example the
            // 30.8 declared in the test attributes.
            double upper_PER = QTMInfo.ParamUL("PACKET_ERROR_RATE");

            double power_level = startPower;
            double loopSign = globalBERLoopSign;
            // Each pass checks for a user abort, then sends the DUT its RX command before
            // configuring the tester for the current level, and then measures.
            while (true)
            {
                if (QTMInfo.CheckForAnyStopAbortMsg)
                {
                    throw new BTException("User aborted the test");
                }
                SendLE_RxCommand(channel);
                SetupTesterForRxSensitivityLE(channel, power_level, numofPackets);

                // Dirty mode scales by 20 and integrity by 2, undoing the division made by the
                // caller.
                if (isQTISCPIDirty)
                {
                    actualNumOfPackets = (ushort)(numofPackets * 20);
                }
                else if (isQTISCPIPER)
                {
                    // Dirty mode takes precedence when both modes are on, as the tester then
                    // plays the dirty waveform.
                    actualNumOfPackets = (ushort)(numofPackets * 2);
                }

                // GetPER fills PER and the bad packet count by reference for this step.
                GetPER(actualNumOfPackets, ref PER, ref bad_pkts);
                // A PER equal to the limit passes; for example, 30.8 against a limit of 30.8 is
                // Pass.
                string result = PER > upper_PER ? "Fail" : "Pass";
                // Each log row shows the level, PER, and good over total packets, where good is
                // the total minus the bad count.
                string logStr = String.Format("{0:0.00}\t{1:0.0000}\t\t{2:0}/{3:0}\t\t", power_level, PER, actualNumOfPackets - bad_pkts, actualNumOfPackets) + result;
                QTALogMgr.Log(logStr);
                // Every step is recorded and the sweep continues past failures; only passing steps
                // move the reported level.
                if (result == "Pass")
                {
                    powerLevel.Add(power_level);
                    PERLevel.Add(PER);
                    early_exit_level_PER = power_level;
                    power_level -= loopSign * stepSize;
                }
                else
                {
                    powerLevel.Add(power_level);
                    PERLevel.Add(PER);
                    power_level -= loopSign * stepSize;
                }

                // In a sensitivity sweep, the loop stops once the next level would fall below
                // stopPower. For example, start -70, stop -75 and step 1 measure -70 through -75
                // (six points) and stop at -76.
                if ( rxTestType == RxTestType.Sensitivity)
                {

                    if (power_level < stopPower)
                    {
                        return new Tuple<double, List<double>, List<double>>(early_exit_level_PER, powerLevel, PERLevel);
                    }
                    if (power_level > stop_power_level)
                    {
                        return new Tuple<double, List<double>, List<double>>(early_exit_level_PER, powerLevel, PERLevel);
                    }
                }
                // In a MaxInput sweep, the loop stops once the next level would rise above
                // stopPower. For example, equal start and stop give one measurement, as a go/no-go
                // check.
                if (rxTestType == RxTestType.MaxInput )
                {
                    if (power_level > stopPower)
                    {
                        return new Tuple<double, List<double>, List<double>>(early_exit_level_PER, powerLevel, PERLevel);
                    }
                    if (power_level < stop_power_level)
                    {
                        break;
                    }
                }

            }
            // Reached only through the MaxInput break; it returns the same tuple as the other
            // exits.
            return new Tuple<double, List<double>, List<double>>(early_exit_level_PER, powerLevel, PERLevel);
        }
    }
}
