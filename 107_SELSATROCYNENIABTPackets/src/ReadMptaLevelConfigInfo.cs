/*
 * Builds the editable field list for the level-config read command, with a fixed SubOpcode
 * followed by an editable OpType, and writes edited hex text back into UserFields. The constructor
 * fills the list at once. The add order, 0 for SubOpcode and 1 for OpType, is the index that
 * UpdatePacketFromFieldInfo matches on.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadMptaLevelConfigInfo : PacketInfoBase
	{	
		public ReadMptaLevelConfigInfo(ReadMptaLevelConfig packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Read Mpta Level Config";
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
			ReadMptaLevelConfig packetObj = (ReadMptaLevelConfig)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", ReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packetObj.UserFields.SubOpcode, 8), ReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(ReadMptaLevelConfig.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packetObj.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Default));
			// OpType's description and value name come from helpers nested in this packet's
			// UserFieldsWrapper, and its raw value is mapped by ValueToOpType first.
			this.fieldInfoList.Add(new PacketFieldInfo("OP Type", ReadMptaLevelConfig.UserFieldsWrapper.OpTypeInfo.OpTypeToDescription(), 8, FormatValue(packetObj.UserFields.OpType, 8), ReadMptaLevelConfig.UserFieldsWrapper.OpTypeInfo.OpTypeToString(ReadMptaLevelConfig.UserFieldsWrapper.OpTypeInfo.ValueToOpType(packetObj.UserFields.OpType)), "", "", true, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ReadMptaLevelConfig packetObj = (ReadMptaLevelConfig)this.packet;

			int tempIndex = -1;

			// Index 0 throws, and index 1 parses hex into OpType, so "02" stores 2. Higher indexes
			// change nothing.
			if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			else if (index == ++tempIndex)
                packetObj.UserFields.OpType = Convert.ToUInt32(value, 16);
			
			return;
		}
	}
}
