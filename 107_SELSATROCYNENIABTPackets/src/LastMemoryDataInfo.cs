/*
 * Presents a data packet of two 48-bit addresses, scan timing values, a mode byte and a
 * variable-length data list with its length byte as seven ordered display fields, and copies edits
 * back into it. The constructor builds the list from the packet. UpdatePacketFromFieldInfo finds
 * the member to set only by list position, so both methods have to keep the same order. All seven
 * fields accept edits. Scalar fields are parsed from hex in one step, while the data list is split
 * into two-character pairs.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LastMemoryDataInfo : PacketInfoBase
    {
        public LastMemoryDataInfo(LastMemoryData packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Last Memory Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LastMemoryData typedPacket = (LastMemoryData)packet;

            // Clearing first keeps the list at seven entries when it is rebuilt.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("wlist_bd", "", 48, FormatValue(typedPacket.UserFields.WlistBd, 48), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("AV_bd", "", 48, FormatValue(typedPacket.UserFields.AvBd, 48), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("pscan_interval", "", 16, FormatValue(typedPacket.UserFields.PscanInterval, 16), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("pscan_window_size", "", 16, FormatValue(typedPacket.UserFields.PscanWindowSize, 16), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("pscan_mode", "", 8, FormatValue(typedPacket.UserFields.PscanMode, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            // The shown width follows the list size at 8 bits per element, so 31 elements give 248
            // bits.
            fieldInfoList.Add(new PacketFieldInfo("LE_ADV_Data", "", typedPacket.UserFields.LeAdvDataList.Count * 8, FormatValue(typedPacket.UserFields.LeAdvDataList, typedPacket.UserFields.LeAdvDataList.Count * 8), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("LE_ADV_Data_Length", "", 8, FormatValue(typedPacket.UserFields.LeAdvDataLength, 8), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LastMemoryData typedPacket = (LastMemoryData)packet;

            int fieldIndex = -1;

            // fieldIndex is pre-incremented from -1, so the tests match positions 0 to 6 in list
            // order. The two 48-bit addresses need the 64-bit parse.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.WlistBd = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.AvBd = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                // The 16-bit scan values are read from hex into 32-bit members: "0800" stores
                // 2048.
                typedPacket.UserFields.PscanInterval = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.PscanWindowSize = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.PscanMode = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
            {
                // After AddLeadingZerosAndCheckValueStringLength is applied with the element
                // count, each pass peels off two hex characters into the next element from 0
                // upward. "0201" sets element 0 to 2 and element 1 to 1.
                value = AddLeadingZerosAndCheckValueStringLength(value, typedPacket.UserFields.LeAdvDataList.Count);
                int count = 0;
                while (value.Length > 0)
                {
                    string byteValue = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    typedPacket.UserFields.LeAdvDataList[count] = Convert.ToUInt32(byteValue, 16);
                    ++count;
                }
            }
            if (index == ++fieldIndex)
            {
                // Setting the length byte here changes only LeAdvDataLength. The list keeps its
                // own element count. Any index past 6 leaves the packet unchanged.
                typedPacket.UserFields.LeAdvDataLength = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
