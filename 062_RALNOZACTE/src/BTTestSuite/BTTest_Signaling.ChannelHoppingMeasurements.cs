/*
 * Exposes five Bluetooth RF measurements as test entry points of a partial test-suite class, and
 * each follows the same sequence. It assigns its out values first, routes the RF switch, copies a
 * non-NONE switch path name into BTStationCalPathName, and validates the packet type. It then
 * hands the work to BTTestBox_Signaling, passing a path loss that GetPathLoss looks up from that
 * name and the TX channel. BTTestBox_Signaling writes the results back through out parameters.
 * BTStationCalPathName is shared member state, so a call with NONE reuses whatever name an earlier
 * call left. Exceptions inside the try blocks become a false return plus errorMessage through
 * SetAndPrintExceptionError, while IsGatedPacketType picks the validation rule for ACP.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    using System;
    using RALNOZA.QTMDotNetKernelInterface;
    using RALNOZA.TILib.WCNTester;
    using System.Diagnostics;
    using RALNOZA.CTE.BT;

    /// <summary>This is the class for the Bluetooth Test Suite called Signaling</summary>
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        #region Channel Hopping Measurements
        /// <summary>Calls the device driver method that measures GFSK Frequency Offset at initial carrier frequency tolerance (f1)</summary>
        [QTMTest(Description = "TP/TRM/CA/BV-08-C [Initial Carrier Frequency Tolerance]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel Hopping mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "100", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure="dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "MAX_POSITIVE_OFFSET", Description = "Frequency Tolerance in KHz", UpperLimit = "75", LowerLimit = "-75", UnitOfMeasure="KHz", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool GFSKInitialCarrierFrequencyTolerance(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL, bool HOPPING, int NUMBER_OF_PACKETS,
            double DEFAULT_TX_POWER, out double MAX_POSITIVE_OFFSET, out string errorMessage)
        {
            // Out parameters must be definitely assigned before any return, including the catch
            // path, so they are set before the try; -999 lies far outside the ±75 kHz limits, so a
            // failed run cannot report a value inside them.
            errorMessage = "";
            MAX_POSITIVE_OFFSET = -999;
            try
            {
                // The switch is routed before the packet type is validated, so an invalid packet
                // type still leaves the switch moved; SetRFSwitchPath is called even when the path
                // is NONE.
                SetRFSwitchPath(SWITCHBOX_PATH);
                //If RFSW present then set Spectrum Pathname
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    // The enum name text becomes the calibration path name that GetPathLoss reads
                    // below; with NONE the assignment is skipped, so the loss comes from whatever
                    // name a previous test stored.
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //Check that packettype is one of DH1, DH3 or DH5
                CheckGFSKPacketType(PACKET_TYPE);

                // Path loss is looked up for TX_CHANNEL only, never RX_CHANNEL, and is evaluated
                // as an argument before the driver runs, so a failing lookup aborts the test
                // without any measurement being made.
                BTTestBox_Signaling.MeasureGFSKInitialCarrierFrequencyTolerance(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, TEST_CONTROL, HOPPING, NUMBER_OF_PACKETS,
                    GetPathLoss(BTStationCalPathName, TX_CHANNEL), out MAX_POSITIVE_OFFSET);

                // True only means no exception was thrown; the offset is not compared against the
                // declared ±75 kHz limits anywhere in this method.
                return true;
            }
            catch (Exception ex)
            {
                // Out arguments are passed by reference, so MAX_POSITIVE_OFFSET keeps -999 unless
                // the driver already wrote it before throwing; the method name string tags the
                // message.
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKInitialCarrierFrequencyTolerance()");
                return false;
            }
        }

        /// <summary>Calls the device driver method that measures GFSK  DeltaF1Avg (BLE), DeltaF2Max (BLE) and DeltaF2byF1 (BLE)</summary>
        [QTMTest(Description = "TP/TRM/CA/BV-07-C [Modulation Characteristics]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TEST_CONTROL", DisplayHint = DisplayHints.ENUM_LIST, Description = "Test Type, loopback or Tx mode", DefaultValue = "Loopback", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure="dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DELTA_F1_AVG", Description = "DeltaF1Avg", UpperLimit = "175", LowerLimit = "140", UnitOfMeasure="KHz", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "DELTA_F2_MAX", Description = "DeltaF2Max", UpperLimit = "250", LowerLimit = "115", UnitOfMeasure="KHz", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "DELTA_F2_F1_AVG_RATIO", Description = "DeltaF2byF1", UpperLimit = "2", LowerLimit = "0.8", UnitOfMeasure="NA", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool GFSKModulationCharacteristics(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, BTTestType TEST_CONTROL, int NUMBER_OF_PACKETS, 
            double DEFAULT_TX_POWER, out double DELTA_F1_AVG, out double DELTA_F2_MAX, out double DELTA_F2_F1_AVG_RATIO, out string errorMessage)
        {
            // All three results start at -999, well outside the declared limits of 140–175 kHz,
            // 115–250 kHz and 0.8–2, so a failure cannot look like a pass.
            errorMessage = "";
            DELTA_F1_AVG = -999;
            DELTA_F2_MAX = -999;
            DELTA_F2_F1_AVG_RATIO = -999;
            try
            {
                // Routing happens before validation here as well, so the switch state changes even
                // when CheckGFSKPacketType rejects the packet type.
                SetRFSwitchPath(SWITCHBOX_PATH);
                //If RFSW present then set Spectrum Pathname
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                //Check that packettype is one of DH1, DH3 or DH5
                CheckGFSKPacketType(PACKET_TYPE);

                // Unlike the tolerance test, NUMBER_OF_PACKETS comes before TEST_CONTROL in this
                // driver call and no hopping flag is passed, so keep this argument order when
                // editing either call.
                BTTestBox_Signaling.MeasureGFSKModulationCharacteristics(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, NUMBER_OF_PACKETS, TEST_CONTROL, GetPathLoss(BTStationCalPathName, TX_CHANNEL),
                    out DELTA_F1_AVG, out DELTA_F2_MAX, out DELTA_F2_F1_AVG_RATIO);

                // The ratio output is produced by the driver and is not recomputed here from the
                // two deltas.
                return true;
            }
            catch (Exception ex)
            {
                // Each of the three out values keeps -999 unless the driver assigned it before the
                // exception was thrown.
                SetAndPrintExceptionError(out errorMessage, ex, "GFSKModulationCharacteristics()");
                return false;
            }
        }

        /// <summary>calls the device driver method that measures TX Output Power</summary>
        [QTMTest(Description = "TP/TRM/CA/BV-01-C [Output Power]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", DisplayHint = DisplayHints.CHECK, Description = "Channel HOPPING mode", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure="dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", DisplayHint = DisplayHints.NORMAL, Description = "Number of packets (1-10000), for R&S CBT it is number of bursts (1-1000)", DefaultValue = "20", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_AVG_POWER", Description = "Average Bluetooth power", UpperLimit = "12", LowerLimit = "4", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool TxOutputPower(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, double DEFAULT_TX_POWER, int NUMBER_OF_PACKETS, out double PACKET_AVG_POWER, out string errorMessage)
        {
            // PACKET_AVG_POWER is declared with limits of 4 to 12 but no unit, and -999 falls
            // outside those limits.
            errorMessage = "";
            PACKET_AVG_POWER = -999;
            try
            {
                // The switch is routed first so the measurement runs on the selected path;
                // TEST_CONTROL is not an input to this test.
                SetRFSwitchPath(SWITCHBOX_PATH);
                //If RFSW present then set Spectrum Pathname
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // No packet type check runs here, so any BTPacketType, including the BT_DH1
                // default, reaches the driver; the result comes back as a return value rather than
                // through an out parameter.
                PACKET_AVG_POWER = BTTestBox_Signaling.MeasureOutputPower(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, HOPPING, DEFAULT_TX_POWER, NUMBER_OF_PACKETS, GetPathLoss(BTStationCalPathName, TX_CHANNEL));
                return true;
            }
            catch (Exception ex)
            {
                // PACKET_AVG_POWER stays -999 on failure because the assignment above never
                // completes when MeasureOutputPower throws.
                SetAndPrintExceptionError(out errorMessage, ex, "TxOutputPower()");
                return false;
            }
        }

        /// <summary>calls the device driver method that measures the TX Spectrum 20 dB Bandwidth (single channel/hopping mode)</summary>
        [QTMTest(Description = "TP/TRM/CA/BV-05-C [TX Output Spectrum – 20 dB Bandwidth]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type, valid packets DH1, DH3 and DH5", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure="dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUM_OF_SWEEPS", DisplayHint = DisplayHints.NORMAL, Description = "Number of sweeps (1-1000)", DefaultValue = "10", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DETECTION_LEVEL", DisplayHint = DisplayHints.NORMAL, Description = "TX detectionLevel", DefaultValue = "-20", UnitOfMeasure="dB", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "LOW_FREQUENCY", Description = "FL in Khz", UpperLimit = "0", LowerLimit = "-1000", UnitOfMeasure="KHz", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "HIGH_FREQUENCY", Description = "FH in Khz", UpperLimit = "1000", LowerLimit = "0", UnitOfMeasure="KHz", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "BANDWIDTH_20DB", Description = "FH_Minus_FL", UpperLimit = "1000", LowerLimit = "0", UnitOfMeasure="NA", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool GFSK20dBBandwidth(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, double DEFAULT_TX_POWER, int NUM_OF_SWEEPS, double DETECTION_LEVEL,
            out double LOW_FREQUENCY, out double HIGH_FREQUENCY, out double BANDWIDTH_20DB, out string errorMessage)
        {
            // All three outputs are seeded so that they are assigned even if the driver call never
            // runs.
            errorMessage = "";
            LOW_FREQUENCY = -999;
            HIGH_FREQUENCY = -999;
            BANDWIDTH_20DB = -999;
            try
            {
                // Setting the switch before validation means a rejected packet type still leaves
                // the switch on the requested path.
                SetRFSwitchPath(SWITCHBOX_PATH);
                //If RFSW present then set Spectrum Pathname
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }
                // Only GFSK packet types pass this check, so EDR types fail here before any sweep
                // is made.
                CheckGFSKPacketType(PACKET_TYPE);

                // NUM_OF_SWEEPS and DETECTION_LEVEL are forwarded as given; LOW_FREQUENCY,
                // HIGH_FREQUENCY and BANDWIDTH_20DB are all produced by the driver, and none is
                // derived from the others here.
                BTTestBox_Signaling.MeasureTX20dBSpectrumBandwidth(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, DEFAULT_TX_POWER, NUM_OF_SWEEPS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), 
                    DETECTION_LEVEL, out LOW_FREQUENCY, out HIGH_FREQUENCY, out BANDWIDTH_20DB);
                return true;
            }
            catch (Exception ex)
            {
                // Any output the driver did not write before throwing keeps its -999 value.
                SetAndPrintExceptionError(out errorMessage, ex, "GFSK20dBBandwidth()");
                return false;
            }
        }

        /// <summary>Calls the device driver method that measures the TX Output Spectrum - Adjacent Channel Power (ACP)</summary>
        [QTMTest(Description = "TP/TRM/CA/BV-06-C [TX Output Spectrum – Adjacent Channel Power]")]
        [QTMParameter(ArgumentName = "TX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "TX channel (0-78)", DefaultValue = "0", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", DisplayHint = DisplayHints.NORMAL, Description = "RX channel (0-78)", DefaultValue = "78", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", DisplayHint = DisplayHints.ENUM_LIST, Description = "Bluetooth Packet Type", DefaultValue = "BT_DH5", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", DisplayHint = DisplayHints.ENUM_LIST, Description = "RF Switch Path Type", DefaultValue = "NONE", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_SWEEPS", DisplayHint = DisplayHints.NORMAL, Description = "Number of sweeps (1-1000)", DefaultValue = "1", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", DisplayHint = DisplayHints.NORMAL, Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure="dBm", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ALLCHANNELS", DisplayHint = DisplayHints.CHECK, Description = "Measure single channel or all channels", DefaultValue = "No", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "ADJACENT_CHANNEL", IOType = ParameterIOType.Output, DefaultValue="", DisplayHint=DisplayHints.NORMAL, Description="Channel index for plotting")]
        [QTMParameter(ArgumentName = "ACP", Description = "Array of power values", LowerLimit = "-99,-99,-99,-99,-99,-99,-99", UpperLimit="-40,-20,0,12,0,-20,-40", NumberOfElements=7, UnitOfMeasure="dBm", IOType = ParameterIOType.Output, DefaultValue="")]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PTX_MINUS26_PASSSPEC", Description = "PTX-26dB (f) < PTXref -26 dB for |M-N| = 1, only valid is all channel is not true and for gated measurements", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool ACP(int TX_CHANNEL, int RX_CHANNEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, int NUMBER_OF_SWEEPS, double DEFAULT_TX_POWER, bool ALLCHANNELS, 
            out double[] ACP, out int[] ADJACENT_CHANNEL, out string errorMessage, out bool PTX_MINUS26_PASSSPEC)
        {
            // This runs outside the try block, so a packet type that IsGatedPacketType does not
            // recognise throws WCNCustomException straight out of ACP instead of returning false
            // with errorMessage set.
            bool isGatedPacketType = IsGatedPacketType(PACKET_TYPE);
            errorMessage = "";
            PTX_MINUS26_PASSSPEC = false;
            // The arrays are allocated before the try so that both out parameters are assigned on
            // every path: 79 entries for channels 0–78 in all-channel mode, or 7 entries for the
            // TX channel ±3.
            if (ALLCHANNELS)
            {
                ACP = new double[79];
                ADJACENT_CHANNEL = new int[79];

            }
            else
            {
                // ACP is an out argument of the driver call below, so this array is replaced by
                // whatever the driver returns; it stays zero-filled only if a failure happens
                // before that call.
                ACP = new double[7];
                ADJACENT_CHANNEL = new int[7];
            }
            try
            {
                SetRFSwitchPath(SWITCHBOX_PATH);
                //If RFSW present then set Spectrum Pathname
                if (SWITCHBOX_PATH.ToString() != "NONE")
                {
                    BTStationCalPathName = SWITCHBOX_PATH.ToString();
                }

                // Gated types (2-DH and 3-DH) are validated as EDR, while DH1, DH3 and DH5 go
                // through the GFSK check.
                if (isGatedPacketType)
                {
                    CheckEDRPacketType(PACKET_TYPE);
                }
                else
                {
                    CheckGFSKPacketType(PACKET_TYPE);
                }

                if (ALLCHANNELS) //All Channels
                {
                    // In all-channel mode the labels are simply 0 to 78, independent of
                    // TX_CHANNEL.
                    for (int i = 0; i < 79; i++)
                    {
                        ADJACENT_CHANNEL[i] = i;
                    }
                }
                else
                {
                    // The labels are not clamped to the band: TX_CHANNEL 0 gives -3 through 3, and
                    // 78 gives 75 through 81.
                    ADJACENT_CHANNEL[0] = TX_CHANNEL-3;
                    ADJACENT_CHANNEL[1] = TX_CHANNEL-2;
                    ADJACENT_CHANNEL[2] = TX_CHANNEL-1;
                    ADJACENT_CHANNEL[3] = TX_CHANNEL;
                    ADJACENT_CHANNEL[4] = TX_CHANNEL + 1;
                    ADJACENT_CHANNEL[5] = TX_CHANNEL + 2;
                    ADJACENT_CHANNEL[6] = TX_CHANNEL + 3;
                }

                // The pass check below reads ACP[3] as the TX channel reference and ACP[2] and
                // ACP[4] as its neighbours, which matches the order of ADJACENT_CHANNEL; the
                // driver must return at least five values or the indexing throws into the catch
                // block.
                BTTestBox_Signaling.MeasureTXSpectrumACP(TX_CHANNEL, RX_CHANNEL, isGatedPacketType, PACKET_TYPE, DEFAULT_TX_POWER, NUMBER_OF_SWEEPS, ALLCHANNELS, GetPathLoss(BTStationCalPathName, TX_CHANNEL), out ACP);

                // Both neighbours must be strictly more than 26 dB below the centre channel. For
                // example, with ACP[3] = 4 dBm the threshold is -22 dBm: -30 and -25 pass, but
                // either neighbour at exactly -22 fails. In all-channel mode or for GFSK types the
                // flag stays false.
                if (isGatedPacketType && (!ALLCHANNELS) && ((ACP[2] < (ACP[3] - 26)) && (ACP[4] < (ACP[3] - 26))))
                {
                    PTX_MINUS26_PASSSPEC = true;
                }
                // True is returned even when PTX_MINUS26_PASSSPEC is false; the spec flag is a
                // separate output from success.
                return true;
            }
            catch (Exception ex)
            {
                // Only exceptions raised inside the try block arrive here, so a packet type
                // rejected earlier never produces an errorMessage.
                SetAndPrintExceptionError(out errorMessage, ex, "ACP()");
                return false;
            }
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Returns false for DH1, DH3 and DH5, returns true for the 2-DH and 3-DH variants, and
        /// throws for any other value; it is static and reads no instance state.
        /// </summary>
        private static bool IsGatedPacketType(BTPacketType PacketType)
        {
            bool returnBool = false;
            switch (PacketType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    // Breaking leaves returnBool at its initial false value.
                    break;
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    // Every 2-DH and 3-DH length falls through to this single assignment.
                    returnBool = true;
                    break;
                default:
                    // ACP calls this helper before its try block, so this exception propagates to
                    // ACP's caller.
                    throw new WCNCustomException("Invalid packet type");
            }
            return returnBool;
        }
        #endregion
    }
}
