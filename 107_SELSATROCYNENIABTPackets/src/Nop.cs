/*
 * Holds two display adapters. NopInfo serves a Nop packet, which has no fields to show or edit.
 * CommandCompleteForNopInfo serves its completion event, showing packet count, opcode and status.
 * Both fill their field lists in the constructor. The completion adapter maps edited hex text back
 * to the packet by list position.
 */
using System;
using SELSATRO.CYNENIA.BT.Packets;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class NopInfo : SELSATRO.Framework.PacketInfoBase
    {
        public NopInfo(Nop packet) : base(packet)
        { 
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Nop"; } }

        public override string DisplayGroup { get { return "Generic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            Nop pkt = (Nop)this.packet;
            // The list is only emptied, so a Nop always presents zero fields.
            fieldInfoList.Clear();

        }

        /// <summary>
        /// With no fields, every index is accepted and ignored, and the packet is left unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
     
    public class CommandCompleteForNopInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForNopInfo(CommandCompleteForNop packet) : base(packet)
        { 
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Nop"; } }

        public override string DisplayGroup { get { return "Generic"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForNop pkt = (CommandCompleteForNop)this.packet;
            // Clearing first keeps repeated refreshes from stacking duplicate entries.
            fieldInfoList.Clear();

               fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(pkt.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // The opcode is decoded to text through CommandOpcodeInfo. Its eighth argument is false, matching
 // the setter, which rejects this field.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(pkt.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(pkt.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.Automatic));

 // Status is shown as hex plus a name mapped through ErrorCodeInfo.
 fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(pkt.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(pkt.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.Automatic));

        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForNop pkt = (CommandCompleteForNop)this.packet;                
            
            int fieldNumber = -1;
            // Index 0 and index 2 are parsed as hex, so "01" sets the packet count to 1. Index 1,
            // the opcode, throws. Larger indexes change nothing.
            if (index == ++fieldNumber)
               pkt.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
else if (index == ++fieldNumber)
               throw new System.Exception("Tried to set non-settable field CommandOpcode");
else if (index == ++fieldNumber)
               pkt.UserFields.Status = Convert.ToUInt32(value, 16);
        }
    }

}
