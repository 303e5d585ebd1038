/*
 * Shows the vendor-specific register-read command: a fixed subopcode and an 8-bit offset relative
 * to a base address. Edits to the offset are parsed from hex into the packet, and the subopcode
 * rejects edits.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadRmRegisterInfo : PacketInfoBase
	{
		public ReadRmRegisterInfo(ReadRmRegister packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Rm Register"; }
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
			ReadRmRegister packet = this.packet as ReadRmRegister;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_REG_READ_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// The offset occupies 8 bits, so the displayed range is 00 to FF. The value is still
			// parsed as a UInt32 on edit.
			fieldInfoList.Add(new PacketFieldInfo("Offset",
									"The offset of RM Register base address",
									8,
									FormatValue(packet.UserFields.Offset,8), "", "", "", true, false, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadRmRegister packet = this.packet as ReadRmRegister;

			int widx = -1;
			// Position 0 is the subopcode and throws. Position 1 parses hex into Offset, so "0C"
			// stores 12. Any other index does nothing.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Offset
    			packet.UserFields.Offset = Convert.ToUInt32(value, 16);
		}

	}
}
