/*
 * Presents the Read Local Supported Commands command-complete packet as four editable fields, one
 * of them a variable-length byte list, and parses edited hex text back into the packet. Entries
 * are added in the order UpdatePacketFromFieldInfo counts through, so indexes 0 to 3 line up. The
 * Supported Commands entry sizes itself from the current number of list elements. The setter
 * splits its hex text into two-digit pairs, one per element.
 */
using System;
using System.Collections.Generic;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // The _Info class is used by the packet editor UI to visualize and edit the packet
    public class CommandCompleteForReadLocalSupportedCommandsInfo : PacketInfoBase
    {
        public CommandCompleteForReadLocalSupportedCommandsInfo(CommandCompleteForReadLocalSupportedCommands packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name { get { return "Command Complete For Read Local Supported Commands"; } }
        public override string DisplayGroup { get { return "Information Parameters"; } }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadLocalSupportedCommands tPacket = (CommandCompleteForReadLocalSupportedCommands)packet;

            // Clearing before adding keeps the list at four entries across repeated rebuilds.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8,
                FormatValue(tPacket.UserFields.NumHciCommandPackets, 8, false), "",
                "", "", true, false, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16,
                FormatValue(tPacket.UserFields.CommandOpcode, 16, false),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(tPacket.UserFields.CommandOpcode)),
                "", "", false, true, false, DataEntryMode.TextBox));

            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8,
                FormatValue(tPacket.UserFields.Status, 8, false),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(tPacket.UserFields.Status)),
                "", "", true, false, false, DataEntryMode.TextBox));

            // The width is eight bits per list element, so 64 elements give 512 bits. The same
            // width goes to FormatValue, and the decoded text is built from the whole list.
            fieldInfoList.Add(new PacketFieldInfo("Supported Commands", SupportedCommandsInfo.SupportedCommandsToDescription(), (int)tPacket.UserFields.SupportedCommandsList.Count * 8,
                FormatValue(tPacket.UserFields.SupportedCommandsList, (int)tPacket.UserFields.SupportedCommandsList.Count * 8, false),
                SupportedCommandsInfo.SupportedCommandsToString(SupportedCommandsInfo.ValueToSupportedCommands(tPacket.UserFields.SupportedCommandsList)),
                "", "", true, true, false, DataEntryMode.TextBox));

        }
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {

            CommandCompleteForReadLocalSupportedCommands tPacket = (CommandCompleteForReadLocalSupportedCommands)packet;

            int c = -1;

            if (index == ++c)
            {
                tPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // The opcode at index 1 is not writable and raises an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++c)
            {
                tPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++c)
            {
                // The call receives the element count, and the loop below consumes two hex digits
                // per element.
                value = AddLeadingZerosAndCheckValueStringLength(value, tPacket.UserFields.SupportedCommandsList.Count);

                /* parse large and variable length hex strings a byte at time*/

                int i = 0;
                string substring;
                // Each pass moves the leading two digits into element i and removes them. For
                // example, "0A1F" stores 10 in element 0 and 31 in element 1, so the leftmost pair
                // goes to the lowest index.
                while (value.Length > 0)
                {
                    // Substring(0, 2) throws ArgumentOutOfRangeException if a single digit is left
                    // over, so the loop relies on an even-length string.
                    substring = value.Substring(0, 2);
                    value = value.Remove(0, 2);

                    // i is not compared with the list size here, so more pairs than elements would
                    // index past the end of the list.
                    tPacket.UserFields.SupportedCommandsList[i] = Convert.ToUInt32(substring, 16);

                    i++;
                }
            }
        }
    }
}
