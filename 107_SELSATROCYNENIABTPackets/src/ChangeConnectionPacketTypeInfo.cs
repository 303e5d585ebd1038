/*
 * Shows and edits a ChangeConnectionPacketType packet as two rows. The handle row is fixed, but
 * the packet-type row takes its description and text from ACL or synchronous tables depending on
 * the stored number. Rows are rebuilt from the packet on construction and on each
 * UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo writes a hex string back by row
 * position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ChangeConnectionPacketTypeInfo : PacketInfoBase
    {
        public ChangeConnectionPacketTypeInfo(ChangeConnectionPacketType packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Change Connection Packet Type"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            ChangeConnectionPacketType p = packet as ChangeConnectionPacketType;
            // The list is cleared first, so a later refresh replaces the two rows instead of
            // appending more. This keeps row positions in line with the setter.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection_Handle to be used to for transmitting and receiving voice or data." + " " + "Returned from creating a connection." + " " + "Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "", 
                true, 
                true));
            // The value picks its lookup tables: 0x18 and 0x100 fall in the ACL ranges, and 0x60
            // lies in 0x20–0xE0, so it uses the synchronous tables. Values from 0xE1 to 0xFF, or
            // above 0xFFFF, reach the last branch and get only the raw hex.
            if (((p.UserFields.PacketType >= 0x0) && (p.UserFields.PacketType <= 0x1f)) ||
                ((p.UserFields.PacketType >= 0x100) && (p.UserFields.PacketType <= 0xffff)))
            {
                fieldInfoList.Add(new PacketFieldInfo("Packet Type", AclPacketTypeInfo.AclPacketTypeToDescription(),
                    16, FormatValue(p.UserFields.PacketType, 16), AclPacketTypeInfo.AclPacketTypeToString(AclPacketTypeInfo.ValueToAclPacketType(p.UserFields.PacketType)),
                    "", "",
                    true,
                    true));
            }
            else if ((p.UserFields.PacketType >= 0x20) && (p.UserFields.PacketType <= 0xe0))
            {
                fieldInfoList.Add(new PacketFieldInfo("Packet Type", SynchronousPacketTypeInfo.SynchronousPacketTypeToDescription(),
                    16, FormatValue(p.UserFields.PacketType, 16), SynchronousPacketTypeInfo.SynchronousPacketTypeToString(SynchronousPacketTypeInfo.ValueToSynchronousPacketType(p.UserFields.PacketType)),
                    "", "",
                    true,
                    true));
            }
            else
            {
                fieldInfoList.Add(new PacketFieldInfo("Packet Type", "",
                    16, FormatValue(p.UserFields.PacketType, 16), "",
                    "", "", 
                    true, 
                    true));
            }
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            ChangeConnectionPacketType p = packet as ChangeConnectionPacketType;
            // Index 0 sets the handle and 1 the packet type. Text is read as base 16, so "0018"
            // stores 24; non-hex text throws FormatException, and anything above 0xFFFFFFFF throws
            // OverflowException.
            int i = -1;
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.PacketType = Convert.ToUInt32(value, 16); }
        }
    }
}
