/*
 * Builds the editable field list for a level-config read command-complete packet and writes edited
 * hex text back into its UserFields. Five entries are listed in a fixed order:
 * NumHciCommandPackets, CommandOpcode, Status, SubOpcode and Prioritylevels.
 * UpdatePacketFromFieldInfo counts through that same order, so adding or moving an entry means
 * changing both methods together. The constructor fills the list at once.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForReadMptaLevelConfigInfo : PacketInfoBase
	{	
		public CommandCompleteForReadMptaLevelConfigInfo(CommandCompleteForReadMptaLevelConfig packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Read Mpta Level Config";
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
			CommandCompleteForReadMptaLevelConfig packetObj = (CommandCompleteForReadMptaLevelConfig)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			// Sub OpCode and PriorityLevels take their descriptions and value names from helper
			// types nested in the packet's UserFieldsWrapper, not from the shared
			// CommandOpcodeInfo or ErrorCodeInfo.
			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packetObj.UserFields.SubOpcode, 8), CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packetObj.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Default));
			// As with the other entries, the raw value is first mapped by ValueToPrioritylevels
			// and then turned into text by PrioritylevelsToString.
			this.fieldInfoList.Add(new PacketFieldInfo("PriorityLevels", CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.PrioritylevelsInfo.PrioritylevelsToDescription(), 8, FormatValue(packetObj.UserFields.Prioritylevels, 8), CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.PrioritylevelsInfo.PrioritylevelsToString(CommandCompleteForReadMptaLevelConfig.UserFieldsWrapper.PrioritylevelsInfo.ValueToPrioritylevels(packetObj.UserFields.Prioritylevels)), "", "", true, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForReadMptaLevelConfig packetObj = (CommandCompleteForReadMptaLevelConfig)this.packet;

			int tempIndex = -1;

			// The indexes run 0 to 4. Index 4, the last entry, sets Prioritylevels, and any higher
			// index changes nothing.
			if (index == ++tempIndex)
				packetObj.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				// CommandOpcode and SubOpcode reject edits by throwing, so a caller that lets
				// every row be edited has to handle the exception.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++tempIndex)
				packetObj.UserFields.Status = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			else if (index == ++tempIndex)
                packetObj.UserFields.Prioritylevels = Convert.ToUInt32(value, 16);
			
			// Values are parsed in base 16. A value such as "1FF" parses to 511 and is stored with
			// no check against the 8-bit width given in the list.
			return;
		}
	}
}
