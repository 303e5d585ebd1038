/*
 * Runs a two-step read. A length query {0x02, 0x03} goes out first, its 3-byte response gives a
 * size in byte 2, and then {0x02, size + 3} is sent, after which a response of exactly that length
 * completes the read. A read starts either from a caller of SendReadAndGetResponse, which blocks
 * on an event until it completes or times out, or from an incoming command whose first byte is
 * 0x01. receiveState and waitingForResponse are shared between the caller's thread and
 * NotifyObserver and decide how each response is read. Completed packets, errors sent as status
 * packets, and all other traffic go to receiveDataNotifier.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.NFC
{
    public class ProtocolNCIReader : ProtocolBase
    {
        /// <summary>
        /// Milliseconds SendReadAndGetResponse waits for a full response; 3000 by default.
        /// </summary>
        private int readResponseTimeoutMs = 3000;
        public int ReadResponseTimeoutMs {
            get { return readResponseTimeoutMs; }
            set { readResponseTimeoutMs = value; }
        }

        /// <summary>
        /// Manual-reset, so once Set it stays signalled until SendReadAndGetResponse resets it,
        /// both before a new read and after taking a result.
        /// </summary>
        private System.Threading.ManualResetEvent receivedReadResponsePacketEvent = new System.Threading.ManualResetEvent(false);
        /// <summary>
        /// Starts as an empty packet so it is never null; callers receive a further deep copy of
        /// it.
        /// </summary>
        private IncomingPacketData lastReadResponseReceived = new IncomingPacketData(new byte[] {}, false);
        /// <summary>
        /// Length the full response must have: the size byte from the query reply plus 3; zeroed
        /// when that reply is rejected.
        /// </summary>
        private int expectedReadResponseLength;
        private object waitingForResponseLockObject = new object();
        /// <summary>
        /// True while a read is in progress. It stops a second length query from going out and
        /// makes NotifyObserver drop responses when no read is pending; it is only touched under
        /// waitingForResponseLockObject.
        /// </summary>
        private bool waitingForResponse;

        public override void Send(OutgoingPacketData packetData)
        {
            sendDataNotifier.NotifyObservers(packetData);
        }

        private enum ReceiveState
        {
            GETTING_PAYLOAD_LENGTH = 0,
            GETTING_FULL_PACKET = 1,
        }
        /// <summary>
        /// Starts in GETTING_FULL_PACKET so that, with no read pending, stray responses are dropped
        /// rather than parsed as a length reply.
        /// </summary>
        private ReceiveState receiveState = ReceiveState.GETTING_FULL_PACKET;

        /// <summary>
        /// Blocks for up to ReadResponseTimeoutMs and returns a copy of the matched response. A
        /// rejected length reply or a length mismatch never sets the event, so those cases also end
        /// in the TimeoutException.
        /// </summary>
        public IncomingPacketData SendReadAndGetResponse()
        {
            // Reset first so a signal left over from an earlier read cannot satisfy this wait.
            receivedReadResponsePacketEvent.Reset();
            OutgoingPacketData messageToSend = new OutgoingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new Byte[] { 0x02, 0x03 });
            lock (waitingForResponseLockObject)
            {
                // The state must change before the command goes out, or the length reply could be
                // handled as a full packet.
                // If a read is already in flight, no second length query is sent and the state is
                // left as it is.
                if (!waitingForResponse)
                {
                    receiveState = ReceiveState.GETTING_PAYLOAD_LENGTH;
                    Send(messageToSend);
                }
                waitingForResponse = true;
            }
            if (receivedReadResponsePacketEvent.WaitOne(readResponseTimeoutMs))
            {
                lock (lastReadResponseReceived)
                {
                    receivedReadResponsePacketEvent.Reset();
                    return lastReadResponseReceived.DeepCopy();
                }
            }
            else
            {
                // Clearing both lets the next call send a fresh length query, and a late response
                // is then dropped by the waitingForResponse check.
                lock (waitingForResponseLockObject)
                {
                    waitingForResponse = false;
                    receiveState = ReceiveState.GETTING_FULL_PACKET;
                }
                throw new TimeoutException("Timeout waiting for read response");
            }
        }

        public override void NotifyObserver(IncomingPacketData packetData)
        {
            // Responses drive the read steps, commands whose first byte is 0x01 start a read, and
            // everything else passes straight through.
            if (packetData.type == PacketDataType.PACKET_DATA_TYPE_RESPONSE)
            {
                if (receiveState == ReceiveState.GETTING_PAYLOAD_LENGTH)
                {
                    if (packetData.bytes.Length == 3)
                    {
                        // Byte 2 is the size; for example 10 gives 13, and {0x02, 13} is sent. A
                        // byte is at most 255, so the sum is at most 258, and only sizes 253 to
                        // 255 fail the check.
                        expectedReadResponseLength = packetData.bytes[2] + 3;
                        if (expectedReadResponseLength <= 255)
                        {
                            OutgoingPacketData messageToSend = new OutgoingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new Byte[] { 0x02, (Byte)(expectedReadResponseLength) });
                            Send(messageToSend);
                        }
                        else
                        {
                            expectedReadResponseLength = 0;
                            lock (waitingForResponseLockObject)
                            {
                                waitingForResponse = false;
                            }
                            IncomingPacketData incomingPacket = new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_STATUS, "Received payload size overflow in ProtocolNCI.NotifyObserver(IncomingPacketData)");
                            receiveDataNotifier.NotifyObservers(incomingPacket);
                        }
                    }
                    else
                    {
                        expectedReadResponseLength = 0;
                        lock (waitingForResponseLockObject)
                        {
                            waitingForResponse = false;
                        }
                        IncomingPacketData incomingPacket = new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_STATUS, "Packet length mismatch in ProtocolNCI.NotifyObserver(IncomingPacketData) for payload length response");
                        receiveDataNotifier.NotifyObservers(incomingPacket);
                    }
                    // Whatever the reply, the next response is handled as a full packet.
                    receiveState = ReceiveState.GETTING_FULL_PACKET;
                }
                else if (receiveState == ReceiveState.GETTING_FULL_PACKET)
                {
                    lock (waitingForResponseLockObject)
                    {
                        // Responses with no read pending, such as after a timeout, are dropped
                        // without notifying anyone.
                        if (!waitingForResponse)
                        {
                            return;
                        }
                    }
                    // Only an exact match completes the read: with 13 expected, a 12- or 14-byte
                    // response is reported as a mismatch.
                    if(expectedReadResponseLength == packetData.bytes.Length)
                    {
                        lock (waitingForResponseLockObject)
                        {
                            waitingForResponse = false;
                        }
                        lock (lastReadResponseReceived)
                        {
                            lastReadResponseReceived = packetData.DeepCopy();
                            // Set after the copy is stored and inside the same lock, so the woken
                            // caller reads the new packet.
                            receivedReadResponsePacketEvent.Set();
                        }
                        receiveDataNotifier.NotifyObservers(lastReadResponseReceived);
                    }
                    else
                    {
                        lock (waitingForResponseLockObject)
                        {
                            waitingForResponse = false;
                        }
                        IncomingPacketData incomingPacket = new IncomingPacketData(PacketDataType.PACKET_DATA_TYPE_STATUS, "Packet length mismatch in ProtocolNCI.NotifyObserver(IncomingPacketData) for full response");
                        receiveDataNotifier.NotifyObservers(incomingPacket);
                    }
                }
                else
                {
                    throw new Exception("Unsupported receive state: " + receiveState);
                }
            }
            else if (packetData.type == PacketDataType.PACKET_DATA_TYPE_COMMAND)
            {
                // A 0x01 command starts a read with no blocked caller; the finished packet still
                // reaches receiveDataNotifier.
                if(packetData.bytes[0] == 0x01)
                {
                    if (receiveState == ReceiveState.GETTING_PAYLOAD_LENGTH)
                    {
                        // While a length reply is still awaited, the query is sent again and the
                        // state is left unchanged.
                        OutgoingPacketData messageToSend = new OutgoingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new Byte[] { 0x02, 0x03 });
                        lock (waitingForResponseLockObject)
                        {
                            Send(messageToSend);
                            waitingForResponse = true;
                        }
                    }
                    else if (receiveState == ReceiveState.GETTING_FULL_PACKET)
                    {
                        OutgoingPacketData messageToSend = new OutgoingPacketData(PacketDataType.PACKET_DATA_TYPE_COMMAND, new Byte[] { 0x02, 0x03 });
                        lock (waitingForResponseLockObject)
                        {
                            // Same guard as in SendReadAndGetResponse: a read already in flight is
                            // not restarted.
                            if (!waitingForResponse)
                            {
                                receiveState = ReceiveState.GETTING_PAYLOAD_LENGTH;
                                Send(messageToSend);
                            }
                            waitingForResponse = true;
                        }
                    }
                    else
                    {
                        throw new Exception("Unsupported receive state: " + receiveState);
                    }
                }
                else
                {
                    receiveDataNotifier.NotifyObservers(packetData);
                    return;
                }
            }
            else
            {
                receiveDataNotifier.NotifyObservers(packetData);
            }
        }
    }
}
