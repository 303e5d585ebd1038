/*
 * Presents the Command Complete reply to a Link Key Request Negative Reply as an ordered list of
 * field entries and parses edited hex strings back into the packet's fields. Building and writing
 * share one order, Num HCI Command Packets, Command OpCode, Status, BD_ADDR, which the index chain
 * in UpdatePacketFromFieldInfo must mirror.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class CommandCompleteForLinkKeyRequestNegativeReplyInfo : PacketInfoBase
	{
		public CommandCompleteForLinkKeyRequestNegativeReplyInfo(CommandCompleteForLinkKeyRequestNegativeReply packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Command Complete For Link Key Request Negative Reply"; }
		}

		public override string DisplayGroup
		{
			get { return "Link Control"; }
		}

		public override void UpdateFieldInfoFromPacket()
		{
			// The cast relies on the stored packet being the type the constructor accepted; any
			// other type raises InvalidCastException.
			CommandCompleteForLinkKeyRequestNegativeReply theCastedPacket = (CommandCompleteForLinkKeyRequestNegativeReply)packet;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(theCastedPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(theCastedPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(theCastedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(theCastedPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(theCastedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Default));
			fieldInfoList.Add(new PacketFieldInfo("BD_ADDR", "", 48, FormatValue(theCastedPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, DataEntryMode.Default));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForLinkKeyRequestNegativeReply theCastedPacket = (CommandCompleteForLinkKeyRequestNegativeReply)packet;
			// Each else-if pre-increments before comparing, so the chain tests positions 0, 1, 2
			// and 3 in turn.
			int currentIndex = -1;

			if (index == ++currentIndex)
			{
				// Parses the text as base 16, so "0A" stores 10. Non-hex text raises
				// FormatException, and a value wider than 32 bits raises OverflowException.
				theCastedPacket.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				// Position 1 holds the opcode, which this method refuses to change by throwing
				// instead of writing.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.Status = System.Convert.ToUInt32(value, 16);
			}
			else if (index == ++currentIndex)
			{
				theCastedPacket.UserFields.BdAddr = System.Convert.ToUInt64(value, 16);
			}
		}
	}
}
