/*
 * Lists the fields of a CommandCompleteForReadClock packet in display form and applies edited hex
 * values back to them by position. The constructor and UpdateFieldInfoFromPacket produce six
 * entries in a fixed order, and UpdatePacketFromFieldInfo relies on that same order to pick a
 * field.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadClockInfo : PacketInfoBase
    {
        public CommandCompleteForReadClockInfo(CommandCompleteForReadClock packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Command Complete For Read Clock";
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
            CommandCompleteForReadClock p = (CommandCompleteForReadClock)packet;

            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets", "", 8, FormatValue(p.UserFields.NumHciCommandPackets, 8, false), "", "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode", CommandOpcodeInfo.CommandOpcodeToDescription(), 16, FormatValue(p.UserFields.CommandOpcode, 16, false), CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(p.UserFields.CommandOpcode)), "", "", false, true));
            // Status is decoded to error-code text through ErrorCodeInfo, while the entry still
            // carries the raw hex from FormatValue.
            fieldInfoList.Add(new PacketFieldInfo("Status", ErrorCodeInfo.ErrorCodeToDescription(), 8, FormatValue(p.UserFields.Status, 8, false), ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(p.UserFields.Status)), "", "", true, false));
            fieldInfoList.Add(new PacketFieldInfo("Connection Handle", "", 16, FormatValue(p.UserFields.ConnectionHandle, 16, false), "", "", "", true, true));
            fieldInfoList.Add(new PacketFieldInfo("Clock", "", 32, FormatValue(p.UserFields.Clock, 32, false), "", "", "", true, true));
            // Accuracy is the only entry in this class that passes hex strings, 0000 and FFFE,
            // after its empty decoded text.
            fieldInfoList.Add(new PacketFieldInfo("Accuracy", "", 16, FormatValue(p.UserFields.Accuracy, 16, false), "", "0000", "FFFE", true, true));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadClock p = (CommandCompleteForReadClock)packet;

            int i = -1;

            // The text is parsed as hexadecimal, with an optional 0x prefix, so "1A" stores 26.
            // Non-hex text throws FormatException, and a value above 32 bits throws
            // OverflowException. An index of 6 or more matches no branch and leaves the packet
            // unchanged.
            if (index == ++i) { p.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { throw new Exception("Tried to set non-settable field CommandOpcode"); }
            else if (index == ++i) { p.UserFields.Status = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Clock = Convert.ToUInt32(value, 16); }
            else if (index == ++i) { p.UserFields.Accuracy = Convert.ToUInt32(value, 16); }
        }
    }
}
