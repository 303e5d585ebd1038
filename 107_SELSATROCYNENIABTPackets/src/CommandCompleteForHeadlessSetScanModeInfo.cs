/*
 * Presents the command-complete reply for setting the headless scan mode as four display fields
 * and writes permitted edits back. The constructor fills the list, UpdateFieldInfoFromPacket
 * replaces it from the packet's UserFields, and UpdatePacketFromFieldInfo uses the list position
 * to pick which field to change. Because of that positional link, the order of the Add calls and
 * the order of the index checks must stay the same. Only Num HCI Command Packets and Status can be
 * set; the opcode fields throw.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessSetScanModeInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessSetScanModeInfo(CommandCompleteForHeadlessSetScanMode packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Headless Set Scan Mode";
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
            CommandCompleteForHeadlessSetScanMode commandCompleteForHeadlessSetScanMode = (CommandCompleteForHeadlessSetScanMode)packet;
            // Clearing keeps the list at four entries, so position 2 always means Status when an
            // edit arrives.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(commandCompleteForHeadlessSetScanMode.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false, false, DataEntryMode.NONE));
            // The number is shown beside the opcode name from CommandOpcodeInfo. The status that
            // follows is named by ErrorCodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(commandCompleteForHeadlessSetScanMode.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForHeadlessSetScanMode.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(commandCompleteForHeadlessSetScanMode.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForHeadlessSetScanMode.UserFields.Status)), "", "", true, false, false, DataEntryMode.NONE));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_HEADLESS_SET_SCAN_MODE", 8, FormatValue(commandCompleteForHeadlessSetScanMode.UserFields.SubOpcode, 8, false), "", "", "", false, false, false, DataEntryMode.NONE));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessSetScanMode commandCompleteForHeadlessSetScanMode = (CommandCompleteForHeadlessSetScanMode)packet;
            // num starts below zero so the first ++num yields 0. The checks then cover positions 0
            // to 3, and any other index is ignored.
            int num = -1;
            if (index == ++num)
            {
                // Base-16 parsing means "10" stores 16, not ten. A value that is not hex throws
                // before assignment.
                commandCompleteForHeadlessSetScanMode.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            if (index == ++num)
            {
                commandCompleteForHeadlessSetScanMode.UserFields.Status = Convert.ToUInt32(value, 16);
                return;
            }
            if (index == ++num)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
