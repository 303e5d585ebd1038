/*
 * Shows a QllLcLinkTerminateInd packet as an ordered list of display fields and writes edited
 * values back to it. The constructor fills the list, UpdateFieldInfoFromPacket rebuilds it from
 * UserFields, and UpdatePacketFromFieldInfo walks the same order to find which field an index
 * refers to. The order in the two methods must stay the same; Reason at position 10 is the only
 * field this packet adds to the shared layout.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcLinkTerminateIndInfo : PacketInfoBase
    {
        //-----------------------------------------------------------------------------
        #region PacketInfo Interface Members

        public QllLcLinkTerminateIndInfo(QllLcLinkTerminateInd packet)
            :
            base(packet)
        {
            // Builds the list once during construction, so the fields are there before any edit
            // arrives.
            UpdateFieldInfoFromPacket();
        }

        // The name of the packet
        public override string Name
        {
            get { return "Qll Lc Link Terminate Ind"; }
        }

        // The display group of the packet
        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }

        #endregion



        //-----------------------------------------------------------------------------
        #region Class Methods

        public override void UpdateFieldInfoFromPacket()
        {
            QllLcLinkTerminateInd packet = (QllLcLinkTerminateInd)this.packet;

            // Clearing before adding keeps positions 0 to 11 matched with the setter's indexes,
            // however often this runs.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(packet.UserFields.SeqNum, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(packet.UserFields.LogsLostDrop, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(packet.UserFields.ProdId, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLcLinkTerminateInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(packet.UserFields.LogId, 16),
                                                  QllLcLinkTerminateInd.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcLinkTerminateInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(packet.UserFields.LogId)),
                                                  "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(packet.UserFields.LogFormatLevel, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(packet.UserFields.Timestamp, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(packet.UserFields.Handle, 8)));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(packet.UserFields.PduLength, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLcLinkTerminateInd.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(packet.UserFields.Channel, 8),
                                                  QllLcLinkTerminateInd.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcLinkTerminateInd.UserFieldsWrapper.ChannelInfo.ValueToChannel(packet.UserFields.Channel))));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLcLinkTerminateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(packet.UserFields.Opcode, 8),
                                                  QllLcLinkTerminateInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcLinkTerminateInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(packet.UserFields.Opcode)),
                                                  "", "", false));
            // Reason has no description or readable text, only its formatted value with width 8.
            fieldInfoList.Add(new PacketFieldInfo("Reason", "", 8, FormatValue(packet.UserFields.Reason, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(packet.UserFields.EventCounter, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Reads value as hexadecimal through Convert.ToUInt32, so "13" stores 19. Text that is not
        /// hex throws FormatException. An index beyond 11 reaches no branch and nothing changes.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcLinkTerminateInd packet = (QllLcLinkTerminateInd)this.packet;

            // Each pre-increment advances from -1, so the tests run through positions 0, 1, 2 and
            // on.
            int fieldIndex = -1;
        
            if (index == ++fieldIndex) { packet.UserFields.SeqNum = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16); return; }
            
            if (index == ++fieldIndex) { packet.UserFields.ProdId = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogId = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Timestamp = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Handle = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.PduLength = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex) { packet.UserFields.Channel = Convert.ToUInt32(value, 16); return; }
            // Opcode at position 9 cannot be edited; the throw ends the method.
            if (index == ++fieldIndex) {throw new Exception("Tried to set non-settable field Opcode"); }
            // Position 10 stores Reason as a full unsigned 32-bit value.
            if (index == ++fieldIndex) { packet.UserFields.Reason = Convert.ToUInt32(value, 16); return; }
            // Event_counter, position 11, is the final field.
            if (index == ++fieldIndex) { packet.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; }

        }

        #endregion
    }
}
