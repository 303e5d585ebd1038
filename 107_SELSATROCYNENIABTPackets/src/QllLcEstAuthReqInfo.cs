/*
 * Turns a QllLcEstAuthReq packet into an ordered list of display fields, and writes user edits
 * back into the packet. The constructor fills fieldInfoList from the packet's UserFields.
 * UpdateFieldInfoFromPacket rebuilds that list, and UpdatePacketFromFieldInfo maps a list position
 * back to the same field. Both methods depend on one shared field order, so any field added,
 * removed or moved in one must be changed the same way in the other.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class QllLcEstAuthReqInfo : PacketInfoBase
    {
        //-----------------------------------------------------------------------------
        #region PacketInfo Interface Members

        public QllLcEstAuthReqInfo(QllLcEstAuthReq packet)
            :
            base(packet)
        {
            // Fills the list as soon as the object exists; base(packet) has already run by this
            // point.
            UpdateFieldInfoFromPacket();
        }

        // The name of the packet
        public override string Name
        {
            get { return "Qll Lc Est Auth Req"; }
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
            QllLcEstAuthReq packet = (QllLcEstAuthReq)this.packet;

            // Clearing first makes every call a full rebuild, so list position i always matches
            // index i in UpdatePacketFromFieldInfo, from Seq_Num at 0 to Event_counter at 11.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Seq_Num", "", 8, FormatValue(packet.UserFields.SeqNum, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop", "", 8, FormatValue(packet.UserFields.LogsLostDrop, 8)));

            fieldInfoList.Add(new PacketFieldInfo("Prod_ID", "", 8, FormatValue(packet.UserFields.ProdId, 8)));
            // The readable text comes from turning the raw value into a LogId with ValueToLogId,
            // then naming it with LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id", QllLcEstAuthReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(), 16, FormatValue(packet.UserFields.LogId, 16),
                                                  QllLcEstAuthReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QllLcEstAuthReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(packet.UserFields.LogId)),
                                                  "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level", "", 8, FormatValue(packet.UserFields.LogFormatLevel, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp", "", 32, FormatValue(packet.UserFields.Timestamp, 32), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Handle", "", 8, FormatValue(packet.UserFields.Handle, 8)));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length", "", 8, FormatValue(packet.UserFields.PduLength, 8)));
            fieldInfoList.Add(new PacketFieldInfo("Channel", QllLcEstAuthReq.UserFieldsWrapper.ChannelInfo.ChannelToDescription(), 8, FormatValue(packet.UserFields.Channel, 8),
                                                  QllLcEstAuthReq.UserFieldsWrapper.ChannelInfo.ChannelToString(QllLcEstAuthReq.UserFieldsWrapper.ChannelInfo.ValueToChannel(packet.UserFields.Channel))));
            // Opcode sits at position 9 so it can be shown, but it cannot be edited.
            fieldInfoList.Add(new PacketFieldInfo("Opcode", QllLcEstAuthReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(), 8, FormatValue(packet.UserFields.Opcode, 8),
                                                  QllLcEstAuthReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(QllLcEstAuthReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(packet.UserFields.Opcode)),
                                                  "", "", false));
            // The width grows with the list at eight per element, so 16 elements give a width of
            // 128.
            fieldInfoList.Add(new PacketFieldInfo("Challenge_Random", "", packet.UserFields.ChallengeRandomList.Count*8, FormatValue (packet.UserFields.ChallengeRandomList, packet.UserFields.ChallengeRandomList.Count*8)));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter", "", 16, FormatValue(packet.UserFields.EventCounter, 16), "", "", "", true, true));
        }

        /// <summary>
        /// Scalar text is read as hexadecimal, so "1F" stores 31. Non-hex text throws
        /// FormatException. An index outside 0 to 11 matches no branch and leaves the packet
        /// unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QllLcEstAuthReq packet = (QllLcEstAuthReq)this.packet;

            // Because the counter starts at -1, each pre-increment yields the next position, and
            // the first test compares with 0.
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
            if (index == ++fieldIndex) {throw new Exception("Tried to set non-settable field Opcode"); }
            if (index == ++fieldIndex)
            {
                 // The loop below needs an even-length string with at most two characters per list
                 // element. Otherwise Substring or the list indexer throws.
                 value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.ChallengeRandomList.Count);
                 int i = 0;
                 while (value.Length > 0)
                 {
                     // Each pair of hex characters fills one element in order, so "A1B2" stores
                     // 0xA1 at 0 and 0xB2 at 1.
                     string index_1 = value.Substring(0, 2);
                     value = value.Remove(0, 2);
                     packet.UserFields.ChallengeRandomList[i] = Convert.ToUInt32(index_1, 16);

                     ++i;
                 }
                  return;
             }
            if (index == ++fieldIndex) { packet.UserFields.EventCounter = Convert.ToUInt32(value, 16); return; }

        }

        #endregion
    }
}
