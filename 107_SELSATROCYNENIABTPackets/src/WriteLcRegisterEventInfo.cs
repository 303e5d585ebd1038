/*
 * Lays out a vendor-specific LC-register write event: a fixed subopcode, an 8-bit offset and a
 * 32-bit register value. UpdatePacketFromFieldInfo maps each list position back to its field, so
 * it depends on the order used in UpdateFieldInfoFromPacket.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteLcRegisterEventInfo : PacketInfoBase
	{
		public WriteLcRegisterEventInfo(WriteLcRegisterEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Lc Register Event"; }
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
			WriteLcRegisterEvent packet = this.packet as WriteLcRegisterEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RMC_REG_WRITE_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Offset",
									"The offset of based LC Register address",
									8,
									FormatValue(packet.UserFields.Offset,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The register value is shown with a 32-bit width. Edits are parsed into a UInt32, so
			// up to eight hex digits fit.
			fieldInfoList.Add(new PacketFieldInfo("Value",
									"Register value",
									32,
									FormatValue(packet.UserFields.Value,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			WriteLcRegisterEvent packet = this.packet as WriteLcRegisterEvent;

			int widx = -1;
			// Positions are 0 subopcode, which throws, 1 Offset and 2 Value. For example, "FF"
			// stores 255 in Offset. Unlisted indices change nothing.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Offset
    			packet.UserFields.Offset = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Value
    			packet.UserFields.Value = Convert.ToUInt32(value, 16);
		}

	}
}
