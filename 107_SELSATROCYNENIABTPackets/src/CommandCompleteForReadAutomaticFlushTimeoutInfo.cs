/*
 * Turns a command-complete packet for reading the automatic flush timeout into five editable field
 * descriptions, and parses edited hex text back into its user fields. The constructor fills the
 * list right away. UpdateFieldInfoFromPacket rebuilds it in a fixed order: count, opcode, status,
 * handle, timeout. UpdatePacketFromFieldInfo walks the same order with a running counter, so a
 * field added to one method must be added at the same position in the other.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadAutomaticFlushTimeoutInfo : PacketInfoBase
    {
        public CommandCompleteForReadAutomaticFlushTimeoutInfo(CommandCompleteForReadAutomaticFlushTimeout packet)
            : base(packet)
        {
            // Filling the list here means a new instance already describes the packet's current
            // values.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Read Automatic Flush Timeout"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast throws InvalidCastException if the stored packet is not this
            // command-complete type.
            CommandCompleteForReadAutomaticFlushTimeout packet = (CommandCompleteForReadAutomaticFlushTimeout)this.packet;
            // Without this Clear, each refresh would append five more entries and shift every
            // index the write-back method relies on.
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

            // The opcode is displayed both as a raw 16-bit value and as a name, converted first to
            // an opcode value and then to text. Its flags differ from the neighbouring entries,
            // and writing to this position throws.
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

            // The "0000" and "0EFF" bounds mirror the range in the description.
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

            // Following the description's formula, a value of 0x0010 (16) means 16 × 0.625 = 10
            // ms, and 0x0000 means no automatic flush. Unlike the handle, no bound strings are
            // passed, so the 0x0001-0x07FF range appears only in the description text.
            fieldInfoList.Add(new PacketFieldInfo("Flush_Timeout",
                "0x0000: Timeout = ∞; No Automatic Flush. Flush Timeout = N * 0.625 msec, Size: 11 bits, Range: 0x0001 - 0x07FF",
                16,
                FormatValue(packet.UserFields.FlushTimeout, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Hexadecimal));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForReadAutomaticFlushTimeout packet = (CommandCompleteForReadAutomaticFlushTimeout)base.packet;
            // Each ++inc moves to the next list position, from 0 (count) up to 4 (timeout). Any
            // other index falls through every branch and leaves the packet unchanged.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // Index 1 is the opcode entry, which this method treats as read-only by throwing.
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
            else if (index == ++inc)
            {
                // Parsed as hex, so "07FF" stores 2047. Non-hex text throws FormatException.
                packet.UserFields.FlushTimeout = Convert.ToUInt32(value, 16);
            }
        }
    }
}
