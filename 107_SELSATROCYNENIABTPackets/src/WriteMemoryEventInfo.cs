/*
 * Shows a vendor-specific write-memory event: two fixed identifier bytes, a length byte and a
 * variable-length data field. UpdateFieldInfoFromPacket sizes the data entry from DataList.
 * UpdatePacketFromFieldInfo splits edited hex text into one value per list element, reusing the
 * position order of the built list.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteMemoryEventInfo : PacketInfoBase
	{
		public WriteMemoryEventInfo(WriteMemoryEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Memory Event"; }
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
			WriteMemoryEvent packet = this.packet as WriteMemoryEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Vendor_Event_Class",
									"HCI_VS_DEBUG_OPCODE",
									8,
									FormatValue(packet.UserFields.VendorEventClass,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_MEM_WRITE_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Length",
									"The length of read data",
									8,
									FormatValue(packet.UserFields.Length,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The width is DataList.Count times 8, so three elements make a 24-bit field. If
			// DataList is empty, the width is 0.
			fieldInfoList.Add(new PacketFieldInfo("Data",
									"Data value",
									packet.UserFields.DataList.Count*8,
									FormatValue(packet.UserFields.DataList,packet.UserFields.DataList.Count*8), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			WriteMemoryEvent packet = this.packet as WriteMemoryEvent;

			int widx = -1;
			// Positions are 0 class and 1 subopcode, which both throw, then 2 Length and 3 Data.
			// Other indices do nothing.
			if (index == ++widx) // VendorEventClass
    			throw new Exception("Tried to set non-settable field VendorEventClass");
			else if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Length
    			packet.UserFields.Length = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Data
			{
				// The helper is given the element count. The loop needs its result to be two hex
				// digits per element, because an odd length or surplus pairs make Substring or the
				// list index throw.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);
				int tempIdx = 0;
				// The loop consumes the string two characters at a time. For example, "FF00"
				// writes 255 to DataList[0] and 0 to DataList[1]. If the string is empty, nothing
				// is written.
				while(value.Length > 0)
				{
					String tempStr = value.Substring(0,2);
					value = value.Remove(0,2);
					packet.UserFields.DataList[tempIdx] = Convert.ToUInt32(tempStr,16);
					tempIdx++;
				}

			}
		}

	}
}
