/*
 * Presents the command complete reply to enable notch control as count, opcode and status rows,
 * and writes edited rows back. The constructor fills the rows at once. UpdatePacketFromFieldInfo
 * reads a row index in the order those rows are added, so reordering the adds means reordering the
 * tests too.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForEnableNotchControlInfo : PacketInfoBase
    {
        public CommandCompleteForEnableNotchControlInfo(CommandCompleteForEnableNotchControl packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get{ return "Command Complete For Enable Notch Control"; }
        }

        public override string DisplayGroup
        {
            get{ return "Receiver Control"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForEnableNotchControl packetTyped = (CommandCompleteForEnableNotchControl)packet;

            // Clearing before adding lets this method run again after the packet changes without
            // doubling the rows.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(packetTyped.UserFields.NumHciCommandPackets, 8), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(packetTyped.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(packetTyped.UserFields.CommandOpcode)), "", "", false, true));
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(packetTyped.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(packetTyped.UserFields.Status)), "", "", true, false));
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForEnableNotchControl packetTyped = (CommandCompleteForEnableNotchControl)packet;
            int itemIndex = -1;

            if (index == ++itemIndex) { packetTyped.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); return;}
            // The opcode row is read only here: index 1 throws a plain Exception instead of
            // assigning, and the packet is left unchanged.
            if (index == ++itemIndex) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            // This line is reached only for index 2, because indices 0 and 1 leave the method
            // earlier.
            if (index == ++itemIndex) { packetTyped.UserFields.Status = Convert.ToUInt32(value, 16); }
        }
    }
}
