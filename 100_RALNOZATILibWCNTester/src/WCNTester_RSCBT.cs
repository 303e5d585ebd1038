using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using RALNOZA.TILib.HWInterface;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.Logger;
namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_RSCBT : IEEE488Instrument, IWCNTesterInterface_BT_Signaling, ICheckForStop, IWCNTesterInterface_BT_NS, IWCNTesterInterface_BLE, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        private int numberOfPackets = 20;  // For CBT FER calculation 9 - 10 is suggested by the vendor
        private double pathLossdB = -999;
        private int lePayload = 37;
        private int ThreeChannelACPResultLength = 7;   // This value is based on the tester version P 9027A 1102
        private int AllChannelACPResultLength = 80;                    // This may change according to the next test equiment release
        private int RFCOMPort = 1;
        private int scriptNumber = 5;  // According to Rohde and Schwarz recomendation, we need to use 5
        private int resetWaitTimeMs = 5000;
        private int connectionTimeoutSeconds = 25;
        private bool isRxPacketEDR = false;

        // Rx Limits
        private double rxBERLimit = 0.1;
        private double rxFERLimit = 50;
        private double rxLPRLimit = 0.15;

        // PacketSent. Keeping this as a persistent class memeber like other tester interface will better to compare Rx senstivity results.
        private double packetsSent = -999; 

        #region ICheckForStop Members

        private CheckForStopDelegate checkForStop;
        public CheckForStopDelegate CheckForStop
        {
            get
            {
                return checkForStop;
            }
            set
            {
                checkForStop = value;
            }
        }

        #endregion

        private enum BT_HoppingOptions
        {
            ON,
            OFF
        };

        public enum BT_TestType
        {
            BT_OP,
            BT_PC, 
            BT_EPC, 
            BT_MI,  
            BT_IC,
            BT_CD, 
            BT_SS, 
            BT_MS, 
            BT_MP,  
            BT_ERP,
            BT_ECM,
            BT_EDP, 
            BT_EBS, 
            BT_EFS, 
            BT_EMP, 
            BT_ALL,
            LE_OP,
            LE_MI, 
            LE_ICD,
            LE_SS,  
            LE_MP, 
            LE_PER
        }

        private enum PayloadType { P11, P44, OTHER };

        private enum LEPacketType { RFTP, ADIP, ADNP, DATP };

        // Status Instrument SketInterface Queries, this follows binary format
        private enum INSQuery
        {
            /// <summary>
            /// These are bit masks that CheckINSQuery ORs with the low nibble of the *INS? reply.
            /// Each value is the complement, within 4 bits, of the state bit it tests. Connected is
            /// 14, which needs bit 0. Disconnected is 2. TestScriptComplete is 11, which needs bit
            /// 2. InquiryComplete is 7, which needs bit 3.
            /// </summary>
            None = 0,
            Connected = 2
                + 4
                + 8,
            Disconnected = 2,
            TestScriptComplete = 1
                + 2
                + 8,
            InquiryComplete = 1
                + 2
                + 4
        }
        #region Instrument Overrides

        #region Signaling BT Interface Members

        public void MeasureTXSpectrumACP(int txChannel, int rxChannel, bool gatedMeasurement, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, bool allChannels, double pathLossdB, out double[] results)
        {
            if (allChannels == false)
            {
                results = new double[ThreeChannelACPResultLength];
            }
            else //Hard to scale these indices with the current results format
            {
                // The array holds 79 slots, one per channel from 0 to 78, as filled by the
                // 13-round sweep below.
                results = new double[79]; //This is the amout of bands we will be parsing results from. there will be more parsing done to get full ACP info           
            }


            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);
                SetPacketType(packetType, BTTestType.Loopback);

                // Set the Tx HopSet and wait for the command to execute
                base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Configure the TxTest Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF

                // Wait for this command to execute
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");
                
                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Set Mode

                //Components of the "n x n" LBT command. 
                base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Configure ACPR measurement
                if (gatedMeasurement)
                {
                    WriteStringWithErrorCheck("2;CONF:SPEC:ACP:GAT ON"); // Gating ON
                }
                else
                {
                    WriteStringWithErrorCheck("2;CONF:SPEC:ACP:GAT OFF"); // Gating OFF            
                }

                WriteStringWithErrorCheck("2;CONF:SPEC:ACP:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:ACP:CONT:STAT {0}", numberOfPackets));
                WriteStringWithErrorCheck("2;CONF:SPEC:ACP:DMOD AVG"); // AVERAGE result never used MAX
                WriteStringWithErrorCheck("2;CONF:SPEC:ACP:LUN ABS"); // Result Unit is absolute
                if (allChannels == false)
                {
                    WriteStringWithErrorCheck("2;CONF:SPEC:ACP:MCH:REL -3,-2,-1,1,2,3"); // Set Multi Channel on -3, -2, -1,1, 2, 3 channels,
                    WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:ACP:CCH {0}", txChannel)); // Set Center channel
                    // The three-channel ACP uses offsets -3 to 3 around txChannel, with the centre
                    // given as the reference.
                    WriteStringWithErrorCheck("2;INIT:SPEC:ACP"); // Initialize acprmeasurement

                    // Fast query for the TestBox to finish the measurement
                    bool testDone = CheckForRDYState("2;FETC:SPEC:ACP:STAT?");
                    if (testDone)
                    {
                        base.WriteString("2;FETC:SPEC:ACP?"); // Initialize acprmeasurement
                    }
                    else
                        throw new WCNCustomException("Failed to get test finish state from the tester");

                    // SA:ACP (Status, Channel, -4,-3,-2, -1, 1, 2,4, Ref power, Ref power linear, ACP -4, -3, -2, -1, 1, 2, 3, 4)
                    string measResult = "";
                    // Replies can arrive in several reads. Reading repeats until the literal
                    // backslash-n marker appears. A reply that never carries the marker keeps this
                    // loop reading with no timeout of its own.
                    do
                    {
                        measResult += base.ReadString();
                    } while (!measResult.Contains("\\n"));

                    measResult = measResult.Replace("\\n", "");
                    string[] resultStringArray = measResult.Split(new char[] { ',' });
                    if (gatedMeasurement)
                    {

                        // The reply layout differs with gating. Gated mode puts the reference at
                        // field 31 and the +/-1 neighbours at fields 21 and 22. Ungated mode uses
                        // fields 18, 8 and 9. Results are always ordered -3, -2, -1, centre, +1,
                        // +2, +3.
                        if (!double.TryParse(resultStringArray[31], out results[3]))
                            throw new WCNCustomException("Failed to parse result for center channel");
                        if (!double.TryParse(resultStringArray[6], out results[0]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[7], out results[1]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[21], out results[2]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[22], out results[4]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[10], out results[5]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[11], out results[6]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                    }
                    else
                    {
                        if (!double.TryParse(resultStringArray[18], out results[3]))
                            throw new WCNCustomException("Failed to parse result for center channel");
                        if (!double.TryParse(resultStringArray[6], out results[0]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[7], out results[1]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[8], out results[2]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[9], out results[4]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[10], out results[5]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                        if (!double.TryParse(resultStringArray[11], out results[6]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                    }
                }
                else //True: we want all channel data files
                {
                    // In all-channel mode, each of the 13 rounds measures six channels around
                    // NChannel. The round whose centre equals txChannel also returns its
                    // reference, so it adds 7 values and moves the centre by 7. Every other round
                    // adds 6 values and moves the centre by 6. For example, with txChannel 39 the
                    // centres are 3, 9, 15, 21, 27, 33, 39, then 46, 52, and so on. That fills
                    // 12*6 + 7 = 79 slots, matching results.Length.
                    int NChannel = 3; //3 channels away from center is the starting point (center being the thing we were told to start at
                    int i = 0; //tracker for an offset to place the data in its dynamically correct channel in the results; Cant use NChannel for this
                    for (int k = 0; k < 13; k++) ////data collection performed for each channel for each center frequency. There are 13 times
                    {                           //we end up shifting the center frquency. once every 6 values, starting at index 3, 39, 75. We have to separate
                        //the "center" channel from its reference in order to measure ACP properly
                        CheckQSPRStopOrAbort();
                        // The reference round is recognised only when the centre reaches txChannel
                        // at k 0, 6 or 12, which is centre 3, 39 or 75. For any other txChannel,
                        // every round takes the 6-value branch. The 13*6 = 78 values then leave
                        // results[78] at zero.
                        if (k == 0 && txChannel == 3 || k == 6 && txChannel == 39 || k == 12 && txChannel == 75)
                        {
                            WriteStringWithErrorCheck("2;CONF:SPEC:ACP:MCH:REL -3,-2,-1,1,2,3"); // Set Multi Channel on -3, -2, -1,1, 2, 3 channels,
                        }
                        else
                        {
                            // Offset 0 is included here because this round's centre is an ordinary
                            // channel to report, not the reference. This keeps the 79 channels
                            // contiguous.
                            WriteStringWithErrorCheck("2;CONF:SPEC:ACP:MCH:REL -3,-2,-1,0,1,2"); // Set Multi Channel on -3, -2, -1, 0, 1, 2 channels,
                        }
                        WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:ACP:CCH {0}", NChannel)); // Set Center channel
                        WriteStringWithErrorCheck("2;INIT:SPEC:ACP"); // Initialize acprmeasurement

                        // Fast query for the TestBox to finish the measurement
                        bool testDone = false;
                        testDone = CheckForRDYState("2;FETC:SPEC:ACP:STAT?");
                        if (testDone)
                        {
                            base.WriteString("2;FETC:SPEC:ACP?"); // Initialize acprmeasurement
                        }
                        else
                            throw new WCNCustomException("Failed to get test finish state from the tester");

                        string measResult = "";
                        do
                        {
                            measResult += base.ReadString();
                        } while (!measResult.Contains("\\n"));

                        measResult = measResult.Replace("\\n", "");
                        string[] resultStringArray = measResult.Split(new char[] { ',' });
                        // This condition must match the one above that chose the -3..3 offsets.
                        // Otherwise the field indices below would be read from a reply laid out
                        // for the other offset set.
                        if (k == 0 && txChannel == 3 || k == 6 && txChannel == 39 || k == 12 && txChannel == 75)
                        {
                            if (gatedMeasurement)
                            {
                                if (!double.TryParse(resultStringArray[6], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[7], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[21], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                // The order of results is channel order, and the reference power
                                // goes in the middle slot. In gated mode the reference comes from
                                // field 31; in ungated mode it comes from field 18.
                                if (!double.TryParse(resultStringArray[31], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for center channel");
                                i++;
                                if (!double.TryParse(resultStringArray[22], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[10], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[11], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;

                                NChannel = NChannel + 7; //NChannel appears starting from 3 (-3). So 3 + 7 = 10, which is correct.


                            }
                            else
                            {
                                if (!double.TryParse(resultStringArray[6], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[7], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[8], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[18], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for center channel");
                                i++;
                                if (!double.TryParse(resultStringArray[9], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[10], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;
                                if (!double.TryParse(resultStringArray[11], out results[i]))
                                    throw new WCNCustomException("Failed to parse result for ACP test");
                                i++;


                                NChannel = NChannel + 7;
                            }
                        }
                        else
                        {
                            if (!double.TryParse(resultStringArray[6], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;
                            if (!double.TryParse(resultStringArray[7], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;
                            if (!double.TryParse(resultStringArray[8], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;
                            if (!double.TryParse(resultStringArray[9], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;
                            if (!double.TryParse(resultStringArray[10], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;
                            if (!double.TryParse(resultStringArray[11], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                            i++;

                            NChannel = NChannel + 6;
                        } //else

                    } //For round

                } //If allChannels = false

            } // Try
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:SPEC:ACP");
            }

        }

        public void MeasureEDRPhaseEncoding(int txChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double packetsWithNoBitErrorsPercent)
        {
            packetsWithNoBitErrorsPercent = -999;

            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);

                WriteStringWithErrorCheck("2;CONF:MOD:ENC:CONT:REP SING,NONE,NONE"); // Modulation test mode
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:ENC:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets

                // Configure the TxTest Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT"); // TX Test
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TXT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Set Mode

                // Set the center frequency for the carrier
                base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Packet Type for the Test
                SetPacketType(packetType, BTTestType.TxMode);

                // Set the Tx HopSet and wait for the command to execute
                base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;INIT:MOD:ENC");
                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:MOD:ENC?");
                // The fetch is sent before the poll, so the status byte signals that the reply is
                // ready to read.
                SerialPollForResultAvaliable();
                
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                // PEDR (Status, Packets Without bit errors,  Packets with less than 10 bit errors, Avg Bits in error, Max Bits in Error)
                if (!double.TryParse(resultStringArray[1].Replace("\\n", ""), out packetsWithNoBitErrorsPercent))
                    throw new WCNCustomException("Failed to measure/parse EDR phase encoding");
            }
            finally
            {
                WriteStringWithErrorCheck("2;ABOR:MOD:ENC");
            }
        }

        public void MeasureGFSKInitialCarrierFrequencyTolerance(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double frequencyTolerance)
        {
            frequencyTolerance = -999;
            try
            {
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);

                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:REP SING,NONE,NONE"); // Continous mode
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:RMOD SCAL"); // SCALAR mode   
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MFR:UNIT CH"); // Test result display in CH

                // Set the Hopping Mode
                if (hoppingMode)
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                else
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Packet Type for the Test
                SetPacketType(packetType, testType);

                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        break;
                    case BTTestType.TxMode: // TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        base.WriteString("2;PROC:SSIG:TMOD:TXT:PATT SPRS;*OPC?");
                        break;
                }

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Master Mode at channel
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:MFR {0}", txChannel)); // Single Measurement

                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Wait for CBT to settled

                switch (testType)
                {
                    case BTTestType.Loopback:
                        base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel)); // This assumes n x n LBT configuration
                        break;
                    case BTTestType.TxMode:
                        base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                        break;
                }

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Fast query for the TestBox to finish the measurement
                WriteStringWithErrorCheck("2;INIT:MOD:DEV"); // Set the initial query
                base.WriteString("2;FETC:MOD:DEV?");
                SerialPollForResultAvaliable();

                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                if (!double.TryParse(resultStringArray[3].Replace("\\n", ""), out frequencyTolerance))
                    throw new WCNCustomException("Failed to measure/parse frequency tolerance");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:MOD:DEV");
            }
        }

        public void MeasureGFSKCarrierFrequencyDrift(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out double maxDrift, out double maxDriftRate)
        {
            maxDrift = -999;
            maxDriftRate = -999;
            try
            {
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);

                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:REP SING,NONE,NONE"); // Continous mode
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:RMOD SCAL"); // SCALAR mode   
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MFR:UNIT CH"); // Test result display in CH

                // Set the Hopping Mode
                if (hoppingMode)
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                else
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Packet Type for the Test
                SetPacketType(packetType, testType);

                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT P11"); // Set default pattern. Payload is written here as well poorly documented on the API
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        break;

                    case BTTestType.TxMode: // TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        base.WriteString("2;PROC:SSIG:TMOD:TXT:PATT SPRS;*OPC?");
                        break;
                }
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Master Mode at channel
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:MFR {0}", txChannel)); // Single Measurement
                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Wait for CBT to settled

                switch (testType)
                {
                    case BTTestType.Loopback:
                        base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel)); // This assumes n x n LBT configuration
                        break;
                    case BTTestType.TxMode:
                        base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                        break;
                }
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Fast query for the TestBox to finish the measurement
                WriteStringWithErrorCheck("2;INIT:MOD:DEV"); // Set the initial query
                base.WriteString("2;FETC:MOD:DEV?");
                SerialPollForResultAvaliable();

                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                if (!double.TryParse(resultStringArray[7].Replace("\\n", ""), out maxDrift))
                    throw new WCNCustomException("Failed to measure/parse Max drift");

                if (!double.TryParse(resultStringArray[11].Replace("\\n", ""), out maxDriftRate))
                    throw new WCNCustomException("Failed to measure/parse Max drift rate");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:MOD:DEV");
            }
        }

        public void MeasureEnhancedPowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            List<double> powerSteps = new List<double>();
            try
            {
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                base.WriteString("2;SINF:FEAT:PCON:ENH?");
                // Only a reply containing ON counts as support. Any other reply stops the test
                // before the power control settings change.
                if (!base.ReadString().Contains("ON"))
                    throw new WCNCustomException("Enhanced power control option is not supported by the DUT.");

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);
                WriteStringWithErrorCheck("2;CONF:POW:REL:CONT:REP SING,NONE,NONE"); // Continous mode
                WriteStringWithErrorCheck("2;CONF:POW:REL:CONT:RMOD SCAL"); // SCALAR mode
                WriteStringWithErrorCheck("2;CONF:POW:REL:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck("2;CONF:POW:REL:MFR:UNIT CH"); // Test result display in CH
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:REL:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                // Enhanced control is set to auto before adaptive mode, and ADAP also sets the
                // other power control states to auto.
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR:ENH AUT"); // Set enhanced power control auto
                                                                       // CBT doc explicitely states that : If PCTR is set to ADAP both PCON:MODE and PCON:STAT are automatically set to AUTO.
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR ADAP"); // Set power control mode to adaptive
                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:STAT 1"); // Reset the sub test at 1

                // Set the Hopping Mode
                if (hoppingMode)
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                else
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        break;

                    case BTTestType.TxMode: // TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        base.WriteString("2;PROC:SSIG:TMOD:TXT:PATT SPRS;*OPC?");
                        break;
                }
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:REL:MFR {0}", txChannel));
                switch (testType)
                {
                    case BTTestType.Loopback: // This assumes n x n LBT configuration
                        base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
                        break;
                    case BTTestType.TxMode:
                        base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                        break;
                }

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set TXStepSize MAX
                WriteStringWithErrorCheck("2;PROC:PCON:STEP MAX");

                // Check if Power Control Status is achieved RMax - Max TX power
                base.WriteString("2;ENH:PCON:STAT?");
                string powerControlStatus = base.ReadString();
                string[] powerControlStatusArray = powerControlStatus.Split(new char[] { ',' });
                // The measurement starts only once the DUT reports RMAX. This makes the first
                // reading the maximum power.
                if (!powerControlStatusArray[0].Contains("RMAX"))
                    throw new WCNCustomException("Failed to achieve max power");

                // Set Packet Type for the Test
                SetPacketType(packetType, testType);

                // Fast query for the TestBox to finish the measurement
                WriteStringWithErrorCheck("2;INIT:POW:REL");
                base.WriteString("2;FETC:POW:REL?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                double maxPower = -999;
                if (!double.TryParse(resultStringArray[1].Replace("\\n", ""), out maxPower))
                    throw new WCNCustomException("Failed to measure/parse Max power");
                powerSteps.Add(maxPower);
                pcResults.maxPower = maxPower;

                bool state = true;
                string upDownState = "DOWN";

                //--------------Note------------------
                // Test may fail during getting minument power step as the non linear behaviour of the DUT
                // So we are setting  an upper limit of 20 power steps that may occur for the DUT
                GetEnhancedPowerResults(ref pcResults, powerSteps, ref state, upDownState);
                upDownState = "UP";
                state = true;
                GetEnhancedPowerResults(ref pcResults, powerSteps, ref state, upDownState);


                // Each step is the absolute difference of two consecutive readings, sorted so that
                // the first and last give the minimum and maximum. For example, readings 10, 6, 2
                // give steps 4 and 4. With fewer than two readings the list is empty and diffs[0]
                // throws.
                List<double> diffs = new List<double>(powerSteps.Count - 1);

                for (int i = 0; i < powerSteps.Count - 1; i++)
                {
                    diffs.Add(Math.Abs(powerSteps[i] - powerSteps[i + 1]));
                }

                diffs.Sort();

                pcResults.minStep = diffs[0];
                pcResults.maxStep = diffs[diffs.Count - 1];
                // Dynamic range is the maximum minus the minimum, rounded to 3 decimals. For
                // example, 4.0 minus -26.5 gives 30.5. If the down pass never reaches RMIN,
                // minPower keeps the default from PowerControlResults.
                pcResults.dynamicRange = Math.Round(pcResults.maxPower - pcResults.minPower, 3);
                pcResults.powerSteps = powerSteps;
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:POW:REL");
            }
        }

        public void MeasurePowerControl(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, BTTestType testType, bool hoppingMode, int numberOfPackets, double pathLossdB, out PowerControlResults pcResults)
        {
            pcResults = new PowerControlResults();
            List<double> powerSteps = new List<double>();
            try
            {
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                base.WriteString("2;SINF:FEAT:PCON?");
                if (!base.ReadString().Contains("ON"))
                    throw new WCNCustomException("Power control option is not supported by the DUT.");

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);
                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:REP SING,NONE,NONE"); // Continous mode
                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:RMOD SCAL"); // SCALAR mode   
                WriteStringWithErrorCheck("2;CONF:POW:TIME:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck("2;CONF:POW:TIME:MFR:UNIT CH"); // Test result display in CH
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:TIME:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:SSIG:PCTR:ENH OFF"); // Set enhanced power control OFF
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR ADAP"); // Set power control mode to adaptive

                // Set the Hopping Mode
                if (hoppingMode)
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                else
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");


                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the LBT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        break;

                    case BTTestType.TxMode: // Configure the TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        base.WriteString("2;PROC:SSIG:TMOD:TXT:PATT SPRS;*OPC?");
                        break;
                }
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");


                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:TIME:MFR {0}", txChannel));
                switch (testType)
                {
                    case BTTestType.Loopback: // This assumes n x n LBT configuration
                        base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
                        break;
                    case BTTestType.TxMode:
                        base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                        break;
                }

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");


                // Set Packet Type for the Test
                SetPacketType(packetType, testType);


                // Fast query for the TestBox to finish the measurement
                WriteStringWithErrorCheck("2;INIT:POW:TIME");
                base.WriteString("2;FETC:POW:TIME?");
                SerialPollForResultAvaliable();
                //----------Parse results-------------//
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                double maxPower = -999;
                if (!double.TryParse(resultStringArray[1].Replace("\\n", ""), out maxPower))
                    throw new WCNCustomException("Failed to measure/parse Max power");

                maxPower = Math.Round(maxPower, 3);
                powerSteps.Add(maxPower);
                pcResults.maxPower = maxPower;

                bool state = true;
                string upDownState = "DOWN";

                //--------------Note------------------
                // Test may fail during getting minument power step as the non linear behaviour of the DUT
                // So we are setting  an upper limit of 20 power steps that may occur for the DUT
                GetPowerResults(ref pcResults, powerSteps, ref state, upDownState);

                upDownState = "UP";
                state = true;

                GetPowerResults(ref pcResults, powerSteps, ref state, upDownState);

                List<double> diffs = new List<double>(powerSteps.Count - 1);

                for (int i = 0; i < powerSteps.Count - 1; i++)
                {
                    diffs.Add(Math.Abs(powerSteps[i] - powerSteps[i + 1]));
                }

                diffs.Sort();

                pcResults.minStep = diffs[0];
                pcResults.maxStep = diffs[diffs.Count - 1];
                pcResults.dynamicRange = Math.Round(pcResults.maxPower - pcResults.minPower, 3);
                pcResults.powerSteps = powerSteps;
            }
            finally
            {
                // The finally block restores enhanced auto power control, because this method
                // turned it off.
                WriteStringWithErrorCheck("2;CONF:SSIG:PCTR:ENH AUT"); // Reset enhanced power control auto
                                                                       // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:POW:TIME");
            }
        }

        public void MeasureGFSKModulationCharacteristics(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, BTTestType testType, double pathLossdB, out double deltaF1Avg, out double deltaF2Max, out double deltaF2byF1)
        {
            deltaF1Avg = -999;
            deltaF2byF1 = -999;
            deltaF2Max = -999;
            try
            {
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                SetDefaultTxPwrLvl(txPowerLeveldBm);

                SetPacketType(packetType, testType);
                base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Configure the TXT test mode for the test
                switch (testType)
                {
                    case BTTestType.Loopback:
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT");
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT P44");
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        if (!base.ReadString().Contains("1"))
                            throw new WCNCustomException("Failed to complete operation, failed OPC query");
                        break;

                    case BTTestType.TxMode:
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TXT:PATT P44");
                        break;
                }
                SetFixedPathloss(pathLossdB);

                // Set the frequency for the test
                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");

                if (testType == BTTestType.Loopback)
                    base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
                else
                    base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:MFR:UNIT CH"); // CH
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DEV:MFR {0}", txChannel)); // Set the channel
                WriteStringWithErrorCheck("2;CONF:MOD:DEV:BATH:THR 115.0"); //Bath tub filter, according to GFSK standards
                WriteStringWithErrorCheck("2;INIT:MOD:DEV");

                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:MOD:DEV?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//

                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                if (!double.TryParse(resultStringArray[13], out deltaF1Avg))
                    throw new WCNCustomException("Failed to measure delta F1 AVG");

                // The delta F2 figures need the P11 (1010) pattern. The P44 run above supplies
                // delta F1. The pattern is therefore switched between the two fetches, on the same
                // connection and channel.
                if (testType == BTTestType.Loopback)
                    WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT P11");
                else
                    WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TXT:PATT P11");

                WriteStringWithErrorCheck("2;INIT:MOD:DEV");

                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:MOD:DEV:EXT?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//

                result = base.ReadString();
                resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                if (!double.TryParse(resultStringArray[21], out deltaF2Max))
                    throw new WCNCustomException("Failed to measure deltaF2Max");

                double deltaF2Avg = -999;
                if (!double.TryParse(resultStringArray[13], out deltaF2Avg))
                    throw new WCNCustomException("Failed to measure delta F2 Avg");

                // This is a plain double division. A deltaF1Avg of zero gives Infinity or NaN
                // rather than an exception. For example, 110 kHz / 160 kHz gives 0.6875.
                deltaF2byF1 = deltaF2Avg / deltaF1Avg;
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:MOD:DEV");
            }
        }

        public void MeasureEDR_CFS_ModulationAccuracy(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, BTTestType testType, double pathLossdB, out double initialFreqError, out double freqError, out double blockFreqError, out double devmRMS, out double devmPeak, out double devm99Percent)
        {
            initialFreqError = -999;
            freqError = -999;
            blockFreqError = -999;
            devmRMS = -999;
            devmPeak = -999;
            devm99Percent = -999;

            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);
                WriteStringWithErrorCheck("2;CONF:MOD:DPSK:CONT:REP SING,NONE,NONE"); // Continous mode
                WriteStringWithErrorCheck("2;CONF:MOD:DPSK:CONT:RMOD SCAL");
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DPSK:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:MOD:DPSK:MMOD SING");
                WriteStringWithErrorCheck("2;CONF:MOD:DPSK:DEVM:THR 0.30,0.20");

                // Set the Hopping Mode
                if (hoppingMode)
                {
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                    if (!base.ReadString().Contains("1"))
                        throw new WCNCustomException("Failed to complete operation, failed OPC query");
                }
                else
                {
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                    if (!base.ReadString().Contains("1"))
                        throw new WCNCustomException("Failed to complete operation, failed OPC query");
                }

                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        if (!base.ReadString().Contains("1"))
                            throw new WCNCustomException("Failed to complete operation, failed OPC query");
                        break;

                    case BTTestType.TxMode: // TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TXT:PATT SPRS");
                        break;
                }

                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");
                if (testType == BTTestType.Loopback)
                    base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel)); // This assumes n x n LBT configuration
                else
                    base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;CONF:MOD:DPSK:MFR:UNIT CH");
                WriteStringWithErrorCheck(string.Format("2;CONF:MOD:DPSK:MFR {0}", txChannel));

                string testMode = "";
                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        testMode = "LBT";
                        break;
                    case BTTestType.TxMode: // TX Test mode
                        testMode = "TXT";
                        break;
                }

                switch (packetType)
                {
                    case BTPacketType.BT_2_DH1:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E21P", testMode));
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E21P 31", testMode));
                        break;
                    case BTPacketType.BT_2_DH3:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E23P", testMode));
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E23P 356", testMode));
                        break;
                    case BTPacketType.BT_2_DH5:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E25P", testMode));
                        // These payload lengths differ from the ones SetPacketType writes for the
                        // same types. For example, E25P uses 656 here and 679 there, so calling
                        // this path after SetPacketType changes the payload.
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E25P 656", testMode)); //EDR, DELS = False, 656 Octets
                        break;
                    case BTPacketType.BT_3_DH1:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E31P", testMode));
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E31P 11", testMode));
                        break;
                    case BTPacketType.BT_3_DH3:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E33P", testMode));
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E33P 536", testMode));
                        break;
                    case BTPacketType.BT_3_DH5:
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E35P", testMode));
                        WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E35P 986", testMode));
                        break;
                    default:
                        throw new WCNCustomException("Invalid packet type for the test");
                }

                WriteStringWithErrorCheck("2;INIT:MOD:DPSK");
                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:MOD:DPSK?");
                SerialPollForResultAvaliable();

                // Assign the results
                // DPSK (Status, Initial Freq Error, EVM (Peak), EVM (RMS), EVM (99%), EVM Peak BLK number)

                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });
                // The DPSK reply repeats groups of four. The values used sit at fields 1, 5, 9,
                // 13, 17 and 21, and the last field carries the end marker, which is stripped
                // here.
                if (!double.TryParse(resultStringArray[1], out initialFreqError))
                    throw new WCNCustomException("Failed to measure InitialFreqError");

                if (!double.TryParse(resultStringArray[5], out freqError))
                    throw new WCNCustomException("Failed to measure FreqError");

                if (!double.TryParse(resultStringArray[9], out blockFreqError))
                    throw new WCNCustomException("Failed to measure Blocking Freq Error");

                if (!double.TryParse(resultStringArray[13], out devmRMS))
                    throw new WCNCustomException("Failed to measure RMS DEVM");

                if (!double.TryParse(resultStringArray[17], out devmPeak))
                    throw new WCNCustomException("Failed to measure Peak DEVM");

                resultStringArray[21] = resultStringArray[21].Replace("\\n", "");
                if (!double.TryParse(resultStringArray[21], out devm99Percent))
                    throw new WCNCustomException("Failed to measure DEVM 99 percent");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:MOD:DPSK");
            }
        }

        public void MeasureTX20dBSpectrumBandwidth(int txChannel, int rxChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double detectionLeveldB, out double flKhz, out double fhKhz, out double FH_FL)
        {
            fhKhz = -999;
            flKhz = -999;
            FH_FL = -999;
            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);

                // Set Packet Type for the Test
                SetPacketType(packetType, BTTestType.Loopback);
                base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Configure the TxTest Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF

                // Wait for this command to execute
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set the frequency for the test
                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Set Mode
                base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel)); // Set Mode

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;CONF:SPEC:BWID:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:BWID:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;CONF:SPEC:BWID:CONT:RMOD ARR"); // Arrange mode should be ok
                WriteStringWithErrorCheck("2;CONF:SPEC:BWID:MMOD SING"); // Single measurement
                WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:BWID:MCH {0}", txChannel)); // Configure power at the center channel
                WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:BWID:DLEV {0}", detectionLeveldB)); // Detection level
                WriteStringWithErrorCheck("2;INIT:SPEC:BWID");

                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:SPEC:BWID?");
                SerialPollForResultAvaliable();

                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                if (!double.TryParse(resultStringArray[6], out flKhz))
                    throw new WCNCustomException("Failed to measure FL");
                if (!double.TryParse(resultStringArray[7], out fhKhz))
                    throw new WCNCustomException("Failed to measure FH");
                if (!double.TryParse(resultStringArray[8], out FH_FL))
                    throw new WCNCustomException("Failed to measure FH-FL");

                //We convert this to Khz to get a proper value to get an F_wide value in the base_eutest.py
                flKhz = flKhz / 1000;
                fhKhz = fhKhz / 1000;
                FH_FL = FH_FL / 1000;
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:SPEC:BWID");
            }
        }

        public void MeasureTXSpectrumFrequencyRange(BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double flkhz, out double fhKhz)
        {
            fhKhz = -999;
            flkhz = -999;
            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);

                // Set Packet Type for the Test
                SetPacketType(packetType, BTTestType.Loopback);
                base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Configure the TxTest Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF

                // Wait for this command to execute
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Set Mode
                // This is sent without an error check or OPC read. The lowest channel is then
                // measured straight after the range settings below.
                base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ 0,78"));

                // Configure SPEC:FRAN Measurement
                WriteStringWithErrorCheck(string.Format("2;CONF:SPEC:FRAN:CONTROL:STAT {0}", numberOfPackets));
                WriteStringWithErrorCheck("2;CONF:SPEC:FRAN:MWIN -3,7");
                WriteStringWithErrorCheck("2;CONF:SPEC:FRAN:THR -30.0");
                WriteStringWithErrorCheck("2;INIT:SPEC:FRAN");

                // Fast query for the TestBox to finish the measurement
                string fetchCommand = "2;FETC:SPEC:FRAN:STAT?";
                bool testDone = CheckForRDYState(fetchCommand);
                if (testDone)
                {
                    base.WriteString("2;FETC:SPEC:FRAN:LFR?");
                }
                else
                    throw new WCNCustomException("Failed to get test finish state from the tester");

                string measResult = ReadString();
                measResult = measResult.Replace("\\n", "");
                string[] resultStringArray = measResult.Split(new char[] { ',' });
                if (!double.TryParse(resultStringArray[0], out flkhz))
                {
                    throw new WCNCustomException("Failed to parse result for FL");
                }

                // The directions are swapped, transmitting on 78, so the upper edge is measured
                // with a window near the top of the band.
                WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:LBT:FREQ 78,0"));
                WriteStringWithErrorCheck("2;CONF:SPEC:FRAN:MWIN 73,11"); // Wait for CBT to settled
                WriteStringWithErrorCheck("2;INIT:SPEC:FRAN");

                // Fast query for the TestBox to finish the measurement
                fetchCommand = "2;FETC:SPEC:FRAN:STAT?";
                testDone = false;
                testDone = CheckForRDYState(fetchCommand);
                if (testDone)
                {
                    base.WriteString("2;FETC:SPEC:FRAN:HFR?");
                }
                else
                    throw new WCNCustomException("Failed to get test finish state from the tester");

                measResult = ReadString();
                measResult = measResult.Replace("\\n", "");
                resultStringArray = measResult.Split(new char[] { ',' });
                if (!double.TryParse(resultStringArray[0], out fhKhz))
                {
                    throw new WCNCustomException("Failed to parse result for FH");
                }
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:SPEC:FRAN");
            }
        }

        public double MeasureOutputPower(int txChannel, int rxChannel, BTPacketType packetType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB)
        {
            // Check if CBT is already connected, if connected retain the previous config

            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                double outputPow = -999;

                // Set the TX power level
                WriteStringWithErrorCheck("2;CONF:SSIG:PCTR:ENH OFF"); // Set enhanced power control OFF
                // Fixed power control keeps the DUT at the set level while output power is read.
                // The finally block restores adaptive and auto modes whether the read succeeds or
                // not.
                WriteStringWithErrorCheck("2;CONF:SSIG:PCTR FIX"); // Set power control OpenLoop
                SetDefaultTxPwrLvl(txPowerLeveldBm);

                // Set Packet Type for the Test
                SetPacketType(packetType, BTTestType.Loopback);

                // Set the Hopping Mode
                if (hoppingMode)
                {
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                    if (!base.ReadString().Contains("1"))
                        throw new WCNCustomException("Failed to complete operation, failed OPC query");
                }
                else
                {
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                    if (!base.ReadString().Contains("1"))
                        throw new WCNCustomException("Failed to complete operation, failed OPC query");
                }

                // Configure the TxTest Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS"); // Set default pattern. Payload is written here as well poorly documented on the API
                base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF

                // Wait for this command to execute
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                SetFixedPathloss(pathLossdB);

                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:RMOD SCAL"); // Scalar mode
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:TIME:CONT:STAT {0}", numberOfPackets)); // Set the number of packets
                WriteStringWithErrorCheck("2;CONF:POW:TIME:MMOD SING"); // Single measurement
                WriteStringWithErrorCheck("2;CONF:POW:TIME:MFR:UNIT CH");


                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH"); // Set Mode
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR:ENH OFF"); // Set enhanced power control OFF
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:TIME:MFR {0}", txChannel)); // Configure power at the center channel
                base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel)); // Set Mode
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;READ:POW:TIME?");
                SerialPollForResultAvaliable();
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });
                double outputPower = -999.0;
                if (double.TryParse(resultStringArray[1], out outputPower))
                    outputPow = outputPower;
                else
                    throw new WCNCustomException("Failed to measure output power");

                return outputPow;
            }
            finally
            {
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR:ENH AUT"); // Reset enhanced power control auto
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR ADAP"); // Set power control mode to adaptive
                WriteStringWithErrorCheck("2;ABOR:POW:TIME");
            }
        }

        #endregion

        public bool MakeBTConnection(double defaultPowerLeveldBm, string bluetoothAddress, int numOfAttempts, double pathLossdB)
        {
            // If a link already exists, nothing is reconfigured, so the path loss and power passed
            // in are not applied.
            if (IsConnected())
                return true;

            bool connected = false;
            bool validAddress = false;
            // Keep looping until the BT connection is successful, how many attempts configured set to 2 for the first page times
            for (int i = 0; i < numOfAttempts; i++)
            {
                CheckForStopOrAbortMessage();
                SetFixedPathloss(pathLossdB);

                WriteStringWithErrorCheck("2;CONF:MSIG:PAG:HSCH EUSA"); // Setting paging hopping, according to CBT BT support memo
                WriteStringWithErrorCheck("2;CONF:MSIG:PAG:PSRM R2"); // Setting paging scan mode, according to CBT BT support memo
                SetDefaultTxPwrLvl(defaultPowerLeveldBm);
                WriteStringWithErrorCheck("2;CONF:MSIG:PAG:TOUT 8192"); // Setting paging timeout, according to CBT BT support memo
                WriteStringWithErrorCheck("2;CONF:MSIG:SVT 8000");
                WriteStringWithErrorCheck("2;CONF:MSIG:INQ:NOR 1");
                // These addresses are fixed placeholders. When a DUT address is given, the paging
                // target set here is overwritten below.
                WriteStringWithErrorCheck("2;CONF:MSIG:BDAD '123456123456'"); // Bluetooth device address of the tester, any string should work
                WriteStringWithErrorCheck("2;CONF:MSIG:PAG:TARG '123456789012'"); // Bluetooth device address of the tester, any string should work
                // Inquire phone's bluetooth address, used to paging for query connection
                if (!String.IsNullOrEmpty(bluetoothAddress))
                {
                    WriteStringWithErrorCheck("2;CONF:MSIG:PAG:TARG '" + bluetoothAddress + "'");
                    validAddress = true;
                }
                else
                {
                    if (!InquireDUTBluetoothAddress())
                    {
                        // Inquiry failure on an attempt does not abort by itself. The loop moves
                        // on to the next attempt, and the method returns false after
                        // numOfAttempts.
                        if (i - 1 == numOfAttempts)
                            throw new WCNCustomException("Failed to inquire Bluetooth Device Under Test, Inquiry attempts done : " + (i + 1).ToString());
                    }
                    else
                        validAddress = true;
                }

                // Setting CBT to Query Connection Mode
                if (validAddress)
                {
                    WriteStringWithErrorCheck("2;PROC:SIGN:ACT TEST");
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    string result = "";

                    // The tester is polled every 100 ms until XST reports TEST or
                    // connectionTimeoutSeconds (25 s) pass. The final state is decided by
                    // IsConnected below, not by this loop.
                    do
                    {
                        CheckForStopOrAbortMessage();
                        base.WriteString("2;SIGN:XST?");
                        System.Threading.Thread.Sleep(100);
                        result = base.ReadString();
                    } while (sw.Elapsed.TotalSeconds <= connectionTimeoutSeconds && !result.Contains("TEST"));
                }

                if (IsConnected())
                    connected = true;

                if (connected)
                    break;
                else
                    ResetTestBox(true);
            }

            return connected;
        }

        public void ResetTestBox(bool reset)
        {
            if (reset)
            {
                // Close any existing connection
                WriteStringWithErrorCheck("*RST");
                // The wait after *RST gives the tester time to come back before the next command
                // is sent.
                Thread.Sleep(resetWaitTimeMs);
            }
        }

        public void InitializeTester(out string testerDetails)
        {
            WriteStringWithErrorCheck("*CLS");
            // get the version for the CBT device
            base.WriteString("*IDN?");
            string version = base.ReadString();
            testerDetails = version;

            // Disable nonvolatile memory database, since we reset with reset commands
            WriteStringWithErrorCheck("SYST:NONV:DIS");

            // TC04: Configuration and Verifying Connectivity
            base.WriteString("*CLS;*RST;*OPC?");
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");

            // Disable the global trigger for the test
            WriteStringWithErrorCheck("SYST:GTRM:COMP OFF");

            // Enable the trace indicator at remote port
            WriteStringWithErrorCheck("TRAC:REM:MODE:DISP ON");

            // Set RF clock to INTernal mode
            WriteStringWithErrorCheck("CONF:SYNC:FREQ:REF:MODE INT");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("*CLS;SYST:REM:ADDR:SEC 1,\"RF_NSig\"");
            base.WriteString("*STB?");
            // A status byte containing "0" is taken as no pending error after the port mapping.
            if (!base.ReadString().Contains("0"))
                throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("*CLS;SYST:REM:ADDR:SEC 2,\"BLUETOOTH_Sig\"");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 3,\"BLUETOOTH_NSig\"");
            base.WriteString("*STB?");
            if (!base.ReadString().Contains("0"))
                throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

            WriteStringWithErrorCheck("2;CONF:MISC:CCD ON");
            WriteStringWithErrorCheck("2;LEV:MODE AUT");

            // Map the new ports if BT LE option is installed
            // check if the BT LE option is in the instrument
            // Query the installed optoins and compare it to assign the port config
            base.WriteString("SYST:OPT?");
            string options = base.ReadString();
            string[] optionArray = options.Split(new char[] { ',' });
            Int32 optionLength = optionArray.Length;

            for (Int32 i = 0; i < optionLength; i++)
            {
                if (optionArray[i].Contains("K57"))
                {
                    // The option list is read as name and state pairs. An option name in the last
                    // position would make i + 1 run past the end of the list.
                    if (!optionArray[i + 1].Contains("enabled"))
                        break;

                    // Map the trace indicator to show the current configured ports
                    WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 4,\"BLUETOOTH_LE\"");
                    base.WriteString("*STB?");
                    if (!base.ReadString().Contains("0"))
                        throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

                    // Ensure that level should be manual for LE
                    WriteStringWithErrorCheck("4;LEV:MODE AUT");

                    // No need for further action if the option is found
                    break;
                }
            }
        }

        public bool SetupRxSensitivity(int rxChannel, int txChannel, BTPacketType packetType, bool Dirty, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, double rxPowerdBm, double berLimitPercent, double ferLimitPercent, double lprLimit)
        {
            // These limits persist and are read by later MeasureGFSK_BER_FER calls.
            rxFERLimit = ferLimitPercent;
            rxBERLimit = berLimitPercent;
            rxLPRLimit = lprLimit;


            // Connect and configure RF tester instrument for BT signaling
            WriteStringWithErrorCheck("*CLS");
            if (!IsConnected()) // Check connection
            {
                string testerVersion = "";
                InitializeTester(out testerVersion);
                MakeBTConnection(-40.0, "", 2, pathLossdB);
                if (!IsConnected())
                    throw new WCNCustomException("Bluetooth connection is not present");
            }
            // Set the Hopping Mode
            if (hoppingMode)
            {
                // Setting up Receiver measurement BT country (Europe) hopset
                base.WriteString("2;CONF:RXQ:BER:TSET1:HSCH EUSA;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");
                WriteStringWithErrorCheck("2;PROC:SIGN:HSCH EUSA");
            }
            else
            {
                // Setting up Receiver measurement BT country (Europe) hopset
                base.WriteString("2;CONF:RXQ:BER:TSET1:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");
                WriteStringWithErrorCheck("2;PROC:SIGN:HSCH RXTX");
            }

            WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Set LBT mode
            WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:DEL OFF"); // Deliction mode off
            WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PATT SPRS"); // Set pattern
            WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS");
            WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:WHIT OFF"); // Setting whitening OD 
            // The BER test set and the signalling LBT mode both get the same pattern and
            // whitening. The OPC reply only confirms the last write.
            base.WriteString("2;CONF:RXQ:BER:TSET1:WHIT OFF;*OPC?"); // Setting whitening OD

            // Wait for last command to execuite
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");

            // Set the fixed path loss
            SetFixedPathloss(pathLossdB);

            //Setting up Receiver measurement
            SetRxPowerLevel(rxPowerdBm);

            // Set Packet Type for the Test
            SetRxPacketType(packetType);

            // Set the Sig:Packet Type for proper FER measurements
            SetPacketType(packetType, BTTestType.Loopback);

            // Set the Dirty Transmitter
            WriteStringWithErrorCheck("2;CONF:MSIG:DTX:SCOP RXQ");

            // Dirty transmitter affects only the RX quality measurement, through the scope set
            // just above.
            if (Dirty == true)
            {
                WriteStringWithErrorCheck("2;CONF:MSIG:DTX STAB");
            }
            else
            {
                WriteStringWithErrorCheck("2;CONF:MSIG:DTX OFF");
            }

            // Setting up Receiver measurement
            WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:CONT:REP SING,NONE,NONE");

            // Defining the Rx Channel frequency and setup the continous message
            SetRxChannel(rxChannel, txChannel);

            // Defining number of packets
            packetsSent = numberOfPackets;
            SetNumOfRxPackets(numberOfPackets);

            return true;
        }

        private void SetRxPowerLevel(double rxPowerdBm)
        {
            try
            {
                // Wrapping the error in this exception keeps the requested level in the message.
                WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LEV " + rxPowerdBm.ToString());
            }
            catch (Exception ex)
            {
                throw new WCNCustomException(string.Format("Failed to set RX power level :{0}", rxPowerdBm.ToString()) + "Error Message: " + ex.Message);
            }
        }

        private void SetNumOfRxPackets(int numberOfPackets)
        {
            packetsSent = numberOfPackets;
            // isRxPacketEDR is only ever set to true by SetRxPacketType and never cleared. After
            // one EDR type, the 40000 cap stays in force for later classic types as well.
            if (isRxPacketEDR)
            {
                if (numberOfPackets > 40000)
                    throw new WCNCustomException("Max packets supported in EDR mode is 40000");
            }
            // The count must be written before selecting test set T1, which is then used by
            // INIT:RXQ:BER.
            WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:CONT:STAT " + numberOfPackets.ToString());
            WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET T1");
        }

        private void SetRxPacketType(BTPacketType packetType)
        {
            switch (packetType)
            {
                //GFSK
                case BTPacketType.BT_DH1:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP DH1");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:DH1P 27");
                    break;
                case BTPacketType.BT_DH3:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP DH3");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:DH3P 183");
                    break;
                case BTPacketType.BT_DH5:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP DH5");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:DH5P 339");
                    break;
                //PI / 4 - DQPSK (E2x)
                case BTPacketType.BT_2_DH1:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E21P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E21P 54");
                    isRxPacketEDR = true;
                    break;
                case BTPacketType.BT_2_DH3:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E23P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E23P 367");
                    isRxPacketEDR = true;
                    break;
                case BTPacketType.BT_2_DH5:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E25P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E25P 679");
                    isRxPacketEDR = true;
                    break;
                //8 DPSK (E3x)
                case BTPacketType.BT_3_DH1:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E31P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E31P 83");
                    isRxPacketEDR = true;
                    break;
                case BTPacketType.BT_3_DH3:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E33P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E33P 552");
                    isRxPacketEDR = true;
                    break;
                case BTPacketType.BT_3_DH5:
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:PTYP E35P");
                    WriteStringWithErrorCheck("2;CONF:RXQ:BER:TSET1:LOTS:E35P 1021");
                    isRxPacketEDR = true;
                    break;
                default:
                    throw new WCNCustomException("Invalid packet type for the test");
            }
        }

        public void MeasureGFSK_BER_FER(double rxPowerdBm, int numberOfPackets, out GFSKSensitivityResults rxGFSKResults)
        {
            try
            {
                rxGFSKResults = new GFSKSensitivityResults();
                rxGFSKResults.OverallBER = -999;
                rxGFSKResults.OverallFER = -999;
                rxGFSKResults.LPR = -999;
                // Defining number of packets and SPAN field
                SetNumOfRxPackets(numberOfPackets);

                //Setting up Receiver measurement
                SetRxPowerLevel(rxPowerdBm);

                WriteStringWithErrorCheck("2;INIT:RXQ:BER");

                // Fast query for the TestBox to finish the measurement
                int maxWaitPeriodSec = 12000;
                bool testDone = false;
                string testResult = "";
                do
                {
                    base.WriteString("2;FETC:RXQ:BER:STAT?");
                    testResult = base.ReadString();

                    if (testResult.Contains("RDY"))
                    {
                        testDone = true;
                        break;
                    }

                    maxWaitPeriodSec--;
                    CheckForStopOrAbortMessage(); //Do this before sleep to give a chance to halt
                    System.Threading.Thread.Sleep(100);
                } while (maxWaitPeriodSec > 0);

                if (testDone)
                {
                    base.WriteString("2;FETC:RXQ:BER?");
                }
                else
                    throw new WCNCustomException("Failed to get test finish state from the tester");

                string measResult = ReadString();
                measResult = measResult.Replace("\\n", "");
                string[] resultStringArray = measResult.Split(new char[] { ',' });

                // A BER parse failure throws. A later parse failure here returns with passFail
                // false instead of throwing. The outputs keep -999 for the fields not yet parsed,
                // and the abort in finally still runs.
                if (!double.TryParse(resultStringArray[0], out rxGFSKResults.OverallBER))
                {
                    rxGFSKResults.passFail = false;
                    throw new WCNCustomException("Failed to parse result string of BER from the test box");
                }
                if (!double.TryParse(resultStringArray[1], out rxGFSKResults.OverallFER))
                {
                    rxGFSKResults.passFail = false;
                    return;
                }
                if (!double.TryParse(resultStringArray[2], out rxGFSKResults.pktsReceived))
                {
                    rxGFSKResults.passFail = false;
                    return;
                }
                rxGFSKResults.pktsSent = packetsSent;

                // Check the BER and FER limits
                if (rxBERLimit >= rxGFSKResults.OverallBER && rxFERLimit >= rxGFSKResults.OverallFER)
                    rxGFSKResults.passFail = true;
                else
                    rxGFSKResults.passFail = false;

                base.WriteString("2;FETC:RXQ:BER:DET?");
                measResult = ReadString();
                measResult = measResult.Replace("\\n", "");
                resultStringArray = measResult.Split(new char[] { ',' });
                // The LPR parse result is ignored. If it fails, LPR becomes 0 and so passes any
                // non-negative limit.
                double.TryParse(resultStringArray[2], out rxGFSKResults.LPR);

                // Check the LPR limit
                if (rxLPRLimit >= rxGFSKResults.LPR)
                    rxGFSKResults.passFail = rxGFSKResults.passFail && true;
                else
                    rxGFSKResults.passFail = rxGFSKResults.passFail && false;

                if (!double.TryParse(resultStringArray[3], out rxGFSKResults.HEC))
                    throw new WCNCustomException("Failed to parse result string of HEC from the test box");

                if (!double.TryParse(resultStringArray[4], out rxGFSKResults.CRC))
                    throw new WCNCustomException("Failed to parse result string of CRC from the test box");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:RXQ:BER");
            }
        }

        public void MeasureEDRRelativeTransmitPower(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, bool hoppingMode, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double gfskPower, out double dpskPower, out double relativePower)
        {
            gfskPower = -999;
            dpskPower = -999;
            relativePower = -999;
            try
            {
                // Connect and configure RF tester instrument for BT signaling
                WriteStringWithErrorCheck("*CLS");
                if (!IsConnected()) // Check connection
                {
                    string testerVersion = "";
                    InitializeTester(out testerVersion);
                    MakeBTConnection(-40.0, "", 2, pathLossdB);
                    if (!IsConnected())
                        throw new WCNCustomException("Bluetooth connection is not present");
                }

                // Set the test parameters
                SetDefaultTxPwrLvl(txPowerLeveldBm);
                SetFixedPathloss(pathLossdB);
                WriteStringWithErrorCheck("2;CONF:POW:REL:CONT:REP SING,NONE,NONE"); // Single shot
                WriteStringWithErrorCheck("2;CONF:POW:REL:CONT:RMOD SCAL"); // SCALAR mode
                WriteStringWithErrorCheck("2;CONF:POW:REL:MMOD SING"); // Single Measurement
                WriteStringWithErrorCheck("2;CONF:POW:REL:MFR:UNIT CH"); // Test result display in CH
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:REL:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR:ENH OFF"); // Set enhanced power control OFF
                WriteStringWithErrorCheck("2;CONF:POW:TIME:CONT:STAT 1"); // Reset the sub test at 1

                // Set the Hopping Mode
                if (hoppingMode)
                    // Set the Tx HopSet and wait for the command to execute
                    base.WriteString("2;PROC:SIGN:HSCH EUSA;*OPC?");
                else
                    base.WriteString("2;PROC:SIGN:HSCH RXTX;*OPC?");
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                switch (testType)
                {
                    case BTTestType.Loopback: // Configure the BT Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY LBT"); // Loop Back
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:LBT:PATT SPRS");
                        base.WriteString("2;PROC:SSIG:TMOD:LBT:WHIT OFF;*OPC?"); // Setting whitening to OFF
                        break;

                    case BTTestType.TxMode: // TX Test mode
                        WriteStringWithErrorCheck("2;PROC:SSIG:TMOD:TMTY TXT");
                        base.WriteString("2;PROC:SSIG:TMOD:TXT:PATT SPRS;*OPC?");
                        break;
                }
                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");
                WriteStringWithErrorCheck(string.Format("2;CONF:POW:REL:MFR {0}", txChannel));
                switch (testType)
                {
                    case BTTestType.Loopback: // This assumes n x n LBT configuration
                        base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
                        break;
                    case BTTestType.TxMode:
                        base.WriteString(string.Format("2;PROC:SSIG:TXT:FREQ {0};*OPC?", txChannel));
                        break;
                }

                if (!base.ReadString().Contains("1"))
                    throw new WCNCustomException("Failed to complete operation, failed OPC query");

                // Set Packet Type for the Test
                SetPacketType(packetType, testType);

                // Fast query for the TestBox to finish the measurement
                WriteStringWithErrorCheck("2;INIT:POW:REL");
                base.WriteString("2;FETC:POW:REL?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results (GFSK power, DPSK power, relative power)
                if (!double.TryParse(resultStringArray[1], out gfskPower))
                    throw new WCNCustomException("Failed to measure relative power");

                if (!double.TryParse(resultStringArray[5], out dpskPower))
                    throw new WCNCustomException("Failed to measure relative power");

                // The GFSK, DPSK and relative power values are found at fields 1, 5 and 9, four
                // fields apart.
                if (!double.TryParse(resultStringArray[9], out relativePower))
                    throw new WCNCustomException("Failed to measure relative power");
            }
            finally
            {
                WriteStringWithErrorCheck("2;PROC:SSIG:PCTR:ENH AUT"); // Reset enhanced power control auto
                // Abort any ongoing operation
                WriteStringWithErrorCheck("2;ABOR:POW:REL");
            }
        }

        bool IWCNTesterInterface_BT_Signaling.IsConnected()
        {
            return IsConnected();
        }

        #endregion

        #region Signaling Bt LE Interface Members

        private void LEConfigure(LEPacketType LEPackettype, PayloadType payloadType, int payloadLength)
        {
            CheckForStopOrAbortMessage();
            switch (LEPackettype)
            {
                case LEPacketType.ADIP:
                    WriteStringWithErrorCheck("4;CONF:EUTS:LOTS:ADIP 31");
                    break;
                case LEPacketType.ADNP:
                    WriteStringWithErrorCheck("4;CONF:EUTS:LOTS:ADNP 31");
                    break;
                case LEPacketType.DATP:
                    WriteStringWithErrorCheck("4;CONF:EUTS:LOTS:DATP 27");
                    break;
                case LEPacketType.RFTP:
                    string lengthCommand = string.Format("4;CONF:EUTS:LOTS:RFTP " + payloadLength.ToString());
                    WriteStringWithErrorCheck(lengthCommand);
                    break;
                default:
                    break;
            }

            switch (payloadType)
            {
                case PayloadType.P11:
                    WriteStringWithErrorCheck("4;CONF:EUTS:PATT P11");
                    break;
                case PayloadType.P44:
                    WriteStringWithErrorCheck("4;CONF:EUTS:PATT P44");
                    break;
                case PayloadType.OTHER:
                    WriteStringWithErrorCheck("4;CONF:EUTS:PATT OTH");
                    break;
            }
        }

        private string GetWaveformBluetoothAddress()
        {
            string waveformBtAddress = GetConfigOptionString("BluetoothAddress");
            if (waveformBtAddress != null)
            {
                    string[] bytes = waveformBtAddress.Split(',');

                    if (bytes.Length != 6)
                        throw new WCNCustomException("Bluetooth address listed in the waveform file is not in correct format, Sample : BD,35,9C,BD,35,9C");

                    string bluetoothAddress = null;
                    for (int i = 0; i < 6; i++)
                    {
                        // Each hex byte is appended as its decimal text.
                        bluetoothAddress += byte.Parse(bytes[i], NumberStyles.HexNumber);
                    }
                    return bluetoothAddress;
            }
            else
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
        }

        private string GetConfigOptionString(string optionName)
        {
            string value = null;

            if (OptionalConfigureInfoList.ContainsKey(optionName))
            {
                value = OptionalConfigureInfoList[optionName];
            }
            return value;
        }

        #endregion

        private bool CheckForRDYState(string cmdString)
        {
            // The loop makes up to 12000 polls with a 100 ms sleep, about 20 minutes in all. A
            // state other than RUN triggers a connection check. An OFF state always throws, so a
            // stopped measurement is not waited on.
            int maxWaitPeriodSec = 12000;
            bool testDone = false;
            string testResult = "";
            do
            {
                base.WriteString(cmdString);
                testResult = base.ReadString();
                string[] resultStringArray = testResult.Split(new char[] { ',' });

                // The first field carries the measurement state. RUN means still measuring and
                // skips the connection check.
                if (!resultStringArray[0].ToUpper().Contains("RUN"))
                {
                    if (!IsConnected())
                        throw new WCNCustomException("BT connection dropped");
                    if (resultStringArray[0].ToUpper().Contains("OFF"))
                    {
                        if (!IsConnected())
                            throw new WCNCustomException("BT connection dropped");
                        else
                            throw new WCNCustomException("Measurement is turned OFF, re-run the test");
                    }
                }

                if (testResult.Contains("RDY"))
                {
                    testDone = true;
                    break;
                }

                maxWaitPeriodSec--;
                CheckForStopOrAbortMessage(); //Do this before sleep to give a chance to halt
                System.Threading.Thread.Sleep(100);
            } while (maxWaitPeriodSec > 0);

            return testDone;
        }

        private static void AddLogUserMessage(string message)
        {
            // The log writes every message type, so this entry is always logged.
            Log.Add(new Message(MessageType.DRIVER_USER_MESSAGE, "WCNTester_RSCBT", message));
        }

        private void GetEnhancedPowerResults(ref PowerControlResults pcResults, List<double> powerList, ref bool state, string upDownState)
        {
            int maxPowerSteps = 20;
            for (int i = 0; state && i < maxPowerSteps; i++)
            {
                CheckForStopOrAbortMessage();
                WriteStringWithErrorCheck(string.Format("2;PROC:PCON:STEP {0}", upDownState));

                // Check if Power Control Status is achieved RMin/Max TX power
                base.WriteString("2;ENH:PCON:STAT?");
                // The status is read right after the step command. The reading below is taken even
                // on the step that reaches the limit.
                if (upDownState == "DOWN")
                {
                    if (base.ReadString().Contains("RMIN"))
                        state = false;
                }
                else
                {
                    if (base.ReadString().Contains("RMAX"))
                        state = false;
                }

                WriteStringWithErrorCheck("2;INIT:POW:REL");
                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:POW:REL?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                double power = -999;
                if (!double.TryParse(resultStringArray[1].Replace("\\n", ""), out power))
                    throw new WCNCustomException("Failed to measure/parse power");
                power = Math.Round(power, 3);

                // Every reading is added, including the one at RMIN or RMAX, so the last step of
                // each pass counts in the step statistics.
                powerList.Add(power);

                if (!state)
                {
                    if (upDownState == "DOWN") pcResults.minPower = power;
                    else pcResults.maxPower = power;
                }
            } //Foor Loop
        }

        private void GetPowerResults(ref PowerControlResults pcResults, List<double> powerList, ref bool state, string upDownState)
        {
            int maxPowerSteps = 20;
            for (int i = 0; state && i < maxPowerSteps; i++)
            {
                CheckForStopOrAbortMessage();
                WriteStringWithErrorCheck(string.Format("2;PROC:PCON:STEP {0}", upDownState));

                // Check if Power Control Status is achieved RMin/Max TX power
                base.WriteString("2;PCON:STAT?");
                if (upDownState == "DOWN")
                {
                    if (base.ReadString().Contains("RMIN"))
                        state = false;
                }
                else
                {
                    if (base.ReadString().Contains("RMAX"))
                        state = false;
                }

                WriteStringWithErrorCheck("2;INIT:POW:TIME");
                // Fast query for the TestBox to finish the measurement
                base.WriteString("2;FETC:POW:TIME?");
                SerialPollForResultAvaliable();

                //----------Parse results-------------//
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // Assign the results
                double power = -999;
                if (!double.TryParse(resultStringArray[1].Replace("\\n", ""), out power))
                    throw new WCNCustomException("Failed to measure/parse power");
                power = Math.Round(power, 3);
                // Unlike the enhanced variant, the reading taken at the RMIN or RMAX step is not
                // added to the list; it is only stored as min or max power. The step statistics
                // therefore exclude the final step of each pass.
                if (state)
                    powerList.Add(power);

                if (!state)
                {
                    if (upDownState == "DOWN") pcResults.minPower = power;
                    else pcResults.maxPower = power;
                }
            } //Foor Loop
        }

        #region BT Low Energy Interface Implementation

        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz, out double driftF0_FnMaxKHz, out double driftF1_F0MaxKHz, out double driftF1_Fn5KHz, LePhyTypeOptions phyType)
        {
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                // The range check runs before LEConfigure, because RFTP writes lePayload straight
                // into the length command.
                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.P11, lePayload);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                // LE channel numbers are turned into MHz as 2402 + channel. For example, 0 gives
                // 2402 and 38 gives 2440.
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets

                WriteStringWithErrorCheck("4;CONF:MOD:DEV:FILT:BWID NARR");
                // READ both starts and fetches the measurement, so no separate INIT is sent for
                // LE.
                base.WriteString("4;READ:MOD:DEV?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                // The field positions follow the tester's reply order. Changing the pattern or
                // filter settings may change which values the fields hold.
                if (!double.TryParse(resultStringArray[29], out frequencyOffsetKHz))    // Fn avg - f0
                    throw new WCNCustomException("Failed to measure frequency offset");

                if (!double.TryParse(resultStringArray[3], out driftFnMaxKHz))    // Max Δf1 max - f0
                    throw new WCNCustomException("Failed to measure frequency accuracy");

                if (!double.TryParse(resultStringArray[7], out driftF0_FnMaxKHz))    // Max Δf0 - fn  
                    throw new WCNCustomException("Failed to measure frequency drift");

                if (!double.TryParse(resultStringArray[15], out driftF1_F0MaxKHz))   // Max Δf1 max - f0
                    throw new WCNCustomException("Failed to measure initial frequency drift");

                if (!double.TryParse(resultStringArray[9], out driftF1_Fn5KHz))     // Max Δf1 avg - fn  
                    throw new WCNCustomException("Failed to measure drift rate");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:MOD:DEV");
            }
        }

        public double LE_MeasureDeltaF1Average(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.P44, lePayload);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets

                WriteStringWithErrorCheck("4;CONF:MOD:DEV:FILT:BWID NARR");
                base.WriteString("4;READ:MOD:DEV?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                double deltaF1 = -999;
                if (double.TryParse(resultStringArray[17], out deltaF1))    // Average Delta F1
                    return deltaF1;
                else
                    throw new WCNCustomException("Failed to measure delta F1");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:MOD:DEV");
            }
        }

        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset, out double frequencyDrift, out double maxDriftRate, out double initialFrequencyOffset, LePhyTypeOptions phyType)
        {
            initialFrequencyOffset = -999;
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.P11, lePayload);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:FILT:BWID NARR");

                base.WriteString("4;READ:MOD:DEV?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });
                if (!double.TryParse(resultStringArray[19], out deltaF2))    // Maximum Delta F2
                    throw new WCNCustomException("Failed to measure delta F2");

                if (!double.TryParse(resultStringArray[29], out frequencyOffset))    // Frequency Offset
                    throw new WCNCustomException("Failed to measure frequency offset");

                if (!double.TryParse(resultStringArray[5], out frequencyDrift))    // Frequency Drift
                    throw new WCNCustomException("Failed to measure frequency drift");

                if (!double.TryParse(resultStringArray[11], out maxDriftRate))    // Max Drift Rate
                    throw new WCNCustomException("Failed to measure drift rate");

                // The sign of the drift rate is discarded, so only its magnitude is reported.
                maxDriftRate = Math.Abs(maxDriftRate);
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:MOD:DEV");
            }
        }

        public double LE_MeasureDeltaF2Max(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.P11, lePayload);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:FILT:BWID NARR");

                base.WriteString("4;READ:MOD:DEV?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                double deltaF2 = -999;
                if (double.TryParse(resultStringArray[19], out deltaF2))    // Maximum Delta F2
                    return deltaF2;
                else
                    throw new WCNCustomException("Failed to measure delta F2");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:MOD:DEV");
            }
        }

        public double LE_MeasureDeltaF2Average(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.P11, lePayload);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:MOD:DEV:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck("4;CONF:MOD:DEV:FILT:BWID NARR");

                base.WriteString("4;READ:MOD:DEV?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                double deltaF2Avg = -999;
                if (double.TryParse(resultStringArray[17], out deltaF2Avg))    // Average Delta F2
                    return deltaF2Avg;
                else
                    throw new WCNCustomException("Failed to measure delta F2");

            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:MOD:DEV");
            }
        }

        public double LE_MeasureOutputPower(int txChannel, LePhyTypeOptions phyType)
        {
            try
            {
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                // This uses the pathLossdB field set by SetBTVSA, not an argument. It stays at
                // -999 until SetBTVSA has been called.
                SetLEFixedPathloss(pathLossdB);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.OTHER, lePayload);

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:POW:TIME:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:POW:TIME:CONT:RMOD SCAL"); // Scalar Mode
                WriteStringWithErrorCheck(string.Format("4;CONF:POW:TIME:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets

                base.WriteString("4;READ:POW:TIME?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string[] resultStringArray = result.Split(new char[] { ',' });

                double outputPower = -999;
                if (double.TryParse(resultStringArray[1], out outputPower))
                    return outputPower;
                else
                    throw new WCNCustomException("Failed to measure output power");
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:POW:TIME");
            }
        }

        #endregion

        #region BT LE RX Testing

        public void VsgEnableRfPortMask(uint vsgPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            // The port mask is ignored, because this tester has a single generator path.
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            WriteStringWithErrorCheck("*CLS");
            if (enable)
            {
                // Values above 30000 are rejected. Zero, as the name suggests, passes through
                // unchanged to CONT:STAT.
                if ((numOfFramesZeroForContinuous) > 30000)
                    throw new WCNCustomException("Max packets supported is 30000");
                WriteStringWithErrorCheck("4;CONF:RXQ:PER:CONT:STAT " + numOfFramesZeroForContinuous);
                WriteStringWithErrorCheck("4;CONF:RXQ:RQG:PTYP RFTP"); //Radio Frequency signal test packet mode
                WriteStringWithErrorCheck("4;CONF:RXQ:RQG:PATT PRBS");

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");
                WriteStringWithErrorCheck("4;CONF:RXQ:RQG:PLEN " + lePayload.ToString()); // Default payload

                // VSGSentDone compares against this value, so it has to be stored before the run
                // starts.
                packetsSent = numOfFramesZeroForContinuous;
                WriteStringWithErrorCheck("4;INIT:RXQ:PER");
            }
            else
            {
                WriteStringWithErrorCheck("4;ABOR:RXQ:PER");
            }
        }

        public bool VSGSentDone()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            double dPacketsSent = 0.0;

            do
            {
                base.WriteString("4;FETC:RXQ:PER:STAT?");
                SerialPollForResultAvaliable();
                string result = base.ReadString();
                string measResult = result.Replace("\\n", "");
                string[] resultStringArray = measResult.Split(new char[] { ',' });

                // 10 seconds is still allowed to Rx 12000 Packets on CBT 
                // 400 seconds if added as there is some issues checking the rose and schwarz fw with BT
                if (sw.Elapsed.TotalSeconds > 400)
                {
                    throw new WCNCustomException("VSGSent Done never happended. Either test equipment is not in correct state. Sugguest power cycle CBT");
                }
                // The status reply must have exactly 3 fields, with the sent-packet count in the
                // third. Waiting ends only when that count equals packetsSent exactly. The 400 s
                // limit is the only other exit.
                if (resultStringArray.Length == 3)
                    dPacketsSent = Convert.ToDouble(resultStringArray[2]);
                else
                    throw new WCNCustomException("Result length is not 3.");

            } while (dPacketsSent != packetsSent);

            WriteStringWithErrorCheck("4;ABOR:RXQ:PER");
            
            return true;
        }

        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            // The generator path loss is forced to zero here, so signalLeveldBm is applied as
            // given. It must lie between -90 and 0 dBm.
            SetLEFixedPathloss(0.0);
            WriteStringWithErrorCheck("*CLS");
            WriteStringWithErrorCheck("4;CONF:RXQ:RQG:FREQ:UNIT MHZ");
            WriteStringWithErrorCheck("4;CONF:RXQ:RQG:FREQ " + frequencyMHz);

            if (signalLeveldBm < -90.0 || signalLeveldBm > 0.0)
                throw new WCNCustomException("Signal power must be set between -90.0 dBm and 0.0 dBm.");

            WriteStringWithErrorCheck("4;CONF:RXQ:RQG:LEV " + signalLeveldBm);
        }

        #endregion

        /// <summary>
        /// The wlan argument is not used. A reset is followed by the full port setup in
        /// GetTesterVersion.
        /// </summary>
        public void ConnectToTester(bool wlan = false)
        {
            ResetTestBox(true);
            GetTesterVersion();
        }

        public void DisconnectToTester()
        {
            WriteStringWithErrorCheck("*CLS");
            // A reset is used as the disconnect. Any link and all settings are dropped.
            base.WriteString("*RST;*OPC?");
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");
        }

        public string GetTesterVersion()
        {
            WriteStringWithErrorCheck("*CLS");
            // get the version for the CBT device
            base.WriteString("*IDN?");
            string version = base.ReadString();

            // Disable nonvolatile memory database, since we reset with reset commands
            WriteStringWithErrorCheck("SYST:NONV:DIS");

            // TC04: Configuration and Verifying Connectivity
            base.WriteString("*CLS;*RST;*OPC?");
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");

            // Disable the global trigger for the test
            WriteStringWithErrorCheck("SYST:GTRM:COMP OFF");

            // Enable trace on remote port
            WriteStringWithErrorCheck("TRAC:REM:MODE:DISP ON");

            // Set RF clock to INTernal mode
            WriteStringWithErrorCheck("CONF:SYNC:FREQ:REF:MODE INT");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 1,\"RF_NSig\"");
            base.WriteString("*STB?");
            if (!base.ReadString().Contains("0"))
                throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 2,\"BLUETOOTH_Sig\"");
            base.WriteString("*STB?");
            if (!base.ReadString().Contains("0"))
                throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

            // Map the trace indicator to show the current configured ports
            WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 3,\"BLUETOOTH_NSig\"");
            base.WriteString("*STB?");
            if (!base.ReadString().Contains("0"))
                throw new WCNCustomException("Failed to confirm status byte, failed STB? query");


            WriteStringWithErrorCheck("2;CONF:MISC:CCD ON");

            WriteStringWithErrorCheck("2;LEV:MODE AUT");

            // Map the new ports if BT LE option is installed
            // check if the BT LE option is in the instrument
            // Query the installed optoins and compare it to assign the port config
            base.WriteString("SYST:OPT?");
            string options = base.ReadString();
            string[] optionArray = options.Split(new char[] { ',' });
            Int32 optionLength = optionArray.Length;

            for (Int32 i = 0; i < optionLength; i++)
            {
                if (optionArray[i].Contains("K57"))
                {
                    if (!optionArray[i + 1].Contains("enabled"))
                        break;

                    // Map the trace indicator to show the current configured ports
                    WriteStringWithErrorCheck("SYST:REM:ADDR:SEC 4,\"BLUETOOTH_LE\"");
                    base.WriteString("*STB?");
                    if (!base.ReadString().Contains("0"))
                        throw new WCNCustomException("Failed to confirm status byte, failed STB? query");

                    // Ensure that level should be manual for LE
                    WriteStringWithErrorCheck("4;LEV:MODE AUT");

                    // No need for further action if the option is found
                    break;
                }
            }

            return version;
        }

        public bool ScpiProtocolEnabled()
        {
            return false;
        }

        public void SetBTVSA(double rfFreqMHz, double expectedPowerLeveldB, double externalAttenuation, double triggerLevelDb, double triggerPreTime)
        {
            // Only the attenuation is kept. It becomes the path loss for the LE measurements.
            this.pathLossdB = externalAttenuation;
        }

        public void VSGLoadWaveform(string ConfigFileKey)
        {
        }

        /// <summary>
        /// This tester never reports the EVNEZO SCPI variant, so the flag is always false.
        /// </summary>
        public void SetPERIntegrity(bool status, out bool isQTISCPI)
        {
            isQTISCPI = false;
            if (status == true)
            {
                WriteStringWithErrorCheck("4;CONF:RXQ:PER:RINT ON");
            }
            else
            {
                WriteStringWithErrorCheck("4;CONF:RXQ:PER:RINT OFF");
            }
        }

        public void SetLEDirtyOrClean(bool dirty, out bool isQTISCPI)
        {
            isQTISCPI = false;
            if (dirty == true)
            {
                WriteStringWithErrorCheck("4;CONF:RXQ:RQG:DTX STAB");
            }
            else
            {
                WriteStringWithErrorCheck("4;CONF:RXQ:RQG:DTX OFF");
            }
        }

        public void SetLEStableModulation(bool useStableModulation)
        {
        }

        public void LE_MeasureInbandEmission(int txChannel, out double[] results, LePhyTypeOptions phyType)
        {
            try
            {
                // Measure the output power level
                LE_MeasureOutputPower(txChannel, phyType);
                results = new double[ThreeChannelACPResultLength];

                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                SetLEFixedPathloss(pathLossdB);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (txChannel + 2402));

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.OTHER, lePayload);

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:SPEC:ACP:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:SPEC:ACP:DMOD AVG");
                WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets
                WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", txChannel));
                base.WriteString("4;READ:SPEC:ACP?");
                SerialPollForResultAvaliable();

                // Reading the test result values
                string result = base.ReadString();
                string measResult = result.Replace("\\n", "");
                string[] resultStringArray = measResult.Split(new char[] { ',' });
                int arrayRefLength = resultStringArray.Length;

                // Based on CBT results configuration, we have different channel so we need different parsing pattern
                for (int i = 0; i < ThreeChannelACPResultLength; i++)
                {
                    // With 7 slots the middle index is 7/2 = 3, which takes the reference from the
                    // last field. Slots 0 to 2 come from fields 6 to 8. Slots 4 to 6 come from
                    // fields 9 to 11, because i + 5 maps 4 to 9.
                    if (i == ThreeChannelACPResultLength / 2)
                    {
                        // parsing reference level result
                        if (!double.TryParse(resultStringArray[arrayRefLength - 1], out results[i]))
                            throw new WCNCustomException("Failed to parse result for ACP test");
                    }
                    else
                    {
                        if (i < ThreeChannelACPResultLength / 2)
                        {
                            if (!double.TryParse(resultStringArray[i + 6], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                        }
                        else if (i > ThreeChannelACPResultLength / 2)
                        {
                            if (!double.TryParse(resultStringArray[i + 5], out results[i]))
                                throw new WCNCustomException("Failed to parse result for ACP test");
                        }
                    }
                }
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:SPEC:ACP");
            }
        }

        public void LE_MeasureInbandEmissionAllChannels(ACPChannelMode channelMode, out double[] results, LePhyTypeOptions phyType = LePhyTypeOptions.LE_1M_PHY)
        {
            try
            {
                results = new double[AllChannelACPResultLength];

                // CBT uses 5 packets for this measurement
                numberOfPackets = 5;

                //Set the center channel.
                int center_channel = 0;

                switch (channelMode)
                {
                    case ACPChannelMode.LOW:
                        center_channel = 4;
                        break;
                    case ACPChannelMode.MID:
                        center_channel = 38;
                        break;
                    case ACPChannelMode.HIGH:
                        center_channel = 74;
                        break;
                }

                // Measure the output power level
                LE_MeasureOutputPower(center_channel, phyType);
                // Clear the RF tester status command
                WriteStringWithErrorCheck("*CLS");

                SetLEFixedPathloss(pathLossdB);

                // Set the frequency for the test
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ:UNIT MHZ");
                WriteStringWithErrorCheck("4;CONF:EUTS:FREQ " + (center_channel + 2402));

                if (lePayload > 255 || lePayload < 0)
                    throw new WCNCustomException("LE payload length supported is between 0 - 255");

                LEConfigure(LEPacketType.RFTP, PayloadType.OTHER, lePayload);

                // Configure the measurement for single packet test
                WriteStringWithErrorCheck("4;CONF:SPEC:ACP:CONT:REP SING,NONE,NONE");
                WriteStringWithErrorCheck("4;CONF:SPEC:ACP:DMOD AVG");
                WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CONT:STAT {0}", numberOfPackets)); // Set the numbe of packets

                // This replaces the 80-element array above. All three modes write up to index 80.
                results = new double[81]; // 3 channels away from center channel (to cover the worst case offset of 4 adjacent channels) 
                int j = 0;
                double[] resultArray = new double[81];
                int placementIndex = 0;
                string[] measResultArray = new string[81];

                switch (channelMode)
                {
                    case ACPChannelMode.LOW:
                        WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", center_channel));
                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -3,-2,-1,1,2,3");
                        resultArray = GetACPValues();
                        // A reference-mode reply has 37 fields. The reference is the last one, and
                        // the channel values start at field 12.
                        results[5] = resultArray[36]; // Reference
                        j = 12; // The first 12 is the info lines

                        // For the Low centre 4, channels 1 to 3 go to slots 2 to 4 and channels 5
                        // to 7 go to slots 6 to 8. The centre reference goes to slot 5. Channels 0
                        // and -1 are taken next into slots 0 and 1.
                        for (int i = 2; i < 2 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }
                        for (int i = 6; i < 6 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }

                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -5,-4,OFF,OFF,OFF,OFF");
 
                        measResultArray = GetACPValuesString();

                        if (!double.TryParse(measResultArray[12], out results[0]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        if (!double.TryParse(measResultArray[13], out results[1]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        // The remaining 12 blocks of 6 start at channel 8 (11 - 3) and fill slots
                        // 9 to 80 in channel order. The centre advances by 6 each time.
                        center_channel = 11;
                        placementIndex = 9;
                        for(int i = 0; i < 12; i++)
                        {
                            WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", center_channel));
                            WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -3,-2,-1,0, 1, 2");

                            resultArray = GetACPValues();

                            j = 12; // The first 12 is the info lines

                            for (int k = 0; k < 6; k++)
                            {
                                results[placementIndex] = resultArray[j];
                                placementIndex++;
                                j++;
                            }
                            center_channel = center_channel + 6;
                        }
                        break;

                    case ACPChannelMode.MID:
                        WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", center_channel));
                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -3,-2,-1,1,2,3");
                        resultArray = GetACPValues();
                        results[39] = resultArray[36]; // Reference
                        j = 12; // The first 12 is the info lines

                        for (int i = 36; i < 36 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }
                        for (int i = 40; i < 40 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }
                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL OFF,OFF,OFF,OFF,40,41");
                        measResultArray = GetACPValuesString();

                        if (!double.TryParse(measResultArray[16], out results[79]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        if (!double.TryParse(measResultArray[17], out results[80]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        // From the Mid centre 38, each round takes three channels below, walking
                        // down from slot 33, and three above, walking up from slot 43. The offsets
                        // widen by 3 per round. placementIndex moves back 6 because the loop
                        // advanced it by 3.
                        placementIndex = 33;
                        int upperPlacementIndex = 43;
                        int lowerOffset = -4;
                        int upperOffset = 4;
                        for (int i = 0; i < 12; i++)
                        {
                            WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:MFR:REL {0},{1},{2},{3},{4},{5}", lowerOffset - 2, lowerOffset - 1, lowerOffset, upperOffset, upperOffset + 1, upperOffset + 2));
                            resultArray = GetACPValues();

                            j = 12; // The first 12 is the info lines

                            for (int k = 0; k < 3; k++)
                            {
                                results[placementIndex] = resultArray[j];
                                placementIndex++;
                                j++;
                            }
                            for (int k = 0; k < 3; k++)
                            {
                                results[upperPlacementIndex] = resultArray[j];
                                upperPlacementIndex++;
                                j++;
                            }
                            lowerOffset = lowerOffset - 3;
                            upperOffset = upperOffset + 3;
                            placementIndex = placementIndex - 6;
                        }
                        break;

                    case ACPChannelMode.HIGH:
                        WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", center_channel));
                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -3,-2,-1,1,2,3");
                        resultArray = GetACPValues();
                        results[75] = resultArray[36]; // Reference
                        j = 12; // The first 12 is the info lines

                        for (int i = 72; i < 72 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }
                        for (int i = 76; i < 76 + 3; i++)
                        {
                            results[i] = resultArray[j];
                            j++;
                        }
                        WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL OFF,OFF,OFF,OFF,4,5");
                        measResultArray = GetACPValuesString();

                        if (!double.TryParse(measResultArray[16], out results[79]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        if (!double.TryParse(measResultArray[17], out results[80]))
                            throw new WCNCustomException("Failed to parse result for ACP test");

                        // From the High centre 74, blocks of 6 start at channel 65 (68 - 3) and
                        // move down 6 channels and 6 slots per round. The loop advances 6, so
                        // placementIndex is reduced by 12.
                        center_channel = 68;
                        placementIndex = 66;
                        for (int i = 0; i < 12; i++)
                        {
                            WriteStringWithErrorCheck(string.Format("4;CONF:SPEC:ACP:CFR {0}", center_channel));
                            WriteStringWithErrorCheck("4;CONF:SPEC:ACP:MFR:REL -3,-2,-1,0, 1, 2");

                            resultArray = GetACPValues();

                            j = 12; // The first 12 is the info lines

                            for (int k = 0; k < 6; k++)
                            {
                                results[placementIndex] = resultArray[j];
                                placementIndex++;
                                j++;
                            }
                            center_channel = center_channel - 6;
                            placementIndex = placementIndex - 12;
                        }
                        break;
                }
            }
            finally
            {
                // Abort any ongoing operation
                WriteStringWithErrorCheck("4;ABOR:SPEC:ACP");
            }
        }

        private double[] GetACPValues()
        {
            // I single channel mode we have 37 result values returned by the test box
            base.WriteString("4;READ:SPEC:ACP?");
            SerialPollForResultAvaliable();

            // Reading the test result values
            string result = base.ReadString();
            string measResult = result.Replace("\\n", "");
            string[] resultStringArray = measResult.Split(new char[] { ',' });

            double[] tempResultArray = new double[37];
            var arrayRefLength = resultStringArray.Length;

            // Exactly 37 fields are required. Any other count, or any field that does not parse,
            // throws instead of returning partial data.
            if (arrayRefLength == 37)
            {
                for (int i = 0; i < resultStringArray.Length; i++)
                {
                    try
                    {
                        tempResultArray[i] = double.Parse(resultStringArray[i]);
                    }
                    catch (Exception)
                    {
                        throw new WCNCustomException("Failed to parse LE ACP results from CBT");
                    }
                }
            }
            else
                throw new WCNCustomException("Failed to parse LE ACP results from CBT");

            return tempResultArray;
        }
        
        private string[] GetACPValuesString()
        {
            // I single channel mode we have 37 result values returned by the test box
            base.WriteString("4;READ:SPEC:ACP?");
            SerialPollForResultAvaliable();

            // Reading the test result values
            string result = base.ReadString();
            string measResult = result.Replace("\\n", "");
            string[] resultStringArray = measResult.Split(new char[] { ',' });

            var arrayRefLength = resultStringArray.Length;

            // Unlike GetACPValues, only non-empty is checked, so callers indexing fields 12 to 17
            // depend on the reply being long enough.
            if (arrayRefLength > 0)
                return resultStringArray;
            else
                throw new WCNCustomException("Failed to parse LE ACP results from CBT");
        }
        
        public void SetLEPayloadExtension(int lePayload = 37)
        {
            this.lePayload = lePayload;
        }

        #region IWCNTesterInterface_BLE Members

        public void SetLEPhyMode(LePhyTypeOptions phyMode)
        {

        }

        #endregion

        private void SetDefaultTxPwrLvl(double txPower)
        {
            WriteStringWithErrorCheck("*CLS");
            // *CLS clears earlier errors first, so the error check that follows reports only this
            // command.
            WriteStringWithErrorCheck(string.Format("2;CONF:MSIG:TXL " + txPower));
        }

        private bool IsConnected()
        {
            base.WriteString("2;SIGN:STAT?");
            string result = base.ReadString();
            // Any reply containing CONN counts as connected. The match ignores case.
            if (result.ToUpper().Contains("CONN"))
                return true;
            else
                return false;
        }

        #region - Poll for queries -

        /// <summary>
        /// Check to see if the Test Script has finished
        /// </summary>
        /// <returns></returns>
        private bool IsTestScriptCompleted()
        {
            // The mask is passed as a byte. All INSQuery values fit in 4 bits.
            byte testScriptStatus = (byte)INSQuery.TestScriptComplete;
            return CheckINSQuery(testScriptStatus);
        }

        /// <summary>
        /// Check to see if Inquiry has finished
        /// </summary>
        /// <returns></returns>
        private bool IsInquiryCompleted()
        {
            byte InquiryOperationStatus = (byte) INSQuery.InquiryComplete;
            return CheckINSQuery(InquiryOperationStatus);
        }

        /// <summary>
        /// This is for status reporting operations
        /// 3rd bit Connected
        /// 2nd bit Disconnected
        /// 1st bit Test script complete
        /// 0th bit Incon operation complete
        /// </summary>
        /// <param name="insQueryType"></param>
        /// <returns></returns>
        private bool CheckINSQuery(byte insQueryType)
        {
            CheckQSPRStopOrAbort();
            base.WriteString("*INS?");
            // The integer reply is formatted as upper-case hex so that one digit can be picked
            // out.
            Int32 readInteger = Convert.ToInt32(base.ReadInteger());
            string hexNumber = readInteger.ToString("X");

            // Ignore the first Hex value
            byte checkStatus = 0;
            // The reply is turned into hex and the second digit is kept, so 0x24 is read as 4. A
            // one-digit reply such as 0x4 is used as it is. A value of zero yields an empty check
            // status, so only a mask that is already 15 would pass.
            if (hexNumber.Length >= 2)
            {
                checkStatus = byte.Parse(hexNumber.Substring(1, 1), NumberStyles.HexNumber);
            }
            else if (hexNumber.Length == 1)
            {
                checkStatus = byte.Parse(hexNumber, NumberStyles.HexNumber);
            }

            // Using bitwise OR and hardcoded 15 for better speed
            Int32 result = checkStatus | insQueryType;
            if (result == 15)
                return true;
            else
                return false;
        }
        #endregion
        private void CheckSystemError()
        {
            base.WriteString("SYSTem:ERRor?");
            string testerResponse = base.ReadString();
            testerResponse = testerResponse.Replace("\\n", "");
            string[] responseArray = testerResponse.Split(new char[] { ',' });
            // The first field is the error code. Any value other than "0" throws with the message
            // from the second field. Every WriteStringWithErrorCheck pays for this extra query.
            if (responseArray[0] != "0")
                throw new WCNCustomException(string.Format("Error communicating with the device or command not accepted, error message: {0}", responseArray[1]));
        }

        private void SetAddressEUT(string dutAddress)
        {
            string cmdString = "SYSCFG EUTADDR, " + dutAddress;
            WriteStringWithErrorCheck(cmdString);
        }

        private void SetAddressSourceEUT()
        {
            // The command text gains a second "Manual", which the tester receives as written.
            string cmdString = "SYSCFG EUTSRCE,Manual";
            // Manual
            WriteStringWithErrorCheck(string.Format(cmdString + "Manual"));
        }

        private void SetLEFixedPathloss(double pathLossdB)
        {
            WriteStringWithErrorCheck(string.Format("4;SENS:CORR:LOSS " + pathLossdB));
            WriteStringWithErrorCheck(string.Format("4;SOUR:CORR:LOSS " + pathLossdB));
        }

        private void SetFixedPathloss(double pathLossdB)
        {
            WriteStringWithErrorCheck(string.Format("2;SENS:CORR:LOSS " + pathLossdB));
            WriteStringWithErrorCheck(string.Format("2;SOUR:CORR:LOSS " + pathLossdB));
        }

        /// <summary>
        /// This Query loops reading serial poll status byte and query the internal interanal status registry to check if the command is completed
        /// This will help retrieve timely updated results
        /// </summary>
        private void SerialPollForResultAvaliable()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // The loop polls every 100 ms. Any non-zero status byte ends it, so a leftover status
            // bit can end the wait early. Before each poll it checks for a user stop and the 600 s
            // limit.
            int timeoutSeconds = 600;
            do
            {
                CheckForStopOrAbortMessage();
                if (sw.Elapsed.TotalSeconds > timeoutSeconds)
                    throw new WCNCustomException(string.Format("Failed to get polled results - timed out : Timeout - {0} seconds", timeoutSeconds));

                // Serial poll exists only on GPIB, so any other transport fails on the first poll.
                if (!(streamInterface is IGPIB))
                    throw new WCNCustomException("This test equipment only support GPIB interface");

                short serialPoll = ((IGPIB)streamInterface).SerialPoll();

                // Any non zero status byte means the result is available
                if (serialPoll != 0)
                    break;
                else
                    Thread.Sleep(100); // Sleep for 100ms, To handle Serial poll monitoring issue 
            } while (true);
        }

        private bool InquireDUTBluetoothAddress()
        {
            // Setting CBT to Inquiry Mode
            WriteStringWithErrorCheck("2;PROC:SIGN:ACT INQ");

            string result = "";
            int loopCount = 0;
            do
            {
                CheckForStopOrAbortMessage();
                base.WriteString("2;SIGN:XST?;:FETC:SIGN:PTAR?");
                System.Threading.Thread.Sleep(100);
                result = base.ReadString();
                loopCount++;
                // The loop makes up to 150 polls of 100 ms plus read time, roughly 15 s or more,
                // before the inquiry counts as failed.
                if (loopCount > 150)
                    return false;
            } while (!result.Contains("SBY") && !result.Contains("TEST"));

            WriteStringWithErrorCheck("2;CONF:SIGN:PTAR BD01");
            return true;
        }

        private void CheckQSPRStopOrAbort()
        {
        }

        #region Private Properties

        public string ConfigCommand
        {
            get { return configCommand; }
            set { configCommand = value; }
        }

        private string configCommand;

        private void SetTestType(BT_TestType testType)
        {
            switch (testType)
            {
                case BT_TestType.BT_OP:
                    ConfigCommand = "OPCFG ";
                    break;
                case BT_TestType.BT_PC:
                    ConfigCommand = "PCCFG ";
                    break;
                case BT_TestType.BT_EPC:
                    ConfigCommand = "EPCCFG ";
                    break;
                case BT_TestType.BT_MI:
                    ConfigCommand = "MICFG ";
                    break;
                case BT_TestType.BT_IC:
                    ConfigCommand = "ICCFG ";
                    break;
                case BT_TestType.BT_CD:
                    ConfigCommand = "CDCFG ";
                    break;
                case BT_TestType.BT_SS:
                    ConfigCommand = "SSCFG ";
                    break;
                case BT_TestType.BT_MS:
                    ConfigCommand = "MSCFG ";
                    break;
                case BT_TestType.BT_MP:
                    ConfigCommand = "MPCFG ";
                    break;
                case BT_TestType.BT_ERP:
                    ConfigCommand = "ERPCFG ";
                    break;
                case BT_TestType.BT_ECM:
                    ConfigCommand = "ECMCFG ";
                    break;
                case BT_TestType.BT_EDP:
                    ConfigCommand = "EDPCFG ";
                    break;
                case BT_TestType.BT_EBS:
                    ConfigCommand = "EBSCFG ";
                    break;
                case BT_TestType.BT_EFS:
                    ConfigCommand = "EFSCFG ";
                    break;
                case BT_TestType.BT_EMP:
                    ConfigCommand = "EMPCFG ";
                    break;
                case BT_TestType.LE_OP:
                    ConfigCommand = "LEOPCFG ";
                    break;
                case BT_TestType.LE_ICD:
                    ConfigCommand = "LEICDCFG ";
                    break;
                case BT_TestType.LE_MI:
                    ConfigCommand = "LEMICFG ";
                    break;
                case BT_TestType.LE_SS:
                    ConfigCommand = "LESSCFG ";
                    break;
                case BT_TestType.LE_MP:
                    ConfigCommand = "LEMPCFG ";
                    break;
                case BT_TestType.LE_PER:
                    ConfigCommand = "LEPRICFG ";
                    break;
                case BT_TestType.BT_ALL:

                    break;
                default:
                    throw new WCNCustomException("Failed to set test type");
            }
        }

        private void SetRxChannel(int rxChannel, int txChannel)
        {
            // Set the frequency for the test
            WriteStringWithErrorCheck("2;PROC:SIGN:FREQ:UNIT CH");
            base.WriteString(string.Format("2;PROC:SSIG:LBT:FREQ {0},{1};*OPC?", txChannel, rxChannel));
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");

            // The BER test set uses a "CH" suffix on each channel, while the LBT command above
            // uses bare numbers. Both must name the same pair.
            base.WriteString(string.Format("2;CONF:RXQ:BER:TSET1:FREQ {0}CH,{1}CH;*OPC?", txChannel, rxChannel));
            if (!base.ReadString().Contains("1"))
                throw new WCNCustomException("Failed to complete operation, failed OPC query");
        }

        private void SetNumPackets(int numPackets)
        {
            // The accepted range is 1 to 10000. Zero and negative values are rejected, as are
            // larger counts.
            if (numPackets <= 10000 && numPackets > 0)
                WriteStringWithErrorCheck(string.Format(ConfigCommand + scriptNumber + ", NUMPKTS, " + numPackets));
            else
                throw new WCNCustomException("Num of Packets Supported range is (1 - 10000) packets");
        }

        /// <summary>
        /// Only LBT and TXT are valid test types; any other throws before a packet type is written.
        /// Each packet type is written with a fixed payload length.
        /// </summary>
        private void SetPacketType(BTPacketType packetType, BTTestType testType)
        {
            string testMode = "";
            switch (testType)
            {
                case BTTestType.Loopback: // Configure the BT Test mode
                    testMode = "LBT";
                    break;
                case BTTestType.TxMode: // TX Test mode
                    testMode = "TXT";
                    break;
                default:
                    throw new WCNCustomException("Invalid test type");
            }

            switch (packetType)
            {
                case BTPacketType.BT_DH1:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP DH1", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:DH1P 27", testMode));
                    break;
                case BTPacketType.BT_DH3:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP DH3", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:DH3P 183", testMode));
                    break;
                case BTPacketType.BT_DH5:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP DH5", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:DH5P 339", testMode));
                    break;
                case BTPacketType.BT_2_DH1:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E21P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E21P 54", testMode));
                    break;
                case BTPacketType.BT_2_DH3:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E23P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E23P 367", testMode));
                    break;
                case BTPacketType.BT_2_DH5:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E25P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E25P 679", testMode)); //EDR, DELS = False, 679 Octets
                    break;
                case BTPacketType.BT_3_DH1:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E31P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E31P 83", testMode));
                    break;
                case BTPacketType.BT_3_DH3:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E33P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E33P 552", testMode));
                    break;
                case BTPacketType.BT_3_DH5:
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:PTYP E35P", testMode));
                    WriteStringWithErrorCheck(string.Format("2;PROC:SSIG:TMOD:{0}:LOTS:E35P 1021", testMode));
                    break;
                default:
                    throw new WCNCustomException("Invalid packet type for the test");
            }
        }

        private void WriteStringWithErrorCheck(string command)
        {
            base.WriteString(command);
            CheckSystemError();
        }

        private void CheckForStopOrAbortMessage()
        {
            // A null delegate means stops are never requested. Otherwise a true result aborts with
            // an exception.
            if (CheckForStop != null && CheckForStop())
                throw new WCNCustomException("User aborted the test");
        }
#endregion

        #region FOR COMMAND LINE

        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle)
        {
            wavefileMemoryHandle = null;
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }



        #endregion

        #region IWCNTester Members

        public bool WaveformGenerationStop(bool forceStop)
        {
            throw new WCNCustomException("This test instrument does not support Arbitrary Waveform generation.");
        }

        #endregion

        public void setRFPortfromCFGFile(int RFPort)
        {
            this.RFCOMPort = RFPort;
        }


        public void MeasureEDRBERFloorSensitivity(int txChannel, int rxChannel, BTPacketType packetType, double rxPowerLeveldBm, bool hoppingMode, int thresholdNumberOfPackets, int totalNumberOfPackets, double pathLossdB, double thresholdBERLimit, double totalBERLimit, out EDRBERFloorResults edrBERResult)
        {
            // Default values
            edrBERResult.BitsInError = -999;
            edrBERResult.OverallBER = -999;
            edrBERResult.OverallCRCFER = -999;
            edrBERResult.OverallLengthFER = -999;
            edrBERResult.OverallLostPktsFER = -999;
            edrBERResult.PacektsReceived = 0;
            edrBERResult.PacketsSent = 0;
            edrBERResult.passFail = false;
            edrBERResult.PktsInError = -999;
            edrBERResult.validResult = false;

            GFSKSensitivityResults edrResult = new GFSKSensitivityResults();

            // Low BER test does not have FER limit check
            SetupRxSensitivity(rxChannel, txChannel, packetType, false, hoppingMode, rxPowerLeveldBm, thresholdNumberOfPackets, pathLossdB, rxPowerLeveldBm, thresholdBERLimit, 100, 100);

            MeasureGFSK_BER_FER(rxPowerLeveldBm, thresholdNumberOfPackets, out edrResult);

            // The short run decides first. A BER below the threshold passes at once. Otherwise the
            // longer run is tried with totalBERLimit, but only when its packet count differs from
            // the short run.
            if (edrResult.OverallBER < thresholdBERLimit)
            {
                edrBERResult.passFail = true;
                edrBERResult.validResult = true;
                edrBERResult.OverallBER = edrResult.OverallBER;
                edrBERResult.PacketsSent = edrResult.pktsSent;
                edrBERResult.PacektsReceived = edrResult.pktsReceived;
                // This is a packet count derived from the ratio. OverallFER is in percent, so it
                // is divided by 100. For example, 2 percent of 1000 received gives 20.
                edrBERResult.PktsInError = edrResult.OverallFER / 100.0 * edrResult.pktsReceived;

                // CBT EDR does not return CRC HEC FER test independentely. Thus, overall is the same for all
                edrBERResult.OverallCRCFER = edrResult.OverallFER;
                edrBERResult.OverallLengthFER = edrResult.OverallFER;
                edrBERResult.OverallLostPktsFER = edrResult.OverallFER;
                edrBERResult.BitsInError = edrResult.OverallBER;
            }
            else
            {
                // If the packet counts are equal, a second run would repeat the first, so the
                // result is recorded as a failure straight away.
                if (thresholdNumberOfPackets != totalNumberOfPackets)
                {
                    // Low BER test does not have FER limit check
                    SetupRxSensitivity(rxChannel, txChannel, packetType, false, hoppingMode, rxPowerLeveldBm, totalNumberOfPackets, pathLossdB, rxPowerLeveldBm, thresholdBERLimit, 100, 100);

		            MeasureGFSK_BER_FER(rxPowerLeveldBm, totalNumberOfPackets, out edrResult); 

		            if (edrResult.OverallBER < totalBERLimit) // Check the Total BER
		            {
                        edrBERResult.passFail = true;
                        edrBERResult.validResult = true;
                        edrBERResult.OverallBER = edrResult.OverallBER;
                        edrBERResult.PacketsSent = edrResult.pktsSent;
                        edrBERResult.PacektsReceived = edrResult.pktsReceived;
                        edrBERResult.PktsInError = edrResult.OverallFER / 100.0 * edrResult.pktsReceived;

                        // CBT EDR does not return CRC HEC FER test independentely. Thus, overall is the same for all
                        edrBERResult.OverallCRCFER = edrResult.OverallFER;
                        edrBERResult.OverallLengthFER = edrResult.OverallFER;
                        edrBERResult.OverallLostPktsFER = edrResult.OverallFER;
                        edrBERResult.BitsInError = edrResult.OverallBER;
		            }
		            else
		            {
			            edrBERResult.passFail = false;
                        edrBERResult.validResult = true;
                        // Adding the Results
                        edrBERResult.OverallBER = edrResult.OverallBER;
                        edrBERResult.PacketsSent = edrResult.pktsSent;
                        edrBERResult.PacektsReceived = edrResult.pktsReceived;
                        edrBERResult.PktsInError = edrResult.OverallFER / 100.0 * edrResult.pktsReceived;

                        // CBT EDR does not return CRC HEC FER test independentely. Thus, overall is the same for all
                        edrBERResult.OverallCRCFER = edrResult.OverallFER;
                        edrBERResult.OverallLengthFER = edrResult.OverallFER;
                        edrBERResult.OverallLostPktsFER = edrResult.OverallFER;
                        edrBERResult.BitsInError = edrResult.OverallBER;
		            }
	            }
	            else
	            {
                    edrBERResult.passFail = false;
                    edrBERResult.validResult = true;
                    // Adding the Results
                    edrBERResult.OverallBER = edrResult.OverallBER;
                    edrBERResult.PacketsSent = edrResult.pktsSent;
                    edrBERResult.PacektsReceived = edrResult.pktsReceived;
                    edrBERResult.PktsInError = edrResult.OverallFER / 100.0 * edrResult.pktsReceived;

                    // CBT EDR does not return CRC HEC FER test independentely. Thus, overall is the same for all
                    edrBERResult.OverallCRCFER = edrResult.OverallFER;
                    edrBERResult.OverallLengthFER = edrResult.OverallFER;
                    edrBERResult.OverallLostPktsFER = edrResult.OverallFER;
                    edrBERResult.BitsInError = edrResult.OverallBER;
	            }
            }
        }

        byte[] IWCNTesterInterface_BT_NS.GetWaveformBluetoothAddress()
        {
            string waveformBtAddress = GetConfigOptionString("BluetoothAddress");
            if (waveformBtAddress == null)
                throw new WCNCustomException("Failed to find Bluetooth address from the config file");
            return waveformBtAddress.Split(',').Select(b => byte.Parse(b, NumberStyles.HexNumber)).ToArray();
        }

        // The CBT is a signaling tester: the non-signaling (test mode) calls, port routing and
        // CTE and EDR guard time/sync measurements are not supported.
        public void VSGModulationSet(BTPacketType packetType, bool btContinuous)
        {
            throw new NotSupportedException();
        }

        public double MeasureOutputPower(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF1Average(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF2Average(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureDeltaF2Max(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureGFSKCarrierDrift(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double DeltaF2, out double CarrierDrift, out double CarrierDriftRate)
        {
            throw new NotSupportedException();
        }

        public double MeasureInitialCarrierFrequencyTolerance(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRAverageDEVM(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRPeakDEVM(double txChannel, BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDRDEVM(BTPacketType packetType, out double PeakDEVM, out double AverageDEVM)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDR_ALL(BTPacketType packetType, out double AvgPower, out double RelativeTxPower, out double DEVM99Percent, out double EDRAverageDEVM, out double EDRPeakDEVM, out double Omega_i, out double Omega_o, out double Omega_i_o)
        {
            throw new NotSupportedException();
        }

        public void SaveVSASignalFileCapture(bool saveCapture, string folderLocation)
        {
            throw new NotSupportedException();
        }

        public void MeasurePower_InitialCarrierFrequencyTolerance_20dBBandwidth_ACP(int txChannel, BTPacketType packetType, out double PowerdBm, out double FrequencyTolerance, out double FH_FL, out double[] results)
        {
            throw new NotSupportedException();
        }

        public void MeasureFrequencyRange(BTPacketType packetType, out double lowestFrequency, out double highestFrequency)
        {
            throw new NotSupportedException();
        }

        public double MeasureEDRDifferentialPhaseEncoding(BTPacketType packetType)
        {
            throw new NotSupportedException();
        }

        public void SetExternalRoutingConfigFile(string configurationFilePath)
        {
            throw new NotSupportedException();
        }

        public void SetDutIndex(int dutIndex)
        {
            throw new NotSupportedException();
        }

        public void SetActivePortMaskRouting()
        {
            throw new NotSupportedException();
        }

        public void MeasureACPAllChannels(BTPacketType packetType, out double[] results)
        {
            throw new NotSupportedException();
        }

        public void SetCTEtypeslotDuration(LECTEType type, LECTESlotDuration duration)
        {
            throw new NotSupportedException();
        }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDRGuardTime(int txChannel, int rxChannel, BTPacketType packetType, BTTestType testType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, out double guardTime)
        {
            throw new NotSupportedException();
        }

        public void MeasureEDRsynchronizationsequenceandtrailer(int txChannel, BTPacketType packetType, double txPowerLeveldBm, int numberOfPackets, double pathLossdB, BTTestType testmode, out double syncBitError, out double trailerBitError)
        {
            throw new NotSupportedException();
        }
    }
}
