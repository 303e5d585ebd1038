/*
 * Presents a QllPauseEncRsp packet under "Enhanced Logging" as named fields that can be viewed and
 * edited as hex. The constructor builds the list. UpdateFieldInfoFromPacket refreshes it from
 * UserFields, and UpdatePacketFromFieldInfo stores one parsed hex value in the UserFields member
 * at the given list position. The positions, Seq_Num at 0 through Event_counter at 10, are shared
 * between the two methods, so they must be changed together. Opcode can be viewed but not set.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllPauseEncRspInfo : PacketInfoBase
    {
        public QllPauseEncRspInfo(QllPauseEncRsp packet) : base(packet)
        {
            // Builds the list during construction so the instance is ready for display.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Pause Enc Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Starts by clearing the list, so each call produces exactly eleven entries. Each entry's
        /// width in bits is also the width passed to FormatValue.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllPauseEncRsp qllPauseEncRspPacket = (QllPauseEncRsp)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The Log_Id entry shows readable text beside the hex number, produced by ValueToLogId
            // followed by LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllPauseEncRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(qllPauseEncRspPacket.UserFields.LogId, 16, false), QllPauseEncRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllPauseEncRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(qllPauseEncRspPacket.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(qllPauseEncRspPacket.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(qllPauseEncRspPacket.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Channel is decoded through ValueToChannel and ChannelToString.
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllPauseEncRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(qllPauseEncRspPacket.UserFields.Channel, 8, false), QllPauseEncRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllPauseEncRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(qllPauseEncRspPacket.UserFields.Channel)), "", "", true, false, false, DataEntryMode.Normal));
            // Opcode is the only entry with its first flag false, and the setter below throws for
            // its index.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllPauseEncRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(qllPauseEncRspPacket.UserFields.Opcode, 8, false), QllPauseEncRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllPauseEncRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(qllPauseEncRspPacket.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(qllPauseEncRspPacket.UserFields.EventCounter, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }

        /// <summary>
        /// The method expects hex text for value. An index greater than 10 matches no branch and
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllPauseEncRsp qllPauseEncRspPacket = (QllPauseEncRsp)packet;
            // With i starting at -1, each pre-increment advances to the next position, so Handle
            // is tested at 6 and PDU_Length at 7.
            int i = -1;
            // The value is converted from base 16, so "10" gives 16. Invalid characters throw
            // FormatException and values beyond 32 bits throw OverflowException, and the parse
            // does not clamp to the field's displayed width.
            if (index == ++i)
            {
                // Seq_Num
                qllPauseEncRspPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Logs_Lost_Drop
                qllPauseEncRspPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Prod_ID
                qllPauseEncRspPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Id
                qllPauseEncRspPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Format_Level
                qllPauseEncRspPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Timestamp
                qllPauseEncRspPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Handle
                qllPauseEncRspPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // PDU_Length
                qllPauseEncRspPacket.UserFields.PduLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Channel
                qllPauseEncRspPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
                return;
            }
            // Setting Opcode (index 9) throws, and the packet is left as it was.
            if (index == ++i)
            {
                // Opcode
                // This field is not settable              
                throw new Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Event_counter
                qllPauseEncRspPacket.UserFields.EventCounter = Convert.ToUInt32(value, 16);
                // Event_counter is the last position, 10, since this packet has no payload or IVm
                // field.
                return;
            }
        }
    }
}
