/*
 * Shows a CommandCompleteForA2dpSinkStop packet's four fields as PacketFieldInfo entries and
 * writes hex text back into Num HCI Command Packets and Status. The constructor builds the list
 * once. UpdateFieldInfoFromPacket can rebuild it later. UpdatePacketFromFieldInfo locates a field
 * by its position in that list, so the Add order and the branch order must stay the same.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForA2dpSinkStopInfo : PacketInfoBase
    {
        public CommandCompleteForA2dpSinkStopInfo (CommandCompleteForA2dpSinkStop packet) : base ((PacketBase)packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For A2dp Sink Stop"; }
        }

        public override string DisplayGroup
        {
            get { return "Vendor Specific"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForA2dpSinkStop realPacket = (CommandCompleteForA2dpSinkStop)packet;
            // Emptying the list first makes the rebuild repeatable; positions run 0 for Num HCI
            // Command Packets to 3 for Sub OpCode.
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(realPacket.UserFields.NumHciCommandPackets, 8)));
            // The opcode's name and description come from CommandOpcodeInfo; the false argument
            // here pairs with the exception raised for index 1.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(realPacket.UserFields.CommandOpcode, 16), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(realPacket.UserFields.CommandOpcode)), "", "", false, true));
            // ErrorCodeInfo supplies the status name, while the raw value remains writable at
            // index 2.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(realPacket.UserFields.Status, 8), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(realPacket.UserFields.Status))));
            // The sub opcode is mapped through ValueToSubOpcode and SubOpcodeToString; its false
            // argument pairs with the throw for index 3.
            fieldInfoList.Add(new PacketFieldInfo("Sub OpCode", CommandCompleteForA2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToDescription(), 8, FormatValue(realPacket.UserFields.SubOpcode, 8), CommandCompleteForA2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.SubOpcodeToString(CommandCompleteForA2dpSinkStop.UserFieldsWrapper.SubOpcodeInfo.ValueToSubOpcode(realPacket.UserFields.SubOpcode)), "", "", false));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForA2dpSinkStop realPacket = (CommandCompleteForA2dpSinkStop)packet;
            // Pre-incrementing from -1 lets each branch compare with the next position, 0 first;
            // any index past 3 leaves the packet untouched.
            int i = -1;
            if (index == ++i)
            {
                realPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++i)
            {
                // The value is parsed as hex, so "0C" stores 12; over eight hex digits raises
                // OverflowException.
                realPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                throw new Exception("Tried to set non-settable field SubOpcode");
            }
        }
    }
}
