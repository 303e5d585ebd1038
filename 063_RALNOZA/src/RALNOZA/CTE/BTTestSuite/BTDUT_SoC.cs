/*
 * Drives a Bluetooth device under test through one shared API object. Connect reads the connection
 * type and port settings from OptionalConfigureInfoList, then restarts the builder if needed,
 * opens a serial or USB link and returns the device's version fields as text. Builder, API and the
 * started flag are static, so every instance shares one connection, and CompleteShutdown must run
 * before CompleteStartUp on a restart. Most test methods fill a command packet's UserFields and
 * send it through SendAndWaitForResponse, which waits up to maxHCICommandEventTimeout and silently
 * does nothing before any API exists. Methods that need reply data call
 * SendAndWaitForExpectedResponses directly and read hex fields from the first response packet by
 * fixed index, while several interface members only throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO.Ports;
using System.IO;

using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.BT.Packets;

using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    public partial class BTDUT_SoC : IBTDUT
    {
        /// <summary>
        /// Writes outgoing and incoming bytes to the raw-bytes window and warnings to the debug
        /// window; InitializeAPIs registers this same instance for both directions, and Shutdown
        /// unregisters it.
        /// </summary>
        PacketDataObserver rawBytesObserver = 
            new PacketDataObserver(rawBytesWindowName, debugWindowName);

        /// <summary>
        /// Logs each decoded packet sent or received to the debug window once InitializeAPIs has
        /// registered it.
        /// </summary>
        PacketObserver packetObserver =
            new PacketObserver(debugWindowName);

        /// <summary>
        /// Writes log lines to the debug window and counts ERROR lines; that count is read through
        /// its GetErrorCount.
        /// </summary>
        LogMessageObserver logMessageObserver =
            new LogMessageObserver(debugWindowName);

        /// <summary>
        /// Static, so it tracks one builder and API shared by every BTDUT_SoC instance;
        /// StartBuilder and CompleteStartUp set it, while Shutdown and CompleteShutdown clear it.
        /// </summary>
        private static bool startupBuilderDone = false;

        private const string debugWindowName = "BT Tests";
        private const string rawBytesWindowName = "BT HCI Raw Bytes In/Out";

        // Set the value based on CTE Bluetooth Test Config file
        private int delayAfterTxON_ms = 200;
        /// <summary>
        /// Timeout in milliseconds passed to every SendAndWaitForResponse call and to the Peek and
        /// SSBI_Read requests.
        /// </summary>
        private int maxHCICommandEventTimeout = 5000;

        /// <summary>
        /// Static like startupBuilderDone; StartBuilder replaces it with a new builder on each
        /// start-up, so the API from a previous run is not reused after CompleteShutdown.
        /// </summary>
        private static BTBuilder btBuilder;
        private static BTAPI btAPI;

        /// <summary>
        /// Connect fills these from the config dictionary and OpenConnection reads them later; they
        /// keep the last values read, since Connect only updates the ones for the chosen connection
        /// type.
        /// </summary>
        private string comportString = "";
        private string baudRateString = "";
        private string connectionTypeString = "";
        private string usbConnectionInfo = "";

        private Handshake handshakeOptions;
        /// <summary>
        /// Not initialised, so HCIReset waits 0 ms unless a caller sets DelayAfterHCIReset_ms.
        /// </summary>
        private int delayAfterHCIReset_ms;

        /// <summary>
        /// Must be set before Connect, which reads ConnectionType, USBConnectionInfo, Comport and
        /// BaudRate from it; a null dictionary makes Connect throw NullReferenceException.
        /// </summary>
        private Dictionary<string, string> optionalConfigureInfoList;

        public Handshake HandshakeOptions
        {
            get { return handshakeOptions; }
            set { handshakeOptions = value; }
        }

        public int DelayAfterTxON_ms
        {
            get { return delayAfterTxON_ms; }
            set { delayAfterTxON_ms = value; }
        }

        public int DelayAfterHCIReset_ms
        {
            get { return delayAfterHCIReset_ms; }
            set { delayAfterHCIReset_ms = value; }
        }

        public int MaxHCICommandEventTimeout
        {
            get { return maxHCICommandEventTimeout; }
            set { maxHCICommandEventTimeout = value; }
        }

        public Dictionary<string, string> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        public bool Connect(out string VersionInfo)
        {
            VersionInfo = "";
            connectionTypeString = "";

            // TryGetValue sets the out value to null when the key is absent, so a missing key and
            // an empty value both reach the exception below.
            OptionalConfigureInfoList.TryGetValue("ConnectionType", out connectionTypeString);

            if (String.IsNullOrEmpty(connectionTypeString)) { throw new BTException("Cannot find ConnectionType field in the config file"); }

            // Matching is case-insensitive through ToUpper, so "usb" and "Usb" both select USB;
            // any other type passes here and is rejected later in OpenConnection.
            if (connectionTypeString.ToUpper() == "USB")
            {
                OptionalConfigureInfoList.TryGetValue("USBConnectionInfo", out usbConnectionInfo);
            }
            else if (connectionTypeString.ToUpper() == "SERIAL")
            {
                comportString = "";
                OptionalConfigureInfoList.TryGetValue("Comport", out comportString);

                if (String.IsNullOrEmpty(connectionTypeString)) { throw new BTException("Cannot find Comport field in the config file"); }

                baudRateString = "";

                OptionalConfigureInfoList.TryGetValue("BaudRate", out baudRateString);

                if (String.IsNullOrEmpty(connectionTypeString)) { throw new BTException("Cannot find BaudRate field in the config file"); }
            }

            // An existing connection is torn down first, because StartBuilder skips building while
            // startupBuilderDone is true.
            if (startupBuilderDone)
            {
                CompleteShutdown();
                CompleteStartUp();
            }
            else
            {
                CompleteStartUp();
            }

            ReadLocalVersionInformation localVersionRequest = new ReadLocalVersionInformation();
            // Waits up to 3000 ms and reads only the first response packet.
            List<PacketBase> response = btAPI.SendAndWaitForExpectedResponses(localVersionRequest, 3000);
            // Each field adds one line: a field named X with value 5 and note "v" gives "X =
            // 5(v)\n", and fields without a note omit the brackets.
            foreach (PacketFieldInfo field in response[0].Info.FieldInfoList)
            {
                VersionInfo = VersionInfo + field.ParameterName + " = " + field.Value;
                if (!String.IsNullOrEmpty(field.ValueNote)) { VersionInfo = VersionInfo + "(" + field.ValueNote + ")"; }
                VersionInfo = VersionInfo + "\n";
            }

            // Always true; failures surface as exceptions from the config checks, the start-up or
            // the version request.
            return true;
        }

        private void CompleteShutdown()
        {
            // The guard makes repeated calls harmless, so a second Disconnect does nothing.
            if (startupBuilderDone)
            {
                // The connection closes before the API is shut down and its observers removed;
                // CloseConnection logs and swallows its own exceptions, so shutdown carries on
                // even if closing fails.
                CloseConnection();
                Shutdown();
                // Shutdown already clears the flag when it runs; this line keeps it cleared in
                // every case.
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// StartBuilder does nothing while startupBuilderDone is true, so CompleteShutdown must run
        /// first for a restart to build a new API. If OpenConnection returns false, a BTException
        /// is thrown, and startupBuilderDone stays as StartBuilder left it, so the next start-up
        /// tears the builder down first.
        /// </summary>
        private void CompleteStartUp()
        {
            StartBuilder();
            if (!OpenConnection())
            {
                throw new BTException("Failed to open the connection to the DUT");
            }
            startupBuilderDone = true;
        }

        /// <summary>
        /// Idempotent through CompleteShutdown's guard, and always returns true.
        /// </summary>
        public bool Disconnect()
        {
            CompleteShutdown();

            return true;
        }

        /// <summary>
        /// Sends three commands in order, each waiting for its response; nothing is sent if no API
        /// has been started.
        /// </summary>
        public bool EnableBluetoothTestMode()
        {
            EnableDeviceUnderTestMode enableDUTmode = new EnableDeviceUnderTestMode();
            SendAndWaitForResponse(enableDUTmode);

            /*Write Scan Enable */
            WriteScanEnable writeScanEnableCommand = new WriteScanEnable();
            // Under the Bluetooth HCI specification, a Scan Enable value of 3 turns on both
            // inquiry scan and page scan.
            writeScanEnableCommand.UserFields.ScanEnable = 3;
            SendAndWaitForResponse(writeScanEnableCommand);

            /* Set Event Filter */
            SetEventFilterConnectionSetup setEventFilterCommand = new SetEventFilterConnectionSetup();
            // Condition type 0 applies the connection-setup filter to connections from all
            // devices; ConditionList[0] carries the filter's auto-accept setting.
            setEventFilterCommand.UserFields.ConditionType = 0;
            setEventFilterCommand.UserFields.ConditionList[0] = 2;
            SendAndWaitForResponse(setEventFilterCommand);

            return true;
        }

        /// <summary>
        /// Configures a fixed-channel receive burst: the same channel goes into all five hop slots
        /// and hopping is switched off.
        /// </summary>
        public bool StartRXBurst(int RxChannel, byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            ProdTestRxBurst prodTestRxBurst = new ProdTestRxBurst();
            BlueTooth_TransmittPatternPayload testMessage = BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM;

            prodTestRxBurst.UserFields.HopChannel1 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel2 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel3 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel4 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel5 = (uint)RxChannel;

            prodTestRxBurst.UserFields.PacketType = (uint)PacketType;
            // assuming a constant length packet at all times
            ushort payloadLength = GetPacketLength(PacketType);
            // GetPacketLength returns 0 for packet types outside its switch, so such types are
            // sent with a zero payload length.
            prodTestRxBurst.UserFields.PayloadLength = payloadLength;

            prodTestRxBurst.UserFields.LogicalTransportAddress = LTAddress;
            prodTestRxBurst.UserFields.HoppingFunctionality = 0;

            // Little Endian address is required for TestTx
            byte[] littleEndianBTAddress = BigEndianToLittleEndian(BluetoothAddress);
            // The reversed address is turned into a hex string and parsed base 16, so the last
            // byte of BluetoothAddress becomes the most significant byte of the 64-bit field.
            prodTestRxBurst.UserFields.BluetoothTargetDeviceAddress = System.Convert.ToUInt64(Conversions.ByteArrayToHexString(littleEndianBTAddress), 16);

            // Power and payload pattern are fixed here rather than taken from parameters.
            prodTestRxBurst.UserFields.TransmitOutputPower = 0x9;
            prodTestRxBurst.UserFields.TxPatternPayload = (uint)testMessage;

            SendAndWaitForResponse(prodTestRxBurst);

            // Always true; a missing response does not change the result.
            return true;
        }

        public bool RXBurstConfig(int NumofPackets)
        {
            ProdTestRxBurstConfig prodTestRxBurstConfig = new ProdTestRxBurstConfig();
            // The count is cast to uint, so a negative NumofPackets wraps to a large value, e.g.
            // -1 becomes 4294967295.
            prodTestRxBurstConfig._UserFields.NumberOfPackets = (uint)NumofPackets;

            SendAndWaitForResponse(prodTestRxBurstConfig);

            return true;
        }

        public bool GetRxStats(out BTRxStatsChannel[] RxStatistics)
        {
            // Five entries, one per hop-channel slot, filled in order from the first response
            // packet.
            RxStatistics = new BTRxStatsChannel[5];

            ProdTestStats prodTestStatsRequest = new ProdTestStats(); 
            // Waits 1000 ms, not maxHCICommandEventTimeout.
            List<PacketBase> ProdTestStatsReponse = btAPI.SendAndWaitForExpectedResponses(prodTestStatsRequest, 1000);

            // Stats start at field index 2 and take eight consecutive fields per entry: entry 0
            // reads fields 2 to 9, entry 1 reads 10 to 17, and entry 4 ends at field 41.
            int count = 2;
            for (int storeIndex = 0; storeIndex < 5; storeIndex++)
            {
                // Each value is parsed as hex with no prefix; a field with a "0x" prefix or
                // non-hex text throws FormatException.
                RxStatistics[storeIndex].packetReceived = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].packetAccessError = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].hecError = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].crcError = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].totalPacketBitErrors = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].firstHalfBitErrors = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                RxStatistics[storeIndex].lastHalfBitErrors = uint.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                // Int32.Parse with HexNumber reads an eight-digit value whose top bit is set as
                // negative, e.g. "FFFFFFC4" gives -60, while a shorter string like "C4" gives 196.
                RxStatistics[storeIndex].rssiReading = Int32.Parse(ProdTestStatsReponse[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
            }

            return true;
        }

        /// <summary>
        /// Works like StartRXBurst, but the caller chooses the pattern and power, the LT address is
        /// 0, whitening is off and hopping can be switched on.
        /// </summary>
        public bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn)
        {
            ProdTestTxBurst prodTestTxBurst = new ProdTestTxBurst();

            prodTestTxBurst.UserFields.HopChannel1 = (uint)TxChannel;
            prodTestTxBurst.UserFields.HopChannel2 = (uint)TxChannel;
            prodTestTxBurst.UserFields.HopChannel3 = (uint)TxChannel;
            prodTestTxBurst.UserFields.HopChannel4 = (uint)TxChannel;
            prodTestTxBurst.UserFields.HopChannel5 = (uint)TxChannel;


            prodTestTxBurst.UserFields.PacketType = (uint)PacketType;
            // assuming a constant length packet at all times
            ushort payloadLength = GetPacketLength(PacketType);
            prodTestTxBurst.UserFields.PayloadLength = Convert.ToUInt32(payloadLength);

            prodTestTxBurst.UserFields.LogicalTransportAddress = 0;
            // HoppingOn maps to 1 and off to 0; with hopping off, all five hop channels hold
            // TxChannel.
            if (!HoppingOn)
            {
                prodTestTxBurst.UserFields.HoppingFunctionality = 0;
            }
            else
            {
                prodTestTxBurst.UserFields.HoppingFunctionality = 1;
            }
            prodTestTxBurst.UserFields.DataWhitening = 0;

            // Little Endian address is required for TestTx
            byte[] littleEndianBTAddress = BigEndianToLittleEndian(BluetoothAddress);
            prodTestTxBurst.UserFields.BluetoothTargetDeviceAddress = System.Convert.ToUInt64(Conversions.ByteArrayToHexString(littleEndianBTAddress), 16);

            prodTestTxBurst.UserFields.TransmitOutputPower = PowerLevel;
            prodTestTxBurst.UserFields.TxPatternPayload = (uint)TransmitPattern;

            SendAndWaitForResponse(prodTestTxBurst);
            // Blocks the calling thread after the command completes, 200 ms by default.
            System.Threading.Thread.Sleep(DelayAfterTxON_ms);

            return true;
        }

        /// <summary>
        /// Reverses the first six bytes, so {01,02,03,04,05,06} becomes {06,05,04,03,02,01}; bytes
        /// after the sixth are ignored and a shorter array throws IndexOutOfRangeException.
        /// </summary>
        private static byte[] BigEndianToLittleEndian(byte[] BluetoothAddress)
        {
            byte[] LittleEndianBTAddress = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                LittleEndianBTAddress[5 - i] = BluetoothAddress[i];
            }
            return LittleEndianBTAddress;
        }

        /// <summary>
        /// Restarts the builder and connection fully, then sets up test mode again; the connection
        /// settings kept from the last Connect are reused.
        /// </summary>
        public bool ResetDUT()
        {
            CompleteShutdown();
            CompleteStartUp();
            EnableBluetoothTestMode();

            return true;
        }

        public void HCIReset()
        {
            Reset hciReset = new Reset();
            SendAndWaitForResponse(hciReset);
            // Sleeps after the reset's response arrives, 0 ms by default.
            System.Threading.Thread.Sleep(DelayAfterHCIReset_ms);
        }

        public void SendHCICommands(byte[] HCI_Command)
        {
            // Sends caller-supplied raw bytes straight to the API without building a packet or
            // waiting for a response.
            btAPI.Send(HCI_Command, false);
            return;
        }

        public bool Cleanup()
        {
            throw new NotSupportedException();
        }

        public bool SetNVMFilename(string NVMFilename)
        {
            throw new NotSupportedException();
        }

        public bool SetJALLANORFilename(string JALLANORFilename)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes one, two or four bytes to a device address; Address is hex without a "0x" prefix,
        /// since NumberStyles.HexNumber does not accept one.
        /// </summary>
        public void Poke(string Address, string Data, PokeOptions PokeType)
        {
            EdlPoke32Request Command32bit = null;
            EdlPoke16Request Command16bit = null;
            EdlPoke8Request Command8bit = null;

            // The first switch creates only the request matching PokeType; the second switch uses
            // the same cases, so an unlisted PokeType sends nothing.
            switch (PokeType)
            {
                case PokeOptions.Poke8:
                    Command8bit = new EdlPoke8Request();
                    Command8bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    Command8bit.UserFields.DataLength = 1;
                    break;
                case PokeOptions.Poke16:
                    Command16bit = new EdlPoke16Request();
                    Command16bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    Command16bit.UserFields.DataLength = 2;
                    break;
                case PokeOptions.Poke32:
                    Command32bit = new EdlPoke32Request();
                    Command32bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    Command32bit.UserFields.DataLength = 4;
                    break;
            }

            // Left-pads Data with zeros to eight hex digits, so "1A2B" becomes "00001A2B"; longer
            // strings are left as is, and only their first eight characters are read.
            if (Data.Length < 8)
            {
                string tmp = "";

                for (int i = 0; i < 8 - Data.Length; i++)
                    tmp += "0";

                Data = tmp + Data;
            }
            switch (PokeType)
            {
                case PokeOptions.Poke8:
                    // Poke8 uses only the last two digits, so "00001A2B" writes 0x2B.
                    Command8bit.UserFields.DataList[0] = uint.Parse(Data.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    SendAndWaitForResponse(Command8bit);
                    break;
                case PokeOptions.Poke16:
                    // Poke16 splits digits 4 to 7 into two bytes, high byte first, so "00001A2B"
                    // gives DataList {0x1A, 0x2B}.
                    Command16bit.UserFields.DataList[0] = uint.Parse(Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    Command16bit.UserFields.DataList[1] = uint.Parse(Data.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    SendAndWaitForResponse(Command16bit);
                    break;
                case PokeOptions.Poke32:
                    // Poke32 sends all four bytes in string order, most significant first, so
                    // "12345678" gives {0x12, 0x34, 0x56, 0x78}.
                    Command32bit.UserFields.DataList[0] = uint.Parse(Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                    Command32bit.UserFields.DataList[1] = uint.Parse(Data.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                    Command32bit.UserFields.DataList[2] = uint.Parse(Data.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                    Command32bit.UserFields.DataList[3] = uint.Parse(Data.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                    SendAndWaitForResponse(Command32bit);
                    break;
            }
        }

        public void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal)
        {
            // These defaults are returned unchanged when no API exists or PeekType matches no
            // case.
            DataHex = "0x0";
            DataDecimal = 0;

            EdlPeek8Request Command8bit = null;
            EdlPeek16Request Command16bit = null;
            EdlPeek32Request Command32bit = null;

            switch (PeekType)
            {
                case PeekOptions.Peek8:
                    Command8bit = new EdlPeek8Request();
                    Command8bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    break;
                case PeekOptions.Peek16:
                    Command16bit = new EdlPeek16Request();
                    Command16bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    break;
                case PeekOptions.Peek32:
                    Command32bit = new EdlPeek32Request();
                    Command32bit.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
                    break;
            }
            if (btAPI != null)
            {
                switch (PeekType)
                {
                    case PeekOptions.Peek8:
                        List<PacketBase> response8bit = btAPI.SendAndWaitForExpectedResponses(Command8bit, maxHCICommandEventTimeout);
                        // The value read is field index 4 of the first response; DataHex prefixes
                        // it with "0x" and DataDecimal parses the same text base 16, so "1F" gives
                        // "0x1F" and 31.
                        DataHex = "0x" + response8bit[0].Info.FieldInfoList[4].Value;
                        DataDecimal = System.Convert.ToInt32(response8bit[0].Info.FieldInfoList[4].Value, 16);
                        break;
                    case PeekOptions.Peek16:
                        List<PacketBase> response16bit = btAPI.SendAndWaitForExpectedResponses(Command16bit, maxHCICommandEventTimeout);
                        DataHex = "0x" + response16bit[0].Info.FieldInfoList[4].Value;
                        DataDecimal = System.Convert.ToInt32(response16bit[0].Info.FieldInfoList[4].Value, 16);
                        break;
                    case PeekOptions.Peek32:
                        List<PacketBase> response32bit = btAPI.SendAndWaitForExpectedResponses(Command32bit, maxHCICommandEventTimeout);
                        DataHex = "0x" + response32bit[0].Info.FieldInfoList[4].Value;
                        DataDecimal = System.Convert.ToInt32(response32bit[0].Info.FieldInfoList[4].Value, 16);
                        break;
                }
            }
        }

        public void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern)
        {
            LeTransmitterTest leTransmitterTest = new LeTransmitterTest();
            // The expression reduces to txChannel / 2 with integer division, so channel 10 and
            // channel 11 both give 5.
            leTransmitterTest.UserFields.TxFrequency = (uint)(((2402 + txChannel) - 2402) / 2);
            // Payload length and pattern are passed through unchanged.
            leTransmitterTest.UserFields.LengthOfTestData = (uint)payloadLength;
            leTransmitterTest.UserFields.SetPacketPayloadAsPacketPayloadEnum(transmitPattern);
            SendAndWaitForResponse(leTransmitterTest);
        }

        public void BT_LE_RX_Command(int rxChannel)
        {
            LeReceiverTest leReceiverTest = new LeReceiverTest();
            // Same reduction as the transmit case, so rxChannel 20 gives 10.
            leReceiverTest.UserFields.RxFrequency = (uint)(((2402 + rxChannel) - 2402) / 2);
            SendAndWaitForResponse(leReceiverTest);
        }

        public void BT_LE_Test_End(out short numOfPackets)
        {
            numOfPackets = 0;

            LeTestEnd leTestEndCommand = new LeTestEnd();
            // Waits 1000 ms; the packet count comes from field index 3 of the first response,
            // parsed as hex, so "0064" gives 100.
            List<PacketBase> response = btAPI.SendAndWaitForExpectedResponses(leTestEndCommand, 1000);
            // A missing event or too few fields throw BTException rather than returning 0.
            if (response.Count > 0)
            {
                if (response[0].Info.FieldInfoList.Count > 3)
                {
                    numOfPackets = Int16.Parse(response[0].Info.FieldInfoList[3].Value, System.Globalization.NumberStyles.HexNumber);
                }
                else
                {
                    throw new BTException("Failed to get correct LE Test End event");
                }
            }
            else
            {
                throw new BTException("Failed to get LE Test End event");
            }
            
        }

        public void PROD_TEST_HCI_GET_PER_AR3002(out BTRXPERStatsAR3002 perStatistics, BlueTooth_PacketTypeAR3002PER PacketType)
        {
            throw new NotSupportedException();
        }

        //Use this one to cause a radio to transmit continuously on a single channel.
        public void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower, BlueTooth_TransmitType transmitType, byte patternLength, uint bitPattern)
        {
            // Copies each argument into the continuous-transmit command unchanged, apart from
            // widening it to uint.
            ProdTestTxContinuous prodTestTxContinuousCommand = new ProdTestTxContinuous();
            prodTestTxContinuousCommand.UserFields.ChannelNumber = (uint)channel;
            prodTestTxContinuousCommand.UserFields.BitPattern= bitPattern;
            prodTestTxContinuousCommand.UserFields.PatternLength= (uint)patternLength;
            prodTestTxContinuousCommand.UserFields.TransmitOutputPower = (uint)transmitOutputPower;
            prodTestTxContinuousCommand.UserFields.TransmitType= (uint)transmitType;
            SendAndWaitForResponse(prodTestTxContinuousCommand);
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel)
        {
            throw new NotSupportedException();
        }

        public void SetBluetoothChipID(int BluetoothChipID)
        {
            throw new NotSupportedException();
        }

        #region Misc. methods

        /// <summary>
        /// Starts the BTBuilder.
        /// This needs to done before starting comms with the device over
        /// a serial port.
        /// </summary>
        private void StartBuilder()
        {
            // Skips building while a builder is marked as started; CompleteShutdown must clear the
            // flag first to get a fresh builder.
            if (startupBuilderDone == false)
            {
                btBuilder = new BTBuilder();
                btBuilder.BuildCYNENIA(PacketReceiveMode.LibraryCallback, false);
                InitializeAPIs();
                startupBuilderDone = true;
            }
        }

        /// <summary>
        /// Initializes all APIs built by the builder.
        /// This needs to be done after starting the builder.
        /// </summary>
        private void InitializeAPIs()
        {
            // The cast throws InvalidCastException if the builder's API is not a BTAPI.
            btAPI = (BTAPI)btBuilder.API;

            // The API starts before the observers are registered, so only traffic from then on is
            // logged.
            btAPI.Startup();

            btAPI.RegisterSendDataObserver(rawBytesObserver);
            btAPI.RegisterReceiveDataObserver(rawBytesObserver);
            btAPI.RegisterSendPacketObserver(packetObserver);
            btAPI.RegisterReceivePacketObserver(packetObserver);
        }

        /// <summary>
        /// Connect to the DUT.
        /// </summary>
        /// <returns></returns>
        private bool OpenConnection()
        {
            try
            {
                // The connection type is compared case-insensitively; an unknown type throws
                // inside the try and ends as a logged false.
                if (connectionTypeString.ToUpper() == "SERIAL")
                {
                    // Int32.Parse throws on a non-numeric baud rate; that exception is also logged
                    // and turned into false, which CompleteStartUp reports as a BTException.
                    btAPI.OpenSerialConnection(comportString, Int32.Parse(baudRateString), HandshakeOptions);
                }
                else if (connectionTypeString.ToUpper() == "USB")
                {
                    UsbDeviceInfo usbDeviceInfo = new UsbDeviceInfo(usbConnectionInfo,typeof(ConnectionUsbPritebex));
                    btAPI.OpenUsbConnection(usbDeviceInfo, false);
                }
                else
                {
                    throw new BTException("Connection type is not valid. Valid types are\"SERIAL or USB\"");
                }
            }
            catch (Exception ex)
            {
                // Exception details reach only the debug window; the caller sees false.
                LogException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shutdown the BTCU.
        /// </summary>
        private void Shutdown()
        {
            if (startupBuilderDone)
            {
                // Stops the API, then unregisters the observers that InitializeAPIs registered.
                btAPI.Shutdown();
                btAPI.UnregisterSendDataObserver(rawBytesObserver);
                btAPI.UnregisterReceiveDataObserver(rawBytesObserver);
                btAPI.UnregisterSendPacketObserver(packetObserver);
                btAPI.UnregisterReceivePacketObserver(packetObserver);
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// Shutdown communications with the DUT.
        /// </summary>
        /// <returns></returns>
        private bool CloseConnection()
        {
            try
            {
                // The null check lets shutdown run before any API was built.
                if (btAPI != null)
                {
                    btAPI.CloseConnection();
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Appends CRLF so each call forms one line in the debug window.
        /// </summary>
        private void LogLine(string line)
        {
            DebugMessage.Write(debugWindowName, line + "\r\n");
        }

        /// <summary>
        /// Writes the source, message and stack trace as one block to the debug window.
        /// </summary>
        private void LogException(Exception ex)
        {
            StringBuilder tempBuilder = new StringBuilder();
            tempBuilder.AppendLine("Caught exception.");
            tempBuilder.AppendLine("Source: " + ex.Source);
            tempBuilder.AppendLine("Message: " + ex.Message);
            tempBuilder.AppendLine("Stack trace: " + ex.StackTrace);
            DebugMessage.Write(debugWindowName, tempBuilder.ToString());
        }
        #endregion

        private static ushort GetPacketLength(BlueTooth_PacketType PacketType)
        {
            // Stays 0 for packet types without a case, and callers pass that 0 on as the payload
            // length.
            ushort payloadLength = 0;

            switch (PacketType)
            {
                case BlueTooth_PacketType.BT_DH1:
                    // payload length for SBC = 28(payload) - 1(header) 
                    // For the reference see [Part B] page 118 Table 5.4: HV packet types and Table 5.5: Data-rate packet types
                    payloadLength = 27;
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    // For the reference see [Part B] page 118 Table 5.4: HV packet types and Table 5.5: Data-rate packet types
                    payloadLength = 183;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    // For the reference see [Part B] page 118 Table 5.4: HV packet types and Table 5.5: Data-rate packet types
                    payloadLength = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    // For the reference see [Part B] page 127 B 2.5.4.1 Encoding EDR following the preamble and synchronization word
                    payloadLength = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    // For the reference see [Part B] page 127 B 2.5.4.1 Encoding EDR following the preamble and synchronization word
                    payloadLength = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    // For the reference see [Part B] page 127 B 2.5.4.1 Encoding EDR following the preamble and synchronization word
                    payloadLength = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    // For the reference see [Part C] page 96 C 3.2.4.1 Encoding EDR following the preamble and synchronization word
                    payloadLength = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    // For the reference see [Part C] page 96 C 3.2.4.1 Encoding EDR following the preamble and synchronization word
                    payloadLength = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    // For the reference see [Part C] page 97 C 3.2.4.2 Encoding EDR following the postamble and trailer
                    payloadLength = 1021;
                    break;
            }
            return payloadLength;
        }

        /// <summary>
        /// Waits up to maxHCICommandEventTimeout for the expected responses and discards them; when
        /// no API exists, the packet is silently not sent.
        /// </summary>
        private void SendAndWaitForResponse(PacketBase packet)
        {
            if (btAPI != null)
            {
                btAPI.SendAndWaitForExpectedResponses(packet, maxHCICommandEventTimeout);
            }
        }

        public void LoadNVMFile(string filename, bool skipResponseChecks)
        {
            // A missing file always throws, even with no API; an existing file is written only
            // when an API is present.
            if (!File.Exists(filename))
            {
                throw new BTException(String.Format("Failed to find NVM file at location {0}", filename));
            }
            if (btAPI != null)
            {
                btAPI.WriteNVM(filename, skipResponseChecks);
            }
        }

        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            if (!File.Exists(filename))
            {
                throw new BTException(String.Format("Failed to find patch file at location {0}", filename));
            }
            if (btAPI != null)
            {                
                // The extension comparison is exact and case-sensitive: "fw.img" and "fw.tlv" are
                // handled, while "fw.IMG" or any other extension sends nothing and raises no
                // error.
                if (Path.GetExtension(filename) == ".img")
                {
                    btAPI.PatchFirmware(filename, skipResponseChecks);
                }
                else if (Path.GetExtension(filename) == ".tlv")
                {
                    btAPI.PatchFirmwareTLV(filename, skipResponseChecks);
                }
            }
        }

        public void SSBI_Write(string Address, string Data)
        {
            PokeSsbiRegister SsbiPokeRegisterRequest = new PokeSsbiRegister();
            SsbiPokeRegisterRequest.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);

            // Pads Data to two hex digits and reads only the first two, so "A" becomes "0A" while
            // "1234" writes 0x12.
            if (Data.Length < 2)
            {
                string tmp = "";

                for (int i = 0; i < 2 - Data.Length; i++)
                    tmp += "0";

                Data = tmp + Data;
            }
            SsbiPokeRegisterRequest.UserFields.Value = uint.Parse(Data.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            SendAndWaitForResponse(SsbiPokeRegisterRequest);
        }

        public void SSBI_Read(string Address, out string DataHex, out int DataDecimal)
        {
            PeekSsbiRegister SsbiPeekRegisterRequest = new PeekSsbiRegister();
            SsbiPeekRegisterRequest.UserFields.Address = uint.Parse(Address, System.Globalization.NumberStyles.HexNumber);
            DataHex = "";
            DataDecimal = 0;
            // The value is field index 5 of the first response, shown with "0x" and parsed base 16
            // for DataDecimal.
            List<PacketBase> response = btAPI.SendAndWaitForExpectedResponses(SsbiPeekRegisterRequest, maxHCICommandEventTimeout);
            DataHex = "0x" + response[0].Info.FieldInfoList[5].Value;
            DataDecimal = System.Convert.ToInt32(response[0].Info.FieldInfoList[5].Value, 16);
        }

        public short GetRSSI(int RxChannel)
        {
            throw new NotSupportedException();
        }

        public void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress)
        {
            ProdTestListModeTx prodTestListModeTx = new ProdTestListModeTx();
            prodTestListModeTx.UserFields.Channel = (uint)channel;
            prodTestListModeTx.UserFields.NullBeforeSequence = 0;
            // numberOfAverages becomes the packet count; power is fixed at 0x09 and the LT address
            // at 0.
            prodTestListModeTx.UserFields.NumberOfPackets = (uint)numberOfAverages;
            prodTestListModeTx.UserFields.TransmitOutputPower = 0x09;
            prodTestListModeTx.UserFields.SetProdTestListModeTxAsProdTestListModeTxEnum(txMode);
            prodTestListModeTx.UserFields.LogicalTransportAddress = 0;

            // Little Endian address is required for TestTx
            byte[] littleEndianBTAddress = BigEndianToLittleEndian(BluetoothAddress);
            prodTestListModeTx.UserFields.BluetoothTargetDeviceAddress = System.Convert.ToUInt64(Conversions.ByteArrayToHexString(littleEndianBTAddress), 16);

            SendAndWaitForResponse(prodTestListModeTx);
        }

        public void PROD_TEST_ListMode_RX(byte channel, uint NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress)
        {
            ProdTestListModeRx prodTestListModeRx = new ProdTestListModeRx();

            prodTestListModeRx.UserFields.Channel = (uint)channel;
            // Little Endian address is required for TestTx
            byte[] littleEndianBTAddress = BigEndianToLittleEndian(BluetoothAddress);
            prodTestListModeRx.UserFields.BluetoothTargetDeviceAddress = System.Convert.ToUInt64(Conversions.ByteArrayToHexString(littleEndianBTAddress), 16);
            prodTestListModeRx.UserFields.LogicalTransportAddress = LTAddress;

	        // NumberOfRotations takes the caller's per-mode packet count.
	        prodTestListModeRx.UserFields.NumberOfRotations = NumberOfPacketsForEachMode;

	        //Currently BlueTest fills the first five points in the list mode rx array with a set of predefined packets
	        //Count of 5 means all five INSTANTs i.e. 5 Slots will be run.

	        prodTestListModeRx.UserFields.NumberOfSequencesInList = 5;

	        // List of packets
	        prodTestListModeRx.UserFields.ParameterList[0].NumberOfPackets = 1;
	        // Each of the five list entries holds one packet with a pseudo-random payload, and
	        // entries 0 to 4 are filled in order, so all five sequences counted in
	        // NumberOfSequencesInList are defined.
	        prodTestListModeRx.UserFields.ParameterList[0].SetPacketTypeAsListModeRxPacketTypeEnum(ListModeRxPacketTypeEnum.ListModeRxDH1);
	        prodTestListModeRx.UserFields.ParameterList[0].PayloadLength = 27;
	        prodTestListModeRx.UserFields.ParameterList[0].SetPayloadTypeAsListModeRxPayloadTypeEnum(ListModeRxPayloadTypeEnum.ListModeRxPayloadPseudoRandom);

	        prodTestListModeRx.UserFields.ParameterList[1].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[1].SetPacketTypeAsListModeRxPacketTypeEnum(ListModeRxPacketTypeEnum.ListModeRxDH3);
	        prodTestListModeRx.UserFields.ParameterList[1].PayloadLength = 339;
	        prodTestListModeRx.UserFields.ParameterList[1].SetPayloadTypeAsListModeRxPayloadTypeEnum(ListModeRxPayloadTypeEnum.ListModeRxPayloadPseudoRandom);

	        prodTestListModeRx.UserFields.ParameterList[2].NumberOfPackets = 1;
	        prodTestListModeRx.UserFields.ParameterList[2].SetPacketTypeAsListModeRxPacketTypeEnum(ListModeRxPacketTypeEnum.ListModeRxDH5);
            prodTestListModeRx.UserFields.ParameterList[2].PayloadLength = 679;
	        prodTestListModeRx.UserFields.ParameterList[2].SetPayloadTypeAsListModeRxPayloadTypeEnum(ListModeRxPayloadTypeEnum.ListModeRxPayloadPseudoRandom);

	        prodTestListModeRx.UserFields.ParameterList[3].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[3].SetPacketTypeAsListModeRxPacketTypeEnum(ListModeRxPacketTypeEnum.ListModeRx3DH5);
            prodTestListModeRx.UserFields.ParameterList[3].PayloadLength = 1021;
            prodTestListModeRx.UserFields.ParameterList[3].SetPayloadTypeAsListModeRxPayloadTypeEnum(ListModeRxPayloadTypeEnum.ListModeRxPayloadPseudoRandom);

	        prodTestListModeRx.UserFields.ParameterList[4].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[4].SetPacketTypeAsListModeRxPacketTypeEnum(ListModeRxPacketTypeEnum.ListModeRxAUX1);
            prodTestListModeRx.UserFields.ParameterList[4].PayloadLength = 37;
            prodTestListModeRx.UserFields.ParameterList[4].SetPayloadTypeAsListModeRxPayloadTypeEnum(ListModeRxPayloadTypeEnum.ListModeRxPayloadPseudoRandom);

            SendAndWaitForResponse(prodTestListModeRx);
        }

        public bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics)
        {
            // Five entries, one for each of the five list-mode sequences that
            // PROD_TEST_ListMode_RX sets up.
            ListModeRxStatistics = new BTListModeRxStats[5];

            ProdTestListModeRxStats prodTestListModeRxStatsRequest = new ProdTestListModeRxStats();
            List<PacketBase> response = btAPI.SendAndWaitForExpectedResponses(prodTestListModeRxStatsRequest, 1000);

            // Fields start at index 1 and take seven per entry: entry 0 uses 1 to 7, entry 1 uses
            // 8 to 14, and entry 4 ends at 35; all are parsed as hex.
            int count = 1;
            for (int storeIndex = 0; storeIndex < 5; storeIndex++)
            {
                ListModeRxStatistics[storeIndex].packetReceived = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].packetReceivedAccessOk = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].packetReceivedHECOk = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].packetReceivedPktTypeOk = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].packetReceivedCRCOk = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].packetReceivedPayloadOk = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
                ListModeRxStatistics[storeIndex].bitErrors = uint.Parse(response[0].Info.FieldInfoList[count].Value, System.Globalization.NumberStyles.HexNumber);
                count++;
            }

            // Each entry's counters are also written to the "Test" debug window, where bitErrors
            // is labelled BER.
            foreach (BTListModeRxStats stats in ListModeRxStatistics)
            {
                DebugMessage.Write("Test", String.Format("Total Packets received:{0}", stats.packetReceived));
                DebugMessage.Write("Test", String.Format("Total Packets with Access OK:{0}", stats.packetReceivedAccessOk));
                DebugMessage.Write("Test", String.Format("Total Packets with HEC OK:{0}", stats.packetReceivedHECOk));
                DebugMessage.Write("Test", String.Format("Total Packets with Packet Type OK:{0}", stats.packetReceivedPktTypeOk));
                DebugMessage.Write("Test", String.Format("Total Packets with CRC OK:{0}", stats.packetReceivedCRCOk));
                DebugMessage.Write("Test", String.Format("Total Packets with Payload type OK:{0}", stats.packetReceivedPayloadOk));
                DebugMessage.Write("Test", String.Format("BER:{0}", stats.bitErrors));
            }

            return true;
        }


        public void DisableLegacyLoggingMode(bool disableLegacyLogMode)
        {
            // Only logs a message; no command is sent.
            DebugMessage.Write("Debug", "DisableLegacyLoggingMode is not supported on SoC type devices");
        }

        public void PROD_TEST_STOP()
        {
            ProdTestStop prodTestStop = new ProdTestStop();
            SendAndWaitForResponse(prodTestStop);
        }
    }
}
