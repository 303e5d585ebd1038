/*
 * Lays out a command-complete packet whose sub-opcode text is HCI_VSC_HEADLESS_ENABLE as four
 * editable-or-fixed display fields. It then applies edits back to the packet by list position. The
 * constructor populates the list, and UpdateFieldInfoFromPacket always replaces it from the
 * current UserFields. UpdatePacketFromFieldInfo relies on the same order of fields: positions 0
 * and 2 store a parsed hex value, while positions 1 and 3 throw because the opcode fields cannot
 * be set.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessModeEnableInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessModeEnableInfo(CommandCompleteForHeadlessModeEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Headless Mode Enable";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }
        
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHeadlessModeEnable commandCompleteForHeadlessModeEnable = (CommandCompleteForHeadlessModeEnable)packet;
            // Without this Clear, each refresh would append four more entries and shift every
            // later position.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForHeadlessModeEnable.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // The value is shown both as a 16-bit number and as the name CommandOpcodeInfo gives
            // it. The status on the next line gets its name from ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForHeadlessModeEnable.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForHeadlessModeEnable.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForHeadlessModeEnable.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForHeadlessModeEnable.UserFields.Status)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_ENABLE", 8, FormatValue(commandCompleteForHeadlessModeEnable.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessModeEnable commandCompleteForHeadlessModeEnable = (CommandCompleteForHeadlessModeEnable)packet;
            // Counting from -1 with a pre-increment gives positions 0, 1, 2, 3 for the four checks
            // below. An index outside that range changes nothing.
            int num = -1;
            if (index == ++num)
            {
                // The text is parsed as base 16, so "FF" stores 255. A non-hex string throws a
                // FormatException before any assignment.
                commandCompleteForHeadlessModeEnable.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++num)
            {
                commandCompleteForHeadlessModeEnable.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
