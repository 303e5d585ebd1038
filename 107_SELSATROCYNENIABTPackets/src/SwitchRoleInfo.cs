/*
 * Shows a SwitchRole packet as two field entries, BD_ADDR and Role, and writes hex text edited in
 * them back into the packet. The constructor fills the list through UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo treats index 0 as BdAddr and index 1 as Role, matching the order in
 * which the list is built.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class SwitchRoleInfo : PacketInfoBase
  {
    public SwitchRoleInfo(SwitchRole packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Switch Role"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      SwitchRole		thisPacket = (SwitchRole)this.packet;

			// Clearing first keeps the list at exactly two entries when it is rebuilt.
			fieldInfoList.Clear();

			// The 48-bit address is why the setter parses this field into a UInt64.
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR for the connected device with which a role switch is to be performed", 48, FormatValue(thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true));
			// Role is decoded to text by the nested RoleInfo class under
			// SwitchRole.UserFieldsWrapper.
			fieldInfoList.Add(new PacketFieldInfo("Role", SwitchRole.UserFieldsWrapper.RoleInfo.RoleToDescription(), 8, FormatValue(thisPacket.UserFields.Role, 8, false), SwitchRole.UserFieldsWrapper.RoleInfo.RoleToString(SwitchRole.UserFieldsWrapper.RoleInfo.ValueToRole(thisPacket.UserFields.Role)), "", "", true, false));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      SwitchRole		thisPacket = (SwitchRole)this.packet;

			int		i = -1;

			// Any index other than 0 or 1 changes nothing. Non-hex text throws FormatException
			// before the field is assigned.
			if (index == ++i) thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
			else if (index == ++i) thisPacket.UserFields.Role = Convert.ToUInt32(value, 16);
    }

  }
}
