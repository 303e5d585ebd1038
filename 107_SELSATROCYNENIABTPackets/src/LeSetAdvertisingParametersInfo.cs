/*
 * Presents the LE Set Advertising Parameters command as eight ordered, editable fields and writes
 * edited hexadecimal text back into the packet. The constructor fills the list from the packet's
 * UserFields. UpdateFieldInfoFromPacket adds the fields in the order interval minimum, interval
 * maximum, advertising type, own address type, peer address type, peer address, channel map and
 * filter policy. UpdatePacketFromFieldInfo maps indices 0 to 7 to that same order. The enumerated
 * fields get their side text by passing the raw number through the matching Info class.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetAdvertisingParametersInfo : PacketInfoBase
    {
        public LeSetAdvertisingParametersInfo(LeSetAdvertisingParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Set Advertising Parameters"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeSetAdvertisingParameters theData = (LeSetAdvertisingParameters)packet;

            // Emptying the list keeps the eight positions stable across repeated refreshes.
            fieldInfoList.Clear();

            // The value counts 0.625 ms units. 0x0020 (32) gives 20 ms, 0x4000 (16384) gives 10240
            // ms, and the default 0x0800 (2048) gives 1280 ms.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Interval_Min", "Minimum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16, FormatValue(theData.UserFields.AdvertisingIntervalMin, 16), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(theData.UserFields.AdvertisingIntervalMin), "0020", "4000", true, true));
            // The maximum uses the same units and strings as the minimum. Nothing in this method
            // compares the two values.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Interval_Max", "Maximum advertising interval for undirected and low duty cycle directed advertising. Range: 0x0020 to 0x4000. Default: N = 0x0800 (1.28 second), Time = N * 0.625 msec, Time Range: 20 msec to 10.24 sec", 16, FormatValue(theData.UserFields.AdvertisingIntervalMax, 16), ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString(theData.UserFields.AdvertisingIntervalMax), "0020", "4000", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Type", AdvertisingTypeInfo.AdvertisingTypeToDescription(), 8, FormatValue(theData.UserFields.AdvertisingType, 8), AdvertisingTypeInfo.AdvertisingTypeToString(AdvertisingTypeInfo.ValueToAdvertisingType(theData.UserFields.AdvertisingType)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Own_Address_Type", OwnAddressTypeInfo.OwnAddressTypeToDescription(), 8, FormatValue(theData.UserFields.OwnAddressType, 8), OwnAddressTypeInfo.OwnAddressTypeToString(OwnAddressTypeInfo.ValueToOwnAddressType(theData.UserFields.OwnAddressType)), "", "", true));
            // Unlike the connection event, this entry uses the top-level PeerAddressTypeInfo, not
            // a nested one.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address_Type", PeerAddressTypeInfo.PeerAddressTypeToDescription(), 8, FormatValue(theData.UserFields.PeerAddressType, 8), PeerAddressTypeInfo.PeerAddressTypeToString(PeerAddressTypeInfo.ValueToPeerAddressType(theData.UserFields.PeerAddressType)), "", "", true));
            // A 48-bit address, so its setter uses ToUInt64.
            fieldInfoList.Add(new PacketFieldInfo("Peer_Address", "Public Device Address or Random Device Address of the device to be connected", 48, FormatValue(theData.UserFields.PeerAddress, 48), "", "", "", true, true));
            // Bits 0, 1 and 2 select channels 37, 38 and 39. For example, 0x05 (00000101b) selects
            // channels 37 and 39, and 0x07 selects all three.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Channel_Map", "00000000b: Reserved for future use, xxxxxxx1b: Channel 37 shall be used, xxxxxx1xb: Channel 38 shall be used, xxxxx1xxb: Channel 39 shall be used, 00000111b: Default (all channels enabled)" + "\r\n\r\n" + AdvertisingChannelMapInfo.AdvertisingChannelMapToDescription(), 8, FormatValue(theData.UserFields.AdvertisingChannelMap, 8), AdvertisingChannelMapInfo.AdvertisingChannelMapToString(AdvertisingChannelMapInfo.ValueToAdvertisingChannelMap(theData.UserFields.AdvertisingChannelMap)), "", "", true));
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Filter_Policy", AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToDescription(), 8, FormatValue(theData.UserFields.AdvertisingFilterPolicy, 8), AdvertisingFilterPolicyInfo.AdvertisingFilterPolicyToString(AdvertisingFilterPolicyInfo.ValueToAdvertisingFilterPolicy(theData.UserFields.AdvertisingFilterPolicy)), "", "", true));
        }

        /// <summary>
        /// Every branch parses base-16 text, so "800" stores 2048. An index outside 0 to 7 leaves
        /// the packet untouched.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetAdvertisingParameters theData = (LeSetAdvertisingParameters)packet;
            
            if (index == 0)
            {
                theData.UserFields.AdvertisingIntervalMin = Convert.ToUInt32(value, 16);
            }
            else if (index == 1)
            {
                theData.UserFields.AdvertisingIntervalMax = Convert.ToUInt32(value, 16);
            }
            else if (index == 2)
            {
                theData.UserFields.AdvertisingType = Convert.ToUInt32(value, 16);
            }
            else if (index == 3)
            {
                theData.UserFields.OwnAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == 4)
            {
                theData.UserFields.PeerAddressType = Convert.ToUInt32(value, 16);
            }
            else if (index == 5)
            {
                // A 12-digit address like FFFFFFFFFFFF fits only in 64 bits, so the narrower
                // conversion would overflow.
                theData.UserFields.PeerAddress = Convert.ToUInt64(value, 16);
            }
            else if (index == 6)
            {
                theData.UserFields.AdvertisingChannelMap = Convert.ToUInt32(value, 16);
            }
            else if (index == 7)
            {
                theData.UserFields.AdvertisingFilterPolicy = Convert.ToUInt32(value, 16);
            }
        }
    }
}
