/*
 * Shows one packet's user fields as an editable list of named entries and writes edits back into
 * the packet. The constructor passes the packet to the base class and then builds the list right
 * away, so the list is ready as soon as the object exists. UpdateFieldInfoFromPacket fills
 * fieldInfoList in a fixed order, and UpdatePacketFromFieldInfo maps a list position back to a
 * field using that same order. Adding, removing or reordering a field in one method without doing
 * the same in the other makes edits land on the wrong field.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcEstAuthRspInfo : PacketInfoBase
    {
        public QllLcEstAuthRspInfo(QllLcEstAuthRsp packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed label for this packet kind; it does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Qll Lc Est Auth Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds the whole list from the packet's current user fields. Log_Id, Channel and
        /// Opcode also get a description and decoded text from the packet's lookup helpers; every
        /// other entry passes empty strings in those places.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllLcEstAuthRsp p = (QllLcEstAuthRsp)packet;
            // Clearing first means a second refresh does not append a duplicate of every entry,
            // which would also shift the positions the write-back method counts on.
            fieldInfoList.Clear();
            fieldInfoList.Add( new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Log_Id", QllLcEstAuthRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLcEstAuthRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcEstAuthRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "",true, true, false ));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Channel", QllLcEstAuthRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLcEstAuthRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcEstAuthRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel )), "", "", true, false, false ) );
            // Opcode is the only entry here whose eighth argument is false, and it is the one
            // position the write-back method refuses to set.
            fieldInfoList.Add( new PacketFieldInfo( "Opcode", QllLcEstAuthRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLcEstAuthRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcEstAuthRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode )), "", "", false, false, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Challenge_Response", "", 32, FormatValue(p.UserFields.ChallengeResponse, 32, false), "", "", "",true, true, false ));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "",true, true, false ));
        }

        /// <summary>
        /// Writes one edited text value into the packet field at the given list position, parsing
        /// it as hexadecimal. For example, index 3 with "1A" moves count through 0, 1, 2 and 3,
        /// then stores 26 in LogId. An index below 0 or above 11 matches no branch and leaves the
        /// packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcEstAuthRsp p = (QllLcEstAuthRsp)packet;
            // count starts at -1 so the first pre-increment compares the index with 0, and each
            // later test moves one position further.
            int count = -1;
            // Convert.ToUInt32 with base 16 returns 0 for null and throws on non-hex text or a
            // value wider than 32 bits, so the field is left as it was.
            if (index == ++count) { p.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; } // Seq_Num
            if (index == ++count) { p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; } // Logs_Lost_Drop
            if (index == ++count) { p.UserFields.ProdId = Convert.ToUInt32(value, 16); return; } // Prod_ID
            if (index == ++count) { p.UserFields.LogId = Convert.ToUInt32(value, 16); return; } // Log_Id
            if (index == ++count) { p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; } // Log_Format_Level
            if (index == ++count) { p.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; } // Timestamp
            if (index == ++count) { p.UserFields.Handle = Convert.ToUInt32(value, 16); return; } // Handle
            if (index == ++count) { p.UserFields.PduLength = Convert.ToUInt32(value, 16); return; } // PDU_Length
            if (index == ++count) { p.UserFields.Channel = Convert.ToUInt32(value, 16); return; } // Channel
            // Position 9 (Opcode) throws, so the caller gets an exception here instead of a silent
            // no-op.
            if (index == ++count) throw new Exception("Tried to set non-settable field Opcode" ); // Opcode
            // The positions after Opcode still count it, so Challenge_Response is at 10 and
            // Event_counter is at 11.
            if (index == ++count) { p.UserFields.ChallengeResponse = Convert.ToUInt32(value, 16); return; } // Challenge_Response
            if (index == ++count) { p.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; } // Event_counter
        }
    }
}
