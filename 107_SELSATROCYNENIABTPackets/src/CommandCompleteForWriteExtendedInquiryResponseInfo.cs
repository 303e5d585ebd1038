/*
 * Turns a command-complete packet for writing the extended inquiry response into three editable
 * field descriptions: count, opcode and status. Edited hex text goes back through
 * UpdatePacketFromFieldInfo, which locates the field by the same position the list was built in.
 * The constructor fills the list, and later refreshes rebuild it from scratch.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteExtendedInquiryResponseInfo : PacketInfoBase
    {
        public CommandCompleteForWriteExtendedInquiryResponseInfo(CommandCompleteForWriteExtendedInquiryResponse packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Write Extended Inquiry Response"; }
        }

        public override string DisplayGroup
        {
            get { return "Host Control and Baseband"; }
        }

        /// <summary>
        /// Rebuilds the list in the fixed order count, opcode, status; the write-back method
        /// depends on that order.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForWriteExtendedInquiryResponse packet = (CommandCompleteForWriteExtendedInquiryResponse)this.packet;
            // Without this Clear, a second call would double the entries and misalign the indexes.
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

            // The opcode shows its raw 16-bit value plus a looked-up name. Its flags differ from
            // the other two entries, and edits to it are refused below.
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
            CommandCompleteForWriteExtendedInquiryResponse packet = (CommandCompleteForWriteExtendedInquiryResponse)base.packet;
            // The first ++inc yields 0, then 1, then 2, matching the three entries. An index of 3
            // or more reaches no branch and is ignored.
            int inc = -1;

            if (index == ++inc)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++inc)
            {
                // Index 1 is the opcode; writing it throws.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++inc)
            {
                // The text is parsed as hexadecimal, so "0C" stores 12. Non-hex text throws
                // FormatException.
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
