/*
 * Presents a QllIvRsp packet as editable named fields in the "Enhanced Logging" group. The
 * constructor fills the list at once. UpdateFieldInfoFromPacket regenerates it from UserFields,
 * and UpdatePacketFromFieldInfo takes a list position plus hex text and stores the parsed number
 * in the matching UserFields member. Unlike the other response packets, it carries a 32-bit IVm
 * field between Opcode and Event_counter, so its positions run from 0 to 11. Both methods depend
 * on that order matching.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllIvRspInfo : PacketInfoBase
    {
        public QllIvRspInfo(QllIvRsp packet) : base(packet)
        {
            // Populates the field list immediately so the new instance reflects the packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Iv Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Clears and re-adds all twelve entries, so calling it again after the packet changes
        /// yields a fresh list rather than a longer one.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllIvRsp qllIvRspPacket = (QllIvRsp)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(qllIvRspPacket.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(qllIvRspPacket.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(qllIvRspPacket.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The Log_Id entry pairs the hex value with text obtained by mapping it through
            // ValueToLogId and LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllIvRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(qllIvRspPacket.UserFields.LogId, 16, false), QllIvRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllIvRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(qllIvRspPacket.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(qllIvRspPacket.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(qllIvRspPacket.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(qllIvRspPacket.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(qllIvRspPacket.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Channel is given a decoded name the same way, through ValueToChannel and
            // ChannelToString.
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllIvRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(qllIvRspPacket.UserFields.Channel, 8, false), QllIvRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllIvRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(qllIvRspPacket.UserFields.Channel)), "", "", true, false, false, DataEntryMode.Normal));
            // Opcode's first flag is false, the only such entry here, in line with the setter
            // throwing for this index.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllIvRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(qllIvRspPacket.UserFields.Opcode, 8, false), QllIvRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllIvRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(qllIvRspPacket.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.Normal));
            // IVm is shown as a 32-bit value, the same width as Timestamp, and it sits at index
            // 10.
            fieldInfoList.Add(new PacketFieldInfo("IVm", "", 32, FormatValue(qllIvRspPacket.UserFields.Ivm, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(qllIvRspPacket.UserFields.EventCounter, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }

        /// <summary>
        /// Positions above 11 fall through every branch and leave the packet as it was.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllIvRsp qllIvRspPacket = (QllIvRsp)packet;
            // Pre-incrementing from -1 numbers the branches 0, 1, 2 and onward, in the order the
            // entries are added above.
            int i = -1;
            // Each numeric field is parsed from base-16 text, so "7F" gives 127. A bad digit
            // throws FormatException and more than 32 bits throws OverflowException, with no check
            // against the narrower displayed widths.
            if (index == ++i)
            {
                // Seq_Num
                qllIvRspPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Logs_Lost_Drop
                qllIvRspPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Prod_ID
                qllIvRspPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Id
                qllIvRspPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Format_Level
                qllIvRspPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Timestamp
                qllIvRspPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Handle
                qllIvRspPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // PDU_Length
                qllIvRspPacket.UserFields.PduLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Channel
                qllIvRspPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
                return;
            }
            // Index 9 (Opcode) is rejected with an exception, and the packet is not modified.
            if (index == ++i)
            {
                // Opcode
                // This field is not settable              
                throw new Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // IVm
                qllIvRspPacket.UserFields.Ivm = Convert.ToUInt32(value, 16);
                // IVm parses into the full 32 bits, so "DEADBEEF"-style eight-digit input fits and
                // a ninth digit would overflow.
                return;
            }
            else if (index == ++i)
            {
                // Event_counter
                qllIvRspPacket.UserFields.EventCounter = Convert.ToUInt32(value, 16);
                // Event_counter is index 11 here, one higher than in the packets without IVm.
                return;
            }
        }
    }
}
