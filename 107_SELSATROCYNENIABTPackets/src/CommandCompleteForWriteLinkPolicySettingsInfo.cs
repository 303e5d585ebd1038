/*
 * Shows a Write Link Policy Settings command-complete packet as four display fields and writes hex
 * edits back. UpdateFieldInfoFromPacket builds Num HCI Command Packets, Command OpCode, Status and
 * Connection Handle in that order, and UpdatePacketFromFieldInfo reads indexes 0 to 3 in the same
 * order. That shared order is what ties an edited row to the right packet field.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForWriteLinkPolicySettingsInfo : PacketInfoBase
    {
        #region Constructor

        public CommandCompleteForWriteLinkPolicySettingsInfo(CommandCompleteForWriteLinkPolicySettings packet)
            :
            base(packet)
        {
            // The list is filled here so it is ready as soon as the object exists.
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
            get { return "Command Complete For Write Link Policy Settings"; }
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
            // Relies on this.packet holding the type the constructor accepted; otherwise the cast
            // throws InvalidCastException.
            CommandCompleteForWriteLinkPolicySettings commandCompleteForWriteLinkPolicySettingsPacket = (CommandCompleteForWriteLinkPolicySettings)this.packet;

            // Clearing makes the rebuild repeatable: calling it twice still leaves four entries.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // The opcode text comes from converting the number to the opcode type and naming that
            // type. Index 1 is read-only in the write method.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.None));

            // Every Status value is decoded as an error code in this class.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // Connection Handle carries no description or decoded text, so only its formatted
            // 16-bit value is shown.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "",
                16,
                FormatValue(commandCompleteForWriteLinkPolicySettingsPacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "",
                true,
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
            CommandCompleteForWriteLinkPolicySettings commandCompleteForWriteLinkPolicySettingsPacket = (CommandCompleteForWriteLinkPolicySettings)this.packet;

            // Starting at -1 with ++ before each comparison maps the branches to 0, 1, 2 and 3.
            // Indexes outside that range match no branch and leave the packet unchanged.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Hex parsing means "0A" stores 10. Invalid digits throw FormatException and
                // values above FFFFFFFF throw OverflowException, with no assignment made.
                commandCompleteForWriteLinkPolicySettingsPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Always throws for index 1, so the opcode cannot be changed through this method.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                commandCompleteForWriteLinkPolicySettingsPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The field list is not refreshed after the write, so its text keeps the old value
                // until UpdateFieldInfoFromPacket is called.
                commandCompleteForWriteLinkPolicySettingsPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
