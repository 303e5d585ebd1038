/*
 * Presents the reply to a send-keypress-notification command as packets count, opcode, status and
 * the remote device address, and writes hex edits back by list position. The constructor fills the
 * list. UpdateFieldInfoFromPacket rebuilds it from the packet, and UpdatePacketFromFieldInfo uses
 * the same four-step order to pick the property to set.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;
    
    public class CommandCompleteForSendKeypressNotificationInfo : PacketInfoBase
    {
        public CommandCompleteForSendKeypressNotificationInfo(CommandCompleteForSendKeypressNotification packet): base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
      
        #region Properties
        public override string Name
        {
            
            get
            { 
                return "Command Complete For Send Keypress Notification";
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
            CommandCompleteForSendKeypressNotification packet = (CommandCompleteForSendKeypressNotification)this.packet;
            // Clearing keeps a refresh from duplicating the fields already listed.
            this.fieldInfoList.Clear();
            this.fieldInfoList.Add(new PacketFieldInfo(@"Num HCI Command Packets", @"",8, FormatValue(packet.UserFields.NumHciCommandPackets, 8),@"", @"", @"", true, false, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Command OpCode", SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToDescription(),16, FormatValue(packet.UserFields.CommandOpcode, 16),SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.CommandOpcodeToString(SELSATRO.CYNENIA.BT.Packets.CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), @"", @"", false, true, false, DataEntryMode.Hex));
            this.fieldInfoList.Add(new PacketFieldInfo(@"Status", SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToDescription(),8, FormatValue(packet.UserFields.Status, 8),SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ErrorCodeToString(SELSATRO.CYNENIA.BT.Packets.ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), @"", @"", true, false, false, DataEntryMode.Hex));
            // The address is shown 48 bits wide, which is why the write path below parses it as a
            // 64-bit value.
            this.fieldInfoList.Add(new PacketFieldInfo(@"BD_ADDR", @"BD_ADDR of remote device involved in simple pairing process.",48, FormatValue(packet.UserFields.BdAddr, 48),@"", @"", @"", true, true, false, DataEntryMode.Hex));
        }
        
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForSendKeypressNotification packet = (CommandCompleteForSendKeypressNotification)this.packet;
            // The counter mirrors the add order above: 0 count, 1 opcode, 2 status, 3 address.
            int fieldIndex = -1;
            
           fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.NumHciCommandPackets = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // Opcode edits are rejected with an exception.
            if (index == fieldIndex) { throw new System.Exception("Tried to set non-settable field CommandOpcode"); }
            fieldIndex++;
            if (index == fieldIndex) { packet.UserFields.Status = System.Convert.ToUInt32(value, 16); return; }
            fieldIndex++;
            // A 48-bit address does not fit a uint, hence ToUInt64. Twelve digits such as
            // "001122334455" fit, and more than sixteen make Convert overflow.
            if (index == fieldIndex) { packet.UserFields.BdAddr = System.Convert.ToUInt64(value, 16); return; }
        }
        #endregion
    }
}
