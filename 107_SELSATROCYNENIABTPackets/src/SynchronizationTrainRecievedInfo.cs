/*
 * Builds the editable field list for a Synchronization Train Received event and writes edited hex
 * text back into its UserFields. Eight entries are added in a fixed order, from Status to
 * Service_Data. UpdatePacketFromFieldInfo handles positions 0 to 7 in that same order. Most
 * entries are single numbers parsed from hex, while the channel map is a list of byte-sized
 * elements whose width comes from its length.
 */
using System;
using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SynchronizationTrainRecievedInfo : SELSATRO.Framework.PacketInfoBase
    {
        public SynchronizationTrainRecievedInfo(SynchronizationTrainRecieved packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Synchronization Train Recieved"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            SynchronizationTrainRecieved thisPacket = (SynchronizationTrainRecieved)(this.packet);

            fieldInfoList.Clear();
            // Status gets its name from ErrorCodeInfo, and LT_ADDR below gets its name from the
            // LtAddrInfo type nested in the packet's UserFieldsWrapper.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("BD Address", "BD_ADDR of the Connectionless Slave Broadcast transmitter.", 48, FormatValue((ulong)thisPacket.UserFields.BdAddress, 48, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The description gives the offset modulo 2^28, so it fits in 28 of the 32 bits shown;
            // the setter does not reduce values, so larger ones are stored as parsed.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Clock_Offset", "(CLKNslave - CLK) modulo 2^28.", 32, FormatValue((ulong)thisPacket.UserFields.ClockOffset, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The channel map width is Count * 8 bits, one byte per element; a 10-element list
            // shows as 80 bits.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("AFH_Channel_Map", "This parameter contains 80 1-bit fields. The nth such field (in the range 0 to 78) contains the value for channel n: 0: channel n is unused, 1: channel n is used. The most significant bit (bit 79) is reserved and shall be set to 0 when transmitted and ignored when received", thisPacket.UserFields.AfhChannelMapList.Count * 8, FormatValue((List<uint>)thisPacket.UserFields.AfhChannelMapList, thisPacket.UserFields.AfhChannelMapList.Count * 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("LT_ADDR", SynchronizationTrainRecieved.UserFieldsWrapper.LtAddrInfo.LtAddrToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.LtAddr, 8, false), SynchronizationTrainRecieved.UserFieldsWrapper.LtAddrInfo.LtAddrToString(SynchronizationTrainRecieved.UserFieldsWrapper.LtAddrInfo.ValueToLtAddr(thisPacket.UserFields.LtAddr)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Next_Broadcast_Instant", "CLK of a future broadcast on this channel.", 32, FormatValue((ulong)thisPacket.UserFields.NextBroadcastInstant, 32, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The strings 0002 and FFFE occupy the same argument slots as the Connection_Handle
            // range in the SAM status change info; in decimal they are 2 and 65534 slots, both
            // even.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connectionless_Slave_Broadcast_Interval", "Interval between Connectionless Slave Broadcast instants in slots (only even values are valid).", 16, FormatValue((ulong)thisPacket.UserFields.ConnectionlessSlaveBroadcastInterval, 16, false), "", "0002", "FFFE", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Service_Data", "Value from octet 27 of the Synchronization Train packet. See BT Specification document.", 8, FormatValue((ulong)thisPacket.UserFields.ServiceData, 8, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            // The pre-increment numbers the branches 0 to 7 in list order; an index past 7 changes
            // nothing.
            int fieldIndex = -1;
            
            SynchronizationTrainRecieved thisPacket = (SynchronizationTrainRecieved)(this.packet);

            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.BdAddress = Convert.ToUInt64(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.ClockOffset = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
				// The channel map at position 3 is split two hex characters per element, with the
				// leftmost pair going into element 0, so "01FF" over two elements gives [0x01,
				// 0xFF]. The text must come out of this call with an even length of at most 2 *
				// Count. Otherwise Substring or the list indexer throws after the earlier elements
				// are already written.
				value = AddLeadingZerosAndCheckValueStringLength(value, thisPacket.UserFields.AfhChannelMapList.Count);
				int afhChannelMapListSequenceIdx = 0;
				while(value.Length > 0)
				{
					string tempAfhChannelMapListEntry = value.Substring(0, 2);
					value = value.Remove(0, 2);
					thisPacket.UserFields.AfhChannelMapList[afhChannelMapListSequenceIdx] = Convert.ToUInt32(tempAfhChannelMapListEntry, 16);
					afhChannelMapListSequenceIdx++;
				}
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.LtAddr = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Like Clock_Offset, this 32-bit value is parsed with Convert.ToUInt32, so up to
                // eight hex digits are accepted.
                thisPacket.UserFields.NextBroadcastInstant = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.ConnectionlessSlaveBroadcastInterval = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Service_Data is shown as 8 bits, yet any value up to eight hex digits is stored.
                thisPacket.UserFields.ServiceData = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
