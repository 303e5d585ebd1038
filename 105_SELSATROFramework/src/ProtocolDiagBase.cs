/*
 * Frames outgoing diag data and rebuilds incoming diag packets from a byte stream. Send drops
 * non-Data packets and prefixes DiagHeader plus an FTM header, which by default is the payload
 * length. NotifyObserver runs a state machine that persists across calls: a first byte picks
 * async-log or response framing, the header bytes fix the payload length, and CompletePacket fires
 * once header plus payload are buffered. Each completed packet goes to post-processing observers,
 * then to a subclass hook, then a Notification carrying the FTM ID is sent down and the state
 * returns to NEW_PACKET.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SELSATRO.Framework
{
    /// <summary>
    /// Base Class for Talvavan's Diag protocol
    /// </summary>
    public class ProtocolDiagBase : ProtocolBase
    {
        public const Byte DiagLogCmdCode = 0x10;
        public const Byte DiagBadCmdCode = 0x13;
        public const Byte DiagSubsysCmdCode = 0x4B;
        const byte DiagSubsysFtmID = 11;

        const int DefaultSendSyncTimeout = 4000;

        protected readonly Byte[] DiagHeader;
        protected const int AsyncLogHeaderLength = 16;
        protected const int AsyncLogCodeIndex = 6;

        /// <summary>
        /// Kept across NotifyObserver calls, so one packet may arrive split over several incoming
        /// chunks.
        /// </summary>
        private ReceiveState receiveState = ReceiveState.NEW_PACKET;
        private DiagPacketDataType packetDataType;

        protected const int BT_DIAG_HEADER_LENGTH = 12;
        private int gotHeaderLength;
        private int payloadLength;

        private List<byte> incomingDataToSendAfterPostProcessing = new List<byte>();
        /// <summary>
        /// Separate from the base receiveDataNotifier; it receives each completed raw packet,
        /// header included.
        /// </summary>
        private GenericNotifier<IncomingPacketData> receiveDataNotifierPostProcessing = new GenericNotifier<IncomingPacketData>();

        /// <summary>
        /// Added to the async log payload length, since the length field excludes the trailing CRC
        /// bytes.
        /// </summary>
        protected int FTM_LOG_CRC_LENGTH = 2;

        protected List<byte> currentPacketReceived = new List<byte>();

        public virtual UInt16 FtmCommandCode
        {
            get { return 0xFFFF; }
        }
        protected virtual int FtmHeaderLength
        {
            get { return 2; }
        }

        public override bool ReceiveStateIsNewPacket
        {
            // False while a partial packet is buffered, which lets callers tell whether the stream
            // is between packets.
            get { return receiveState == ReceiveState.NEW_PACKET; }
        }

        public virtual UInt16[] LogCodes
        {
            get { return new UInt16[0]; }
        }

        protected ProtocolDiagBase()
        {
            // Calls the virtual FtmCommandCode from the base constructor, so an override runs
            // before the subclass constructor body and must not rely on fields set there. With the
            // default 0xFFFF this gives the four bytes 0x4B, 11, 0xFF, 0xFF.
            DiagHeader = new byte[] { DiagSubsysCmdCode, DiagSubsysFtmID }.Concat(BitConverter.GetBytes(FtmCommandCode)).ToArray();
        }

        public override void Send(OutgoingPacketData packetData)
        {
            // Non-Data packets are swallowed here and never reach lower levels.
            if (packetData.type != PacketDataType.Data)
                return;

            OutgoingPacketData packetDataWithHeader = AddDiagHeader(packetData);
            base.Send(packetDataWithHeader);
        }

        protected virtual byte[] CreateFtmHeader(OutgoingPacketData packetData)
        {
            // The length is cast to UInt16, so lengths above 65535 wrap; BitConverter writes the
            // two bytes in machine byte order.
            return BitConverter.GetBytes((UInt16)packetData.bytes.Length);
        }

        OutgoingPacketData AddDiagHeader(OutgoingPacketData packetData)
        {
            byte[] ftmHeader = CreateFtmHeader(packetData);
            // Example with defaults: a 3-byte payload becomes 4 header bytes, 2 length bytes and
            // the 3 payload bytes, 9 bytes in total.
            return new OutgoingPacketData(DiagHeader.Concat(ftmHeader).Concat(packetData.bytes).ToArray(), false);
        }

        public override void NotifyObserver(IncomingPacketData packetData)
        {
            LogDebugLine("Got incoming data: " + Conversions.ByteArrayToHexString(packetData.bytes) + " ReceiveState: " + receiveState.ToString());
            for (int i = 0; i < packetData.bytes.Length; ++i)
            {
                if (receiveState == ReceiveState.NEW_PACKET)
                {
                    // A first byte of 16 marks an async log, whose header is 16 bytes long
                    // including that byte.
                    if (packetData.bytes[i] == ProtocolDiagBase.AsyncLogHeaderLength)
                    {
                        packetDataType = DiagPacketDataType.ASYNC_LOG;
                        gotHeaderLength = ProtocolDiagBase.AsyncLogHeaderLength;
                    }
                    else if (packetData.bytes[i] == ProtocolDiagBase.DiagSubsysCmdCode)
                    {
                        packetDataType = DiagPacketDataType.RESPONSE_MESSAGE;
                        // With the defaults this is 4 + 2 = 6 header bytes.
                        gotHeaderLength = DiagHeader.Length + FtmHeaderLength;
                    }
                    else
                    {
                        IncomingPacketData errPacket = new IncomingPacketData(PacketDataType.WarningMessage, "Unexpected diag command code: 0x" + packetData.bytes[i].ToString("X2"));
                        receiveDataNotifier.NotifyObservers(errPacket);
                        // The state stays NEW_PACKET, so unknown bytes are reported one by one
                        // until a recognized first byte resynchronizes the stream.
                        continue;
                    }
                    currentPacketReceived.Add(packetData.bytes[i]);
                    receiveState = ReceiveState.GETTING_HEADER;
                }
                else if (receiveState == ReceiveState.GETTING_HEADER)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    if (currentPacketReceived.Count == gotHeaderLength)
                    {
                        if (packetDataType == DiagPacketDataType.ASYNC_LOG)
                        {
                            // Reads the 16-bit length at header offset 2, drops the 12-byte BT
                            // header and adds the CRC. Example: a field of 30 gives 30 - 12 + 2 =
                            // 20 payload bytes, so the packet completes at 36 bytes.
                            payloadLength = (ushort)BitConverter.ToUInt16(currentPacketReceived.ToArray(), 2) - BT_DIAG_HEADER_LENGTH + FTM_LOG_CRC_LENGTH;
                        }
                        else if (packetDataType == DiagPacketDataType.RESPONSE_MESSAGE)
                        {
                            payloadLength = CalculatePayloadLength();
                        }
                        receiveState = ReceiveState.GETTING_PAYLOAD;
                        // Needed because the GETTING_PAYLOAD branch only checks the count after
                        // adding a byte, so a zero-length packet would otherwise swallow the next
                        // packet's first byte.
                        if (payloadLength == 0)
                            CompletePacket();
                    }
                }
                else if (receiveState == ReceiveState.GETTING_PAYLOAD)
                {
                    currentPacketReceived.Add(packetData.bytes[i]);
                    // A payload length of zero is handled when the header completes, since at
                    // least one payload byte is added before this check.
                    if (currentPacketReceived.Count == gotHeaderLength + payloadLength)
                    {
                        CompletePacket();
                    }
                }
            }
        }

        private void CompletePacket()
        {
                        // Runs before the hooks and before Clear, so the hooks can still read
                        // currentPacketReceived.
                        receiveDataNotifierPostProcessing.NotifyObservers(new IncomingPacketData(currentPacketReceived.ToArray(), false));
                        if (packetDataType == DiagPacketDataType.ASYNC_LOG)
                        {
                            HandleCompleteAsyncLog();
                        }
                        else if (packetDataType == DiagPacketDataType.RESPONSE_MESSAGE)
                        {
                            HandleCompleteResponseMessage();
                        }
                        currentPacketReceived.Clear();
                        // Sent down after every completed packet, whatever its type.
                        sendDataNotifier.NotifyObservers(new OutgoingPacketData(PacketDataType.Notification, ProtocolDiagBase.DiagSubsysFtmID));
                        receiveState = ReceiveState.NEW_PACKET;
        }

        protected virtual int CalculatePayloadLength()
        {
            // Skips the DiagHeader bytes and converts the next two bytes, the FTM header, into the
            // payload length.
            return (int)Conversions.ByteArrayToUint(currentPacketReceived.Skip(DiagHeader.Length).ToArray(), 2, false);
        }

        protected virtual void HandleCompleteAsyncLog()
        {
        }

        protected virtual void HandleCompleteResponseMessage()
        {
        }

        /// <summary>
        /// Register an observer to be called after Talvavan processing
        /// </summary>
        public void RegisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.RegisterObserver(observer);
        }

        /// <summary>
        /// Removes and observer to be called after Talvavan processing
        /// </summary>
        public void UnregisterReceiveDataObserverPostProcessing(IObserver<IncomingPacketData> observer)
        {
            receiveDataNotifierPostProcessing.UnregisterObserver(observer);
        }

        void LogDebugLine(String line)
        {
        }

        private enum ReceiveState
        {
            NEW_PACKET,
            GETTING_HEADER,
            GETTING_PAYLOAD
        }
        private enum DiagPacketDataType
        {
            ASYNC_LOG,
            RESPONSE_MESSAGE
        }
    }
}
