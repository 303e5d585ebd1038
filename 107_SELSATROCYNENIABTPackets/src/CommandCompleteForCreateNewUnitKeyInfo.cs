/*
 * Shows the create-new-unit-key command-complete packet as an editable list of three hexadecimal
 * fields, and writes edited text back into the packet. The constructor fills the list.
 * UpdateFieldInfoFromPacket rebuilds it from the packet, and UpdatePacketFromFieldInfo maps a list
 * position back to a packet property. The order of the Add calls and the order of the index checks
 * must stay matched.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForCreateNewUnitKeyInfo : PacketInfoBase
    {

        public CommandCompleteForCreateNewUnitKeyInfo(CommandCompleteForCreateNewUnitKey packet)
            : base(packet)
        {
            // The list is filled during construction, so it already reflects the packet when first
            // read.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Create New Unit Key";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Host Control and Baseband";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForCreateNewUnitKey packet = (CommandCompleteForCreateNewUnitKey)this.packet;

            // The list is cleared before the Add calls, so repeated refreshes replace the entries
            // instead of appending duplicates.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // The opcode value is decoded to a readable string through ValueToCommandOpcode and
            // CommandOpcodeToString, and shown beside the raw 16-wide hex value.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForCreateNewUnitKey packet = (CommandCompleteForCreateNewUnitKey)this.packet;

            int arrayIndex = -1;
            // arrayIndex starts at -1 and is pre-incremented in each test, so the branches compare
            // index against 0, 1 and 2 in the order the fields were added. An index of 3 or more
            // changes nothing.
            if (index == ++arrayIndex)
            {
                // The text is parsed as hex, so "1F" stores 31. Non-hex text, or a value above 32
                // bits, makes Convert throw.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Position 1 is the opcode, which this setter refuses, so an attempted edit
                // surfaces as an exception instead of being silently dropped.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
