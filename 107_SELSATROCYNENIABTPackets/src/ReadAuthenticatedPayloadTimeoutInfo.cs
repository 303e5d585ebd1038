/*
 * Shows the request to read an authenticated payload timeout as a single Connection_Handle field,
 * bounded by "0000" and "0EFF", and writes an edited hex handle back into the packet. Index 0 is
 * the only position that changes anything.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadAuthenticatedPayloadTimeoutInfo : PacketInfoBase
    {
        public ReadAuthenticatedPayloadTimeoutInfo(ReadAuthenticatedPayloadTimeout packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Read Authenticated Payload Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            ReadAuthenticatedPayloadTimeout packetInfoPacket = (ReadAuthenticatedPayloadTimeout)packet;
            fieldInfoList.Clear();
            // This is the only entry, so it sits at index 0 in the list.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle used to identify a connection. Range: 0x0000-0x0EFF.  Reserved for future use (0x0F00 - 0x0FFF)", 16, FormatValue(packetInfoPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ReadAuthenticatedPayloadTimeout packetInfoPacket = (ReadAuthenticatedPayloadTimeout)packet;
            int currentIndex = -1;
            if (index == ++currentIndex)
            {
                // For example, "0EFF" stores 3839.
                packetInfoPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
