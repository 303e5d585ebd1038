/*
 * Turns one logged power-change indication into an ordered list of named, display-ready fields,
 * and writes single edited fields back into the packet. The constructor fills fieldInfoList from
 * the packet's UserFields through UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo later takes
 * a list position and a hex string and parses it into the matching UserFields member. The two
 * methods are linked only by order: the N-th Add must line up with the N-th test in the if chain,
 * so adding, removing or moving a field means changing both in step.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LlPowerChangeIndInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the list here means the object can be shown right after construction. The
        /// parameter type matches the cast to LlPowerChangeInd that both update methods make.
        /// </summary>
        public LlPowerChangeIndInfo(LlPowerChangeInd packet) : base(packet)
        {
            // Grab packet info //
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Ll Power Change Ind"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        
        /// <summary>
        /// Rebuilds every entry from the packet's current values. Nothing here reruns it after
        /// UpdatePacketFromFieldInfo, so the list reflects the packet only as of the last call.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            //Cast packet base into copy of corresponding packet type
            LlPowerChangeInd ind = (LlPowerChangeInd)packet;

            // Clear old info
            fieldInfoList.Clear();

            //Pull data out of the proper fields of the packet and add it to the 
            //list so the ATF can show it to the user.
            //  Fieldname, description, size, value, valuestringhex, valuestringbin, tooltip, istransparent, issigned, componentvisible,

            fieldInfoList.Add(new PacketFieldInfo("Seq_Num","",8,base.FormatValue(ind.UserFields.SeqNum,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop","",8,base.FormatValue(ind.UserFields.LogsLostDrop,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID","",8,base.FormatValue(ind.UserFields.ProdId,8, false),"","","",true,false,false,DataEntryMode.HexString));
            // Log_Id is 16 bits wide. Besides the raw value, it carries the wrapper's decoded name
            // (ValueToLogId, then LogIdToString), and the wrapper's general text as its
            // description.
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",LlPowerChangeInd.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),16,base.FormatValue(ind.UserFields.LogId,16, false),LlPowerChangeInd.UserFieldsWrapper.LogIdInfo.LogIdToString(LlPowerChangeInd.UserFieldsWrapper.LogIdInfo.ValueToLogId(ind.UserFields.LogId)),"","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",8,base.FormatValue(ind.UserFields.LogFormatLevel,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp","",32,base.FormatValue(ind.UserFields.Timestamp,32, false),"","","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Handle","",8,base.FormatValue(ind.UserFields.Handle,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length","",8,base.FormatValue(ind.UserFields.PduLength,8, false),"","","",true,false,false,DataEntryMode.HexString));
            // Opcode is the only entry with false in the slot listed as istransparent, and the
            // only field the write-back method refuses to set.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",LlPowerChangeInd.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),8,base.FormatValue(ind.UserFields.Opcode,8, false),LlPowerChangeInd.UserFieldsWrapper.OpcodeInfo.OpcodeToString(LlPowerChangeInd.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(ind.UserFields.Opcode)),"","",false,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("PHY",LlPowerChangeInd.UserFieldsWrapper.PhyInfo.PhyToDescription(),8,base.FormatValue(ind.UserFields.Phy,8, false),LlPowerChangeInd.UserFieldsWrapper.PhyInfo.PhyToString(LlPowerChangeInd.UserFieldsWrapper.PhyInfo.ValueToPhy(ind.UserFields.Phy)),"","",true,false,false,DataEntryMode.HexString));
            // RFU, Max and Min take 6, 1 and 1 bits, together one 8-bit octet. Each width is
            // passed both as size and to FormatValue, so both must change together.
            fieldInfoList.Add(new PacketFieldInfo("RFU","",6,base.FormatValue(ind.UserFields.Rfu,6, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Max","",1,base.FormatValue(ind.UserFields.Max,1, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Min","",1,base.FormatValue(ind.UserFields.Min,1, false),"","","",true,false,false,DataEntryMode.HexString));
            // The description is the fixed range-and-units line, then a blank line of two CRLFs,
            // then the wrapper's own description.
            fieldInfoList.Add(new PacketFieldInfo("Delta","Delta. Range: -127 to 128. Units: dBm" + "\r\n\r\n" + LlPowerChangeInd.UserFieldsWrapper.DeltaInfo.DeltaToDescription(),8,base.FormatValue(ind.UserFields.Delta,8, false),LlPowerChangeInd.UserFieldsWrapper.DeltaInfo.DeltaToString(LlPowerChangeInd.UserFieldsWrapper.DeltaInfo.ValueToDelta(ind.UserFields.Delta)),"","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("TxPower","TxPower. Range: -127 to 25. Units: dBm" + "\r\n\r\n" + LlPowerChangeInd.UserFieldsWrapper.TxpowerInfo.TxpowerToDescription(),8,base.FormatValue(ind.UserFields.Txpower,8, false),LlPowerChangeInd.UserFieldsWrapper.TxpowerInfo.TxpowerToString(LlPowerChangeInd.UserFieldsWrapper.TxpowerInfo.ValueToTxpower(ind.UserFields.Txpower)),"","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter","",16,base.FormatValue(ind.UserFields.EventCounter,16, false),"","","",true,true,false,DataEntryMode.HexString));
        }

        /// <summary>
        /// index is a position in fieldInfoList: Seq_Num 0 up to PDU_Length 7, then Opcode 8, PHY
        /// 9, RFU 10, Max 11, Min 12, Delta 13, TxPower 14 and Event_counter 15. An index outside 0
        /// to 15 matches no branch and leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(
            int index, string value)
        {
            //Cast packet base into copy of corresponding packet type 
            LlPowerChangeInd ind = (LlPowerChangeInd)packet;

            // Each test pre-increments i, so the first test compares against 0 and the chain's
            // order alone fixes each position. For index 13, the fourteenth test raises i to 13
            // and sets Delta.
            int i = -1;

            // Convert.ToUInt32 in base 16 throws FormatException on non-hex text and
            // OverflowException above FFFFFFFF, and yields 0 for null. The displayed width is not
            // checked here, so "1FF" for Seq_Num reaches its setter as 511. Index 8 throws rather
            // than writing Opcode.
            if (index == ++i) // Seq_Num
                ind.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Logs_Lost_Drop
                ind.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Prod_ID
                ind.UserFields.ProdId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Id
                ind.UserFields.LogId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Format_Level
                ind.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Timestamp
                ind.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Handle
                ind.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++i) //PDU_Length
                ind.UserFields.PduLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) // Opcode - not settable
                throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) //PHY
                ind.UserFields.Phy = Convert.ToUInt32(value, 16);
            else if (index == ++i) //RFU
                ind.UserFields.Rfu = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Max
                ind.UserFields.Max = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Min
                ind.UserFields.Min = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Delta
                ind.UserFields.Delta = Convert.ToUInt32(value, 16);
            else if (index == ++i) //TxPower
                ind.UserFields.Txpower = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Event_counter
                ind.UserFields.EventCounter = Convert.ToUInt32(value, 16);

        }

    }
}
