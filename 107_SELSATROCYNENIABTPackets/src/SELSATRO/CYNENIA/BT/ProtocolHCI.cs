/*
 * Frames Bluetooth HCI traffic in both directions. Outgoing packets get an HCI UART
 * packet-indicator byte and, optionally, mode-switch notifications before they go to
 * sendDataNotifier. Incoming bytes pass through a byte-at-a-time state machine that rebuilds
 * complete packets. NotifyObserver picks ReceiveWithProtocolIDCheck or
 * ReceiveWithoutProtocolIDCheck; both rely on DeterminePacketTypeAndSetReceiveState for header
 * sizes and on HandleCompletePacket for delivery to structured ACL, SCO or ISO observers, to the
 * general receive notifier, and, depending on type and settings, to the post-processing notifier.
 * ACL packets on the enhanced-log handle are split into single log records, each rebuilt with its
 * own header. Parser position lives in fields between calls, so the byte chunks of one stream must
 * arrive in order through the same instance.
 */
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT
{
    public class ProtocolHCI : ProtocolCommon
    {
        /// <summary>
        /// Zero, the data-header logId value that SplitAndParseEnhancedLogPackets treats as a block
        /// of SLC entries.
        /// </summary>
        const int SLC_PKT_ID = 0;
        const int LLM_CM_SM_PKT_ID = 513;
        /// <summary>
        /// Used in two ways. It is the bit shift that places the third byte of 32-bit little-endian
        /// fields (bits 16 to 23). It is also the byte count added to a record's data length to
        /// form its outer length, which equals the 21-byte header minus the 5 bytes of protocol
        /// byte, enhLogId and payloadLength.
        /// </summary>
        private const int OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN = 16;
        /// <summary>
        /// HandleCompletePacket recognises this handle by its header bytes: low byte 0xDC and a low
        /// nibble of 0xE in the second byte, whose upper nibble holds the ACL flag bits.
        /// </summary>
        internal const int ENHLOG_ID = 0x0EDC;
        /// <summary>
        /// Smallest buffer SplitAndParseEnhancedLogPackets accepts: 1 protocol byte, 10 bytes of
        /// outer header and 10 bytes of data header, the same layout EnhLoggingWriteSendPacket
        /// writes back.
        /// </summary>
        const int ENHLOG_TOTAL_HEADERLEN_BEFORESPLIT = 21;
        /// <summary>
        /// ORed into the Flags of each completed ISO, SCO and ACL object before it is handed to its
        /// structured observer.
        /// </summary>
        private const uint TRANSMISSION_DATA_FLAG = 4;

        /// <summary>
        /// When true, every rebuilt enhanced-log record goes to the receive notifier, bypassing the
        /// AllowedEnhancedLogIds filter.
        /// </summary>
        public bool DisplayEnhLogGUI
        {
            get { return displayAllEnhLog; }
            set { displayAllEnhLog = value; }
        }
        /// <summary>
        /// Returns the live dictionary, so callers add or change entries in place. A record is
        /// forwarded when its data-header logId maps to true, and a missing key counts as false.
        /// </summary>
        public Dictionary<uint, bool> AllowedEnhancedLogIds
        {
            get { return allowedEnhancedLogIds; }
        }
        /// <summary>
        /// True between packets, and also, when indicator bytes are off, while the identifier bytes
        /// of the next packet are still being collected.
        /// </summary>
        public override bool ReceiveStateIsNewPacket
        {
            get { return receiveState == ReceiveState.NEW_PACKET; }
        }
        private bool displayAllEnhLog;
        private Dictionary<uint, bool> allowedEnhancedLogIds = new Dictionary<uint, bool>();

        /// <summary>
        /// Only FULL is tested in this class. It lets ACL and ISO raw bytes be logged and sends
        /// completed ACL bytes to the post-processing notifier; SUMMARY and NONE both suppress raw
        /// logging here.
        /// </summary>
        public enum AclLogMode
        {
            /// <summary>
            /// Acl packets will show parsed up packets.
            /// </summary>
            FULL,
            /// <summary>
            /// Acl packets will only show acl header up until and including the top-level data length field
            /// </summary>
            SUMMARY,
            /// <summary>
            /// Acl packets will show nothing
            /// </summary>
            NONE
        }

        public enum SleepModeState
        {
            /// <summary>
            /// Protocol bytes will not indicate anything related to sleep mode
            /// </summary>
            NONE,
            /// <summary>
            /// The chip will no longer acknowledge all packets, and will only wake up in response to handshake sequences
            /// </summary>
            IN_BAND_NORMAL_HANDLING,
            /// <summary>
            /// The chip will acknowledge all packets from the host, but won't send and neighbors will keep their sessions open
            /// </summary>
            IN_BAND_ALWAYS_AWAKE
        }

        /// <summary>
        /// States of the receive parser. Each incoming byte is handled according to the current
        /// state and may move it forward, and every completed packet returns the parser to
        /// NEW_PACKET.
        /// </summary>
        enum ReceiveState
        {
            NEW_PACKET,
            GETTING_PACKET_IDENTIFIER,
            GETTING_PAYLOAD_LENGTH,
            GETTING_PAYLOAD,
        }

        /// <summary>
        /// Persists across NotifyObserver calls, so a packet split over several chunks resumes
        /// where the previous chunk stopped.
        /// </summary>
        private ReceiveState receiveState;
        /// <summary>
        /// Header and payload bytes of the packet being parsed, without the indicator byte. For ACL
        /// or SCO with a structured observer, the payload goes to that object's DataList instead,
        /// leaving only the header here.
        /// </summary>
        private List<byte> currentPacketReceived = new List<byte>();
        /// <summary>
        /// Every byte of the current packet as it arrived, indicator included, plus bytes that
        /// failed to start a packet. This is what goes to the post-processing notifier and to the
        /// enhanced-log splitter.
        /// </summary>
        private List<byte> incomingDataToSendAfterPostProcessing = new List<byte>();
        /// <summary>
        /// Fixed-capacity slot arrays: two slots per incoming list and three per outgoing list.
        /// Null entries are free slots and are skipped when notifying.
        /// </summary>
        private IObserver<IncomingPacketData>[] incomingAclDataObservers = new IObserver<IncomingPacketData>[2];
        private IObserver<OutgoingPacketData>[] outgoingAclDataObservers = new IObserver<OutgoingPacketData>[3];
        private IObserver<IncomingPacketData>[] incomingScoDataObservers = new IObserver<IncomingPacketData>[2];
        private IObserver<OutgoingPacketData>[] outgoingScoDataObservers = new IObserver<OutgoingPacketData>[3];
        private IObserver<IncomingPacketData>[] incomingIsoDataObservers = new IObserver<IncomingPacketData>[2];
        private IObserver<OutgoingPacketData>[] outgoingIsoDataObservers = new IObserver<OutgoingPacketData>[3];

        /// <summary>
        /// When true, each outgoing packet gets an indicator byte and incoming packet types come
        /// from the first byte of each packet. When false, incoming types come only from receive
        /// mode-switch notifications.
        /// </summary>
        private bool useUARTProtocolID = true;
        /// <summary>
        /// Gates SendModeSwitchNotification; it is off by default.
        /// </summary>
        private bool enableSendModeSwitchNotifications;
        private AclLogMode aclMode = AclLogMode.SUMMARY;

        /// <summary>
        /// Type of the packet being parsed. It is set from the indicator byte or a mode-switch
        /// notification, and replaced with EnhancedLog while an enhanced-log packet is being
        /// delivered.
        /// </summary>
        private BTPacketDataType currentPacketTypeReceived;
        /// <summary>
        /// Byte counts set by DeterminePacketTypeAndSetReceiveState: the identifier bytes (handle,
        /// opcode or event code) and the full header including the length field.
        /// </summary>
        private int gotPacketIdentifierLength;
        /// <summary>
        /// Payload byte count read from the header's length field, either one byte or two
        /// little-endian bytes.
        /// </summary>
        private int payloadLength;
        private int gotFullHeaderLength;

        /// <summary>
        /// Filled only while aclDataPacketObserver is set. It is created when an ACL packet starts
        /// and handed to that observer when the packet completes.
        /// </summary>
        private AclData currentAclDataReceived;
        private IObserver<AclData> aclDataPacketObserver;

        private SynchronousData currentScoDataReceived;
        private IObserver<SynchronousData> scoDataPacketObserver;

        private IsoData currentIsoDataReceived;
        private IObserver<IsoData> isoDataPacketObserver;

        /// <summary>
        /// Field initializers leave indicator bytes on and ACL logging at SUMMARY; receiveState
        /// starts at NEW_PACKET, the enum's first member.
        /// </summary>
        public ProtocolHCI()
        {
            
        }

        public AclLogMode AclMode
        {
            get { return aclMode; }
            set { aclMode = value; }
        }

        public bool UseUARTProtocolID
        {
            get { return useUARTProtocolID; }
            set { useUARTProtocolID = value; }
        }

        public bool EnableSendModeSwitchNotifications
        {
            get { return enableSendModeSwitchNotifications; }
            set { enableSendModeSwitchNotifications = value; }
        }

        /// <summary>
        /// Drops any partial packet without flushing it to post-processing, sets the type to Raw,
        /// and sets the last announced send mode to zero so the next send is compared against that
        /// value. Header lengths and structured containers keep their old values until the next
        /// packet type is chosen.
        /// </summary>
        public void Reset()
        {
            ClearCurrentPacket(false);
            currentPacketTypeReceived = BTPacketDataType.Raw;
            lastOutgoingModeSwitchNotification = 0;
            receiveState = ReceiveState.NEW_PACKET;
        }

        /// <summary>
        /// The indicator byte is added before the lock is taken. Under the sendDataNotifier lock,
        /// the mode switch, wake, send and optional sleep then run as one unit, so concurrent
        /// senders cannot interleave them. Observers receive the prefixed copy, while the
        /// mode-switch check and the sleep decision read the original packet's type.
        /// </summary>
        public override void Send(OutgoingPacketData packetData)
        {
            LogDebugLine("Got data to send out: " + Conversions.ByteArrayToHexString(packetData.bytes));

            OutgoingPacketData protocolIDByteAddedpacketData = AddUARTProtocolIDByte(packetData);

            lock (sendDataNotifier)
            {
                SendModeSwitchNotification(packetData);
                // When an indicator byte was added, the argument is a plain OutgoingPacketData,
                // which the one-argument overload leaves as constructed. Only BT-typed packets
                // that passed through unchanged get their flag set here.
                SetSendRawDataFlag(protocolIDByteAddedpacketData);

                WakeUpDeviceIfNeeded();

                sendDataNotifier.NotifyObservers(protocolIDByteAddedpacketData);

                try
                {
                    // Only commands and raw bytes may lead to sleep; data packets leave the device
                    // as it is. A non-BT packet makes the cast throw InvalidCastException, which
                    // the empty catch absorbs, so such packets skip the sleep step.
                    if (((BTOutgoingPacketData)packetData).btPacketType == BTPacketDataType.Command || ((BTOutgoingPacketData)packetData).btPacketType == BTPacketDataType.Raw)
                        PutDeviceToSleepIfNeeded();
                }
                catch (System.Exception)
                {
                }
            } // end lock
        }

        /// <summary>
        /// Returns a new array with one leading byte chosen by packet type, using the HCI UART
        /// indicators; for example, a command {0x03, 0x0C, 0x00} becomes {0x01, 0x03, 0x0C, 0x00}.
        /// Raw packets, non-BT packets and the indicator-off setting get the same object back, and
        /// an unlisted type throws.
        /// </summary>
        private OutgoingPacketData AddUARTProtocolIDByte(OutgoingPacketData packetData)
        {

            byte protocolIDByte = 0;

            if (!useUARTProtocolID)
                return packetData;
            if (!(packetData is BTOutgoingPacketData))
            {
                // A non-BT packet carries no btPacketType, so no indicator is added here; it
                // passes on as is, and a post-processing notice records the case.
                IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Got non-BTOutgoingPacketData, protocol byte may or may not be added based on implementation");
                receiveDataNotifier.NotifyObservers(notice);
                return packetData;
            }

            BTOutgoingPacketData btPacketData = (BTOutgoingPacketData)packetData;

            if (btPacketData.btPacketType == BTPacketDataType.Raw)
                return packetData;
            if (btPacketData.btPacketType == BTPacketDataType.Command)
                protocolIDByte = 0x01;
            else if (btPacketData.btPacketType == BTPacketDataType.AclDataPacket)
                protocolIDByte = 0x02;
            else if (btPacketData.btPacketType == BTPacketDataType.SynchronousDataPacket)
                protocolIDByte = 0x03;
            else if (btPacketData.btPacketType == BTPacketDataType.Event)
                protocolIDByte = 0x04;
            else if (btPacketData.btPacketType == BTPacketDataType.IsoDataPacket)
                protocolIDByte = 0x05;
            else
                throw new System.Exception("Unsupported BT packet type: " + btPacketData.btPacketType);

            List<byte> bytes = new List<byte>();
            bytes.Add(protocolIDByte);
            bytes.AddRange(packetData.bytes);

            // The result is a plain OutgoingPacketData, so code after this can no longer read a
            // btPacketType from it.
            return new OutgoingPacketData(bytes.ToArray(), false);
        }

        /// <summary>
        /// Last send mode announced. SendModeSwitchNotification skips the announcement when the new
        /// mode equals it, so a run of commands produces one notification rather than one per
        /// command.
        /// </summary>
        private PacketDataNotification lastOutgoingModeSwitchNotification;
        /// <summary>
        /// Check to see what mode switch notification is to be sent to the chip.
        /// Unlike UART, on the HCI UART, the host must notify the chip that it is going to send the data. If mode switch notifications are enabled, this can be used handle that.
        /// </summary>
        /// <param name="packetData">Data being sent out to the chip</param>
        private void SendModeSwitchNotification(OutgoingPacketData packetData)
        {
            if (!enableSendModeSwitchNotifications)
                return;

            if (!(packetData is BTOutgoingPacketData))
            {
                IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Got non-BTOutgoingPacketData, not performing mode switch notification check");
                receiveDataNotifier.NotifyObservers(notice);
                return;
            }

            BTOutgoingPacketData btPacketData = (BTOutgoingPacketData)packetData;
            PacketDataNotification modeSwitchNotification = 0;
            // Raw bytes count as commands for mode purposes. SCO packets take a separate path
            // below, and any other type, Event and ISO included, throws while the caller's lock is
            // held.
            if (btPacketData.btPacketType == BTPacketDataType.Raw)
                modeSwitchNotification = PacketDataNotification.HCISwitchSendModeToCommand;
            else if (btPacketData.btPacketType == BTPacketDataType.Command)
                modeSwitchNotification = PacketDataNotification.HCISwitchSendModeToCommand;
            else if (btPacketData.btPacketType == BTPacketDataType.AclDataPacket)
                modeSwitchNotification = PacketDataNotification.HCISwitchSendModeToAclData;
            else if (btPacketData.btPacketType == BTPacketDataType.SynchronousDataPacket)
            {
                modeSwitchNotification = PacketDataNotification.HCISwitchSendModeToScoData;
                // SCO packets go to the outgoing SCO observers with their BT type and without an
                // indicator byte. The method then returns before the dedupe check, so no
                // mode-switch notification is sent and the last announced mode stays unchanged.
                lock (outgoingScoDataObservers)
                {
                    foreach (IObserver<OutgoingPacketData> observer in outgoingScoDataObservers.Where(o => o != null))
                    {
                        observer.NotifyObserver(btPacketData);
                    }
                }
                return;
            }
            else
                throw new System.Exception("Unsupported BT packet type: " + btPacketData.btPacketType);
            // Example: sending command, command, then ACL yields two notifications, the second
            // when the mode changes to ACL data.
            if (lastOutgoingModeSwitchNotification == modeSwitchNotification)
                return;

            lastOutgoingModeSwitchNotification = modeSwitchNotification;

            // Notify HCI UART mode switch notification
            OutgoingPacketData switchNotification = new OutgoingPacketData(PacketDataType.ModeSwitchNotification, (byte)modeSwitchNotification);
            // Goes through the same notifier ahead of the packet itself, because Send calls this
            // before notifying with the data.
            sendDataNotifier.NotifyObservers(switchNotification);
        }

        /// <summary>
        /// Sends an isochronous data packet to the device.
        /// </summary>
        /// <param name="isoData">Isochronous data</param>
        public void Send(IsoData isoData)
        {
            // Builds indicator 0x05 plus the serialized ISO packet and hands it only to the
            // outgoing ISO observers. Unlike Send(OutgoingPacketData), it skips sendDataNotifier,
            // mode switching and wake or sleep handling.
            List<byte> btReceivedPacketList = new List<byte>();
            if (useUARTProtocolID)
                btReceivedPacketList.Add(0x05);
            btReceivedPacketList.AddRange(isoData.ToByteArray().ToArray());
            byte[] btReceivedPacket = btReceivedPacketList.ToArray();

            BTOutgoingPacketData isoPacket = new BTOutgoingPacketData(btReceivedPacket);
            isoPacket.btPacketType = BTPacketDataType.IsoDataPacket;

            // Taking the sendDataNotifier lock first keeps ISO sends from interleaving with
            // Send(OutgoingPacketData), which holds the same lock. The array lock then keeps
            // registration changes out during the loop.
            lock (sendDataNotifier)
            {
                lock (outgoingIsoDataObservers)
                {
                    foreach (IObserver<OutgoingPacketData> observer in outgoingIsoDataObservers.Where(o => o != null))
                    {
                        observer.NotifyObserver(isoPacket);
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for data from the transport. Mode-switch notifications and non-HCI data are
        /// handled whole here; HCI bytes go to one of the two parsers, depending on
        /// useUARTProtocolID.
        /// </summary>
        public override void NotifyObserver(IncomingPacketData packetData)
        {
            LogDebugLine("Got incoming packet data: " + Conversions.ByteArrayToHexString(packetData.bytes) + " receiveState: " + receiveState);

            if (packetData.type == PacketDataType.ModeSwitchNotification)
            {
                // Accomodating the 0x1A 0XFC receive mode change command
                if (packetData.bytes[0] == (byte)PacketDataNotification.HCISwitchReceiveModeToEvent)
                    currentPacketTypeReceived = BTPacketDataType.Event;
                else if (packetData.bytes[0] == (byte)PacketDataNotification.HCISwitchReceiveModeToAclData)
                {
                    // A fresh AclData is created only when an observer will consume it; the
                    // payload loop checks the same observer before touching it.
                    currentPacketTypeReceived = BTPacketDataType.AclDataPacket;
                    if (aclDataPacketObserver != null)
                        currentAclDataReceived = new AclData();
                }
                else if (packetData.bytes[0] == (byte) PacketDataNotification.HCISwitchReceiveModeToScoData)
                {
                    currentPacketTypeReceived = BTPacketDataType.SynchronousDataPacket;
                    if (scoDataPacketObserver != null)
                        currentScoDataReceived = new SynchronousData();
                }
                else
                {
                    // Any other notification byte is not a receive-mode change and is forwarded to
                    // the receive notifier unchanged.
                    SetSendRawDataFlag(packetData);
                    receiveDataNotifier.NotifyObservers(packetData);
                    return;
                }
                // Indicator bytes already identify each packet, so a receive-mode switch in this
                // configuration is reported as unexpected, though it still takes effect.
                if (useUARTProtocolID)
                {
                    IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Got switch receive mode notification when configured to use UART protocol ID byte");
                    receiveDataNotifier.NotifyObservers(notice);
                }

                // Anything half-received under the old mode is flushed to post-processing and
                // discarded before the new mode sets the header sizes.
                ClearCurrentPacket(true);

                // With indicator bytes on, this puts the parser straight into
                // GETTING_PACKET_IDENTIFIER; otherwise it goes into NEW_PACKET to await the
                // identifier bytes.
                DeterminePacketTypeAndSetReceiveState();

                return;
            }
            else if (packetData.type != PacketDataType.HCI)
            {
                receiveDataNotifier.NotifyObservers(packetData); // Non-HCI data (postprocessing or preprocessing).
                return;
            }

            if (useUARTProtocolID)
            {
                ReceiveWithProtocolIDCheck(packetData);
            }
            else
            {
                ReceiveWithoutProtocolIDCheck(packetData);
            }
        }

        /// <summary>
        /// Walks the chunk one byte at a time. The first byte of a packet selects its type, the
        /// next bytes fill the identifier, then the length field, then the payload, and a packet
        /// may span several calls. Example: for 0x04 0x0E 0x04 0x01 0x03 0x0C 0x00, the first byte
        /// 0x04 picks Event, 0x0E is the single identifier byte, the next 0x04 is the one-byte
        /// length, and four payload bytes complete it.
        /// </summary>
        private void ReceiveWithProtocolIDCheck(IncomingPacketData packetData)
        {
            int i = 0;
            // A while loop rather than a for loop, so the sleep-byte handler can move i itself
            // through the ref argument.
            while (i < packetData.bytes.Length)
            {
                if (receiveState == ReceiveState.NEW_PACKET)
                {
                    // When this returns true, the i++ at the bottom is skipped, so progress relies
                    // on that call having advanced i. Those bytes are added to neither packet
                    // buffer.
                    if (ProcessSleepProtocolBytes(packetData, ref i))
                        continue;

                    // The indicator goes only to the post-processing copy. currentPacketReceived
                    // starts with the byte after it, which is why the header offsets below count
                    // from zero.
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    // This block of if's is to determine the packet type
                    if (packetData.bytes[i] == 0x05)
                    {
                        currentPacketTypeReceived = BTPacketDataType.IsoDataPacket;
                        // Sets the header sizes for ISO and moves the parser to
                        // GETTING_PACKET_IDENTIFIER.
                        DeterminePacketTypeAndSetReceiveState();
                        if (isoDataPacketObserver != null)
                            currentIsoDataReceived = new IsoData();
                    }
                    else if (packetData.bytes[i] == 0x04)
                    {
                        currentPacketTypeReceived = BTPacketDataType.Event;
                        DeterminePacketTypeAndSetReceiveState();
                    }
                    else if (packetData.bytes[i] == 0x03)
                    {
                        currentPacketTypeReceived = BTPacketDataType.SynchronousDataPacket;
                        DeterminePacketTypeAndSetReceiveState();
                        if (scoDataPacketObserver != null)
                            currentScoDataReceived = new SynchronousData();
                    }
                    else if (packetData.bytes[i] == 0x02)
                    {
                        currentPacketTypeReceived = BTPacketDataType.AclDataPacket;
                        DeterminePacketTypeAndSetReceiveState();
                        if (aclDataPacketObserver != null)
                            currentAclDataReceived = new AclData();
                    }
                    else if (packetData.bytes[i] == 0x01) // Command request going out, if in use UART protocol
                    {
                        // Commands parse with a two-byte opcode and a one-byte length.
                        currentPacketTypeReceived = BTPacketDataType.Command;
                        DeterminePacketTypeAndSetReceiveState();
                    }
                    else
                    {
                        // The unknown byte is reported, flushed to post-processing and dropped.
                        // The state stays NEW_PACKET, so the next byte is tried as an indicator
                        // and the parser resynchronizes byte by byte.
                        IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Unexpected protocol ID byte: 0x" + packetData.bytes[i].ToString("X2"));
                        receiveDataNotifier.NotifyObservers(notice);
                        LogDebugLine("ReceiveWithProtocolIDCheck: unexpected [" + i + "] " + Conversions.ByteArrayToHexString(packetData.bytes));
                        ClearCurrentPacket(true);
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PACKET_IDENTIFIER)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    // Once the identifier is complete, a structured ACL or SCO object takes its
                    // handle and flags before the length bytes arrive.
                    if (currentPacketReceived.Count == gotPacketIdentifierLength)
                    {
                        if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null)
                        {
                            // Handle and Flags receive the two raw header bytes as they are; the
                            // flag bits are not masked out of the handle.
                            currentAclDataReceived._UserFields.Handle = currentPacketReceived[0];
                            currentAclDataReceived._UserFields.Flags = currentPacketReceived[1];
                        }
                        else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket && scoDataPacketObserver != null)
                        {
                            currentScoDataReceived._UserFields.Handle = currentPacketReceived[0];
                            currentScoDataReceived._UserFields.Flags = currentPacketReceived[1];
                        }
                        receiveState = ReceiveState.GETTING_PAYLOAD_LENGTH;
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD_LENGTH)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    if (currentPacketReceived.Count == gotFullHeaderLength)
                    {
                        // ACL and ISO use a two-byte little-endian length; for example, header
                        // bytes 0x0B 0x20 0x1B 0x00 give 0x1B + 0x00 * 256 = 27 payload bytes. For
                        // events, SCO and commands, the length is the last header byte alone.
                        if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket || currentPacketTypeReceived == BTPacketDataType.IsoDataPacket)
                        {
                            payloadLength = currentPacketReceived[gotFullHeaderLength - 2];
                            payloadLength += currentPacketReceived[gotFullHeaderLength - 1] * 256;
                        }
                        else
                        {
                            payloadLength = currentPacketReceived[gotFullHeaderLength - 1];
                        }
                        receiveState = ReceiveState.GETTING_PAYLOAD;
                        // A zero-length packet has no payload byte to trigger completion, so it is
                        // finished here as soon as the header is in.
                        if (payloadLength == 0)
                        {
                            HandleCompletePacket();
                            receiveState = ReceiveState.NEW_PACKET;

                        }  
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD)
                {
                    bool gotPayload;
                    // For ACL or SCO with a structured observer, the payload goes into that
                    // object's DataList and is counted there. Every other case appends to
                    // currentPacketReceived and completes when it holds header plus payload.
                    if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null)
                    {
                        currentAclDataReceived._UserFields.DataList.Add(packetData.bytes[i]);
                        gotPayload = currentAclDataReceived._UserFields.DataList.Count == payloadLength;
                    }
                    else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket && scoDataPacketObserver != null)
                    {
                        currentScoDataReceived._UserFields.DataList.Add(packetData.bytes[i]);
                        gotPayload = currentScoDataReceived._UserFields.DataList.Count == payloadLength;
                    }
                    else if (currentPacketTypeReceived == BTPacketDataType.IsoDataPacket && isoDataPacketObserver != null)
                    {
                        // ISO bytes stay in currentPacketReceived even with an observer, because
                        // HandleCompletePacket parses the whole header and payload into IsoData.
                        currentPacketReceived.Add(packetData.bytes[i]);
                        gotPayload = currentPacketReceived.Count == gotFullHeaderLength + payloadLength;
                    }
                    else
                    {
                        currentPacketReceived.Add(packetData.bytes[i]);
                        gotPayload = currentPacketReceived.Count == gotFullHeaderLength + payloadLength;
                    }
                    // The post-processing copy gets every payload byte, whichever buffer took it.
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    if (gotPayload)
                    {
                        HandleCompletePacket();
                        receiveState = ReceiveState.NEW_PACKET;
                    }
                }
                else
                    throw new System.Exception("Unsupported receive state: " + receiveState);
                // Reached for every byte except those consumed by the sleep handler, which
                // continue past it.
                i++;
            }
        }

        /// <summary>
        /// The same state machine without indicator bytes. The type comes only from the last
        /// receive mode-switch notification and stays in force for each following packet.
        /// NEW_PACKET also collects the identifier bytes here, since
        /// DeterminePacketTypeAndSetReceiveState never selects GETTING_PACKET_IDENTIFIER in this
        /// mode.
        /// </summary>
        private void ReceiveWithoutProtocolIDCheck(IncomingPacketData packetData)
        {
            for (int i = 0; i < packetData.bytes.Length; i++)
            {
                if (receiveState == ReceiveState.NEW_PACKET)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    if (currentPacketReceived.Count == gotPacketIdentifierLength)
                    {
                        if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null)
                        {
                            // The structured container is created afresh for each packet here,
                            // since without indicator bytes there is no per-packet type byte to
                            // create it at.
                            currentAclDataReceived = new AclData();
                            currentAclDataReceived._UserFields.Handle = currentPacketReceived[0];
                            currentAclDataReceived._UserFields.Flags = currentPacketReceived[1];
                        }
                        else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket && scoDataPacketObserver != null)
                        {
                            currentScoDataReceived = new SynchronousData();
                            currentScoDataReceived._UserFields.Handle = currentPacketReceived[0];
                            currentScoDataReceived._UserFields.Flags = currentPacketReceived[1];
                        }
                        receiveState = ReceiveState.GETTING_PAYLOAD_LENGTH;
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD_LENGTH)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    if (currentPacketReceived.Count == gotFullHeaderLength)
                    {
                        // Only ACL reads a two-byte length in this path; every other type uses the
                        // last header byte alone.
                        if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket)
                        {
                            payloadLength = currentPacketReceived[gotFullHeaderLength - 2];
                            payloadLength += currentPacketReceived[gotFullHeaderLength - 1] * 256;
                        }
                        else
                        {
                            payloadLength = currentPacketReceived[gotFullHeaderLength - 1];
                        }
                        receiveState = ReceiveState.GETTING_PAYLOAD;
                        if (payloadLength == 0)
                        {
                            HandleCompletePacket();
                            receiveState = ReceiveState.NEW_PACKET;
                        }
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD)
                {
                    // Here the post-processing copy is appended before the buffer is chosen; the
                    // effect matches the indicator path.
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);
                    bool gotPayload;
                    if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null)
                    {
                        currentAclDataReceived._UserFields.DataList.Add(packetData.bytes[i]);
                        gotPayload = currentAclDataReceived._UserFields.DataList.Count == payloadLength;
                    }
                    else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket && scoDataPacketObserver != null)
                    {
                        currentScoDataReceived._UserFields.DataList.Add(packetData.bytes[i]);
                        gotPayload = currentScoDataReceived._UserFields.DataList.Count == payloadLength;
                    }
                    else
                    {
                        currentPacketReceived.Add(packetData.bytes[i]);
                        gotPayload = currentPacketReceived.Count == (gotFullHeaderLength + payloadLength);
                    }
                    if (gotPayload != false)
                    {
                        HandleCompletePacket();
                        receiveState = ReceiveState.NEW_PACKET;
                    }
                }
                else
                    throw new System.Exception("Unsupported receive state: " + receiveState);
            }
        }

        /// <summary>
        /// Determines information regarding the packet being processed
        /// </summary>
        private void DeterminePacketTypeAndSetReceiveState()
        {
            // With indicator bytes, the indicator has already been consumed, so the next byte is
            // an identifier byte. Without them, the identifier bytes are gathered in NEW_PACKET.
            if (useUARTProtocolID)
                receiveState = ReceiveState.GETTING_PACKET_IDENTIFIER;
            else
                receiveState = ReceiveState.NEW_PACKET;

            // Sizes follow the HCI packet layouts. An event has a one-byte code and a one-byte
            // length. SCO and commands have a two-byte handle or opcode and a one-byte length. ACL
            // and ISO have a two-byte handle and a two-byte length.
            if (currentPacketTypeReceived == BTPacketDataType.Event)
            {
                gotPacketIdentifierLength = 1;
                gotFullHeaderLength = 2;
            }
            else if (currentPacketTypeReceived == BTPacketDataType.IsoDataPacket)
            {
                gotPacketIdentifierLength = 2;
                gotFullHeaderLength = 4;
            }
            else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket)
            {
                gotPacketIdentifierLength = 2;
                gotFullHeaderLength = 3;
            }
            else if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket)
            {
                gotPacketIdentifierLength = 2;
                gotFullHeaderLength = 4;
            }
            else if (currentPacketTypeReceived == BTPacketDataType.Command && useUARTProtocolID)
            {
                gotPacketIdentifierLength = 2;
                gotFullHeaderLength = 3;
            }
            else
            {
                // Any other type, Raw and EnhancedLog included, is reported, the partial data is
                // flushed to post-processing, and the parser is left waiting for a new packet.
                IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Unexpected packet type: " + currentPacketTypeReceived);
                receiveDataNotifier.NotifyObservers(notice);

                ClearCurrentPacket(true);
                receiveState = ReceiveState.NEW_PACKET;
            }
        }

        /// <summary>
        /// Post-processing observers receive byte copies of received packets (indicator included
        /// where present) and the rebuilt enhanced-log records.
        /// </summary>
        public void RegisterReceiveDataObserverPostProcessing(SELSATRO.Framework.IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserverPostProcessing(SELSATRO.Framework.IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.UnregisterObserver(observer);
        }

        /// <summary>
        /// Register observer (from SCO data) to this object
        /// </summary>
        /// <param name="observer"></param>
        public void RegisterReceiveSCODataPacketObserver(IObserver<SynchronousData> observer)
        {
            // Only one SCO packet observer is held: registering another replaces it, and
            // unregistering clears it only if the same object is passed.
            if (scoDataPacketObserver != observer)
            {
                scoDataPacketObserver = observer;
            }
        }
        /// <summary>
        /// Unregister observer (from SCO data) from this object
        /// </summary>
        /// <param name="observer"></param>
        public void UnregisterReceiveSCODataPacketObserver(IObserver<SynchronousData> observer)
        {
            if (scoDataPacketObserver == observer)
            {
                scoDataPacketObserver = null;
            }
        }

        /// <summary>
        /// Adds the observer to the first free slot of the three-slot array. Registering an object
        /// already present does nothing.
        /// </summary>
        public void RegisterSendSCODataObserver(IObserver<OutgoingPacketData> observer)
        {
            
            lock (outgoingScoDataObservers)
            {
                if (outgoingScoDataObservers.Contains<IObserver<OutgoingPacketData>>(observer))
                    return;

                for (int i = 0; i < outgoingScoDataObservers.Length; i++)
                {
                    if (outgoingScoDataObservers[i] == null)
                    {
                        outgoingScoDataObservers[i] = observer;
                        return;
                    }
                }
            }
            // Reached only when no free slot was found: the observer is not registered, and a
            // notice goes to the receive notifier instead of an exception.
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of SCO data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        /// <summary>
        /// Clears the first slot holding this observer; an observer not present is ignored.
        /// </summary>
        public void UnregisterSendSCODataObserver(IObserver<OutgoingPacketData> observer)
        {
            lock(outgoingScoDataObservers)
            {
                for (int i = 0; i < outgoingScoDataObservers.Length; i++)
                {
                    if (outgoingScoDataObservers[i] == observer)
                    {
                        outgoingScoDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Same slot rules as the outgoing list, with two slots.
        /// </summary>
        public void RegisterReceiveSCODataObserver(IObserver<IncomingPacketData> observer)
        {

            lock (incomingScoDataObservers)
            {
                if (incomingScoDataObservers.Contains<IObserver<IncomingPacketData>>(observer))
                    return;

                for (int i = 0; i < incomingScoDataObservers.Length; i++)
                {
                    if (incomingScoDataObservers[i] == null)
                    {
                        incomingScoDataObservers[i] = observer;
                        return;
                    }
                }
            }
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of SCO data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        public void UnregisterReceiveSCODataObserver(IObserver<IncomingPacketData> observer)
        {
            lock (incomingScoDataObservers)
            {
                for (int i = 0; i < incomingScoDataObservers.Length; i++)
                {
                    if (incomingScoDataObservers[i] == observer)
                    {
                        incomingScoDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Register observer (from ACL data) to this object
        /// </summary>
        /// <param name="observer"></param>
        public void RegisterReceiveACLDataPacketObserver(IObserver<AclData> observer)
        {
            // While set, ACL payloads are gathered into AclData objects, and ACL packets on the
            // enhanced-log handle are split into log records. While null, ACL packets take the
            // general delivery path.
            if (aclDataPacketObserver != observer)
            {
                aclDataPacketObserver = observer;
            }
        }
        /// <summary>
        /// Unregister observer (from ACL data) from this object
        /// </summary>
        /// <param name="observer"></param>
        public void UnregisterReceiveACLDataPacketObserver(IObserver<AclData> observer)
        {
            if (aclDataPacketObserver == observer)
            {
                aclDataPacketObserver = null;
            }
        }

        /// <summary>
        /// Three slots, with the same duplicate and full-array handling as the SCO list.
        /// </summary>
        public void RegisterSendACLDataObserver(IObserver<OutgoingPacketData> observer)
        {

            lock (outgoingAclDataObservers)
            {
                if (outgoingAclDataObservers.Contains<IObserver<OutgoingPacketData>>(observer))
                    return;

                for (int i = 0; i < outgoingAclDataObservers.Length; i++)
                {
                    if (outgoingAclDataObservers[i] == null)
                    {
                        outgoingAclDataObservers[i] = observer;
                        return;
                    }
                }
            }
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of ACL data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        public void UnregisterSendACLDataObserver(IObserver<OutgoingPacketData> observer)
        {
            lock (outgoingAclDataObservers)
            {
                for (int i = 0; i < outgoingAclDataObservers.Length; i++)
                {
                    if (outgoingAclDataObservers[i] == observer)
                    {
                        outgoingAclDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Two slots. These observers get a shared copy of each complete ACL packet's bytes in
        /// HandleCompletePacket.
        /// </summary>
        public void RegisterReceiveACLDataObserver(IObserver<IncomingPacketData> observer)
        {

            lock (incomingAclDataObservers)
            {
                if (incomingAclDataObservers.Contains<IObserver<IncomingPacketData>>(observer))
                    return;

                for (int i = 0; i < incomingAclDataObservers.Length; i++)
                {
                    if (incomingAclDataObservers[i] == null)
                    {
                        incomingAclDataObservers[i] = observer;
                        return;
                    }
                }
            }
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of ACL data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        public void UnregisterReceiveACLDataObserver(IObserver<IncomingPacketData> observer)
        {
            lock (incomingAclDataObservers)
            {
                for (int i = 0; i < incomingAclDataObservers.Length; i++)
                {
                    if (incomingAclDataObservers[i] == observer)
                    {
                        incomingAclDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Registers an observer to the ISO data.
        /// </summary>
        /// <param name="observer"></param>
        public void RegisterReceiveISODataPacketObserver(IObserver<IsoData> observer)
        {
            // While set, completed ISO packets are parsed into IsoData and sent here; while null,
            // they reach the receive notifier as BTIncomingPacketData.
            if (isoDataPacketObserver != observer)
            {
                isoDataPacketObserver = observer;
            }
        }

        /// <summary>
        /// Unregisters an observer from the ISO data.
        /// </summary>
        /// <param name="observer"></param>
        public void UnregisterReceiveISODataPacketObserver(IObserver<IsoData> observer)
        {
            if (isoDataPacketObserver == observer)
            {
                isoDataPacketObserver = null;
            }
        }

        /// <summary>
        /// Registers an observer for Send ISO Data.
        /// </summary>
        /// <param name="observer">Observer for Send ISO Data.</param>
        public void RegisterSendISODataObserver(IObserver<OutgoingPacketData> observer)
        {

            // Three slots; Send(IsoData) delivers to the observers held here.
            lock (outgoingIsoDataObservers)
            {
                if (outgoingIsoDataObservers.Contains<IObserver<OutgoingPacketData>>(observer))
                    return;

                for (int i = 0; i < outgoingIsoDataObservers.Length; i++)
                {
                    if (outgoingIsoDataObservers[i] == null)
                    {
                        outgoingIsoDataObservers[i] = observer;
                        return;
                    }
                }
            }
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of ISO data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        /// <summary>
        /// Unregisters an observer for Send ISO Data.
        /// </summary>
        /// <param name="observer">Observer for Send ISO Data.</param>
        public void UnregisterSendISODataObserver(IObserver<OutgoingPacketData> observer)
        {
            lock (outgoingIsoDataObservers)
            {
                for (int i = 0; i < outgoingIsoDataObservers.Length; i++)
                {
                    if (outgoingIsoDataObservers[i] == observer)
                    {
                        outgoingIsoDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Registers an observer for Receive ISO Data.
        /// </summary>
        /// <param name="observer">Observer for data to receive</param>
        public void RegisterReceiveISODataObserver(IObserver<IncomingPacketData> observer)
        {

            // Two slots, with the same add and duplicate rules as the other observer arrays.
            lock (incomingIsoDataObservers)
            {
                if (incomingIsoDataObservers.Contains<IObserver<IncomingPacketData>>(observer))
                    return;

                for (int i = 0; i < incomingIsoDataObservers.Length; i++)
                {
                    if (incomingIsoDataObservers[i] == null)
                    {
                        incomingIsoDataObservers[i] = observer;
                        return;
                    }
                }
            }
            IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, string.Format("Max. no. of ISO data observers added, {0} not added to list", observer));
            receiveDataNotifier.NotifyObservers(notice);
        }

        /// <summary>
        /// Unregisters an observer for Receive ISO Data.
        /// </summary>
        /// <param name="observer">Observer for data to Receive</param>
        public void UnregisterReceiveISODataObserver(IObserver<IncomingPacketData> observer)
        {
            lock (incomingIsoDataObservers)
            {
                for (int i = 0; i < incomingIsoDataObservers.Length; i++)
                {
                    if (incomingIsoDataObservers[i] == observer)
                    {
                        incomingIsoDataObservers[i] = null;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Delivers the finished packet through exactly one branch, chosen by type and registered
        /// observers in this order: ISO object, SCO object, enhanced-log split, ACL object, general
        /// path. It then clears the buffers and sends a receive mode-switch notification out on the
        /// send side.
        /// </summary>
        private void HandleCompletePacket()
        {
            LogDebugLine("HandleCompletePacket()");
            if (currentPacketTypeReceived == BTPacketDataType.IsoDataPacket && isoDataPacketObserver != null)
            {
                // Length and flag are set before FromByteArray parses header plus payload,
                // indicator excluded. A parse failure is reported with a space-separated hex dump
                // instead of being thrown.
                currentIsoDataReceived.IsoDataLoadLength = (uint)payloadLength;
                currentIsoDataReceived.Flags |= TRANSMISSION_DATA_FLAG;
                try
                {
                    currentIsoDataReceived.FromByteArray(currentPacketReceived.ToArray());
                    isoDataPacketObserver.NotifyObserver(currentIsoDataReceived);
                }
                catch (System.Exception)
                {
                    IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Invalid ISO data: " + System.BitConverter.ToString(currentPacketReceived.ToArray()).Replace('-', ' '));
                    receiveDataNotifier.NotifyObservers(notice);
                }
            }
            else if (currentPacketTypeReceived == BTPacketDataType.SynchronousDataPacket && scoDataPacketObserver != null)
            {
                // The SCO object already holds handle, flags and payload from the parse loop, so
                // only length and flag are added here. No post-processing copy is sent on this
                // path.
                currentScoDataReceived._UserFields.DataLength = (uint)payloadLength;
                currentScoDataReceived.Flags |= TRANSMISSION_DATA_FLAG;
                scoDataPacketObserver.NotifyObserver(currentScoDataReceived);
            }
            else if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null &&
                currentPacketReceived[0] == 0xDC && ((currentPacketReceived[1] & 0x0F)) == 0x0E)
            {
                // The handle bytes match ENHLOG_ID. The type changes to EnhancedLog before
                // splitting, so the rebuilt records carry that type and have raw logging
                // suppressed.
                currentPacketTypeReceived = BTPacketDataType.EnhancedLog;
                try
                {
                    // The split works on the post-processing copy, whose leading indicator byte is
                    // reused as the first byte of every rebuilt record. Index errors from a short
                    // or inconsistent log are caught below.
                    SplitAndParseEnhancedLogPackets(incomingDataToSendAfterPostProcessing);
                }
                catch (System.Exception)
                {
                    IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Invalid enhanced log bytes: " + System.BitConverter.ToString(currentPacketReceived.ToArray()).Replace('-', ' '));
                    receiveDataNotifier.NotifyObservers(notice);
                }
            }
            else if (currentPacketTypeReceived == BTPacketDataType.AclDataPacket && aclDataPacketObserver != null)
            {
                lock (incomingAclDataObservers)
                {
                    // One copy is filled lazily for the first non-null observer and reused for the
                    // rest, so all of them receive the same instance.
                    IncomingPacketData copiedPacket = new IncomingPacketData((System.Exception)null);
                    foreach (IObserver<IncomingPacketData> observer in
                        incomingAclDataObservers)
                    {
                        if (observer != null)
                        {
                            if (copiedPacket.bytes == null || copiedPacket.bytes.Length == 0)
                            {
                                copiedPacket.bytes = incomingDataToSendAfterPostProcessing.ToArray();
                                SetSendRawDataFlag(copiedPacket, currentPacketTypeReceived);
                            }
                            observer.NotifyObserver(copiedPacket);
                        }
                    }
                }
                // The structured observer gets the AclData after the byte observers have run; in
                // FULL mode, the bytes also go to post-processing.
                currentAclDataReceived._UserFields.DataLength = (uint)payloadLength;
                currentAclDataReceived.Flags |= TRANSMISSION_DATA_FLAG;
                aclDataPacketObserver.NotifyObserver(currentAclDataReceived);
                if (aclMode == AclLogMode.FULL)
                {
                    IncomingPacketData packetData = new IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);
                    SetSendRawDataFlag(packetData, currentPacketTypeReceived);
                    receiveDataNotifierPostProcessing.NotifyObservers(packetData);
                }
            }
            else
            {
                // General path: post-processing gets the bytes with the indicator, and the receive
                // notifier gets header and payload without it, typed with the current packet type.
                IncomingPacketData postProcessedData = new IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);
                SetSendRawDataFlag(postProcessedData, currentPacketTypeReceived);
                receiveDataNotifierPostProcessing.NotifyObservers(postProcessedData);

                BTIncomingPacketData btPacket = new BTIncomingPacketData(currentPacketReceived.ToArray());
                btPacket.btPacketType = currentPacketTypeReceived;
                SetSendRawDataFlag(btPacket);
                receiveDataNotifier.NotifyObservers(btPacket);
            }

            // Cleared without flushing, because the complete packet has already been delivered
            // above.
            ClearCurrentPacket(false);

            // This has to be sent AFTER the SCO packet is received.
            sendDataNotifier.NotifyObservers(new OutgoingPacketData(PacketDataType.ModeSwitchNotification, (byte)PacketDataNotification.HCISwitchReceiveModeToPostProcessing));
        }

        /// <summary>
        /// Clears members out. Can specify whether to notify the receiveDataNotifierPostProcessing with the post-processed data first.
        /// </summary>
        /// <param name="notifyObserversAboutPostProcessingDataFirst">Whether to notify receiveDataNotifierPostProcessing with post-processed data.</param>
        private void ClearCurrentPacket(bool notifyObserversAboutPostProcessingDataFirst)
        {
            // The flush sends whatever bytes have been collected, even none, flagged by the
            // current packet type.
            if (notifyObserversAboutPostProcessingDataFirst)
            {
                IncomingPacketData postProcessedData = new IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);
                SetSendRawDataFlag(postProcessedData, currentPacketTypeReceived);
                receiveDataNotifierPostProcessing.NotifyObservers(postProcessedData);
            }

            // Structured containers and header lengths are left alone; they are replaced when the
            // next packet type is chosen.
            incomingDataToSendAfterPostProcessing.Clear();
            currentPacketReceived.Clear();

        }

        /// <summary>
        /// Routes by runtime type to the two-argument overload; a packet that is neither
        /// BTIncomingPacketData nor BTOutgoingPacketData is left untouched.
        /// </summary>
        private void SetSendRawDataFlag(PacketData packetData)
        {
            if (packetData is BTIncomingPacketData)
            {
                SetSendRawDataFlag(packetData, ((BTIncomingPacketData)packetData).btPacketType);
            }
            else if (packetData is BTOutgoingPacketData)
            {
                SetSendRawDataFlag(packetData, ((BTOutgoingPacketData)packetData).btPacketType);
            }
        }

        /// <summary>
        /// ACL and ISO raw bytes are logged only in FULL mode and enhanced-log records never are.
        /// SCO keeps whatever flag it already has, and every other type is always logged.
        /// </summary>
        private void SetSendRawDataFlag(PacketData packetData, BTPacketDataType btPacketDataType)
        {
            if (btPacketDataType == BTPacketDataType.AclDataPacket)
            {
                packetData.suppressRawByteLogging = !(aclMode == AclLogMode.FULL);
            }
            else if (btPacketDataType == BTPacketDataType.SynchronousDataPacket)
            {
                return;
            }
            else if (btPacketDataType == BTPacketDataType.EnhancedLog)
            {
                packetData.suppressRawByteLogging = true;
            }
            else if (btPacketDataType == BTPacketDataType.IsoDataPacket)
            {
                packetData.suppressRawByteLogging = !(aclMode == AclLogMode.FULL);
            }
            else
            {
                packetData.suppressRawByteLogging = false;
            }
        }

        /// <summary>
        /// Decoded outer header of an enhanced-log ACL packet. Its integers are assembled
        /// little-endian from the bytes and written back the same way by EnhLoggingWriteSendPacket.
        /// </summary>
        public struct EnhLog
        {
            public int enhLogId;
            public int payloadLength;
            public int seqNumber;
            public int logsLostProdId;
            public EnhLogDataHeader dataHeader;
        }

        /// <summary>
        /// Decoded header of one log record, which follows the outer header; payloadLength is the
        /// record's own data length.
        /// </summary>
        public struct EnhLogDataHeader
        {
            public int logId;
            public byte logLevelFmt;
            public byte rfu;
            public int btClock;
            public int payloadLength;
        }

        /// <summary>
        /// Reads the 11-byte prefix (protocol byte, enhLogId, payloadLength, seqNumber,
        /// logsLostProdId), then loops over records, each a 10-byte data header plus data. Each
        /// record, or each SLC entry when logId is zero, goes on through EnhLoggingWriteSendPacket
        /// with its lengths rewritten to describe that piece alone.
        /// </summary>
        private void SplitAndParseEnhancedLogPackets(List<byte> packet)
        {
            // Shorter input cannot hold both headers, so it is reported and nothing is sent.
            if (packet.Count < ENHLOG_TOTAL_HEADERLEN_BEFORESPLIT)
            {
                IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "SLC packet with unexpectedly short header");
                receiveDataNotifier.NotifyObservers(notice);
                return;
            }

            // parse header
            EnhLog logHeader = new EnhLog();
            List<byte> dataBytes = new List<byte>();
            int pkt = 0;
            // Index 0 holds the indicator byte when indicators are in use. It is not checked, only
            // copied into every rebuilt record.
            int protocolByte = packet[pkt++];
            int packetParsed = 0;
            logHeader.enhLogId = packet[pkt++];
            logHeader.enhLogId += (packet[pkt++] << 8);
            logHeader.payloadLength = packet[pkt++];
            logHeader.payloadLength += (packet[pkt++] << 8);
            logHeader.seqNumber = packet[pkt++];
            logHeader.seqNumber += (packet[pkt++] << 8);
            logHeader.logsLostProdId = packet[pkt++];
            logHeader.logsLostProdId += (packet[pkt++] << 8);
            // Here the constant acts as a 16-bit shift for the third byte: the bytes 0x01 0x02
            // 0x03 0x04 give 0x04030201.
            logHeader.logsLostProdId += (packet[pkt++] << OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN);
            logHeader.logsLostProdId += (packet[pkt++] << 24);
            
            // remove header for the data header
            packetParsed = logHeader.payloadLength;
            // Records are read while pkt is below the outer payloadLength value, one data header
            // per pass.
            while (pkt < packetParsed)
            {
                logHeader.dataHeader.logId = packet[pkt++];
                logHeader.dataHeader.logId += (packet[pkt++] << 8);
                logHeader.dataHeader.logLevelFmt = packet[pkt++];
                logHeader.dataHeader.rfu = packet[pkt++];
                logHeader.dataHeader.btClock = packet[pkt++];
                logHeader.dataHeader.btClock += (packet[pkt++] << 8);
                logHeader.dataHeader.btClock += (packet[pkt++] << OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN);
                logHeader.dataHeader.btClock += (packet[pkt++] << 24);
                logHeader.dataHeader.payloadLength = packet[pkt++];
                logHeader.dataHeader.payloadLength += (packet[pkt++] << 8);

                // A logId of zero marks a block of SLC entries that runs to the end of the buffer;
                // each entry becomes a record of its own.
                if (logHeader.dataHeader.logId == 0)
                {
                    // SLC handling
                    int bytesInSlcPacket = 0;
                    int totalLen = 0;
                    while (pkt < packet.Count)
                    {
                        dataBytes.Clear();
                        // The top two bits of an entry's first byte give its size: 00 is 2 bytes,
                        // 01 is 3, 10 is 5, and 11 reads a length. For example, 0x45 has top bits
                        // 01, so a 3-byte entry is copied.
                        int slc = (packet[pkt] >> 6);
                        switch (slc)
                        {
                            case 0:
                                bytesInSlcPacket = 2;
                                break;
                            case 1:
                                bytesInSlcPacket = 3;
                                break;
                            case 2:
                                bytesInSlcPacket = 5;
                                break;
                            case 3:
                                // Variable size: a next byte below 128 is a short length giving
                                // that value plus 2, so 0xC0 0x05 spans 7 bytes. Otherwise the low
                                // 7 bits of the next byte plus the following byte shifted by 8
                                // give the size, so 0xC0 0x81 0x01 gives 256 + 1 = 257. The bound
                                // uses the payloadLength field from the ACL header, not a record
                                // length.
                                if ((pkt + 1 < payloadLength) && (packet[(pkt + 1)] < 128))
                                {
                                    bytesInSlcPacket = packet[(pkt + 1)] + 2;
                                }
                                else if (pkt + 1 < payloadLength)
                                {
                                    bytesInSlcPacket = (packet[(pkt + 2)] << 8) + (packet[(pkt + 1)] & 0x7F);
                                }
                                else
                                {
                                    // If the length byte would lie at or beyond the ACL payload
                                    // length, a notice is sent and the remaining entries are not
                                    // processed.
                                    IncomingPacketData notice2 = new IncomingPacketData(PacketDataType.PostProcessing, "Invalid SLC packet length");
                                    receiveDataNotifier.NotifyObservers(notice2);
                                    return;
                                }
                                break;
                            default:
                                IncomingPacketData notice = new IncomingPacketData(PacketDataType.PostProcessing, "Invalid SLC packet");
                                receiveDataNotifier.NotifyObservers(notice);
                                return;
                        }
                        // Copies the entry's bytes. An entry running past the end of the buffer
                        // throws, which HandleCompletePacket catches and reports.
                        for (int i = pkt; i < pkt + bytesInSlcPacket; ++i)
                        {
                            dataBytes.Add(packet[i]);
                        }
                        pkt += bytesInSlcPacket;
                        // Stuff these into the enhanced log header
                        logHeader.dataHeader.payloadLength = bytesInSlcPacket;
                        logHeader.dataHeader.payloadLength += (bytesInSlcPacket >> 8);
                        // Outer lengths are rebuilt for this one entry: a 3-byte entry gives
                        // totalLen 19, so payloadLength becomes 19 and the seqNumber slot 15. The
                        // added right shifts are zero while the values stay below 256.
                        totalLen = bytesInSlcPacket + OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN;
                        logHeader.payloadLength = totalLen;
                        logHeader.payloadLength += (totalLen >> 8);
                        logHeader.seqNumber = totalLen - 4;
                        logHeader.seqNumber += ((totalLen - 4) >> 8);
                        // Send the parsed packet
                        EnhLoggingWriteSendPacket(logHeader, dataBytes, protocolByte);
                    } // end while
                }
                else
                {
                    // compute header len up thru payload; don't do these computations in the EnhLoggingWriteSendPacket as they belowngo to SLC packets.
                    int totalLen = logHeader.dataHeader.payloadLength + OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN;
                    // The same rebuild for a whole record: 4 data bytes give totalLen 20,
                    // payloadLength 20 and seqNumber 16.
                    logHeader.payloadLength = totalLen;
                    logHeader.payloadLength += (totalLen >> 8);
                    logHeader.seqNumber = totalLen - 4;
                    logHeader.seqNumber += ((totalLen - 4) >> 8);
                    dataBytes.Clear();
                    // Copies the record's data and moves pkt to the next data header. dataBytes is
                    // reused, because the callee builds its arrays before returning.
                    for (int i = pkt; i < (pkt + logHeader.dataHeader.payloadLength); ++i)
                    {
                        dataBytes.Add(packet[i]);
                    }
                    pkt += logHeader.dataHeader.payloadLength;

                    // send the enhlog packet
                    EnhLoggingWriteSendPacket(logHeader, dataBytes, protocolByte);
                }
            }   // end while (not end of pkt)
        }

        /// <summary>
        /// Writes the 21-byte header back little-endian in its original order and appends the data.
        /// The result always goes to the post-processing notifier, and to the receive notifier only
        /// when DisplayEnhLogGUI is on or the record's logId is allowed.
        /// </summary>
        private void EnhLoggingWriteSendPacket(EnhLog enhLogHeader, List<byte> dataBytes, int protocolByte)
        {
            List<byte> logHeaderBytes = new List<byte>(); // just for enh log full pkt header
            logHeaderBytes.Clear();
            logHeaderBytes.Add((byte)protocolByte);
            logHeaderBytes.Add((byte)enhLogHeader.enhLogId);
            logHeaderBytes.Add((byte)(enhLogHeader.enhLogId >> 8));
            logHeaderBytes.Add((byte)(enhLogHeader.payloadLength));
            logHeaderBytes.Add((byte)(enhLogHeader.payloadLength >> 8));
            logHeaderBytes.Add((byte)enhLogHeader.seqNumber);
            logHeaderBytes.Add((byte)(enhLogHeader.seqNumber >> 8));
            logHeaderBytes.Add((byte)(enhLogHeader.logsLostProdId));
            logHeaderBytes.Add((byte)(enhLogHeader.logsLostProdId >> 8));
            // The constant again serves as a shift of 16, taking bits 16 to 23.
            logHeaderBytes.Add((byte)(enhLogHeader.logsLostProdId >> OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN));
            logHeaderBytes.Add((byte)(enhLogHeader.logsLostProdId >> 24));
            logHeaderBytes.Add((byte)enhLogHeader.dataHeader.logId);
            logHeaderBytes.Add((byte)(enhLogHeader.dataHeader.logId >> 8));
            logHeaderBytes.Add((byte)enhLogHeader.dataHeader.logLevelFmt);
            logHeaderBytes.Add((byte)enhLogHeader.dataHeader.rfu);
            logHeaderBytes.Add((byte)enhLogHeader.dataHeader.btClock);
            logHeaderBytes.Add((byte)(enhLogHeader.dataHeader.btClock >> 8));
            logHeaderBytes.Add((byte)(enhLogHeader.dataHeader.btClock >> OVERHEAD_BYTES_FOR_ENHLOGLEN_PKTLOGLEN));
            logHeaderBytes.Add((byte)(enhLogHeader.dataHeader.btClock >> 24));
            logHeaderBytes.Add((byte)enhLogHeader.dataHeader.payloadLength);
            logHeaderBytes.Add((byte)(enhLogHeader.dataHeader.payloadLength >> 8));

            // Concat is lazy, but both ToArray calls below run before this method returns, so the
            // caller refilling dataBytes afterwards cannot change what was sent.
            IEnumerable<byte> fullPacketAsReceived = logHeaderBytes.Concat<byte>(dataBytes);

            // Add the enhanced log packet to the list of stuff to write to enhancedLog file
            IncomingPacketData notice = new IncomingPacketData((System.Exception)null);
            notice.bytes = fullPacketAsReceived.ToArray();

            // The notice is a plain IncomingPacketData, which the one-argument overload leaves as
            // constructed.
            SetSendRawDataFlag(notice);

            receiveDataNotifierPostProcessing.NotifyObservers(notice);


            bool value;
            // TryGetValue leaves value false for a logId not in the dictionary, so unlisted IDs
            // are hidden unless DisplayEnhLogGUI is on.
            allowedEnhancedLogIds.TryGetValue((uint)enhLogHeader.dataHeader.logId, out value);
            if (displayAllEnhLog || value)
            {
                // The receive-side copy drops the leading protocol byte and takes
                // currentPacketTypeReceived, which is EnhancedLog during a split, so its raw bytes
                // are kept out of logging.
                BTIncomingPacketData enhLogPacket = new BTIncomingPacketData(fullPacketAsReceived.Skip(1).ToArray());
                enhLogPacket.btPacketType = currentPacketTypeReceived;
                SetSendRawDataFlag(enhLogPacket);
                receiveDataNotifier.NotifyObservers(enhLogPacket);
            }
        }

        /// <summary>
        /// Has an empty body, so the debug lines that callers build are discarded.
        /// </summary>
        private void LogDebugLine(string line)
        {
        }


    }


}
