/*
 * Lays out the fields of a vendor-specific read-memory event for display and editing, including a
 * variable-length data field. UpdateFieldInfoFromPacket builds the entries from the packet.
 * UpdatePacketFromFieldInfo maps an entry position back to a field, and the two fixed identifier
 * fields always reject edits.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadMemoryEventInfo : PacketInfoBase
	{
		public ReadMemoryEventInfo(ReadMemoryEvent packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Memory Event"; }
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
			ReadMemoryEvent packet = this.packet as ReadMemoryEvent;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("Vendor_Event_Class",
									"HCI_VS_DEBUG_OPCODE",
									8,
									FormatValue(packet.UserFields.VendorEventClass,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_MEM_READ_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Length",
									"The length of read data",
									8,
									FormatValue(packet.UserFields.Length,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The width is 8 bits per DataList element, so four elements give a 32-bit field. The
			// width follows whatever DataList already holds.
			fieldInfoList.Add(new PacketFieldInfo("Data",
									"Data value",
									packet.UserFields.DataList.Count*8,
									FormatValue(packet.UserFields.DataList,packet.UserFields.DataList.Count*8), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadMemoryEvent packet = this.packet as ReadMemoryEvent;

			int widx = -1;
			// Positions are 0 class, 1 subopcode, 2 Length, 3 Data. Editing 0 or 1 throws a plain
			// Exception, and any other unlisted index does nothing.
			if (index == ++widx) // VendorEventClass
    			throw new Exception("Tried to set non-settable field VendorEventClass");
			else if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Length
    			packet.UserFields.Length = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Data
			{
				// The loop below needs this result to hold exactly two hex digits per DataList
				// element. An odd length makes Substring throw, and extra pairs index past the end
				// of the list.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);
				int tempIdx = 0;
				// Each pass strips two characters and stores them as one value from 0 to 255. For
				// example, "0A1B" with two elements sets DataList[0] to 0x0A and DataList[1] to
				// 0x1B.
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
