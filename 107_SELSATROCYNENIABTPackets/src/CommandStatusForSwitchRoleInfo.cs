/*
 * Shows a CommandStatusForSwitchRole packet as three field entries (Status, Num HCI Command
 * Packets, Command OpCode) and writes hex text edited in them back into the packet. The
 * constructor builds the list and UpdateFieldInfoFromPacket rebuilds it on demand.
 * UpdatePacketFromFieldInfo finds the target field by counting positions in that same order, so
 * changing the order in one method requires the same change in the other.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandStatusForSwitchRoleInfo : PacketInfoBase
  {
    public CommandStatusForSwitchRoleInfo(CommandStatusForSwitchRole packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Command Status For Switch Role"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      CommandStatusForSwitchRole		thisPacket = (CommandStatusForSwitchRole)this.packet;

			// Rebuilding starts from an empty list, so repeated calls leave exactly three entries.
			fieldInfoList.Clear();

			// Status 0x00 is decoded with CommandStatusInfo, 0x01 through 0xFF with ErrorCodeInfo,
			// and larger values get no decoded text. For example, 0x00 shows command-status text,
			// 0x05 shows error-code text, and 0x100 shows only its hex value.
			if (thisPacket.UserFields.Status == 0x00U)
				fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false));
			else if ((thisPacket.UserFields.Status >= 0x01U) && (thisPacket.UserFields.Status <= 0xFFU))
				fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false));
			else
				fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8, false), "", "", "", true, false));

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
			// Unlike the two entries before it, this one has false as its first flag, and the
			// setter throws for its position.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandStatusForSwitchRole		thisPacket = (CommandStatusForSwitchRole)this.packet;

			// With i starting at -1, the first test checks index 0. Index 2 reaches the throw, and
			// indexes outside 0 to 2 fall through with no effect.
			int		i = -1;

			// Base-16 parsing rejects non-hex text with FormatException and values wider than 32
			// bits with OverflowException.
			if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i) throw (new Exception("Tried to set non-settable field CommandOpcode"));
    }

  }
}
