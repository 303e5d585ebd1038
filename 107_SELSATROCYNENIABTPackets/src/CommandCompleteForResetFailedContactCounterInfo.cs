/*
 * Shows a CommandCompleteForResetFailedContactCounter packet as four ordered PacketFieldInfo
 * entries, and writes edited hex strings back into the packet. UpdateFieldInfoFromPacket runs from
 * the constructor and on any refresh. UpdatePacketFromFieldInfo takes the same positions, 0 to 3,
 * to choose the field to set.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForResetFailedContactCounterInfo : PacketInfoBase
    {
        public CommandCompleteForResetFailedContactCounterInfo(CommandCompleteForResetFailedContactCounter packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Reset Failed Contact Counter";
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
            // The cast holds because the constructor only accepts this packet type and passes it
            // to the base.
            CommandCompleteForResetFailedContactCounter p = (CommandCompleteForResetFailedContactCounter)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            // The opcode entry is listed for display only; the setter rejects index 1 with an
            // exception.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            // Handle is the last entry, so it sits at index 3.
            fieldInfoList.Add(new PacketFieldInfo("Handle", "The Handle for the Connection for which the Failed Contact Counter has been reset. The Handle is a Connection_Handle for a BR/EDR Controller and a Logical_Link_Handle for an AMP Controller. Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)", 16, FormatValue(p.UserFields.Handle, 16, false), "", "", "", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForResetFailedContactCounter p = (CommandCompleteForResetFailedContactCounter)packet;

            // With four entries, index 3 is the highest that changes anything. Index 4 or above
            // falls through every test without effect.
            int i = -1;

            // Hex input such as "0EFF" stores 3839. Bad text throws before the field changes.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Handle = Convert.ToUInt32(value, 16); }
        }
    }
}
