/*
 * Presents the fields of a CommandCompleteForRoleDiscovery packet as an ordered list of
 * PacketFieldInfo entries, and writes hex text edited through that list back into the packet. The
 * constructor fills the list straight away. UpdateFieldInfoFromPacket rebuilds the list from the
 * packet's UserFields, and UpdatePacketFromFieldInfo maps a list position back to the matching
 * field. Both methods rely on one shared order: Num HCI Command Packets, Command OpCode, Status,
 * Connection_Handle, Current_Role.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandCompleteForRoleDiscoveryInfo : PacketInfoBase
  {
    public CommandCompleteForRoleDiscoveryInfo(CommandCompleteForRoleDiscovery packet)
		: base(packet)
	  {
		  // Filling the list here means the field entries exist as soon as the object does, with
		  // no separate call needed.
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Command Complete For Role Discovery"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      CommandCompleteForRoleDiscovery		thisPacket = (CommandCompleteForRoleDiscovery)this.packet;

			// Clearing first lets this method run again after the packet changes without appending
			// a second set of entries.
			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
			// The opcode is shown as a hex value and also decoded to text. It is the one entry
			// here whose first flag is false, and its position is the one the setter refuses.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false));
			// The 0000 and 0EFF strings repeat the range in the description; the setter below
			// stores any 32-bit value without comparing against them.
			fieldInfoList.Add(new PacketFieldInfo("Connection_Handle", "Connection_Handle to be used to identify which connection the Role_Discovery command was issued on. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(thisPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true));
			fieldInfoList.Add(new PacketFieldInfo("Current_Role", CommandCompleteForRoleDiscovery.UserFieldsWrapper.CurrentRoleInfo.CurrentRoleToDescription(), 8, FormatValue(thisPacket.UserFields.CurrentRole, 8, false), CommandCompleteForRoleDiscovery.UserFieldsWrapper.CurrentRoleInfo.CurrentRoleToString(CommandCompleteForRoleDiscovery.UserFieldsWrapper.CurrentRoleInfo.ValueToCurrentRole(thisPacket.UserFields.CurrentRole)), "", "", true, false));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandCompleteForRoleDiscovery		thisPacket = (CommandCompleteForRoleDiscovery)this.packet;

			// i starts at -1 and each ++i moves one position, so index 3 passes four tests and
			// sets ConnectionHandle. An index below 0 or above 4 matches nothing and leaves the
			// packet unchanged.
			int		i = -1;

			// Text is parsed as base 16. Non-hex input throws FormatException and values wider
			// than 32 bits throw OverflowException, in both cases before the field is assigned.
			if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i) throw (new Exception("Tried to set non-settable field CommandOpcode"));
			else if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.CurrentRole = Convert.ToUInt32(value, 16);
    }

  }
}
