/*
 * Shows the vendor-specific RM-register write command: a fixed subopcode, an 8-bit offset and a
 * 32-bit value to write. Edits are routed by the entry's position in the list that
 * UpdateFieldInfoFromPacket built.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteRmRegisterInfo : PacketInfoBase
	{
		public WriteRmRegisterInfo(WriteRmRegister packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Rm Register"; }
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
			WriteRmRegister packet = this.packet as WriteRmRegister;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_REG_WRITE_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// The offset is displayed as 8 bits. An edit can still parse to a larger UInt32,
			// because no width check is made here.
			fieldInfoList.Add(new PacketFieldInfo("Offset",
									"The offset of based RM Register address",
									8,
									FormatValue(packet.UserFields.Offset,8), "", "", "", true, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Value",
									"Register value",
									32,
									FormatValue(packet.UserFields.Value,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			WriteRmRegister packet = this.packet as WriteRmRegister;

			int widx = -1;
			// Position 0 is the subopcode and throws. Position 1 sets Offset and position 2 sets
			// Value, both from hex text, so "DEADBEEF" fits Value as a UInt32.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Offset
    			packet.UserFields.Offset = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Value
    			packet.UserFields.Value = Convert.ToUInt32(value, 16);
		}

	}
}
