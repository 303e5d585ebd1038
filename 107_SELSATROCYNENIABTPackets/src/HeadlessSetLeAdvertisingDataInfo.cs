/*
 * Presents a headless LE advertising command as ten display fields: a fixed sub-opcode, the
 * advertising parameters, a length, and a variable list of data bytes. It then writes edits back
 * into the packet. The constructor fills the list from UserFields, and UpdatePacketFromFieldInfo
 * walks the same ten positions with a pre-incremented counter, so field order must match between
 * the two methods. Most parameters are parsed straight from hex, and the 48-bit peer address uses
 * a 64-bit parse. The final Advertising Data field is split into two-character pairs, one per list
 * entry, and its entry count stays fixed when any field is edited.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HeadlessSetLeAdvertisingDataInfo : PacketInfoBase
    {
        public HeadlessSetLeAdvertisingDataInfo(HeadlessSetLeAdvertisingData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Headless Set Le Advertising Data";
            }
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
            HeadlessSetLeAdvertisingData headlessSetLeAdvertisingData = (HeadlessSetLeAdvertisingData)packet;
            // Clearing keeps the list at ten entries, which the positional setter depends on.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_SET_LE_ADV_DATA", 8, FormatValue(headlessSetLeAdvertisingData.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
            // Interval values count 0.625 ms steps. 0x0020 is 32 × 0.625 = 20 ms, 0x0800 is 2048 ×
            // 0.625 = 1280 ms, and 0x4000 is 16384 × 0.625 = 10240 ms. The two strings "0020" and
            // "4000" repeat that range without the 0x prefix.
            fieldInfoList.Add(new PacketFieldInfo("Adv_Interval_Min", "Minimum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvIntervalMin, 16, false), "", "0020", "4000", true, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Adv_Interval_Max", "Maximum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvIntervalMax, 16, false), "", "0020", "4000", true, true, false, DataEntryMode.NONE));
            // Adv_Type, Own_Addr_Type, Peer_Addr_Type, the channel map and the filter policy each
            // take their description and value name from their own Info helper.
            fieldInfoList.Add(new PacketFieldInfo("Adv_Type", AdvertisingTypeInfo.AdvertisingTypeToDescription(), 8, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvType, 8, false), AdvertisingTypeInfo.AdvertisingTypeToString(AdvertisingTypeInfo.ValueToAdvertisingType(headlessSetLeAdvertisingData.UserFields.AdvType)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Own_Addr_Type", OwnAddressTypeInfo.OwnAddressTypeToDescription(), 8, FormatValue(headlessSetLeAdvertisingData.UserFields.OwnAddrType, 8, false), OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(headlessSetLeAdvertisingData.UserFields.OwnAddrType)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Peer_Addr_Type", PeerAddressTypeInfo.PeerAddressTypeToDescription(), 8, FormatValue(headlessSetLeAdvertisingData.UserFields.PeerAddrType, 8, false), PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(headlessSetLeAdvertisingData.UserFields.PeerAddrType)), "", "", true, false, false, DataEntryMode.NONE));
            // The peer address is displayed as 48 bits and is set below through a 64-bit parse.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Addr", "Public Device Address or Random Device Address of the device to be connected", 48, FormatValue(headlessSetLeAdvertisingData.UserFields.PeerAddr, 48, false), "", "", "", true, true, false, DataEntryMode.NONE));
            // The fixed text explains the bits ahead of the helper's own description. For example,
            // a value of 0x05 has bits 0 and 2 set, which selects channels 37 and 39, while 0x07
            // selects all three.
            fieldInfoList.Add(new PacketFieldInfo("Adv_Channel_Map", "00000000b: Reserved for future use, xxxxxxx1b: Channel 37 shall be used, xxxxxx1xb: Channel 38 shall be used, xxxxx1xxb: Channel 39 shall be used, 00000111b: Default (all channels enabled)\r\n\r\n" + AdvertisingChannelMapInfo.AdvertisingChannelMapToDescription(), 8, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvChannelMap, 8, false), AdvertisingChannelMapInfo.AdvertisingChannelMapToString(AdvertisingChannelMapInfo.ValueToAdvertisingChannelMap(headlessSetLeAdvertisingData.UserFields.AdvChannelMap)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Adv_Filter_Policy", AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToDescription(), 8, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvFilterPolicy, 8, false), AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToString(AdvertisingFilterPolicyInfo.ValueToAdvertisingFilterPolicy(headlessSetLeAdvertisingData.UserFields.AdvFilterPolicy)), "", "", true, false, false, DataEntryMode.NONE));
            // This length is stored as a separate value and is not derived from the data list
            // below.
            fieldInfoList.Add(new PacketFieldInfo("Adv_Data_Length", "The length of advertising data", 8, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvDataLength, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // The bit width is computed from the list itself, eight bits per entry, so three
            // entries give 24 bits.
            fieldInfoList.Add(new PacketFieldInfo("Advertising Data", "Advertising data", headlessSetLeAdvertisingData.UserFields.AdvertisingDataList.Count * 8, FormatValue(headlessSetLeAdvertisingData.UserFields.AdvertisingDataList, headlessSetLeAdvertisingData.UserFields.AdvertisingDataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            HeadlessSetLeAdvertisingData headlessSetLeAdvertisingData = (HeadlessSetLeAdvertisingData)packet;
            // The checks below run from 0 (sub-opcode) to 9 (Advertising Data) in the order of the
            // Add calls above. An index beyond 9 changes nothing.
            int num = -1;
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
            if (index == ++num)
            {
                // Hex input such as "0800" stores 2048, which is the 1.28 s default mentioned in
                // the description.
                headlessSetLeAdvertisingData.UserFields.AdvIntervalMin = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetLeAdvertisingData.UserFields.AdvIntervalMax = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetLeAdvertisingData.UserFields.AdvType = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetLeAdvertisingData.UserFields.OwnAddrType = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetLeAdvertisingData.UserFields.PeerAddrType = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                // The text is parsed as a 64-bit unsigned number, so a 12-digit hex address fits.
                headlessSetLeAdvertisingData.UserFields.PeerAddr = Convert.ToUInt64(value, 16);
                return;
            }
            if (index == ++num)
            {
                // Parsed as hex, so "7" stores 7, setting bits 0 to 2 for all three channels.
                headlessSetLeAdvertisingData.UserFields.AdvChannelMap = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                headlessSetLeAdvertisingData.UserFields.AdvFilterPolicy = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                // Changing the length does not resize AdvertisingDataList, so the data field keeps
                // its current number of entries.
                headlessSetLeAdvertisingData.UserFields.AdvDataLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                // The helper is given the list's entry count before the string is split. The loop
                // that follows needs an even number of characters, because Substring(0, 2) throws
                // on a single leftover character.
                value = AddLeadingZerosAndCheckValueStringLength(value, headlessSetLeAdvertisingData.UserFields.AdvertisingDataList.Count);
                int dataIndex = 0;
                // Each pass takes the two leftmost characters and removes them. With three entries
                // and "0A0B0C", the passes store 0x0A, 0x0B and 0x0C into entries 0, 1 and 2, then
                // stop when the string is empty.
                while (value.Length > 0)
                {
                    string bytePair = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    headlessSetLeAdvertisingData.UserFields.AdvertisingDataList[dataIndex] = Convert.ToUInt32(bytePair, 16);
                    dataIndex++;
                }
            }
        }
    }
}
