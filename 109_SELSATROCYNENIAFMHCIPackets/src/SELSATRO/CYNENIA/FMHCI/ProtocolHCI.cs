/*
 * Frames FMHCI packets over a UART byte stream: outgoing Command and Event packets get a one-byte
 * protocol ID prefix, and incoming device bytes are parsed by a state machine into complete
 * packets. NotifyObserver feeds device bytes to ReceiveWithProtocolIDCheck, which reads the ID
 * byte, then the identifier, the length byte and the payload, moving receiveState on as each part
 * fills. A finished packet goes first, with its ID byte, to post-processing observers and then,
 * without it, to receive observers as FMHCIIncomingPacketData. Which ID byte set is used (the
 * plain values or the BT values) follows useBTProtocolIDBytes, which incoming ID bytes can set
 * when auto-detection is on.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
    public class ProtocolHCI : ProtocolCommon
    {
        /// <summary>
        /// Protocol ID bytes that start each UART packet; the BT pair is used in place of the first
        /// pair when useBTProtocolIDBytes is true.
        /// </summary>
        public const byte uartProtocolIDByteCommand = 0x11;
        public const byte uartProtocolIDByteEvent = 0x14;
        public const byte uartProtocolIDByteBTCommand = 0x01;
        public const byte uartProtocolIDByteBTEvent = 0x04;
        
        /// <summary>
        /// Parsing stage of the packet being received; each incoming byte is handled according to
        /// the current stage.
        /// </summary>
        private enum ReceiveState
        {
            NEW_PACKET = 0,
            GETTING_PACKET_IDENTIFIER = 1,
            GETTING_PAYLOAD_LENGTH = 2,
            GETTING_PAYLOAD = 3
        };

        /// <summary>
        /// Set from the protocol ID byte; it decides the header lengths and is copied onto the
        /// finished packet.
        /// </summary>
        private FMHCIPacketDataType currentPacketTypeReceived;

        /// <summary>
        /// Identifier byte count (1 for Event, 2 for Command), the payload length read from the
        /// last header byte, and identifier plus length byte count (2 or 3); all count bytes in
        /// currentPacketReceived, which never holds the protocol ID byte.
        /// </summary>
        private int gotPacketIdentifierLength;
        private int payloadLength;
        private int gotFullHeaderLength;

        // Because this value can be initially detected by ProtocolHCI itself,
        // it is not initialized.
        // Therefore, AutoDetectProtocolIDByteToUse must be true if this
        // value is initially not used before receiving data.
        private bool useBTProtocolIDBytes;

        /// <summary>
        /// Backing field of AutoDetectProtocolIDByteToUse; while true, each incoming plain or BT
        /// Event or Command ID byte sets useBTProtocolIDBytes.
        /// </summary>
        public bool autoDetectProtocolIDByteToUse;

        /// <summary>
        /// Starts as NEW_PACKET, the enum's zero value, and returns there after each complete
        /// packet or dropped start byte.
        /// </summary>
        private ReceiveState receiveState;

        public bool UseBTProtocolIDBytes
        {
            get
            {
                return useBTProtocolIDBytes;
            }
            set
            {
                // Ignored while auto-detection is on, so the value then follows the last
                // recognized incoming ID byte.
                if (!autoDetectProtocolIDByteToUse)
                {
                    useBTProtocolIDBytes = value;
                }
            }
        }

        public bool AutoDetectProtocolIDByteToUse
        {
            get
            {
                return autoDetectProtocolIDByteToUse;
            }
            set
            {
                autoDetectProtocolIDByteToUse = value;
            }
        }

        /// <summary>
        /// True between packets, when the next device byte is read as a protocol ID byte.
        /// </summary>
        public override bool ReceiveStateIsNewPacket
        {
            get
            {
                return receiveState == ProtocolHCI.ReceiveState.NEW_PACKET;
            }
        }

        /// <summary>
        /// currentPacketReceived holds identifier, length and payload bytes;
        /// incomingDataToSendAfterPostProcessing also holds the protocol ID byte, so it is the
        /// received frame as given to post-processing observers.
        /// </summary>
        private List<byte> currentPacketReceived = new List<byte>();
        private List<byte> incomingDataToSendAfterPostProcessing = new List<byte>();

        public ProtocolHCI()
        {
        }

        /// <summary>
        /// Drops any partial packet without telling post-processing observers, so the next device
        /// byte is read as a protocol ID byte.
        /// </summary>
        public void Reset()
        {
            ClearCurrentPacket(false);
            currentPacketTypeReceived = FMHCIPacketDataType.Raw;

            receiveState = ProtocolHCI.ReceiveState.NEW_PACKET;
        }

        // This is called from a different thread than ReceiveStateObserver.
        // Therefore, the state of the instance may change due to
        // ReceiveStateObserver even during this send method. E.g. this send
        // might indicate the device is sleeping after this check in the method
        // that it is not. Although, this currently would mean a critical bug
        // in the firmware that it is asleep without being being supposed.
        public override void Send(OutgoingPacketData packetData)
        {
            // The ID byte is added first so the prefixed copy is what gets sent, with the wake-up
            // and sleep handling wrapped around the send.
            OutgoingPacketData packetDataCopy = AddUARTProtocolIDByte(packetData);
            WakeUpDeviceIfNeeded();
            sendDataNotifier.NotifyObservers(packetDataCopy);
            PutDeviceToSleepIfNeeded();
        }

        /// <summary>
        /// Command and Event packets come back as a new packet prefixed with the ID byte; Raw
        /// packets and non-FMHCI packets are returned unchanged, the latter with a user message to
        /// receive observers. Example: a Command with bytes 0x0A 0x00 0x00 becomes 0x11 0x0A 0x00
        /// 0x00, or 0x01 0x0A 0x00 0x00 with BT ID bytes.
        /// </summary>
        private OutgoingPacketData AddUARTProtocolIDByte(OutgoingPacketData packetData)
        {
            byte uartProtocolIDByte = 0x00;

            if (!(packetData is FMHCIOutgoingPacketData))
            {
                IncomingPacketData nonFMHCIPacketDataReceivedNotice = new IncomingPacketData(PacketDataType.UserMessage,
                    "Got non-FMHCIOutgoingPacketData, not adding UART protocol byte");
                receiveDataNotifier.NotifyObservers(nonFMHCIPacketDataReceivedNotice);

                return packetData;
            }

            var specificPacketData = (FMHCIOutgoingPacketData) packetData;

            if (specificPacketData.fmhciPacketType == FMHCIPacketDataType.Raw)
            {
                return packetData;
            }

            if (specificPacketData.fmhciPacketType == FMHCIPacketDataType.Command)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDByte = ProtocolHCI.uartProtocolIDByteBTCommand;
                }
                else
                {
                    uartProtocolIDByte = ProtocolHCI.uartProtocolIDByteCommand;
                }
            }
            else if (specificPacketData.fmhciPacketType == FMHCIPacketDataType.Event)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDByte = ProtocolHCI.uartProtocolIDByteBTEvent;
                }
                else
                {
                    uartProtocolIDByte = ProtocolHCI.uartProtocolIDByteEvent;
                }
            }
            else
            {
                // Reached for any packet type value other than Raw, Command and Event.
                throw new Exception("Unsupported FMHCI packet type: " +
                    specificPacketData.fmhciPacketType.ToString());
            }

            List<byte> newPacket = new List<byte>();
            newPacket.Add(uartProtocolIDByte);
            newPacket.AddRange(packetData.bytes);

            // The result is a plain OutgoingPacketData, so the FMHCI packet type is not carried
            // along.
            return new OutgoingPacketData(newPacket.ToArray(), false);
        }

        public override void NotifyObserver(IncomingPacketData packetData)
        {
            // Anything that is not device data, such as user messages, is passed straight to
            // receive observers and never enters the parser.
            if (packetData.type != PacketDataType.DataReceivedFromDevice)
            {
                receiveDataNotifier.NotifyObservers(packetData);

                return;
            }

            ReceiveWithProtocolIDCheck(packetData);
        }

        private void ReceiveWithProtocolIDCheck(IncomingPacketData packetData)
        {
            // Bytes are consumed one at a time and the parse state persists between calls, so a
            // packet may be split across calls or several packets may arrive in one call.
            for (int packetDataByteIndex = 0; packetDataByteIndex < packetData.bytes.Length; packetDataByteIndex++)
            {
                if (receiveState == ReceiveState.NEW_PACKET)
                {
                    // When ProcessSleepProtocolBytes returns true, the byte is not stored as
                    // packet data; the index is passed by ref so that method may move it.
                    if (ProcessSleepProtocolBytes(packetData, ref packetDataByteIndex))
                    {
                        continue;
                    }

                    // The ID byte goes only into the post-processing frame, never into
                    // currentPacketReceived.
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[packetDataByteIndex]);

                    bool gotUnknownStartByte = true;

                    // Auto-detection runs before the byte is matched below, so a BT ID byte is
                    // accepted on the same byte that switches the mode.
                    if (autoDetectProtocolIDByteToUse)
                    {
                        if (packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteEvent ||
                            packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteCommand)
                        {
                            useBTProtocolIDBytes = false;
                        }
                        else if (packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteBTEvent ||
                            packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteBTCommand)
                        {
                            useBTProtocolIDBytes = true;
                        }
                    }

                    if (packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteEvent)
                    {
                        gotUnknownStartByte = false;

                        currentPacketTypeReceived = FMHCIPacketDataType.Event;
                        UpdatePacketParsingInfoAndReceiveState();
                    }
                    else if (packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteCommand)
                    {
                        gotUnknownStartByte = false;

                        currentPacketTypeReceived = FMHCIPacketDataType.Command;
                        UpdatePacketParsingInfoAndReceiveState();
                    }
                    else if (useBTProtocolIDBytes && packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteBTEvent)
                    {
                        gotUnknownStartByte = false;

                        currentPacketTypeReceived = FMHCIPacketDataType.Event;
                        UpdatePacketParsingInfoAndReceiveState();
                    }
                    else if (useBTProtocolIDBytes && packetData.bytes[packetDataByteIndex] == ProtocolHCI.uartProtocolIDByteBTCommand)
                    {
                        gotUnknownStartByte = false;

                        currentPacketTypeReceived = FMHCIPacketDataType.Command;
                        UpdatePacketParsingInfoAndReceiveState();
                    }

                    // An unrecognized start byte is handed to post-processing observers as a
                    // one-byte frame and dropped; the state stays NEW_PACKET, so the next byte is
                    // tried as a start byte.
                    if (gotUnknownStartByte)
                    {
                        var warningMessage = new IncomingPacketData(PacketDataType.UserMessage,
                            "Unexpected protocol ID byte: 0x" + packetData.bytes[packetDataByteIndex].ToString("X2"));
                        receiveDataNotifier.NotifyObservers(warningMessage);

                        ClearCurrentPacket(true);
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PACKET_IDENTIFIER)
                {
                    currentPacketReceived.Add(packetData.bytes[packetDataByteIndex]);

                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[packetDataByteIndex]);

                    // The identifier is complete, so the next byte is the payload length.
                    if (currentPacketReceived.Count == gotPacketIdentifierLength)
                    {
                        receiveState = ReceiveState.GETTING_PAYLOAD_LENGTH;
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD_LENGTH)
                {
                    currentPacketReceived.Add(packetData.bytes[packetDataByteIndex]);

                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[packetDataByteIndex]);

                    // The length byte is the last header byte, so the payload holds at most 255
                    // bytes; a length of 0 finishes the packet here because no payload byte
                    // follows.
                    if (currentPacketReceived.Count == gotFullHeaderLength)
                    {
                        payloadLength = currentPacketReceived[gotFullHeaderLength - 1];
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
                    currentPacketReceived.Add(packetData.bytes[packetDataByteIndex]);

                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[packetDataByteIndex]);

                    // Example: an Event 0x14 0x0E 0x03 followed by three payload bytes completes
                    // when currentPacketReceived holds 2 + 3 = 5 bytes.
                    if (currentPacketReceived.Count == gotFullHeaderLength + payloadLength)
                    {
                        HandleCompletePacket();
                        receiveState = ReceiveState.NEW_PACKET;
                    }
                }
                else
                {
                    throw new Exception("Unsupported receive state: " + receiveState.ToString());
                }
            }
        }

        /// <summary>
        /// Sets the identifier and header lengths for the type just read from the ID byte and
        /// starts collecting the identifier.
        /// </summary>
        private void UpdatePacketParsingInfoAndReceiveState()
        {
            receiveState = ReceiveState.GETTING_PACKET_IDENTIFIER;

            if (currentPacketTypeReceived == FMHCIPacketDataType.Event)
            {
                gotPacketIdentifierLength = 1;

                // 1 for the identifier and 1 for the payload length
                gotFullHeaderLength = 2;
            }
            else if (currentPacketTypeReceived == FMHCIPacketDataType.Command)
            {
                gotPacketIdentifierLength = 2;

                // 2 for the identifier and 1 for the payload length
                gotFullHeaderLength = 3;
            }
            else
            {
                var incorrectPacketTypeMessage = new IncomingPacketData(PacketDataType.UserMessage,
                    "Unexpected packet type: " + currentPacketTypeReceived.ToString());
                receiveDataNotifier.NotifyObservers(incorrectPacketTypeMessage);

                ClearCurrentPacket(true);
                receiveState = ReceiveState.NEW_PACKET;
            }
        }

        // The reason for receiving data notification after post processing is
        // that the packet data received is captured by this class and can only
        // be accessed when receiveDataNotifier.NotifyObservers is being
        // executed. Using receiveDataNotifierPostProcessing, we can get the
        // packet after it is received to store it somewhere, do something with
        // it, etc.
        public void RegisterReceiveDataObserverPostProcessing(SELSATRO.Framework.IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserverPostProcessing(SELSATRO.Framework.IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.UnregisterObserver(observer);
        }

        /// <summary>
        /// Post-processing observers first get the whole frame including the protocol ID byte;
        /// receive observers then get the packet without it, tagged with its type, and both buffers
        /// are cleared for the next packet.
        /// </summary>
        private void HandleCompletePacket()
        {
            IncomingPacketData packetIncludingHeaderData =
                new IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);
            receiveDataNotifierPostProcessing.NotifyObservers(packetIncludingHeaderData);

            var packetData = new FMHCIIncomingPacketData(currentPacketReceived.ToArray());
            packetData.fmhciPacketType = currentPacketTypeReceived;

            receiveDataNotifier.NotifyObservers(packetData);
            ClearCurrentPacket();
        }

        /// <summary>
        /// With the flag set, the bytes collected so far go to post-processing observers before
        /// being dropped, so discarded data is still seen there.
        /// </summary>
        private void ClearCurrentPacket(bool notifyObserversAboutPostProcessingDataFirst = false)
        {
            if (notifyObserversAboutPostProcessingDataFirst)
            {
                IncomingPacketData invalidPacket = new IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);
                receiveDataNotifierPostProcessing.NotifyObservers(invalidPacket);
            }

            incomingDataToSendAfterPostProcessing.Clear();
            currentPacketReceived.Clear();
        }
    }
}
