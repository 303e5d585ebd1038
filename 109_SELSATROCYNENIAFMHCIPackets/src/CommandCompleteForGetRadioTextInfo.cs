/*
 * Exposes a get-radio-text command-complete packet as an ordered list of displayable fields and
 * writes edited values back into the packet. The constructor fills the list at once through
 * UpdateFieldInfoFromPacket, which rebuilds it from the packet's UserFields.
 * UpdatePacketFromFieldInfo takes a position in that list plus a hex string and stores the parsed
 * value in the matching UserFields member. Both methods rely on the same nine-position order, so
 * adding or moving an entry in one must be mirrored in the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class CommandCompleteForGetRadioTextInfo : PacketInfoBase
	{
		public CommandCompleteForGetRadioTextInfo(CommandCompleteForGetRadioText packet)
			: base(packet)
		{
			// Runs after the base constructor, so a new instance already holds a full field list
			// before any edit arrives.
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Get Radio Text";
			}
		}

		public override string DisplayGroup
		{
			get
			{
				return "Receiver Control";
			}
		}

		public override void UpdateFieldInfoFromPacket()
		{
			CommandCompleteForGetRadioText packet = (CommandCompleteForGetRadioText)this.packet;
			// Clearing first lets the method be called again after an edit: it replaces every
			// entry instead of appending a second set.
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			// The opcode is shown with its decoded name. It is the only entry here built with
			// false in the eighth argument, where every other entry passes true, and the setter
			// throws for this position.
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Program Identification", "The RDS/RBDS program identification", 16, base.FormatValue(packet.UserFields.ProgramIdentification, 16, false), "", "", "", true, true, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Program Type", "The RDS/RBDS program type", 8, base.FormatValue(packet.UserFields.ProgramType, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Traffic Program Code Flag", CommandCompleteForGetRadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToDescription(), 8, base.FormatValue(packet.UserFields.TrafficProgramCodeFlag, 8, false), CommandCompleteForGetRadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.TrafficProgramCodeFlagToString(CommandCompleteForGetRadioText.UserFieldsWrapper.TrafficProgramCodeFlagInfo.ValueToTrafficProgramCodeFlag(packet.UserFields.TrafficProgramCodeFlag)), "", "1", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Text A B Flag", CommandCompleteForGetRadioText.UserFieldsWrapper.TextABFlagInfo.TextABFlagToDescription(), 8, base.FormatValue(packet.UserFields.TextABFlag, 8, false), CommandCompleteForGetRadioText.UserFieldsWrapper.TextABFlagInfo.TextABFlagToString(CommandCompleteForGetRadioText.UserFieldsWrapper.TextABFlagInfo.ValueToTextABFlag(packet.UserFields.TextABFlag)), "", "1", true, false, false, DataEntryMode.Decimal));
			// The stored length and the element count of RadioTextList are separate values. This
			// entry shows the stored length, while the next entry is sized by the element count.
			this.fieldInfoList.Add(new PacketFieldInfo("Radio Text Length", "", 8, base.FormatValue(packet.UserFields.RadioTextLength, 8, false), "", "", "40", true, false, true, DataEntryMode.Decimal));
			// The bit width comes from the list size: with 12 elements the field spans 12 * 8 = 96
			// bits and is shown as a single array-string value.
			this.fieldInfoList.Add(new PacketFieldInfo("Radio Text", "", packet.UserFields.RadioTextList.Count * 8, base.FormatValue(packet.UserFields.RadioTextList, packet.UserFields.RadioTextList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.ArrayString));
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForGetRadioText packet = (CommandCompleteForGetRadioText)this.packet;
			// Starting at -1 and pre-incrementing in each test gives positions 0, 1, 2 and so on,
			// in the order the list was built. An index past the last test matches nothing and
			// leaves the packet unchanged.
			int num = -1;
			if (index == ++num)
			{
				// Text is parsed as base 16 whatever the entry's DataEntryMode, so "1A" stores 26.
				// Non-hex characters make Convert throw FormatException, and values above
				// 0xFFFFFFFF throw OverflowException.
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Position 1 is the opcode, which has no setter path. The exception reaches the
				// caller instead of the edit being silently dropped.
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.ProgramIdentification = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.ProgramType = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.TrafficProgramCodeFlag = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.TextABFlag = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Only the number is stored. RadioTextList keeps its element count, so the width
				// of the text entry does not follow this value.
				packet.UserFields.RadioTextLength = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// The helper is given the list's element count. The loop below consumes the
				// returned string two hex digits at a time, one pair per element.
				value = base.AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.RadioTextList.Count);
				int index2 = 0;
				while (value.Length > 0)
				{
					// Each pass takes the next two hex digits as one element: for a three-element
					// list, "0A0B0C" yields 0x0A, 0x0B and 0x0C in order.
					string s = value.Substring(0, 2);
					value = value.Remove(0, 2);
					// Elements are overwritten in place and never added, so the list keeps the
					// size it had before the edit.
					packet.UserFields.RadioTextList[index2] = Convert.ToUInt32(s, 16);
					index2++;
				}
			}
		}
	}
}
