/*
 * Turns one logged power-control request into an ordered list of named, display-ready fields, and
 * writes single edited fields back into the packet. The constructor builds fieldInfoList from the
 * packet's UserFields. UpdatePacketFromFieldInfo maps a list position plus a hex string onto one
 * UserFields member. The Add order and the if-chain order must stay identical, since a position is
 * all that links an entry to its setter.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LlPowerControlReqInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list at construction makes the object displayable at once. The typed
        /// parameter matches the cast to LlPowerControlReq in both update methods.
        /// </summary>
        public LlPowerControlReqInfo(LlPowerControlReq packet) : base(packet)
        {
            // Grab packet info //
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Ll Power Control Req"; }
        }

        public override string DisplayGroup
        {
            get { return "Enhanced Logging"; }
        }
        
        /// <summary>
        /// Each call discards and rebuilds all thirteen entries from the packet's current values,
        /// so the list shows the packet only as of the last call.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            //Cast packet base into copy of corresponding packet type
            LlPowerControlReq req = (LlPowerControlReq)packet;

            // Clear old info
            fieldInfoList.Clear();

            //Pull data out of the proper fields of the packet and add it to the 
            //list so the ATF can show it to the user.
            //  Fieldname, description, size, value, valuestringhex, valuestringbin, tooltip, istransparent, issigned, componentvisible,

            fieldInfoList.Add(new PacketFieldInfo("Seq_Num","",8,base.FormatValue(req.UserFields.SeqNum,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Logs_Lost_Drop","",8,base.FormatValue(req.UserFields.LogsLostDrop,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Prod_ID","",8,base.FormatValue(req.UserFields.ProdId,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Id",LlPowerControlReq.UserFieldsWrapper.LogIdInfo.LogIdToDescription(),16,base.FormatValue(req.UserFields.LogId,16, false),LlPowerControlReq.UserFieldsWrapper.LogIdInfo.LogIdToString(LlPowerControlReq.UserFieldsWrapper.LogIdInfo.ValueToLogId(req.UserFields.LogId)),"","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Log_Format_Level","",8,base.FormatValue(req.UserFields.LogFormatLevel,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Timestamp","",32,base.FormatValue(req.UserFields.Timestamp,32, false),"","","",true,true,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("Handle","",8,base.FormatValue(req.UserFields.Handle,8, false),"","","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("PDU_Length","",8,base.FormatValue(req.UserFields.PduLength,8, false),"","","",true,false,false,DataEntryMode.HexString));
            // Opcode, at position 8, is shown with false in the slot listed as istransparent and
            // cannot be written back.
            fieldInfoList.Add(new PacketFieldInfo("Opcode",LlPowerControlReq.UserFieldsWrapper.OpcodeInfo.OpcodeToDescription(),8,base.FormatValue(req.UserFields.Opcode,8, false),LlPowerControlReq.UserFieldsWrapper.OpcodeInfo.OpcodeToString(LlPowerControlReq.UserFieldsWrapper.OpcodeInfo.ValueToOpcode(req.UserFields.Opcode)),"","",false,false,false,DataEntryMode.HexString));
            // PHY is followed directly by Delta here, with no RFU, Max or Min entries between
            // them, so Delta sits at position 10.
            fieldInfoList.Add(new PacketFieldInfo("PHY",LlPowerControlReq.UserFieldsWrapper.PhyInfo.PhyToDescription(),8,base.FormatValue(req.UserFields.Phy,8, false),LlPowerControlReq.UserFieldsWrapper.PhyInfo.PhyToString(LlPowerControlReq.UserFieldsWrapper.PhyInfo.ValueToPhy(req.UserFields.Phy)),"","",true,false,false,DataEntryMode.HexString));
            // The description is the fixed range-and-units line, a blank line of two CRLFs, then
            // the wrapper's description.
            fieldInfoList.Add(new PacketFieldInfo("Delta","Delta. Range: -127 to 128. Units: dBm" + "\r\n\r\n" + LlPowerControlReq.UserFieldsWrapper.DeltaInfo.DeltaToDescription(),8,base.FormatValue(req.UserFields.Delta,8, false),LlPowerControlReq.UserFieldsWrapper.DeltaInfo.DeltaToString(LlPowerControlReq.UserFieldsWrapper.DeltaInfo.ValueToDelta(req.UserFields.Delta)),"","",true,false,false,DataEntryMode.HexString));
            fieldInfoList.Add(new PacketFieldInfo("TxPower","TxPower. Range: -127 to 25. Units: dBm" + "\r\n\r\n" + LlPowerControlReq.UserFieldsWrapper.TxpowerInfo.TxpowerToDescription(),8,base.FormatValue(req.UserFields.Txpower,8, false),LlPowerControlReq.UserFieldsWrapper.TxpowerInfo.TxpowerToString(LlPowerControlReq.UserFieldsWrapper.TxpowerInfo.ValueToTxpower(req.UserFields.Txpower)),"","",true,false,false,DataEntryMode.HexString));
            // Event_counter is the last entry, at position 12.
            fieldInfoList.Add(new PacketFieldInfo("Event_counter","",16,base.FormatValue(req.UserFields.EventCounter,16, false),"","","",true,true,false,DataEntryMode.HexString));
        }

        /// <summary>
        /// Positions are Seq_Num 0 through PDU_Length 7, then Opcode 8, PHY 9, Delta 10, TxPower 11
        /// and Event_counter 12. Any other index falls through every test and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(
            int index, string value)
        {
            //Cast packet base into copy of corresponding packet type 
            LlPowerControlReq req = (LlPowerControlReq)packet;

            // Pre-incrementing in each test makes the first test compare against 0, so a branch's
            // position is just its place in the chain. Index 11 is reached on the twelfth test and
            // sets Txpower.
            int i = -1;

            // Values are hex, parsed by Convert.ToUInt32 in base 16: non-hex text throws
            // FormatException, more than 32 bits throws OverflowException, and null gives 0. No
            // check against the displayed width is made, so "100" for Handle is passed on as 256.
            // Index 8 always throws.
            if (index == ++i) // Seq_Num
                req.UserFields.SeqNum = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Logs_Lost_Drop
                req.UserFields.LogsLostDrop = Convert.ToUInt32(value, 16);
            else  if (index == ++i) // Prod_ID
                req.UserFields.ProdId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Id
                req.UserFields.LogId = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Log_Format_Level
                req.UserFields.LogFormatLevel = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Timestamp
                req.UserFields.Timestamp = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Handle
                req.UserFields.Handle = Convert.ToUInt32(value, 16);
            else if (index == ++i) //PDU_Length
                req.UserFields.PduLength = Convert.ToUInt32(value, 16);
            else if (index == ++i) // Opcode - not settable
                throw new Exception("Tried to set non-settable field Opcode");
            else if (index == ++i) //PHY
                req.UserFields.Phy = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Delta
                req.UserFields.Delta = Convert.ToUInt32(value, 16);
            else if (index == ++i) //TxPower
                req.UserFields.Txpower = Convert.ToUInt32(value, 16);
            else if (index == ++i) //Event_counter
                req.UserFields.EventCounter = Convert.ToUInt32(value, 16);

        }
    }
}
