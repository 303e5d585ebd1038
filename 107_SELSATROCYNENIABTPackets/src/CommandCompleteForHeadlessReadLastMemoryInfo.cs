/*
 * Presents a read-last-memory command-complete packet as four positional fields and applies edits
 * back to it. The field list is built in the constructor and again on each call to
 * UpdateFieldInfoFromPacket. UpdatePacketFromFieldInfo relies on the same order to choose which
 * member a hex string goes into. The command-packet count and the status are writable, while the
 * opcode and sub-opcode raise an exception when edited.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForHeadlessReadLastMemoryInfo : PacketInfoBase
    {
        public CommandCompleteForHeadlessReadLastMemoryInfo(CommandCompleteForHeadlessReadLastMemory packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Headless Read Last Memory"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForHeadlessReadLastMemory typedPacket = (CommandCompleteForHeadlessReadLastMemory)packet;

            // Rebuilding from an empty list keeps one entry per field after repeated refreshes.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(typedPacket.UserFields.NumHciCommandPackets, 8), "", "", "", true, false, false, DataEntryMode.Normal));
            // The 16-bit opcode is given both as a number and as a name looked up through
            // CommandOpcodeInfo.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(typedPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(typedPacket.UserFields.CommandOpcode)), "", "", false, true, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(typedPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(typedPacket.UserFields.Status)), "", "", true, false, false, DataEntryMode.Normal));
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", "HCI_VSC_READ_LAST_MEMORY", 8, FormatValue(typedPacket.UserFields.SubOpcode, 8), "", "", "", false, false, false, DataEntryMode.Normal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForHeadlessReadLastMemory typedPacket = (CommandCompleteForHeadlessReadLastMemory)packet;

            int fieldIndex = -1;

            // fieldIndex goes 0, 1, 2, 3 through the pre-increments, matching the order fields
            // were added. "FF" parses to 255.
            if (index == ++fieldIndex)
            {
                typedPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
                return;
            }
            // An index above 3 matches nothing and returns without touching the packet.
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
