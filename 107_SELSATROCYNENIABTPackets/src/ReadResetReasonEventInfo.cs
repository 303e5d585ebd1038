/*
 * Shows a vendor-specific reset-reason event for display and editing: two fixed identifier bytes,
 * a 16-bit reason code decoded to a name, and two 32-bit debug words. The list order built in
 * UpdateFieldInfoFromPacket is the index scheme that UpdatePacketFromFieldInfo uses to route
 * edits, so the two methods must change together.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadResetReasonEventInfo : PacketInfoBase
	{
		public ReadResetReasonEventInfo(ReadResetReasonEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Reset Reason Event"; }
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
			ReadResetReasonEvent packet = this.packet as ReadResetReasonEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Vendor_Event_Class",
									"HCI_VS_DEBUG_OPCODE",
									8,
									FormatValue(packet.UserFields.VendorEventClass,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_READ_RESET_REASON_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// The reason value is converted to its enum and then to a display name. Its
			// description comes from the same lookup type, so all three lookups must cover the
			// codes the packet can carry.
			fieldInfoList.Add(new PacketFieldInfo("Reset_Reason",
									ReadResetReasonEvent.UserFieldsWrapper.ResetReasonInfo.ResetReasonToDescription(),
									16,
									FormatValue(packet.UserFields.ResetReason,16),
									ReadResetReasonEvent.UserFieldsWrapper.ResetReasonInfo.ResetReasonToString(
										ReadResetReasonEvent.UserFieldsWrapper.ResetReasonInfo.ValueToResetReason(packet.UserFields.ResetReason)),
									"", "", true, true, false, default(DataEntryMode)));
			// The text labels this word as an exception type and the next as an exception PC. This
			// class only shows and stores them as raw 32-bit values.
			fieldInfoList.Add(new PacketFieldInfo("Debug_info_1",
									"Exception Type",
									32,
									FormatValue(packet.UserFields.DebugInfo1,32), "", "", "", true, true, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Debug_info_2",
									"Exception PC",
									32,
									FormatValue(packet.UserFields.DebugInfo2,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadResetReasonEvent packet = this.packet as ReadResetReasonEvent;

			int widx = -1;
			// Positions are 0 class and 1 subopcode, both of which throw, then 2 reset reason, 3
			// first debug word and 4 second debug word. Hex text is parsed to UInt32, so "1F"
			// stores 31.
			if (index == ++widx) // VendorEventClass
    			throw new Exception("Tried to set non-settable field VendorEventClass");
			else if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // ResetReason
    			packet.UserFields.ResetReason = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // DebugInfo1
    			packet.UserFields.DebugInfo1 = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // DebugInfo2
    			packet.UserFields.DebugInfo2 = Convert.ToUInt32(value, 16);
		}

	}
}
