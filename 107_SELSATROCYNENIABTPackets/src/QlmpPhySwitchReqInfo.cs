/*
 * Shows a QlmpPhySwitchReq as ten named hex fields and writes edits back into it. The constructor
 * gives the packet to the base class and fills the list immediately. UpdateFieldInfoFromPacket
 * fixes the order, ending with PHY, and UpdatePacketFromFieldInfo maps an index to a field using
 * the same order. Every field is a single number parsed from hex, and only Minor_Type refuses
 * edits.
 */
using System;

using SELSATRO.Framework;
using QC.QMSLPhone;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Name and group strings are fixed; field data is kept in the inherited fieldInfoList and in
    /// the base class's packet.
    /// </summary>
    public class QlmpPhySwitchReqInfo:PacketInfoBase
    {
        #region Constructor
        /// <summary>
        /// The list is ready as soon as the object is constructed, because it is built here from
        /// the packet.
        /// </summary>
        public QlmpPhySwitchReqInfo(QlmpPhySwitchReq packet):base((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region Public Properties
        public override string Name
        {
            get { return "Qlmp Phy Switch Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clears and re-adds all ten entries, so the list reflects the packet's values at the
        /// moment of the call. Their positions are the indices the setter uses.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            QlmpPhySwitchReq qlmpPhySwitchReqPacket = (QlmpPhySwitchReq)(packet);
            fieldInfoList.Clear();

            // Each entry states its width twice, as the size and as the FormatValue width, and the
            // two values must match.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Seq_Num",
               "",
               8,
               FormatValue(qlmpPhySwitchReqPacket.UserFields.SeqNum, 8),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.LogsLostDrop, 8),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.ProdId, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Log_Id is the 16-bit entry; its displayed name comes from ValueToLogId applied to
            // the raw value, then LogIdToString.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Log_Id",QlmpPhySwitchReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),
               16,
               FormatValue(qlmpPhySwitchReqPacket.UserFields.LogId, 16),
               QlmpPhySwitchReq.UserFieldsWrapper.LogIdInfo.LogIdToString(QlmpPhySwitchReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(qlmpPhySwitchReqPacket.UserFields.LogId)),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.LogFormatLevel, 8),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.Timestamp, 32),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.Handle, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // Minor_Type is built with false as its first flag, the only such entry, and the
            // setter rejects this index.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "Minor_Type",QlmpPhySwitchReq.UserFieldsWrapper.MinorTypeInfo.MinorTypeToDescription(),
               8,
               FormatValue(qlmpPhySwitchReqPacket.UserFields.MinorType, 8),
               QlmpPhySwitchReq.UserFieldsWrapper.MinorTypeInfo.MinorTypeToString(QlmpPhySwitchReq.UserFieldsWrapper.MinorTypeInfo.ValueToMinorType(qlmpPhySwitchReqPacket.UserFields.MinorType)),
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
               FormatValue(qlmpPhySwitchReqPacket.UserFields.PduLength, 8),
               "", "", "", 
               true,
               false,
               false
            ));

            // PHY is 8 bits and, like Log_Id, gets a description and a name via ValueToPhy and
            // then PhyToString. Its second flag is false, where Log_Id's is true.
            fieldInfoList.Add(new PacketFieldInfo
            (
               "PHY",QlmpPhySwitchReq.UserFieldsWrapper.PhyInfo.PhyToDescription(),
               8,
               FormatValue(qlmpPhySwitchReqPacket.UserFields.Phy, 8),
               QlmpPhySwitchReq.UserFieldsWrapper.PhyInfo.PhyToString(QlmpPhySwitchReq.UserFieldsWrapper.PhyInfo.ValueToPhy(qlmpPhySwitchReqPacket.UserFields.Phy)),
               "", "",
               true,
               false,
               false
            ));

        }
        
        /// <summary>
        /// Parses one hex string into the field at position index and leaves the displayed list
        /// untouched until it is rebuilt. Any index above 9 falls through all tests and is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            QlmpPhySwitchReq qlmpPhySwitchReqPacket = (QlmpPhySwitchReq)(packet);
            // Starts at -1 and is pre-incremented before each comparison, so tests run for 0, 1, 2
            // in order; e.g. index 9 reaches Phy.
            int fieldInfoListIndex = -1;
            
            if(index == ++fieldInfoListIndex)
            {
                // Input is hex, e.g. "2" gives 2. Convert throws on non-hex text or on values
                // beyond 32 bits, and the field then keeps its value.
                qlmpPhySwitchReqPacket.UserFields.SeqNum = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.LogsLostDrop = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.ProdId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.LogId = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.LogFormatLevel = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.Timestamp = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.Handle = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // Index 7, Minor_Type, cannot be set and always throws here.
                throw new Exception("Tried to set non-settable field MinorType");
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                qlmpPhySwitchReqPacket.UserFields.PduLength = Convert.ToUInt32(value,16);
            }
            
            
            else if(index == ++fieldInfoListIndex)
            {
                // The new PHY value is parsed from hex and stored as is; its readable name is
                // looked up again only when UpdateFieldInfoFromPacket runs.
                qlmpPhySwitchReqPacket.UserFields.Phy = Convert.ToUInt32(value,16);
            }
            

        }
        #endregion
    }
}
