/*
 * Lists the reply to a write of the logical link accept timeout as packets count, opcode and
 * status, and writes hex edits back. The constructor fills the list straight away.
 * UpdatePacketFromFieldInfo steps through the same three positions in the order they were added,
 * to find which property an edit targets.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandCompleteForWriteLogicalLinkAcceptTimeoutInfo : PacketInfoBase
    {
        public CommandCompleteForWriteLogicalLinkAcceptTimeoutInfo(CommandCompleteForWriteLogicalLinkAcceptTimeout packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Complete For Write Logical Link Accept Timeout";
            }
        }

       public override string DisplayGroup
        {
            
            get
            { 
                return @"Host Control and Baseband";
            }
        }

        #endregion
        
        #region Methods
        
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteLogicalLinkAcceptTimeout packet = (CommandCompleteForWriteLogicalLinkAcceptTimeout)this.packet;
            // Emptying the list first makes each refresh a full rebuild.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
            // The status text beside the raw value comes from the shared ErrorCodeInfo table.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteLogicalLinkAcceptTimeout packet = (CommandCompleteForWriteLogicalLinkAcceptTimeout)this.packet;
            // Starting at -1 and incrementing before each test gives positions 0, 1 and 2 in list
            // order.
            int fieldIndex = -1;
            
           fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // Position 1, the opcode, always throws instead of being set.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
            fieldIndex++;
            // "0C" parses to 12. Text that is not hex throws from Convert before the packet is
            // touched.
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
