/*
 * Shows the sub-opcode of the debug-info read packet as one display entry, named through the
 * packet's nested SubOpcodeInfo helper. The constructor fills the list at once. An edit at index 0
 * throws because the field cannot be set, and any other index leaves the packet unchanged.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadMptaDebugInfoInfo : PacketInfoBase
	{	
		public ReadMptaDebugInfoInfo(ReadMptaDebugInfo packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Read Mpta Debug Info";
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
			ReadMptaDebugInfo packetObj = (ReadMptaDebugInfo)this.packet;
			
			this.fieldInfoList.Clear();

			// The raw value is mapped by ValueToSubOpcode and then named by SubOpcodeToString for
			// the entry's value text.
			this.fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", ReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(packetObj.UserFields.SubOpcode, 8), ReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(ReadMptaDebugInfo.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(packetObj.UserFields.SubOpcode)), "", "", false, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			ReadMptaDebugInfo packetObj = (ReadMptaDebugInfo)this.packet;

			int tempIndex = -1;

			// With only one entry, tempIndex reaches just 0.
			if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field SubOpcode");
			}
			
			return;
		}
	}
}
