/*
 * Shows one packet's user fields as an editable list of named entries and writes edits back into
 * the packet. The constructor passes the packet to the base class and builds the list straight
 * away. UpdateFieldInfoFromPacket adds the fields in a fixed order, and UpdatePacketFromFieldInfo
 * counts through that same order to find which field a list position means. The two methods must
 * therefore change together whenever a field is added or moved.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcEstConnConnectIndInfo : PacketInfoBase
    {
        public QllLcEstConnConnectIndInfo(QllLcEstConnConnectInd packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        /// <summary>
        /// A constant display name that does not depend on the packet's contents.
        /// </summary>
        public override string Name
        {
            get { return "Qll Lc Est Conn Connect Ind"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        /// <summary>
        /// Rebuilds the list from the packet's current values. Only Log_Id, Channel and Opcode get
        /// a description and decoded text from the packet's lookup helpers; the remaining entries
        /// use empty strings there.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QllLcEstConnConnectInd p = (QllLcEstConnConnectInd)packet;
            // Without this clear, each refresh would append a second set of entries and push every
            // position out of step with the write-back method.
            fieldInfoList.Clear();
            fieldInfoList.Add( new PacketFieldInfo("Seq_Num", "", 8, FormatValue(p.UserFields.SeqNum, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(p.UserFields.LogsLostDrop, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo("Prod_ID", "", 8, FormatValue(p.UserFields.ProdId, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Log_Id", QllLcEstConnConnectInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(p.UserFields.LogId, 16, false), QllLcEstConnConnectInd.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcEstConnConnectInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(p.UserFields.LogId )), "", "", true, true, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(p.UserFields.LogFormatLevel, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(p.UserFields.Timestamp, 32, false), "", "", "",true, true, false ));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(p.UserFields.Handle, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(p.UserFields.PduLength, 8, false), "", "", "",true, false, false ));
            fieldInfoList.Add( new PacketFieldInfo( "Channel", QllLcEstConnConnectInd.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(p.UserFields.Channel, 8, false), QllLcEstConnConnectInd.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcEstConnConnectInd.UserFieldsWrapper.ChannelInfo.ValueToChannel(p.UserFields.Channel )), "", "", true, false, false ) );
            // This is the only entry built with false as its eighth argument; the write-back
            // method also refuses to set this position.
            fieldInfoList.Add( new PacketFieldInfo( "Opcode", QllLcEstConnConnectInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(p.UserFields.Opcode, 8, false), QllLcEstConnConnectInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcEstConnConnectInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(p.UserFields.Opcode )), "", "", false, false, false ) );
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(p.UserFields.EventCounter, 16, false), "", "", "",true, true, false ));
        }

        /// <summary>
        /// Parses the edited text as hexadecimal and stores it in the field at the given list
        /// position. For example, index 8 with "3" stores 3 in Channel. Any index below 0 or above
        /// 10 falls through every test and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcEstConnConnectInd p = (QllLcEstConnConnectInd)packet;
            // Starting at -1 lets the first pre-increment compare against position 0.
            int count = -1;
            // A null value parses to 0. Text that is not hex, or that needs more than 32 bits,
            // throws before the assignment.
            if (index == ++count) { p.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; } // Seq_Num
            if (index == ++count) { p.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; } // Logs_Lost_Drop
            if (index == ++count) { p.UserFields.ProdId = Convert.ToUInt32(value, 16); return; } // Prod_ID
            if (index == ++count) { p.UserFields.LogId = Convert.ToUInt32(value, 16); return; } // Log_Id
            if (index == ++count) { p.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; } // Log_Format_Level
            if (index == ++count) { p.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; } // Timestamp
            if (index == ++count) { p.UserFields.Handle = Convert.ToUInt32(value, 16); return; } // Handle
            if (index == ++count) { p.UserFields.PduLength = Convert.ToUInt32(value, 16); return; } // PDU_Length
            if (index == ++count) { p.UserFields.Channel = Convert.ToUInt32(value, 16); return; } // Channel
            // Position 9 (Opcode) always throws instead of writing.
            if (index == ++count) throw new Exception("Tried to set non-settable field Opcode" ); // Opcode
            // Event_counter is the last position, 10, because Opcode still occupies 9.
            if (index == ++count) { p.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; } // Event_counter
        }
    }
}
