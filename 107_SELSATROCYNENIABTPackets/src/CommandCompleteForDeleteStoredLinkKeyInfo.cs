/*
 * Presents the delete-stored-link-key command-complete packet as four editable hex fields and
 * pushes edited text back into the packet. UpdateFieldInfoFromPacket rebuilds the list from the
 * packet's user fields. UpdatePacketFromFieldInfo uses each field's list position to pick the
 * property to set, so adding, removing or reordering an Add call means changing the matching index
 * branch.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForDeleteStoredLinkKeyInfo : PacketInfoBase
    {

        public CommandCompleteForDeleteStoredLinkKeyInfo(CommandCompleteForDeleteStoredLinkKey packet)
            : base(packet)
        {
            // Fills the list at construction so it mirrors the packet immediately.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Delete Stored Link Key";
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
            CommandCompleteForDeleteStoredLinkKey packet = (CommandCompleteForDeleteStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            // Status is shown both as an 8-wide hex value and as the string decoded by
            // ValueToErrorCode and ErrorCodeToString.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // Number Keys Deleted is the fourth entry, so it is written back through index 3. Its
            // width is 16, while the status before it is 8.
            fieldInfoList.Add(new PacketFieldInfo("Number Keys Deleted", "", 16, FormatValue(packet.UserFields.NumberKeysDeleted, 16), "", "", "", true, true, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForDeleteStoredLinkKey packet = (CommandCompleteForDeleteStoredLinkKey)this.packet;

            // Starting at -1 and pre-incrementing means the tests compare index with 0, 1, 2 and 3
            // in turn; an index beyond 3 falls through without changing the packet.
            int arrayIndex = -1;
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Index 1 (the opcode) cannot be set here; an edit to it throws instead of
                // changing the packet.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Parsed as base-16 text into a 32-bit value, so "0A" stores 10. Text that is not
                // valid hex throws from Convert.
                packet.UserFields.NumberKeysDeleted = Convert.ToUInt32(value, 16);
            }
        }
    }
}
