/*
 * Lays out a vendor-specific register-read event: a fixed subopcode, an 8-bit offset and a 32-bit
 * register value. UpdatePacketFromFieldInfo routes an edit by the entry's position in the list
 * that UpdateFieldInfoFromPacket built.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadRmRegisterEventInfo : PacketInfoBase
	{
		public ReadRmRegisterEventInfo(ReadRmRegisterEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Rm Register Event"; }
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
			ReadRmRegisterEvent packet = this.packet as ReadRmRegisterEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_REG_READ_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Offset",
									"The offset of based RM Register address",
									8,
									FormatValue(packet.UserFields.Offset,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The value gets a 32-bit width, while the offset above gets 8 bits. Hex text entered
			// for the offset can still parse to a UInt32 above 0xFF, because this method applies
			// no width check.
			fieldInfoList.Add(new PacketFieldInfo("Value",
									"Register value",
									32,
									FormatValue(packet.UserFields.Value,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadRmRegisterEvent packet = this.packet as ReadRmRegisterEvent;

			int widx = -1;
			// Positions are 0 subopcode, which throws, 1 Offset and 2 Value. For example, "10"
			// sets Offset to 16. Other indices leave the packet unchanged.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Offset
    			packet.UserFields.Offset = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Value
    			packet.UserFields.Value = Convert.ToUInt32(value, 16);
		}

	}
}
