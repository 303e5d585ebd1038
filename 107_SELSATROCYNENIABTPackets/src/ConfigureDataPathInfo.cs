/*
 * Presents a configure-data-path packet as four ordered entries and writes edited hex text back
 * into it. One of those entries spans a byte list of variable size. UpdateFieldInfoFromPacket
 * sizes that entry from the list's current element count. UpdatePacketFromFieldInfo splits edited
 * text into two-digit bytes and writes them into the existing list slots. The constructor builds
 * the list first, and both methods share one field order.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ConfigureDataPathInfo : PacketInfoBase
    {	
        public ConfigureDataPathInfo(ConfigureDataPath packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

		public override string Name
		{
			get { return "Configure Data Path"; }
        }
		
		public override string DisplayGroup
		{
			get { return "Host Control and Baseband"; }
		}
		
		public override void UpdateFieldInfoFromPacket()
		{
            ConfigureDataPath packet = (ConfigureDataPath)this.packet;
			fieldInfoList.Clear();
			
			// Direction and path ID each show their raw 8-bit number plus a text looked up through
			// their own Info tables.
			fieldInfoList.Add(new PacketFieldInfo("Data_Path_Direction", DirectionInfo.DirectionToDescription(), 8, FormatValue(packet.UserFields.DataPathDirection, 8), DirectionInfo.DirectionToString(DirectionInfo.ValueToDirection(packet.UserFields.DataPathDirection)), "", "", true, false, false, DataEntryMode.Tested));
			fieldInfoList.Add(new PacketFieldInfo("Data_Path_ID", DataPathIdInfo.DataPathIdToDescription(), 8, FormatValue(packet.UserFields.DataPathId, 8), DataPathIdInfo.DataPathIdToString(DataPathIdInfo.ValueToDataPathId(packet.UserFields.DataPathId)), "", "", true, false, false, DataEntryMode.Tested));
			// The length entry is its own 8-bit number, independent of the byte list's element
			// count.
			fieldInfoList.Add(new PacketFieldInfo("Vendor_Specific_Config_Length", "Length of the vendor-specific configuration data", 8, FormatValue(packet.UserFields.VendorSpecificConfigLength, 8), "", "", "", true, false, false, DataEntryMode.Tested));
			// The width is eight bits per list element. For example, 3 elements give a 24-bit
			// entry, and an empty list gives width 0.
			fieldInfoList.Add(new PacketFieldInfo("Vendor_Specific_Config", "Vendor-specific configuration data for the data path being configured", packet.UserFields.VendorSpecificConfigList.Count * 8, FormatValue(packet.UserFields.VendorSpecificConfigList, packet.UserFields.VendorSpecificConfigList.Count * 8), "", "", "", true, true, false, DataEntryMode.Tested));
		}
		
		public override void UpdatePacketFromFieldInfo(int index, string value)
		{
            ConfigureDataPath packet = (ConfigureDataPath)this.packet;
            // Positions 0 to 3 follow the add order: direction, path ID, length and config bytes.
            // Other indexes are ignored.
            int fieldInfoIndex = -1;
            if (index == ++fieldInfoIndex)
            {
                packet.UserFields.DataPathDirection = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                packet.UserFields.DataPathId = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // Only the number is stored here. The byte list keeps its element count, and that
                // count, not this value, sets the width of the config entry.
                packet.UserFields.VendorSpecificConfigLength = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldInfoIndex)
            {
                // The helper is given the list's element count, so the text is brought to a size
                // the byte loop below can consume for that list.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.VendorSpecificConfigList.Count);
                int listIndex = 0;
                // Each pass takes two hex digits as one byte. For example, with two elements,
                // "0A1B" fills slot 0 with 10 and slot 1 with 27.
                while (value.Length > 0)
                {
                    // Substring(0, 2) needs at least two characters left. The loop therefore
                    // depends on the text having an even length after the helper call.
                    string element = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    // Assignment through the indexer overwrites an existing slot and never adds
                    // one, so the list's element count stays as it was.
                    packet.UserFields.VendorSpecificConfigList[listIndex] = Convert.ToUInt32(element, 16);
                    ++listIndex;
                }
            }
		}
	}
}
