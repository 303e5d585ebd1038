/*
 * Shows a vendor-specific RM-register write event: a fixed subopcode, an 8-bit offset and a 32-bit
 * value. UpdatePacketFromFieldInfo relies on the entry order set in UpdateFieldInfoFromPacket to
 * pick which field an edit updates.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteRmRegisterEventInfo : PacketInfoBase
	{
		public WriteRmRegisterEventInfo(WriteRmRegisterEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Rm Register Event"; }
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
			WriteRmRegisterEvent packet = this.packet as WriteRmRegisterEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_RM_REG_WRITE_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Offset",
									"The offset of based RM Register address",
									8,
									FormatValue(packet.UserFields.Offset,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The value entry is 32 bits wide, matching the UInt32 that edits are parsed into.
			fieldInfoList.Add(new PacketFieldInfo("Value",
									"Register value",
									32,
									FormatValue(packet.UserFields.Value,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			WriteRmRegisterEvent packet = this.packet as WriteRmRegisterEvent;

			int widx = -1;
			// Positions are 0 subopcode, which throws, 1 Offset and 2 Value. For example, "0004"
			// parses to 4. Unlisted indices do nothing.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Offset
    			packet.UserFields.Offset = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Value
    			packet.UserFields.Value = Convert.ToUInt32(value, 16);
		}

	}
}
