/*
 * Exposes a command-complete packet for writing the page scan type as three editable field
 * descriptions: count, opcode and status. Edited hex text goes back into the packet by position.
 * UpdateFieldInfoFromPacket fixes the order of the entries. UpdatePacketFromFieldInfo counts
 * through that same order, so the two must change together.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWritePageScanTypeInfo : PacketInfoBase
    {
        public CommandCompleteForWritePageScanTypeInfo(CommandCompleteForWritePageScanType packet)
            : base(packet)
        {
            // Filling the list here means the descriptions match the packet from the moment the
            // object is created.
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Page Scan Type"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWritePageScanType packet = (CommandCompleteForWritePageScanType)this.packet;
            // Clearing first means a refresh replaces the three entries rather than adding three
            // more.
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

            // The name next to the raw opcode comes from converting the number to an opcode value
            // and then to text. Its flags differ from the other entries, and the write-back method
            // refuses index 1.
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
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandCompleteForWritePageScanType packet = (CommandCompleteForWritePageScanType)base.packet;
            // Positions run 0 count, 1 opcode, 2 status as each ++inc advances. Any other index
            // changes nothing.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // The opcode entry is read-only here: an edit throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++inc)
            {
                // Parsed as hex, so "12" stores 18. Non-hex text throws FormatException.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
