/*
 * Turns a QlmpEstAuthReq into ten display entries and parses edited hex text back into its
 * UserFields. The constructor builds the list immediately from the packet it gives to the base
 * class. UpdateFieldInfoFromPacket defines the order of entries, Seq_Num first and the byte list
 * Challenge_Random last. UpdatePacketFromFieldInfo counts through that same order to find which
 * field an index names, so the two methods must list the fields identically.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Identity strings are constant. Field state is split between the inherited fieldInfoList and
    /// the packet object in the base class.
    /// </summary>
    public class QlmpEstAuthReqInfo:PacketInfoBase
    {
        #region Constructor
        /// <summary>
        /// The list is filled before the constructor returns, so callers never see an empty list
        /// for a new instance.
        /// </summary>
        public QlmpEstAuthReqInfo(QlmpEstAuthReq packet):base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Qlmp Est Auth Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Rebuilds from scratch after Clear, so repeated calls always yield exactly ten entries
        /// reflecting the packet's current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmpEstAuthReq qlmpEstAuthReqPacket = (QlmpEstAuthReq)(packet);
            fieldInfoList.Clear();

            // Size and FormatValue width are the same literal for every scalar entry; change them
            // as a pair.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Seq_Num",
               "",
               8,
               FormatValue(qlmpEstAuthReqPacket.UserFields.SeqNum, 8),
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
               FormatValue(qlmpEstAuthReqPacket.UserFields.LogsLostDrop, 8),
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
               FormatValue(qlmpEstAuthReqPacket.UserFields.ProdId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Log_Id is 16 bits and also gets a description and a name, found by converting the
            // raw number with ValueToLogId and passing the result to LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Id",QlmpEstAuthReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
               16,
               FormatValue(qlmpEstAuthReqPacket.UserFields.LogId, 16),
               QlmpEstAuthReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QlmpEstAuthReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(qlmpEstAuthReqPacket.UserFields.LogId)),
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
               FormatValue(qlmpEstAuthReqPacket.UserFields.LogFormatLevel, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // The 32-bit Timestamp is formatted with the same width it reports.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Timestamp",
               "",
               32,
               FormatValue(qlmpEstAuthReqPacket.UserFields.Timestamp, 32),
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
               FormatValue(qlmpEstAuthReqPacket.UserFields.Handle, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Minor_Type alone is built with false as its first flag, matching the setter, which
            // throws for this index.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Minor_Type",QlmpEstAuthReq.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(),
               8,
               FormatValue(qlmpEstAuthReqPacket.UserFields.MinorType, 8),
               QlmpEstAuthReq.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(QlmpEstAuthReq.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(qlmpEstAuthReqPacket.UserFields.MinorType)),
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
               FormatValue(qlmpEstAuthReqPacket.UserFields.PduLength, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Challenge_Random is sized at eight bits per list element; e.g. 16 elements give 128
            // bits.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Challenge_Random",
               "",
               (qlmpEstAuthReqPacket.UserFields.ChallengeRandomList.Count)*8,
               FormatValue(qlmpEstAuthReqPacket.UserFields.ChallengeRandomList, (qlmpEstAuthReqPacket.UserFields.ChallengeRandomList.Count)*8),
               "", "", "", 
               true,
               true,
               false
            ));

        }
        
        /// <summary>
        /// Writes one edited value into the packet without touching fieldInfoList. The index must
        /// be a position from the list built above; any larger value falls through every test and
        /// changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpEstAuthReq qlmpEstAuthReqPacket = (QlmpEstAuthReq)(packet);
            // Pre-incremented before each comparison, so the tests check index 0, then 1, then 2;
            // e.g. index 8 lands on PduLength.
            int fieldInfoListIndex = -1;
            
            if(index == ++fieldInfoListIndex)
            {
                // Every scalar branch parses base-16 text, e.g. "0A" gives 10. A FormatException
                // or OverflowException from Convert stops the method before the assignment.
                qlmpEstAuthReqPacket.UserFields.SeqNum = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.ProdId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.LogId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.Timestamp = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.Handle = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Index 7, Minor_Type, cannot be edited and always raises an exception.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthReqPacket.UserFields.PduLength = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // The helper receives the element count; the loop then expects two hex digits per
                // element in what it returns.
                value = AddLeadingZerosAndCheckValueStringLength(value, qlmpEstAuthReqPacket.UserFields.ChallengeRandomList.Count);
                
                // Peels two characters per pass into element i until nothing is left; e.g. "FF00"
                // on a two-element list stores 255 at index 0 and 0 at index 1. An odd length or
                // more digits than elements makes Substring or the indexer throw.
                for(int i = 0; value.Length > 0; ++i)
                {
                    string valueByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    qlmpEstAuthReqPacket.UserFields.ChallengeRandomList[i] = Convert.ToUInt32(valueByte, 16);
                }
            }
            

        }
        #endregion
    }
}
