/*
 * Shows the completion event for an SSBI register poke as three rows (command-packet count, opcode
 * and status) and parses edited hex text back into the packet. The constructor fills the rows at
 * once. The write-back method matches a row index against a counter that steps through the fields
 * in the same order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSsbiPokeRegisterInfo : PacketInfoBase
    {
        public CommandCompleteForSsbiPokeRegisterInfo(CommandCompleteForSsbiPokeRegister packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Ssbi Poke Register";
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
	        CommandCompleteForSsbiPokeRegister packet = (CommandCompleteForSsbiPokeRegister)base.packet;

            fieldInfoList.Clear();
        	
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
	        CommandCompleteForSsbiPokeRegister packet = (CommandCompleteForSsbiPokeRegister)base.packet;

            // Index 0 sets NumHciCommandPackets, index 1 throws and index 2 sets Status. The
            // opcode branch must stay even though it stores nothing, or Status would shift to
            // index 1.
            int mutableField = -1;
            if (index == ++mutableField) {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            if (index == ++mutableField) {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++mutableField) {
                // Malformed hex such as "G1" throws FormatException before Status is assigned.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
