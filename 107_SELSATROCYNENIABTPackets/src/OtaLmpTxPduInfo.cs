/*
 * Turns an OtaLmpTxPdu log packet into ten ordered fields and writes edited hex text back by
 * position. The layout matches OtaLmpRxPduInfo plus a trailing PDU_Timestamp after the payload.
 * The constructor fills the list. Both update methods must keep the same field order, because the
 * setter's index is a list position. Every field here can be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class OtaLmpTxPduInfo : SELSATRO.Framework.PacketInfoBase
    {
        public OtaLmpTxPduInfo(OtaLmpTxPdu packet) : base(packet)
        { 
            // Populating the list in the constructor lets callers read fields immediately.
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Ota Lmp Tx Pdu"; } }

        public override string DisplayGroup { get { return "Enhanced Logging"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            OtaLmpTxPdu pkt = (OtaLmpTxPdu)this.packet;
            // The clear keeps repeated refreshes at exactly ten entries.
            fieldInfoList.Clear();

               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Seq_Num", "", 8, FormatValue(pkt.UserFields.SeqNum, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(pkt.UserFields.LogsLostDrop, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Prod_ID", "", 8, FormatValue(pkt.UserFields.ProdId, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Log_Id is shown as hex and as a name, obtained by mapping the value through the LogIdInfo type
 // nested in OtaLmpTxPdu's UserFieldsWrapper and then converting it to a string.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Id", OtaLmpTxPdu.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(pkt.UserFields.LogId, 16), OtaLmpTxPdu.UserFieldsWrapper.LogIdInfo.LogIdToString(OtaLmpTxPdu.UserFieldsWrapper.LogIdInfo.ValueToLogId(pkt.UserFields.LogId)), "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(pkt.UserFields.LogFormatLevel, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Timestamp", "", 32, FormatValue(pkt.UserFields.Timestamp, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Handle", "", 8, FormatValue(pkt.UserFields.Handle, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Length", "", 8, FormatValue(pkt.UserFields.PduLength, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // The width is eight bits per payload entry and follows the list's own count, not PDU_Length.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Payload", "", pkt.UserFields.PayloadList.Count * 8, FormatValue(pkt.UserFields.PayloadList, pkt.UserFields.PayloadList.Count * 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // PDU_Timestamp comes after the variable-length Payload. Positions count fields rather than
 // bytes, so it stays at index 9 whatever the payload size.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("PDU_Timestamp", "", 32, FormatValue(pkt.UserFields.PduTimestamp, 32), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            OtaLmpTxPdu pkt = (OtaLmpTxPdu)this.packet;                
            
            // Positions run 0 to 9 in Add order: 5 is Timestamp, 8 is Payload and 9 is
            // PDU_Timestamp. Higher indexes change nothing. Scalars parse as hex, so "64" stores
            // 100, and non-hex text makes Convert.ToUInt32 throw.
            int fieldNumber = -1;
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
               // Each pass turns two hex characters into one payload entry, so "0102" sets entry 0
               // to 1 and entry 1 to 2.
               for (int i = 0; value.Length > 0; i++)
               {                   
                   string val = value.Substring(0, 2);
                   // Removing the pair just read is what ends the loop once the text is used up.
                   value = value.Remove(0, 2); 
                   pkt.UserFields.PayloadList[i] = Convert.ToUInt32(val, 16);
               }
}
else if (index == ++fieldNumber)
               pkt.UserFields.PduTimestamp = Convert.ToUInt32(value, 16);
        }
    }

}
