/*
 * Presents a QllAcoSwitchRsp packet as a list of named, hex-formatted fields in the "Enhanced
 * Logging" group, and writes user edits back into it. The constructor fills the list,
 * UpdateFieldInfoFromPacket regenerates it from UserFields, and UpdatePacketFromFieldInfo maps a
 * list position to one UserFields member and parses the new hex text into it. The position
 * numbering, 0 for Seq_Num up to 10 for Event_counter, is shared by both methods and must stay
 * aligned. Opcode is displayed but rejected on edit.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllAcoSwitchRspInfo : PacketInfoBase
    {
        public QllAcoSwitchRspInfo(QllAcoSwitchRsp packet) : base(packet)
        {
            // The list is built immediately, so the instance is usable for display as soon as it
            // exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Aco Switch Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Clearing first makes this safe to call again after the packet changes, with no stale or
        /// duplicated entries. Widths are in bits: 8 for most fields, 16 for Log_Id and
        /// Event_counter, and 32 for Timestamp.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllAcoSwitchRsp qllAcoSwitchRspPacket = (QllAcoSwitchRsp)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Adds readable text for Log_Id by running the raw value through ValueToLogId and then
            // LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllAcoSwitchRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(qllAcoSwitchRspPacket.UserFields.LogId, 16, false), QllAcoSwitchRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllAcoSwitchRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(qllAcoSwitchRspPacket.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(qllAcoSwitchRspPacket.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(qllAcoSwitchRspPacket.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Channel also gets a decoded name through ValueToChannel and ChannelToString.
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllAcoSwitchRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(qllAcoSwitchRspPacket.UserFields.Channel, 8, false), QllAcoSwitchRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllAcoSwitchRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(qllAcoSwitchRspPacket.UserFields.Channel)), "", "", true, false, false, DataEntryMode.Normal));
            // Opcode is decoded like Channel, but its first flag is false, matching the exception
            // raised when UpdatePacketFromFieldInfo is asked to set it.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllAcoSwitchRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(qllAcoSwitchRspPacket.UserFields.Opcode, 8, false), QllAcoSwitchRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllAcoSwitchRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(qllAcoSwitchRspPacket.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(qllAcoSwitchRspPacket.UserFields.EventCounter, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }

        /// <summary>
        /// value is expected as hex text. A position with no matching branch, anything above 10,
        /// simply returns.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllAcoSwitchRsp qllAcoSwitchRspPacket = (QllAcoSwitchRsp)packet;
            // Starting at -1 and pre-incrementing means branch k tests index k-1, so Timestamp,
            // the sixth branch, is index 5.
            int i = -1;
            // Parsing uses base 16, so "FF" gives 255. An invalid digit throws FormatException,
            // more than eight hex digits throws OverflowException, and nothing here limits the
            // value to the field's displayed width.
            if (index == ++i)
            {
                // Seq_Num
                qllAcoSwitchRspPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Logs_Lost_Drop
                qllAcoSwitchRspPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Prod_ID
                qllAcoSwitchRspPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Id
                qllAcoSwitchRspPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Format_Level
                qllAcoSwitchRspPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Timestamp
                qllAcoSwitchRspPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Handle
                qllAcoSwitchRspPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // PDU_Length
                qllAcoSwitchRspPacket.UserFields.PduLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Channel
                qllAcoSwitchRspPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
                return;
            }
            // Opcode (index 9) cannot be set. The throw leaves the packet untouched and passes the
            // error to the caller.
            if (index == ++i)
            {
                // Opcode
                // This field is not settable              
                throw new Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Event_counter
                qllAcoSwitchRspPacket.UserFields.EventCounter = Convert.ToUInt32(value, 16);
                // Index 10 is Event_counter, the final entry in the list built above.
                return;
            }
        }
    }
}
