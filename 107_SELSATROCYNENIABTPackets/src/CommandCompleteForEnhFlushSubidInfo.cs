/*
 * Builds the editable field list for a command-complete packet with four entries,
 * NumHciCommandPackets, CommandOpcode, Status and Subopcode, and writes edited hex text back into
 * the packet's UserFields. The constructor fills the list at once, so a new instance is ready to
 * show. The order in which UpdateFieldInfoFromPacket adds entries is the index that
 * UpdatePacketFromFieldInfo matches on, so both methods must keep the same sequence.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForEnhFlushSubidInfo : PacketInfoBase
	{	
		public CommandCompleteForEnhFlushSubidInfo(CommandCompleteForEnhFlushSubid packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Enh Flush Subid";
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
			CommandCompleteForEnhFlushSubid packetObj = (CommandCompleteForEnhFlushSubid)this.packet;
			
			// Clearing first lets this method run again after an edit without duplicating entries.
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "ENH_FLUSH_SUBID", 8, FormatValue(packetObj.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Default));
			// The opcode's text takes two steps: ValueToCommandOpcode maps the raw number, then
			// CommandOpcodeToString names the result.
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetObj.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetObj.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetObj.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetObj.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("SubOpcode", "", 8, FormatValue(packetObj.UserFields.Subopcode, 8), "", "", "", false, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForEnhFlushSubid packetObj = (CommandCompleteForEnhFlushSubid)this.packet;

			int tempIndex = -1;

			// tempIndex is pre-incremented before each compare, so the branches test 0, 1, 2 and 3
			// in list order. An index of 2 fails the first two tests and sets Status.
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
				throw new Exception("Tried to set non-settable field Subopcode");
			}
			
			// Text is parsed as hex, so "0A" stores 10. An index above 3 matches no branch and
			// leaves the packet unchanged.
			return;
		}
	}
}
