/*
 * Shows a CommandStatusForFlowSpecification packet as three field entries and copies hex text
 * edited in them back into the packet. The constructor fills the list and
 * UpdateFieldInfoFromPacket rebuilds it. UpdatePacketFromFieldInfo writes by list position, so the
 * order Status, Num HCI Command Packets, Command OpCode must stay the same in both methods.
 */
using System;
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
  public class CommandStatusForFlowSpecificationInfo : PacketInfoBase
  {
    public CommandStatusForFlowSpecificationInfo(CommandStatusForFlowSpecification packet)
		: base(packet)
	  {
		  UpdateFieldInfoFromPacket();
	  }

		/// <summary>
		/// Description to display in packet select combo box
		/// </summary>
    override public string	Name
    {
			get { return "Command Status For Flow Specification"; }
    }

    override public string DisplayGroup
    {
			get { return "Link Policy"; }
    }

    override public void	UpdateFieldInfoFromPacket()
    {
      CommandStatusForFlowSpecification		thisPacket = (CommandStatusForFlowSpecification)this.packet;

			// Without this clear, each rebuild would append three more entries and shift every
			// later position the setter counts on.
			fieldInfoList.Clear();

			// The table used to decode Status depends on its value: 0x00 goes through
			// CommandStatusInfo, 0x01 to 0xFF through ErrorCodeInfo, and anything above 0xFF gets
			// a plain entry with no decoded text. For example, 0x0C takes the second branch and
			// 0x1FF the third.
			if (thisPacket.UserFields.Status == 0x00U)
				fieldInfoList.Add(new PacketFieldInfo("Status", CommandStatusInfo.CommandStatusToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(thisPacket.UserFields.Status)), "", "", true, false));
			else if ((thisPacket.UserFields.Status >= 0x01U) && (thisPacket.UserFields.Status <= 0xFFU))
				fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false));
			else
				fieldInfoList.Add(new PacketFieldInfo("Status", "", 8, FormatValue(thisPacket.UserFields.Status, 8, false), "", "", "", true, false));

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
			// This is the one entry whose first flag is false, matching the setter, which throws
			// for position 2.
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true));
		}

		/// <summary>
		/// Update packet from packet field info list
		/// </summary>
		override public void UpdatePacketFromFieldInfo(int index, string value)
    {
      CommandStatusForFlowSpecification		thisPacket = (CommandStatusForFlowSpecification)this.packet;

			// Each ++i moves to the next position. Index 1 sets NumHciCommandPackets, index 2
			// throws, and any other unmatched index changes nothing.
			int		i = -1;

			// A new Status value is not reflected in the list until UpdateFieldInfoFromPacket runs
			// again, and that rerun may pick a different decoding branch.
			if (index == ++i) thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++i) thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++i) throw (new Exception("Tried to set non-settable field CommandOpcode"));
    }

  }
}
