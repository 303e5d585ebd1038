/*
 * Drives an FM device over an HCI link on a serial port, either its own port or a route through a
 * port shared with other protocols. It also runs multi-step loads: NVM tags, a firmware patch and
 * a spur-filtering table. Outgoing packets are wrapped with an HCI packet type and sent through
 * the base class sender, and then send observers are told. Each load starts a
 * ModeAgnosticDataReceiver before its first send and follows each request with a wait for the
 * expected responses. CheckStatus turns any non-success Status field into an exception, so one
 * failed step ends the rest of that load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using SELSATRO.CYNENIA.FMHCI.Packets;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.FMHCI
{
    public class FMHCIAPI : CommonAPI
    {
        /// <summary>
        /// Timeout in milliseconds for routine command responses: NVM writes, spur table packets
        /// and the app version query after a patch.
        /// </summary>
        const int responseWaitTimeMs = 1000;
        /// <summary>
        /// Longer timeout in milliseconds, used for every firmware patch step and for PokeWord
        /// responses.
        /// </summary>
        const int resetWaitTimeMs = 3000;

        /// <summary>
        /// One protocol instance is kept for the object's lifetime and reset, not replaced, each
        /// time a dedicated or shared connection is set up.
        /// </summary>
        ProtocolHCI protocolHCI;

        /// <summary>
        /// Stays null until OpenConnection runs; CloseConnection and IsConnectionOpen treat null as
        /// "nothing open".
        /// </summary>
        ConnectionSerialPort connectionSerialPort;

        bool deviceEmulationMode;

        /// <summary>
        /// Empty string means "not attached to a shared port"; GetSharedConnectionPortName and the
        /// closed-callbacks clear it back to empty.
        /// </summary>
        string sharedConnectionPortName = "";


        /// <summary>
        /// The emulation flag is stored and also decides whether the HCI protocol detects by itself
        /// which protocol ID byte to use, instead of using its configured setting.
        /// </summary>
        public FMHCIAPI(PacketListBase packetList, Logger logger, PacketReceiveMode packetReceiveMode, bool deviceEmulationMode) : base(packetList, logger, packetReceiveMode)
        {
            this.deviceEmulationMode = deviceEmulationMode;

            protocolHCI = new ProtocolHCI();

            protocolHCI.autoDetectProtocolIDByteToUse = deviceEmulationMode;
        }


        /// <summary>
        /// Installs the FM HCI receive handler over the same packet list, so incoming bytes are
        /// decoded against the packet definitions given to the constructor.
        /// </summary>
        protected override void CreateReceivePacketHandler()
        {
            receivePacketHandler = new FMHCIReceivePacketHandler(packetList);
        }


        // Overrides method in APIBase in order to send an HCI packet with the correct packet type
        public override void Send(PacketBase packet)
        {
            // The packet is serialised first; Command maps to an HCI command, both event kinds map
            // to an HCI event, and any other type goes out as raw bytes.
            FMHCIOutgoingPacketData outgoingPacketData = new FMHCIOutgoingPacketData(packet.ToByteArray());
            if (packet.Type == PacketType.Command)
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Command;
            }
            else if ((packet.Type == PacketType.AsyncEvent) || (packet.Type == PacketType.SyncEvent))
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Event;
            }
            else
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Raw;
            }

            // Blocking send: the observers below are only told after SendSync returns, and an
            // exception from the sender means they are never told.
            packetDataSender.SendSync(outgoingPacketData);

            // Bit value 2 is set in Flags before observers are notified, so every observer sees
            // the packet with that bit already set.
            packet.Flags |= 2u;
            sendPacketNotifier.NotifyObservers(packet);
        }

        // Overrides method in APIBase in order to send an HCI packet with the correct packet type
        public override void SendAsync(PacketBase packet)
        {
            // Same type mapping as Send; only the final hand-off differs.
            FMHCIOutgoingPacketData outgoingPacketData = new FMHCIOutgoingPacketData(packet.ToByteArray());
            if (packet.Type == PacketType.Command)
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Command;
            }
            else if ((packet.Type == PacketType.AsyncEvent) || (packet.Type == PacketType.SyncEvent))
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Event;
            }
            else
            {
                outgoingPacketData.fmhciPacketType = FMHCIPacketDataType.Raw;
            }

            // Queued rather than blocking, so observers may be told before the bytes have left the
            // port.
            packetDataSender.SendAsync(outgoingPacketData);

            // As in Send, bit value 2 is set and observers are notified straight after queuing,
            // without waiting for the data to be written.
            packet.Flags |= 2u;
            sendPacketNotifier.NotifyObservers(packet);
        }


        // Since we can return non-vendor events, we want to bypass the strict packet checking in the APIBase Send() method
        public void Send(FMHCIOutgoingPacketData fmhciOutgoingPacketData, bool performValidPacketCheck = false)
        {
            // The data is sent first and unconditionally; the check below only decides whether
            // observers hear about it.
            packetDataSender.SendSync(fmhciOutgoingPacketData);

            // With the check off (the default), nothing is notified at all. With it on, the bytes
            // are parsed back into a packet. If they don't match any known packet, the exception
            // is swallowed and the send still counts as done, just without notification.
            if (performValidPacketCheck)
            {
                try
                {
                    PacketBase sentPacket = packetList.BytesToPacket(fmhciOutgoingPacketData.bytes);
                    sentPacket.Flags |= 2u;
                    sendPacketNotifier.NotifyObservers(sentPacket);
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Replaces any existing dedicated port: the old one is closed, the protocol is reset and a
        /// new ConnectionSerialPort is created each time.
        /// </summary>
        public void OpenConnection(string portName, int baudRate, Handshake handshake = Handshake.None)
        {

            if (connectionSerialPort != null)
            {
                connectionSerialPort.Close();
            }


            // Resetting before ChangeBottomProtocol makes the new connection start from clean
            // protocol state rather than leftovers of a previous session.
            protocolHCI.Reset();

            ChangeBottomProtocol(protocolHCI);

            connectionSerialPort = new ConnectionSerialPort();
            // The state observer is registered before Open, so any state change raised while
            // opening reaches it.
            connectionSerialPort.RegisterConnectionStateChangeInfoObserver(connectionStateChangeInfoObserver);
            connectionSerialPort.Open(portName, baudRate, handshake);
            // The connection is handed to the base class only after Open has returned, so a failed
            // Open throws before the base class is switched to it.
            ChangeConnection(connectionSerialPort);

            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("Opened FM HCI connection (portName = {0}, dataRate = {1})", portName, baudRate)));

        }


        /// <summary>
        /// Does nothing when no dedicated port was ever opened. The object is not cleared
        /// afterwards, so IsConnectionOpen then asks the closed port.
        /// </summary>
        public void CloseConnection()
        {
            if (connectionSerialPort == null)
            {
                return;
            }

            connectionSerialPort.Close();

            // The serial port is closed first, and then the base class tears down its side of the
            // connection.
            base.CloseConnection();

            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Closed FM HCI connection"));
        }


        public bool IsConnectionOpen()
        {
            if (connectionSerialPort == null)
            {
                return false;
            }
            return connectionSerialPort.IsOpen();
        }


        /// <summary>
        /// Refuses to run while the dedicated serial port is open, so one object never uses its own
        /// port and a shared route at once.
        /// </summary>
        public override void AddToSharedSerialConnection(string portName)
        {
            if ((connectionSerialPort != null) && connectionSerialPort.IsOpen())
            {
                throw new Exception("Serial port connection is open, refusing to add to shared connection");
            }

            // Moving to a different shared port first leaves the old one. Re-adding the same port
            // name skips this step.
            if ((GetSharedConnectionPortName() != "") && (GetSharedConnectionPortName() != portName))
            {
                RemoveFromSharedSerialConnection(sharedConnectionPortName);
            }


            protocolHCI.Reset();

            // False keeps the observers that are already registered instead of registering them a
            // second time.
            ChangeBottomProtocol(protocolHCI, false);    // pass false to not reregister observers


            // Traffic on the shared port that carries the FM HCI protocol ID byte is routed to
            // this object's bottom protocol.
            sharedConnectionManager.AddRoute(portName, (byte)PlatformProtocolEnum.FMHCIProtocolID, protocolBottom, 0);

            AddSleepProtocolToSharedConnection(portName);



            // The base class now sends through the shared manager's connection for this port, not
            // through a private serial port.
            ChangeConnection(sharedConnectionManager.GetConnection(portName));

            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, String.Format("Opened FM HCI to shared connection (portName = {0})", portName)));

            // Set only after every earlier step has succeeded, so a throw above leaves the old
            // value in place.
            sharedConnectionPortName = portName;


            // For shared serial port connections, make sure we listen for this particular shared connection being closed (by someone else)
            sharedConnectionClosedMap[portName].Add(() =>
            {
                sharedConnectionPortName = "";
            });
            sharedConnectionClosedMap[portName].Add(() =>
            {
                base.CloseConnection();
            });

        }


        /// <summary>
        /// Checks lazily. The name is cleared only when someone asks and the shared connection is
        /// found to be no longer active and open. An empty name returns without that check.
        /// </summary>
        public string GetSharedConnectionPortName()
        {
            if (sharedConnectionPortName == "")
            {
                return sharedConnectionPortName;
            }
            // Check to see if the shared connection that we think we are using is still open/active
            // (if someone closes the underlying shared connection out from under us)
            if (IsSharedConnectionActiveAndOpen(sharedConnectionPortName) == false)
            {
                sharedConnectionPortName = "";
            }

            return sharedConnectionPortName;

        }

        /// <summary>
        /// Clears the stored port name and unhooks itself from that port's closed-callback list, if
        /// the port still has one.
        /// </summary>
        private void SharedPortClosedHandler()
        {
            if (sharedConnectionClosedMap.ContainsKey(sharedConnectionPortName))
            {
                sharedConnectionClosedMap[sharedConnectionPortName].Remove(SharedPortClosedHandler);
            }
            sharedConnectionPortName = "";
        }


        protected override void SetupReceiveDataObservation()
        {
            // Observation is attached to the HCI protocol's post-processing stage, so received
            // data reaches the observer only after HCI handling.
            protocolHCI.RegisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        
        protected override void ShutdownReceiveDataObservation()
        {
            // Must undo the registration made in SetupReceiveDataObservation on the same protocol
            // instance.
            protocolHCI.UnregisterReceiveDataObserverPostProcessing(receiveDataObserver);
        }

        /// <summary>
        /// Sends one DefaultDataWrite per tag read from the file, in file order, and waits for each
        /// command-complete before the next. A failed status throws and the remaining tags are not
        /// sent.
        /// </summary>
        public void WriteNVM(string filename)
        {

            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Starting FM HCI NVM download"));

            NVMFileReader nvmFileReader = new NVMFileReader();

            List<NVMTag> nvmTags = nvmFileReader.ReadTags(filename);

            // Startup comes before any Send, and Shutdown sits in finally, so the receiver is
            // released even when a timeout or status check throws.
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();

            try
            {
                List<PacketBase> responsePackets;
                List<int> unknownTags = new List<int>();
                foreach (NVMTag tag in nvmTags)
                {
                    // Do the HCI Default Data write command

                    SELSATRO.CYNENIA.FMHCI.Packets.DefaultDataWrite defaultDataWrite = new SELSATRO.CYNENIA.FMHCI.Packets.DefaultDataWrite();
                    // The tag number becomes the Mode field and is checked against the known
                    // modes. An unknown tag is warned about and collected, but it is still sent.
                    defaultDataWrite.UserFields.Mode = (uint)tag.tagNumber;
                    defaultDataWrite.UserFields.DataLength = (uint)tag.tagLength;
                    if (defaultDataWrite.UserFields.GetModeAsDefaultDataModeEnum() == DefaultDataModeEnum.InvalidDefaultDataModeValue)
                    {
                        unknownTags.Add(tag.tagNumber);
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, "Unknown tag value 0x" + tag.tagNumber.ToString("X2") + " (" + tag.tagNumber.ToString() + ")"));
                    }
                    // Copies exactly tagLength values; each tag's value array needs at least that
                    // many entries.
                    for (int i = 0; i < tag.tagLength; i++)
                    {
                        defaultDataWrite.UserFields.DataList[i] = (uint)tag.tagValue[i];
                    }

                    Send(defaultDataWrite);

                    // Waits up to responseWaitTimeMs for the packet's expected response types; the
                    // command-complete is then picked out of whatever arrived.
                    responsePackets = receiver.ReceiveAll(defaultDataWrite.ExpectedResponseTypes, responseWaitTimeMs);

                    CommandCompleteForDefaultDataWrite responsePacket = (CommandCompleteForDefaultDataWrite)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForDefaultDataWrite), responsePackets);

                    CheckStatus(responsePacket);
                }
                // After all tags are written, one summary warning lists every unknown tag. For
                // tags 5 and 26 it reads "0x05 (5), 0x1A (26)"; X2 pads the hex to two digits.
                if (unknownTags.Count > 0)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("Unknown tag value(s) during NVM load: ");
                    // The flag is true only before the first tag, so separators go between items
                    // and never before the first.
                    bool doneFirst = true;
                    foreach(int tag in unknownTags)
                    {
                        if (doneFirst)
                        {
                            doneFirst = false;
                        }
                        else
                        {
                            sb.Append(", ");
                        }

                        sb.Append("0x" + tag.ToString("X2") + " (" + tag.ToString() + ")");
                    }
                    logger.Enqueue(new LogMessage(LogMessageType.Warning, sb.ToString()));

                }
                logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Finished FM HCI NVM download"));
            }
            finally
            {
                receiver.Shutdown();
            }
        }

        /// <summary>
        /// Patches firmware in order: detach, send the header, write the body in chunks, attach,
        /// reset, and then confirm the device answers an app version query. Each step except the
        /// reset must return both an EDL status and a NOP command-complete with success.
        /// </summary>
        public void PatchFirmware(string filename)
        {
            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Starting FM HCI Firmware Patching"));

            // The file starts with seven 4-byte header fields (28 bytes). Every remaining byte is
            // body data, written from the header's base address.
            byte[] data = File.ReadAllBytes(filename);

            int byteIndex = 0;
            int bytesLeft = data.Length;



            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();


            // Protocol ID bytes are forced on for the whole patch and restored in finally, so a
            // failed patch still returns the protocol to its earlier setting.
            bool savedUseBtProtocolIDBytes = protocolHCI.UseBTProtocolIDBytes;
            protocolHCI.UseBTProtocolIDBytes = true;


            try
            {
                EdlPatchDetachRequest edlPatchDetachRequest = new EdlPatchDetachRequest();
                Send(edlPatchDetachRequest);
                List<PacketBase> responsePackets = receiver.ReceiveAll(edlPatchDetachRequest.ExpectedResponseTypes, resetWaitTimeMs);

                EdlStatusResponse edlStatusResponsePacket = (EdlStatusResponse)PacketHelper.GetPacketTypeFromList(typeof(EdlStatusResponse), responsePackets);
                CheckStatus(edlStatusResponsePacket);

                CommandCompleteForNopBt commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                CheckStatus(commandCompleteForNopBtPacket);


                // Construct EDL_SET_PATCH_HEADER_REQ packet

                EdlSetPatchHeaderRequest edlSetPatchHeaderRequest = new EdlSetPatchHeaderRequest();

                // Each header field takes the next 4 bytes, and byteIndex and bytesLeft move in
                // step. After the seventh field, byteIndex is 28 and bytesLeft is the body size.
                edlSetPatchHeaderRequest.UserFields.ProductId = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.BuildVersion = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.BaseAddress = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.EntryAddress = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.Length = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.Crc = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                edlSetPatchHeaderRequest.UserFields.ControlBits = Conversions.ByteArrayToUint(data, byteIndex, 4, false);
                byteIndex += 4;
                bytesLeft -= 4;

                Send(edlSetPatchHeaderRequest);
                responsePackets = receiver.ReceiveAll(edlSetPatchHeaderRequest.ExpectedResponseTypes, resetWaitTimeMs);

                edlStatusResponsePacket = (EdlStatusResponse)PacketHelper.GetPacketTypeFromList(typeof(EdlStatusResponse), responsePackets);
                CheckStatus(edlStatusResponsePacket);

                commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                CheckStatus(commandCompleteForNopBtPacket);


                // Body writes start at BaseAddress as read from the file header, not from any
                // fixed address.
                uint address = edlSetPatchHeaderRequest.UserFields.BaseAddress;
                int numberOfBytes;
                while (bytesLeft > 0)
                {

                    numberOfBytes = bytesLeft;
                    // Each poke carries at most 239 bytes. A 500-byte body goes out as 239, 239
                    // and 22 bytes, at base, base+239 and base+478.
                    if (numberOfBytes > 239)
                    {
                        numberOfBytes = 239;
                    }


                    EdlPoke8Request edlPoke8RequestPacket = new EdlPoke8Request();
                    edlPoke8RequestPacket.UserFields.DataLength = (uint)numberOfBytes;

                    edlPoke8RequestPacket.UserFields.Address = address;
                    for (int i = 0; i < numberOfBytes; i++)
                    {
                        // byteIndex advances across chunks, so each poke continues exactly where
                        // the last one stopped in the file.
                        edlPoke8RequestPacket.UserFields.DataList[i] = data[byteIndex++];
                    }
                    bytesLeft -= numberOfBytes;

                    address += (uint)numberOfBytes;

                    Send(edlPoke8RequestPacket);
                    responsePackets = receiver.ReceiveAll(edlPoke8RequestPacket.ExpectedResponseTypes, resetWaitTimeMs);

                    edlStatusResponsePacket = (EdlStatusResponse)PacketHelper.GetPacketTypeFromList(typeof(EdlStatusResponse), responsePackets);
                    CheckStatus(edlStatusResponsePacket);

                    commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                    CheckStatus(commandCompleteForNopBtPacket);
                }


                EdlPatchAttachRequest edlPatchAttachRequest = new EdlPatchAttachRequest();
                Send(edlPatchAttachRequest);
                responsePackets = receiver.ReceiveAll(edlPatchAttachRequest.ExpectedResponseTypes, resetWaitTimeMs);

                edlStatusResponsePacket = (EdlStatusResponse)PacketHelper.GetPacketTypeFromList(typeof(EdlStatusResponse), responsePackets);
                CheckStatus(edlStatusResponsePacket);

                commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                CheckStatus(commandCompleteForNopBtPacket);


                // No response is awaited after the reset. A fixed 500 ms pause gives the device
                // time before it is queried again.
                EdlResetRequest edlResetRequest = new EdlResetRequest();
                Send(edlResetRequest);
                System.Threading.Thread.Sleep(500);

                // The app version query is retried once if it times out. A second timeout, or a
                // failed status on either try, propagates out of the method.
                try
                {
                    EdlGetAppVerRequest edlGetAppVerRequest = new EdlGetAppVerRequest();
                    Send(edlGetAppVerRequest);
                    responsePackets = receiver.ReceiveAll(edlGetAppVerRequest.ExpectedResponseTypes, responseWaitTimeMs);
                    commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                    CheckStatus(commandCompleteForNopBtPacket);
                }
                catch (TimeoutException)
                {
                    logger.NotifyObserver(new LogMessage(LogMessageType.Warning, "Timeout getting app version, retrying"));
                    EdlGetAppVerRequest edlGetAppVerRequest = new EdlGetAppVerRequest();
                    Send(edlGetAppVerRequest);
                    responsePackets = receiver.ReceiveAll(edlGetAppVerRequest.ExpectedResponseTypes, responseWaitTimeMs);
                    commandCompleteForNopBtPacket = (CommandCompleteForNopBt)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForNopBt), responsePackets);
                    CheckStatus(commandCompleteForNopBtPacket);
                }
                logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Finished FM HCI Firmware Patching"));
            }
            finally
            {
                protocolHCI.UseBTProtocolIDBytes = savedUseBtProtocolIDBytes;
                receiver.Shutdown();
            }
        }

        /// <summary>
        /// Sends the spur table to the device in packets of up to 15 entries. Each packet waits for
        /// a command-complete, and the entries are sanity-checked only after all of them were
        /// accepted.
        /// </summary>
        public void LoadSpurTable(string filename)
        {
            SpurTableFileReader spurTableReader = new SpurTableFileReader();
            List<SpurTableEntry> spurTableEntries = spurTableReader.ReadSpurTableEntries(filename);

            bool invalidLines = false;
            bool sentInvalidLines = false;
            LogMessage invalidLogMessage = new LogMessage(LogMessageType.Warning, "Spur table has the following invalid lines:");
            // Lines the reader rejected are gathered into one warning now, but it is logged only
            // once the upload either finishes or fails.
            if (spurTableReader.GetInvalidLineCount() > 0)
            {
                invalidLines = true;
                foreach (SpurTableInvalidLine spurTableInvalidLine in spurTableReader.GetInvalidLines())
                {
                    invalidLogMessage.AppendLine(spurTableInvalidLine.ToString());
                }
            }
            // With no valid entries nothing is sent, an error is logged and the method returns
            // before the receiver is started.
            if (0 == spurTableEntries.Count)
            {
                logger.Enqueue(new LogMessage(LogMessageType.Error, "Spur table file has no valid entries"));
                return;
            }

            {
                ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
                receiver.Startup();

                logger.Enqueue(new LogMessage(LogMessageType.Debug, "Starting Spur Table Load, " + spurTableEntries.Count.ToString() + " Entries"));
                
                try
                {

                    // True only for the first packet. A first packet with 15 or fewer entries is
                    // both START and END; with 40 entries the modes are START (15), CONTINUE (15)
                    // and END (10).
                    bool foundFirstMode = true;
                    int spurTableEntriesLeft = spurTableEntries.Count;
                    int currentSpurEntryIndex = 0;
                    while (spurTableEntriesLeft > 0)
                    {
                        // Construct the packet
                        SetSpurFilteringTable setSpurFilteringTablePacket = new SetSpurFilteringTable();
                        int numberOfSpursToInclude = spurTableEntriesLeft;
                        if (foundFirstMode)
                        {
                            if (spurTableEntriesLeft > 15)
                            {
                                setSpurFilteringTablePacket.UserFields.SetModeAsModeEnum(SetSpurFilteringTable.UserFieldsWrapper.ModeEnum.START);
                                numberOfSpursToInclude = 15;
                            }
                            else
                            {
                                setSpurFilteringTablePacket.UserFields.SetModeAsModeEnum(SetSpurFilteringTable.UserFieldsWrapper.ModeEnum.START_AND_END);
                            }
                            foundFirstMode = false;
                        }
                        else
                        {
                            if (spurTableEntriesLeft > 15)
                            {
                                setSpurFilteringTablePacket.UserFields.SetModeAsModeEnum(SetSpurFilteringTable.UserFieldsWrapper.ModeEnum.CONTINUE);
                                numberOfSpursToInclude = 15;
                            }
                            else
                            {
                                setSpurFilteringTablePacket.UserFields.SetModeAsModeEnum(SetSpurFilteringTable.UserFieldsWrapper.ModeEnum.END);
                            }
                        }
                        // Set before this packet's entries are counted down, so it includes them.
                        // For 40 entries the packets say 40, 25 and 10 to follow.
                        setSpurFilteringTablePacket.UserFields.NumberOfSpurFrequenciesToFollow = (uint)spurTableEntriesLeft;
                        setSpurFilteringTablePacket.UserFields.NumberOfSpurEntries = (uint)numberOfSpursToInclude;
                        // currentSpurEntryIndex and spurTableEntriesLeft move together, so entries
                        // are taken in file order and each is sent exactly once.
                        for (int spurTableEntriesIndex = 0; spurTableEntriesIndex < numberOfSpursToInclude; ++spurTableEntriesIndex)
                        {
                            setSpurFilteringTablePacket.UserFields.SpurEntriesList[spurTableEntriesIndex].SpurFrequency = spurTableEntries[currentSpurEntryIndex].frequency;
                            setSpurFilteringTablePacket.UserFields.SpurEntriesList[spurTableEntriesIndex].NumberOfSpursToTrack = spurTableEntries[currentSpurEntryIndex].spursToTrack;
                            setSpurFilteringTablePacket.UserFields.SpurEntriesList[spurTableEntriesIndex].Spur0Entry = spurTableEntries[currentSpurEntryIndex].spur0;
                            setSpurFilteringTablePacket.UserFields.SpurEntriesList[spurTableEntriesIndex].Spur1Entry = spurTableEntries[currentSpurEntryIndex].spur1;
                            setSpurFilteringTablePacket.UserFields.SpurEntriesList[spurTableEntriesIndex].Spur2Entry = spurTableEntries[currentSpurEntryIndex].spur2;
                            currentSpurEntryIndex++;
                            spurTableEntriesLeft--;
                        }

                        // Send it
                        Send(setSpurFilteringTablePacket);

                        // Get the response
                        List<PacketBase> responsePackets = receiver.ReceiveAll(setSpurFilteringTablePacket.ExpectedResponseTypes, responseWaitTimeMs);
                        CommandCompleteForSetSpurFilteringTable commandCompleteForSetSpurFilteringTable = (CommandCompleteForSetSpurFilteringTable)PacketHelper.GetPacketTypeFromList(typeof(CommandCompleteForSetSpurFilteringTable), responsePackets);
                        // A non-success status throws, which skips the remaining packets; the
                        // finally block still logs the invalid lines.
                        CheckStatus(commandCompleteForSetSpurFilteringTable);
                    }
                    // SanityCheckSpurTableEntries does it's own logging, so only log the invalid lines if it hasn't been done already
                    if (invalidLines)
                    {
                        logger.Enqueue(invalidLogMessage);
                        sentInvalidLines = true;
                    }
                    // Runs after the upload, so its warnings never stop or change what was sent.
                    SanityCheckSpurTableEntries(spurTableEntries);
                    logger.Enqueue(new LogMessage(LogMessageType.Debug, "Finished Spur Table Load"));
                }
                finally
                {
                    if (invalidLines && !sentInvalidLines)
                    {
                        logger.Enqueue(invalidLogMessage);
                        sentInvalidLines = true;
                    }
                    receiver.Shutdown();
                }
            }
    
        }

        /// <summary>
        /// Only warns, never throws. It checks each entry for a frequency outside 65000–108000 kHz,
        /// a repeated frequency and spur values that disagree with spursToTrack.
        /// </summary>
        private void SanityCheckSpurTableEntries(List<SpurTableEntry> spurTableEntries)
        {
            List<uint> listOfFrequencies = new List<uint>();

            foreach (SpurTableEntry spurTableEntry in spurTableEntries)
            {
                if (spurTableEntry.frequency < 65000)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz seems too low in frequency", spurTableEntry.frequency)));
                }
                if (spurTableEntry.frequency > 108000)
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz seems too high in frequency", spurTableEntry.frequency)));
                }

                // The first time a frequency appears it is recorded. Every later entry with the
                // same frequency produces its own duplicate warning.
                if (listOfFrequencies.Contains(spurTableEntry.frequency))
                {
                    logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Duplicate entry with frequency of {0}kHz", spurTableEntry.frequency)));
                }
                else
                {
                    listOfFrequencies.Add(spurTableEntry.frequency);
                }

                // With spursToTrack n (0, 1 or 2), the first n spur values should be non-zero and
                // the rest zero. Other spursToTrack values are not checked.
                if (spurTableEntry.spursToTrack == 0)
                {
                    if (spurTableEntry.spur0 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero first spur, but spurs to track = 0", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur1 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero second spur, but spurs to track = 0", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur2 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero third spur, but spurs to track = 0", spurTableEntry.frequency)));
                    }
                }
                if (spurTableEntry.spursToTrack == 1)
                {
                    if (spurTableEntry.spur0 == 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has zero first spur, but spurs to track = 1", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur1 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero second spur, but spurs to track = 1", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur2 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero third spur, but spurs to track = 1", spurTableEntry.frequency)));
                    }
                }
                if (spurTableEntry.spursToTrack == 2)
                {
                    if (spurTableEntry.spur0 == 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has zero first spur, but spurs to track = 2", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur1 == 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has zero second spur, but spurs to track = 2", spurTableEntry.frequency)));
                    }
                    if (spurTableEntry.spur2 != 0)
                    {
                        logger.Enqueue(new LogMessage(LogMessageType.Warning, String.Format("Entry with frequency of {0}kHz has non-zero third spur, but spurs to track = 2", spurTableEntry.frequency)));
                    }
                }
            }
        }
        /// <summary>
        /// Writes Data at Address with one PokeWord command and waits up to resetWaitTimeMs for the
        /// command-complete response. A non-success status throws.
        /// </summary>
        public void SendPokeWord(int Address, byte[] Data)
        {
            //Reverse the data for correct endianness 
            Array.Reverse(Data);
            // Construct the packet
            SELSATRO.CYNENIA.FMHCI.Packets.PokeWord PW = new SELSATRO.CYNENIA.FMHCI.Packets.PokeWord();
            //Assign Address as 32-bit integer
            PW.UserFields.Address = (uint) Address;
            //Assign data length as length of data in bytes
            PW.UserFields.DataLength = (uint) Data.Length;
            //Store data into packet
            for (int a = 0; a < Data.Length; a++)
            {
                // Bytes are copied after the reverse, so the packet carries them in reversed
                // order.
                PW.UserFields.DataList[a] = Data[a];
            }

            logger.NotifyObserver(new LogMessage(LogMessageType.Debug, "Starting PokeWord"));

            // The receiver is started after the packet is built but before it is sent, and it is
            // shut down in finally.
            ModeAgnosticDataReceiver receiver = new ModeAgnosticDataReceiver(this);
            receiver.Startup();

            try
            {
                //Send the packet
                Send(PW);
                //Variable to store packet response
                List<PacketBase> responsePackets = null;
                SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForPokeByte commandCompleteForPokeByte = null;

                //Receive the response
                responsePackets = receiver.ReceiveAll(PW.ExpectedResponseTypes, resetWaitTimeMs);
                //Verify response
                commandCompleteForPokeByte = (SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForPokeByte)PacketHelper.GetPacketTypeFromList(typeof(SELSATRO.CYNENIA.FMHCI.Packets.CommandCompleteForPokeByte), responsePackets);
                // The response is picked out by its type as CommandCompleteForPokeByte, and its
                // Status field decides success.
                CheckStatus(commandCompleteForPokeByte);
            }
            finally
            {
                receiver.Shutdown();
            }
        }
        
        // Checks a HCI event to see if the error code indicates an error, and throws an exception if it does
        private void CheckStatus(PacketBase packet)
        {
            foreach (PacketFieldInfo packetFieldInfo in packet.Info.FieldInfoList)
            {
                if (packetFieldInfo.ParameterName == "Status")
                {
                    ErrorCodeEnum errorCode = ErrorCodeInfo.ValueToErrorCode(Convert.ToUInt32(packetFieldInfo.Value, 16));
                    if (ErrorCodeEnum.Success != errorCode)
                    {
                        throw new Exception("Status field indicates error: " + errorCode.ToString());
                    }

                    return;
                }
            }

            throw new Exception("Packet type doesn't have a status field: " + packet.GetType().ToString());
        }

    }
}
