/*
 * Lays out the vendor-specific write-memory command: a fixed subopcode, a length, a 32-bit address
 * and a data field sized from DataList. Edits arrive as a list position plus hex text. Scalar
 * fields are parsed directly, while data text is split into two-digit values written into the
 * existing DataList elements in order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class WriteMemoryInfo : PacketInfoBase
	{
		public WriteMemoryInfo(WriteMemory packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Write Memory"; }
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
			WriteMemory packet = this.packet as WriteMemory;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_MEM_WRITE_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			// This class sets Length and the DataList size separately. Editing Length here does
			// not add or remove data elements.
			fieldInfoList.Add(new PacketFieldInfo("Length",
									"The length of read data (Value = N)",
									8,
									FormatValue(packet.UserFields.Length,8), "", "", "", true, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Address",
									"Memory address",
									32,
									FormatValue(packet.UserFields.Address,32), "", "", "", true, true, false, default(DataEntryMode)));
			// The data width is 8 bits per existing element, so five elements give 40 bits.
			fieldInfoList.Add(new PacketFieldInfo("Data",
									"Data value",
									packet.UserFields.DataList.Count*8,
									FormatValue(packet.UserFields.DataList,packet.UserFields.DataList.Count*8), "", "", "", true, false, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			WriteMemory packet = this.packet as WriteMemory;

			int widx = -1;
			// Positions are 0 subopcode, which throws, 1 Length, 2 Address and 3 Data. Other
			// indices leave the packet unchanged.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Length
    			packet.UserFields.Length = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Address
    			packet.UserFields.Address = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Data
			{
				// The helper receives the element count. What follows needs exactly two hex digits
				// per element, since an odd length makes Substring throw and extra pairs run past
				// the list.
				value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.DataList.Count);
				int tempIdx = 0;
				// Each pass takes the first two digits as one value from 0 to 255. For example,
				// "12AB" with two elements writes 0x12, then 0xAB.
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
