/*
 * Exposes the write-stored-link-key command-complete packet as four editable hex fields and writes
 * edits back. The list is rebuilt from the packet's user fields on construction and on refresh.
 * UpdatePacketFromFieldInfo chooses the property by the field's position in that list, so the
 * order of Add calls (count, opcode, status, keys written) and of the index tests must match.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteStoredLinkKeyInfo : PacketInfoBase
    {

        public CommandCompleteForWriteStoredLinkKeyInfo(CommandCompleteForWriteStoredLinkKey packet)
            : base(packet)
        {
            // Filling the list here keeps a fresh instance consistent with the packet.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Write Stored Link Key";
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
            CommandCompleteForWriteStoredLinkKey packet = (CommandCompleteForWriteStoredLinkKey)this.packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packet.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packet.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Hexadecimal ));
            // Status is displayed as raw hex and as the error-code string decoded from it.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packet.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)), "", "", true, false, false, DataEntryMode.Hexadecimal ));
            // Number Keys Written uses width 8, unlike the 16-wide key counts of the read and
            // delete replies; as the fourth entry it is reached through index 3.
            fieldInfoList.Add(new PacketFieldInfo("Number Keys Written", "", 8, FormatValue(packet.UserFields.NumberKeysWritten, 8), "", "", "", true, false, false, DataEntryMode.Hexadecimal ));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWriteStoredLinkKey packet = (CommandCompleteForWriteStoredLinkKey)this.packet;

            // The pre-increment from -1 makes the tests compare index with 0, 1, 2, 3. Other
            // indexes leave the packet as it was.
            int arrayIndex = -1;
            if (index == ++arrayIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Index 1, the opcode, is read-only and raises an exception when edited.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++arrayIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++arrayIndex)
            {
                // Hex text such as "05" stores 5. Malformed hex throws from Convert.
                packet.UserFields.NumberKeysWritten = Convert.ToUInt32(value, 16);
            }
        }
    }
}
