/*
 * Presents the write-local-name command-complete packet as three editable hex fields (command
 * count, opcode, status) and writes edits back. The list is rebuilt from the packet at
 * construction and on each UpdateFieldInfoFromPacket call. UpdatePacketFromFieldInfo uses the same
 * positional order to choose the property to set.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteLocalNameInfo : PacketInfoBase
    {

        public CommandCompleteForWriteLocalNameInfo(CommandCompleteForWriteLocalName packet)
            : base(packet)
        {
            // Building the list in the constructor keeps a new instance in step with its packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Write Local Name";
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
            CommandCompleteForWriteLocalName packet = (CommandCompleteForWriteLocalName)this.packet;

            // Clearing first keeps repeated refreshes from stacking duplicate entries.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            // Status is shown raw and as the string decoded through ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteLocalName packet = (CommandCompleteForWriteLocalName)this.packet;

            int arrayIndex = -1;
            // With arrayIndex starting at -1, the pre-increment makes the tests match 0, 1, 2 in
            // field order. Larger indexes do nothing.
            if (index == ++arrayIndex)
            {
                // "FF" parses to 255. Non-hex input throws from Convert.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Editing position 1, the opcode, is rejected with an exception.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
