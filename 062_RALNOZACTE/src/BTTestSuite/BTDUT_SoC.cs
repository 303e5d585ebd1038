/*
 * Drives a Bluetooth device under test over HCI for production and protocol tests. Each method
 * builds a packet object, sends it through btAPI, and reads the answer by field position or by
 * decoded field name. Connect reads the link settings from OptionalConfigureInfoList.
 * CompleteStartUp then builds the BT and FM-HCI stacks, registers the logging observers and opens
 * a serial or USB link, while startupBuilderDone records that state so Connect, ResetDUT and
 * Disconnect can tear everything down before a rebuild. Most commands go through
 * SendAndWaitForResponse or SendAndWaitForAnyResponse, which use maxHCICommandEventTimeout and
 * send nothing while btAPI is null. The nested PacketDataObserver logs raw traffic and also
 * records connection handles from completion events, which the handle getters and the ACL file
 * transfers read later.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.IO;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT;
using SELSATRO.CYNENIA.FMHCI;
using SELSATRO.CYNENIA.BT.Packets;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTTestSuite
{
    /// <summary>
    /// Implements IBTDUT for one device link. All connection state lives in the instance fields
    /// below, so a single instance must not drive two devices at once. Members this device type
    /// does not provide throw NotSupportedException instead of sending anything.
    /// </summary>
    public class BTDUT_SoC : IBTDUT
    {
        //OutputVariables
        #region OutputVariable

        public class PacketDataObserver : SELSATRO.Framework.IObserver<IncomingPacketData>, SELSATRO.Framework.IObserver<OutgoingPacketData>
        {
            /// <summary>
            /// Window names are fixed at construction. The single instance created below passes
            /// rawBytesWindowName for both names, so data lines and warning lines end up in the
            /// same debug window.
            /// </summary>
            private string rawBytesWindowName;
            private string warningMessageWindowName;
            /// <summary>
            /// Connection handles captured from completion events. Each holds the decimal text of
            /// only the low handle byte, stays empty until a matching event arrives, and is
            /// overwritten by every later matching event.
            /// </summary>
            public string ACLHANDLE = "";
            public string SCOHANDLE = "";
            public string eSCOHANDLE = "";
            public string leHANDLE = "";

            public PacketDataObserver(string rawBytesWindowName, string warningMessageWindowName)
            {
                this.rawBytesWindowName = rawBytesWindowName;
                this.warningMessageWindowName = warningMessageWindowName;
            }

            /// <summary>
            /// Called once per incoming raw chunk. Only Data chunks are inspected for handles and
            /// logged as hex. Warning chunks are decoded to text and written to the warning window.
            /// </summary>
            public void NotifyObserver(IncomingPacketData packetData)
            {
                if (packetData.type == PacketDataType.Data)
                {

                    #region capture ACL SCO connection handle and LE connection handle

                    // 0x04 is the H4 indicator for an HCI event packet. Each branch below is
                    // chosen by the exact length of the buffer, so a completion event is only
                    // recognised when it arrives as one whole chunk of exactly that size.
                    byte htsCmd = 0x04;
                    // 14 bytes holds the indicator, event code 0x03, parameter length 0x0B and 11
                    // parameter bytes. The layout is status [3], handle [4..5], address [6..11],
                    // link type [12] and encryption [13].
                    if (packetData.bytes.Length == 14) //Connection complete event
                    {
                        byte connctionComplete = 0x03;
                        // Requires status 0x00 in byte 3. A failed connection attempt therefore
                        // leaves the previously stored handles unchanged.
                        if (packetData.bytes[0] == htsCmd && packetData.bytes[1] == connctionComplete && packetData.bytes[2] == 0x0B && packetData.bytes[3] == 0x00)
                        {
                            // Link type 0x01 is ACL and 0x00 is SCO. Only byte 4 is kept, so
                            // handle bytes 0x0C 0x00 store "12", and a handle above 0xFF loses its
                            // high part.
                            if (packetData.bytes[12] == 0x01)
                            {
                                ACLHANDLE = packetData.bytes[4].ToString();
                                DebugMessage.Write("Connection HANDLE", string.Format("ACL Connection HANDLE: {0}", ACLHANDLE));
                            }
                            else if (packetData.bytes[12] == 0x00)
                            {
                                SCOHANDLE = packetData.bytes[4].ToString();
                                DebugMessage.Write("Connection HANDLE", string.Format("SCO Connection HANDLE: {0}", SCOHANDLE));
                            }
                        }

                    }
                    // 20 bytes is a Synchronous Connection Complete event (code 0x2C, 17 parameter
                    // bytes) with the handle at [4] and link type at [12]. Only link type 0x02,
                    // which is eSCO, is captured here.
                    if (packetData.bytes.Length == 20) //Syncrhonous event
                    {
                        byte synchrnousComplete = 0x2C;
                        byte connectHanlde = 0x02;
                        if (packetData.bytes[0] == htsCmd && packetData.bytes[1] == synchrnousComplete && packetData.bytes[12] == connectHanlde)
                        {
                            eSCOHANDLE = packetData.bytes[4].ToString();
                            DebugMessage.Write("Connection HANDLE", string.Format("eSCO Connection HANDLE: {0}", eSCOHANDLE));

                        }

                    }
                    // 22 bytes with event code 0x3E is an LE meta event. Byte 3 is the subevent,
                    // byte 4 the status and byte 5 the low handle byte. This branch compares only
                    // the length and the event code before storing byte 5.
                    if (packetData.bytes.Length == 22) //Low Energy Connection complete event
                    {
                        byte leconnctionComplete = 0x3E;
                        if (packetData.bytes[0] == htsCmd && packetData.bytes[1] == leconnctionComplete)
                        {
                            leHANDLE = packetData.bytes[5].ToString();
                            DebugMessage.Write("Connection HANDLE", string.Format("LE Connection HANDLE: {0}", leHANDLE));

                        }
                    }
                    #endregion
                    // Runs for every Data chunk after the handle checks, whether or not any branch
                    // matched, so every received chunk appears in the raw-bytes window.
                    DebugMessage.Write(rawBytesWindowName, "Data In: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
                }
                else if (packetData.type == PacketDataType.WarningMessage)
                {
                    DebugMessage.Write(warningMessageWindowName, "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }
            /// <summary>
            /// Outgoing traffic is only logged. Handles come solely from incoming events, so
            /// sending a connect command by itself never changes the stored handles.
            /// </summary>
            public void NotifyObserver(OutgoingPacketData packetData)
            {
                if (packetData.type == PacketDataType.Data)
                {
                    DebugMessage.Write(rawBytesWindowName, "Data Out: " + Conversions.ByteArrayTo0xHexString(packetData.bytes, false) + "\r\n");
                }
                else if (packetData.type == PacketDataType.WarningMessage)
                {
                    DebugMessage.Write(warningMessageWindowName, "Warning: " + Conversions.ByteArrayToString(packetData.bytes));
                }
            }
        }

        /// <summary>
        /// Dumps every decoded packet that either API sends or receives. It writes the packet name,
        /// then one line per field as "Param = Value ( Note )", then the bytes re-serialised by
        /// ToByteArray, then a blank separator line.
        /// </summary>
        public class PacketObserver : SELSATRO.Framework.IObserver<PacketBase>
        {
            private string debugWindowName;

            public PacketObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            public void NotifyObserver(PacketBase packet)
            {
                // The packet name is written first so that the field lines which follow can be
                // attributed to it in the shared HCI window.
                DebugMessage.Write(debugWindowName, packet.Info.Name);
                foreach (PacketFieldInfo fieldInfo in packet.Info.FieldInfoList)
                {
                    StringBuilder strb = new StringBuilder();
                    strb.Append(fieldInfo.ParameterName + " = " + fieldInfo.Value);
                    // The note part is added only when the field carries one, so fields without
                    // notes print as plain "Param = Value".
                    if (!String.IsNullOrEmpty(fieldInfo.ValueNote))
                    {
                        strb.Append(" ( " + fieldInfo.ValueNote + " ) ");
                    }
                    DebugMessage.Write(debugWindowName, strb.ToString());
                }
                DebugMessage.Write(debugWindowName, "Raw bytes = " + Conversions.ByteArrayTo0xHexString(packet.ToByteArray(), false));
                DebugMessage.Write(debugWindowName, "\r\n");
            }
        }

        /// <summary>
        /// Forwards scripter log messages to the HCI window and counts ERROR entries. RunScript and
        /// RunScriptAsync reset the count and read it.
        /// </summary>
        public class LogMessageObserver : SELSATRO.Framework.IObserver<LogMessage>
        {
            private string debugWindowName;
            /// <summary>
            /// Counts lines rather than messages, so one ERROR message with three lines adds 3. The
            /// count is reset to 0 by ResetErrorCount before each script run.
            /// </summary>
            private int errorCount;

            public LogMessageObserver(string debugWindowName)
            {
                this.debugWindowName = debugWindowName;
            }

            public void ResetErrorCount()
            {
                errorCount = 0;
            }

            public int GetErrorCount()
            {
                return errorCount;
            }

            public void NotifyObserver(LogMessage logMessage)
            {
                // Each line of a message becomes its own window entry, prefixed with the message
                // type, for example "ERROR: text".
                foreach (String line in logMessage.Lines)
                {
                    DebugMessage.Write(debugWindowName, logMessage.Type.ToString() + ": " + line + "\r\n");
                    if (logMessage.Type == LogMessageType.ERROR)
                    {
                        errorCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Built during field initialisation from the const window names declared below. Constants
        /// are fixed at compile time, so their later declaration is not a problem. The same
        /// instance is registered on both APIs, so the handle fields reflect events from either
        /// one.
        /// </summary>
        private PacketDataObserver rawBytesObserver = new PacketDataObserver(rawBytesWindowName, rawBytesWindowName);
        private PacketObserver packetObserver = new PacketObserver(hciPacketWindowName);
        /// <summary>
        /// Shares the HCI window with packetObserver, so script log lines interleave with the
        /// packet dumps in arrival order.
        /// </summary>
        private LogMessageObserver logMessageObserver = new LogMessageObserver(hciPacketWindowName);
        #endregion

        /// <summary>
        /// Used by LogLine and LogException for connection and exception reports.
        /// </summary>
        private const String debugWindowName = "BT logs";
        private const String hciPacketWindowName = "HCI Communication";
        private const String rawBytesWindowName = "BT HCI Raw Bytes In-Out";

        //SoC connect 
        private BTBuilder btBuilder;
        /// <summary>
        /// Null until StartBuilder runs. The send helpers and Peek skip their work while it is
        /// null. Methods that call btAPI directly throw NullReferenceException if used before
        /// Connect.
        /// </summary>
        private BTAPI btAPI;
        protected FMHCIBuilder fmHCIBuilder;
        protected FMHCIAPI fmHCIAPI;
        /// <summary>
        /// Created by InitializeScripters from both builders' scripters. RunScript and
        /// RunScriptAsync run their scripts through it.
        /// </summary>
        protected CombinedScripter combinedScripter;

        /// <summary>
        /// Milliseconds StartTXBurst sleeps after the burst command is answered. Defaults to 200.
        /// </summary>
        private int delayAfterTxON_ms = 200;
        /// <summary>
        /// Milliseconds HCIReset sleeps after the reset response. It stays 0 unless set through the
        /// property or SetDelayAfterHCIReset.
        /// </summary>
        private int delayAfterHCIReset_ms;
        /// <summary>
        /// Passed only when a serial port is opened. A USB connection ignores it.
        /// </summary>
        private Handshake handshakeOptions;
        /// <summary>
        /// Default wait in milliseconds for command responses in the helpers and in Peek, SSBI_Read
        /// and GetRSSI. CreateConnection and CreateLEConnection wait twice this value.
        /// </summary>
        private int maxHCICommandEventTimeout = 5000;
        /// <summary>
        /// Filled by Connect from the configuration. OpenConnection and CloseConnection read these
        /// strings later, so ResetDUT reuses whatever the last Connect stored.
        /// </summary>
        private string comportString = "";
        private string baudRateString = "";
        private string connectionTypeString = "";
        private string usbConnectionInfo = "";
        /// <summary>
        /// Must be assigned before either Connect overload runs. Connect calls TryGetValue on it
        /// directly, so a null dictionary throws NullReferenceException.
        /// </summary>
        private Dictionary<String, String> optionalConfigureInfoList;

        /// <summary>
        /// True from StartBuilder until Shutdown. It guards the one-time build in StartBuilder and
        /// the teardown in Shutdown and CompleteShutdown.
        /// </summary>
        private bool startupBuilderDone = false;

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
        /// <summary>
        /// Keys read from this dictionary are ConnectionType, USBConnectionInfo, Comport and
        /// BaudRate. Any other entries are ignored by this class.
        /// </summary>
        public Dictionary<String, String> OptionalConfigureInfoList
        {
            get { return optionalConfigureInfoList; }
            set { optionalConfigureInfoList = value; }
        }

        /// <summary>
        /// Reads the link settings, starts or restarts the stacks, then returns the local version
        /// report. It returns true on success and otherwise throws; it never returns false.
        /// </summary>
        public bool Connect(out string VersionInfo)
        {
            VersionInfo = "";

            // Cleared before the lookup. TryGetValue sets the out field to null when the key is
            // missing, and IsNullOrEmpty then rejects it with a BTException.
            this.connectionTypeString = "";
            OptionalConfigureInfoList.TryGetValue("ConnectionType", out this.connectionTypeString);
            if (String.IsNullOrEmpty(this.connectionTypeString))
            {
                throw new BTException("Cannot find ConnectionType field in the config file");
            }
            // Matching is case-insensitive via ToUpper, so "usb" and "Serial" both work. Any other
            // value passes through here and is rejected later by OpenConnection, which surfaces as
            // the "Failed to open connection" BTException.
            if (this.connectionTypeString.ToUpper() == "USB")
            {
                // A missing key leaves usbConnectionInfo null, and that null is handed straight to
                // UsbDeviceInfo in OpenConnection.
                OptionalConfigureInfoList.TryGetValue("USBConnectionInfo", out this.usbConnectionInfo);
            }
            else if (this.connectionTypeString.ToUpper() == "SERIAL")
            {
                this.comportString = "";
                OptionalConfigureInfoList.TryGetValue("Comport", out this.comportString);
                if (String.IsNullOrEmpty(this.connectionTypeString))
                {
                    throw new BTException("Cannot find Comport field in the config file");
                }

                this.baudRateString = "";
                // Kept as text here. OpenConnection converts it with Int32.Parse, so a non-numeric
                // value fails there, is logged, and becomes a failed open.
                OptionalConfigureInfoList.TryGetValue("BaudRate", out this.baudRateString);
                if (String.IsNullOrEmpty(this.connectionTypeString))
                {
                    throw new BTException("Cannot find BaudRate field in the config file");
                }
            }


            // A second Connect on a live instance tears everything down first. That removes the
            // old observer registrations and closes the port before StartBuilder builds fresh
            // stacks.
            if (startupBuilderDone)
            {
                // restart device - to see if on previous Test Run it crashed
                // we'll some times get bad readPacket etc  
                CompleteShutdown();
                CompleteStartUp();
            }
            else
            {
                CompleteStartUp();
            }

            // Asks the device for its version with a fixed 3000 ms wait, independent of
            // maxHCICommandEventTimeout. The first received packet supplies every reported field.
            ReadLocalVersionInformation readLocalVersionInformation = new ReadLocalVersionInformation();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(readLocalVersionInformation, 3000);
            // Each field adds "Name = Value", then "(Note)" when a note exists, then a newline. An
            // empty response list makes receivedPackets[0] throw ArgumentOutOfRangeException.
            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                VersionInfo = VersionInfo + item.ParameterName + " = " + item.Value;
                if (!String.IsNullOrEmpty(item.ValueNote))
                {
                    VersionInfo = VersionInfo + "(" + item.ValueNote + ")";
                }
                VersionInfo = VersionInfo + "\n";
            }

            return true;
        }

        /// <summary>
        /// Does nothing when the stacks were never started. Otherwise it closes the serial port
        /// before shutting the APIs down and removing observers, then clears the flag.
        /// </summary>
        private void CompleteShutdown()
        {
            if (startupBuilderDone)
            {
                CloseConnection();
                Shutdown();
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// StartBuilder already sets startupBuilderDone. If OpenConnection then fails, the flag
        /// stays true and the BTException propagates, so the next Connect runs CompleteShutdown
        /// before retrying.
        /// </summary>
        private void CompleteStartUp()
        {
            StartBuilder();
            if (!OpenConnection())
            {
                throw new BTException("Failed to open connection to the device");
            }
            startupBuilderDone = true;
        }

        /// <summary>
        /// Always returns true. It has no effect when nothing was started, because CompleteShutdown
        /// checks the flag first.
        /// </summary>
        public bool Disconnect()
        {
            CompleteShutdown();
            return true;
        }

        /// <summary>
        /// Sends three commands in order and waits for each. First it enables DUT mode, then sets
        /// scan enable 0x03 (inquiry scan and page scan both on), then installs a connection-setup
        /// filter for all devices with auto-accept flag 0x02 (auto accept, role switch disabled).
        /// </summary>
        public bool EnableBluetoothTestMode()
        {
            EnableDeviceUnderTestMode eDutMode = new EnableDeviceUnderTestMode();
            SendAndWaitForResponse(eDutMode);

            WriteScanEnable scanEnable = new WriteScanEnable();
            scanEnable.UserFields.ScanEnable = 0x03;
            SendAndWaitForResponse(scanEnable);

            SetEventFilterConnectionSetup connSetup = new SetEventFilterConnectionSetup();
            connSetup.UserFields.ConditionType = 0;
            // ConditionList[0] carries the auto-accept flag when condition type 0 selects all
            // devices.
            connSetup.UserFields.ConditionList[0] = 2;
            SendAndWaitForResponse(connSetup);

            return true;
        }


        /// <summary>
        /// Places RxChannel in all five hop slots and turns hopping off, so reception stays on one
        /// channel. The payload length comes from GetPacketLength and is 0 for packet types that
        /// table does not list.
        /// </summary>
        public bool StartRXBurst(int RxChannel, byte[] BluetoothAddress, BlueTooth_PacketType PacketType, byte LTAddress)
        {
            ProdTestRxBurst prodTestRxBurst = new ProdTestRxBurst();
            BlueTooth_TransmittPatternPayload payload = BlueTooth_TransmittPatternPayload.PSEUDO_RANDOM;
            prodTestRxBurst.UserFields.HopChannel1 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel2 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel3 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel4 = (uint)RxChannel;
            prodTestRxBurst.UserFields.HopChannel5 = (uint)RxChannel;
            prodTestRxBurst.UserFields.PacketType = (uint)PacketType;

            ushort pcktLength = GetPacketLength(PacketType);
            prodTestRxBurst.UserFields.PayloadLength = pcktLength;
            prodTestRxBurst.UserFields.LogicalTransportAddress = LTAddress;
            prodTestRxBurst.UserFields.HoppingFunctionality = 0x00;
            //Code to parse the Address to ulong value
            byte[] big = BigEndianToLittleEndian(BluetoothAddress);
            prodTestRxBurst.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(big), 16);
            // Power index 9 and a pseudo-random payload are fixed for receive bursts; only the
            // channel, packet type, address and LT address come from the caller.
            prodTestRxBurst.UserFields.TransmitOutputPower = 9;// Highest power setting 
            prodTestRxBurst.UserFields.TxPatternPayload = (uint)payload;

            //DUT will send back either of these messages depending on the status of the command
            //0x2F means DUT is able to execute command now, it will send CommandCompleteForProdTest
            //0x0F means DUT needs some time to execute command, it will send CommandStatusForProdTest
            //We just wait until the DUT gives us one of the responses
            Type[] expectedResponses = { typeof(CommandCompleteForProdTest), typeof(CommandStatusForProdTest) };

            // Returns on the first of the two response types. The received packet is not examined,
            // so a status value reported inside it is not checked here.
            SendAndWaitForAnyResponse(prodTestRxBurst, expectedResponses);
            return true;
        }

        /// <summary>
        /// Sets how many packets the receive burst counts. It is sent with the standard wait and
        /// maxHCICommandEventTimeout.
        /// </summary>
        public bool RXBurstConfig(int NumofPackets)
        {
            ProdTestRxBurstConfig burstConfiguration = new ProdTestRxBurstConfig();
            burstConfiguration._UserFields.NumberOfPackets = (uint)NumofPackets;
            SendAndWaitForResponse(burstConfiguration);
            return true;
        }

        /// <summary>
        /// Reads statistics for five channel slots, eight hex fields each, from the first response
        /// to ProdTestStats. The array is allocated here, so every slot is written on success.
        /// </summary>
        public bool GetRxStats(out BTRxStatsChannel[] RxStatistics)
        {
            RxStatistics = new BTRxStatsChannel[5];

            //DUT will send back either of these messages depending on the status of the command
            //0x2F means DUT is able to execute command now, it will send CommandCompleteForProdTestStats
            //0x0F means DUT needs some time to execute command, it will send TestEvent
            //First we will wait until the DUT gives us one of the responses
            Type[] expectedFirstResponses = { typeof(CommandCompleteForProdTestStats), typeof(ProdTestStatsEvent) };
            ProdTestStats rxStatsCommandPacket = new ProdTestStats();

            //Wait for first response
            List<PacketBase> completeResponse = new List<PacketBase>();
            // Uses a fixed 1000 ms wait rather than maxHCICommandEventTimeout. A timeout surfaces
            // from btAPI before any parsing happens.
            PacketBase firstResponsePkt = btAPI.SendAndWaitForOneResponseInList(rxStatsCommandPacket, expectedFirstResponses, 1000);
            completeResponse.Add(firstResponsePkt);
            // The first statistic sits at a different field index depending on which response came
            // back. It is at field 2 for ProdTestStatsEvent and at field 5 for
            // CommandCompleteForProdTestStats, which carries three more leading fields.
            int pktFieldInfoQueryIndex = 2;
            
            //index to the location of value string in Fields of CommandCompleteForProdTestStats
            if (firstResponsePkt is CommandCompleteForProdTestStats)
            {
                pktFieldInfoQueryIndex = 5;

            }

            // Walks 40 consecutive fields. Starting at 5, slot 0 reads fields 5 to 12 and slot 4
            // ends at field 44; starting at 2, the walk ends at field 41. Every value is parsed as
            // hex, and rssiReading goes through Int32.Parse, so "FF" gives 255, not -1.
            for (int i = 0; i < 5; i++)
            {
                RxStatistics[i].packetReceived = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].packetAccessError = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].hecError = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].crcError = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].totalPacketBitErrors = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].firstHalfBitErrors = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].lastHalfBitErrors = uint.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
                RxStatistics[i].rssiReading = Int32.Parse(completeResponse[0].Info.FieldInfoList[pktFieldInfoQueryIndex].Value, NumberStyles.HexNumber);
                pktFieldInfoQueryIndex++;
            }
            return true;
        }
        /// <summary>
        /// Start the BT Transmission on the DUT
        /// The Bluetooth Address can be expressed as follows 00:11:22:33:44:55 which must be parsed into a byte array
        /// </summary>
        /// <param name="txChannel"></param>
        /// <param name="packetType"></param>
        /// <param name="transmitPattern"></param>
        /// <param name="powerLevel"></param>
        /// <param name="bluetoothAddress"></param>
        /// <param name="hoppingOn"></param>
        /// <returns></returns>
        public bool StartTXBurst(int TxChannel, BlueTooth_PacketType PacketType, BlueTooth_TransmittPatternPayload TransmitPattern, byte PowerLevel, byte[] BluetoothAddress, bool HoppingOn)
        {
            // Places TxChannel in all five hop slots. With HoppingOn set, only the hopping flag
            // changes; the slot values stay identical.
            ProdTestTxBurst prodtestTxBurst = new ProdTestTxBurst();
            prodtestTxBurst.UserFields.HopChannel1 = (uint)TxChannel;
            prodtestTxBurst.UserFields.HopChannel2 = (uint)TxChannel;
            prodtestTxBurst.UserFields.HopChannel3 = (uint)TxChannel;
            prodtestTxBurst.UserFields.HopChannel4 = (uint)TxChannel;
            prodtestTxBurst.UserFields.HopChannel5 = (uint)TxChannel;
            prodtestTxBurst.UserFields.PacketType = (uint)PacketType;
            //this logic will get the length of the packets 
            ushort length = GetPacketLength(PacketType);
            // GetPacketLength returns a ushort that is widened to uint here. It is 0 for types the
            // table does not list, such as DM1 or HV3.
            prodtestTxBurst.UserFields.PayloadLength = Convert.ToUInt32(length);
            prodtestTxBurst.UserFields.LogicalTransportAddress = 0x00;
            if (HoppingOn)
            {
                prodtestTxBurst.UserFields.HoppingFunctionality = 0x01;
            }
            else
            {
                prodtestTxBurst.UserFields.HoppingFunctionality = 0x00;
            }

            // The logical transport address is fixed at 0 and data whitening is off for every
            // transmit burst; only the remaining fields vary with the arguments.
            prodtestTxBurst.UserFields.DataWhitening = 0x00;
            //Code to parse the Address to ulong value and swap LSB and MSB order.
            byte[] big = BigEndianToLittleEndian(BluetoothAddress);
            // Uses the same byte reversal as StartRXBurst, so a transmitter and receiver given the
            // same address text agree on the target address.
            prodtestTxBurst.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(big), 16);
            prodtestTxBurst.UserFields.TransmitOutputPower = (uint)PowerLevel;
            prodtestTxBurst.UserFields.TxPatternPayload = (uint)TransmitPattern;

            //DUT will send back either of these messages depending on the status of the command
            //0x2F means DUT is able to execute command now, it will send CommandCompleteForProdTestTxBurst
            //0x0F means DUT needs some time to execute command, it will send CommandStatusForProdTestTxBurst
            //We just wait until the DUT gives us one of the responses
            Type[] expectedResponses = { typeof(CommandCompleteForProdTest), typeof(CommandStatusForProdTest) };

            SendAndWaitForAnyResponse(prodtestTxBurst, expectedResponses);

            // Blocks for DelayAfterTxON_ms (200 ms by default) after the device answers, so the
            // call returns only once that settling time has passed.
            Thread.Sleep(DelayAfterTxON_ms);
            return true;
        }
        /// <summary>
        /// 
        /// Convert the first 6 bytes of a byte array to Little Endian
        /// so that we can tx and rx bluetooth on the same address eg if the address was 00:11:22:33:44:55
        /// little endian 55:44:33:22:11:00
        /// </summary>
        /// <param name="BluetoothAddress"></param>
        /// <returns></returns>
        private byte[] BigEndianToLittleEndian(byte[] BluetoothAddress)
        {
            // Needs at least six input bytes; a shorter array throws IndexOutOfRangeException, and
            // bytes past index 5 are ignored. Index i moves to 5 - i, so {00,11,22,33,44,55}
            // becomes {55,44,33,22,11,00}.
            byte[] LittleAddress = new byte[6];
            for (int i = 0; i < 6; i++)
            {
                LittleAddress[5 - i] = BluetoothAddress[i];
            }
            return LittleAddress;
        }

        /// <summary>
        /// Reset the Connection if the mode is suddenly changed to Non-Signaling mode and change back to BT-Sig
        /// </summary>
        /// <returns></returns>
        public bool ResetDUT()
        {
            // Rebuilds the stacks and link from the settings saved by the last Connect, then
            // re-enables test mode. Connection fields are not reread from
            // OptionalConfigureInfoList here.
            CompleteShutdown();
            CompleteStartUp();

            // re-enable device test mode.
            EnableBluetoothTestMode();
            return true;
        }

        public void HCIReset()
        {
            // Waits for the reset response, then sleeps DelayAfterHCIReset_ms. That delay is 0
            // unless configured, in which case the next command follows immediately.
            Reset resetPkt = new Reset();
            SendAndWaitForResponse(resetPkt);

            // added wait after HCIReset because FM Beanpole1 takes a about a second to restart
            Thread.Sleep(DelayAfterHCIReset_ms);
        }

        /// <summary>
        /// Sends the bytes as given, with no response wait. Any reply is visible only through the
        /// registered observers.
        /// </summary>
        public void SendHCICommands(byte[] HCI_Command)
        {
            btAPI.Send(HCI_Command, false);
        }

        /// <summary>
        /// This and the two setters below are not available for this device type and throw
        /// NotSupportedException on every call.
        /// </summary>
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
        /// Creates the 8, 16 or 32-bit EDL poke request with the address parsed as hex digits. A
        /// "0x" prefix makes uint.Parse throw FormatException, and an unknown PokeType leaves all
        /// requests null so nothing is sent.
        /// </summary>
        public void Poke(string Address, string Data, PokeOptions PokeType)
        {
            EdlPoke32Request edlPoke32Request = null;
            EdlPoke16Request edlPoke16Request = null;
            EdlPoke8Request edlPoke8Request = null;
            switch (PokeType)
            {
                case PokeOptions.Poke8:
                    edlPoke8Request = new EdlPoke8Request();
                    edlPoke8Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    edlPoke8Request.UserFields.DataLength = 1;
                    break;
                case PokeOptions.Poke16:
                    edlPoke16Request = new EdlPoke16Request();
                    edlPoke16Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    edlPoke16Request.UserFields.DataLength = 2;
                    break;
                case PokeOptions.Poke32:
                    edlPoke32Request = new EdlPoke32Request();
                    edlPoke32Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    edlPoke32Request.UserFields.DataLength = 4;
                    break;
            }
            // Left-pads Data with zeros to eight hex digits so fixed substrings can pick out
            // bytes; for example "1A" becomes "0000001A". Longer input is not trimmed, and only
            // its first eight characters are read.
            if (Data.Length < 8)
            {
                String pre = "";
                for (int i = 0; i < (8 - Data.Length); i++)
                {
                    pre = pre + "0";
                }
                Data = pre + Data;
            }

            Type[] expectedResponses = null;
            // DataList holds bytes most significant first. Poke32 of "12345678" sends 0x12, 0x34,
            // 0x56, 0x78. Poke16 takes the last four digits and Poke8 the last two, so Poke8 of
            // "1A" sends 0x1A.
            switch (PokeType)
            {
                case PokeOptions.Poke8:
                    edlPoke8Request.UserFields.DataList[0] = uint.Parse(Data.Substring(6, 2), NumberStyles.HexNumber);
                    // The 8-bit poke waits for the packet class's standard response. The 16 and
                    // 32-bit pokes accept either a command-complete or an EDL status response,
                    // whichever arrives first.
                    SendAndWaitForResponse(edlPoke8Request);
                    break;
                case PokeOptions.Poke16:
                    edlPoke16Request.UserFields.DataList[0] = uint.Parse(Data.Substring(4, 2), NumberStyles.HexNumber);
                    edlPoke16Request.UserFields.DataList[1] = uint.Parse(Data.Substring(6, 2), NumberStyles.HexNumber);
                    expectedResponses = new Type[2] { typeof(CommandCompleteForEdlPoke16Request),
                                                      typeof(EdlStatusResponse) };
                    SendAndWaitForAnyResponse(edlPoke16Request, expectedResponses);
                    break;
                case PokeOptions.Poke32:
                    edlPoke32Request.UserFields.DataList[0] = uint.Parse(Data.Substring(0, 2), NumberStyles.HexNumber);
                    edlPoke32Request.UserFields.DataList[1] = uint.Parse(Data.Substring(2, 2), NumberStyles.HexNumber);
                    edlPoke32Request.UserFields.DataList[2] = uint.Parse(Data.Substring(4, 2), NumberStyles.HexNumber);
                    edlPoke32Request.UserFields.DataList[3] = uint.Parse(Data.Substring(6, 2), NumberStyles.HexNumber);
                    expectedResponses = new Type[2] { typeof(CommandCompleteForEdlPoke32Request),
                                                      typeof(EdlStatusResponse) };
                    SendAndWaitForAnyResponse(edlPoke32Request, expectedResponses);
                    break;
            }
        }

        public void Peek(string Address, out string DataHex, PeekOptions PeekType, out int DataDecimal)
        {
            // The defaults "0x0" and 0 are what callers receive when btAPI is null, because the
            // send block below is then skipped.
            DataHex = "0x0";
            DataDecimal = 0;
            EdlPeek8Request edlPeek8Request = null;
            EdlPeek16Request edlPeek16Request = null;
            EdlPeek32Request edlPeek32Request = null;
            switch (PeekType)
            {
                case PeekOptions.Peek8:
                    edlPeek8Request = new EdlPeek8Request();
                    // Addresses are hex digits without a prefix, the same format Poke expects, for
                    // example "20000010".
                    edlPeek8Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    break;
                case PeekOptions.Peek16:
                    edlPeek16Request = new EdlPeek16Request();
                    edlPeek16Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    break;
                case PeekOptions.Peek32:
                    edlPeek32Request = new EdlPeek32Request();
                    edlPeek32Request.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
                    break;
            }

            if (btAPI != null)
            {
                int valueDecimal = 0;
                Type[] expectedResponses = null;
                List<PacketBase> receivedPackets;
                PacketBase receivedPkt;
                switch (PeekType)
                {
                    case PeekOptions.Peek8:
                        // The 8-bit read takes field 4 of the first response as hex text. For
                        // example "3F" gives DataHex "0x3F" and DataDecimal 63.
                        receivedPackets = btAPI.SendAndWaitForExpectedResponses(edlPeek8Request, maxHCICommandEventTimeout);
                        //index number 4 tells the number of value return, which is start from 0
                        DataHex = "0x" + receivedPackets[0].Info.FieldInfoList[4].Value;
                        DataDecimal = Convert.ToInt32(receivedPackets[0].Info.FieldInfoList[4].Value, 16);
                        break;
                    case PeekOptions.Peek16:
                        expectedResponses = new Type[2] 
                                    { typeof(CommandCompleteForEdlPeek16Request),
                                      typeof(EdlUploadResponse) };
                        // This will return the first response we get
                        receivedPkt = btAPI.SendAndWaitForOneResponseInList(edlPeek16Request, expectedResponses, maxHCICommandEventTimeout);
                        // For 16 and 32-bit reads, valueDecimal holds the index of the last field
                        // of whichever response arrives first, and the value is read from there.
                        valueDecimal = receivedPkt.Info.FieldInfoList.Count - 1;
                        DataHex = "0x" + receivedPkt.Info.FieldInfoList[valueDecimal].Value;
                        DataDecimal = Convert.ToInt32(receivedPkt.Info.FieldInfoList[valueDecimal].Value, 16);
                        break;
                    case PeekOptions.Peek32:
                        expectedResponses = new Type[2] 
                                    { typeof(CommandCompleteForEdlPeek32Request),
                                      typeof(EdlUploadResponse) };
                        // This will return the first response we get
                        receivedPkt = btAPI.SendAndWaitForOneResponseInList(edlPeek32Request, expectedResponses, maxHCICommandEventTimeout);
                        valueDecimal = receivedPkt.Info.FieldInfoList.Count - 1;
                        DataHex = "0x" + receivedPkt.Info.FieldInfoList[valueDecimal].Value;
                        // Convert.ToInt32 with base 16 accepts full 32-bit patterns, so "FFFFFFFF"
                        // gives DataDecimal -1 while DataHex keeps "0xFFFFFFFF".
                        DataDecimal = Convert.ToInt32(receivedPkt.Info.FieldInfoList[valueDecimal].Value, 16);
                        break;
                }
            }
        }

        public void BT_LE_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern)
        {
            LeTransmitterTest leTransmitterTest = new LeTransmitterTest();
            // (2402 + txChannel - 2402) / 2 reduces to txChannel / 2 with integer division. For
            // example, 40 gives 20 and 41 also gives 20; the same arithmetic appears in every LE
            // and QHS command below.
            leTransmitterTest.UserFields.TxFrequency = (uint)((2402 + txChannel - 2402) / 2);
            leTransmitterTest.UserFields.LengthOfTestData = payloadLength;
            leTransmitterTest.UserFields.PacketPayload = (uint)transmitPattern;
            SendAndWaitForResponse(leTransmitterTest);
        }

        /// <summary>
        /// Starts an LE enhanced transmitter test on the given PHY
        /// </summary>
        /// <param name="txChannel"></param>
        /// <param name="payloadLength"></param>
        /// <param name="transmitPattern"></param>
        /// <param name="phyType"></param>
        public void BT_LE_ENHANCED_TX_Command(int txChannel, byte payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyType)
        {
            // Same channel arithmetic as BT_LE_TX_Command; the PHY enum value is passed through as
            // the Phy field.
            LeEnhancedTransmitterTest leEnhancedTransmitterTest = new LeEnhancedTransmitterTest();
            leEnhancedTransmitterTest.UserFields.TxChannel = (uint)((2402 + txChannel - 2402) / 2);
            leEnhancedTransmitterTest.UserFields.LengthOfTestData = payloadLength;
            leEnhancedTransmitterTest.UserFields.PacketPayload = (uint)transmitPattern;

            leEnhancedTransmitterTest.UserFields.Phy = (uint)phyType;
            SendAndWaitForResponse(leEnhancedTransmitterTest);
        }

        public void BT_QHS_PROD_TEST_TX_Command(int txChannel, uint payloadLength, BT_LE_TransmittPatternPayload transmitPattern, LePhyTypeEnum phyType, int maxPackets = 0, int txPowerIndex = 9)
        {
            // QHS transmit uses TestMode 2. maxPackets defaults to 0 and txPowerIndex to 9; the
            // channel uses the same halving arithmetic.
            ProdTestQhs qhsCmd = new ProdTestQhs();
            qhsCmd.UserFields.Channel = (uint)((2402 + txChannel - 2402) / 2);
            qhsCmd.UserFields.MaxPackets = (uint)maxPackets;
            qhsCmd.UserFields.PayloadLength = payloadLength;
            qhsCmd.UserFields.PayloadPattern = (uint)transmitPattern;
            qhsCmd.UserFields.TestMode = 2; // TX
            qhsCmd.UserFields.PhyRate = (uint)phyType;
            qhsCmd.UserFields.TxPowerIndex = (uint)txPowerIndex;
            SendAndWaitForResponse(qhsCmd);
        }



        public void BT_LE_RX_Command(int rxChannel)
        {
            // Receiver test with only the channel set, halved as in the transmit commands. The
            // packet count is read later by BT_LE_Test_End.
            LeReceiverTest receiverTest = new LeReceiverTest();
            receiverTest.UserFields.RxFrequency = (uint)((2402 + rxChannel - 2402) / 2);
            SendAndWaitForResponse(receiverTest);
        }

        public void BT_LE_ENHANCED_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex)
        {
            // The PHY and modulation index are passed through unchanged; the channel is halved as
            // above.
            LeEnhancedReceiverTest receiverTest = new LeEnhancedReceiverTest();
            receiverTest.UserFields.RxChannel = (uint)((2402 + rxChannel - 2402) / 2);
            receiverTest.UserFields.Phy = (uint)phyType;
            receiverTest.UserFields.ModulationIndex = (uint)modulationIndex;
            SendAndWaitForResponse(receiverTest);
        }

        public void BT_QHS_PROD_TEST_RX_Command(int rxChannel, LePhyTypeEnum phyType, int modulationIndex, BT_LE_TransmittPatternPayload transmitPattern = BT_LE_TransmittPatternPayload.PN_9, byte payloadLength = 0, int maxPackets = 0, int txPowerIndex = 0)
        {
            // QHS receive uses TestMode 3. The payload and power arguments are still sent, with
            // defaults PN_9, length 0, 0 packets and power index 0.
            ProdTestQhs qhsCmd = new ProdTestQhs();
            qhsCmd.UserFields.Channel = (uint)((2402 + rxChannel - 2402) / 2);
            qhsCmd.UserFields.MaxPackets = (uint)maxPackets;
            qhsCmd.UserFields.PayloadLength = payloadLength;
            qhsCmd.UserFields.PayloadPattern = (uint)transmitPattern;
            qhsCmd.UserFields.TestMode = 3; // RX
            qhsCmd.UserFields.PhyRate = (uint)phyType;
            qhsCmd.UserFields.TxPowerIndex = (uint)txPowerIndex;
            SendAndWaitForResponse(qhsCmd);
        }

        /// <summary>
        /// Stops the LE test with a fixed 1000 ms wait and reads field 3 of the first response as
        /// hex; for example "0064" gives 100. An empty response list throws BTException.
        /// </summary>
        public void BT_LE_Test_End(out UInt16 numOfPackets)
        {
            numOfPackets = 0;
            LeTestEnd leTestEnd = new LeTestEnd();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(leTestEnd, 1000);
            if (receivedPackets.Count > 0)
            {
                if (receivedPackets[0].Info.FieldInfoList.Count >= 3)
                {
                    numOfPackets = UInt16.Parse(receivedPackets[0].Info.FieldInfoList[3].Value, NumberStyles.HexNumber);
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

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_ONLY(byte channel, byte transmitOutputPower,
                                           BlueTooth_TransmitType transmitType, byte patternLength, uint bitPattern)
        {
            // Continuous transmit with every argument passed through unchanged. The channel here
            // is used as given, not halved like in the LE commands.
            ProdTestTxContinuous txContinuous = new ProdTestTxContinuous();
            txContinuous.UserFields.ChannelNumber = (uint)channel;
            txContinuous.UserFields.BitPattern = bitPattern;
            txContinuous.UserFields.PatternLength = (uint)patternLength;
            txContinuous.UserFields.TransmitOutputPower = (uint)transmitOutputPower;
            txContinuous.UserFields.TransmitType = (uint)transmitType;
            SendAndWaitForResponse(txContinuous);
        }

        public void PROD_TEST_SUBCOMMAND_TEST_TXC_AR3002(byte ichannel, byte iPowerLevel)
        {
            throw new NotSupportedException();
        }

        public void PROD_TEST_SUBCOMMAND_RX_CONTINUOUS(byte techType, byte channel, byte swGain)
        {
            // Continuous receive with tech type, channel and gain passed through unchanged, and
            // the standard wait.
            ProdTestRxContinuous rxContinuous = new ProdTestRxContinuous();
            rxContinuous.UserFields.TechType = (uint)techType;
            rxContinuous.UserFields.Channel = (uint)channel;
            rxContinuous.UserFields.SwGain = (uint)swGain;
            SendAndWaitForResponse(rxContinuous);
        }

        public void SetBluetoothChipID(int BluetoothChipID)
        {
            throw new NotSupportedException();
        }

        private void StartBuilder()
        {
            // Fixed install path handed to the combined scripter during initialisation. It does
            // not come from the configuration dictionary.
            String jallanorInstallPath = @"C:\TALVAVAN\WCN\ProdTests\BIN\JALLANOR";

            // Builds only once per startup cycle. CompleteShutdown must clear startupBuilderDone
            // before a rebuild can happen.
            if (!startupBuilderDone)
            {
                btBuilder = new BTBuilder();
                fmHCIBuilder = new FMHCIBuilder();

                // Parameter definitions:
                // Packet receive mode:
                // HOST_DRIVEN: Packets are received when the API is asked for them
                // THREAD_DRIVEN: Packets are received in the background and received at any time.
                //                An event handler is triggered when a new packet is received.
                // throw exception on parsing error:
                // raw send/receive logger: true will log it in the Scripter Console, false will log it in the debug console
                // wait on receipt: true forces the transmit thread to wait for the receive buffer to be updated
                bool waitOnReceipt = true;
                // Both builders get the same receive mode and parse-error setting, but only the BT
                // builder waits on receipt; the FM-HCI builder is given false for that flag.
                bool throwOnParseError = false;
                bool rawLogger = false;
                PacketReceiveMode receiveMode = PacketReceiveMode.Asynchronous;
                btBuilder.BuildCYNENIA(receiveMode, throwOnParseError, 1, rawLogger, waitOnReceipt);
                fmHCIBuilder.BuildCYNENIA(receiveMode, throwOnParseError, 1, rawLogger, false);

                // The APIs are set up before the scripters, and the flag is set last, so Shutdown
                // only finds it true once both steps have completed.
                InitializeAPIs();
                InitializeScripters(jallanorInstallPath);
                startupBuilderDone = true;
            }
        }

        /// <summary>
        /// Starts both APIs and attaches rawBytesObserver and packetObserver for send and receive
        /// on each. Shutdown removes exactly these eight registrations, so the two lists must stay
        /// in step.
        /// </summary>
        private void InitializeAPIs()
        {
            btAPI = (BTAPI)btBuilder.API;
            fmHCIAPI = (FMHCIAPI)fmHCIBuilder.API;

            btAPI.Startup();
            fmHCIAPI.Startup();

            btAPI.RegisterSendDataObserver(rawBytesObserver);
            fmHCIAPI.RegisterSendDataObserver(rawBytesObserver);
            btAPI.RegisterReceiveDataObserver(rawBytesObserver);
            fmHCIAPI.RegisterReceiveDataObserver(rawBytesObserver);

            btAPI.RegisterSendPacketObserver(packetObserver);
            btAPI.RegisterReceivePacketObserver(packetObserver);
            fmHCIAPI.RegisterSendPacketObserver(packetObserver);
            fmHCIAPI.RegisterReceivePacketObserver(packetObserver);
        }

        /// <summary>
        /// Both scripters are wrapped in one CombinedScripter initialised from the install path
        /// with an empty second argument. logMessageObserver is registered on ScripterBase as a
        /// whole, and Shutdown unregisters it.
        /// </summary>
        private void InitializeScripters(string jallanorInstallPath)
        {
            combinedScripter = new CombinedScripter();
            combinedScripter.AddScripter(btBuilder.Scripter);
            combinedScripter.AddScripter(fmHCIBuilder.Scripter);

            combinedScripter.Initialize(jallanorInstallPath, "");

            ScripterBase.RegisterLogMessageObserver(logMessageObserver);
        }

        /// <summary>
        /// Catches every exception, logs it to the BT logs window and returns false.
        /// CompleteStartUp turns that false into a BTException.
        /// </summary>
        private bool OpenConnection()
        {
            bool ret = true;
            try
            {
                if (this.connectionTypeString.ToUpper() == "SERIAL")
                {
                    bool throwOnParseError = false;
                    // Opens one shared serial port by name, then attaches both APIs to it, so BT
                    // and FM-HCI traffic use the same COM port. A null or non-numeric baud string
                    // makes Int32.Parse throw, which is caught below.
                    APIBase.OpenNewSharedSerialConnection(this.comportString, Int32.Parse(this.baudRateString), HandshakeOptions, throwOnParseError);
                    fmHCIAPI.AddToSharedSerialConnection(this.comportString);
                    btAPI.AddToSharedSerialConnection(this.comportString);
                }
                else if (this.connectionTypeString.ToUpper() == "USB")
                {
                    // For USB, only btAPI opens the device, using the configured connection text;
                    // fmHCIAPI is not attached to a USB link.
                    UsbDeviceInfo usb = new UsbDeviceInfo(usbConnectionInfo, typeof(ConnectionUsbPritebex));
                    btAPI.OpenUsbConnection(usb, true);
                }
                else
                {
                    // Thrown inside the try, so it is logged and reported as false rather than
                    // escaping with this message.
                    throw new BTException("Connection type is not valid. Valid types are\"SERIAL or USB\"");
                }
            }
            catch (Exception e)
            {
                LogException(e);
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Shuts down btAPI and removes the observer registrations made by InitializeAPIs and
        /// InitializeScripters. It then clears the flag so StartBuilder builds new stacks next
        /// time.
        /// </summary>
        private void Shutdown()
        {
            if (startupBuilderDone)
            {
                btAPI.Shutdown();
                btAPI.UnregisterSendDataObserver(rawBytesObserver);
                fmHCIAPI.UnregisterSendDataObserver(rawBytesObserver);
                btAPI.UnregisterReceiveDataObserver(rawBytesObserver);
                fmHCIAPI.UnregisterReceiveDataObserver(rawBytesObserver);

                btAPI.UnregisterSendPacketObserver(packetObserver);
                btAPI.UnregisterReceivePacketObserver(packetObserver);
                fmHCIAPI.UnregisterSendPacketObserver(packetObserver);
                fmHCIAPI.UnregisterReceivePacketObserver(packetObserver);

                ScripterBase.UnregisterLogMessageObserver(logMessageObserver);
                startupBuilderDone = false;
            }
        }

        /// <summary>
        /// Closes the shared serial port named by comportString whenever btAPI exists. Failures are
        /// logged and returned as false, and CompleteShutdown carries on regardless of the result.
        /// </summary>
        private bool CloseConnection()
        {
            try
            {
                if (btAPI != null)
                {
                    APIBase.CloseSharedSerialConnection(comportString);
                }
            }
            catch (Exception e)
            {
                LogException(e);
                return false;
            }
            return true;
        }


        private void LogLine(string line)
        {
            // Appends CRLF so each call forms one line in the BT logs window.
            DebugMessage.Write(debugWindowName, line + "\r\n");
        }

        private void LogException(Exception ex)
        {
            // Writes source, message and stack trace as one multi-line entry, so a single failure
            // stays together in the window.
            StringBuilder strb = new StringBuilder();
            strb.AppendLine("Caught exception.");
            strb.AppendLine("Source: " + ex.Source);
            strb.AppendLine("Message: " + ex.Message);
            strb.AppendLine("Stack trace: " + ex.StackTrace);
            DebugMessage.Write(debugWindowName, strb.ToString());
        }

        /// <summary>
        /// Maps ACL packet types to their maximum payload size in bytes as defined in the Bluetooth
        /// specification, for example DH5 is 339 and 3-DH5 is 1021. Every other type, including DM
        /// and eSCO types, returns 0.
        /// </summary>
        private ushort GetPacketLength(BlueTooth_PacketType PacketType)
        {
            ushort length_data = 0;
            switch (PacketType)
            {
                case BlueTooth_PacketType.BT_DH1:
                    length_data = 27;
                    break;
                case BlueTooth_PacketType.BT_NULL:
                case BlueTooth_PacketType.BT_POLL:
                case BlueTooth_PacketType.BT_FHS:
                case BlueTooth_PacketType.BT_DM1:
                case BlueTooth_PacketType.BT_HV1:
                case BlueTooth_PacketType.BT_HV2:
                case BlueTooth_PacketType.BT_HV3:
                case BlueTooth_PacketType.BT_DV:
                case BlueTooth_PacketType.BT_AUX1:
                case BlueTooth_PacketType.BT_DM3:
                case BlueTooth_PacketType.BT_DM5:
                    break;
                case BlueTooth_PacketType.BT_DH3:
                    length_data = 183;
                    break;
                case BlueTooth_PacketType.BT_DH5:
                    length_data = 339;
                    break;
                case BlueTooth_PacketType.BT_2_DH1:
                    length_data = 54;
                    break;
                case BlueTooth_PacketType.BT_2_DH3:
                    length_data = 367;
                    break;
                case BlueTooth_PacketType.BT_2_DH5:
                    length_data = 679;
                    break;
                case BlueTooth_PacketType.BT_3_DH1:
                    length_data = 83;
                    break;
                case BlueTooth_PacketType.BT_3_DH3:
                    length_data = 552;
                    break;
                case BlueTooth_PacketType.BT_3_DH5:
                    length_data = 1021;
                    break;
                case BlueTooth_PacketType.BT_EV3:
                case BlueTooth_PacketType.BT_EV4:
                case BlueTooth_PacketType.BT_EV5:
                case BlueTooth_PacketType.BT_2_EV3:
                case BlueTooth_PacketType.BT_3_EV3:
                case BlueTooth_PacketType.BT_2_EV5:
                case BlueTooth_PacketType.BT_3_EV5:
                    break;
                default:
                    break;
            }

            return length_data;
        }

        private void SendAndWaitForResponse(PacketBase packet)
        {
            // Waits up to maxHCICommandEventTimeout for the responses the packet class expects and
            // discards them. Nothing is sent while btAPI is null, so calls before Connect return
            // silently.
            if (btAPI != null)
            {
                btAPI.SendAndWaitForExpectedResponses(packet, maxHCICommandEventTimeout);
            }
        }

        private void SendAndWaitForAnyResponse(PacketBase packet, Type[] expectedResponses)
        {
            // Returns on the first received packet whose type appears in expectedResponses; that
            // packet is discarded as well.
            if (btAPI != null)
            {
                btAPI.SendAndWaitForOneResponseInList(packet, expectedResponses, maxHCICommandEventTimeout);
            }
        }

        public void LoadNVMFile(string filename, bool skipResponseChecks)
        {
            // Throws BTException before touching the device when the file is missing.
            if (!File.Exists(filename))
            {
                throw new BTException(String.Format("Failed to find NVM file at location {0}", filename));
            }

            bool convertToHex = false;
            // The .nvm check ignores case and turns on the convert-to-hex flag. Any other
            // extension is written unconverted, using in-band normal sleep handling.
            if (Path.GetExtension(filename).ToUpper() == ".NVM")
            {
                convertToHex = true;
            }

            if (btAPI != null)
            {
                ((SELSATRO.CYNENIA.BT.BTAPI)btAPI).WriteNVM(filename, skipResponseChecks, SELSATRO.CYNENIA.BT.ProtocolHCI.SleepModeState.IN_BAND_NORMAL_HANDLING,convertToHex,null);
            }
        }

        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            // Throws BTException when the file is missing; otherwise the path is handed to btAPI
            // only if btAPI exists.
            if (!File.Exists(filename))
            {
                throw new BTException(String.Format("Failed to find patch file at location {0}", filename));
            }

            if (btAPI != null)
            {
                // The extension match is case-sensitive. .img goes to PatchFirmware and .tlv to
                // PatchFirmwareTLV, while anything else, including ".IMG", does nothing after the
                // existence check.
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
            PokeSsbiRegister cmd = new PokeSsbiRegister();
            // Address is hex digits without a prefix. Data is padded to two hex digits, and only
            // the first two characters are used, so "5" sends 0x05 and "ABC" sends 0xAB.
            cmd.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);
            if (Data.Length < 2)
            {
                String pre = "";
                for (int i = 0; i < (2 - Data.Length); i++)
                {
                    pre = pre + "0";
                }
                Data = pre + Data;
            }

            cmd.UserFields.Value = uint.Parse(Data.Substring(0, 2), NumberStyles.HexNumber);

            SendAndWaitForResponse(cmd);

        }

        public void SSBI_Read(string Address, out string DataHex, out int DataDecimal)
        {
            // Reads field 5 of the first response as hex, for example "7F" gives DataHex "0x7F"
            // and DataDecimal 127. An empty response list throws ArgumentOutOfRangeException.
            PeekSsbiRegister cmd = new PeekSsbiRegister();
            cmd.UserFields.Address = uint.Parse(Address, NumberStyles.HexNumber);

            DataHex = "";
            DataDecimal = 0;

            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(cmd, maxHCICommandEventTimeout);
            DataHex = "0x" + receivedPackets[0].Info.FieldInfoList[5].Value;
            DataDecimal = Convert.ToInt32(receivedPackets[0].Info.FieldInfoList[5].Value, 16);
        }

        public Int16 GetRSSI(int RxChannel, int numOfAverages = 255)
        {
            //sends command VS Read RSSI 0x29 
            VsReadRssi rssiPkt = new VsReadRssi();
            rssiPkt.UserFields.NumberOfSamples = (uint)numOfAverages;
            // The channel offset sent is RxChannel + 2, so 10 sends 12. numOfAverages defaults to
            // 255 samples.
            rssiPkt.UserFields.ChannelOffset = (uint)RxChannel+2;
            
            Type[] expectedResponses = null;
            expectedResponses = new Type[1] { typeof(CommandCompleteForVsReadRssi) };

            // This will return the first response we get that is in the 
            // expectedResponses list
            PacketBase receivedPkt = btAPI.SendAndWaitForOneResponseInList(rssiPkt, expectedResponses, maxHCICommandEventTimeout);

            // Field 4 holds an unsigned byte in hex. Values 128 to 255 are treated as
            // two's-complement negatives, so "B5" (181) becomes -75, while "40" stays 64.
            Int32 rssi = Convert.ToInt32(receivedPkt.Info.FieldInfoList[4].Value, 16);

            Int32 finalrssi = rssi;
            //Number between 128 and 255 means that number should be negative while number between 0 and 127 is for the positive rssi value
            if (rssi >= 128 && rssi <= 255)
            {
                finalrssi = Convert.ToInt32(receivedPkt.Info.FieldInfoList[4].Value, 16) - 256;
            }

            return (Int16)finalrssi;
        }

        public void PROD_TEST_ListMode_TX(byte channel, Bluetooth_ListMode_TxMode txMode, int numberOfAverages, byte[] BluetoothAddress)
        {
            // numberOfAverages becomes the packet count. Power is fixed at 9, the
            // null-before-sequence field and LT address at 0, and the address is reversed as in
            // the burst commands.
            ProdTestListModeTx prodTestListModeTx = new ProdTestListModeTx();

            prodTestListModeTx.UserFields.Channel = (uint)channel;
            prodTestListModeTx.UserFields.NullBeforeSequence = 0;
            prodTestListModeTx.UserFields.NumberOfPackets = (uint)numberOfAverages;
            prodTestListModeTx.UserFields.TransmitOutputPower = 9;
            prodTestListModeTx.UserFields.ProdTestListModeTx = (uint)txMode;
            prodTestListModeTx.UserFields.LogicalTransportAddress = 0x00;
            byte[] big = BigEndianToLittleEndian(BluetoothAddress);
            prodTestListModeTx.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(big), 16);

            SendAndWaitForResponse(prodTestListModeTx);
        }

        public void PROD_TEST_ListMode_RX(byte channel, uint NumberOfPacketsForEachMode, byte[] BluetoothAddress, byte LTAddress)
        {
            // Programs five fixed sequences of one pseudo-random packet each;
            // NumberOfPacketsForEachMode becomes the rotation count. As type and payload bytes
            // they are DH1/27, DH1/339, DH5/679, 3-DH5/1021 and 2-DH5/37.
            ProdTestListModeRx prodTestListModeRx = new ProdTestListModeRx();

            prodTestListModeRx.UserFields.Channel = (uint)channel;
            byte[] big = BigEndianToLittleEndian(BluetoothAddress);
            prodTestListModeRx.UserFields.BluetoothTargetDeviceAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(big), 16);
            prodTestListModeRx.UserFields.LogicalTransportAddress = LTAddress;
            prodTestListModeRx.UserFields.NumberOfRotations = NumberOfPacketsForEachMode;
            // The sequence count matches the five ParameterList entries filled below; changing one
            // without the other desynchronises the command.
            prodTestListModeRx.UserFields.NumberOfSequencesInList = 5;

            prodTestListModeRx.UserFields.ParameterList[0].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[0].PacketType = (uint)ListModeRxPacketTypeEnum.DH1;
            prodTestListModeRx.UserFields.ParameterList[0].PayloadLength = 27;
            prodTestListModeRx.UserFields.ParameterList[0].PayloadType = (uint)ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;

            prodTestListModeRx.UserFields.ParameterList[1].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[1].PacketType = (uint)ListModeRxPacketTypeEnum.DH1;
            prodTestListModeRx.UserFields.ParameterList[1].PayloadLength = 339;
            prodTestListModeRx.UserFields.ParameterList[1].PayloadType = (uint)ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;

            prodTestListModeRx.UserFields.ParameterList[2].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[2].PacketType = (uint)ListModeRxPacketTypeEnum.DH5;
            prodTestListModeRx.UserFields.ParameterList[2].PayloadLength = 679;
            prodTestListModeRx.UserFields.ParameterList[2].PayloadType = (uint)ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;

            prodTestListModeRx.UserFields.ParameterList[3].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[3].PacketType = (uint)ListModeRxPacketTypeEnum.THREE_DH5;
            prodTestListModeRx.UserFields.ParameterList[3].PayloadLength = 1021;
            prodTestListModeRx.UserFields.ParameterList[3].PayloadType = (uint)ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;

            prodTestListModeRx.UserFields.ParameterList[4].NumberOfPackets = 1;
            prodTestListModeRx.UserFields.ParameterList[4].PacketType = (uint)ListModeRxPacketTypeEnum.TWO_DH5;
            //SCO is not yet suported for this mode!!!!
            prodTestListModeRx.UserFields.ParameterList[4].PayloadLength = 37;
            prodTestListModeRx.UserFields.ParameterList[4].PayloadType = (uint)ListModeRxPayloadTypeEnum.PSEUDO_RANDOM;

            SendAndWaitForResponse(prodTestListModeRx);
        }

        public bool PROD_TEST_ListMode_RxStats(out BTListModeRxStats[] ListModeRxStatistics)
        {
            // Five result slots of seven hex fields each, starting at field 1. Slot 0 reads fields
            // 1 to 7 and slot 4 reads 29 to 35, after a fixed 1000 ms wait.
            ListModeRxStatistics = new BTListModeRxStats[5];

            ProdTestListModeRxStats prodTestListModeRxStats = new ProdTestListModeRxStats();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(prodTestListModeRxStats, 1000);
            int fieldCounter = 1;
            for (int i = 0; i < 5; i++)
            {
                ListModeRxStatistics[i].packetReceived = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].packetReceivedAccessOk = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].packetReceivedHECOk = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].packetReceivedPktTypeOk = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].packetReceivedCRCOk = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].packetReceivedPayloadOk = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
                ListModeRxStatistics[i].bitErrors = uint.Parse(receivedPackets[0].Info.FieldInfoList[fieldCounter].Value, NumberStyles.HexNumber);
                fieldCounter++;
            }

            // Each slot is also echoed to the "Test" debug window, where the bitErrors value is
            // labelled BER.
            foreach (BTListModeRxStats item in ListModeRxStatistics)
            {
                DebugMessage.Write("Test",string.Format("Total Packets received:{0}", item.packetReceived));
                DebugMessage.Write("Test", string.Format("Total Packets with Access OK:{0}", item.packetReceivedAccessOk));
                DebugMessage.Write("Test", string.Format("Total Packets with HEC OK:{0}", item.packetReceivedHECOk));
                DebugMessage.Write("Test", string.Format("Total Packets with Packet Type OK:{0}", item.packetReceivedPktTypeOk));
                DebugMessage.Write("Test", string.Format("Total Packets with CRC OK:{0}", item.packetReceivedCRCOk));
                DebugMessage.Write("Test", string.Format("Total Packets with Payload type OK:{0}", item.packetReceivedPayloadOk));
                DebugMessage.Write("Test", string.Format("BER:{0}", item.bitErrors));

            }

            return true;
        }

        public void DisableLegacyLoggingMode(Boolean disableLegacyLogMode)
        {
            // Only writes a debug note; the argument has no effect on the device or on logging.
            DebugMessage.Write("Debug", "DisableLegacyLoggingMode is not supported on SoC type devices");
        }

        public void PROD_TEST_STOP()
        {
            // Stops the running production test with the standard wait; it does not read any
            // result fields.
            ProdTestStop prodTestStop = new ProdTestStop();
            SendAndWaitForResponse(prodTestStop);
        }

        /// <summary>
        /// This is only used for JALLANOR Scripts. Since all jallanor scripts now run with added_new CTE API changes, this function does not need to be exposed on Test Application
        /// BT SoC Connect function is different than this one as it does not configure any HCI Prop (used only for FM commands) and reads specific fields 
        /// </summary>
        /// <returns></returns>
        public bool Connect()
        {
            // Performs the same configuration parsing and restart as Connect(out string), but
            // skips the version query. It returns true or throws.
            this.connectionTypeString = "";
            OptionalConfigureInfoList.TryGetValue("ConnectionType", out this.connectionTypeString);
            if (String.IsNullOrEmpty(this.connectionTypeString))
            {
                throw new BTException("Cannot find ConnectionType field in the config file");
            }
            if (this.connectionTypeString.ToUpper() == "USB")
            {
                OptionalConfigureInfoList.TryGetValue("USBConnectionInfo", out this.usbConnectionInfo);
            }
            else if (this.connectionTypeString.ToUpper() == "SERIAL")
            {
                this.comportString = "";
                OptionalConfigureInfoList.TryGetValue("Comport", out this.comportString);
                if (String.IsNullOrEmpty(this.connectionTypeString))
                {
                    throw new BTException("Cannot find Comport field in the config file");
                }

                this.baudRateString = "";
                OptionalConfigureInfoList.TryGetValue("BaudRate", out this.baudRateString);
                if (String.IsNullOrEmpty(this.connectionTypeString))
                {
                    throw new BTException("Cannot find BaudRate field in the config file");
                }
            }


            if (startupBuilderDone)
            {
                // restart device - to see if on previous Test Run it crashed
                // we'll some times get bad readPacket etc  
                CompleteShutdown();
                CompleteStartUp();
            }
            else
            {
                CompleteStartUp();
            }

            return true;
        }

        // added for 6174a BT protocol combo
        public void SetDelayAfterHCIReset(int delayms)
        {
            // Goes through the property, so the value takes effect on the next HCIReset.
            this.DelayAfterHCIReset_ms = delayms;
        }

        public void SetDelayAfterTxON(int delayms)
        {
            this.DelayAfterTxON_ms = delayms;
        }

        #region Legacy HCI commands from 6174 driver supported for BT+FM commbo testing

        /// <summary>
        /// Inquiry function
        /// </summary>
        /// <param name="LAP"> The LAP must be a number within specific range (0x9E8B00~0x9E8B3F), reference: Bluetooth Core Specification 4.1 Vol2. Part B, Section 4.1.</param>
        /// <param name="Inquiry_Length"> Length of inquiry in 1.28s units. Range: 0x01~0x30.</param>
        /// <param name="Num_Responses"> Max number of devices to respond. Range: 1~0xFF.</param>
        public void Inquiry(string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            // LAP is three comma-separated hex bytes. "9E,8B,33" passes the check below and
            // becomes Lap 0x9E8B33.
            byte[] LAP_Byte = ParseAddress(LAP, 3);

            if ((LAP_Byte[0] != 0x9E) || (LAP_Byte[1] != 0x8B) || (0x00 >= LAP_Byte[2]) || (LAP_Byte[2] >= 0x3F))
                throw new BTException("LAP must be between 0x9E8B00 and 0X9E8B3F");

            // Inquiry length and response count are passed through unchanged, with no range check.
            Inquiry packetInquiry = new Inquiry();
            packetInquiry.UserFields.Lap = Convert.ToUInt32(Conversions.ByteArrayToHexString(LAP_Byte), 16);
            packetInquiry.UserFields.InquiryLength = Inquiry_Length;
            packetInquiry.UserFields.NumResponses = Num_Responses;

            SendAndWaitForResponse(packetInquiry);
        }
        public Tuple<String, List<String>> InquiryWithBDAddress(String LAP, byte Inquiry_Length, byte Num_Responses, int timeoutMS)
        {
            // Runs an inquiry with the caller's timeout. It returns the strongest responder's
            // address in comma form together with every responder's address as the device reported
            // it.
            String returnBDAddress = "";
            List<String> strList = new List<String>();

            byte[] LAP_Byte = ParseAddress(LAP, 3);

            if ((LAP_Byte[0] != 0x9E) || (LAP_Byte[1] != 0x8B) || (0x00 >= LAP_Byte[2]) || (LAP_Byte[2] >= 0x3F))
                throw new BTException("LAP must be between 0x9E8B00 and 0X9E8B3F");

            Inquiry packetInquiry = new Inquiry();
            packetInquiry.UserFields.Lap = Convert.ToUInt32(Conversions.ByteArrayToHexString(LAP_Byte), 16);
            packetInquiry.UserFields.InquiryLength = Inquiry_Length;
            packetInquiry.UserFields.NumResponses = Num_Responses;

            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetInquiry, timeoutMS);


            //filter to get only the Inquiry Result with Rssi packets
            List<PacketBase> rssiPackets = new List<PacketBase>();
            foreach (PacketBase item in receivedPackets)
            {
                // Only packets whose decoded name is exactly "Inquiry Result With Rssi" count;
                // WriteInquiryMode(1) selects that result format. With no such packet, BTException
                // is thrown.
                if (item.Info.Name == "Inquiry Result With Rssi")
                {
                    rssiPackets.Add(item);
                }

            }

            if (rssiPackets.Count>0)
            {
                // Starts at Int32.MinValue so the first device is always picked before comparisons
                // begin.
                int Evaluation_String_Int = Int32.MinValue;
                foreach(var items in rssiPackets)
                {
                    // Field 6 holds RSSI and field 1 the address. 256 is subtracted from every
                    // RSSI, so "C4" (196) gives -60. Because the comparison uses >=, a later
                    // device with equal RSSI replaces the earlier pick.
                    var Rssi = items.Info.FieldInfoList[6].Value;
                    var RssiDecimal = Int32.Parse(Rssi, NumberStyles.HexNumber)-256;
                    strList.Add(items.Info.FieldInfoList[1].Value);
                    if (RssiDecimal>=Evaluation_String_Int)
                    {
                        Evaluation_String_Int = RssiDecimal;
                        returnBDAddress = items.Info.FieldInfoList[1].Value;
                    }

                }

            }
            else
            {
                throw new BTException("Failed to find any Bluetooth device");
            }
            
            //aabbccddeeff, this is the BD Address format that Windows FM-HCI test app takes
            //aa,bb,cc,dd,ee,ff, this is the BD address format that BT+FM firmware takes

            if (returnBDAddress.Length==12)
            {
                // Requires exactly 12 hex characters. The loop advances two per pass (the body's
                // i++ plus the loop's) and adds a comma after every pair but the last, so
                // "aabbccddeeff" becomes "aa,bb,cc,dd,ee,ff".
                StringBuilder strBuilder6174 = new StringBuilder();
                for(int i = 0; i < 12; i++)
                {
                    strBuilder6174.Append(returnBDAddress.Substring(i, 2));
                    i++;
                    if (i!=11)
                    {
                        strBuilder6174.Append(",");
                    }
                }
                returnBDAddress = strBuilder6174.ToString();
            }
            else
            {
                throw new BTException("Incorrect BD address length");
            }
            return new Tuple<String, List<String>>(returnBDAddress, strList);
        }

        public void InquiryCancel()
        {
            // Cancels a running inquiry with the standard wait; results already received are not
            // cleared.
            InquiryCancel inquiryCancel = new InquiryCancel();

            SendAndWaitForResponse(inquiryCancel);
        }

        /// <summary>
        /// Periodic Inquiry Mode function
        /// </summary>
        /// <param name="Max_Period_Length">Inquiry to inquiry. Rang: 0x0003~0xFFFF.</param>
        /// <param name="Min_Period_Length">Inquiry to inquiry. Rang: 0x0002~0xFFFE.</param>
        /// <param name="LAP">The LAP must be a number within specific range (0x9E8B00~0x9E8B3F), reference: Bluetooth Core Specification 4.1 Vol2. Part B, Section 4.1.</param>
        /// <param name="Inquiry_Length">Length of inquiry in 1.28s units. Range: 0x01~0x30.</param>
        /// <param name="Num_Responses"> Max number of devices to respond. Range: 1~0xFF.</param>

        public void PeriodicInquiryMode(int Max_Period_Length, int Min_Period_Length, string LAP, byte Inquiry_Length, byte Num_Responses)
        {
            // Range checks on both periods run before the LAP is parsed, so a bad period throws
            // first and nothing is sent.
            if ((Max_Period_Length < 0x0003) || (Max_Period_Length > 0xFFFF))
                throw new BTException("Max period length should be between 3 and 0xFFFF");

            if ((Min_Period_Length < 0x0002) || (Min_Period_Length > 0xFFFE))
                throw new BTException("Min period length should be between 2 and 0xFFFE");

            byte[] LAP_Byte = ParseAddress(LAP, 3);

            if ((LAP_Byte[0] != 0x9E) || (LAP_Byte[1] != 0x8B) || (0x00 >= LAP_Byte[2]) || (LAP_Byte[2] >= 0x3F))
                throw new BTException("LAP must be between 0x9E8B00 and 0X9E8B3F");

            PeriodicInquiryMode packetPeriodicInquiryMode = new PeriodicInquiryMode();
            packetPeriodicInquiryMode.UserFields.MaxPeriodLength = (uint)Max_Period_Length;
            packetPeriodicInquiryMode.UserFields.MinPeriodLength = (uint)Min_Period_Length;
            packetPeriodicInquiryMode.UserFields.Lap = Convert.ToUInt32(Conversions.ByteArrayToHexString(LAP_Byte), 16);
            packetPeriodicInquiryMode.UserFields.InquiryLength = Inquiry_Length;
            packetPeriodicInquiryMode.UserFields.NumResponses = Num_Responses;

            SendAndWaitForResponse(packetPeriodicInquiryMode);
        }

        // no return parameters for ExitPeriodicInquiryMode

        public void ExitPeriodicInquiryMode()
        {
            // Takes no parameters and waits for the standard response.
            ExitPeriodicInquiryMode packetExitPeriodicInquiryMode = new ExitPeriodicInquiryMode();

            SendAndWaitForResponse(packetExitPeriodicInquiryMode);
        }


        /// <summary>
        /// Create Connection Functio for BT+FM Bluetooth protocol stack
        /// </summary>
        /// <param name="BluetoothAddress">The BluetoothAddress must be a string of six bytes separated by comma, and each byte must be within 10~FF</param>
        /// <param name="PacketTypeMask">Minimum 0x0008 for AR3012</param>
        /// <param name="Page_Scan_Repetition_Mode"></param>
        /// <param name="Clock_Offset"></param>
        /// <param name="Allow_Role_Switch"></param>
        public void CreateConnection(string BluetoothAddress, int PacketTypeMask,
                                     byte Page_Scan_Repetition_Mode, int Clock_Offset, byte Allow_Role_Switch)
        {
            // Address bytes keep their given order, most significant first, unlike the reversal
            // used by the burst commands. "00,11,22,33,44,55" becomes 0x001122334455.
            byte[] BDAddress_Byte = ParseAddress(BluetoothAddress, 6);
            CreateConnection packetCreateConnection = new CreateConnection();
            packetCreateConnection.UserFields.BdAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(BDAddress_Byte), 16);
            packetCreateConnection.UserFields.PacketTypeMask = (uint)PacketTypeMask;                   
            packetCreateConnection.UserFields.PageScanRepetitionMode = (uint)Page_Scan_Repetition_Mode;
            packetCreateConnection.UserFields.ClockOffset = (uint)Clock_Offset;
            packetCreateConnection.UserFields.AllowRoleSwitch = (uint)Allow_Role_Switch;

            // Waits twice maxHCICommandEventTimeout, 10 s by default, for the response list.
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetCreateConnection, MaxHCICommandEventTimeout * 2);

            // Look through response packets to find connection complete event
            foreach (PacketBase item in receivedPackets)
            {
                // Only the first CONNECTION COMPLETE event is examined; the outer break stops
                // there. Status 00 or 0B passes and any other status throws. When no such event
                // arrived in time, the method returns without error.
                if (item.Info.Name.ToUpper() == "CONNECTION COMPLETE")
                {
                    // Look for status inside connection complete event
                    foreach (PacketFieldInfo item_inner in item.Info.FieldInfoList)
                    {
                        if (item_inner.ParameterName.ToUpper() == "STATUS")
                        {
                            if (item_inner.Value.ToUpper() == "00" || item_inner.Value.ToUpper() == "0B")
                            {
                                break; // Have the correct connection created success event; stop processing loop
                            }
                            else
                            {
                                throw new BTException("Failed to get Connection Complete Event status as 00 or OB connection exists--" +
                                    item_inner.ValueNote + "--" + item_inner.Value);
                            }
                        }
                    }
                    break;
                }
            }
        }

        public void SetEventFilterClearAll()
        {
            // Clears every event filter with the standard wait, including the connection-setup
            // filter that EnableBluetoothTestMode installs.
            SetEventFilterClearAll setEventFilterClearAll = new SetEventFilterClearAll();

            SendAndWaitForResponse(setEventFilterClearAll);
        }

        /// <summary>
        /// This command is used to limit the circumstances under which the device will send a Inquiry Result event.
        /// </summary>
        /// <param name="Inquiry_Result_Filter_Condition_Type"> "0" represents no filtering,
        /// "1" represents a Class of Device Filtering with which inquiries from all the devices with matching class of device bits will be filtered,
        /// "2" represents a Bluetooth Address Filtering with which inquiries from that Bluetooth address will be filtered.
        /// </param>
        /// <param name="ConditionList">Bluetooth Address should be a string of six bytes separated by comma, and each byte must be within 10~FF</param>
        public void SetEventFilterInquiryResult(byte Inquiry_Result_Filter_Condition_Type, string ConditionList)
        {
            // Type 0 sends no condition bytes. Types 1 and 2 need exactly six comma-separated hex
            // bytes copied in order. Any other type throws before sending.
            SetEventFilterInquiryResult setEventFilterInquiryResult = new SetEventFilterInquiryResult();
            setEventFilterInquiryResult.UserFields.ConditionType = Inquiry_Result_Filter_Condition_Type;
            switch (Inquiry_Result_Filter_Condition_Type)
            {
                case (0x00):
                    break;
                case (0x01):
                case (0x02):
                    byte[] dataByte = ParseAddress(ConditionList, 6);
                    for (int i = 0; i < 6; i++)
                    {
                        setEventFilterInquiryResult.UserFields.ConditionList[i] = dataByte[i];
                    }
                    break;
                default:
                    throw new BTException("Condition Type range is from 0x00 to 0x02.");
            }

            SendAndWaitForResponse(setEventFilterInquiryResult);
        }

        /// <summary>
        /// This command is used to allow a Host to specify a filter for Connection Requests so that only some devices cause a Connection Request event.
        /// </summary>
        /// <param name="Connection_Setup_Filter_Condition_Type"> "0" represents allow connection from any device,
        /// "1" represents a Class of Device filter with which Connection from all devices with matching class of device bits will be automatically accepted,
        /// "2" represents a Bluetooth Address filter with which Connection from devices with matching Bluetooth address will be automatically accepted.
        /// </param>
        /// <param name="CondtionList"> When Connection Setup Filter Condition Type equal to "0", the range of CondtionList is from 0x00 to 0xFF.
        /// When Connection Setup Filter Condition is set to Class of Device or Bluetooth Address. Class of device should be a string of three bytes separated by comma, and each byte must be within 00~FF.
        /// Bluetooth Address should be a string of six bytes separated by comma, and each byte must be within 10~FF.
        /// </param>
        public void SetEventFilterConnectionSetup(byte Connection_Setup_Filter_Condition_Type, string CondtionList)
        {
            // Type 0 parses a single hex byte into ConditionList[0]. Types 1 and 2 require exactly
            // seven comma-separated bytes, otherwise ParseAddress throws. Any other type throws
            // before sending.
            SetEventFilterConnectionSetup setEventFilterConnectionSetup = new SetEventFilterConnectionSetup();
            setEventFilterConnectionSetup.UserFields.ConditionType = Connection_Setup_Filter_Condition_Type;
            if (Connection_Setup_Filter_Condition_Type == 0x00)
            {
                byte setValue = byte.Parse(CondtionList, NumberStyles.HexNumber);
                setEventFilterConnectionSetup.UserFields.ConditionList[0] = setValue;
            }
            else if ((Connection_Setup_Filter_Condition_Type == 0x01) || (Connection_Setup_Filter_Condition_Type == 0x02))
            {
                byte[] dataByte = ParseAddress(CondtionList, 7);
                for (int i = 0; i < 7; i++)
                {
                    setEventFilterConnectionSetup.UserFields.ConditionList[i] = dataByte[i];
                }
            }
            else
            {
                throw new BTException("Condition Type range is from 0x00 to 0x02.");
            }

            SendAndWaitForResponse(setEventFilterConnectionSetup);
        }

        public void WriteScanenable(Byte scanEnable)
        {
            // Scan enable is passed through unchanged; EnableBluetoothTestMode uses 0x03 through
            // the same packet class.
            WriteScanEnable write = new WriteScanEnable();
            write.UserFields.ScanEnable = scanEnable;

            SendAndWaitForResponse(write);
        }

        /// <summary>
        /// read the local BT + FM version
        /// </summary>
        /// <param name="VersionInfo">hold the version string information, e.g HCI_Version,HCI_Revision,LMP_Version,Manefacturer,LMP_Subversion </param>
        public void ReadLocalVersionInfomation(out String VersionInfo)
        {
            // Uses the same report format as Connect(out string). It starts from null, so an empty
            // field list returns null rather than an empty string.
            VersionInfo = null;
            ReadLocalVersionInformation version = new ReadLocalVersionInformation();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(version, 3000);
            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                VersionInfo = VersionInfo + item.ParameterName + " = " + item.Value;
                if (!String.IsNullOrEmpty(item.ValueNote))
                {
                    VersionInfo = VersionInfo + "(" + item.ValueNote + ")";
                }
                VersionInfo = VersionInfo + "\n";
            }
        }


        /// <summary>
        ///  read the local BT+FM device address
        /// </summary>
        /// <param name="BDAddress">hold value of the return local device address  </param>
        public void ReadBDAddress(out String BDAddress)
        {
            // Returns the BD_ADDR field text as decoded, without adding commas. It is null when
            // the field is absent, and a later field with the same name would overwrite an earlier
            // one.
            BDAddress = null;
            ReadBdAddr address = new ReadBdAddr();

            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(address, 3000);
            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                if (item.ParameterName == "BD_ADDR")
                {
                    BDAddress = item.Value;
                    //BDAddress="aabbccddeeff", this is the BD Address format that Windows FM-HCI test app takes
                    //BDAddress="aa,bb,cc,dd,ee,ff", this is the BD address format that BT+FM firmware takes
                }
            }
        }

        /// <summary>
        /// enable device test mode
        /// </summary>
        public void EnableDeviceUnderTestMode()
        {
            // Sends only the DUT-mode command; EnableBluetoothTestMode adds scan and filter setup
            // on top of it.
            EnableDeviceUnderTestMode testMode = new EnableDeviceUnderTestMode();
            SendAndWaitForResponse(testMode);
        }

        /// <summary>
        /// parse Address
        /// </summary>
        /// <param name="Address"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private byte[] ParseAddress(string Address, int length)
        {
            // Splits on commas and parses each part as hex, and the part count must equal length
            // exactly. "00,11,22,33,44,55" with length 6 gives six bytes; an empty part or a value
            // above FF makes byte.Parse throw.
            if (Address == null)
                throw new Exception("Failed to find address to parse");
            string[] deviceInfo = Address.Split(',');
            if (deviceInfo.Length != length)
                throw new Exception("Address length is not right ");
            byte[] deviceaddr = new byte[length];
            for (int i = 0; i < length; i++)
            {
                deviceaddr[i] = byte.Parse(deviceInfo[i], NumberStyles.HexNumber);
            }
            return deviceaddr;
        }

        /// <summary>
        /// let the local device enter into Sniff mode
        /// </summary>
        /// <param name="Connection_Handle">Connection handle must be a value within 0~0x0EFF</param>
        /// <param name="Sniff_Max_Interval"> Sniff Max Interval must be a value within 2~0xFFFE and it should be Even Number only.</param>
        /// <param name="Sniff_Min_Interval"> Sniff Min Interval must be a value within 2~0xFFFE and it should be Even Number only.</param>
        /// <param name="Sniff_Attempt"> Sniff Attempt must be a value within 1~0x7FFF and less then Sniff Timeout </param>
        /// <param name="Sniff_Timeout"> Sniff Timeout must be a value within 0~0x7FFF </param>
        public void SniffMode(int Connection_Handle, int Sniff_Max_Interval, int Sniff_Min_Interval, int Sniff_Attempt, int Sniff_Timeout)
        {
            HciSniffMode packetSniffMode = new HciSniffMode();

            // Each argument is range-checked before it is assigned, so the first bad value throws
            // and nothing is sent. The handle bound 0x0E00 + 0xFF is 0x0EFF.
            if ((Connection_Handle < 0) || (Connection_Handle > (0x0E00 + 0xFF)))
            {
                throw new BTException("Connection handle value is out of range, range should be 0 - 0x0EFF.");
            }
            packetSniffMode.UserFields.ConnectionHandle = (uint)Connection_Handle;

            // Intervals must be even as well as in range, so 0x0320 passes and 0x0321 is rejected.
            if ((Sniff_Max_Interval < (0x02)) || (Sniff_Max_Interval > 0xFFFE) || (Sniff_Max_Interval % 2 != 0))
            {
                throw new BTException(" Sniff max interval value is out of range, range should be 2 - 0xFFFE, only even number is valid.");
            }
            packetSniffMode.UserFields.SniffMaxInterval = (uint)Sniff_Max_Interval;

            if ((Sniff_Min_Interval < (0x02)) || (Sniff_Min_Interval > 0xFFFE) || (Sniff_Min_Interval % 2 != 0))
            {
                throw new BTException(" Sniff min interval value is out of range, range should be 2 - 0xFFFE, only even number is valid.");
            }
            packetSniffMode.UserFields.SniffMinInterval = (uint)Sniff_Min_Interval;

            if ((Sniff_Attempt < 0x0001) || (Sniff_Attempt > 0x7FFF))
            {
                throw new BTException(" Sniff attempt value is out of range, range should be 1 - 0x7FFF.");
            }
            packetSniffMode.UserFields.SniffAttempt = (uint)Sniff_Attempt;

            if ((Sniff_Timeout < 0) || (Sniff_Timeout > 0x7FFF))
            {
                throw new BTException(" Sniff timeout value is out of range, range should be 0 - 0x7FFF.");
            }
            packetSniffMode.UserFields.SniffTimeout = (uint)Sniff_Timeout;

            SendAndWaitForResponse(packetSniffMode);
        }

        public void ExitSniffMode(int Connection_Handle)
        {
            HciExitSniffMode packetExitSniffMode = new HciExitSniffMode();

            // Uses the same handle range as SniffMode; the range check runs before anything is
            // sent.
            if ((Connection_Handle < 0) || (Connection_Handle > (0x0E00 + 0xFF)))
            {
                throw new BTException("Connection handle value is out of range, range should be 0 - 0x0EFF.");
            }
            packetExitSniffMode.UserFields.ConnectionHandle = (uint)Connection_Handle;

            SendAndWaitForResponse(packetExitSniffMode);
        }

        /// <summary>
        /// Set event mask sets which event the device is allowed to run. The device only sends those events that are enabled by the Set Event Mask command.
        /// </summary>
        /// <param name="EventMask"> Value of Event Mask Field.64-bit value</param>
        public void SetEventMask(ulong EventMask)
        {
            SetEventMask setEventMask = new SetEventMask();

            // The 64-bit mask is passed through unchanged, with the standard wait.
            setEventMask.UserFields.EventMask = EventMask;
            SendAndWaitForResponse(setEventMask);
        }

        /// <summary>
        /// This command sets the buffers for data transferred between the device and host
        /// </summary>
        /// <param name="Host_ACL_Data_Packet_Length"> Max Packet Length of ACL Packet.</param>
        /// <param name="Host_Synchronous_Data_Packet_Length">Max Packet Length of SCO Packet.</param>
        /// <param name="Host_Total_Num_ACL_Data_Packets"> Total number of ACL data buffers.</param>
        /// <param name="Host_Total_Num_Synchronous_Data_Packets"> Total number of sCO data buffers.</param>
        public void HostBufferSize(int Host_ACL_Data_Packet_Length, byte Host_Synchronous_Data_Packet_Length, int Host_Total_Num_ACL_Data_Packets, int Host_Total_Num_Synchronous_Data_Packets)
        {
            HostBufferSize packetHostBufferSize = new HostBufferSize();

            // ParameterList is appended in the command's field order: ACL length, synchronous
            // length, ACL count, synchronous count. Reordering these Add calls changes what the
            // device receives.
            packetHostBufferSize.UserFields.ParameterList.Add((uint)Host_ACL_Data_Packet_Length);
            packetHostBufferSize.UserFields.ParameterList.Add((uint)Host_Synchronous_Data_Packet_Length);
            packetHostBufferSize.UserFields.ParameterList.Add((uint)Host_Total_Num_ACL_Data_Packets);
            packetHostBufferSize.UserFields.ParameterList.Add((uint)Host_Total_Num_Synchronous_Data_Packets);

            SendAndWaitForResponse(packetHostBufferSize);

        }

        /// <summary>
        /// This command is used to write the inquiry mode to local BT+FM
        /// </summary>
        /// <param name="Inquiry_Mode"> "0" represents Standard Inquiry Mode, "1" represents Inquiry with RSSI, "2" represents Extended Inquiry</param>
        public void WriteInquiryMode(byte Inquiry_Mode)
        {
            WriteInquiryMode writeInquiryMode = new WriteInquiryMode();

            // The mode byte is passed through unchanged; InquiryWithBDAddress depends on mode 1
            // being set.
            writeInquiryMode.UserFields.InquiryMode = (uint)Inquiry_Mode;
            SendAndWaitForResponse(writeInquiryMode);
        }

        /// <summary>
        /// Write a new value for the inquiry scan type configuration parameter.
        /// This command uses the Write Inquiry Scan Type HCI command
        /// </summary>
        ///  /// <param name="Inquiry_Scan_Type">  0x00 - Standard; 0x01- Interlaced.Standard is default</param>
        public void WriteInquiryScanType(byte Scan_Type)
        {
            WriteInquiryScanType packetWriteInquiryScanType = new WriteInquiryScanType();

            // The scan type byte is passed through unchanged, with the standard wait.
            packetWriteInquiryScanType.UserFields.InquiryScanType = (uint)Scan_Type;
            SendAndWaitForResponse(packetWriteInquiryScanType);
        }

        /// <summary>
        /// Write a new value for the page scan configuration parameter
        /// </summary>
        /// <param name="Page_Scan_Type"> "0" represents Mandatory Standard. "1" represents Optional Interlaced"</param>
        public void WritePageScanType(byte Page_Scan_Type)
        {
            WritePageScanType writePageScanType = new WritePageScanType();

            // The page scan type byte is passed through unchanged, with the standard wait.
            writePageScanType.UserFields.PageScanType = (uint)Page_Scan_Type;
            SendAndWaitForResponse(writePageScanType);
        }


        /// <summary>
        /// This command is used to read the buffer sizes that are configurable for ACL and SCO transmission.
        /// </summary>
        /// <param name="HC_ACL_Data_Packet_Length">Buffer Length of receiving ACL packets from Host</param>
        /// <param name="HC_Synchronous_Data_Packet_Length">Buffer Length of receiving SCO packets from Host</param>
        /// <param name="HC_Total_Num_ACL_Data_Packets"> Total number of ACL packets from host that device can support</param>
        /// <param name="HC_Total_Num_Synchronous_Data_Packets">Total number of SCO packets from host that device can support</param>
        public void ReadBufferSize(out int HC_ACL_Data_Packet_Length, out byte HC_Synchronous_Data_Packet_Length, out int HC_Total_Num_ACL_Data_Packets, out int HC_Total_Num_Synchronous_Data_Packets)
        {
            // Outputs default to 0 and are filled by matching exact decoded field names. A missing
            // name leaves 0, while a value that is not valid hex throws BTException.
            HC_ACL_Data_Packet_Length = 0;
            HC_Synchronous_Data_Packet_Length = 0;
            HC_Total_Num_ACL_Data_Packets = 0;
            HC_Total_Num_Synchronous_Data_Packets = 0;

            ReadBufferSize packetReadBufferSize = new ReadBufferSize();

            // Packet expected back is ReadBufferSizeResponse
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetReadBufferSize, 3000);

            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                if (item.ParameterName == "HC ACL Data Packet Length")
                {
                    if (!Int32.TryParse(item.Value, NumberStyles.HexNumber, null, out HC_ACL_Data_Packet_Length))
                    {
                        throw new BTException("Can't parse HC_ACL_Data_Packet_Length value.");
                    }
                }
                else if (item.ParameterName == "HC Synchronous Data Packet Length")
                {
                    if (!Byte.TryParse(item.Value, NumberStyles.HexNumber, null, out HC_Synchronous_Data_Packet_Length))
                    {
                        throw new BTException("Can't parse HC_Synchronous_Data_Packet_Length value.");
                    }
                }
                else if (item.ParameterName == "HC Total Num ACL Data Packets")
                {
                    if (!Int32.TryParse(item.Value, NumberStyles.HexNumber, null, out HC_Total_Num_ACL_Data_Packets))
                    {
                        throw new BTException("Can't parse HC_Total_Num_ACL_Data_Packets value.");
                    }
                }
                else if (item.ParameterName == "HC Total Num Synchronous Data Packets")
                {
                    if (!Int32.TryParse(item.Value, NumberStyles.HexNumber, null, out HC_Total_Num_Synchronous_Data_Packets))
                    {
                        throw new BTException("Can't parse HC_Total_Num_Synchronous_Data_Packets value.");
                    }
                }
            }
        }


        /// <summary>
        /// This command reads the list of features supported by the local device  
        /// </summary>
        /// <param name="localSupportedFeatures">out parameter localSupportedFeatures</param>
        public void ReadLocalSupportedFeatures(out String localSupportedFeatures)
        {
            // Returns the LMP Features field text as decoded, or null when the first response has
            // no such field.
            localSupportedFeatures = null;
            ReadLocalSupportedFeatures readlocalSupportedFeatures = new ReadLocalSupportedFeatures();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(readlocalSupportedFeatures, 3000);
            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                //The field named LMP Features is reserved for what local device supports
                //There two more LMP-related fields named as: Remote Supported Features and HCI Extended Features which are not used for Bluetooth+FM Combo stack
                if (item.ParameterName == "LMP Features")
                {
                    localSupportedFeatures = item.Value;
                }
            }
        }

        /// <summary>
        /// Writes the default value for the length of time over which to execute Hold mode.
        /// </summary>
        /// <param name="Hold_Mode_Activity">"0" represents Maintain current Power State; "1" represents Suspend page scan; "2" represents Suspend inquiry scan;"3" represents Suspend periodic inquiries"</param>
        public void WriteHoldModeActivity(byte Hold_Mode_Activity)
        {
            WriteHoldModeActivity writeHoldModeActivity = new WriteHoldModeActivity();

            // The activity byte is passed through unchanged, with the standard wait.
            writeHoldModeActivity.UserFields.HoldModeActivity = (uint)Hold_Mode_Activity;
            SendAndWaitForResponse(writeHoldModeActivity);
        }

        /// <summary>
        /// Enable authentication for Bluetooth 2.1 and earlier Bluetooth devices.
        /// </summary>
        /// <param name="Authentication_Enable">0x00 - No need authentication; 0x01 - Need authentication</param>
        public void WriteAuthenticationEnable(byte Authentication_Enable)
        {
            WriteAuthenticationEnable writeAuthenticationEnable = new WriteAuthenticationEnable();

            // The enable byte is passed through unchanged, with the standard wait.
            writeAuthenticationEnable.UserFields.AuthenticationEnable = (uint)Authentication_Enable;
            SendAndWaitForResponse(writeAuthenticationEnable);
        }

        /// <summary>
        /// This command is used to enable Secure Simple Pairing for security or not.
        /// </summary>
        /// <param name="Simple_Pairing_Mode">Simple Pairing Mode parameter, "00" - Simple pairing disabled, "01" - Simple pairing enabled</param>
        public void WriteSimplePairingMode(byte Simple_Pairing_Mode)
        {
            WriteSimplePairingMode writeSimplePairingMode = new WriteSimplePairingMode();

            // The mode byte is passed through unchanged, with the standard wait.
            writeSimplePairingMode.UserFields.SimplePairingMode = (uint)Simple_Pairing_Mode;
            SendAndWaitForResponse(writeSimplePairingMode);
        }

        /// <summary>
        /// This command causes the local device to create an additional SCO connection.
        /// </summary>
        /// <param name="Connection_Handle">Connection handle must be a value within 0~0x0EFF</param>
        /// <param name="Packet_Type"> specifies which types of SCO packets can be used for this connection.</param>
        public void AddScoConnection(int Connection_Handle, int Packet_Type)
        {
            AddScoConnection packetAddScoConnection = new AddScoConnection();

            // Uses the same handle range check as the sniff commands, before anything is sent.
            if ((Connection_Handle < 0) || (Connection_Handle > (0x0E00 + 0xFF)))
            {
                throw new BTException("Connection handle value is out of range, range should be 0 - 0x0EFF.");
            }

            packetAddScoConnection.UserFields.ConnectionHandle = (uint)Connection_Handle;
            packetAddScoConnection.UserFields.PacketType = (uint)Packet_Type;
            // Uses the normal timeout. The completion scan works like CreateConnection's, except
            // that only status 00 passes.
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetAddScoConnection, MaxHCICommandEventTimeout);

            // Look through response packets to find connection complete event
            foreach (PacketBase item in receivedPackets)
            {
                if (item.Info.Name.ToUpper() == "CONNECTION COMPLETE")
                {
                    // Look for status inside connection complete event
                    foreach (PacketFieldInfo item_inner in item.Info.FieldInfoList)
                    {
                        if (item_inner.ParameterName.ToUpper() == "STATUS")
                        {
                            if (item_inner.Value.ToUpper() == "00")
                            {
                                break; // Have the correct connection created success event; stop processing loop
                            }
                            else
                            {
                                throw new BTException("Failed to get Connection Complete Event status as 00---" +
                                    item_inner.ValueNote + "--" + item_inner.Value);
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// This command accepts a new incoming connection
        /// </summary>
        /// <param name="BluetoothAddress">Local address</param>
        /// <param name="Role">Becoming the peripheral role or not, "0" becomes the central, "1" remains the peripheral</param>
        public void AcceptConnectionRequest(String BluetoothAddress, byte Role)
        {

            // Address bytes stay in their given order. Role is passed through unchanged, with the
            // standard wait.
            byte[] BDAddress_Byte = ParseAddress(BluetoothAddress, 6);
            HciAcceptConnectionRequest packetAcceptConnectionRequest = new HciAcceptConnectionRequest();


            packetAcceptConnectionRequest.UserFields.BdAddr = Convert.ToUInt64(Conversions.ByteArrayToHexString(BDAddress_Byte), 16);
            packetAcceptConnectionRequest.UserFields.Role = Role;

            SendAndWaitForResponse(packetAcceptConnectionRequest);
        }

        /// <summary>
        /// This command sets up or accepts a synchronous connection using an existing ACL connection.
        /// </summary>
        /// <param name="Connection_Handle">Connection For Seting Up synchronous Connection</param>
        /// <param name="Transmit_Bandwidth">Transmit Bandwidth for eSCO connection</param>
        /// <param name="Receive_Bandwidth">Receive Bandwidth for eSCO connection</param>
        /// <param name="Max_Latency">Max Latency 0x00~0x2710 or 0xFFFF don't care</param>
        /// <param name="Voice_Setting">Set to use CVSD or Transparent Data,Input Coding Format.CVSD for voice transmission</param>
        /// <param name="Retransmission_Effort">Retransmission Effort of eSCO connection, "0" - No retransmission, "1" - At least one retransmission, "2" - Don't care</param>
        /// <param name="PacketType">Packet Type to use eSCO or SCO connection</param>
        public void SetupSynchronousConnection(int Connection_Handle, int Transmit_Bandwidth, int Receive_Bandwidth, int Max_Latency, int Voice_Setting, byte Retransmission_Effort, int Packet_Type)
        {

            HciSetupSynchronousConnection packetSetupSynchronousConnection = new HciSetupSynchronousConnection();

            // Uses the same handle range check as the sniff commands; the other values are sent
            // without range checks.
            if ((Connection_Handle < 0) || (Connection_Handle > (0x0E00 + 0xFF)))
            {
                throw new BTException("Connection handle value is out of range, range should be 0 - 0x0EFF.");
            }

            packetSetupSynchronousConnection.UserFields.ConnectionHandle = (uint)Connection_Handle;
            packetSetupSynchronousConnection.UserFields.TransmitBandwidth = (uint)Transmit_Bandwidth;
            packetSetupSynchronousConnection.UserFields.ReceiveBandwidth = (uint)Receive_Bandwidth;
            packetSetupSynchronousConnection.UserFields.MaxLatency = (uint)Max_Latency;
            packetSetupSynchronousConnection.UserFields.VoiceSetting = (uint)Voice_Setting;
            packetSetupSynchronousConnection.UserFields.RetransmissionEffort = (uint)Retransmission_Effort;
            packetSetupSynchronousConnection.UserFields.PacketType = (uint)Packet_Type;

            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetSetupSynchronousConnection, MaxHCICommandEventTimeout);

            // Look through response packets to find connection complete event
            foreach (PacketBase item in receivedPackets)
            {
                // The completion name is compared case-sensitively against "Synchronous Connection
                // Complete Event", unlike the uppercased matches in CreateConnection and
                // AddScoConnection.
                if (item.Info.Name == "Synchronous Connection Complete Event")
                {
                    // Look for status inside connection complete event
                    foreach (PacketFieldInfo item_inner in item.Info.FieldInfoList)
                    {
                        if (item_inner.ParameterName.ToUpper() == "STATUS")
                        {
                            if (item_inner.Value.ToUpper() == "00")
                            {
                                break; // Have the correct connection created success event; stop processing loop
                            }
                            else
                            {
                                throw new BTException("Failed to get Synchronous Connection Complete Event status as 00--" +
                                    item_inner.ValueNote + "--" + item_inner.Value);
                            }
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// This command is used to disconnect the local device from the specified baseband connection.
        /// </summary>
        /// <param name="Connection_Handle">Connection handle to be disconnected</param>
        /// <param name="Reason">Reason for disconnection, "05" - Authentication Failed, "13" - Remote User Terminated Connection, "19" - Remote device terminated connection due to power off, "1A" - Unsupported Remote Feature try between 05 and 1A</param>
        public void DisconnectConnection(int Connection_Handle, byte Reason)
        {
            Disconnect packetDisconnect = new Disconnect();

            // Uses the same handle range check before the reason byte is sent unchanged.
            if ((Connection_Handle < 0) || (Connection_Handle > (0x0E00 + 0xFF)))
            {
                throw new BTException("Connection handle value is out of range, range should be 0 - 0x0EFF.");
            }

            packetDisconnect.UserFields.ConnectionHandle = (uint)Connection_Handle;
            packetDisconnect.UserFields.Reason = Reason;
            SendAndWaitForResponse(packetDisconnect);
        }

        public void WriteLinkPolicySettings(int Connection_Handle, int LinkPolicySettings)
        {
            WriteLinkPolicySettings writeLinkPolicySettings = new WriteLinkPolicySettings();
            // The handle and policy values are passed through without range checks.
            writeLinkPolicySettings.UserFields.ConnectionHandle = (uint)Connection_Handle;
            writeLinkPolicySettings.UserFields.LinkPolicySettings = (uint)LinkPolicySettings;
            SendAndWaitForResponse(writeLinkPolicySettings);
        }

        /// <summary>
        /// Change the connection packet type on the selected physical link.
        /// Only for ACL or SCO connection, should not work for eSCO conneciton
        /// </summary>
        /// <param name="Connection_Handle">Connection handle to be disconnected</param>
        /// <param name="PacketType">Bit assignment for packet types</param>
        public void ChangeConnectionPacketType(int Connection_Handle, int Packet_Type)
        {
            ChangeConnectionPacketType changeConnectionPacketType = new ChangeConnectionPacketType();

            // The handle and packet-type mask are passed through without range checks.
            changeConnectionPacketType.UserFields.ConnectionHandle = (uint)Connection_Handle;
            changeConnectionPacketType.UserFields.PacketType = (uint)Packet_Type;
            SendAndWaitForResponse(changeConnectionPacketType);
        }

        /// <summary>
        /// This command reads values for the Voice_Setting configuration parameter.
        /// </summary>
        /// <param name="voiceSetting">out parameter: Voice setting</param>
        public void ReadVoiceSetting(out String voiceSetting)
        {
            // Returns the "Voice Setting" field text, or null when the first response has no such
            // field.
            voiceSetting = null;
            ReadVoiceSetting readVoiceSetting = new ReadVoiceSetting();
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(readVoiceSetting, 3000);
            foreach (PacketFieldInfo item in receivedPackets[0].Info.FieldInfoList)
            {
                if (item.ParameterName == "Voice Setting")
                {
                    voiceSetting = item.Value;
                }
            }
        }

        /// <summary>
        /// Get ACL_ConnectionHandle
        /// </summary>
        /// <param name="aclHandle"></param>
        public void GetACL_ConnectionHandle(out String aclHandle)
        {
            // Returns the last ACL handle captured by rawBytesObserver, as decimal text of its low
            // byte. It is empty until a successful ACL Connection Complete event has been seen.
            aclHandle = rawBytesObserver.ACLHANDLE;
        }

        /// <summary>
        /// Get SCO ConnectionHandle
        /// </summary>
        /// <param name="scoHandle"></param>
        public void GetSCO_ConnectionHandle(out String scoHandle)
        {
            // Returns the last captured SCO handle text, empty until a link-type-0 Connection
            // Complete event has been seen.
            scoHandle = rawBytesObserver.SCOHANDLE;
        }

        /// <summary>
        /// Get eSCO ConnectionHandle
        /// </summary>
        /// <param name="escoHandle"></param>
        public void GeteSCO_ConnectionHandle(out String escoHandle)
        {
            // Returns the last captured eSCO handle text, empty until a matching 20-byte
            // synchronous completion event has been seen.
            escoHandle = rawBytesObserver.eSCOHANDLE;
        }

        /// <summary>
        /// Get LE Connection Handle
        /// </summary>
        /// <param name="leHandle"></param>
        public void GetLE_ConnectionHandle(out String leHandle)
        {
            // Returns the last captured LE handle text, taken from byte 5 of a 22-byte LE meta
            // event.
            leHandle = rawBytesObserver.leHANDLE;
        }

        public bool SendACLPacketsFromFile(string fileName)
        {
            // Parses the captured ACL handle as decimal text. While it is still empty, uint.Parse
            // throws FormatException and nothing is sent.
            btAPI.ACLDataPacketTransferViaFile(uint.Parse(rawBytesObserver.ACLHANDLE), fileName);
            return true;
        }

        public bool SendFileTransfer(string fileName)
        {
            // Sends the file over the same captured ACL handle, with the same empty-handle
            // behaviour as SendACLPacketsFromFile.
            btAPI.ACLDataPacketTransferViaFile(uint.Parse(rawBytesObserver.ACLHANDLE), fileName);
            return true;
        }
        /// <summary>
        /// Create an LE Connection. Only support Master to Slave Connection
        /// </summary>
        /// <param name="LeScanInterval"></param>
        /// <param name="LeScanWindow"></param>
        /// <param name="InitiatorFilterPolicy"></param>
        /// <param name="PeerAddressType"></param>
        /// <param name="PeerAddress">LE BD address</param>
        /// <param name="OwnAddressType"></param>
        /// <param name="ConnIntervalMin"></param>
        /// <param name="ConnIntervalMax"></param>
        /// <param name="ConnLatency"></param>
        /// <param name="SupervisionTimeout"></param>
        /// <param name="MinimumCeLength"></param>
        /// <param name="MaximumCeLength"></param>
        /// <returns></returns>
        public bool CreateLEConnection(uint LeScanInterval, uint LeScanWindow, uint InitiatorFilterPolicy, uint PeerAddressType, string PeerAddress, uint OwnAddressType, uint ConnIntervalMin, uint ConnIntervalMax, uint ConnLatency, uint SupervisionTimeout, uint MinimumCeLength, uint MaximumCeLength)
        {
            LeCreateConnection packetLeCreateConnection = new LeCreateConnection();

            // Peer address bytes stay in their given order, most significant first. All timing
            // values are passed through unchanged.
            byte[] addr = ParseAddress(PeerAddress, 6);
            packetLeCreateConnection.UserFields.LeScanInterval = LeScanInterval;
            packetLeCreateConnection.UserFields.LeScanWindow = LeScanWindow;
            packetLeCreateConnection.UserFields.InitiatorFilterPolicy = InitiatorFilterPolicy;
            packetLeCreateConnection.UserFields.PeerAddressType = PeerAddressType;
            packetLeCreateConnection.UserFields.PeerAddress = Convert.ToUInt64(Conversions.ByteArrayToHexString(addr), 16);
            packetLeCreateConnection.UserFields.OwnAddressType = OwnAddressType;
            packetLeCreateConnection.UserFields.ConnIntervalMin = ConnIntervalMin;
            packetLeCreateConnection.UserFields.ConnIntervalMax = ConnIntervalMax;
            packetLeCreateConnection.UserFields.ConnLatency = ConnLatency;
            packetLeCreateConnection.UserFields.SupervisionTimeout = SupervisionTimeout;
            packetLeCreateConnection.UserFields.MinimumCeLength = MinimumCeLength;
            packetLeCreateConnection.UserFields.MaximumCeLength = MaximumCeLength;
            // Waits twice the usual timeout. Only the first LE CONNECTION COMPLETE event is
            // checked, and it must report status 00; a missing event does not raise an error.
            List<PacketBase> receivedPackets = btAPI.SendAndWaitForExpectedResponses(packetLeCreateConnection, MaxHCICommandEventTimeout * 2);

            // Look through response packets to find connection complete event
            foreach (PacketBase item in receivedPackets)
            {
                if (item.Info.Name.ToUpper() == "LE CONNECTION COMPLETE")
                {
                    // Look for status inside connection complete event
                    foreach (PacketFieldInfo item_inner in item.Info.FieldInfoList)
                    {
                        if (item_inner.ParameterName.ToUpper() == "STATUS")
                        {
                            if (item_inner.Value.ToUpper() == "00")
                            {
                                break; // Have the correct connection created success event; stop processing loop
                            }
                            else
                            {
                                throw new BTException("Failed to get LE Connection Complete Event status as 00---" +
                                    item_inner.ValueNote + "--" + item_inner.Value);
                            }
                        }
                    }
                    break;
                }
            }

            return true;
        }

        public bool LESetAdvertiseEnabled(bool Enable)
        {
            LeSetAdvertiseEnabled enableAdvertising = new LeSetAdvertiseEnabled();
            // Maps true to 1 and false to 0 for the advertising enable field, then waits for the
            // standard response.
            uint enableAdvertisingAsInt = 0;
            if (Enable)
            {
                enableAdvertisingAsInt = 1;
            }
            enableAdvertising.UserFields.AdvertisingEnable = enableAdvertisingAsInt;
            SendAndWaitForResponse(enableAdvertising);
            return true;
        }
        #endregion
        #region JALLANOR command

        /// <summary>
        /// This function is used to run JALLANOR script synchronously
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="timeoutMs"></param>
        /// <returns></returns>
        public bool RunScript(String filename, String workingDirectory, int timeoutMs)
        {
            // Switches the process-wide current directory to workingDirectory for the run and
            // restores it afterwards. Exceptions from the scripter are caught, so the restore
            // still happens.
            bool ret = true;
            String currentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(workingDirectory);

            // The error count is reset before each run, so any count read afterwards belongs to
            // this script alone.
            logMessageObserver.ResetErrorCount();
            try
            {
                // When the run reports false, the scripter's error information is written under
                // JALLANOR and false is returned.
                if (!combinedScripter.RunScriptSync(filename, timeoutMs, workingDirectory))
                {
                    DebugMessage.Write("JALLANOR", "Error from script:");
                    DebugMessage.Write("JALLANOR", combinedScripter.GetErrorInfo());
                    ret = false;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                ret = false;
                // The error count from logMessageObserver is consulted only on this exception
                // path, and the result is false either way.
                if (logMessageObserver.GetErrorCount() != 0)
                {
                    DebugMessage.Write("JALLANOR", "Got error log message when running the script");
                    ret = false;
                }
            }
            Directory.SetCurrentDirectory(currentDirectory);
            return ret;
        }

        /// <summary>
        /// This function is used to run JALLANOR script asynchronously
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool RunScriptAsync(String filename, String workingDirectory)
        {
            bool ret = true;

            // Starts the script and returns without waiting for it to finish. The true result only
            // means the start call did not throw.
            String currentDirectory = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(workingDirectory);

            logMessageObserver.ResetErrorCount();
            try
            {
                combinedScripter.RunScriptAsync(filename, workingDirectory);
            }
            catch (Exception e)
            {
                LogException(e);
                ret = false;
                if (logMessageObserver.GetErrorCount() != 0)
                {
                    DebugMessage.Write("JALLANOR", "Got error log message when running the script");
                    ret = false;
                }
            }
            // The current directory is restored 250 ms after the start call returns, while the
            // script may still be running.
            Thread.Sleep(250);
            Directory.SetCurrentDirectory(currentDirectory);
            return ret;
        }
        #endregion

        public void CSR8811_WarmReset()
        {
            // This and every member below throw NotSupportedException for any arguments and never
            // touch the device.
            throw new NotSupportedException();
        }

        public void CSR8811_Pause()
        {
            throw new NotSupportedException();
        }

        public void CSR8811_SetTxPower(byte txPowerLevel)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_SetBLETxPower(short BLEtxPowerLevel)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_SetPacketType(ushort packetType, ushort payloadLength)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_Tx_Data_ON(ushort txFrequency, byte payloadType, byte packetType)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_ConfigXtalFTrim(ushort xtalFTrimValue)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_SET_BD_ADDR(byte UAP, byte[] LAP)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_Rx_BER_ON(ushort iRxFreq, ushort iNumberOfPackets)
        {
            throw new NotSupportedException();
        }

        public void CSR8811_Get_Rx_Stats(out ulong iBitsInError, out ulong iTotalBitsReceived)
        {
            throw new NotSupportedException();
        }

        public void BT_LE_TX_Continuous(byte channel, byte transmitOutputPower, BLE_TransmitType transmitType, byte patternLength, uint bitPattern)
        {
            throw new NotSupportedException();
        }

        public void Set_ConfigXtalFTrim(byte capValue)
        {
            throw new NotSupportedException();
        }

        public void PIN_CONNECTIVITY_TEST(PINConnectivityInterfaceID InterfaceID)
        {
            throw new NotSupportedException();
        }

        public void BT_SELECT_INTERFACE(byte interfaceID)
        {
            throw new NotSupportedException();
        }

        public void BT_LE_PROD_TEST_TXCONT_QCA402x(byte channel, byte transmitOutputPower, BLE_TransmitType_QCA402x transmitType, byte patternLength, uint bitPattern)
        {
            throw new NotSupportedException();
        }

        public void BT_SET_PERSIST_ACCESS_OPT(byte cfgType, byte[] address)
        {
            throw new NotSupportedException();
        }

        public byte[] BT_GET_PERSIST_ACCESS_OPT(byte cfgType)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_BAUDRATE(byte BTbaudRateID)
        {
            throw new NotSupportedException();
        }

        public bool BT_VOICE_LOOPBACK(byte loopBackMode, ushort voicesetting)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_TECH_PL_MAPPING_CORRECTION(byte flags, byte[] technology, byte[] powerLevel, float[] offsetValue)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_TECH_PL_MAPPING_CORRECTION_With_RFChain(byte flags, byte[] RFChain, byte[] technology, byte[] powerLevel, float[] offsetValue)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_TECH_BASED_MAX_RADIATED_POWER(byte num_pairs, byte[] technology, float[] power)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_RF_CHAIN(byte txChainID, byte rxChainID)
        {
            throw new NotSupportedException();
        }

        public bool BT_HCI_VS_Prod_Test_LE_Tx_Burst(byte ihopChannelsStr, ushort ipayloadLength, byte ipayload_type, byte ipacket_type, byte itransmitOutputPower)
        {
            throw new NotSupportedException();
        }

        public bool BT_GET_TECH_PL_MAPPING_CORRECTION(out byte NumBanks, out byte NumTech, out byte NumPL, byte[] OffsetArray)
        {
            throw new NotSupportedException();
        }

        public bool BT_GET_NVM_TAG_VALUE(byte nvmTagNumber, out byte nvmTagLength, byte[] nvmTagValues)
        {
            throw new NotSupportedException();
        }

        public bool BT_SET_NVM_TAG_VALUE(byte nvmTagNumber, byte nvmTagLength, byte[] nvmTagValues)
        {
            throw new NotSupportedException();
        }

        public bool BT_HCI_VS_Prod_Test_Tx_Enhanced(byte iChannel, byte iPacket_Type, byte iPayload_Type, uint iPayload_Pattern, byte iTransmit_Type, byte iLT_ADDR, byte iHopping, byte[] iDeviceAddress, uint iMax_Packets, byte ioff_Slots, byte iPower_Level)
        {
            throw new NotSupportedException();
        }

        public bool BT_LE_HCI_Transmitter_Test_V3(int TX_CHANNEL, byte PayloadLength, byte PACKET_PAYLOAD_TYPE, byte DATA_RATE, byte CTELength, byte Supplemental_Slot_Type, byte LengthOfSwitchingPattern)
        {
            throw new NotSupportedException();
        }

    }
}
