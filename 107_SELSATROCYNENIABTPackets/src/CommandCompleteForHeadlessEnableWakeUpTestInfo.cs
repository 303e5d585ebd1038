/*
 * Shows a command-complete packet as four display fields and writes user edits back into it. The
 * constructor fills the field list straight from the wrapped packet. UpdateFieldInfoFromPacket
 * rebuilds that list, and UpdatePacketFromFieldInfo maps a field position back to a packet member.
 * The two methods must keep their fields in the same order, because an edit finds its field only
 * by position.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessEnableWakeUpTestInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessEnableWakeUpTestInfo(CommandCompleteForHeadlessEnableWakeUpTest packet)
            : base(packet)
        {
            // Building the list here makes the fields usable as soon as the object exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Headless Enable Wake Up Test"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHeadlessEnableWakeUpTest typedPacket = (CommandCompleteForHeadlessEnableWakeUpTest)packet;

            // Clearing first lets the list be rebuilt after an edit without adding a second copy
            // of each field.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            // The raw 16-bit opcode is shown beside its name, found by turning the number into a
            // command opcode and that opcode into text.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ENABLE_WAKE_UP_TEST", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessEnableWakeUpTest typedPacket = (CommandCompleteForHeadlessEnableWakeUpTest)packet;

            int fieldIndex = -1;

            // fieldIndex starts at -1 and is pre-incremented before each test, so the tests check
            // index against 0, 1, 2 and 3 in list order. Text is parsed as hexadecimal, so "0C"
            // stores 12.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // Edits at positions 1 and 3 throw instead of storing. An index above 3 matches no
            // test and leaves the packet unchanged.
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field CommandOpcode");
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++fieldIndex)
                throw new Exception("Tried to set non-settable field SubOpcode");
        }
    }
}
