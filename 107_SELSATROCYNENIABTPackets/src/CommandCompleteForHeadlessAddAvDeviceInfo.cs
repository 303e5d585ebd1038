/*
 * Shows a command-complete packet as four display fields: Num HCI Command Packets, Command OpCode,
 * Status and Sub OpCode. It also writes edited hex text back into the packet. The constructor
 * fills the field list straight away, and UpdateFieldInfoFromPacket rebuilds that list from the
 * packet's UserFields. UpdatePacketFromFieldInfo maps a list position back to the same field, so
 * both methods must add and test the fields in the same order. Only the count and the status
 * accept new values; the two opcode positions throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessAddAvDeviceInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessAddAvDeviceInfo(CommandCompleteForHeadlessAddAvDevice packet) : base(packet)
        {
            // Filling the list here means a new instance can be displayed before any edit is made.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Headless Add Av Device";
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
            CommandCompleteForHeadlessAddAvDevice commandCompleteForHeadlessAddAvDevice = (CommandCompleteForHeadlessAddAvDevice)packet;
            // Clearing first means a repeated refresh does not append a second copy of all four
            // fields.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForHeadlessAddAvDevice.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // The 16-bit opcode is shown next to the name CommandOpcodeInfo finds for it, and the
            // status below is named the same way through ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForHeadlessAddAvDevice.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForHeadlessAddAvDevice.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForHeadlessAddAvDevice.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForHeadlessAddAvDevice.UserFields.Status)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_ADD_AV_DEVICE_TO_HEADLESS", 8, FormatValue(commandCompleteForHeadlessAddAvDevice.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessAddAvDevice commandCompleteForHeadlessAddAvDevice = (CommandCompleteForHeadlessAddAvDevice)packet;
            // num starts at -1 and each ++num gives the next position, so the branches test 0, 1,
            // 2 and 3 in the order the fields were added. An index of 4 or more matches no branch
            // and leaves the packet unchanged.
            int num = -1;
            if (index == ++num)
            {
                // The text is read as base 16, so "1A" stores 26. A string that is not hex makes
                // Convert throw before anything is stored.
                commandCompleteForHeadlessAddAvDevice.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++num)
            {
                commandCompleteForHeadlessAddAvDevice.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
