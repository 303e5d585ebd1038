/*
 * Shows the reply to a write of the default erroneous-data-reporting setting as three hex fields
 * (packets count, opcode, status) and writes edits back by position. The constructor fills the
 * list. Both update methods use the same field order, so list positions map directly to packet
 * properties.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandCompleteForWriteDefaultErroneousDataReportingInfo : PacketInfoBase
    {
        public CommandCompleteForWriteDefaultErroneousDataReportingInfo(CommandCompleteForWriteDefaultErroneousDataReporting packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Complete For Write Default Erroneous Data Reporting";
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
            CommandCompleteForWriteDefaultErroneousDataReporting packet = (CommandCompleteForWriteDefaultErroneousDataReporting)this.packet;
            // The list is cleared first so that calling the method again rebuilds it instead of
            // appending.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
            // Status is decoded through ErrorCodeInfo into a name shown beside the raw 8-bit
            // value.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteDefaultErroneousDataReporting packet = (CommandCompleteForWriteDefaultErroneousDataReporting)this.packet;
            // Positions run 0 count, 1 opcode, 2 status, matching the order the fields are added
            // above.
            int fieldIndex = -1;
            
           fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // The opcode is read-only here, and setting it throws.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
            fieldIndex++;
            // An index above 2 falls through every test and changes nothing.
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
