/*
 * Presents a QlmpEstServiceRsp as eleven named, fixed-order hex fields and parses edited text back
 * into its UserFields. The constructor gives the packet to the base class and builds the list at
 * once. UpdateFieldInfoFromPacket sets the order, from Seq_Num through Supported_Keys to the byte
 * list Challenge_Random. UpdatePacketFromFieldInfo counts positions in the same order to choose
 * the field to write. Two entries get readable names from lookups on their raw values: Log_Id and
 * Supported_Keys.
 */
using System;
using System.Collections.Generic;

using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Identity strings are constant; fields are read from and written to the packet kept by the
    /// base class.
    /// </summary>
    public class QlmpEstServiceRspInfo:PacketInfoBase
    {
        #region Constructor
        /// <summary>
        /// Building the list in the constructor means fieldInfoList already reflects the packet
        /// when the object is first used.
        /// </summary>
        public QlmpEstServiceRspInfo(QlmpEstServiceRsp packet):base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Qlmp Est Service Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Discards the old entries and adds eleven new ones. Their positions are the indices the
        /// setter decodes, so any change in order must be made in both methods.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmpEstServiceRsp qlmpEstServiceRspPacket = (QlmpEstServiceRsp)(packet);
            fieldInfoList.Clear();

            // For each scalar entry the size and the FormatValue width are the same literal; edit
            // them together.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Seq_Num",
               "",
               8,
               FormatValue(qlmpEstServiceRspPacket.UserFields.SeqNum, 8),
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
               FormatValue(qlmpEstServiceRspPacket.UserFields.LogsLostDrop, 8),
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
               FormatValue(qlmpEstServiceRspPacket.UserFields.ProdId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // The 16-bit Log_Id gets a description and a name, the name obtained by passing the
            // raw value through ValueToLogId and then LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Id",QlmpEstServiceRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
               16,
               FormatValue(qlmpEstServiceRspPacket.UserFields.LogId, 16),
               QlmpEstServiceRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QlmpEstServiceRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(qlmpEstServiceRspPacket.UserFields.LogId)),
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
               FormatValue(qlmpEstServiceRspPacket.UserFields.LogFormatLevel, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            fieldInfoList.Add(new PacketFieldInfo
            (
               "Timestamp",
               "",
               32,
               FormatValue(qlmpEstServiceRspPacket.UserFields.Timestamp, 32),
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
               FormatValue(qlmpEstServiceRspPacket.UserFields.Handle, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Minor_Type is the only entry with false as its first flag; the setter refuses the
            // same position.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Minor_Type",QlmpEstServiceRsp.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(),
               8,
               FormatValue(qlmpEstServiceRspPacket.UserFields.MinorType, 8),
               QlmpEstServiceRsp.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(QlmpEstServiceRsp.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(qlmpEstServiceRspPacket.UserFields.MinorType)),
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
               FormatValue(qlmpEstServiceRspPacket.UserFields.PduLength, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Supported_Keys is a 32-bit value shown with a description and with a name built from
            // ValueToSupportedKeys followed by SupportedKeysToString. Unlike Minor_Type, it can be
            // edited.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Supported_Keys",QlmpEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToDescription(),
               32,
               FormatValue(qlmpEstServiceRspPacket.UserFields.SupportedKeys, 32),
               QlmpEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.SupportedKeysToString(QlmpEstServiceRsp.UserFieldsWrapper.SupportedKeysInfo.ValueToSupportedKeys(qlmpEstServiceRspPacket.UserFields.SupportedKeys)),
               "", "", 
               true,
               true,
               false
            ));

            // Width is eight bits per list element, e.g. 16 elements give 128 bits; an empty list
            // gives width 0.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Challenge_Random",
               "",
               (qlmpEstServiceRspPacket.UserFields.ChallengeRandomList.Count)*8,
               FormatValue(qlmpEstServiceRspPacket.UserFields.ChallengeRandomList, (qlmpEstServiceRspPacket.UserFields.ChallengeRandomList.Count)*8),
               "", "", "", 
               true,
               true,
               false
            ));

        }
        
        /// <summary>
        /// Writes one parsed value into the packet at the field matching index. fieldInfoList is
        /// not refreshed here. Indices above 10 match no branch and have no effect.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpEstServiceRsp qlmpEstServiceRspPacket = (QlmpEstServiceRsp)(packet);
            // Pre-incremented in each test, so the branches handle 0, 1, 2 and onward; e.g. index
            // 9 reaches SupportedKeys.
            int fieldInfoListIndex = -1;
            
            if(index == ++fieldInfoListIndex)
            {
                // Hex parsing, e.g. "10" gives 16. Convert raises an exception on bad digits or on
                // values over 32 bits, and no field changes in that case.
                qlmpEstServiceRspPacket.UserFields.SeqNum = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.ProdId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.LogId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.Timestamp = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.Handle = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Minor_Type, at index 7, is read-only, and an edit to it is rejected with an
                // exception.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstServiceRspPacket.UserFields.PduLength = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // The whole 32-bit key set is replaced from one hex string, e.g. "3" sets the two
                // lowest bits.
                qlmpEstServiceRspPacket.UserFields.SupportedKeys = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // The helper is told how many elements the list has; the loop then reads its
                // output two digits per element.
                value = AddLeadingZerosAndCheckValueStringLength(value, qlmpEstServiceRspPacket.UserFields.ChallengeRandomList.Count);
                
                // Each pass removes two characters from the front of value and stores them as
                // element i until value is empty; e.g. "AB01" on two elements stores 171 and 1. An
                // odd length, or more pairs than elements, makes Substring or the indexer throw.
                for(int i = 0; value.Length > 0; ++i)
                {
                    string valueByte = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    qlmpEstServiceRspPacket.UserFields.ChallengeRandomList[i] = Convert.ToUInt32(valueByte, 16);
                }
            }
            

        }
        #endregion
    }
}
