/*
 * Shows the vendor-specific read-reset-reason command, whose only field is its fixed subopcode.
 * The single entry cannot be edited.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadResetReasonInfo : PacketInfoBase
	{
		public ReadResetReasonInfo(ReadResetReason packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Reset Reason"; }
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
			ReadResetReason packet = this.packet as ReadResetReason;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_READ_RESET_REASON_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadResetReason packet = this.packet as ReadResetReason;

			int widx = -1;
			// Index 0 is the only listed position, and it always throws. Any other index falls
			// through without touching the packet.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
		}

	}
}
