/*
 * Turns one logged power-control response into an ordered list of named, display-ready fields, and
 * writes single edited fields back into the packet. The constructor fills fieldInfoList from
 * UserFields via UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo turns a list position and a
 * hex string into an assignment to the matching UserFields member. Position is the only link
 * between an entry and its setter, so the Add order and the if-chain order must change together.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LlPowerControlRspInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list here makes the object displayable at once. The typed parameter matches
        /// the cast to LlPowerControlRsp that both update methods perform.
        /// </summary>
        public LlPowerControlRspInfo(LlPowerControlRsp packet) : base(packet)
        {
            // Grab packet info //
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Ll Power Control Rsp"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        
        /// <summary>
        /// Discards and rebuilds all sixteen entries from the packet's current values. The list is
        /// not refreshed by UpdatePacketFromFieldInfo, so it reflects the packet as of the last
        /// call.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            //Cast packet base into copy of corresponding packet type
            LlPowerControlRsp rsp = (LlPowerControlRsp)packet;

            // Clear old info
            fieldInfoList.Clear();

            //Pull data out of the proper fields of the packet and add it to the 
            //list so the ATF can show it to the user.
            //  Fieldname, description, size, value, valuestringhex, valuestringbin, tooltip, istransparent, issigned, componentvisible,

            fieldInfoList.Add(new PacketFieldInfo("Seq_Num","",8,base.FormatValue(rsp.UserFields.SeqNum,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop","",8,base.FormatValue(rsp.UserFields.LogsLostDrop,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID","",8,base.FormatValue(rsp.UserFields.ProdId,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",LlPowerControlRsp.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),16,base.FormatValue(rsp.UserFields.LogId,16, false),LlPowerControlRsp.UserFieldsWrapper.LogIdInfo.LogIdToString(LlPowerControlRsp.UserFieldsWrapper.LogIdInfo.ValueToLogId(rsp.UserFields.LogId)),"","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",8,base.FormatValue(rsp.UserFields.LogFormatLevel,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp","",32,base.FormatValue(rsp.UserFields.Timestamp,32, false),"","","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Handle","",8,base.FormatValue(rsp.UserFields.Handle,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length","",8,base.FormatValue(rsp.UserFields.PduLength,8, false),"","","",true,false,false,DataEntryMode.HexString));
            // Opcode, at position 8, is shown with false in the slot listed as istransparent and
            // is refused by the write-back method.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",LlPowerControlRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),8,base.FormatValue(rsp.UserFields.Opcode,8, false),LlPowerControlRsp.UserFieldsWrapper.OpcodeInfo.OpcodeToString(LlPowerControlRsp.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(rsp.UserFields.Opcode)),"","",false,false,false,DataEntryMode.HexString));
            // RFU, Max and Min (6, 1 and 1 bits, one octet together) follow Opcode directly, and
            // there is no PHY entry, so RFU sits at position 9.
            fieldInfoList.Add(new PacketFieldInfo("RFU","",6,base.FormatValue(rsp.UserFields.Rfu,6, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Max","",1,base.FormatValue(rsp.UserFields.Max,1, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Min","",1,base.FormatValue(rsp.UserFields.Min,1, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Delta","Delta. Range: -127 to 128. Units: dBm" + "\r\n\r\n" + LlPowerControlRsp.UserFieldsWrapper.DeltaInfo.DeltaToDescription(),8,base.FormatValue(rsp.UserFields.Delta,8, false),LlPowerControlRsp.UserFieldsWrapper.DeltaInfo.DeltaToString(LlPowerControlRsp.UserFieldsWrapper.DeltaInfo.ValueToDelta(rsp.UserFields.Delta)),"","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("TxPower","TxPower. Range: -127 to 25. Units: dBm" + "\r\n\r\n" + LlPowerControlRsp.UserFieldsWrapper.TxpowerInfo.TxpowerToDescription(),8,base.FormatValue(rsp.UserFields.Txpower,8, false),LlPowerControlRsp.UserFieldsWrapper.TxpowerInfo.TxpowerToString(LlPowerControlRsp.UserFieldsWrapper.TxpowerInfo.ValueToTxpower(rsp.UserFields.Txpower)),"","",true,false,false,DataEntryMode.HexString));
            // APR sits between TxPower and Event_counter at position 14, which pushes
            // Event_counter to 15; the request class has no such field.
            fieldInfoList.Add(new PacketFieldInfo("APR","",8,base.FormatValue(rsp.UserFields.Apr,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Event_counter","",16,base.FormatValue(rsp.UserFields.EventCounter,16, false),"","","",true,true,false,DataEntryMode.HexString));
        }

        /// <summary>
        /// Positions are Seq_Num 0 through PDU_Length 7, then Opcode 8, RFU 9, Max 10, Min 11,
        /// Delta 12, TxPower 13, APR 14 and Event_counter 15. Any index outside 0 to 15 matches
        /// nothing and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(
            int index, string value)
        {
            //Cast packet base into copy of corresponding packet type 
            LlPowerControlRsp rsp = (LlPowerControlRsp)packet;

            // Every test pre-increments i from -1, so the first compares against 0 and a branch's
            // position is its place in the chain. Index 14 is reached on the fifteenth test and
            // sets Apr.
            int i = -1;

            // Every branch parses with Convert.ToUInt32 in base 16: non-hex text throws
            // FormatException, over 32 bits throws OverflowException, and null gives 0. Widths are
            // not checked here, so "2" for Max reaches its setter as 2 although Max is shown as 1
            // bit.
            if (index == ++i) // Seq_Num
                rsp.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Logs_Lost_Drop
                rsp.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Prod_ID
                rsp.UserFields.ProdId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Id
                rsp.UserFields.LogId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Format_Level
                rsp.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Timestamp
                rsp.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Handle
                rsp.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++i) //PDU_Length
                rsp.UserFields.PduLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) // Opcode - not settable
                throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) //RFU
                rsp.UserFields.Rfu = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Max
                rsp.UserFields.Max = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Min
                rsp.UserFields.Min = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Delta
                rsp.UserFields.Delta = Convert.ToUInt32(value, 16);
            else if (index == ++i) //TxPower
                rsp.UserFields.Txpower = Convert.ToUInt32(value, 16);
            else if (index == ++i) //APR
                rsp.UserFields.Apr = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Event_counter
                rsp.UserFields.EventCounter = Convert.ToUInt32(value, 16);

        }
    }
}
