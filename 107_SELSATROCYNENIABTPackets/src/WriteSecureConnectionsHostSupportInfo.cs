/*
 * Presents the request to write the secure connections host support setting as one 8-bit field,
 * and writes an edited hex value back into the packet. The description and the readable name come
 * from SecureConnectionsHostSupportInfo, nested in this packet's own UserFieldsWrapper.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteSecureConnectionsHostSupportInfo : PacketInfoBase
    {
        public WriteSecureConnectionsHostSupportInfo(WriteSecureConnectionsHostSupport packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Write Secure Connections Host Support"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            WriteSecureConnectionsHostSupport packetInfoPacket = (WriteSecureConnectionsHostSupport)packet;
            fieldInfoList.Clear();
            // The value is converted to the nested enum and then to its name, so the list shows a
            // readable label next to the hex.
            fieldInfoList.Add(new PacketFieldInfo("Secure_Connections_Host_Support", WriteSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.SecureConnectionsHostSupportToDescription(), 8, FormatValue(packetInfoPacket.UserFields.SecureConnectionsHostSupport, 8, false), WriteSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.SecureConnectionsHostSupportToString(WriteSecureConnectionsHostSupport.UserFieldsWrapper.SecureConnectionsHostSupportInfo.ValueToSecureConnectionsHostSupport(packetInfoPacket.UserFields.SecureConnectionsHostSupport)), "", "", true, false, false, (DataEntryMode)0));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            WriteSecureConnectionsHostSupport packetInfoPacket = (WriteSecureConnectionsHostSupport)packet;
            int currentIndex = -1;
            // Index 0 is the only branch, matching the single entry in the list.
            if (index == ++currentIndex)
            {
                // For example, "01" stores 1; the parse accepts wider hex than the 8 bits shown.
                packetInfoPacket.UserFields.SecureConnectionsHostSupport = Convert.ToUInt32(value, 16);
            }
        }
    }
}
