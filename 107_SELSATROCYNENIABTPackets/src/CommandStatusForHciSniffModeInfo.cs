/*
 * Shows a Command Status packet for Sniff Mode as three display fields (Status, Num HCI Command
 * Packets and Command OpCode) and writes hex edits back in that same index order.
 * UpdateFieldInfoFromPacket chooses how to decode Status from its value. UpdatePacketFromFieldInfo
 * stores raw numbers and leaves the list to be rebuilt by a later call.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandStatusForHciSniffModeInfo : PacketInfoBase
    {
        #region Constructor

        public CommandStatusForHciSniffModeInfo(CommandStatusForHciSniffMode packet)
            :
            base(packet)
        {
            // The list is built at construction time.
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
            get { return "Command Status For Hci Sniff Mode"; }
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
            // The cast fails with InvalidCastException if the packet is not a
            // CommandStatusForHciSniffMode.
            CommandStatusForHciSniffMode commandStatusForHciSniffModePacket = (CommandStatusForHciSniffMode)this.packet;

            // Each rebuild starts empty, so entries never accumulate.
            this.fieldInfoList.Clear();

            // Three ranges select how Status is decoded: 0 uses CommandStatusInfo, 1 to 255 use
            // ErrorCodeInfo, and larger values get no decoding. For example, 0x00 reads through
            // CommandStatusInfo and 0x0C reads through ErrorCodeInfo.
            if (commandStatusForHciSniffModePacket.UserFields.Status == 0u)
            {
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    CommandStatusInfo.CommandStatusToDescription(),
                    8,
                    FormatValue(commandStatusForHciSniffModePacket.UserFields.Status, 8),
                    CommandStatusInfo.CommandStatusToString(CommandStatusInfo.ValueToCommandStatus(commandStatusForHciSniffModePacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }
            else if ((commandStatusForHciSniffModePacket.UserFields.Status >= 1u) &&
                     (commandStatusForHciSniffModePacket.UserFields.Status <= 255u))
            {
                // Each branch adds exactly one Status row, so Status stays at index 0 whichever
                // decoder applies.
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    ErrorCodeInfo.ErrorCodeToDescription(),
                    8,
                    FormatValue(commandStatusForHciSniffModePacket.UserFields.Status, 8),
                    ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandStatusForHciSniffModePacket.UserFields.Status)),
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }
            else
            {
                // Reached only for Status above 255, which is wider than the 8-bit width passed
                // here. The row keeps the raw value with an empty description and no decoded text.
                this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                    "Status",
                    "",
                    8,
                    FormatValue(commandStatusForHciSniffModePacket.UserFields.Status, 8),
                    "",
                    "",
                    "",
                    true,
                    false,
                    false,
                    DataEntryMode.None));
            }

            // Num HCI Command Packets sits at index 1 in this class.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(commandStatusForHciSniffModePacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // The opcode row comes last, at index 2, which the write method rejects.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(commandStatusForHciSniffModePacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandStatusForHciSniffModePacket.UserFields.CommandOpcode)),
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
            CommandStatusForHciSniffMode commandStatusForHciSniffModePacket = (CommandStatusForHciSniffMode)this.packet;

            // Starting at -1 and pre-incrementing tests indexes 0, 1 and 2; anything else returns
            // with the packet unchanged.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Hex text such as "0C" stores 12; on FormatException or OverflowException nothing
                // is assigned. The stored value decides the Status branch the next time the list
                // is rebuilt.
                commandStatusForHciSniffModePacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                commandStatusForHciSniffModePacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Refuses opcode edits by throwing.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
        }

        #endregion
    }
}
