using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class WriteLinkPolicySettingsInfo : PacketInfoBase
    {
        #region Constructor

        /// <summary>
        /// The fields are built at construction.
        /// </summary>
        public WriteLinkPolicySettingsInfo(WriteLinkPolicySettings packet)
            :
            base(packet)
        {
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
            get { return "Write Link Policy Settings"; }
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
            // The cast relies on the constructor accepting only WriteLinkPolicySettings.
            WriteLinkPolicySettings writeLinkPolicySettingsPacket = (WriteLinkPolicySettings)this.packet;

            // The list is cleared so that refreshes give exactly two entries.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.",
                16,
                FormatValue(writeLinkPolicySettingsPacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.None));

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Link Policy Settings",
                LinkPolicySettingsInfo.LinkPolicySettingsToDescription(),
                16,
                FormatValue(writeLinkPolicySettingsPacket.UserFields.LinkPolicySettings, 16),
                LinkPolicySettingsInfo.LinkPolicySettingsToString(LinkPolicySettingsInfo.ValueToLinkPolicySettings(writeLinkPolicySettingsPacket.UserFields.LinkPolicySettings)),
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
            WriteLinkPolicySettings writeLinkPolicySettingsPacket = (WriteLinkPolicySettings)this.packet;

            // Index 0 is Connection Handle and index 1 is Link Policy Settings. Other indexes are
            // ignored.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                writeLinkPolicySettingsPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The text is parsed as hex into a uint, and bad input throws before the field
                // changes.
                writeLinkPolicySettingsPacket.UserFields.LinkPolicySettings = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
