/*
 * Shows the completion event for the set-internal-tone-generator command as three rows
 * (command-packet count, opcode, status) and copies edited hex text back into the packet. The
 * constructor fills the rows immediately. UpdatePacketFromFieldInfo maps a row index to a field in
 * the same order the rows were added.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetInternalToneGeneratorInfo : PacketInfoBase
    {
        public CommandCompleteForSetInternalToneGeneratorInfo(CommandCompleteForSetInternalToneGenerator packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Set Internal Tone Generator";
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
	        CommandCompleteForSetInternalToneGenerator packet = (CommandCompleteForSetInternalToneGenerator)base.packet;

            fieldInfoList.Clear();
        	
            // Each value goes to FormatValue with its bit width: 8 for the count and the status,
            // 16 for the opcode.
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForSetInternalToneGenerator packet = (CommandCompleteForSetInternalToneGenerator)base.packet;

            // The counter starts at -1 so the first ++ yields 0. Index 0 is the count, 1 the
            // opcode and 2 the status; any other index does nothing.
            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                // Throwing here makes an attempt to edit the opcode fail loudly instead of being
                // dropped without notice.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
