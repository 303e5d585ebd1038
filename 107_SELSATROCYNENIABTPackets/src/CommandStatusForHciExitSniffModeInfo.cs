/*
 * Shows a Command Status packet for Exit Sniff Mode as three display fields and writes hex edits
 * back. Here Status comes first, then Num HCI Command Packets, then Command OpCode, which differs
 * from the command-complete classes. UpdatePacketFromFieldInfo follows the same order, so index 0
 * is Status. The Status row picks its decoder from the value, so the same field can show different
 * description text.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForHciExitSniffModeInfo : PacketInfoBase
    {
        #region Constructor

        public CommandStatusForHciExitSniffModeInfo(CommandStatusForHciExitSniffMode packet)
            :
            base(packet)
        {
            // Fills the list so the object can be displayed immediately.
            UpdateFieldInfoFromPacket();
        }

        #endregion

        #region PacketInfoBase Overrides

        /// <summary>
        /// Name of this kind of packet.  This should be the same as the HciLogConverter name for this packet type.
        /// </summary>
        public override string
            Name
        {
            get { return "Command Status For Hci Exit Sniff Mode"; }
        }

        /// <summary>
        /// Display group name provides a packet classification for grouping packets of similar types in display trees.
        /// </summary>
        public override string
            DisplayGroup
        {
            get { return "Link Policy"; }
        }

        /// <summary>
        /// Rebuild the field information collection based on the current packet contents.
        /// </summary>
        public override void
            UpdateFieldInfoFromPacket()
        {
            // Throws InvalidCastException if the held packet is not a
            // CommandStatusForHciExitSniffMode.
            CommandStatusForHciExitSniffMode commandStatusForHciExitSniffModePacket = (CommandStatusForHciExitSniffMode)this.packet;

            // Prevents duplicate rows when the rebuild runs more than once.
            this.fieldInfoList.Clear();

            // Zero is decoded with CommandStatusInfo, not ErrorCodeInfo. For example, Status 0
            // takes this branch, 0x0C takes the next one, and 0x100 takes the final one.
            if (commandStatusForHciExitSniffModePacket.UserFields.Status == 0u)
            {
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    FormatValue(commandStatusForHciExitSniffModePacket.UserFields.Status, 8),
                    CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForHciExitSniffModePacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }
            else if ((commandStatusForHciExitSniffModePacket.UserFields.Status >= 1u) &&
                     (commandStatusForHciExitSniffModePacket.UserFields.Status <= 255u))
            {
                // Values 1 through 255 are decoded as error codes, using ErrorCodeInfo's
                // description and name.
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(commandStatusForHciExitSniffModePacket.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForHciExitSniffModePacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }
            else
            {
                // Values above 255 get no description or decoded text and show only the formatted
                // raw value. This branch is reachable because the write method stores any 32-bit
                // number.
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    FormatValue(commandStatusForHciExitSniffModePacket.UserFields.Status, 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(commandStatusForHciExitSniffModePacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // Index 2 in this list is the opcode, which the write method refuses to change.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(commandStatusForHciExitSniffModePacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForHciExitSniffModePacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.None));
        }

        /// <summary>
        /// Update the packet from its field information collection.
        /// </summary>
        /// <param name="index">The field index in the packet.</param>
        /// <param name="value">The new value for the field.</param>
        public override void
            UpdatePacketFromFieldInfo(int index, string value)
        {
            CommandStatusForHciExitSniffMode commandStatusForHciExitSniffModePacket = (CommandStatusForHciExitSniffMode)this.packet;

            // Pre-incrementing from -1 tests 0, 1 and 2 in turn, and any other index changes
            // nothing. This order must stay aligned with the Add calls above.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Parsed as hex, so "12" stores 18; a FormatException or OverflowException leaves
                // the old value in place. A new Status can move the row to a different branch on
                // the next rebuild.
                commandStatusForHciExitSniffModePacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                commandStatusForHciExitSniffModePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Always throws, because the opcode is read-only.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }

        #endregion
    }
}
