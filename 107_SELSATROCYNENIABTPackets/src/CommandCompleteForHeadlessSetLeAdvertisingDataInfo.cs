/*
 * Turns the command-complete reply for setting headless LE advertising data into four display
 * fields and maps edits back into the packet. The list is filled when the instance is created and
 * is rebuilt from UserFields on each UpdateFieldInfoFromPacket call. In UpdatePacketFromFieldInfo
 * a field is identified only by its position in that list, so inserting or reordering a field
 * needs the same change in both methods. The count and status accept hex input; the command opcode
 * and sub-opcode throw if an edit targets them.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessSetLeAdvertisingDataInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessSetLeAdvertisingDataInfo(CommandCompleteForHeadlessSetLeAdvertisingData packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Headless Set Le Advertising Data";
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
            CommandCompleteForHeadlessSetLeAdvertisingData commandCompleteForHeadlessSetLeAdvertisingData = (CommandCompleteForHeadlessSetLeAdvertisingData)packet;
            // The list is rebuilt from scratch each time, so stale values from an earlier packet
            // state cannot remain.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // Besides the raw 16-bit value, the field carries the name CommandOpcodeInfo derives
            // from it. The Status line resolves its name through ErrorCodeInfo in the same way.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.Status)), "", "", true, false, false, DataEntryMode.NONE));
            // The sub-opcode description is a fixed text rather than a lookup, so it reads the
            // same whatever value the packet holds.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_SET_LE_ADV_DATA", 8, FormatValue(commandCompleteForHeadlessSetLeAdvertisingData.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessSetLeAdvertisingData commandCompleteForHeadlessSetLeAdvertisingData = (CommandCompleteForHeadlessSetLeAdvertisingData)packet;
            // The pre-increment makes the checks match positions 0, 1, 2 and 3 in turn. A larger
            // or negative index leaves the packet untouched.
            int num = -1;
            if (index == ++num)
            {
                // Input is hexadecimal, so "0A" stores 10. Invalid text throws from Convert and
                // nothing is written.
                commandCompleteForHeadlessSetLeAdvertisingData.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++num)
            {
                commandCompleteForHeadlessSetLeAdvertisingData.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
