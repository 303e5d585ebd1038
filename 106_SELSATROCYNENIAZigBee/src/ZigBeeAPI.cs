/*
 * Connects to a 15.4 device, either through a private serial port or by joining a shared
 * connection run by the base class, and moves packets over a protocol stack whose bottom layer is
 * TABI on serial or Diag when tunnelled. The add and remove methods refuse to run while the
 * private serial port is open. They swap protocols, write or remove routes in the shared manager
 * and record the joined port name, and OpenConnection refuses while a name is recorded. The packet
 * Send overloads map each packet type to a wire type, pass it to the base sender, set the written
 * flag and notify send observers. WriteNVM writes each parsed tag, then resets the device and
 * checks the result through CheckStatus.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;

using QC.QMSLPhone;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.ZigBee
{
	/// <summary>
	/// Interface for interacting with the Zigbee layer.
	/// </summary>
	public class ZigBeeAPI : APIBase
	{
        /// <summary>
        /// Timeout for each tag confirmation in WriteNVM; resetWaitTimeMs is the longer timeout for
        /// the reset confirmation, and skipResponseCheckDelayMs is the pause used instead of
        /// waiting when checks are skipped.
        /// </summary>
        private const int responseWaitTimeMs = 1000;
        private const int resetWaitTimeMs = 3000;
        private const int skipResponseCheckDelayMs = 50;

        /// <summary>
        /// One TABI instance serves both modes: it is the bottom protocol on serial and the top
        /// protocol over Diag, and it is reset before each reuse.
        /// </summary>
        private ProtocolTABI protocolTABI;
        private ProtocolDiag protocolDiag;

        private ConnectionSerialPort connectionSerialPort;
        private bool deviceEmulationMode;
        /// <summary>
        /// An empty string means no shared connection is joined; every check in this class compares
        /// against "".
        /// </summary>
        private string sharedConnectionPortName = "";

        private bool decodePacket = true;
        /// <summary>
        /// SetDecodePacket updates this same instance and passes it to observers each time, rather
        /// than creating a new one.
        /// </summary>
        private PacketDecodeInfo packetDecodeInfo = new PacketDecodeInfo();

        public Dictionary<string, IntPtr> ExeginDevicePtrList = new Dictionary<string,IntPtr>();

        public ZigBeeAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode, bool deviceEmulationMode)
            : base(packetList, logger, packetReceiveMode)
        {
            this.deviceEmulationMode = deviceEmulationMode;

            this.protocolTABI = new ProtocolTABI();
            // The TABI protocol-ID autodetect is switched on only in device emulation mode.
            this.protocolTABI.autoDetectProtocolIDByteToUse = deviceEmulationMode;

            this.protocolDiag = new ProtocolDiag();
            this.protocolDiag.FtmCrcLength = 0; // CRC doesn't appear on the wire for 15.4 diag
        }

        public override void AddToSharedSerialConnection(string portName)
        {
            // Throw exception if serial port connection is open
            if (this.connectionSerialPort != null && this.connectionSerialPort.IsOpen())
            {
                throw new Exception("Serial port connection is open, refusing to add to shared connection");
            }

            // Remove from shared connection if connected
            if (GetSharedConnectionPortName() != "" && GetSharedConnectionPortName() != portName)
            {
                RemoveFromSharedSerialConnection(sharedConnectionPortName); // Only allowed to add to one shared connection at a time
            }

            // Setup protocol stack to use TABI and write routes
            this.protocolTABI.Reset();
            ChangeBottomProtocol(this.protocolTABI, false);
            // Both routes point at protocolBottom, so ChangeBottomProtocol must run first to make
            // that the freshly reset TABI; RemoveFromSharedSerialConnection removes these same two
            // IDs.
            sharedConnectionManager.AddRoute(portName, (byte)0x10, this.protocolBottom, 0);
            sharedConnectionManager.AddRoute(portName, (byte)0x20, this.protocolBottom, 0); // Need SDM route for ZigBee test mode activation
            // The connection is taken from the manager only after the routes exist.
            ChangeConnection(sharedConnectionManager.GetConnection(portName));
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Opened 15.4 to shared connection (portName = {0})", portName)));
            
            // Register to get notified when the shared connection is closed
            sharedConnectionPortName = portName;
            // The callback clears the recorded name when the shared port closes, so later checks
            // see "" and OpenConnection is allowed again.
            sharedConnectionClosedMap[portName].Add(new Action(() =>
            {
                sharedConnectionPortName = "";
            }));
        }

        /// <summary>
        /// Removes both routes 0x10 and 0x20 added when joining.
        /// </summary>
        public override void RemoveFromSharedSerialConnection(string portName)
        {
            // Throw exception if serial port connection is open
            if (this.connectionSerialPort != null && this.connectionSerialPort.IsOpen())
            {
                throw new Exception("Serial port connection is open, refusing to remove from shared connection");
            }

            // Remove routes
            sharedConnectionManager.RemoveRoute(portName, (byte)0x10);
            sharedConnectionManager.RemoveRoute(portName, (byte)0x20);

            logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Removed 15.4 from shared connection (portName = {0})", portName)));
            // Clears the recorded name whether or not portName matches it.
            sharedConnectionPortName = "";
        }

        /// <summary>
        /// Returns the recorded name but drops it lazily once the base class reports the port as no
        /// longer active and open. For example, with "COM5" recorded and that port closed, this
        /// returns "" and clears the field, so later calls return early.
        /// </summary>
        public string GetSharedConnectionPortName()
        {
            if (sharedConnectionPortName == "")
            {
                return sharedConnectionPortName;
            }
            else
            {
                // Double check that shared connection is still active and open
                if (!APIBase.IsSharedConnectionActiveAndOpen(sharedConnectionPortName))
                {
                    sharedConnectionPortName = "";
                }
                return sharedConnectionPortName;
            }
        }

        /// <summary>
        /// Removes itself from the closed-callback list of the recorded port, then clears the name;
        /// the ContainsKey guard skips the removal when the name (for example "") has no entry.
        /// </summary>
        private void SharedPortClosedHandler()
        {
            if (APIBase.sharedConnectionClosedMap.ContainsKey(sharedConnectionPortName))
            {
                APIBase.sharedConnectionClosedMap[sharedConnectionPortName].Remove(SharedPortClosedHandler);
            }
            sharedConnectionPortName = "";
        }

        /// <summary>
        /// The order matters: observation is shut down while the old bottom protocol is still set,
        /// because both observation methods pick the protocol by the type of protocolBottom.
        /// Calling them after the swap would unregister from the wrong protocol.
        /// </summary>
        public override void AddToSharedDiagConnection(string portName, string diagType)
        {
            // Throw exception if serial port connection is open
            if (this.connectionSerialPort != null && this.connectionSerialPort.IsOpen())
            {
                throw new Exception("Serial port connection is open, refusing to add to shared connection");
            }

            // Remove from shared connection if connected
            if (GetSharedConnectionPortName() != "" && GetSharedConnectionPortName() != portName)
            {
                RemoveFromSharedDiagConnection(sharedConnectionPortName); // Only allowed to add to one shared connection at a time
            }

            // Setup protocol stack to use TABI over diag and write routes
            ShutdownReceiveDataObservation();
            this.protocolTABI.Reset();
            // TABI now rides inside Diag as the top protocol instead of sitting on the wire.
            ChangeTopProtocol(this.protocolTABI);
            ChangeBottomProtocol(this.protocolDiag, false);
            // Diag traffic is routed by the FTM command code and log codes, not by the 0x10 and
            // 0x20 IDs used for serial sharing.
            AddSharedDiagConnectionRoutes(portName, this.protocolDiag.FtmCommandCode, this.protocolDiag.LogCodes);
            SetupReceiveDataObservation();

            ChangeConnection(sharedConnectionManager.GetConnection(portName));
            ((ConnectionDiag)connection).ConfigureAsyncReceive(protocolDiag.LogCodes);
            logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Added 15.4 to shared diag connection (portName = {0})", portName)));

            sharedConnectionPortName = portName;
            // Same name-clearing callback as the serial path.
            sharedConnectionClosedMap[portName].Add(new Action(() =>
            {
                sharedConnectionPortName = "";
            }));
        }

        /// <summary>
        /// Removes only the routes; the protocol stack stays as Diag until the next Add or
        /// OpenConnection rebuilds it.
        /// </summary>
        public override void RemoveFromSharedDiagConnection(string portName)
        {
            // Throw exception if serial port connection is open
            if (this.connectionSerialPort != null && this.connectionSerialPort.IsOpen())
            {
                throw new Exception("Serial port connection is open, refusing to remove from shared connection");
            }

            // Remove routes
            RemoveSharedDiagConnectionRoutes(portName, this.protocolDiag.FtmCommandCode, this.protocolDiag.LogCodes);

            logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Removed 15.4 from shared diag connection (portName = {0})", portName)));
            sharedConnectionPortName = "";
        }

        protected override void CreateReceivePacketHandler()
        {
            // Incoming packets are decoded against the packet list given to the constructor.
            this.receivePacketHandler = new ZigBeeReceivePacketHandler(this.packetList);
        }

        /// <summary>
        /// Maps the framework packet type to the wire type. For example, AsynchronousEvent goes out
        /// as Event, and a type with no branch goes out as Raw.
        /// </summary>
        public override void Send(PacketBase packet)
        {
			ZigBeeOutgoingPacketData p = new ZigBeeOutgoingPacketData(packet.ToByteArray());
			if (packet.Type == PacketType.Command)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Command;
			}
            else if (packet.Type == PacketType.ResponseAsCommand)
            {
                p.ZigBeePacketType = ZigBeePacketDataType.ResponseAsCommand;
            }
			else if (packet.Type == PacketType.Event || packet.Type == PacketType.AsynchronousEvent)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Event;
			}
            else if (packet.Type == PacketType.TABI20Command)
            {
                p.ZigBeePacketType = ZigBeePacketDataType.Tabi20Command;
            }
            else if (packet.Type == PacketType.TABI20Event)
            {
                p.ZigBeePacketType = ZigBeePacketDataType.Tabi20Event;
            }
            else
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Raw;
			}
			// The flag and the send notification follow only if SendSync returns; if it throws,
			// observers never see the packet.
			this.packetDataSender.SendSync(p);
            packet.Flags |= (uint)PacketFlags.WrittenToDevice;
            this.sendPacketNotifier.NotifyObservers(packet);
        }

		/// <summary>
		/// Maps the packet type onto the wire packet type as Send does; types not listed go out
		/// as Raw here.
		/// </summary>
		public override void SendAsync(PacketBase packet)
		{
			ZigBeeOutgoingPacketData p = new ZigBeeOutgoingPacketData(packet.ToByteArray());
			if (packet.Type == PacketType.Command)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Command;
			}
			else if (packet.Type == PacketType.Event || packet.Type == PacketType.AsynchronousEvent)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Event;
			}
			else if (packet.Type == PacketType.ResponseAsCommand)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.ResponseAsCommand;
			}
			else if (packet.Type == PacketType.TABI20Command)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Tabi20Command;
			}
			else if (packet.Type == PacketType.TABI20Event)
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Tabi20Event;
			}
			else
			{
				p.ZigBeePacketType = ZigBeePacketDataType.Raw;
			}
			// The flag and notification follow as soon as SendAsync returns, without waiting for
			// any completion from the sender.
			this.packetDataSender.SendAsync(p);
            packet.Flags |= (uint)PacketFlags.WrittenToDevice;
            this.sendPacketNotifier.NotifyObservers(packet);
		}

        /// <summary>
        /// Sends the bytes unchanged. Only when performValidPacketCheck is set are they parsed back
        /// into a packet to flag and notify observers, and a parse failure is swallowed, so
        /// unparsable data is still sent but not reported.
        /// </summary>
        public void Send(ZigBeeOutgoingPacketData ZigBeeOutgoingPacketData, bool performValidPacketCheck = false)
        {
            // This method doesn't format the packet in any way so the data integrity is left up to the user
            this.packetDataSender.SendSync(ZigBeeOutgoingPacketData);

            if (performValidPacketCheck)
            {
                try
                {
                    PacketBase packet = this.packetList.BytesToPacket(ZigBeeOutgoingPacketData.bytes);
                    packet.Flags |= (uint)PacketFlags.WrittenToDevice;
                    sendPacketNotifier.NotifyObservers(packet);
                }
                catch (Exception)
                {
                }
            }
        }

		/// <summary>
		/// Refuses while joined to a shared connection, closes any earlier private port, and
		/// rebuilds TABI as the bottom protocol with the same shutdown, swap and setup order as the
		/// diag join.
		/// </summary>
		public void OpenConnection(string portName, int baudRate, Handshake handshake)
		{
            if (GetSharedConnectionPortName() != "")
            {
                throw new Exception("Already added to shared connection, refusing to try to open");
            }

			if (this.connectionSerialPort != null)
			{
				this.connectionSerialPort.Close();
			}

            ShutdownReceiveDataObservation();
            this.protocolTABI.Reset();
            ChangeBottomProtocol(this.protocolTABI, true);
            SetupReceiveDataObservation();

			// A new port object is made on every open, and its state observer is registered before
			// Open so that events raised while opening reach it.
			this.connectionSerialPort = new ConnectionSerialPort();
            this.connectionSerialPort.RegisterConnectionStateChangeInfoObserver(this.connectionStateChangeInfoObserver);

			this.connectionSerialPort.Open(portName, baudRate, handshake, true);
			ChangeConnection(connectionSerialPort);
			logger.NotifyObserver(new LogMessage(LogMessageType.Info, String.Format("Opened 15.4 connection (portName = {0}, dataRate = {1})", portName, baudRate)));
		}

		/// <summary>
		/// Leaves any shared connection first, choosing the diag or serial removal by the bottom
		/// protocol's type, then closes the private port if one was ever created.
		/// </summary>
		public void CloseConnection()
		{
            if (GetSharedConnectionPortName() != "")
            {
                if (this.protocolBottom is ProtocolDiag)
                {
                    RemoveFromSharedDiagConnection(sharedConnectionPortName);
                }
                else
                {
                    RemoveFromSharedSerialConnection(sharedConnectionPortName);
                }
            }

            if(this.connectionSerialPort == null)
            {
                return;
            }
			// The port object is kept after closing, so IsConnectionOpen then reports that port's
			// IsOpen state.
			this.connectionSerialPort.Close();
			logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Closed 15.4 connection"));
		}

        /// <summary>
        /// Reports only the private serial port; a shared connection alone returns false.
        /// </summary>
        public bool IsConnectionOpen()
        {
            if (this.connectionSerialPort == null)
            {
                return false;
            }
            return this.connectionSerialPort.IsOpen();
        }

        protected override void SetupReceiveDataObservation()
        {
            // If the bottom protocol is neither TABI nor Diag, nothing is registered;
            // ShutdownReceiveDataObservation mirrors this choice.
            if (this.protocolBottom is ProtocolTABI)
            {
                this.protocolTABI.RegisterReceiveDataObserverPostProcessing(receiveDataObserver);
            }
            else if (this.protocolBottom is ProtocolDiag)
            {
                this.protocolDiag.RegisterReceiveDataObserverPostProcessing(receiveDataObserver);
            }
        }

        protected override void ShutdownReceiveDataObservation()
        {
            if (this.protocolBottom is ProtocolTABI)
            {
                this.protocolTABI.UnregisterReceiveDataObserverPostProcessing(receiveDataObserver);
            }
            else if (this.protocolBottom is ProtocolDiag)
            {
                this.protocolDiag.UnregisterReceiveDataObserverPostProcessing(receiveDataObserver);
            }
        }

        public void WriteNVM(string filename, bool skipResponseChecks = false)
		{
			logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Starting 15.4 NVM download"));

            // Parse file
			NVMFileReader r = new NVMFileReader();
			List<NVMTag> ll = r.ReadTags(filename);

            // The receiver is started before the first send so confirmations are not missed, and
            // the finally block shuts it down even if a cast or CheckStatus throws.
            ModeAgnosticDataReceiver dataReceiver = new ModeAgnosticDataReceiver(this);
            dataReceiver.Startup();
            try
            {

                List<PacketBase> returnedPacketList = null;

                // Write tags
                foreach (NVMTag t in ll)
                {
                    Packets.VsNvmSet vsNvmSet = new Packets.VsNvmSet();
                    vsNvmSet.UserFields.Nvmtag = (uint)t.tagNumber;
                    vsNvmSet.UserFields.Nvmlength = (uint)t.tagLength;
                    for (int i = 0; i < t.tagLength; ++i)
                    {
                        // Reverses the byte order: with tagLength 3 and tagValue {A, B, C},
                        // NvmvalueList becomes {C, B, A}.
                        vsNvmSet.UserFields.NvmvalueList[t.tagLength - 1 - i] = t.tagValue[i];
                    }
                    Send(vsNvmSet);

                    // Wait for confirmation
                    if (!skipResponseChecks)
                    {
                        // Collects the expected response types for up to responseWaitTimeMs. A
                        // wrong tag number or a nonzero status is only logged, and the loop moves
                        // on to the next tag.
                        returnedPacketList = dataReceiver.ReceiveAll(vsNvmSet.ExpectedResponseTypes, responseWaitTimeMs);
                        Packets.VsNvmSetConfirmation vsNvmSetConfirmation = (Packets.VsNvmSetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(Packets.VsNvmSetConfirmation), returnedPacketList);
                        if (vsNvmSetConfirmation.UserFields.Nvmtag != t.tagNumber)
                        {
                            logger.NotifyObserver(new LogMessage(LogMessageType.Fail, "Tag number doesn't match in event"));
                        }
                        if (vsNvmSetConfirmation.UserFields.Status != 0)
                        {
                            logger.NotifyObserver(new LogMessage(LogMessageType.Warn, "Status is not success (0x00"));
                        }
                    }
                    else
                    {
                        // With checks skipped, this short pause is the only pacing between tags.
                        System.Threading.Thread.Sleep(skipResponseCheckDelayMs);
                    }
                }

                // Wait a little bit before sending reset
                System.Threading.Thread.Sleep(500);

                // Reset
                Packets.MlmeReset resetPacket = new Packets.MlmeReset();
                resetPacket.UserFields.Reset = 2; // Reset NVM
                Send(resetPacket);

                if (!skipResponseChecks)
                {
                    // The reset gets the longer resetWaitTimeMs. CheckStatus throws on any
                    // non-success status, so the finishing log line is written only when the reset
                    // succeeds or checks are skipped.
                    returnedPacketList = dataReceiver.ReceiveAll(resetPacket.ExpectedResponseTypes, resetWaitTimeMs);
                    Packets.MlmeResetConfirmation resetResponsePacket = (Packets.MlmeResetConfirmation)PacketHelper.GetPacketTypeFromList(typeof(Packets.MlmeResetConfirmation), returnedPacketList);
                    this.CheckStatus(resetResponsePacket);
                }
                else
                {
                    System.Threading.Thread.Sleep(skipResponseCheckDelayMs);
                }

                logger.NotifyObserver(new LogMessage(LogMessageType.Info, "Finished 15.4 NVM download"));
			}
            finally
            {
                dataReceiver.Shutdown();
            }
		}

        /// <summary>
        /// Sends a reset with the packet's default field values and does not wait for a
        /// confirmation.
        /// </summary>
        public void SendMLMEReset()
        {
            Packets.MlmeReset resetPacket = new Packets.MlmeReset();
            Send(resetPacket);
        }

        /// <summary>
        /// Copies the three settings into the shared packetDecodeInfo instance and passes that
        /// instance to the decode observers.
        /// </summary>
        public void SetDecodePacket(bool decodePacket, bool packetResponse, bool conciseLog = false)
        {
            this.decodePacket = decodePacket;
            this.packetDecodeInfo.PacketDecode = decodePacket;
            this.packetDecodeInfo.PacketResponse = packetResponse;
            this.packetDecodeInfo.ConciseLog = conciseLog;
            this.packetDecodeNotifier.NotifyObservers(packetDecodeInfo);
        }

        /// <summary>
        /// Uses the first field named Status: its Value is parsed as a base-16 string, so "00" (or
        /// "0x00") gives 0, which is mapped to an error code. A non-Success code throws, and a
        /// packet with no Status field throws as well.
        /// </summary>
        private void CheckStatus(PacketBase packet)
        {
            foreach (PacketFieldInfo i in packet.Info.FieldInfoList)
            {
                if (i.ParameterName == "Status")
                {
                    Packets.ErrorCodeEnum ec = Packets.ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(i.Value, 16));
                    if (ec != Packets.ErrorCodeEnum.Success)
                    {
                        throw new Exception("Status field indicates error: " + ec.ToString());
                    }
                    return;
                }
            }
            throw new Exception("Packet type doesn't have a status field: " + packet.GetType().ToString());
        }
	}
}
