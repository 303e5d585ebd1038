/*
 * Displays the read-local-name command-complete packet as editable fields, including a
 * variable-length byte list for the name. The list is rebuilt from the packet on construction and
 * on each UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo takes a position in that list
 * plus edited hex text and stores it back. For the name, it splits the text into two-digit pairs
 * that fill the existing list entries one by one. The field order and the index branches must stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLocalNameInfo : PacketInfoBase
    {

        public CommandCompleteForReadLocalNameInfo(CommandCompleteForReadLocalName packet)
            : base(packet)
        {
            // The list is built immediately so callers see current packet values from the start.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Local Name";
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
            CommandCompleteForReadLocalName packet = (CommandCompleteForReadLocalName)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // The width follows the list length at eight per entry: a 4-entry name list gives 32.
            // The whole list is formatted as one value.
            fieldInfoList.Add(new PacketFieldInfo("Local Name", "", packet.UserFields.LocalNameList.Count * 8, FormatValue(packet.UserFields.LocalNameList, packet.UserFields.LocalNameList.Count * 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadLocalName packet = (CommandCompleteForReadLocalName)this.packet;

            int arrayIndex = -1;
            // The tests compare against 0, 1, 2 and 3 via the pre-increment from -1, matching the
            // order of the Add calls above.
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // The opcode at position 1 is read-only here, so an edit to it raises an
                // exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // The text is run through the base class helper with the current list count before
                // splitting, so the loop below works on the string it returns.
                value = AddLeadingZerosAndCheckValueStringLength(value, packet.UserFields.LocalNameList.Count);

                int listIndex = 0;
                // Each pass consumes two hex digits into one list entry, left to right. "4142"
                // sets entry 0 to 0x41 and entry 1 to 0x42. The loop needs an even number of
                // characters and no more pairs than the list has entries, or Substring or the list
                // indexer throws.
                while (value.Length > 0)
                {
                    string valueTemp = value.Substring(0, 2);
                    value = value.Remove(0, 2);
                    packet.UserFields.LocalNameList[listIndex] = Convert.ToUInt32(valueTemp, 16);
                    listIndex++;
                }
            }
        }
    }
}
