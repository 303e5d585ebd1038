/*
 * Turns the reply to a read of the default erroneous-data-reporting setting into a list of
 * hex-editable fields, and writes edited text back into the packet. The constructor fills the list
 * at once. UpdateFieldInfoFromPacket rebuilds it from the packet, and UpdatePacketFromFieldInfo
 * maps a list position back to one packet property. Both methods walk the same order: packets
 * count, opcode, status, reporting value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandCompleteForReadDefaultErroneousDataReportingInfo : PacketInfoBase
    {
        /// <summary>
        /// Filling the list here means a new instance already shows the packet's current values.
        /// </summary>
        public CommandCompleteForReadDefaultErroneousDataReportingInfo(CommandCompleteForReadDefaultErroneousDataReporting packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Complete For Read Default Erroneous Data Reporting";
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
            CommandCompleteForReadDefaultErroneousDataReporting packet = (CommandCompleteForReadDefaultErroneousDataReporting)this.packet;
            // Clearing first lets the method run again after the packet changes without appending
            // a second copy of every field.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            // The opcode is shown 16 bits wide and decoded to a name through CommandOpcodeInfo. It
            // is the one field here that cannot be written back.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
            // The reporting value is decoded by the helper nested in the packet's own
            // UserFieldsWrapper, not by a shared table.
            this.fieldInfoList.Add(new PacketFieldInfo(@"Erroneous_Data_Reporting", CommandCompleteForReadDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ErroneousDataReportingToDescription(),8, FormatValue(packet.UserFields.ErroneousDataReporting, 8),CommandCompleteForReadDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ErroneousDataReportingToString(CommandCompleteForReadDefaultErroneousDataReporting.UserFieldsWrapper.ErroneousDataReportingInfo.ValueToErroneousDataReporting(packet.UserFields.ErroneousDataReporting)), @"", @"", true, false, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadDefaultErroneousDataReporting packet = (CommandCompleteForReadDefaultErroneousDataReporting)this.packet;
            // fieldIndex starts at -1 and is bumped before each test, so the tests match positions
            // 0 to 3 in the order the fields were added. Reordering one method without the other
            // sends edits to the wrong property.
            int fieldIndex = -1;
            
           fieldIndex++;
            // The text is parsed as hex into a uint, so "0A" becomes 10. Bad hex throws from
            // Convert, and the 8-bit width is not checked here.
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // Position 1 always throws, so an opcode edit is refused rather than ignored.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // An index above 3 matches no test, and the packet is left unchanged.
            if (index == fieldIndex) { packet.UserFields.ErroneousDataReporting = System.Convert.ToUInt32(value, 16); return; }
        }
        #endregion
    }
}
