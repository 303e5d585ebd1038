using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// Interface for interacting with the Bluetooth controller over HCI: connections (serial, USB,
    /// TCP, shared serial and diag), packet sending with the HCI packet type, NVM and patch
    /// downloads, and the HCI display settings.
    /// </summary>
    public class BTAPI : CommonAPI
    {
        /// <summary>
        /// Largest data block one download command carries; the parameter length byte also holds
        /// the sub-opcode, the length and the address.
        /// </summary>
        private const int maxDownloadBlockBytes = 243;
        private const byte nvmCommandSet = 0x01;

        private ProtocolHCI protocolHCI;
        private BTConfigSettings btConfigSettings;
        private ConnectionBase ownConnection;
        private string sharedConnectionPortName = "";

        private int eventTimeoutMs = BTConfigSettings.defaultEventTimeout;
        private bool fullAclDataToLogFile;
        private PacketDecodeInfo packetDecodeInfo = new PacketDecodeInfo();
        private List<byte> ramDump = new List<byte>();

        public BTAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode, BTConfigSettings btConfigSettings)
            : base(packetList, logger, packetReceiveMode)
        {
            this.btConfigSettings = btConfigSettings;
            protocolHCI = new ProtocolHCI();
            protocolCommon = protocolHCI;
        }

        protected override void CreateReceivePacketHandler()
        {
            receivePacketHandler = new BTReceivePacketHandler(packetList);
        }

        protected override void SetupReceiveDataObservation()
        {
            protocolHCI.RegisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        protected override void ShutdownReceiveDataObservation()
        {
            protocolHCI.UnregisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        #region Sending

        /// <summary>
        /// Sends the packet with its HCI packet type, so ProtocolHCI puts the matching UART
        /// protocol ID byte in front of it.
        /// </summary>
        public override void Send(PacketBase packet)
        {
            packetDataSender.SendSync(ToOutgoingPacketData(packet));
            packet.Flags |= 2u;
            sendPacketNotifier.NotifyObservers(packet);
        }

        public override void SendAsync(PacketBase packet)
        {
            packetDataSender.SendAsync(ToOutgoingPacketData(packet));
            packet.Flags |= 2u;
            sendPacketNotifier.NotifyObservers(packet);
        }

        private static BTOutgoingPacketData ToOutgoingPacketData(PacketBase packet)
        {
            BTOutgoingPacketData outgoingPacketData = new BTOutgoingPacketData(packet.ToByteArray());
            if (packet is AclData)
                outgoingPacketData.btPacketType = BTPacketDataType.AclDataPacket;
            else if (packet is SynchronousData)
                outgoingPacketData.btPacketType = BTPacketDataType.SynchronousDataPacket;
            else if (packet is IsoData)
                outgoingPacketData.btPacketType = BTPacketDataType.IsoDataPacket;
            else if (packet.Type == PacketType.Command)
                outgoingPacketData.btPacketType = BTPacketDataType.Command;
            else if (packet.Type == PacketType.Event || packet.Type == PacketType.AsyncEvent || packet.Type == PacketType.SyncEvent)
                outgoingPacketData.btPacketType = BTPacketDataType.Event;
            else
                outgoingPacketData.btPacketType = BTPacketDataType.Raw;
            return outgoingPacketData;
        }

        /// <summary>
        /// Puts an in-band sleeping device back to sleep once a data transfer has finished.
        /// </summary>
        public void SendSleepByteAfterDataTransfer()
        {
            protocolHCI.PutDeviceToSleepIfNeeded();
        }

        #endregion Sending

        #region Connections

        public void OpenSerialConnection(string portName, int dataRate, Handshake handshake, bool enableInitAt115K = false)
        {
            if (enableInitAt115K && dataRate != 115200)
            {
                OpenSerialConnection(portName, 115200, dataRate, handshake, true);
                return;
            }
            ConnectionSerialPort connectionSerialPort = new ConnectionSerialPort();
            OpenOwnConnection(connectionSerialPort, () => connectionSerialPort.Open(portName, dataRate, handshake));
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("Opened BT connection (portName = {0}, dataRate = {1})", portName, dataRate)));
        }

        /// <summary>
        /// Opens the port at the initial rate, asks the controller to switch to the final rate
        /// (HCI VS Set Baudrate) and reopens the port at that rate.
        /// </summary>
        public void OpenSerialConnection(string portName, int initialDataRate, int finalDataRate, Handshake handshake, bool enableHciInit)
        {
            OpenSerialConnection(portName, initialDataRate, handshake);
            if (enableHciInit && initialDataRate != finalDataRate)
            {
                HciVsSetBaudrate setBaudrate = new HciVsSetBaudrate();
                setBaudrate.UserFields.BaudRate = (uint)BaudrateCode(finalDataRate);
                SendAndCheck(setBaudrate, false);
                CloseConnection();
                OpenSerialConnection(portName, finalDataRate, handshake);
            }
        }

        /// <summary>
        /// The controller's baud rate codes: 115200 is 0x00, then each rate in the order below.
        /// </summary>
        private static int BaudrateCode(int dataRate)
        {
            int[] rates = { 115200, 57600, 38400, 19200, 9600, 230400, 250000, 460800, 500000, 720000, 921600, 1000000, 1250000, 2000000, 3000000, 4000000, 1600000, 3200000, 3500000 };
            int code = Array.IndexOf(rates, dataRate);
            if (code < 0)
                throw new Exception("Unsupported data rate: " + dataRate);
            return code;
        }

        public void OpenUsbConnection(UsbDeviceInfo usbDeviceInfo, bool enableAcl)
        {
            ConnectionUsbPritebex connectionUsb = new ConnectionUsbPritebex(usbDeviceInfo);
            OpenOwnConnection(connectionUsb, () => connectionUsb.Open(usbDeviceInfo, enableAcl));
            SetSleepMode(ConnectionSpecificProtocolInfo.SleepModeState.IN_BAND_ALWAYS_AWAKE);
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Opened BT USB connection " + usbDeviceInfo));
        }

        public void OpenTCPConnection(string ipAddress, int portNumber, bool initializeWillsAndDos, bool addProtocolByte)
        {
            ConnectionTCP connectionTCP = new ConnectionTCP();
            OpenOwnConnection(connectionTCP, () => connectionTCP.Open(ipAddress, portNumber, initializeWillsAndDos, addProtocolByte));
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("Opened BT TCP connection ({0}:{1})", ipAddress, portNumber)));
        }

        private void OpenOwnConnection(ConnectionBase newConnection, Action open)
        {
            if (GetSharedConnectionPortName() != "")
                throw new Exception("Already added to shared connection, refusing to try to open");
            if (ownConnection != null)
                ownConnection.Close();

            ShutdownReceiveDataObservation();
            protocolHCI.Reset();
            ChangeBottomProtocol(protocolHCI, true);
            SetupReceiveDataObservation();

            newConnection.RegisterConnectionStateChangeInfoObserver(connectionStateChangeInfoObserver);
            open();
            ownConnection = newConnection;
            ChangeConnection(newConnection);
        }

        public override void AddToSharedSerialConnection(string portName)
        {
            if (ownConnection != null && ownConnection.IsOpen())
                throw new Exception("Connection is open, refusing to add to shared connection");
            if (GetSharedConnectionPortName() != "" && GetSharedConnectionPortName() != portName)
                RemoveFromSharedSerialConnection(sharedConnectionPortName);

            protocolHCI.Reset();
            ChangeBottomProtocol(protocolHCI, false);
            sharedConnectionManager.AddRoute(portName, (byte)0x01, protocolBottom, 0);
            sharedConnectionManager.AddRoute(portName, (byte)0x02, protocolBottom, 0);
            sharedConnectionManager.AddRoute(portName, (byte)0x03, protocolBottom, 0);
            sharedConnectionManager.AddRoute(portName, (byte)0x04, protocolBottom, 0);
            sharedConnectionManager.AddRoute(portName, (byte)0x05, protocolBottom, 0);
            AddSleepProtocolToSharedConnection(portName);
            ChangeConnection(sharedConnectionManager.GetConnection(portName));
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("Opened BT to shared connection (portName = {0})", portName)));

            sharedConnectionPortName = portName;
            sharedConnectionClosedMap[portName].Add(() => { sharedConnectionPortName = ""; });
        }

        public override void RemoveFromSharedSerialConnection(string portName)
        {
            for (byte route = 0x01; route <= 0x05; route++)
                sharedConnectionManager.RemoveRoute(portName, route);
            sharedConnectionPortName = "";
        }

        /// <summary>
        /// HCI over a diag connection needs the BT diag protocol (its FTM command code and log
        /// codes), which no part holds, so the diag connection is refused.
        /// </summary>
        public override void AddToSharedDiagConnection(string portName, string diagType)
        {
            throw new NotSupportedException(String.Format("BT over the {0} diag connection on {1} is not available: the BT diag protocol is missing", diagType, portName));
        }

        public void SetDiagLibraryMode(string diagType, string libraryMode)
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("BT diag type {0}, library mode {1}", diagType, libraryMode)));
        }

        public string GetSharedConnectionPortName()
        {
            if (sharedConnectionPortName != "" && !IsSharedConnectionActiveAndOpen(sharedConnectionPortName))
                sharedConnectionPortName = "";
            return sharedConnectionPortName;
        }

        public override void CloseConnection()
        {
            if (GetSharedConnectionPortName() != "")
                RemoveFromSharedSerialConnection(sharedConnectionPortName);
            if (ownConnection != null)
            {
                ownConnection.Close();
                ownConnection = null;
            }
            base.CloseConnection();
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Closed BT connection"));
        }

        public void UpdateEventTimeout(int eventTimeout)
        {
            if (eventTimeout > 0)
                eventTimeoutMs = eventTimeout;
        }

        #endregion Connections

        #region Sleep mode and display

        /// <summary>
        /// ProtocolHCI names the same sleep modes as the framework; they are matched by name.
        /// </summary>
        public void SetSleepMode(ProtocolHCI.SleepModeState sleepMode)
        {
            SetSleepMode((ConnectionSpecificProtocolInfo.SleepModeState)Enum.Parse(typeof(ConnectionSpecificProtocolInfo.SleepModeState), sleepMode.ToString()));
        }

        public void SetAclDataDisplay(ProtocolHCI.AclLogMode aclLogMode)
        {
            protocolHCI.AclMode = aclLogMode;
            SetAclDataDisplay();
        }

        /// <summary>
        /// Tells the packet decode observers the current ACL display: full ACL data is logged only in
        /// FULL mode with logging to file switched on.
        /// </summary>
        public void SetAclDataDisplay()
        {
            packetDecodeInfo.FullAclLog = protocolHCI.AclMode == ProtocolHCI.AclLogMode.FULL && fullAclDataToLogFile;
            packetDecodeNotifier.NotifyObservers(packetDecodeInfo);
        }

        public void SetFullAclDataToLogFile(bool enable)
        {
            fullAclDataToLogFile = enable;
            SetAclDataDisplay();
        }

        public void SetDecodePacket(bool decodePacket, bool packetResponse, bool conciseLog = false)
        {
            packetDecodeInfo.PacketDecode = decodePacket;
            packetDecodeInfo.PacketResponse = packetResponse;
            packetDecodeInfo.ConciseLog = conciseLog;
            packetDecodeNotifier.NotifyObservers(packetDecodeInfo);
        }

        public void EnableDisplayEnhancedLog(bool enable)
        {
            protocolHCI.DisplayEnhLogGUI = enable;
        }

        #endregion Sleep mode and display

        #region Data packet observers

        public void RegisterReceiveACLDataPacketObserver(SELSATRO.Framework.IObserver<PacketBase> observer)
        {
            protocolHCI.RegisterReceiveACLDataPacketObserver(new PacketObserver<AclData>(observer));
        }

        public void RegisterReceiveSCODataPacketObserver(SELSATRO.Framework.IObserver<PacketBase> observer)
        {
            protocolHCI.RegisterReceiveSCODataPacketObserver(new PacketObserver<SynchronousData>(observer));
        }

        public void RegisterReceiveISODataPacketObserver(SELSATRO.Framework.IObserver<PacketBase> observer)
        {
            protocolHCI.RegisterReceiveISODataPacketObserver(new PacketObserver<IsoData>(observer));
        }

        /// <summary>
        /// Sends the file's bytes as ACL data on the connection, one packet per ACL buffer size
        /// (the size the controller reported, or 1021 bytes), first packet flushable start, the rest
        /// continuation.
        /// </summary>
        public void ACLDataPacketTransferViaFile(uint connectionHandle, string filename)
        {
            byte[] data = File.ReadAllBytes(filename);
            const int packetBytes = 1021;
            for (int offset = 0; offset < data.Length; offset += packetBytes)
            {
                AclData aclData = new AclData();
                int length = Math.Min(packetBytes, data.Length - offset);
                aclData.UserFields.Handle = connectionHandle & 0xFF;
                aclData.UserFields.Flags = ((connectionHandle >> 8) & 0x0F) | (offset == 0 ? 0x20u : 0x10u);
                aclData.UserFields.DataLength = (uint)length;
                for (int i = 0; i < length; i++)
                    aclData.UserFields.DataList[i] = data[offset + i];
                Send(aclData);
            }
        }

        /// <summary>
        /// Passes the data packets ProtocolHCI builds to an observer of packets of every kind.
        /// </summary>
        private class PacketObserver<T> : SELSATRO.Framework.IObserver<T> where T : PacketBase
        {
            private readonly SELSATRO.Framework.IObserver<PacketBase> observer;
            public PacketObserver(SELSATRO.Framework.IObserver<PacketBase> observer) { this.observer = observer; }
            public void NotifyObserver(T packet) { observer.NotifyObserver(packet); }
        }

        #endregion Data packet observers

        #region NVM and patch downloads

        /// <summary>
        /// Writes each tag of the NVM file with an NVM access set command. With response checks the
        /// command complete of each tag must report success; each tag's outcome goes to results.
        /// </summary>
        public void WriteNVM(string filename, bool skipResponseChecks, ProtocolHCI.SleepModeState sleepMode, bool convertNvmToBin, List<string> results)
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Starting BT NVM download"));
            List<NVMTag> nvmTags = new NVMFileReader().ReadTags(filename);
            foreach (NVMTag tag in nvmTags)
            {
                NvmAccessSet nvmAccessSet = new NvmAccessSet();
                nvmAccessSet.UserFields.NvmCommand = nvmCommandSet;
                nvmAccessSet.UserFields.TagNumber = (uint)tag.tagNumber;
                nvmAccessSet.UserFields.Length = (uint)tag.tagLength;
                for (int i = 0; i < tag.tagLength; i++)
                    nvmAccessSet.UserFields.TagValueList[i] = tag.tagValue[i];
                SendAndCheck(nvmAccessSet, skipResponseChecks, typeof(CommandCompleteForNvmAccessSet));
                if (results != null)
                    results.Add(String.Format("Tag {0}: {1} bytes written", tag.tagNumber, tag.tagLength));
            }
            SetSleepMode(sleepMode);
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Finished BT NVM download"));
        }

        /// <summary>
        /// Downloads an .img patch with EDL download requests, each block at its address in the
        /// patch.
        /// </summary>
        public void PatchFirmware(string filename, bool skipResponseChecks)
        {
            DownloadInBlocks(File.ReadAllBytes(filename), skipResponseChecks, (block, offset) =>
            {
                EdlDownloadRequest request = new EdlDownloadRequest();
                request.UserFields.Address = (uint)offset;
                request.UserFields.DataLength = (uint)block.Length;
                for (int i = 0; i < block.Length; i++)
                    request.UserFields.DataList[i] = block[i];
                return request;
            });
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Finished BT firmware patching"));
        }

        /// <summary>
        /// Downloads a .tlv patch in TLV download segments.
        /// </summary>
        public void PatchFirmwareTLV(string filename, bool skipResponseChecks)
        {
            DownloadInBlocks(File.ReadAllBytes(filename), skipResponseChecks, (block, offset) =>
            {
                TlvDownloadRequest request = new TlvDownloadRequest();
                request.UserFields.TlvSegmentLength = (uint)block.Length;
                for (int i = 0; i < block.Length; i++)
                    request.UserFields.DataList[i] = block[i];
                return request;
            });
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Finished BT TLV patching"));
        }

        /// <summary>
        /// Sends the data in blocks of at most maxDownloadBlockBytes, each in the command the caller
        /// builds from the block and its offset.
        /// </summary>
        private void DownloadInBlocks(byte[] data, bool skipResponseChecks, Func<byte[], int, PacketBase> blockCommand)
        {
            for (int offset = 0; offset < data.Length; offset += maxDownloadBlockBytes)
            {
                byte[] block = data.Skip(offset).Take(maxDownloadBlockBytes).ToArray();
                SendAndCheck(blockCommand(block, offset), skipResponseChecks);
            }
        }

        /// <summary>
        /// An .elf patch goes down like a TLV patch, after the patch configuration when asked for.
        /// </summary>
        public void PatchFirmwareELF(string filename, bool skipResponseChecks, bool sendElfPatchConfig, uint elfPatchConfig)
        {
            if (sendElfPatchConfig)
            {
                HciVsTlvPatchConfig patchConfig = new HciVsTlvPatchConfig();
                patchConfig.UserFields.PatchConfig = elfPatchConfig;
                SendAndCheck(patchConfig, skipResponseChecks);
            }
            PatchFirmwareTLV(filename, skipResponseChecks);
        }

        /// <summary>
        /// Sends the command and, unless checks are skipped, waits up to the event timeout for its
        /// expected response and throws unless its status is success.
        /// </summary>
        private void SendAndCheck(PacketBase packet, bool skipResponseChecks, params Type[] responseTypes)
        {
            if (responseTypes.Length == 0)
                responseTypes = packet.ExpectedResponseTypes;
            if (skipResponseChecks || responseTypes.Length == 0)
            {
                Send(packet);
                return;
            }
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();
            try
            {
                Send(packet);
                PacketBase response = receiver.Receive(responseTypes, eventTimeoutMs);
                if (response == null)
                    throw new Exception("No response to " + packet.Info.Name);
                CheckStatus(response);
            }
            finally
            {
                receiver.Shutdown();
            }
        }

        private static void CheckStatus(PacketBase packet)
        {
            PacketFieldInfo status = packet.Info.FieldInfoList.FirstOrDefault(f => f.ParameterName == "Status");
            if (status == null)
                throw new Exception("Packet type doesn't have a status field: " + packet.GetType());
            ErrorCodeEnum errorCode = ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(status.Value, 16));
            if (errorCode != ErrorCodeEnum.SUCCESS)
                throw new Exception("Status field indicates error: " + errorCode);
        }

        #endregion NVM and patch downloads

        #region RAM dump

        /// <summary>
        /// Collects the fragments of a controller RAM dump in the order they arrive.
        /// </summary>
        public void BufferRAMDumpFragment(PacketBase packet)
        {
            RamDumpFragment fragment = packet as RamDumpFragment;
            if (fragment == null)
                return;
            lock (ramDump)
            {
                if (fragment.UserFields.SequenceNumber == 0)
                    ramDump.Clear();
                ramDump.AddRange(fragment.UserFields.DumpFragmentList.Select(b => (byte)b));
            }
        }

        /// <summary>
        /// Writes the collected RAM dump to a file named after the DUT, the dump reason and the
        /// build version, and starts a new dump.
        /// </summary>
        public void WriteMiniDump(DumpInformationVse dumpInformation)
        {
            if (dumpInformation == null)
                return;
            string filename = String.Format("BTMiniDump_{0}_Reason{1:X4}_Build{2:X8}_{3:yyyyMMdd_HHmmss}.bin",
                logger.DutName, dumpInformation.UserFields.DumpReason, dumpInformation.UserFields.BuildVersion, DateTime.Now);
            lock (ramDump)
            {
                File.WriteAllBytes(filename, ramDump.ToArray());
                ramDump.Clear();
            }
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, "BT RAM dump written to " + Path.GetFullPath(filename)));
        }

        #endregion RAM dump
    }
}
