/*
 * Runs five Bluetooth RF signaling tests on a test host: EDR in-band spurious emissions, EDR guard
 * time, EDR sync sequence and trailer bit errors, power control and EDR differential phase
 * encoding. Each method first sets its outputs to placeholder values, routes the RF switch box
 * and, unless the path is NONE, records the path name in the shared BTStationCalPathName. It
 * checks the packet type where needed, then hands the measurement to BTTestBox_Signaling with a
 * path loss from GetPathLoss for that path and TX_CHANNEL. Any exception is caught and turned into
 * errorMessage, and the method returns false.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.IO;
    using System.Diagnostics;
    using RALNOZA.TILib.WCNTester;

    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.CTE;
    using RALNOZA.CTE.BT;

    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        /// <summary>
        /// In-band spurious emission (ACP) test. It builds the channel list to report, runs the
        /// spectrum measurement and, for gated packets on a single channel, checks the -26 dB rule
        /// on the two channels next to the TX channel. It returns true when the measurement
        /// finishes and false with errorMessage set when any step throws.
        /// </summary>
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_SWEEPS", DisplayHint = DisplayHints.NORMAL, Description = "Number of sweeps (1-1000)", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ALLCHANNELS", DisplayHint = DisplayHints.CHECK, Description = "Measure single channel or all channels", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ACP", DisplayHint = DisplayHints.NORMAL, Description = "Array of power values", IOType = ParameterIOType.Output, DefaultValue = "", LowerLimit = "-99,-99,-99,-99,-99,-99,-99", UpperLimit = "-40,-20,0,12,0,-20,-40", NumberOfElements = 7, UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "ADJACENT_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "Channel index for plotting", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "PTX_MINUS26_PASSSPEC", DisplayHint = DisplayHints.NORMAL, Description = "PTX-26dB (f) < PTXref -26 dB for |M-N| = 1, only valid is all channel is not true and for gated measurements", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-13-C [EDR In-band Spurious Emissions]")]
        public bool EDRACP(Int32 TX_CHANNEL, Int32 RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
                            Int32 NUMBER_OF_SWEEPS, double DEFAULT_TX_POWER, bool ALLCHANNELS, out double[] ACP, out Int32[] ADJACENT_CHANNEL, out bool PTX_MINUS26_PASSSPEC, out string errorMessage)
        {
            errorMessage = "";
            // The gated flag is computed once and used three times: to choose the packet check, to
            // tell the measurement whether to gate, and to decide whether the -26 dB check
            // applies.
            bool isGated = IsGatedPacketType(PACKET_TYPE);
            PTX_MINUS26_PASSSPEC = false;
            if (ALLCHANNELS)
            {
                // The array sizes match the two modes: 79 entries, one per Bluetooth channel 0-78,
                // or 7 entries for TX_CHANNEL-3 through TX_CHANNEL+3. ACP is handed to the
                // measurement as an out argument, so the array used in the pass check comes from
                // that call.
                ACP = new double[79];
                ADJACENT_CHANNEL = new Int32[79];
            }
            else
            {
                ACP = new double[7];
                ADJACENT_CHANNEL = new Int32[7];
            }
            // Every step below, including the switch routing and packet checks, is inside the try,
            // so a bad packet type or hardware error ends in the catch and not in the caller.
            try
            {
                // set RF switch path
                SetRFSwitchPath(SWITCHBOX_PATH);

                // The enum name is compared as a string. With NONE, BTStationCalPathName keeps
                // whatever value it already had, so the path loss used depends on earlier calls or
                // earlier setup.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    // This must be set before the measurement call, because GetPathLoss reads
                    // BTStationCalPathName when the arguments for that call are evaluated.
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //Check packet type
                if (isGated)
                {
                    // Gated packets are checked as EDR types and others as GFSK types. A check
                    // that throws skips the measurement, and ACP keeps its zero-filled array.
                    CheckEDRPacketType(PACKET_TYPE);
                }
                else
                {
                    CheckGFSKPacketType(PACKET_TYPE);
                }

                if (ALLCHANNELS)
                {
                    // In all-channel mode the index array is just 0..78, so ADJACENT_CHANNEL[i] ==
                    // i lines up with ACP[i].
                    for (int i = 0; i < 79; ++i)
                    {
                        ADJACENT_CHANNEL[i] = i;
                    }
                }
                else
                {
                    //Signaling Script definition
                    ADJACENT_CHANNEL[0] = TX_CHANNEL - 3;
                    // The offsets are not clamped to the 0-78 range: TX_CHANNEL 0 gives -3, -2,
                    // -1, 0, 1, 2, 3, and TX_CHANNEL 78 gives 75 through 81. Index 3 is always the
                    // TX channel itself.
                    ADJACENT_CHANNEL[1] = TX_CHANNEL - 2;
                    ADJACENT_CHANNEL[2] = TX_CHANNEL - 1;
                    ADJACENT_CHANNEL[3] = TX_CHANNEL;
                    ADJACENT_CHANNEL[4] = TX_CHANNEL + 1;
                    ADJACENT_CHANNEL[5] = TX_CHANNEL + 2;
                    ADJACENT_CHANNEL[6] = TX_CHANNEL + 3;
                }

                // A single path loss, looked up at TX_CHANNEL, is passed for the whole sweep, even
                // when all 79 channels are measured.
                BTTestBox_Signaling.MeasureTXSpectrumACP(TX_CHANNEL, RX_CHANNEL, isGated, PACKET_TYPE, DEFAULT_TX_POWER,
                    NUMBER_OF_SWEEPS, ALLCHANNELS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out ACP);


                // The pass flag is only worked out when the seven-entry layout holds, so that
                // indices 2, 3 and 4 are TX-1, TX and TX+1.
                if (isGated && !ALLCHANNELS)
                {
                    // Both neighbours must be strictly below the in-channel power minus 26 dB.
                    // Example: ACP[3] = 4 dBm gives a limit of -22; ACP[2] = -30 and ACP[4] = -25
                    // pass, but ACP[4] = -22 fails because the comparison is strict.
                    if ((ACP[2] < ACP[3] - 26) && (ACP[4] < ACP[3] - 26))
                    {
                        PTX_MINUS26_PASSSPEC = true;
                    }
                }
                else
                {
                    // All-channel sweeps and non-gated packets never check the spec, so the flag
                    // reads false rather than not applicable.
                    PTX_MINUS26_PASSSPEC = false;
                }



                return true;
            }
            catch (Exception e)
            {
                // errorMessage is filled from the exception, tagged with the method name. The
                // false return is how the test framework sees the failure.
                SetAndPrintExceptionError(out errorMessage, e, "EDRACP()");
                return false;
            }
        }


        /// <summary>
        /// EDR guard time test. It rejects basic-rate DH packets, routes the switch, then asks the
        /// signaling box for the average guard time over NUMBER_OF_PACKETS packets, in loopback or
        /// TX mode as TEST_CONTROL selects.
        /// </summary>
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets should be 100", DefaultValue = "100", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "GUARD_TIME", DisplayHint = DisplayHints.NORMAL, Description = "AVG GUARD TIME", IOType = ParameterIOType.Output, UpperLimit = "5.40", LowerLimit = "4.60", UnitOfMeasure = "us")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP /TRM/CA/BV-15-C [EDR Guard Time]")]
        public bool EDRGuardTime(out string errorMessage, Int32 TX_CHANNEL, Int32 RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL,
                                 Int32 NUMBER_OF_PACKETS, double DEFAULT_TX_POWER, out double GUARD_TIME)
        {
            errorMessage = "";
            // -888 stays in GUARD_TIME when the test fails before the measurement sets it. It is
            // outside the 4.60-5.40 us limits, so a failed run never passes.
            GUARD_TIME = -888;

            try
            {
                //Check packet type
                if (PACKET_TYPE == BTPacketType.BT_DH1 || PACKET_TYPE == BTPacketType.BT_DH3 ||
                    PACKET_TYPE == BTPacketType.BT_DH5)
                {
                    // In this method the packet check runs before the switch is touched, so a
                    // rejected packet type leaves the RF routing and BTStationCalPathName as they
                    // were. The other tests route the switch first.
                    throw new WCNCustomException("BT packet type must be 2DH1, 2DH3, 2DH5, 3DH1, 3DH3 or 3DH5 to perform EDR Guard Time test.");
                }



                // set RF switch path
                SetRFSwitchPath(SWITCHBOX_PATH);

                // With NONE, the earlier path name is reused for the path loss lookup below.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The measurement sets GUARD_TIME through its out argument. Path loss is looked up
                // at TX_CHANNEL only, even though RX_CHANNEL is also passed.
                BTTestBox_Signaling.MeasureEDRGuardTime(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, TEST_CONTROL, DEFAULT_TX_POWER,
                                                    NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out GUARD_TIME);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "EDRGuardTime()");
                return false;
            }
        }


        /// <summary>
        /// EDR sync sequence and trailer test. After routing and an EDR packet check, it reports
        /// sync and trailer bit errors counted by the signaling box over NUMBER_OF_PACKETS packets
        /// in the chosen TESTMODE.
        /// </summary>
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/TRM/CA/BV-16-C [EDR Synchronization Sequence and Trailer]")]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets, default is 50 packet", DefaultValue = "50", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TESTMODE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Select one Test Mode from list Loopback or TX", DefaultValue = "Loopback", UnitOfMeasure = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SYNC_BIT_ERROR", DisplayHint = DisplayHints.NORMAL, Description = "Sync bit errors", IOType = ParameterIOType.Output, UpperLimit = "0", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "TRAILER_BIT_ERROR", DisplayHint = DisplayHints.NORMAL, Description = "Trailer bit errors", IOType = ParameterIOType.Output, UpperLimit = "1", LowerLimit = "0")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool EDRSynchronizationSequenceandTrailer(
             out string errorMessage,
            Int32 TX_CHANNEL,
            BTPacketType PACKET_TYPE,
            RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH,
            Int32 NUMBER_OF_PACKETS,
            BTTestType TESTMODE,
            double DEFAULT_TX_POWER,
            out double SYNC_BIT_ERROR,
            out double TRAILER_BIT_ERROR)
        {
            errorMessage = "";
            // -999 is left in both outputs on any failure before the measurement. It is outside
            // the 0-0 and 0-1 limits, so a failed run can't pass.
            SYNC_BIT_ERROR = -999;
            TRAILER_BIT_ERROR = -999;
            try
            {
                // set RF switch path
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //check packet type
                CheckEDRPacketType(PACKET_TYPE);

                // Both bit error counts come back through out arguments of this one call. No RX
                // channel is passed, and the path loss is taken at TX_CHANNEL.
                BTTestBox_Signaling.MeasureEDRsynchronizationsequenceandtrailer(
                    TX_CHANNEL,
                    PACKET_TYPE,
                    DEFAULT_TX_POWER,
                    NUMBER_OF_PACKETS,
                    GetPathLoss(BTStationCalPathName, TX_CHANNEL),
                    TESTMODE,
                    out SYNC_BIT_ERROR,
                    out TRAILER_BIT_ERROR);

                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "EDRSynchronizationSequenceandTrailer()");
                return false;
            }
        }

        /// <summary>
        /// Power control test. The signaling box steps the DUT power and returns the results in a
        /// PowerControlResults. This method then unpacks the max and min power, the max and min
        /// step size, the dynamic range and the list of measured power levels into separate
        /// outputs. HOPPING and TEST_CONTROL are passed straight through to the measurement.
        /// </summary>
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MAX_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Max power", IOType = ParameterIOType.Output, UpperLimit = "15", LowerLimit = "4", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "MIN_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Min power", IOType = ParameterIOType.Output, UpperLimit = "15", LowerLimit = "-70", UnitOfMeasure = "dBm")]
        [QTMParameter(ArgumentName = "DELTA_POWER_OUTPUT", DisplayHint = DisplayHints.NORMAL, Description = "Dynamic range = MaxPower - Min Power", IOType = ParameterIOType.Output, UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "MAX_STEP", DisplayHint = DisplayHints.NORMAL, Description = "Max Step", IOType = ParameterIOType.Output, UpperLimit = "8", LowerLimit = "2", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "POWER_LEVELS", DisplayHint = DisplayHints.NORMAL, Description = "Array of power steps", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "POWER_LEVEL_INDEX", DisplayHint = DisplayHints.NORMAL, Description = "Array of index for power steps", IOType = ParameterIOType.Output, DefaultValue = "")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "TP/TRM/CA/BV-03-C [Power Control]")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MIN_STEP", DisplayHint = DisplayHints.NORMAL, Description = "Min Step", IOType = ParameterIOType.Output, UpperLimit = "8", LowerLimit = "2", UnitOfMeasure = "dB")]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        public bool PowerControl(Int32 TX_CHANNEL, Int32 RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL,
                                Int32 NUMBER_OF_PACKETS, bool HOPPING, double DEFAULT_TX_POWER, out double MAX_POWER_OUTPUT, out double MIN_POWER_OUTPUT,
                                out double MAX_STEP, out double MIN_STEP, out double[] POWER_LEVELS, out Int32[] POWER_LEVEL_INDEX, out double DELTA_POWER_OUTPUT, out string errorMessage)
        {
            errorMessage = "";
            MAX_POWER_OUTPUT = -999;
            MIN_POWER_OUTPUT = -999;
            MIN_STEP = -999;
            MAX_STEP = -999;
            // On failure the array outputs stay null, while the scalar outputs hold -999.
            POWER_LEVELS = null;
            POWER_LEVEL_INDEX = null;
            DELTA_POWER_OUTPUT = -999;
            // This instance is only a placeholder. It is passed as an out argument below, so the
            // measurement call supplies the object whose fields are read.
            PowerControlResults powerControl = new PowerControlResults();       //Get results from case PowerControl

            try
            {
                // set RF switch path
                SetRFSwitchPath(SWITCHBOX_PATH);

                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // The path loss is taken once at TX_CHANNEL and applies to the whole run, whether
                // or not HOPPING is set.
                BTTestBox_Signaling.MeasurePowerControl(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, TEST_CONTROL,
                                                        HOPPING, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out powerControl);

                // These scalar copies run only after the measurement returns. If it throws, they
                // keep -999.
                MAX_POWER_OUTPUT = powerControl.maxPower;
                MIN_POWER_OUTPUT = powerControl.minPower;
                MAX_STEP = powerControl.maxStep;
                MIN_STEP = powerControl.minStep;
                DELTA_POWER_OUTPUT = powerControl.dynamicRange;
                // Both arrays are sized from the same powerSteps count, so POWER_LEVELS[i] and
                // POWER_LEVEL_INDEX[i] stay paired. A run with no steps gives two empty arrays,
                // not null.
                POWER_LEVELS = new double[powerControl.powerSteps.Count];
                POWER_LEVEL_INDEX = new Int32[powerControl.powerSteps.Count];
                powerControl.powerSteps.CopyTo(POWER_LEVELS);

                // The index array is just 0..n-1, for plotting against the levels. Four measured
                // steps give 0, 1, 2, 3.
                for (int i = 0; i < powerControl.powerSteps.Count; ++i)
                {
                    POWER_LEVEL_INDEX[i] = i;
                }
                return true;
            }
            catch (Exception e)
            {
                SetAndPrintExceptionError(out errorMessage, e, "PowerControl()");
                return false;
            }
        }


        /// <summary>
        /// EDR differential phase encoding test. After routing and an EDR packet check, it reports
        /// the percentage of packets received with no bit errors, which must be between 99 and 100.
        /// </summary>
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/TRM/CA/BV-12-C [EDR Differential Phase Encoding]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "20", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ZERO_ERROR_PACKET_RATE", DisplayHint = DisplayHints.NORMAL, Description = "Packets with 0 bit errors in percent", IOType = ParameterIOType.Output, UpperLimit = "100", LowerLimit = "99")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool EDRDifferentialPhaseEncoding(out string errorMessage, Int32 TX_CHANNEL, BTPacketType PACKET_TYPE,
                                                 RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, Int32 NUMBER_OF_PACKETS, double DEFAULT_TX_POWER,
                                                 out double ZERO_ERROR_PACKET_RATE)
        {
            errorMessage = "";
            // -999 stays in ZERO_ERROR_PACKET_RATE when routing, the packet check or the
            // measurement throws, so it fails the 99-100 limits.
            ZERO_ERROR_PACKET_RATE = -999;
            try
            {
                // set RF switch path
                SetRFSwitchPath(SWITCHBOX_PATH);

                // As in the other tests, NONE keeps the earlier calibration path name for the path
                // loss lookup.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //Check packet
                CheckEDRPacketType(PACKET_TYPE);

                // The rate is written directly into the out argument by the signaling box.
                // NUMBER_OF_PACKETS sets how many packets or bursts the percentage is based on.
                BTTestBox_Signaling.MeasureEDRPhaseEncoding(TX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out ZERO_ERROR_PACKET_RATE);
                return true;
            }
            catch (Exception e)
            {
                // The method name is passed so that the logged error can be traced to this test.
                SetAndPrintExceptionError(out errorMessage, e, "EDRDifferentialPhaseEncoding()");
                return false;
            }
        }
    }
}
