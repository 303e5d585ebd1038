/*
 * Builds the editable field list for the priority-weight set command, with a fixed SubOpcode
 * followed by editable OpType and Level, and writes edited hex text back into UserFields. Each
 * entry's text comes from a helper nested in the packet's UserFieldsWrapper. The constructor fills
 * the list at once, and UpdatePacketFromFieldInfo relies on the add order as its index map.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class SetMptaPriorityWeightInfo : PacketInfoBase
	{	
		public SetMptaPriorityWeightInfo(SetMptaPriorityWeight packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Set Mpta Priority Weight";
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
			SetMptaPriorityWeight packetObj = (SetMptaPriorityWeight)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", SetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packetObj.UserFields.SubOpcode, 8), SetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(SetMptaPriorityWeight.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packetObj.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Default));
			this.fieldInfoList.Add(new PacketFieldInfo("OP Type", SetMptaPriorityWeight.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(packetObj.UserFields.OpType, 8), SetMptaPriorityWeight.UserFieldsWrapper.OpTypeInfo.OpTypeToString(SetMptaPriorityWeight.UserFieldsWrapper.OpTypeInfo.ValueToOpType(packetObj.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Default));
			// Level is turned into text in two steps: ValueToLevel maps the raw number, then
			// LevelToString names it.
			this.fieldInfoList.Add(new PacketFieldInfo("Level", SetMptaPriorityWeight.UserFieldsWrapper.LevelInfo.LevelToDescription(), 8, FormatValue(packetObj.UserFields.Level, 8), SetMptaPriorityWeight.UserFieldsWrapper.LevelInfo.LevelToString(SetMptaPriorityWeight.UserFieldsWrapper.LevelInfo.ValueToLevel(packetObj.UserFields.Level)), "", "", true, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			SetMptaPriorityWeight packetObj = (SetMptaPriorityWeight)this.packet;

			int tempIndex = -1;

			// Index 0 throws, 1 sets OpType and 2 sets Level. With input "03" at index 2, Level
			// becomes 3, and any index above 2 leaves the packet unchanged.
			if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			else if (index == ++tempIndex)
				packetObj.UserFields.OpType = Convert.ToUInt32(value, 16);
			else if (index == ++tempIndex)
                packetObj.UserFields.Level = Convert.ToUInt32(value, 16);
			
			return;
		}
	}
}
