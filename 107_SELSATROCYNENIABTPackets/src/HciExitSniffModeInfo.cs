using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciExitSniffModeInfo : PacketInfoBase
    {
        #region Constructor

        /// <summary>
        /// The single field is built at construction.
        /// </summary>
        public HciExitSniffModeInfo(HciExitSniffMode packet)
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
            get { return "Hci Exit Sniff Mode"; }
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
            // The cast relies on the constructor accepting only HciExitSniffMode.
            HciExitSniffMode hciExitSniffModePacket = (HciExitSniffMode)this.packet;

            // The list is cleared so that each refresh leaves exactly one entry.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection_Handle",
                "Connection_Handle to be used to identify a connection." +
                "Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                16,
                FormatValue(hciExitSniffModePacket.UserFields.ConnectionHandle, 16),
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
            HciExitSniffMode hciExitSniffModePacket = (HciExitSniffMode)this.packet;

            // Only index 0 exists. Other indexes are ignored without error.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // The text is parsed as hex, and bad or oversized input throws before the packet
                // changes.
                hciExitSniffModePacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
