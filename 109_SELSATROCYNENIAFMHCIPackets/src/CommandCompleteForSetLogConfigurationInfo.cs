/*
 * Exposes the three header fields of a Set Log Configuration command-complete packet for display
 * and editing. UpdateFieldInfoFromPacket lists command-packet count, opcode and status at
 * positions 0, 1 and 2. UpdatePacketFromFieldInfo writes an edited position back to the same
 * member, except the opcode, which throws.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class CommandCompleteForSetLogConfigurationInfo :
        PacketInfoBase
    {
        public CommandCompleteForSetLogConfigurationInfo(CommandCompleteForSetLogConfiguration packet) : base(packet)
        {
            // Populates the list as part of construction, so callers do not need to refresh before
            // the first display.
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Command Complete For Set Log Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            CommandCompleteForSetLogConfiguration packet =
                (CommandCompleteForSetLogConfiguration)this.packet;

            // Resetting the list keeps it at exactly three entries no matter how often the packet
            // is re-read.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new PacketFieldInfo("Num HCI Command Packets",
                "",
                8,
                this.FormatValue(
                    packet.UserFields.NumHciCommandPackets, 8, false),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.ByteString));

            // The opcode is shown as a 16-bit hex value plus the name that CommandOpcodeInfo finds
            // for it.
            this.fieldInfoList.Add(new PacketFieldInfo("Command OpCode",
                 CommandOpcodeInfo.CommandOpcodeToDescription(),
                 16,
                 this.FormatValue(
                     packet.UserFields.CommandOpcode, 16, false),
                 CommandOpcodeInfo.CommandOpcodeToString(
                     CommandOpcodeInfo.ValueToCommandOpcode(
                             packet.UserFields.CommandOpcode)),
                 "",
                 "",
                 false,
                 true,
                 false,
                 DataEntryMode.ByteString));

            this.fieldInfoList.Add(new PacketFieldInfo("Status",
                 ErrorCodeInfo.ErrorCodeToDescription(),
                 8,
                 this.FormatValue(
                     packet.UserFields.Status, 8, false),
                 ErrorCodeInfo.ErrorCodeToString(
                     ErrorCodeInfo.ValueToErrorCode(
                             packet.UserFields.Status)),
                 "",
                 "",
                 true,
                 false,
                 false,
                 DataEntryMode.ByteString));

        }

        /// <summary>
        /// The pre-incremented fieldIndex yields 0, 1 and 2 in list order. Index 2 therefore sets
        /// Status from hex text, so "0C" stores 12. Any other index falls through every test and is
        /// silently ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
            CommandCompleteForSetLogConfiguration packet =
                (CommandCompleteForSetLogConfiguration)this.packet;

            int fieldIndex = -1;

            if (index == ++fieldIndex)
            {
                packet.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Position 1 is read-only, so editing it ends in an exception.
                throw new Exception(
                    "Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                packet.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }
    }
}
