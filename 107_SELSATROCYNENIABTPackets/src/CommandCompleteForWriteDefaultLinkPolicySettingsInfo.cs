/*
 * Shows a Write Default Link Policy Settings command-complete packet as three display fields (Num
 * HCI Command Packets, Command OpCode and Status) and writes hex edits back into it.
 * UpdateFieldInfoFromPacket builds the list in that order and UpdatePacketFromFieldInfo reads
 * indexes 0 to 2 in the same order, so the two must change together.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteDefaultLinkPolicySettingsInfo : PacketInfoBase
    {
        #region Constructor

        public CommandCompleteForWriteDefaultLinkPolicySettingsInfo(CommandCompleteForWriteDefaultLinkPolicySettings packet)
            :
            base(packet)
        {
            // Populates the field list during construction, before any caller reads it.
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
            get { return "Command Complete For Write Default Link Policy Settings"; }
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
            // Throws InvalidCastException if the packet held is not the type the constructor
            // accepts.
            CommandCompleteForWriteDefaultLinkPolicySettings commandCompleteForWriteDefaultLinkPolicySettingsPacket = (CommandCompleteForWriteDefaultLinkPolicySettings)this.packet;

            // Without the clear, each refresh would append another three entries after the old
            // ones.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // Unlike the other two entries, this one passes false in its eighth argument, and its
            // index is the one the write method rejects.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.None));

            // Status goes through ValueToErrorCode and ErrorCodeToString for every value,
            // including zero.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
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
            CommandCompleteForWriteDefaultLinkPolicySettings commandCompleteForWriteDefaultLinkPolicySettingsPacket = (CommandCompleteForWriteDefaultLinkPolicySettings)this.packet;

            // The pre-increment makes the three tests match 0, 1 and 2 in turn. An index of 3 or
            // more, or a negative one, matches nothing and returns without error.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Parsed as base 16, so "05" stores 5. Malformed text throws FormatException
                // before any assignment, so the field keeps its previous value.
                commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Editing the opcode is refused with a plain Exception rather than ignored.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                commandCompleteForWriteDefaultLinkPolicySettingsPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
