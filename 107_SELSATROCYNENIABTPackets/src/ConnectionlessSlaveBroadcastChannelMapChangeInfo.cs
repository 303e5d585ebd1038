/*
 * Describes a Connectionless Slave Broadcast Channel Map Change packet as one editable field, the
 * AFH channel map, held as a list of byte-sized entries. The entry's width is derived from the
 * list's length. UpdatePacketFromFieldInfo splits edited hex text back into that list two
 * characters at a time.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ConnectionlessSlaveBroadcastChannelMapChangeInfo : SELSATRO.Framework.PacketInfoBase
    {
        public ConnectionlessSlaveBroadcastChannelMapChangeInfo(ConnectionlessSlaveBroadcastChannelMapChange packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Connectionless Slave Broadcast Channel Map Change"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            ConnectionlessSlaveBroadcastChannelMapChange thisPacket = (ConnectionlessSlaveBroadcastChannelMapChange)(this.packet);

            fieldInfoList.Clear();
            // Width is Count * 8 bits because each element holds one byte; a 10-element list gives
            // 80 bits, the size the description names.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AFH_Channel_Map", "This parameter contains 80 1-bit fields. The nth such field (in the range 0 to 78) contains the value for channel n: 0: channel n is unused, 1: channel n is used. The most significant bit (bit 79) is reserved and shall be set to 0 when transmitted and ignored when received", thisPacket.UserFields.AfhChannelMapList.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.AfhChannelMapList, thisPacket.UserFields.AfhChannelMapList.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            int fieldIndex = -1;
            
            ConnectionlessSlaveBroadcastChannelMapChange thisPacket = (ConnectionlessSlaveBroadcastChannelMapChange)(this.packet);

            if(index == ++fieldIndex)
            {
				// The list count is passed in before splitting, tying the text length to the
				// number of entries; the list is overwritten in place, never resized.
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.AfhChannelMapList.Count);
				int afhChannelMapListSequenceIdx = 0;
				// Each pass moves the leftmost two hex characters into the next element, so "0102"
				// puts 0x01 in element 0 and 0x02 in element 1. An odd leftover makes Substring
				// throw, and more pairs than elements make the indexer throw.
				while(value.Length > 0)
				{
					string tempAfhChannelMapListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.AfhChannelMapList[afhChannelMapListSequenceIdx] = Convert.ToUInt32(tempAfhChannelMapListEntry, 16);
					afhChannelMapListSequenceIdx++;
				}
                return;
            }

        }
    }
}
