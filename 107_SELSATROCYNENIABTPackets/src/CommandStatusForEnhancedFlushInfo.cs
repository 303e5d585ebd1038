/*
 * Shows a command-status reply for an enhanced flush as status, packets count and opcode, and
 * writes hex edits back. Unlike the command-complete views, status comes first, and its decoded
 * text depends on its value. Both update methods share this status-first order, so a list position
 * and a packet property always correspond.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandStatusForEnhancedFlushInfo : PacketInfoBase
    {
        public CommandStatusForEnhancedFlushInfo(CommandStatusForEnhancedFlush packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Status For Enhanced Flush";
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
            CommandStatusForEnhancedFlush packet = (CommandStatusForEnhancedFlush)this.packet;
            // Clearing lets a refresh rebuild the list without duplicates.
            this.fieldInfoList.Clear();
            // A zero status is decoded with CommandStatusInfo rather than the error-code table.
            if (packet.UserFields.Status == 0x00)
            {
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.CommandStatusInfo.CommandStatusToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.CommandStatusInfo.CommandStatusToString(SELSATRO.CYNENIA.BT.Packets.CommandStatusInfo.ValueToCommandStatus(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
            }
            else if (packet.UserFields.Status >= 0x01 && packet.UserFields.Status <= 0xFF)
            {
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
            }
            else
            {
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", @"",8, FormatValue(packet.UserFields.Status, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            }
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForEnhancedFlush packet = (CommandStatusForEnhancedFlush)this.packet;
            // Positions follow the list: 0 status, 1 packets count, 2 opcode.
            int fieldIndex = -1;
            
           fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // The opcode at position 2 cannot be set, and trying throws.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
        }
        #endregion
    }
}
