/*
 * Turns a CommandCompleteForReadFailedContactCounter packet into five display entries and sets
 * packet fields from edited hex strings. The entries are listed in packet order: command count,
 * opcode, status, handle and counter. An entry's position in that list is the index
 * UpdatePacketFromFieldInfo expects, so any field added or moved must change both methods
 * together.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadFailedContactCounterInfo : PacketInfoBase
    {
        public CommandCompleteForReadFailedContactCounterInfo(CommandCompleteForReadFailedContactCounter packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Failed Contact Counter";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Status Parameters";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForReadFailedContactCounter p = (CommandCompleteForReadFailedContactCounter)packet;

            // The list is emptied before refilling, so calling this again after the packet changes
            // replaces the entries instead of doubling them.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            // The handle's entry passes empty strings after its decoded text, unlike the
            // request-side classes, which pass 0000 and 0EFF.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the Connection for which the Failed Contact Counter has been read. The Handle is a Connection_Handle for a BR/EDR Controller and a Logical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "", "", true, true));
            // Failed_Contact_Counter is shown as a plain 16-bit hex value with no decoded text.
            fieldInfoList.Add(new PacketFieldInfo("Failed_Contact_Counter", "Number of consecutive failed contacts for a connection corresponding to the Handle", 16, FormatValue(p.UserFields.FailedContactCounter, 16, false), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadFailedContactCounter p = (CommandCompleteForReadFailedContactCounter)packet;

            // Index 3 reaches Handle and index 4 reaches FailedContactCounter. Index 1 always
            // throws, because the opcode cannot be set.
            int i = -1;

            // The parsed value is not checked against the field's width here: "1FF" for the 8-bit
            // command count stores 511.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.FailedContactCounter = Convert.ToUInt32(value, 16); }
        }
    }
}
