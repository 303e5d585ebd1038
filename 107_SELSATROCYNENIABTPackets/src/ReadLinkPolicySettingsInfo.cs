using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class ReadLinkPolicySettingsInfo : PacketInfoBase
    {
        #region Constructor

        /// <summary>
        /// The single field is built at construction.
        /// </summary>
        public ReadLinkPolicySettingsInfo(ReadLinkPolicySettings packet)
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
            get { return "Read Link Policy Settings"; }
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
            // The cast relies on the constructor accepting only ReadLinkPolicySettings.
            ReadLinkPolicySettings readLinkPolicySettingsPacket = (ReadLinkPolicySettings)this.packet;

            // The list is cleared so that each refresh leaves one entry.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.",
                16,
                FormatValue(readLinkPolicySettingsPacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "0EFF",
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
            ReadLinkPolicySettings readLinkPolicySettingsPacket = (ReadLinkPolicySettings)this.packet;

            // Only index 0, the connection handle, is settable. Other indexes are ignored.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // The value is parsed as hex, and invalid or oversized text throws before anything
                // is stored.
                readLinkPolicySettingsPacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
