/*
 * Shows the completion event for an SSBI register peek as four rows (command-packet count, opcode,
 * status and the data byte read) and writes edited hex text back into the matching user field.
 * Rows are built at construction and on every later call to UpdateFieldInfoFromPacket.
 * UpdatePacketFromFieldInfo relies on that same order, with the opcode at index 1 refusing writes.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSsbiPeekRegisterInfo : PacketInfoBase
    {
        public CommandCompleteForSsbiPeekRegisterInfo(CommandCompleteForSsbiPeekRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Ssbi Peek Register";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        CommandCompleteForSsbiPeekRegister packet = (CommandCompleteForSsbiPeekRegister)base.packet;

            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            // Data comes after Status, so its edit index is 3.
            fieldInfoList.Add(new PacketFieldInfo("Data", "Register data read", 8, FormatValue(packet.UserFields.Data, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForSsbiPeekRegister packet = (CommandCompleteForSsbiPeekRegister)base.packet;

            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                // The parse accepts any value up to FFFFFFFF, so "1FF" stores 511 even though this
                // row is declared 8 bits wide.
                packet.UserFields.Data = Convert.ToUInt32(value, 16);
            }
        }
    }
}
