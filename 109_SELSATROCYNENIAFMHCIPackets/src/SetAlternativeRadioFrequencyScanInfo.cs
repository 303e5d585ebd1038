/*
 * Maps two packets of the alternative-frequency-list exchange to field lists. The request has no
 * user fields, so its list stays empty and edits are ignored. The command-complete reply shows six
 * fixed fields followed by one entry per element of AlternativeFrequencyListList. For the reply,
 * UpdateFieldInfoFromPacket defines the position order, and UpdatePacketFromFieldInfo walks the
 * same order with a running counter, so the variable-length tail lines up with the list indexes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
	public class GetAlternativeRadioFrequencyListInfo : PacketInfoBase
	{
		public GetAlternativeRadioFrequencyListInfo(GetAlternativeRadioFrequencyList packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Get Alternative Radio Frequency List";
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
			GetAlternativeRadioFrequencyList packet = (GetAlternativeRadioFrequencyList)this.packet;
			// The request carries no editable fields. The list is still cleared, so calling this
			// again leaves it empty.
			this.fieldInfoList.Clear();
		}

		/// <summary>
		/// With an empty field list there is no valid position, so every call returns without
		/// touching the packet.
		/// </summary>
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
		}
	}

	public class CommandCompleteForGetAlternativeRadioFrequencyListInfo : PacketInfoBase
	{
		public CommandCompleteForGetAlternativeRadioFrequencyListInfo(CommandCompleteForGetAlternativeRadioFrequencyList packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Command Complete For Get Alternative Radio Frequency List";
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
			CommandCompleteForGetAlternativeRadioFrequencyList packet = (CommandCompleteForGetAlternativeRadioFrequencyList)this.packet;
			this.fieldInfoList.Clear();
			this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, base.FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, base.FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, base.FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Decimal));
			this.fieldInfoList.Add(new PacketFieldInfo("Tune Frequency", "Currently tuned frequency", 32, base.FormatValue(packet.UserFields.TuneFrequency, 32, false), "", "", "", true, true, false, DataEntryMode.Frequency));
			this.fieldInfoList.Add(new PacketFieldInfo("Program Identification Code", "Current Program Identification code", 16, base.FormatValue(packet.UserFields.ProgramIdentificationCode, 16, false), "", "", "", true, false, false, DataEntryMode.Decimal));
			// The count is shown from its own stored value, while the number of entries added
			// below comes from the list's Count. The two are not checked against each other.
			this.fieldInfoList.Add(new PacketFieldInfo("Number Of Alternative Frequencies", "", 8, base.FormatValue(packet.UserFields.NumberOfAlternativeFrequencies, 8, false), "", "", "19", true, false, false, DataEntryMode.Decimal));
			for (int i = 0; i < packet.UserFields.AlternativeFrequencyListList.Count; i++)
			{
				// Each element gets its own 32-bit entry named by its index, so the field list
				// holds 6 entries plus one per list element.
				this.fieldInfoList.Add(new PacketFieldInfo("Alternative Frequency[" + i.ToString() + "]", "Alternative frequency in kHz", 32, base.FormatValue(packet.UserFields.AlternativeFrequencyListList[i].AlternativeFrequency, 32, false), "", "", "", true, true, false, DataEntryMode.Frequency));
			}
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			CommandCompleteForGetAlternativeRadioFrequencyList packet = (CommandCompleteForGetAlternativeRadioFrequencyList)this.packet;
			int num = -1;
			if (index == ++num)
			{
				packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				throw new Exception("Tried to set non-settable field CommandOpcode");
			}
			if (index == ++num)
			{
				packet.UserFields.Status = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Parsed as hex like every other field here, even though the entry is shown in
				// Frequency mode: "186A0" stores 100000.
				packet.UserFields.TuneFrequency = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				packet.UserFields.ProgramIdentificationCode = Convert.ToUInt32(value, 16);
				return;
			}
			if (index == ++num)
			{
				// Changing the stored count neither adds nor removes list elements, so the number
				// of entries after position 5 stays the same.
				packet.UserFields.NumberOfAlternativeFrequencies = Convert.ToUInt32(value, 16);
				return;
			}
			// Positions after the six fixed ones map to list elements. num is 5 on entry, so index
			// 6 hits element 0 and index 8 hits element 2. An index at or beyond 6 plus Count
			// matches nothing.
			for (int i = 0; i < packet.UserFields.AlternativeFrequencyListList.Count; i++)
			{
				if (index == ++num)
				{
					packet.UserFields.AlternativeFrequencyListList[i].AlternativeFrequency = Convert.ToUInt32(value, 16);
					return;
				}
			}
		}
	}
}
