/*
 * Wraps the command that sets connectionless slave broadcast data as four editable hex fields:
 * LT_ADDR, Fragment, Data_Length and Data. The Data field covers the whole byte list as one entry,
 * and its bit width follows the current list size. UpdatePacketFromFieldInfo matches an index to
 * the same order used by UpdateFieldInfoFromPacket. For Data, it splits the edited string into
 * byte-sized pieces and stores them into the existing list slots.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Info object for SetConnectionlessSlaveBroadcastData
    /// </summary>
    public class SetConnectionlessSlaveBroadcastDataInfo : PacketInfoBase
    {
        /// <summary>
        /// Create a Info.
        /// </summary>
        /// <param name="packet">
        /// The packet that this object is wrapping. This object will be empty.
        /// </param>
        public SetConnectionlessSlaveBroadcastDataInfo(SetConnectionlessSlaveBroadcastData packet)
            : base(packet)
        {
            // Fills fieldInfoList at construction, so the wrapper lists the packet's values
            // immediately.
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// The name to display for this packet's info object.
        /// </summary>
        public override string Name
        { get { return "Set Connectionless Slave Broadcast Data"; } }

        /// <summary>
        /// The group display for this packet's info object.
        /// </summary>
        public override string DisplayGroup
        { get { return "Host Control and Baseband"; } }

        /// <summary>
        /// Populates or updates the fieldInfoList based on the state of the contained packet object.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            SetConnectionlessSlaveBroadcastData skb = (SetConnectionlessSlaveBroadcastData)packet;

            // The list is rebuilt from scratch each time, and the order of the Add calls sets the
            // indexes 0 to 3.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("LT_ADDR", SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue(skb.UserFields.LtAddr, 8, false), SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.LtAddrToString(SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(skb.UserFields.LtAddr)), "", "", true, false, false, DataEntryMode.Default));
            fieldInfoList.Add(new PacketFieldInfo("Fragment", SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.FragmentInfo.FragmentToDescription(), 8, FormatValue(skb.UserFields.Fragment, 8, false), SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.FragmentInfo.FragmentToString(SetConnectionlessSlaveBroadcastData.UserFieldsWrapper.FragmentInfo.ValueToFragment(skb.UserFields.Fragment)), "", "", true, false, false, DataEntryMode.Default));
            // Data_Length is stored as an independent number, and nothing in this class resizes
            // DataList to match it.
            fieldInfoList.Add(new PacketFieldInfo("Data_Length", "Length of the Data field", 8, FormatValue(skb.UserFields.DataLength, 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            // The width is 8 bits per list entry, so 3 bytes give 24 bits. The whole list is
            // formatted as one value.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Data to send in future Connectionless Slave Broadcast packets. This data will be repeated in future Connectionless Slave Broadcast instants until new data is provided", skb.UserFields.DataList.Count * 8, FormatValue(skb.UserFields.DataList, skb.UserFields.DataList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Default));
            
        }

        /// <summary>
        /// Updates the underlying packet from the fieldInfoList.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            SetConnectionlessSlaveBroadcastData skb = (SetConnectionlessSlaveBroadcastData)packet;
            // This index chain mirrors the Add order, with index 0 mapping to LtAddr.
            int i = -1;

            if (index == ++i)
            { skb.UserFields.LtAddr = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.Fragment = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            { skb.UserFields.DataLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++i)
            {
                // The loop below reads the string two hex digits per list entry, so it expects 2 ×
                // DataList.Count digits. For example, with Count 3, "0A0B0C" stores 0x0A, 0x0B and
                // 0x0C.
                value = AddLeadingZerosAndCheckValueStringLength(value, skb.UserFields.DataList.Count);
                int j = 0;

                while (value.Length > 0)
                {
                    // Each pass removes the two digits it parsed, and j moves to the next slot.
                    // The list is overwritten in place and never grown.
                    string s = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    skb.UserFields.DataList[j] = Convert.ToUInt32(s, 16);
                    j++;
                }
            }
        }
    }
}
