/*
 * Shows the completion event for the multi-poke command as three rows (the command-packet count,
 * the opcode and the status) and writes edited hex text back into the packet. The constructor
 * builds the rows at once. UpdatePacketFromFieldInfo follows the same row order: index 0 sets
 * NumHciCommandPackets, index 1 throws because the opcode cannot be set, and index 2 sets Status.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForMultiPokeWordsInfo : PacketInfoBase
    {
        public CommandCompleteForMultiPokeWordsInfo(CommandCompleteForMultiPokeWords packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Multi Poke Words";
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
	        CommandCompleteForMultiPokeWords packet = (CommandCompleteForMultiPokeWords)base.packet;

            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            // Status text comes from mapping the raw byte with ValueToErrorCode and naming the
            // result with ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForMultiPokeWords packet = (CommandCompleteForMultiPokeWords)base.packet;

            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                // Text is parsed as hex, so "A" stores 10; any index other than 0 to 2 leaves the
                // packet unchanged.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
