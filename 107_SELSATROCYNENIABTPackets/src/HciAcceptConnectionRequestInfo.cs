/*
 * Displays and edits an HciAcceptConnectionRequest packet as two rows: a 48-bit device address and
 * a role. The role's description and text come from tables nested in the packet's
 * UserFieldsWrapper. Rows are built in the constructor, and the setter writes hex text back by row
 * position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciAcceptConnectionRequestInfo : PacketInfoBase
    {
        public HciAcceptConnectionRequestInfo(HciAcceptConnectionRequest packet) : base(packet) { UpdateFieldInfoFromPacket(); }
		
        public override string Name { get { return "Hci Accept Connection Request"; } }
        public override string DisplayGroup { get { return "Link Control"; } }
        public override void UpdateFieldInfoFromPacket()
        {
            HciAcceptConnectionRequest p = packet as HciAcceptConnectionRequest;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the Device to be connected",
                48, FormatValue(p.UserFields.BdAddr, 48), "",
                "", "", 
                true, 
                true));
            fieldInfoList.Add(new PacketFieldInfo("Role", HciAcceptConnectionRequest.UserFieldsWrapper.RoleInfo.RoleToDescription(),
                8, FormatValue(p.UserFields.Role, 8), HciAcceptConnectionRequest.UserFieldsWrapper.RoleInfo.RoleToString(HciAcceptConnectionRequest.UserFieldsWrapper.RoleInfo.ValueToRole(p.UserFields.Role)),
                "", "",
                true,
                false));
        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HciAcceptConnectionRequest p = packet as HciAcceptConnectionRequest;
            // The address is parsed with ToUInt64 because 48 bits do not fit the 32-bit parser
            // used for the role. No 48-bit bound is checked, so up to 64 bits are accepted; longer
            // input throws OverflowException.
            int i = -1;
            if (index == ++i) { p.UserFields.BdAddr = Convert.ToUInt64(value, 16); }
            else if (index == ++i) { p.UserFields.Role = Convert.ToUInt32(value, 16); }
        }
    }
}
