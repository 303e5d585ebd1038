/*
 * Turns one logged control PDU into an ordered list of display-ready fields and writes edits back
 * into the packet. Besides fixed header fields, its payload is a variable-length byte list shown
 * as one field of Count × 8 bits. UpdatePacketFromFieldInfo splits an edited payload hex string
 * into two-character pairs, one per list element. Position in fieldInfoList is the only link
 * between an entry and its branch, so Add order and if-chain order must match.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    public class OtaLeCtrlPduInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list at construction makes the object displayable at once. The typed
        /// parameter matches the cast to OtaLeCtrlPdu in both update methods.
        /// </summary>
        public OtaLeCtrlPduInfo(OtaLeCtrlPdu packet) : base(packet)
        {
            // Grab packet info //
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Ota Le Ctrl Pdu"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        
        public override void UpdateFieldInfoFromPacket()
        {
            //Cast packet base into copy of corresponding packet type
            OtaLeCtrlPdu pdu = (OtaLeCtrlPdu)packet;

            // Clear old info
            fieldInfoList.Clear();

            //Pull data out of the proper fields of the packet and add it to the 
            //list so the ATF can show it to the user.
            //  Fieldname, description, size, value, valuestringhex, valuestringbin, tooltip, istransparent, issigned, componentvisible,

            fieldInfoList.Add(new PacketFieldInfo("Seq_Num","",8,base.FormatValue(pdu.UserFields.SeqNum,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop","",8,base.FormatValue(pdu.UserFields.LogsLostDrop,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID","",8,base.FormatValue(pdu.UserFields.ProdId,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",OtaLeCtrlPdu.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),16,base.FormatValue(pdu.UserFields.LogId,16, false),OtaLeCtrlPdu.UserFieldsWrapper.LogIdInfo.LogIdToString(OtaLeCtrlPdu.UserFieldsWrapper.LogIdInfo.ValueToLogId(pdu.UserFields.LogId)),"","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",8,base.FormatValue(pdu.UserFields.LogFormatLevel,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp","",32,base.FormatValue(pdu.UserFields.Timestamp,32, false),"","","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Handle","",8,base.FormatValue(pdu.UserFields.Handle,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length","",8,base.FormatValue(pdu.UserFields.PduLength,8, false),"","","",true,false,false,DataEntryMode.HexString));
            // Payload width scales with the list: 3 bytes give 24 bits, and the whole list goes to
            // FormatValue with that width. An empty list gives width 0.
            fieldInfoList.Add(new PacketFieldInfo("Payload", "", pdu.UserFields.PayloadList.Count * 8, base.FormatValue(pdu.UserFields.PayloadList, pdu.UserFields.PayloadList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter","",16,base.FormatValue(pdu.UserFields.EventCounter,16, false),"","","",true,true,false,DataEntryMode.HexString));
        }

        /// <summary>
        /// Positions are Seq_Num 0 through PDU_Length 7, then Payload 8 and Event_counter 9; other
        /// indexes change nothing. Non-payload values parse with Convert.ToUInt32 in base 16, which
        /// throws on non-hex or over-32-bit text.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(
            int index, string value)
        {
            //Cast packet base into copy of corresponding packet type 
            OtaLeCtrlPdu pdu = (OtaLeCtrlPdu)packet;

            int i = -1;

            if (index == ++i) // Seq_Num
                pdu.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Logs_Lost_Drop
                pdu.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Prod_ID
                pdu.UserFields.ProdId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Id
                pdu.UserFields.LogId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Format_Level
                pdu.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Timestamp
                pdu.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Handle
                pdu.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++i) //PDU_Length
                pdu.UserFields.PduLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) { //Payload - define as multiple octet fields.
                // The loop below writes in place and never adds elements, so it needs an
                // even-length string of at most two characters per existing element. The helper
                // receives the current element count for that purpose.
                value = AddLeadingZerosAndCheckValueStringLength(value, pdu.UserFields.PayloadList.Count);
			  	                                              
                // piv counts pairs from the left, so "0A1B" writes 0x0A to element 0 and 0x1B to
                // element 1, leaving any later elements untouched. An empty string writes nothing.
                for(int piv = 0; value.Length >0; piv++)
                 {
                    // With an odd length, the final single character makes Substring(0, 2) throw
                    // ArgumentOutOfRangeException.
                    string tempVal = value.Substring(0, 2);
                    value = value.Remove(0, 2);
					// The list indexer throws ArgumentOutOfRangeException once the string holds
					// more pairs than the list has elements. Pairs already written stay written.
					pdu.UserFields.PayloadList[piv] = Convert.ToUInt32(tempVal, 16);
                 }
            }
            else if (index == ++i) //Event_counter
                pdu.UserFields.EventCounter = Convert.ToUInt32(value, 16);

        }

    }
}
