/*
 * Presents the request to write an authenticated payload timeout as two fields, Connection_Handle
 * and Authenticated_Payload_Timeout, and writes edited hex values back into the packet. Index 0
 * updates the handle and index 1 the timeout, following the order of the Add calls.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteAuthenticatedPayloadTimeoutInfo : PacketInfoBase
    {
        public WriteAuthenticatedPayloadTimeoutInfo(WriteAuthenticatedPayloadTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Authenticated Payload Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteAuthenticatedPayloadTimeout packetInfoPacket = (WriteAuthenticatedPayloadTimeout)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle used to identify a connection. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packetInfoPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, (DataEntryMode)0));
            // The timeout is bounded by "0001" and "FFFF" and counts 10 ms units: 0x0064 is 100,
            // giving 1,000 ms.
            fieldInfoList.Add(new PacketFieldInfo("Authenticated_Payload_Timeout", "Maximum amount of time specified between packets authenticated by a valid MIC. Range: 0x0001 to 0xFFFF, Time = N * 10 msec, Time Range: 10 msec to 655,350 msec", 16, FormatValue(packetInfoPacket.UserFields.AuthenticatedPayloadTimeout, 16, false), "", "0001", "FFFF", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteAuthenticatedPayloadTimeout packetInfoPacket = (WriteAuthenticatedPayloadTimeout)packet;
            // Pre-incrementing from -1 gives index 0 to the handle and 1 to the timeout; other
            // indices do nothing.
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                packetInfoPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++currentIndex)
            {
                // For example, "0BB8" stores 3000, which is 30,000 ms in 10 ms units.
                packetInfoPacket.UserFields.AuthenticatedPayloadTimeout = Convert.ToUInt32(value, 16);
            }
        }
    }
}
