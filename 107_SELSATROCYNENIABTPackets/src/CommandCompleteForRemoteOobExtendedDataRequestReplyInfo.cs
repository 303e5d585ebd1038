/*
 * Builds the editable field list for a Command Complete event answering a Remote OOB Extended Data
 * Request Reply, and writes edited hex text back into the packet's UserFields. The constructor
 * fills the list right away from the packet, and UpdatePacketFromFieldInfo uses the list position
 * to pick which member to set. The order in which entries are added is shared by both methods and
 * fixes positions 0 to 3.
 */
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForRemoteOobExtendedDataRequestReplyInfo : SELSATRO.Framework.PacketInfoBase
    {
        public CommandCompleteForRemoteOobExtendedDataRequestReplyInfo(CommandCompleteForRemoteOobExtendedDataRequestReply packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        override public string               Name         { get { return "Command Complete For Remote Oob Extended Data Request Reply"; } }
        override public string               DisplayGroup { get { return "Link Control"; } }
    
        override public void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForRemoteOobExtendedDataRequestReply thisPacket = (CommandCompleteForRemoteOobExtendedDataRequestReply)(this.packet);

            // Emptied first so a repeated call rebuilds the four entries rather than adding
            // duplicates.
            fieldInfoList.Clear();
			fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue((ulong)thisPacket.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue((ulong)thisPacket.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(thisPacket.UserFields.CommandOpcode)), "", "", false, true, false, SELSATRO.Framework.DataEntryMode.InputField));
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue((ulong)thisPacket.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(thisPacket.UserFields.Status)), "", "", true, false, false, SELSATRO.Framework.DataEntryMode.InputField));
            // BD_ADDR is shown as a 48-bit value with no lookup name, unlike the opcode and status
            // entries above it.
            fieldInfoList.Add(new SELSATRO.Framework.PacketFieldInfo("BD_ADDR", "", 48, FormatValue((ulong)thisPacket.UserFields.BdAddr, 48, false), "", "", "", true, true, false, SELSATRO.Framework.DataEntryMode.InputField));
        }
        
        override public void UpdatePacketFromFieldInfo(int index, string value)
        {
            // Pre-incrementing from -1 numbers the branches 0 to 3 in list order; an index outside
            // that range falls through and changes nothing.
            int fieldIndex = -1;
            
            CommandCompleteForRemoteOobExtendedDataRequestReply thisPacket = (CommandCompleteForRemoteOobExtendedDataRequestReply)(this.packet);

            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // The opcode at position 1 cannot be set through this method; it throws rather
                // than storing the value.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if(index == ++fieldIndex)
            {
                thisPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if(index == ++fieldIndex)
            {
                // Convert.ToUInt64 accepts up to 16 hex digits, so this parse alone does not hold
                // the address to 48 bits; for example "001122334455" stores 0x001122334455.
                thisPacket.UserFields.BdAddr = Convert.ToUInt64(value, 16);
                return;
            }

        }
    }
}
