/*
 * Turns a Read Link Policy Settings command-complete packet into an ordered list of five display
 * fields and writes edited hex text back into it. The constructor fills the list,
 * UpdateFieldInfoFromPacket rebuilds it from the packet's UserFields, and
 * UpdatePacketFromFieldInfo maps a list index back to a field. Both methods rely on one order: Num
 * HCI Command Packets, Command OpCode, Status, Connection Handle, Link Policy Settings.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class CommandCompleteForReadLinkPolicySettingsInfo : PacketInfoBase
    {
        #region Constructor

        public CommandCompleteForReadLinkPolicySettingsInfo(CommandCompleteForReadLinkPolicySettings packet)
            :
            base(packet)
        {
            // Fills the list at construction, so a new instance can be shown without a separate
            // refresh.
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
            get { return "Command Complete For Read Link Policy Settings"; }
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
            // The cast throws InvalidCastException if the stored packet is another type; the
            // constructor accepts only this packet type.
            CommandCompleteForReadLinkPolicySettings commandCompleteForReadLinkPolicySettingsPacket = (CommandCompleteForReadLinkPolicySettings)this.packet;

            // Clearing first lets repeated calls produce the same five entries rather than
            // appending five more.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Num HCI Command Packets",
                "",
                8,
                FormatValue(commandCompleteForReadLinkPolicySettingsPacket.UserFields.NumHciCommandPackets, 8),
                "",
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // The opcode is decoded in two steps, from number to opcode type and then from type to
            // name. Its index, 1, is the one UpdatePacketFromFieldInfo refuses to write.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Command OpCode",
                CommandOpcodeInfo.CommandOpcodeToDescription(),
                16,
                FormatValue(commandCompleteForReadLinkPolicySettingsPacket.UserFields.CommandOpcode, 16),
                CommandOpcodeInfo.CommandOpcodeToString(CommandOpcodeInfo.ValueToCommandOpcode(commandCompleteForReadLinkPolicySettingsPacket.UserFields.CommandOpcode)),
                "",
                "",
                false,
                true,
                false,
                DataEntryMode.None));

            // Status is always decoded as an error code here, with no separate branch for zero as
            // in the Command Status classes.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(commandCompleteForReadLinkPolicySettingsPacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(commandCompleteForReadLinkPolicySettingsPacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "",
                16,
                FormatValue(commandCompleteForReadLinkPolicySettingsPacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Link Policy Settings",
                LinkPolicySettingsInfo.LinkPolicySettingsToDescription(),
                16,
                FormatValue(commandCompleteForReadLinkPolicySettingsPacket.UserFields.LinkPolicySettings, 16),
                LinkPolicySettingsInfo.LinkPolicySettingsToString(LinkPolicySettingsInfo.ValueToLinkPolicySettings(commandCompleteForReadLinkPolicySettingsPacket.UserFields.LinkPolicySettings)),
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
            CommandCompleteForReadLinkPolicySettings commandCompleteForReadLinkPolicySettingsPacket = (CommandCompleteForReadLinkPolicySettings)this.packet;

            // Starting at -1 and pre-incrementing before each test checks indexes 0 to 4 in the
            // order of the Add calls above, so adding or moving a field means changing both lists
            // together. Any other index falls through and changes nothing.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Text is parsed as hexadecimal, so "1F" stores 31. Non-hex text throws
                // FormatException and anything above FFFFFFFF throws OverflowException, leaving
                // the field as it was. The field list is not rebuilt here, so it shows the old
                // value until UpdateFieldInfoFromPacket runs again.
                commandCompleteForReadLinkPolicySettingsPacket.UserFields.NumHciCommandPackets = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // Index 1 always throws, so the opcode keeps the packet's own value.
                throw new Exception("Tried to set non-settable field CommandOpcode");
            }
            else if (index == ++fieldIndex)
            {
                commandCompleteForReadLinkPolicySettingsPacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                commandCompleteForReadLinkPolicySettingsPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                commandCompleteForReadLinkPolicySettingsPacket.UserFields.LinkPolicySettings = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
