/*
 * Adapts ZigBee TABI traffic to a diagnostic FTM channel built on ProtocolDiagBase. Outgoing
 * packets lose their first four bytes before going to the base Send, and CreateFtmHeader supplies
 * the 2-byte command id as their FTM header. Incoming async logs, which the base class gathers in
 * currentPacketReceived, are rebuilt by HandleCompleteAsyncLog into a TABI id and length header
 * followed by the log payload, then passed to receive observers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELSATRO.CYNENIA.ZigBee
{
    public class ProtocolDiag : Framework.ProtocolDiagBase
    {
        private const ushort Ftm15p4HciUserCmdId = 0;
        private const ushort TABI_CMDHEADER_LEN = 4;

        private readonly int ftmHeaderLength;
        /// <summary>
        /// Two bytes, since the id is a ushort; with the 4 below this gives an FTM header length of
        /// 6.
        /// </summary>
        private readonly byte[] FtmHeaderCmdId = BitConverter.GetBytes((ushort)Ftm15p4HciUserCmdId);

        /// <summary>
        /// Maps packet types to async log codes; only Event is registered, so LogCodes holds just
        /// that one code.
        /// </summary>
        private readonly Dictionary<ZigBeePacketDataType, ushort> logCodes =
            new Dictionary<ZigBeePacketDataType, ushort>
                {
                     {ZigBeePacketDataType.Event, (ushort) 6571}
                };

        public ProtocolDiag()
        {
            ftmHeaderLength = FtmHeaderCmdId.Length + TABI_CMDHEADER_LEN;
        }

        internal int FtmCrcLength
        {
            // Forwards to the base class field; the property has no getter.
            set { FTM_LOG_CRC_LENGTH = value; }
        }

        public override ushort FtmCommandCode
        {
            get { return 5; }
        }

        protected override int FtmHeaderLength
        {
            get { return ftmHeaderLength; }
        }

        public override ushort[] LogCodes
        {
            get { return logCodes.Values.ToArray(); }
        }

        public override void Send(Framework.OutgoingPacketData packetData)
        {
            // Packets shorter than the 4-byte TABI id are dropped without notice; exactly 4 bytes
            // sends an empty command.
            if (packetData.bytes.Length < 4)
            {
                return;
            }

            byte[] ftmCommandBytes = new byte[packetData.bytes.Length - 4];

            //the first 4 bytes are not sent over FTM
            if (packetData.bytes.Length >= 4)
            {
                System.Array.Copy(packetData.bytes, 4, ftmCommandBytes, 0, packetData.bytes.Length - 4);
            }

            base.Send(new Framework.OutgoingPacketData(ftmCommandBytes, false));
        }

        protected override byte[] CreateFtmHeader(Framework.OutgoingPacketData packetData)
        {
            // Returns a fresh copy so the caller cannot alter the shared id array.
            return FtmHeaderCmdId.ToArray();
        }

        protected override int CalculatePayloadLength()
        {
            // Skips the diag header and the 2-byte command id to reach the length field of the
            // received log.
            return (int)Framework.Conversions.ByteArrayToUint(currentPacketReceived.Skip(DiagHeader.Length + FtmHeaderCmdId.Length).ToArray(), 2, false);
        }

        protected override void HandleCompleteAsyncLog()
        {
            // The log code is a ushort at byte offset 6 of the received log, and the TABI message
            // starts at offset 16.
            ushort FtmHciLogCode = BitConverter.ToUInt16(currentPacketReceived.ToArray(), 6);
            int tabiPayloadLength = currentPacketReceived.Count - 16;
            // Eight extra bytes leave room for the 4-byte TABI id and the 4-byte payload length.
            // Example: a 20-byte log gives a 4-byte payload and a 12-byte array of 10 00 00 00, 04
            // 00 00 00 and the four payload bytes.
            byte[] payloadAndLengthHeaders = new byte[8 + tabiPayloadLength];
            List<byte> apiHeaders = new List<byte>();
            byte[] uartTABIIDBytes = new byte[] { 0x10, 0x00, 0x00, 0x00 };
            byte[] payloadLength;

            // For any other log code no header is added, so the payload lands at index 0 and the
            // last 8 bytes stay zero.
            if (FtmHciLogCode == logCodes[ZigBeePacketDataType.Event])
            {
                apiHeaders.AddRange(uartTABIIDBytes);
                payloadLength = BitConverter.GetBytes(tabiPayloadLength);
                apiHeaders.AddRange(payloadLength);
            }
            //copy header
            apiHeaders.CopyTo(payloadAndLengthHeaders);
            //copy remainder of async log TLV's value which contains TABI message
            currentPacketReceived.CopyTo(16, payloadAndLengthHeaders, apiHeaders.Count, tabiPayloadLength);
            receiveDataNotifier.NotifyObservers(new Framework.IncomingPacketData(payloadAndLengthHeaders, false));
        }
    }
}
