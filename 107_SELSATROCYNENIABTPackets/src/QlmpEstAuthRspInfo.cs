/*
 * Adapts a QlmpEstAuthRsp for display and editing as ten fixed-width entries, each a named hex
 * value. The constructor hands the packet to the base class and fills the list at once.
 * UpdateFieldInfoFromPacket fixes the entry order, and UpdatePacketFromFieldInfo walks the same
 * order to map an index back to a field. Every entry here, including Challenge_Random, is a single
 * number parsed straight from hex, so no byte-by-byte decoding is needed.
 */
using System;

using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Constant name and group; the list and packet it works on come from the base class.
    /// </summary>
    public class QlmpEstAuthRspInfo:PacketInfoBase
    {
        #region Constructor
        /// <summary>
        /// Fills fieldInfoList right away so the instance can be shown as soon as it exists.
        /// </summary>
        public QlmpEstAuthRspInfo(QlmpEstAuthRsp packet):base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Qlmp Est Auth Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clears first, then adds ten entries in the order the setter decodes; keep both in step
        /// when adding or moving a field.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmpEstAuthRsp qlmpEstAuthRspPacket = (QlmpEstAuthRsp)(packet);
            fieldInfoList.Clear();

            // Each entry repeats its width as the size and as the FormatValue width, so the two
            // literals must agree.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Seq_Num",
               "",
               8,
               FormatValue(qlmpEstAuthRspPacket.UserFields.SeqNum, 8),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.LogsLostDrop, 8),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.ProdId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Log_Id is 16 bits and carries a description plus a name, the name coming from
            // ValueToLogId followed by LogIdToString on the raw value.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Id",QlmpEstAuthRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
               16,
               FormatValue(qlmpEstAuthRspPacket.UserFields.LogId, 16),
               QlmpEstAuthRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(QlmpEstAuthRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(qlmpEstAuthRspPacket.UserFields.LogId)),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.LogFormatLevel, 8),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.Timestamp, 32),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.Handle, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Minor_Type is the only entry whose first flag is false, and the setter rejects its
            // index.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Minor_Type",QlmpEstAuthRsp.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(),
               8,
               FormatValue(qlmpEstAuthRspPacket.UserFields.MinorType, 8),
               QlmpEstAuthRsp.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(QlmpEstAuthRsp.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(qlmpEstAuthRspPacket.UserFields.MinorType)),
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
               FormatValue(qlmpEstAuthRspPacket.UserFields.PduLength, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Here Challenge_Random is one 32-bit number, not a byte list, so its width does not
            // depend on any count.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Challenge_Random",
               "",
               32,
               FormatValue(qlmpEstAuthRspPacket.UserFields.ChallengeRandom, 32),
               "", "", "", 
               true,
               true,
               false
            ));

        }
        
        /// <summary>
        /// Stores an edited value in the packet only; the displayed list is unchanged until
        /// UpdateFieldInfoFromPacket is called again. Indices past 9 match nothing and are ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpEstAuthRsp qlmpEstAuthRspPacket = (QlmpEstAuthRsp)(packet);
            // Begins at -1 and is pre-incremented in every test, so the first branch handles index
            // 0 and each later branch the next position.
            int fieldInfoListIndex = -1;
            
            if(index == ++fieldInfoListIndex)
            {
                // Text is parsed as hex, e.g. "7F" gives 127. Convert throws on non-hex text or on
                // values wider than 32 bits, and the field then keeps its old value.
                qlmpEstAuthRspPacket.UserFields.SeqNum = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.ProdId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.LogId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.Timestamp = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.Handle = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Index 7 maps to Minor_Type, which cannot be edited; the exception is thrown
                // before anything is parsed.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpEstAuthRspPacket.UserFields.PduLength = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Index 9 takes the full 32-bit hex value, e.g. "DEADBEEF" parses to 3735928559.
                qlmpEstAuthRspPacket.UserFields.ChallengeRandom = Convert.ToUInt32(value,16);
            }
            

        }
        #endregion
    }
}
