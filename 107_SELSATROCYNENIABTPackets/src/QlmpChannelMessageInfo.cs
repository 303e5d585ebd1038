/*
 * Shows a QlmpChannelMessage as an ordered list of named, sized, hex-formatted fields, and writes
 * edited hex strings back into the packet. The constructor passes the packet to the base class and
 * builds the list at once, so a new instance is ready to display. UpdateFieldInfoFromPacket
 * rebuilds the list from the packet's UserFields. UpdatePacketFromFieldInfo maps a position in
 * that list back to the same field. Both methods therefore depend on one shared order of eleven
 * entries, from Seq_Num to the byte list Message.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Name and DisplayGroup are fixed strings. All field data lives in the inherited fieldInfoList
    /// and in the packet held by the base class.
    /// </summary>
    public class QlmpChannelMessageInfo:PacketInfoBase
    {
        #region Constructor
        /// <summary>
        /// Building the list here keeps fieldInfoList in step with the packet from construction on.
        /// The cast only hands the typed packet to the shared base constructor.
        /// </summary>
        public QlmpChannelMessageInfo(QlmpChannelMessage packet):base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Qlmp Channel Message"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clears the list before adding entries, so calling this again after the packet changes
        /// replaces stale text instead of appending duplicates. The position of each Add is the
        /// index UpdatePacketFromFieldInfo decodes, so any insertion or reordering here must be
        /// mirrored there.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmpChannelMessage qlmpChannelMessagePacket = (QlmpChannelMessage)(packet);
            fieldInfoList.Clear();

            // Each scalar entry gives its bit width twice, once as the size and once to
            // FormatValue, so both numbers must change together.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Seq_Num",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.SeqNum, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Logs_Lost_Drop",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.LogsLostDrop, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Prod_ID",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.ProdId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Log_Id is the one 16-bit field here. It also carries a description, and a readable
            // name produced by mapping the raw value through ValueToLogId and then LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Id",QlmpChannelMessage.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
               16,
               FormatValue(qlmpChannelMessagePacket.UserFields.LogId, 16),
               QlmpChannelMessage.UserFieldsWrapper.LogIdInfo.LogIdToString(QlmpChannelMessage.UserFieldsWrapper.LogIdInfo.ValueToLogId(qlmpChannelMessagePacket.UserFields.LogId)),
               "", "",
               true,
               true,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Format_Level",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.LogFormatLevel, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Timestamp is 32 bits wide; apart from Message, every other entry is 8 bits.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Timestamp",
               "",
               32,
               FormatValue(qlmpChannelMessagePacket.UserFields.Timestamp, 32),
               "", "", "", 
               true,
               true,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Handle",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.Handle, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Minor_Type is the only entry built with false as its first flag, and the setter
            // below refuses this same position.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Minor_Type",QlmpChannelMessage.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(),
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.MinorType, 8),
               QlmpChannelMessage.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(QlmpChannelMessage.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(qlmpChannelMessagePacket.UserFields.MinorType)),
               "", "", 
               false,
               false,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "PDU_Length",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.PduLength, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Channel_ID",
               "",
               8,
               FormatValue(qlmpChannelMessagePacket.UserFields.ChannelId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // The width comes from the list length, one byte per element; e.g. a 20-element list
            // gives 160 bits, and an empty list gives 0.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Message",
               "",
               (qlmpChannelMessagePacket.UserFields.MessageList.Count)*8,
               FormatValue(qlmpChannelMessagePacket.UserFields.MessageList, (qlmpChannelMessagePacket.UserFields.MessageList.Count)*8),
               "", "", "", 
               true,
               true,
               false
            ));

        }
        
        /// <summary>
        /// Parses a hex string into the packet field at position index of the list built above.
        /// Only the packet changes; fieldInfoList keeps its old text until
        /// UpdateFieldInfoFromPacket runs again. An index beyond the last entry matches no branch
        /// and has no effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpChannelMessage qlmpChannelMessagePacket = (QlmpChannelMessage)(packet);
            // Starts at -1 and is pre-incremented in each test, so the branches compare index with
            // 0, 1, 2 and so on in order; e.g. index 3 fails three tests and sets LogId.
            int fieldInfoListIndex = -1;
            
            if(index == ++fieldInfoListIndex)
            {
                // Input is read as base 16, e.g. "1F" gives 31. Convert.ToUInt32 throws on non-hex
                // text or on values above 32 bits, and the field is then left as it was.
                qlmpChannelMessagePacket.UserFields.SeqNum = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.LogsLostDrop = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.ProdId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.LogId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.LogFormatLevel = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.Timestamp = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.Handle = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Position 7 is Minor_Type; an edit to it raises an exception instead of being
                // parsed.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.PduLength = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpChannelMessagePacket.UserFields.ChannelId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // The helper is given the element count, and its result is then consumed two hex
                // digits per element.
                value = AddLeadingZerosAndCheckValueStringLength(value, qlmpChannelMessagePacket.UserFields.MessageList.Count);
                
                // Each pass cuts the first two characters off value and stores them as one
                // element, ending when the string is empty; e.g. with three elements, "0A0B0C"
                // writes 0x0A, 0x0B and 0x0C to indices 0, 1 and 2. The string must have even
                // length and no more than two digits per element, or Substring or the list indexer
                // throws.
                for(int i = 0; value.Length > 0; ++i)
                {
                    string valueByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    qlmpChannelMessagePacket.UserFields.MessageList[i] = Convert.ToUInt32(valueByte, 16);
                }
            }
            

        }
        #endregion
    }
}
