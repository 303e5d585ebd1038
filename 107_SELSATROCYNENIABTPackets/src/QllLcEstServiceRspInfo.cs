/*
 * Shows a QllLcEstServiceRsp packet as an ordered list of display fields and applies edits made to
 * them. The constructor fills fieldInfoList, UpdateFieldInfoFromPacket regenerates it from
 * UserFields, and UpdatePacketFromFieldInfo maps a position back to a field. It finds the field by
 * counting through that same order. This packet carries both Supported_Keys and a variable-length
 * Challenge_Random list, so it has thirteen positions, 0 to 12.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcEstServiceRspInfo : PacketInfoBase
    {
        //-----------------------------------------------------------------------------
        #region PacketInfo Interface Members

        public QllLcEstServiceRspInfo(QllLcEstServiceRsp packet)
            :
            base(packet)
        {
            // Populates the list at construction, after base(packet) has run.
            UpdateFieldInfoFromPacket();
        }

        // The name of the packet
        public override string Name
        {
            get { return "Qll Lc Est Service Rsp"; }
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
            QllLcEstServiceRsp packet = (QllLcEstServiceRsp)this.packet;

            // Starting from an empty list keeps each position equal to the index tested in
            // UpdatePacketFromFieldInfo. Any new field must go in at the same place in both
            // methods.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(packet.UserFields.SeqNum, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(packet.UserFields.LogsLostDrop, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(packet.UserFields.ProdId, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLcEstServiceRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(packet.UserFields.LogId, 16),
                                                  QllLcEstServiceRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcEstServiceRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(packet.UserFields.LogId)),
                                                  "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(packet.UserFields.LogFormatLevel, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(packet.UserFields.Timestamp, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(packet.UserFields.Handle, 8)));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(packet.UserFields.PduLength, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLcEstServiceRsp.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(packet.UserFields.Channel, 8),
                                                  QllLcEstServiceRsp.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcEstServiceRsp.UserFieldsWrapper.ChannelInfo.ValueToChannel(packet.UserFields.Channel))));
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLcEstServiceRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(packet.UserFields.Opcode, 8),
                                                  QllLcEstServiceRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcEstServiceRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(packet.UserFields.Opcode)),
                                                  "", "", false));
            // The readable text comes from ValueToSupportedKeys, whose result is named by
            // SupportedKeysToString.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Supported_Keys", QllLcEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToDescription(), 32, FormatValue(packet.UserFields.SupportedKeys, 32), QllLcEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToString(QllLcEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.ValueToSupportedKeys(packet.UserFields.SupportedKeys)), "", "", true, true));
            // Challenge_Random has a width of eight per list element, so four elements give 32. It
            // sits at position 11, after Supported_Keys.
            fieldInfoList.Add(new PacketFieldInfo("Challenge_Random", "", packet.UserFields.ChallengeRandomList.Count * 8, FormatValue(packet.UserFields.ChallengeRandomList, packet.UserFields.ChallengeRandomList.Count * 8), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(packet.UserFields.EventCounter, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Scalar fields are parsed as base-16 text, so "0A" stores 10. Non-hex text throws
        /// FormatException. An index above 12 matches nothing and leaves the packet as it was.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcEstServiceRsp packet = (QllLcEstServiceRsp)this.packet;

            // Starting at -1 means the first pre-increment tests position 0.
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
            // Opcode at position 9 is shown but never written; an edit here throws.
            if (index == ++fieldIndex) {throw new Exception("Tried to set non-settable field Opcode"); }
            if (index == ++fieldIndex) { packet.UserFields.SupportedKeys = Convert.ToUInt32(value, 16); return; }
            if (index == ++fieldIndex)
            {
                // The text is brought to the length expected for ChallengeRandomList.Count
                // elements. The loop then needs an even length of at most two characters per
                // element, or Substring or the indexer throws.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ChallengeRandomList.Count);
                int i = 0;
                while (value.Length > 0)
                 {
                     // Consumes two hex characters per pass and stores them at element i: "0102"
                     // puts 1 at element 0 and 2 at element 1.
                     string index_1 = value.Substring(0, 2);
                     value = value.Remove(0, 2);
                     packet.UserFields.ChallengeRandomList[i] = Convert.ToUInt32(index_1, 16);

                     ++i;
                 }
                  return;
             }
            // Event_counter is position 12, one later than in packets without Challenge_Random.
            if (index == ++fieldIndex) { packet.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; }

        }

        #endregion
    }
}
