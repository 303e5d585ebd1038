/*
 * Shows one packet's user fields, including a 64-bit Feature_Set, as an editable list of named
 * entries and writes edits back into the packet. The constructor passes the packet to the base
 * class and fills the list immediately. UpdateFieldInfoFromPacket lists the fields in a fixed
 * order, and UpdatePacketFromFieldInfo walks that same order to map a position back to a field.
 * Both methods have to stay in step whenever a field changes.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLlFeatureReqInfo : PacketInfoBase
    {
        public QllLlFeatureReqInfo(QllLlFeatureReq packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A constant label; it is not read from the packet.
        /// </summary>
        public override string Name
        {
            get { return "Qll Ll Feature Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds the list from the packet's current values. Log_Id, Channel, Opcode and
        /// Feature_Set each get a description and decoded text from the packet's lookup helpers;
        /// the other entries pass empty strings.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllLlFeatureReq p = (QllLlFeatureReq)packet;
            // Clearing keeps a repeated refresh from duplicating entries and moving them away from
            // the positions the write-back method expects.
            fieldInfoList.Clear();
            fieldInfoList.Add( new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Log_Id", QllLlFeatureReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlFeatureReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlFeatureReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "",true, true, false ));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Channel", QllLlFeatureReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlFeatureReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlFeatureReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel )), "", "", true, false, false ) );
            // Opcode is built with false as its eighth argument, unlike every other entry here,
            // and the write-back method throws for its position.
            fieldInfoList.Add( new PacketFieldInfo( "Opcode", QllLlFeatureReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlFeatureReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlFeatureReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode )), "", "", false, false, false ) );
            // Feature_Set is formatted at 64 bits and decoded through its own helper, so it is the
            // widest entry in the list.
            fieldInfoList.Add( new PacketFieldInfo( "Feature_Set", QllLlFeatureReq.UserFieldsWrapper.FeatureSetInfo.FeatureSetToDescription(), 64, FormatValue(p.UserFields.FeatureSet, 64, false), QllLlFeatureReq.UserFieldsWrapper.FeatureSetInfo.FeatureSetToString(QllLlFeatureReq.UserFieldsWrapper.FeatureSetInfo.ValueToFeatureSet(p.UserFields.FeatureSet )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "",true, true, false ));
        }

        /// <summary>
        /// Writes one hex text value into the field at the given position. For example, index 10
        /// with "FF" moves count up to 10 and stores 255 in FeatureSet. An index outside 0 to 12
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLlFeatureReq p = (QllLlFeatureReq)packet;
            // The -1 start makes the first pre-increment line up with position 0.
            int count = -1;
            // A null value becomes 0. Non-hex text or a value too large for 32 bits throws,
            // leaving the field unchanged.
            if (index == ++count) { p.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; } // Seq_Num
            if (index == ++count) { p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; } // Logs_Lost_Drop
            if (index == ++count) { p.UserFields.ProdId = Convert.ToUInt32(value, 16); return; } // Prod_ID
            if (index == ++count) { p.UserFields.LogId = Convert.ToUInt32(value, 16); return; } // Log_Id
            if (index == ++count) { p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; } // Log_Format_Level
            if (index == ++count) { p.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; } // Timestamp
            if (index == ++count) { p.UserFields.Handle = Convert.ToUInt32(value, 16); return; } // Handle
            if (index == ++count) { p.UserFields.PduLength = Convert.ToUInt32(value, 16); return; } // PDU_Length
            if (index == ++count) { p.UserFields.Channel = Convert.ToUInt32(value, 16); return; } // Channel
            // Position 9 (Opcode) throws rather than writing.
            if (index == ++count) throw new Exception("Tried to set non-settable field Opcode" ); // Opcode
            // This uses Convert.ToUInt64 because the field is 64 bits wide; for example,
            // "FFFFFFFFFFFFFFFF" parses, where the 32-bit parse used elsewhere would overflow.
            if (index == ++count) { p.UserFields.FeatureSet = Convert.ToUInt64(value, 16); return; } // Feature_Set
            // Event_counter is at position 11, the last one.
            if (index == ++count) { p.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; } // Event_counter
        }
    }
}
