/*
 * Exposes Bluetooth BR/EDR signaling tests to the QTM test framework as attributed methods that
 * drive a signaling tester held in static fields of BTTestSuiteCommon.
 * InitializeBTTester_Signaling must run first: it fetches the instrument, stores it as both the
 * signaling and the LE tester, sets its RF port and connects. BREDR_Waterfall then picks the RF
 * switch path, makes sure a link exists, sets up receiver sensitivity and sweeps the RX power,
 * filling parallel result arrays with one row per level. EDRBERFloorPerformance makes a single BER
 * floor measurement. Each public test catches exceptions, reports them through errorMessage and
 * returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.WCNTester;
using RALNOZA.CTE.BT;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.InterfaceDefinitions;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Bluetooth Test Class
    /// </summary>
    public partial class BTTest_Signaling : BTTestSuiteCommon
    {
        /// <summary>
        /// Accepts only the basic-rate packet types DH1, DH3 and DH5 by returning silently; any
        /// other value throws WCNCustomException naming the allowed types.
        /// </summary>
        static void CheckGFSKPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_DH1:
                case BTPacketType.BT_DH3:
                case BTPacketType.BT_DH5:
                    return;

                default:
                    throw new WCNCustomException("Unsupported packet type: supported packet types are DH1,DH3,DH5");
            }
        }

        /// <summary>
        /// Returns for any 2-DH or 3-DH type and throws WCNCustomException for everything else,
        /// including the basic-rate DH1, DH3 and DH5 types.
        /// </summary>
        static void CheckEDRPacketType(BTPacketType PacketType)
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
                    throw new WCNCustomException("Unsupported packet type: supported packet types are 2DH1,2DH3,2DH5,3DH1,3DH3,3DH5");
            }
        }

        /// <summary>
        /// Narrower than CheckEDRPacketType: it allows only the 2-DH variants, so a 3-DH packet
        /// throws here even though the wider check would accept it.
        /// </summary>
        static void Check4DPSKEDRPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_2_DH1:
                case BTPacketType.BT_2_DH3:
                case BTPacketType.BT_2_DH5:
                    return;

                default:
                    throw new WCNCustomException("Unsupported packet type: supported packet types are 2DH1,2DH3,2DH5");
            }
        }
        /// <summary>
        /// Counterpart of Check4DPSKEDRPacketType that allows only 3-DH1, 3-DH3 and 3-DH5 and
        /// throws for any other type.
        /// </summary>
        static void Check8DPSKEDRPacketType(BTPacketType PacketType)
        {
            switch (PacketType)
            {
                case BTPacketType.BT_3_DH1:
                case BTPacketType.BT_3_DH3:
                case BTPacketType.BT_3_DH5:
                    return;

                default:
                    throw new WCNCustomException("Unsupported packet type: supported packet types are 3DH1,3DH3,3DH5");
            }
        }

        //=====================================================================
        //TM Enabling methods
        //=====================================================================

        #region Enable TM related functions

        [QTMParameter(ArgumentName = "DefaultPowerLeveldBm", Description = "Default Tx Power for connection", DefaultValue = "-40", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This function makes Bluetooth connection with various input parameters")]
        [QTMParameter(ArgumentName = "NumberOfAttempts", Description = "number of retry attempts for connection", DefaultValue = "2", IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BluetoothAddress", Description = "Bluetooth address string, if left blank tester goes in inquiry mode", DefaultValue = "", IOType = ParameterIOType.Input)]
        public bool MakeBTConnection(out string errorMessage, double DefaultPowerLeveldBm, string BluetoothAddress, int NumberOfAttempts)
        {
            // errorMessage is an out parameter, so it is set before the try; on success it stays
            // empty.
            errorMessage = "";
            try
            {
                // Path loss comes from the current station cal path with a fixed 39, passed in the
                // same argument slot where the waterfall setup passes RX_CHANNEL. The tester's own
                // bool becomes the result, so a failed connection that does not throw returns
                // false with an empty errorMessage.
                return (BTTestSuiteCommon.BTTestBox_Signaling.MakeBTConnection(DefaultPowerLeveldBm, BluetoothAddress, NumberOfAttempts, GetPathLoss(BTStationCalPathName, 39)));
            }
            catch (System.Exception ex)
            {
                // Any exception, including one from the path loss lookup, becomes errorMessage
                // text tagged with the method name, and the test reports false.
                SetAndPrintExceptionError(out errorMessage, ex, "MakeBTConnection()");
                return false;
            }

        }

        #endregion


        //===========================================================
        // Basic Setup Functions
        //===========================================================

        #region Initialize BT tester methods
        /// <summary>
        /// This routine will initialize the Bluetooth signaling tester from the resource ID. It reinitializes the BTTestBox member.
        /// </summary>

        [QTMTest(Description = "Initializes Bluetooth signaling tester based on the resource ID")]
        [QTMParameter(ArgumentName = "ResourceID", DisplayHint = DisplayHints.NORMAL, Description = "Resource ID for instrument config file")]
        [QTMParameter(ArgumentName = "errorMessage", DisplayHint = DisplayHints.NORMAL, Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]


        public bool InitializeBTTester_Signaling(out string errorMessage, string ResourceID)
        {
            errorMessage = "";
            try
            {
                // The stop/abort callback is assigned before the instrument is requested. If it
                // were moved after the lookup, the lookup would run with whatever callback was set
                // before.
                ResourceManager.CheckForStop = CheckForQSPRAbortOrStop;
                IInstrument tempInstr = ResourceManager.GetAnInstrument(ResourceID, this);

                // Port 1 is the fallback when the instrument config has no RFPort entry.
                String RFPortNumber = "1";
                if (!tempInstr.OptionalConfigureInfoList.TryGetValue("RFPort", out RFPortNumber))
                {
                    // TryGetValue sets RFPortNumber to null when the key is missing, so the
                    // default has to be assigned again here.
                    RFPortNumber = "1";
                }
                // The as cast gives null when the instrument does not implement the BT signaling
                // interface. The calls below then throw NullReferenceException, and the catch
                // turns that into a false result.
                BTTestSuiteCommon.BTTestBox_Signaling = tempInstr as IWCNTesterInterface_BT_Signaling;
                // Both static tester fields refer to the same object. LE tests and signaling tests
                // therefore share one connection and any state set through either field.
                BTTestSuiteCommon.BTTestBox_LE = BTTestSuiteCommon.BTTestBox_Signaling;
                // int.Parse throws FormatException for a non-numeric RFPort value, and that also
                // ends in the catch block.
                BTTestSuiteCommon.BTTestBox_Signaling.setRFPortfromCFGFile(int.Parse(RFPortNumber));
                // The connection is opened last, after the RF port from the config has been
                // applied.
                BTTestSuiteCommon.BTTestBox_Signaling.ConnectToTester(false);
                return true;
            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "InitializeBTTester_Signaling()");
                return false;
            }
        }

        #endregion


        #region Disconnect BT tester methods

        /// <summary>
        /// Disconnect BT tester
        /// </summary>
        /// <param name="errorMessage">error message</param>

        public bool DisconnectBTTester_Signaling(out string errorMessage)
        {
            errorMessage = "";
            try
            {
                // Acts on the shared tester stored by InitializeBTTester_Signaling, so every later
                // test that uses that static field sees the disconnected tester.
                BTTestSuiteCommon.BTTestBox_Signaling.DisconnectToTester();
                return true;

            }
            catch (System.Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "DisconnectBTTester_Signaling()");
                return false;
            }
        }
        #endregion

        //=====================================================================
        // GFSK 1 Mbps and pi/4-DQPSK 2 Mbps waterfall
        //=====================================================================

        [QTMParameter(ArgumentName = "HOPPING", Description = "Channel Hopping mode", DefaultValue = "No", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "RX_CHANNEL", Description = "RX channel (0-78)", DefaultValue = "0", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DefaultValue = "78", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DIRTY_TX", Description = "Dirty mode", DefaultValue = "No", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type, valid packets DH1, DH3, DH5, 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_DH1", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HEC", Description = "HEC %", UnitOfMeasure = "%", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_START", Description = "Start Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SEARCH_POWER_STOP", Description = "Stop Test RX power from VSG, Start and Stop are same it acts like GoNoGo", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "POWER_RESOLUTION", Description = "step size for BER fine search loop", UnitOfMeasure = "dB", DefaultValue = "1")]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", Description = "Minimum  number of packets required for test. \r\n" +
            " DH1 1.6Mil bits = 7408, for  16 Mil bits = 740741 \r\n" +
            " DH3 1.6Mil bits = 1093, for  16 Mil bits = 109290 \r\n" +
            " DH5 1.6Mil bits = 590 , for  16 Mil bits = 58998 \r\n" +
            " 2DH1 1.6Mil bits = 3704, for 16 Mil bits = 370371 \r\n" +
            " 2DH3 1.6Mil bits = 545,  for 16 Mil bits = 54496 \r\n" +
            " 2DH5 1.6Mil bits = 295,  for  16Mil bits = 2946 \r\n" +
            " 3DH1 1.6Mil bits = 2410, for 16 Mil bits = 240964 \r\n" +
            " 3DH3 1.6Mil bits = 363,  for 16 Mil bits = 32232 \r\n" +
            " 3DH5 1.6Mil bits = 196,  for 16 Mil bits = 1959 ", DefaultValue = "7408", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "DEFAULT_TX_POWER", Description = "Default Tx Power for test", DefaultValue = "-40", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BIT_ERROR_RATE", Description = "BER %, limit is 0.1 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.1", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "PACKET_ERROR_RATE", Description = "FER %", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "30", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "LOST_PACKET_RATE", Description = "LPR %", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.15", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RX_PACKETS", Description = "List of Number of packets received", DefaultValue = "", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "POWER_LEVELS", Description = "List of Sensitivity Power Level", UnitOfMeasure = "dBm", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "CRC", Description = "CRC % ", UnitOfMeasure = "%", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        [QTMTest(Description = "This test will do BR/EDR signaling waterfall")]
        public bool BREDR_Waterfall(int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, double DEFAULT_TX_POWER, double SEARCH_POWER_START, double SEARCH_POWER_STOP, double POWER_RESOLUTION, int NUMBER_OF_PACKETS, out double[] BIT_ERROR_RATE, out double[] PACKET_ERROR_RATE, out double[] POWER_LEVELS, out double[] RX_PACKETS, out double[] LOST_PACKET_RATE, out double[] HEC, out double[] CRC, out string errorMessage)
        {
            errorMessage = "";
            // The array size comes from the span between the start and stop powers divided by the
            // step. For example, start -70, stop -90 and step 2 give (-70+90)/2 = 10, so 11 slots.
            double n = (SEARCH_POWER_START - SEARCH_POWER_STOP) / POWER_RESOLUTION;
            // Math.Abs makes the count the same whichever way the sweep runs. The int cast
            // truncates: start -70, stop -75 and step 2 give 2.5, which becomes 2, so three slots
            // are made, matching the -70, -72 and -74 points the loop visits.
            int cnt = Math.Abs((int)n) + 1;
            // All result arrays are allocated before the try. The out parameters are therefore
            // always assigned and keep zeros in unfilled slots if a later step throws or setup
            // fails.
            BIT_ERROR_RATE = new double[cnt];
            PACKET_ERROR_RATE = new double[cnt];
            POWER_LEVELS = new double[cnt];
            LOST_PACKET_RATE = new double[cnt];
            RX_PACKETS = new double[cnt];
            HEC = new double[cnt];
            CRC = new double[cnt];
            try
            {
                // Configure the RF Switch path
                SetRFSwitchPath(SWITCHBOX_PATH);
                // NONE leaves BTStationCalPathName as it was, and any other path replaces it. The
                // value stays in the static field and is used for path loss by later tests as
                // well.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTTestSuiteCommon.BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // Initialize for every test
                if (!BTTestSuiteCommon.BTTestBox_Signaling.IsConnected())
                {
                    // When no link exists, one connection is tried with a blank address and 2
                    // attempts. The IsConnected check below, not this call's return value, decides
                    // whether the test goes on.
                    BTTestSuiteCommon.BTTestBox_Signaling.MakeBTConnection(DEFAULT_TX_POWER, "", 2, GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, 39));
                    if (!BTTestSuiteCommon.BTTestBox_Signaling.IsConnected())
                    {
                        // Throwing here reaches the catch, so the test reports false with this
                        // message.
                        throw new WCNCustomException("Bluetooth connection is not present");
                    }
                }
                // The tester is set up with the sweep start power as its initial level. If setup
                // returns false, the method returns false with an empty errorMessage and all
                // arrays stay zero.
                if (SetupTesterForRXWaterFall(DEFAULT_TX_POWER, RX_CHANNEL, TX_CHANNEL, DIRTY_TX, SEARCH_POWER_START, PACKET_TYPE, HOPPING, NUMBER_OF_PACKETS))
                {
                    QTALogMgr.Log(" ");
                    QTALogMgr.Log(String.Format("RX Channel : {0}", RX_CHANNEL));
                    // The header columns follow the order BERWaterFall_loop writes for each point:
                    // power, BER, received/sent packets, PER, LPR, HEC, CRC and pass/fail.
                    QTALogMgr.Log(String.Format("Power\tBER%\tReceived/Sent\t PER%\tLPR%\tHEC%\tCRC%\tresult"));
                    QTALogMgr.Log(String.Format("---------\t------\t-----------------------\t ------\t-------\t-------\t------\t"));
                    // The arrays are passed by ref and filled in place, one index per measured
                    // power level.
                    BERWaterFall_loop(SEARCH_POWER_START, SEARCH_POWER_STOP, NUMBER_OF_PACKETS, POWER_RESOLUTION, ref BIT_ERROR_RATE, ref PACKET_ERROR_RATE, ref POWER_LEVELS, ref LOST_PACKET_RATE, ref RX_PACKETS, ref HEC, ref CRC);

                    // Per-point pass/fail reaches only the log and the output arrays. The test
                    // returns true once the sweep finishes.
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                // A user abort raised inside the sweep is caught here too and ends as false with
                // errorMessage set.
                SetAndPrintExceptionError(out errorMessage, ex, "BREDR_Signaling_WaterFall()");
                return false;
            }
        }

        #region Setup the tester for RX Waterfall

        /// <summary>
        /// Hands the waterfall settings to the tester's receiver sensitivity setup and returns the
        /// tester's bool unchanged. It uses the path loss for RX_CHANNEL on the current cal path
        /// and passes the sweep start power as the initial level.
        /// </summary>
        protected bool SetupTesterForRXWaterFall(double DefaultTxPower, int RX_CHANNEL, int TX_CHANNEL, bool DIRTY_TX, double SEARCH_POWER_MIN, RALNOZA.TILib.WCNTester.BTPacketType PACKET_TYPE, bool HOPPING, int NUMBER_OF_PACKETS)
        {
            double minPER = 100; // These params use default values from CFG file
            double maxPER = 100; // These params use default values from CFG file
            double maxBER = 100; // These params use default values from CFG file
            // call to tester
            if (BTTestSuiteCommon.BTTestBox_Signaling.SetupRxSensitivity(RX_CHANNEL, TX_CHANNEL, PACKET_TYPE, DIRTY_TX, HOPPING, DefaultTxPower, NUMBER_OF_PACKETS, GetPathLoss(BTTestSuiteCommon.BTStationCalPathName, RX_CHANNEL), SEARCH_POWER_MIN, minPER, maxPER, maxBER)) { return true; }
            return false;
        }
        #endregion

        /// <summary>
        /// Steps the tester's RX power from startPower toward stopPower by stepSize, measuring BER
        /// and the related rates at each level. Each level's results go into the caller's arrays at
        /// the same index, so the arrays must hold as many slots as BREDR_Waterfall's count gives.
        /// </summary>
        private bool BERWaterFall_loop(double startPower, double stopPower, int numOfPackets, double stepSize, ref double[] BIT_ERROR_RATE, ref double[] PACKET_ERROR_RATE, ref double[] POWER_LEVELS, ref double[] LOST_PACKET_RATE, ref double[] RX_PACKETS, ref double[] HEC, ref double[] CRC)
        {
            // berLoopEarlyExit is cleared at the start of every sweep, so a value left by an
            // earlier run does not carry into this one.
            berLoopEarlyExit = false;
            double currentPwr = startPower;
            GFSKSensitivityResults sensitivityResults = new GFSKSensitivityResults();

            // A direction of 1 lowers the power on each step; it is set to -1 below when the sweep
            // has to rise.
            double direction = 1; //set for high to low
            int cnt = 0;
            string passFailResult, ResultString;
            // Equal start and stop powers make a single go/no-go measurement stored at index 0.
            // This path skips the abort check that the sweep loop makes.
            if (currentPwr == stopPower)
            {
                // get sensitivity at the single Rx Power level
                BTTestSuiteCommon.BTTestBox_Signaling.MeasureGFSK_BER_FER(currentPwr, numOfPackets, out sensitivityResults);
                passFailResult = (sensitivityResults.passFail) ? "Pass" : "Fail";
                QTALogMgr.Log(String.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t{4:0.00}\t{5:0.00}\t{6:0.00}\t{7:0.00}\t", currentPwr, sensitivityResults.OverallBER, sensitivityResults.pktsReceived, sensitivityResults.pktsSent, sensitivityResults.OverallFER, sensitivityResults.LPR, sensitivityResults.HEC, sensitivityResults.CRC) + passFailResult);
                POWER_LEVELS[cnt] = currentPwr;
                BIT_ERROR_RATE[cnt] = sensitivityResults.OverallBER;
                PACKET_ERROR_RATE[cnt] = sensitivityResults.OverallFER;
                LOST_PACKET_RATE[cnt] = sensitivityResults.LPR;
                RX_PACKETS[cnt] = sensitivityResults.pktsReceived;
                HEC[cnt] = sensitivityResults.HEC;
                CRC[cnt] = sensitivityResults.CRC;

                return true;
            }
            if (startPower < stopPower) { direction = -1; } // low to high
            // For a falling sweep the condition reduces to currentPwr >= stopPower, and for a
            // rising one to currentPwr <= stopPower. For example, start -70, stop -74 and step 2
            // measure -70, -72 and -74, and then -76 ends the loop.
            while (direction < 0 ? currentPwr + stepSize <= stopPower + stepSize : currentPwr - stepSize >= stopPower - stepSize)
            {
                // The abort flag is checked before each measurement. The BTException ends the
                // sweep with the earlier points already stored.
                if (QTMInfo.CheckForAnyStopAbortMsg)
                    throw new BTException("User aborted the test");
                BTTestSuiteCommon.BTTestBox_Signaling.MeasureGFSK_BER_FER(currentPwr, numOfPackets, out sensitivityResults);
                ResultString = string.Format("{0:0.00}\t{1:0.0000}\t{2:0}/{3:0}\t{4:0.00}\t{5:0.00}\t{6:0.00}\t{7:0.00}\t", currentPwr, sensitivityResults.OverallBER, sensitivityResults.pktsReceived, sensitivityResults.pktsSent, sensitivityResults.OverallFER, sensitivityResults.LPR, sensitivityResults.HEC, sensitivityResults.CRC);
                passFailResult = sensitivityResults.passFail ? "Pass" : "Fail";

                QTALogMgr.Log(ResultString + passFailResult);
                POWER_LEVELS[cnt] = currentPwr;
                BIT_ERROR_RATE[cnt] = sensitivityResults.OverallBER;
                PACKET_ERROR_RATE[cnt] = sensitivityResults.OverallFER;
                LOST_PACKET_RATE[cnt] = sensitivityResults.LPR;
                HEC[cnt] = sensitivityResults.HEC;
                CRC[cnt] = sensitivityResults.CRC;
                // cnt is advanced only in this last store, so every array above gets the same
                // index for one power level. Moving the increment earlier would shift the arrays
                // against each other.
                RX_PACKETS[cnt++] = sensitivityResults.pktsReceived;
                // Subtracting direction times the step lowers the power when direction is 1 and
                // raises it when direction is -1.
                currentPwr = currentPwr - direction * stepSize;
            }
            return true;
        }

        //=====================================================================
        // EDR_BER_FLOOR
       //=====================================================================
        [QTMParameter(ArgumentName = "TX_CHANNEL", Description = "TX channel (0-78)", DefaultValue = "78", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMTest(Description = "TP/RCV/CA/BV-08-C [EDR BER Floor Performance]")]
        [QTMParameter(ArgumentName = "RX_CHANNEL", Description = "RX channel (0-78)", DefaultValue = "0", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "PACKET_TYPE", Description = "Bluetooth Packet Type, valid packets 2DH1, 2DH3, 2DH5,3DH1, 3DH3, 3DH5", DefaultValue = "BT_2_DH5", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "SWITCHBOX_PATH", Description = "RF Switch Path Type", DefaultValue = "NONE", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "HOPPING", Description = "Channel Hopping mode", DefaultValue = "No", DisplayHint = DisplayHints.ENUM_LIST, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "BERPERCENT", Description = "BER %, limit is 0.007 for 1.6mil bits and 0.01 for 16mil bits", UnitOfMeasure = "%", LowerLimit = "0", UpperLimit = "0.007", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "RX_LEVEL", Description = "RX power to the DUT from BT tester", DefaultValue = "-70", UnitOfMeasure = "dBm", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "NUMBER_OF_PACKETS", Description = "Total number of packets required for test. For 2DH5 1.6Mil bits = 295 packets and 16Mil bits = 2946 packets, for 3DH5 1.6Mil bits = 196 packets and 16 Mil bits = 1959", DefaultValue = "295", DisplayHint = DisplayHints.NORMAL, IOType = ParameterIOType.Input)]
        [QTMParameter(ArgumentName = "errorMessage", Description = "error message from test", DefaultValue = "", IOType = ParameterIOType.Output)]
        public bool EDRBERFloorPerformance(out string errorMessage, int RX_CHANNEL, int TX_CHANNEL, double RX_LEVEL, BTPacketType PACKET_TYPE, RFSwitchBox_BTDVT.BTPathType SWITCHBOX_PATH, bool HOPPING, int NUMBER_OF_PACKETS, out double BERPERCENT)
        {
            errorMessage = "";
            // -999 marks a value that was never measured. It stays when the tester call throws or
            // reports an invalid result.
            BERPERCENT = -999;
            EDRBERFloorResults EDRBERFloor_Result = new EDRBERFloorResults();

            try
            {
                // Configure the RF Switch path
                SetRFSwitchPath(SWITCHBOX_PATH);
                // Same rule as in the waterfall: only a path other than NONE replaces the shared
                // cal path name.
                if (SWITCHBOX_PATH.ToString() != "NONE")
                    BTTestSuiteCommon.BTStationCalPathName = SWITCHBOX_PATH.ToString();

                // The BER limit given to the tester is the upper limit configured for the
                // BERPERCENT output. Changing that limit in the test setup changes the threshold
                // the tester uses.
                double maxBER = QTMInfo.ParamUL("BERPERCENT");

                // Path loss is taken for RX_CHANNEL on the station cal path, which the switch path
                // name above may just have replaced.
                double pathLoss = GetPathLoss(BTStationCalPathName, RX_CHANNEL);
                // NUMBER_OF_PACKETS and maxBER each fill two arguments of this call. The result
                // object is the only output read afterwards.
                BTTestSuiteCommon.BTTestBox_Signaling.MeasureEDRBERFloorSensitivity(TX_CHANNEL, RX_CHANNEL, PACKET_TYPE, RX_LEVEL, HOPPING,NUMBER_OF_PACKETS, 
                        NUMBER_OF_PACKETS, pathLoss, maxBER, maxBER, out EDRBERFloor_Result);     

                // Only a valid result is reported. Pass/fail comes from the tester rather than
                // from a comparison made here.
                if (EDRBERFloor_Result.validResult)
                {
                    BERPERCENT = EDRBERFloor_Result.OverallBER;
                    return EDRBERFloor_Result.passFail;
                }
                else
                {
                    // An invalid result is raised as an exception, so it is reported through
                    // errorMessage and BERPERCENT is left at -999.
                    throw new WCNCustomException("BER Floor test result is not valid.");
                }
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "EDRBERFloorPerformance()");
                return false;
            }
        }
    }
}
