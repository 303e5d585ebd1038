/*
 * Shows the reply to a read of the logical link accept timeout as four hex fields, and writes
 * edited text back into the packet. The constructor builds the list right away, and later calls
 * rebuild it from the packet's UserFields. UpdatePacketFromFieldInfo counts positions in the same
 * order the list was built: packets count, opcode, status, timeout. An edit at a given index
 * therefore lands on the property shown at that position.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandCompleteForReadLogicalLinkAcceptTimeoutInfo : PacketInfoBase
    {
        public CommandCompleteForReadLogicalLinkAcceptTimeoutInfo(CommandCompleteForReadLogicalLinkAcceptTimeout packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Complete For Read Logical Link Accept Timeout";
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
            CommandCompleteForReadLogicalLinkAcceptTimeout packet = (CommandCompleteForReadLogicalLinkAcceptTimeout)this.packet;
            // The list is emptied before refilling, so repeated refreshes never stack duplicate
            // fields.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
            // The description's unit is N * 0.625 ms. For example, N = 0xB540 = 46400 gives 29000
            // ms, the 29 seconds quoted. No minimum or maximum strings are passed for this field.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Logical_Link_Accept_Timeout", @"Logical_Link Accept Timeout measured in Number of BR/EDR Baseband slots. Interval Length = N * 0.625 msec (1 BR/EDR Baseband slot), Range for N: 0x0001 - 0xB540, Time Range: 0.625 msec - 29 seconds",16, FormatValue(packet.UserFields.LogicalLinkAcceptTimeout, 16),@"", @"", @"", true, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLogicalLinkAcceptTimeout packet = (CommandCompleteForReadLogicalLinkAcceptTimeout)this.packet;
            // Each increment below steps to the next list position, keeping the two methods in
            // lockstep.
            int fieldIndex = -1;
            
           fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // The opcode at position 1 cannot be set, and any attempt raises an exception.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // The 16-bit timeout is parsed as a uint, so "B540" becomes 46400. Values wider than
            // 16 bits are passed to the setter without a check here.
            if (index == fieldIndex) { packet.UserFields.LogicalLinkAcceptTimeout = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
