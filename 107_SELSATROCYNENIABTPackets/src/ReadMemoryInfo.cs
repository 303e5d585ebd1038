/*
 * Lays out the vendor-specific read-memory command's subopcode, length and 32-bit address for
 * display, and parses edits back into the packet. Entry positions in the built list are the
 * indices UpdatePacketFromFieldInfo expects.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public class ReadMemoryInfo : PacketInfoBase
	{
		public ReadMemoryInfo(ReadMemory packet)
			: base(packet)
		{
			UpdateFieldInfoFromPacket();
		}

		public override string Name
		{
			get { return "Read Memory"; }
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
			ReadMemory packet = this.packet as ReadMemory;

			fieldInfoList.Clear();

			fieldInfoList.Add(new PacketFieldInfo("SubOpCode",
									"HCI_VS_DEBUG_MEM_READ_CMD",
									8,
									FormatValue(packet.UserFields.Subopcode,8), "", "", "", false, false, false, default(DataEntryMode)));
			fieldInfoList.Add(new PacketFieldInfo("Length",
									"The length of read data",
									8,
									FormatValue(packet.UserFields.Length,8), "", "", "", true, false, false, default(DataEntryMode)));
			// The address takes a 32-bit field. Hex text longer than eight digits does not fit the
			// UInt32 it is parsed into.
			fieldInfoList.Add(new PacketFieldInfo("Address",
									"Memory address",
									32,
									FormatValue(packet.UserFields.Address,32), "", "", "", true, true, false, default(DataEntryMode)));
		}

		public override void UpdatePacketFromFieldInfo(int index, String value)
		{
			ReadMemory packet = this.packet as ReadMemory;

			int widx = -1;
			// 0 is the fixed subopcode, which throws when edited, 1 is Length and 2 is Address.
			// For example, "20000000" sets Address to 0x20000000. Other indices do nothing.
			if (index == ++widx) // Subopcode
    			throw new Exception("Tried to set non-settable field Subopcode");
			else if (index == ++widx) // Length
    			packet.UserFields.Length = Convert.ToUInt32(value, 16);
			else if (index == ++widx) // Address
    			packet.UserFields.Address = Convert.ToUInt32(value, 16);
		}

	}
}
