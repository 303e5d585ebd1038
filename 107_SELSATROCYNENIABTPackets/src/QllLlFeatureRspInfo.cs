/*
 * Shows one packet's user fields, including a 64-bit Feature_Set, as an editable list of named
 * entries and writes edits back into the packet. The constructor passes the packet to the base
 * class and builds the list at once. UpdateFieldInfoFromPacket appends the entries in a fixed
 * order, and UpdatePacketFromFieldInfo counts through the same order to decide which field an
 * index means. Any change to one method's field order has to be repeated in the other.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLlFeatureRspInfo : PacketInfoBase
    {
        public QllLlFeatureRspInfo(QllLlFeatureRsp packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A fixed name that does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Qll Ll Feature Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds the list from the packet. Log_Id, Channel, Opcode and Feature_Set get a
        /// description and decoded text from the packet's lookup helpers; the other entries use
        /// empty strings.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllLlFeatureRsp p = (QllLlFeatureRsp)packet;
            // Clearing first stops a second refresh from appending a duplicate entry set and
            // shifting the indexes used for write-back.
            fieldInfoList.Clear();
            fieldInfoList.Add( new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Log_Id", QllLlFeatureRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLlFeatureRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLlFeatureRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "",true, true, false ));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Channel", QllLlFeatureRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLlFeatureRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLlFeatureRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel )), "", "", true, false, false ) );
            // The only entry here with false as its eighth argument; its position is also the one
            // the write-back method rejects.
            fieldInfoList.Add( new PacketFieldInfo( "Opcode", QllLlFeatureRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLlFeatureRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLlFeatureRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode )), "", "", false, false, false ) );
            // This entry is formatted at 64 bits to match the width of FeatureSet.
            fieldInfoList.Add( new PacketFieldInfo( "Feature_Set", QllLlFeatureRsp.UserFieldsWrapper.FeatureSetInfo.FeatureSetToDescription(), 64, FormatValue(p.UserFields.FeatureSet, 64, false), QllLlFeatureRsp.UserFieldsWrapper.FeatureSetInfo.FeatureSetToString(QllLlFeatureRsp.UserFieldsWrapper.FeatureSetInfo.ValueToFeatureSet(p.UserFields.FeatureSet )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "",true, true, false ));
        }

        /// <summary>
        /// Stores one edited hex value in the field at the given position. For example, index 7
        /// with "1b" sets PduLength to 27, because hex parsing ignores case. An index below 0 or
        /// above 12 matches no test, and the packet stays as it was.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLlFeatureRsp p = (QllLlFeatureRsp)packet;
            // count begins at -1 so the first ++count compares the index with 0.
            int count = -1;
            // A null value gives 0. Invalid hex or a value above the 32-bit range throws before
            // anything is stored.
            if (index == ++count) { p.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; } // Seq_Num
            if (index == ++count) { p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; } // Logs_Lost_Drop
            if (index == ++count) { p.UserFields.ProdId = Convert.ToUInt32(value, 16); return; } // Prod_ID
            if (index == ++count) { p.UserFields.LogId = Convert.ToUInt32(value, 16); return; } // Log_Id
            if (index == ++count) { p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; } // Log_Format_Level
            if (index == ++count) { p.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; } // Timestamp
            if (index == ++count) { p.UserFields.Handle = Convert.ToUInt32(value, 16); return; } // Handle
            if (index == ++count) { p.UserFields.PduLength = Convert.ToUInt32(value, 16); return; } // PDU_Length
            if (index == ++count) { p.UserFields.Channel = Convert.ToUInt32(value, 16); return; } // Channel
            // Position 9 (Opcode) throws instead of storing the value.
            if (index == ++count) throw new Exception("Tried to set non-settable field Opcode" ); // Opcode
            // The 64-bit parse matches the width of FeatureSet, so values up to "FFFFFFFFFFFFFFFF"
            // fit.
            if (index == ++count) { p.UserFields.FeatureSet = Convert.ToUInt64(value, 16); return; } // Feature_Set
            // Event_counter comes last, at position 12.
            if (index == ++count) { p.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; } // Event_counter
        }
    }
}
