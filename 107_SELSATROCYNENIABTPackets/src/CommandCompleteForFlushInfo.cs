/*
 * Turns a command-complete packet for a flush command into a list of four editable field
 * descriptions, and writes edited hex text back into the packet's user fields. The constructor
 * builds the list at once. UpdateFieldInfoFromPacket rebuilds it from the packet.
 * UpdatePacketFromFieldInfo takes a position in that list plus the new text. Both methods share
 * the same positions, so the order of the Add calls and the order of the index checks must stay in
 * step.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForFlushInfo : PacketInfoBase
    {
        public CommandCompleteForFlushInfo(CommandCompleteForFlush packet)
            : base(packet)
        {
            // Building the list here means the field descriptions match the packet as soon as the
            // object exists.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Flush"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast expects the stored packet to be the one passed to the constructor; any
            // other type would throw InvalidCastException.
            CommandCompleteForFlush packet = (CommandCompleteForFlush)this.packet;
            // Clearing first makes repeated calls rebuild the list rather than append a second set
            // of four entries.
            fieldInfoList.Clear();

            fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                FormatValue(packet.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));

            // The raw opcode is shown next to a name, which is found by mapping the number to an
            // opcode value and that value to a string. Its boolean flags differ from the other
            // entries, and the write-back method refuses this position.
            fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(packet.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(
                    CommandOpcodeInfo.ValueToCommandOpcode(packet.UserFields.CommandOpcode)
                ),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.Hexadecimal));

            fieldInfoList.Add(new PacketFieldInfo("Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(packet.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(
                    ErrorCodeInfo.ValueToErrorCode(packet.UserFields.Status)
                ),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Hexadecimal));

            // The "0000" and "0EFF" strings repeat the range given in the description text.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                "Connection_Handle to be used to identify which connection the flush command was issued on. Range: 0x0000-0x0EFF. Reserved for future use (0x0F00 - 0x0FFF)",
                16,
                FormatValue(packet.UserFields.ConnectionHandle, 16),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForFlush packet = (CommandCompleteForFlush)base.packet;
            // Starting at -1 makes the first ++inc yield 0, so the branches test positions 0
            // count, 1 opcode, 2 status, 3 handle in list order. An index past the last entry
            // matches no branch and changes nothing.
            int inc = -1;

            if (index == ++inc)
            {
                // Base 16 parses the text as hexadecimal, so "0A" stores 10. Text with non-hex
                // characters throws FormatException.
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // Position 1 is the opcode entry; an edit there throws instead of changing the
                // packet.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++inc)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                packet.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
    }
}
