/*
 * Builds the editable field list for a SAM Status Change event and writes edited hex text back to
 * the packet. It covers a connection handle, plus a slot-map index and transmit and receive
 * availability for both the local and the remote device. The seven entries are added in a fixed
 * order, and UpdatePacketFromFieldInfo maps positions 0 to 6 to the same members in that order.
 * Adding or moving a field therefore means changing both methods together. The constructor fills
 * the list at once from the packet's UserFields.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class SamStatusChangeInfo : SELSATRO.Framework.PacketInfoBase
    {
        public SamStatusChangeInfo(SamStatusChange packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Sam Status Change"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            SamStatusChange thisPacket = (SamStatusChange)(this.packet);

            fieldInfoList.Clear();
            // The strings 0000 and 0EFF match the range in the description, 0 to 3839 in decimal;
            // the field is 16 bits wide, so values from 0F00 up fit the width but lie outside that
            // range.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Connection_Handle", "Connection_Handle. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue((ulong)thisPacket.UserFields.ConnectionHandle, 16, false), "", "0000", "0EFF", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            // Index values are plain 8-bit numbers without a lookup name; the description singles
            // out FF as SAM disabled.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Local_SAM_Index", "The index of the current SAM slot map used by the local device.0xFF means SAM is disabled (i.e. all slots are available)", 8, FormatValue((ulong)thisPacket.UserFields.LocalSamIndex, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            // By the formula in the description, 10 available transmit slots out of a TSAM of 20
            // gives 10 / 20 * 255 = 127.5, which rounds down to 127; all slots available gives
            // 255.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Local_SAM_TX_Availability", "The proportion of slots available for the local device to transmit. 0 represents \"less than 1 in 255\" and 255 represents \"all\"; other proportions shall be linearly scaled. That is, Local_SAM_TX_Availability = (total_available_TX_slots / local_TSAM) * 255, rounded to the integer below, where total_available_TX_slots is the total number of slots available for transmission in the current local SAM slot map and local_TSAM is TSAM for the current local SAM slot map.", 8, FormatValue((ulong)thisPacket.UserFields.LocalSamTxAvailability, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Local_SAM_RX_Availability", "The proportion of slots available for the local device to transmit. 0 represents \"less than 1 in 255\" and 255 represents \"all\"; other proportions shall be linearly scaled. That is, Local_SAM_RX_Availability = (total_available_RX_slots / local_TSAM) * 255, rounded to the integer below, where total_available_TX_slots is the total number of slots available for reception in the current local SAM slot map and local_TSAM is TSAM for the current local SAM slot map.", 8, FormatValue((ulong)thisPacket.UserFields.LocalSamRxAvailability, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            // The remote entries mirror the local ones: index, then transmit, then receive
            // availability, at positions 4, 5 and 6.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Remote_SAM_Index", "The index of the current SAM slot map used by the remote device.0xFF means SAM is disabled (i.e. all slots are available)", 8, FormatValue((ulong)thisPacket.UserFields.RemoteSamIndex, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Remote_SAM_TX_Availability", "The proportion of slots available for the remote device to transmit. 0 represents \"less than 1 in 255\" and 255 represents \"all\"; other proportions shall be linearly scaled. That is, Remote_SAM_TX_Availability = (total_available_TX_slots / remote_TSAM) * 255, rounded to the integer below, where total_available_TX_slots is the total number of slots available for transmission in the current remote SAM slot map and local_TSAM is TSAM for the current remote SAM slot map.", 8, FormatValue((ulong)thisPacket.UserFields.RemoteSamTxAvailability, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Remote_SAM_RX_Availability", "The proportion of slots available for the remote device to transmit. 0 represents \"less than 1 in 255\" and 255 represents \"all\"; other proportions shall be linearly scaled. That is, Remote_SAM_RX_Availability = (total_available_RX_slots / remote_TSAM) * 255, rounded to the integer below, where total_available_TX_slots is the total number of slots available for reception in the current remote SAM slot map and local_TSAM is TSAM for the current remote SAM slot map.", 8, FormatValue((ulong)thisPacket.UserFields.RemoteSamRxAvailability, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Pre-incrementing from -1 gives the branches positions 0 to 6 in list order; an index
            // outside that range leaves the packet unchanged.
            int fieldIndex = -1;
            
            SamStatusChange thisPacket = (SamStatusChange)(this.packet);

            if(index == ++fieldIndex)
            {
                // The parse accepts any value up to eight hex digits, so neither the 0EFF upper
                // limit nor the 16-bit width is checked in this method; "0F00" is stored as given.
                thisPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // The 8-bit fields below are parsed the same way, so a value such as "1FF" is
                // stored even though it exceeds 8 bits.
                thisPacket.UserFields.LocalSamIndex = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.LocalSamTxAvailability = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.LocalSamRxAvailability = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.RemoteSamIndex = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.RemoteSamTxAvailability = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.RemoteSamRxAvailability = Convert.ToUInt32(value, 16);
                return;
            }

        }
    }
}
