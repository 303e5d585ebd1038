/*
 * Builds the editable field list for the command-complete packet of the priority-weight set
 * command and writes edited hex text back into its UserFields. It lists NumHciCommandPackets,
 * CommandOpcode, Status and SubOpcode in that order. The constructor fills the list straight away.
 * UpdatePacketFromFieldInfo counts through the same order to find the field, so the two methods
 * share the index layout.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForSetMptaPriorityWeightInfo : PacketInfoBase
	{	
		public CommandCompleteForSetMptaPriorityWeightInfo(CommandCompleteForSetMptaPriorityWeight packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Set Mpta Priority Weight";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Vendor Specific";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForSetMptaPriorityWeight packetObj = (CommandCompleteForSetMptaPriorityWeight)this.packet;
			
			// The list is cleared before rebuilding so that repeated calls replace the entries
			// rather than append to them.
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// The sub-opcode is shown through this packet's own nested SubOpcodeInfo rather than a
			// shared helper.
			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForSetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packetObj.UserFields.SubOpcode, 8), CommandCompleteForSetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForSetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packetObj.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForSetMptaPriorityWeight packetObj = (CommandCompleteForSetMptaPriorityWeight)this.packet;

			int tempIndex = -1;

			// Index 0 sets the count, 1 and 3 throw because those fields are not settable, and 2
			// sets Status.
			if (index == ++tempIndex)
				packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++tempIndex)
				packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				// Throwing here stops the edit before any field is written, so a rejected
				// SubOpcode edit leaves the packet as it was.
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			
			// An index of 4 or more matches no branch and returns quietly without a change.
			return;
		}
	}
}
