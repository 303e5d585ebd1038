/*
 * Turns an OtaLmpRxPdu log packet into nine ordered fields, from the sequence number through the
 * header values to the payload bytes, and writes edited hex text back by position. The constructor
 * fills the list. UpdateFieldInfoFromPacket and UpdatePacketFromFieldInfo must keep the same field
 * order, because the setter receives a list position. Every field here can be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class OtaLmpRxPduInfo : SELSATRO.Framework.PacketInfoBase
    {
        public OtaLmpRxPduInfo(OtaLmpRxPdu packet) : base(packet)
        { 
            // Building the fields here makes them available as soon as the adapter exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Ota Lmp Rx Pdu"; } }

        public override string DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            OtaLmpRxPdu pkt = (OtaLmpRxPdu)this.packet;
            // Clearing first means each refresh yields exactly nine entries instead of appending
            // to earlier ones.
            fieldInfoList.Clear();

               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(pkt.UserFields.SeqNum, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(pkt.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(pkt.UserFields.ProdId, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Log_Id is 16 bits wide. It is shown with a name found by mapping its value through the
 // LogIdInfo type nested in the packet's UserFieldsWrapper.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", OtaLmpRxPdu.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(pkt.UserFields.LogId, 16), OtaLmpRxPdu.UserFieldsWrapper.LogIdInfo.LogIdToString(OtaLmpRxPdu.UserFieldsWrapper.LogIdInfo.ValueToLogId(pkt.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(pkt.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(pkt.UserFields.Timestamp, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(pkt.UserFields.Handle, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // PDU_Length is displayed as its own stored value. The Payload width below comes from the list's
 // count, not from this field.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(pkt.UserFields.PduLength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // The width is eight bits per payload entry, so a five-entry list is a 40-bit field.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload", "", pkt.UserFields.PayloadList.Count * 8, FormatValue(pkt.UserFields.PayloadList, pkt.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            OtaLmpRxPdu pkt = (OtaLmpRxPdu)this.packet;                
            
            // Pre-incrementing from -1 numbers positions 0 to 8 in Add order, so 5 is Timestamp
            // and 8 is Payload. Indexes of 9 or more fall through with no effect.
            int fieldNumber = -1;
            // Scalar fields parse as base-16 text, so "2A" stores 42. Convert.ToUInt32 throws on
            // non-hex text or on values too large for 32 bits.
            if (index == ++fieldNumber)
               pkt.UserFields.SeqNum = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.ProdId = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.LogId = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.Timestamp = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.Handle = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               pkt.UserFields.PduLength = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
{
 // Payload
               value = AddLeadingZerosAndCheckValueStringLength(value, pkt.UserFields.PayloadList.Count);
               // Each pass stores two hex characters as one payload entry at the next position, so
               // "A1B2" gives 0xA1 and then 0xB2.
               for (int i = 0; value.Length > 0; i++)
               {                   
                   string val = value.Substring(0, 2);
                   // Removing the consumed pair is what shortens the text toward the empty-string
                   // loop exit.
                   value = value.Remove(0, 2); 
                   pkt.UserFields.PayloadList[i] = Convert.ToUInt32(val, 16);
               }
}
        }
    }

}
