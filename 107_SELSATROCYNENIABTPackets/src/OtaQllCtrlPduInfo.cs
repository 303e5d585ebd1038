/*
 * Presents an OtaQllCtrlPdu packet to the framework as an editable list of named fields, shown
 * under the "Enhanced Logging" group. The constructor builds the list at once.
 * UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields, and
 * UpdatePacketFromFieldInfo writes one edited hex string back into UserFields, chosen by list
 * position. The two methods are linked only by that order: entry n in fieldInfoList and branch n
 * in the setter must name the same field, so adding, removing or reordering a field means changing
 * both in step.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class OtaQllCtrlPduInfo : PacketInfoBase
    {
        /// <summary>
        /// Wraps the given packet through the base class, which the methods below read back as the
        /// packet field and cast to OtaQllCtrlPdu.
        /// </summary>
        public OtaQllCtrlPduInfo(OtaQllCtrlPdu packet) : base(packet)
        {
            // Fills fieldInfoList before the object is handed out, so a new instance already shows
            // the packet's current values.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Ota Qll Ctrl Pdu"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds every entry from the packet, and the Clear call comes first so that repeated
        /// calls replace the list instead of appending to it. The third argument is the field width
        /// in bits, and FormatValue gets the same width. Of the boolean flags, the second is set
        /// here only for the 16-bit and 32-bit fields.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            OtaQllCtrlPdu qllCtrlPduPacket = (OtaQllCtrlPdu)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(qllCtrlPduPacket.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(qllCtrlPduPacket.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(qllCtrlPduPacket.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Log_Id is the only entry here with a description and a decoded name: ValueToLogId
            // maps the raw number, and LogIdToString turns that result into text shown beside the
            // hex value.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", OtaQllCtrlPdu.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(qllCtrlPduPacket.UserFields.LogId, 16, false), OtaQllCtrlPdu.UserFieldsWrapper.LogIdInfo.LogIdToString(OtaQllCtrlPdu.UserFieldsWrapper.LogIdInfo.ValueToLogId(qllCtrlPduPacket.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(qllCtrlPduPacket.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(qllCtrlPduPacket.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(qllCtrlPduPacket.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(qllCtrlPduPacket.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Channel", "", 8, FormatValue(qllCtrlPduPacket.UserFields.Channel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", "", 8, FormatValue(qllCtrlPduPacket.UserFields.Opcode, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The payload width follows the list length, so 5 bytes give 40 bits, and the same
            // width passed to FormatValue shows the whole list as one value.
            fieldInfoList.Add(new PacketFieldInfo("Payload", "", qllCtrlPduPacket.UserFields.PayloadList.Count * 8, FormatValue(qllCtrlPduPacket.UserFields.PayloadList, qllCtrlPduPacket.UserFields.PayloadList.Count * 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(qllCtrlPduPacket.UserFields.EventCounter, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }

        /// <summary>
        /// index is a position in fieldInfoList and value is a hex string. An index past the last
        /// entry (11, Event_counter) matches no branch and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            OtaQllCtrlPdu qllCtrlPduPacket = (OtaQllCtrlPdu)packet;
            // i starts at -1 and is pre-incremented before each test, so the first branch checks
            // index 0 (Seq_Num), the fourth checks 3 (Log_Id), and the Payload branch checks 10.
            int i = -1;
            // Each scalar branch parses in base 16, so "1F" gives 31. Non-hex characters throw
            // FormatException and more than 32 bits throw OverflowException, and nothing here
            // checks the value against the field's displayed width.
            if (index == ++i)
            {
                // Seq_Num
                qllCtrlPduPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Logs_Lost_Drop
                qllCtrlPduPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Prod_ID
                qllCtrlPduPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Id
                qllCtrlPduPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Format_Level
                qllCtrlPduPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Timestamp
                qllCtrlPduPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Handle
                qllCtrlPduPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // PDU_Length
                qllCtrlPduPacket.UserFields.PduLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Channel
                qllCtrlPduPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Opcode
                qllCtrlPduPacket.UserFields.Opcode = Convert.ToUInt32(value, 16);
                return;
            }
            else if (index == ++i)
            {
                // Payload
                value = AddLeadingZerosAndCheckValueStringLength(value, qllCtrlPduPacket.UserFields.PayloadList.Count);
                // By this point value has passed through the helper together with the list's byte
                // count. The loop below needs an even-length string of at most twice that count,
                // because each pass takes two characters and writes PayloadList[j].
                int j = 0;
                // Overwrites entries in place and never grows the list, so the edit cannot change
                // the payload length. For example, "0A1B" sets PayloadList[0] to 0x0A and
                // PayloadList[1] to 0x1B.
                while (value.Length > 0)
                {
                    // Takes the next two hex characters as one byte.
                    string paramByte = value.Substring(0, 2);
                    // Drops the consumed pair, which is what ends the loop once the string is
                    // empty.
                    value = value.Remove(0, 2);
                    qllCtrlPduPacket.UserFields.PayloadList[j] = Convert.ToUInt32(paramByte, 16);
                    j++;
                }
                return;
            }
            else if (index == ++i)
            {
                // Event_counter
                qllCtrlPduPacket.UserFields.EventCounter = Convert.ToUInt32(value, 16);
                // Event_counter is index 11, the last entry added in UpdateFieldInfoFromPacket.
                return;
            }
        }
    }
}
