/*
 * Exposes the single sub-opcode of the flush command packet as one read-only display entry. Any
 * edit of that entry at index 0 throws, and other indexes do nothing.
 */
using System;
using System.Runtime.CompilerServices;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class EnhFlushSubidInfo : PacketInfoBase
	{	
		public EnhFlushSubidInfo(EnhFlushSubid packet)
			: base(packet)
		{
			this.UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get
			{
				return "Enh Flush Subid";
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
			EnhFlushSubid packetObj = (EnhFlushSubid)this.packet;
			
			this.fieldInfoList.Clear();

			this.fieldInfoList.Add(new PacketFieldInfo("SubOpcode", "ENH_FLUSH_SUBID", 8, FormatValue(packetObj.UserFields.Subopcode, 8), "", "", "", false, false, false, DataEntryMode.Default));

			return;
		}

		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
			EnhFlushSubid packetObj = (EnhFlushSubid)this.packet;

			int tempIndex = -1;

			// Index 0 is the only field, and it cannot be set, so every matching edit throws.
			if (index == ++tempIndex)
			{
				throw new Exception("Tried to set non-settable field Subopcode");
			}
			
			return;
		}
	}
}
