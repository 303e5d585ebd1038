/*
 * Shows a RoleChange event as Status, BD_ADDR and New_Role field entries and writes hex text
 * edited in them back into the packet. UpdateFieldInfoFromPacket, also called by the constructor,
 * builds the list. UpdatePacketFromFieldInfo uses the same position order to choose the field to
 * set.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class RoleChangeInfo : PacketInfoBase
  {
    public RoleChangeInfo(RoleChange packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Role Change"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      RoleChange		thisPacket = (RoleChange)this.packet;

			// Clearing first keeps exactly three entries after every rebuild.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false));
			// BD_ADDR is 48 bits wide, which is why its setter parses into a UInt64 rather than a
			// UInt32.
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "BD_ADDR of the Device for which a role change has completed", 48, FormatValue(thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true));
			// New_Role is decoded to text by the nested NewRoleInfo class under
			// RoleChange.UserFieldsWrapper.
			fieldInfoList.Add(new PacketFieldInfo("New_Role", RoleChange.UserFieldsWrapper.NewRoleInfo.NewRoleToDescription(), 8, FormatValue(thisPacket.UserFields.NewRole, 8, false), RoleChange.UserFieldsWrapper.NewRoleInfo.NewRoleToString(RoleChange.UserFieldsWrapper.NewRoleInfo.ValueToNewRole(thisPacket.UserFields.NewRole)), "", "", true, false));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      RoleChange		thisPacket = (RoleChange)this.packet;

			// i counts positions from 0: index 1 sets BdAddr, index 2 sets NewRole, and any other
			// unmatched index changes nothing.
			int		i = -1;

			// Base-16 parsing throws FormatException for non-hex text and OverflowException if the
			// value is too wide for the target type.
			if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
			else if (index == ++i) thisPacket.UserFields.NewRole = Convert.ToUInt32(value, 16);
    }

  }
}
