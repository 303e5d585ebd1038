/*
 * Presents a QllAcoSwitchReq packet to the framework as an editable list of named fields under
 * "Enhanced Logging". The constructor builds the list, UpdateFieldInfoFromPacket refreshes it from
 * UserFields, and UpdatePacketFromFieldInfo parses one hex string into the matching UserFields
 * member. Both methods rely on the same field order, Seq_Num at 0 through Event_counter at 10, so
 * any change to the field set must be made in both. Opcode is shown but cannot be edited.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllAcoSwitchReqInfo : PacketInfoBase
    {
        public QllAcoSwitchReqInfo(QllAcoSwitchReq packet) : base(packet)
        {
            // Populates fieldInfoList during construction, so the instance shows the packet's
            // values without a separate refresh.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Qll Aco Switch Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// The Clear call keeps a rebuild from duplicating entries. Each entry is built from a
        /// name, a description, a width in bits, the hex value formatted to that width, an optional
        /// decoded name and three flags.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllAcoSwitchReq qllAcoSwitchReqPacket = (QllAcoSwitchReq)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.SeqNum, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.LogsLostDrop, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.ProdId, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // The raw Log_Id is mapped by ValueToLogId and named by LogIdToString, so the entry
            // carries both the hex number and readable text.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllAcoSwitchReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(qllAcoSwitchReqPacket.UserFields.LogId, 16, false), QllAcoSwitchReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllAcoSwitchReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(qllAcoSwitchReqPacket.UserFields.LogId)), "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.LogFormatLevel, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(qllAcoSwitchReqPacket.UserFields.Timestamp, 32, false), "", "", "", true, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.Handle, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(qllAcoSwitchReqPacket.UserFields.PduLength, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            // Channel is decoded the same way, through ValueToChannel and ChannelToString, with
            // its own description.
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllAcoSwitchReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(qllAcoSwitchReqPacket.UserFields.Channel, 8, false), QllAcoSwitchReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllAcoSwitchReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(qllAcoSwitchReqPacket.UserFields.Channel)), "", "", true, false, false, DataEntryMode.Normal));
            // The first flag is false only for Opcode, which matches the branch in
            // UpdatePacketFromFieldInfo that throws when Opcode is edited.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllAcoSwitchReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(qllAcoSwitchReqPacket.UserFields.Opcode, 8, false), QllAcoSwitchReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllAcoSwitchReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(qllAcoSwitchReqPacket.UserFields.Opcode)), "", "", false, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(qllAcoSwitchReqPacket.UserFields.EventCounter, 16, false), "", "", "", true, true, false, DataEntryMode.Normal));
        }

        /// <summary>
        /// index comes from a position in fieldInfoList. An index above 10 matches nothing and
        /// returns without touching the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllAcoSwitchReq qllAcoSwitchReqPacket = (QllAcoSwitchReq)packet;
            // Pre-incrementing from -1 gives each branch its own position: the first tests 0, the
            // ninth (Channel) tests 8, and so on.
            int i = -1;
            // The value is parsed as base-16 text, so "0A" gives 10. A bad digit raises
            // FormatException and anything over 32 bits raises OverflowException, and the parse
            // does not enforce the 8-bit width shown for this field.
            if (index == ++i)
            {
                // Seq_Num
                qllAcoSwitchReqPacket.UserFields.SeqNum = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Logs_Lost_Drop
                qllAcoSwitchReqPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Prod_ID
                qllAcoSwitchReqPacket.UserFields.ProdId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Id
                qllAcoSwitchReqPacket.UserFields.LogId = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Log_Format_Level
                qllAcoSwitchReqPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Timestamp
                qllAcoSwitchReqPacket.UserFields.Timestamp = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Handle
                qllAcoSwitchReqPacket.UserFields.Handle = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // PDU_Length
                qllAcoSwitchReqPacket.UserFields.PduLength = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++i)
            {
                // Channel
                qllAcoSwitchReqPacket.UserFields.Channel = Convert.ToUInt32(value, 16);
                return;
            }
            // Editing Opcode (index 9) raises an exception to the caller, and the packet keeps its
            // old value.
            if (index == ++i)
            {
                // Opcode
                // This field is not settable              
                throw new Exception("Tried to set non-settable field Opcode");
            }
            else if (index == ++i)
            {
                // Event_counter
                qllAcoSwitchReqPacket.UserFields.EventCounter = Convert.ToUInt32(value, 16);
                // Event_counter sits at index 10, directly after Opcode, because this packet has
                // no payload entry.
                return;
            }
        }
    }
}
