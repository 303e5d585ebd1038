/*
 * Turns an AddScoConnection packet into two editable rows and writes edited hex text back into it.
 * The constructor fills the rows from the packet's UserFields at once. UpdateFieldInfoFromPacket
 * rebuilds the rows, and UpdatePacketFromFieldInfo picks the field to set from the row's position,
 * so the two methods must list fields in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class AddScoConnectionInfo : PacketInfoBase
    {
        public AddScoConnectionInfo(AddScoConnection packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Add Sco Connection"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            AddScoConnection p = packet as AddScoConnection;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "Connection Handle for the ACL connection being used to create an SCO connection." + "Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                16, FormatValue(p.UserFields.ConnectionHandle, 16), "",
                "", "", 
                true, 
                true));
            // The text column is built in two steps: the number is first mapped to a synchronous
            // packet type, and that type is then named.
            fieldInfoList.Add(new PacketFieldInfo("Packet Type", SynchronousPacketTypeInfo.SynchronousPacketTypeToDescription(),
                16, FormatValue(p.UserFields.PacketType, 16), SynchronousPacketTypeInfo.SynchronousPacketTypeToString(SynchronousPacketTypeInfo.ValueToSynchronousPacketType(p.UserFields.PacketType)),
                "", "",
                true,
                true));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            AddScoConnection p = packet as AddScoConnection;
            // Each ++i moves to the next row before the compare, so 0 is the handle and 1 the
            // packet type; any other index changes nothing.
            int i = -1;
            if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.PacketType = Convert.ToUInt32(value, 16); }
        }
    }
}
