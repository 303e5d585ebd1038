/*
 * Frames and unframes ZigBee TABI messages on a byte stream. Send wraps a ZigBeeOutgoingPacketData
 * in a 4-byte protocol id, a 4-byte length and, except for TABI 2.0 types, a response-length byte
 * and a 2-byte data count, then hands it to send observers. NotifyObserver feeds ZigBee bytes one
 * at a time through a receive state machine that reads the id, the length field, one identifier
 * byte and the payload. Each finished packet goes to post-processing observers as the raw bytes
 * seen and to receive observers as a typed ZigBeeIncomingPacketData, followed by a Transmit
 * control byte.
 */
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.ZigBee
{
    public class ProtocolTABI : Framework.ProtocolBase
    {
        /// <summary>
        /// Only the states with handling in ReceiveWithProtocolIDCheck are reached; any other
        /// reaching that loop throws.
        /// </summary>
        enum ReceiveState
        {
            NEW_PACKET,
            GETTING_COMPLETE_TABI_HEADER,
            GETTING_PACKET_LENGTH,
            CONFIRM_PROTOCOL_IDENTIFIER,
            GETTING_PACKET_IDENTIFIER,
            GETTING_PAYLOAD_LENGTH,
            GETTING_PAYLOAD
        }
        /// <summary>
        /// The command, event and BT command ids are all 0x01; only the BT event id differs (0x04).
        /// </summary>
        public const byte uartProtocolIDByteCommand = 0x01;
        public const byte uartProtocolIDByteEvent = 0x01;
        public const byte uartProtocolIDByteBTCommand = 0x01;
        public const byte uartProtocolIDByteBTEvent = 0x04;

        /// <summary>
        /// Only the first byte of each id array is compared on receive; the whole array is written
        /// on send.
        /// </summary>
        public byte[] uartTABIIDCommand = new byte[] { 0x10, 0x00, 0x00, 0x00 };
        public byte[] uartTABI20IDCommand = new byte[] { 0x20, 0x00, 0x00, 0x00 };
        public byte[] uartTABIIDEvent    = new byte[] { 0x10, 0x00, 0x00, 0x00 };
        public byte[] uartTABI20IDEvent    = new byte[] { 0x20, 0x00, 0x00, 0x00 };

        ZigBeePacketDataType currentPacketTypeReceived;
        /// <summary>
        /// Holds the length field, the identifier byte and the payload of the packet being
        /// received; this is what receive observers get.
        /// </summary>
        List<byte> currentPacketReceived = new List<byte>();
        /// <summary>
        /// Byte counts of incomingDataToSendAfterPostProcessing at which each header stage ends: 4
        /// for the id, 8 after the length field, 9 after the identifier byte.
        /// </summary>
        int gotPacketProtocolIdentifier = 9;
        int gotFullPacketLength = 8;
        int payloadLength;
        int gotFullTABIHEADER = 4;
        /// <summary>
        /// Identifier byte values: 4 marks an Event, 2 an Indication.
        /// </summary>
        int tabiConfirmationID = 4;
        int tabiIndicationID = 2;

        /// <summary>
        /// Every byte consumed for the current packet, including the id and any unexpected byte,
        /// kept for post-processing observers.
        /// </summary>
        List<byte> incomingDataToSendAfterPostProcessing = new List<byte>();

        Framework.GenericNotifier<Framework.IncomingPacketData> receiveDataNotifierPostProcessing =
            new Framework.GenericNotifier<Framework.IncomingPacketData>();

        private bool useBTProtocolIDBytes;
        public bool autoDetectProtocolIDByteToUse = false;
        

        public bool UseBTProtocolIDBytes
        {
            get { return useBTProtocolIDBytes; }
            set
            {
                // While auto-detection is on, the setter is ignored and the receive loop sets the
                // flag from incoming bytes.
                if (!autoDetectProtocolIDByteToUse)
                {
                    useBTProtocolIDBytes = value;
                }
            }
        }

        public bool AutoDetectProtocolIDByteToUse
        {
            get { return autoDetectProtocolIDByteToUse; }
            set
            {
                autoDetectProtocolIDByteToUse = value;
            }
        }


        ReceiveState receiveState;

        public void Reset()
        {
            // Passing false discards any partial packet without sending it to post-processing
            // observers.
            ClearCurrentPacket(false);
            currentPacketTypeReceived = ZigBeePacketDataType.Raw;
            receiveState = ReceiveState.NEW_PACKET;
        }

        public override void Send(Framework.OutgoingPacketData packetData)
        {
            LogDebugLine("Got data to send out: " + Framework.Conversions.ByteArrayToHexString(packetData.bytes));

            Framework.OutgoingPacketData dataToSend = AddUARTProtocolIDByte(packetData);

            sendDataNotifier.NotifyObservers(dataToSend);
        }

        private Framework.OutgoingPacketData AddUARTProtocolIDByte(Framework.OutgoingPacketData packetData)
        {
            // The default is replaced in every branch that goes on to build a frame.
            byte[] uartProtocolIDBytes = new byte[] { 0x10, 0x00, 0x00, 0x00 };
            byte responseLength = 0x01;

            // Non-ZigBee packets are sent unchanged, with a Desktop note sent to receive
            // observers.
            if (packetData is ZigBeeOutgoingPacketData == false)
            {
                Framework.IncomingPacketData incomingData =
                    new Framework.IncomingPacketData(Framework.PacketDataType.Desktop,
                    "Got non-ZigBeeOutgoingPacketData, not adding UART protocol byte");

                receiveDataNotifier.NotifyObservers(incomingData);
                return packetData;
            }

            ZigBeeOutgoingPacketData zigbeePacketData = (ZigBeeOutgoingPacketData)packetData;

            // Raw packets are sent unchanged, with no framing.
            if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Raw)
            {
                return packetData;
            }
            else if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Command)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                    responseLength = 0x01;
                } else
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                    responseLength = 0x01;
                }
                
            }
            else if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Event)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                }
                else
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                }
            }
            else if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.ResponseAsCommand)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                    responseLength = 0x03;
                }
                else
                {
                    uartProtocolIDBytes = uartTABIIDCommand;
                    responseLength = 0x03;
                }
                
            }
            else if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Tabi20Command)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDBytes = uartTABI20IDCommand;
                }
                else
                {
                    uartProtocolIDBytes = uartTABI20IDCommand;
                }

            }
            else if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Tabi20Event)
            {
                if (useBTProtocolIDBytes)
                {
                    uartProtocolIDBytes = uartTABI20IDCommand;
                }
                else
                {
                    uartProtocolIDBytes = uartTABI20IDCommand;
                }
            }
            else
            {
                // Types other than the six handled here throw, so no frame is built for them.
                throw new System.Exception("Unsupported ZigBee packet type: " + zigbeePacketData.ZigBeePacketType);
            }

            List<byte> bytesToSend = new List<byte>();
            bytesToSend.AddRange(uartProtocolIDBytes);

            byte[] payloadLengthBytes;

            // TABI 2.0 length counts only the data. Other types add 3 for the response-length byte
            // and the 2-byte count, e.g. 3 data bytes give a length of 6.
            if (zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Tabi20Command || zigbeePacketData.ZigBeePacketType == ZigBeePacketDataType.Tabi20Event)
            {
                // BitConverter writes the int in the machine's byte order, the same order
                // BitConverter.ToInt32 uses when reading the length on receive.
                payloadLengthBytes = System.BitConverter.GetBytes(packetData.bytes.Length);
            }
            else
            {
                payloadLengthBytes = System.BitConverter.GetBytes(packetData.bytes.Length + 1 + 2); //+1 for ResponseLength, +2 for data length
            }

            bytesToSend.AddRange(payloadLengthBytes);

            if ((zigbeePacketData.ZigBeePacketType != ZigBeePacketDataType.Tabi20Command) && (zigbeePacketData.ZigBeePacketType != ZigBeePacketDataType.Tabi20Event))
            {
                bytesToSend.Add(responseLength);
            }

            // An empty byte array makes this index throw IndexOutOfRangeException.
            bytesToSend.Add(packetData.bytes[0]); //Subscribe flag, rest is data, no ResponseLength for Tabi20

            if ((zigbeePacketData.ZigBeePacketType != ZigBeePacketDataType.Tabi20Command) && (zigbeePacketData.ZigBeePacketType != ZigBeePacketDataType.Tabi20Event))
            {
                // Counts the data after the first byte. Example: Command bytes {S, A, B} give 10
                // 00 00 00, length 6, 01, S, count 2, A, B.
                short responseLengthCounter = (short)(packetData.bytes.Length - 1);
                payloadLengthBytes = System.BitConverter.GetBytes(responseLengthCounter);
                bytesToSend.AddRange(payloadLengthBytes);     
            }

            byte[] dataCopy = new byte[packetData.bytes.Length - 1];

            System.Array.Copy(packetData.bytes, 1, dataCopy, 0, packetData.bytes.Length - 1); //copy all except first byte
            bytesToSend.AddRange(dataCopy);
               

            return new Framework.OutgoingPacketData(bytesToSend.ToArray(), false);
        }

        public override void NotifyObserver(Framework.IncomingPacketData packetData)
        {
            LogDebugLine("Got incoming packet data: " + Framework.Conversions.ByteArrayToHexString(packetData.bytes));

            // Non-ZigBee data bypasses the state machine and is forwarded at once.
            if (packetData.type != Framework.PacketDataType.ZigBee) //no additional parsing done
            {
                receiveDataNotifier.NotifyObservers(packetData);
                return;
            }

            ReceiveWithProtocolIDCheck(packetData);
        }

        private void ReceiveWithProtocolIDCheck(Framework.IncomingPacketData packetData)
        {
            // State persists across calls, so a packet may arrive split over several
            // NotifyObserver calls.
            for (int i = 0; i < packetData.bytes.Length; i++)
            {
                if (receiveState == ReceiveState.NEW_PACKET)
                {
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);

                    bool incomingDataNotExpected = true;

                    // Byte 0x01 matches the first test and clears the BT flag, while 0x04 sets it;
                    // this runs before the tests below so they see the new value.
                    if (autoDetectProtocolIDByteToUse)
                    {
                        if (packetData.bytes[i] == uartProtocolIDByteCommand || (packetData.bytes[i] == uartProtocolIDByteEvent))
                        {
                            useBTProtocolIDBytes = false;
                        }
                        else if (packetData.bytes[i] == uartProtocolIDByteBTEvent || (packetData.bytes[i] == uartProtocolIDByteBTCommand))
                        {
                            useBTProtocolIDBytes = true;
                        }
                    }

                    // 0x10 starts a full 4-byte TABI id, so the header is collected before reading
                    // the length.
                    if (packetData.bytes[i] == uartTABIIDEvent[0])
                    {
                        incomingDataNotExpected = false;
                        currentPacketTypeReceived = ZigBeePacketDataType.Event;
                        receiveState = ReceiveState.GETTING_COMPLETE_TABI_HEADER;
                    }
                    else if (packetData.bytes[i] == uartProtocolIDByteCommand)
                    {
                        incomingDataNotExpected = false;
                        currentPacketTypeReceived = ZigBeePacketDataType.Command;
                        UpdatePacketParsingInfoAndReceiveState();
                    }
                    else if (useBTProtocolIDBytes)
                    {
                        if (packetData.bytes[i] == uartProtocolIDByteBTEvent)
                        {
                            incomingDataNotExpected = false;
                            currentPacketTypeReceived = ZigBeePacketDataType.Event;
                            UpdatePacketParsingInfoAndReceiveState();
                        }
                        else if (packetData.bytes[i] == uartProtocolIDByteBTCommand)
                        {
                            incomingDataNotExpected = false;
                            currentPacketTypeReceived = ZigBeePacketDataType.Command;
                            UpdatePacketParsingInfoAndReceiveState();
                        }
                    }

                    // Tested separately from the chain above; 0x20 starts a TABI 2.0 event with a
                    // 4-byte id.
                    if (packetData.bytes[i] == uartTABI20IDEvent[0])
                    {
                        incomingDataNotExpected = false;
                        currentPacketTypeReceived = ZigBeePacketDataType.Tabi20Event;
                        receiveState = ReceiveState.GETTING_COMPLETE_TABI_HEADER;
                    }

                    // The unexpected byte is passed to post-processing observers and discarded,
                    // and the state stays NEW_PACKET so the next byte is tried as a new id.
                    if (incomingDataNotExpected)
                    {
                        Framework.IncomingPacketData incomingData =
                            new Framework.IncomingPacketData(Framework.PacketDataType.Desktop,
                            "Unexpected protocol ID byte: 0x" + packetData.bytes[i].ToString("X2"));

                        receiveDataNotifier.NotifyObservers(incomingData);

                        ClearCurrentPacket(true);
                    }
                }

                else if (receiveState == ReceiveState.GETTING_COMPLETE_TABI_HEADER)
                {
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);

                    // Counts include the id byte added in NEW_PACKET, so this fires once the
                    // 4-byte id is complete.
                    if (incomingDataToSendAfterPostProcessing.Count == gotFullTABIHEADER)
                    {
                        UpdatePacketParsingInfoAndReceiveState();
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PACKET_LENGTH)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);

                    // With gotFullPacketLength at 8, the last four collected bytes are the length
                    // field.
                    if (incomingDataToSendAfterPostProcessing.Count == gotFullPacketLength)
                    {
                        byte[] payloadLengthBytes = new byte[]
                        {
                            incomingDataToSendAfterPostProcessing[gotFullPacketLength - 4],
                            incomingDataToSendAfterPostProcessing[gotFullPacketLength - 3],
                            incomingDataToSendAfterPostProcessing[gotFullPacketLength - 2],
                            incomingDataToSendAfterPostProcessing[gotFullPacketLength - 1]
                        };

                        // The length counts the identifier byte and the payload, not the four
                        // length bytes.
                        payloadLength = System.BitConverter.ToInt32(payloadLengthBytes, 0);

                        receiveState = ReceiveState.CONFIRM_PROTOCOL_IDENTIFIER;
                    }
                }
                else if (receiveState == ReceiveState.CONFIRM_PROTOCOL_IDENTIFIER)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);

                    // TABI 2.0 events keep their type; other packets are retyped from the
                    // identifier byte, and other values leave the type as it was.
                    if (currentPacketTypeReceived != ZigBeePacketDataType.Tabi20Event)
                    {
                        if (packetData.bytes[i] == tabiConfirmationID)
                        {
                            currentPacketTypeReceived = ZigBeePacketDataType.Event;
                        }
                        else if (packetData.bytes[i] == tabiIndicationID)
                        {
                            currentPacketTypeReceived = ZigBeePacketDataType.Indication;
                        }
                    }
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);

                    // Only one byte is read in this state, moving the count from 8 to 9.
                    if (incomingDataToSendAfterPostProcessing.Count == gotPacketProtocolIdentifier)
                    {
                        receiveState = ReceiveState.GETTING_PAYLOAD;
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD)
                {
                    incomingDataToSendAfterPostProcessing.Add(packetData.bytes[i]);

                    currentPacketReceived.Add(packetData.bytes[i]);

                    // currentPacketReceived also holds the four length bytes, hence the +4.
                    // Example: a length of 5 completes at 9 bytes, the length field, the
                    // identifier and four more.
                    if (currentPacketReceived.Count ==(payloadLength + 4))
                    {
                        // HandleCompletePacket already sends the bytes and clears both lists, so
                        // this call sends post-processing observers an empty array.
                        HandleCompletePacket();
                        ClearCurrentPacket(true);
                        receiveState = ReceiveState.NEW_PACKET;
                    }
                }


                else
                {
                    throw new System.Exception("Unsupported receive state: " + receiveState);
                }
            }
        }


        /// <summary>
        /// Command packets leave gotFullPacketLength as it was, which is 8 at start and after
        /// any event.
        /// </summary>
        private void UpdatePacketParsingInfoAndReceiveState()
        {
            receiveState = ReceiveState.GETTING_PACKET_LENGTH;

            // After a full 4-byte id the length field ends at byte 8; any other packet type is
            // rejected and parsing restarts.
            if (currentPacketTypeReceived == ZigBeePacketDataType.Event)
            {
                gotFullPacketLength = 8;
            }
            else if (currentPacketTypeReceived == ZigBeePacketDataType.Command)
            {
                //nothing to do
            }
            else if (currentPacketTypeReceived == ZigBeePacketDataType.Tabi20Event)
            {
                gotFullPacketLength = 8;
            }
            else
            {
                // Reached for types such as Indication or Raw; the partial packet is sent to
                // post-processing observers and dropped.
                Framework.IncomingPacketData incomingData =
                    new Framework.IncomingPacketData(Framework.PacketDataType.Desktop,
                    "Unexpected packet type: " + currentPacketTypeReceived);
                receiveDataNotifier.NotifyObservers(incomingData);

                ClearCurrentPacket(true);
                receiveState = ReceiveState.NEW_PACKET;
            }

        }

        public void RegisterReceiveDataObserverPostProcessing(Framework.IObserver<Framework.IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.RegisterObserver(observer);
        }

        public void UnregisterReceiveDataObserverPostProcessing(Framework.IObserver<Framework.IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.UnregisterObserver(observer);
        }

        private void HandleCompletePacket()
        {
            LogDebugLine("HandleCompletePacket()");

            // Post-processing observers get the bytes as seen on the wire, before the typed packet
            // is sent to receive observers.
            Framework.IncomingPacketData postProcessingIncomingPacketData =
                new Framework.IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);

            receiveDataNotifierPostProcessing.NotifyObservers(postProcessingIncomingPacketData);

            ZigBeeIncomingPacketData incomingPacketData = new ZigBeeIncomingPacketData(currentPacketReceived.ToArray());
            incomingPacketData.ZigBeePacketType = currentPacketTypeReceived;

            receiveDataNotifier.NotifyObservers(incomingPacketData);
            // False, since post-processing observers were already notified above.
            ClearCurrentPacket(false);

			// Sends a Transmit control byte back down the send path after each complete packet.
			sendDataNotifier.NotifyObservers(new Framework.OutgoingPacketData(Framework.PacketDataType.ControlBytes,
                (byte)Framework.ControlBytes.Transmit));
        }

        private void ClearCurrentPacket(bool notifyObserversAboutPostProcessingDataFirst)
        {
            if (notifyObserversAboutPostProcessingDataFirst)
            {
                Framework.IncomingPacketData postProcessingIncomingPacketData =
                    new Framework.IncomingPacketData(incomingDataToSendAfterPostProcessing.ToArray(), false);

                receiveDataNotifierPostProcessing.NotifyObservers(postProcessingIncomingPacketData);
            }

            incomingDataToSendAfterPostProcessing.Clear();
            currentPacketReceived.Clear();
        }

        private void LogDebugLine(string line)
        {
        }
    }
}
