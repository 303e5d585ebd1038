/*
 * Gives a command-complete packet four display fields, with the sub-opcode text fixed at
 * HCI_VSC_HEADLESS_DEV_DEL, and lets an edit write a hex value back into it. The field list is
 * built once by the constructor and rebuilt from UserFields whenever UpdateFieldInfoFromPacket
 * runs. UpdatePacketFromFieldInfo picks the field by its position in that list, so the two methods
 * have to agree on the order. Edits to the count at position 0 and the status at position 2 are
 * stored; the opcode at 1 and the sub-opcode at 3 are refused with an exception.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessDeleteDeviceInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessDeleteDeviceInfo(CommandCompleteForHeadlessDeleteDevice packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Headless Delete Device";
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
            CommandCompleteForHeadlessDeleteDevice commandCompleteForHeadlessDeleteDevice = (CommandCompleteForHeadlessDeleteDevice)packet;
            // Emptying the list before adding keeps the count at exactly four entries, however
            // often the refresh runs.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForHeadlessDeleteDevice.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // CommandOpcodeInfo turns the 16-bit value into a readable name shown beside the
            // number. ErrorCodeInfo does the same for the 8-bit status on the next line.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForHeadlessDeleteDevice.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForHeadlessDeleteDevice.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForHeadlessDeleteDevice.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForHeadlessDeleteDevice.UserFields.Status)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_DEV_DEL", 8, FormatValue(commandCompleteForHeadlessDeleteDevice.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessDeleteDevice commandCompleteForHeadlessDeleteDevice = (CommandCompleteForHeadlessDeleteDevice)packet;
            // Each ++num moves one position along the list, so the checks run 0 to 3 in the same
            // order as the Add calls. Any other index falls through without changing the packet.
            int num = -1;
            if (index == ++num)
            {
                // Convert reads the string as hexadecimal, so "05" stores 5. Invalid hex throws
                // and leaves the old value in place.
                commandCompleteForHeadlessDeleteDevice.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++num)
            {
                commandCompleteForHeadlessDeleteDevice.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
