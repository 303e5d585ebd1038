/*
 * Shows a Mode Change event packet as four display fields (Status, Connection Handle, Current Mode
 * and Interval) and writes hex edits back. UpdateFieldInfoFromPacket adds them in that order and
 * UpdatePacketFromFieldInfo maps indexes 0 to 3 onto the same fields. Unlike the command-status
 * classes, every field here, including Status, can be written.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciModeChangeInfo : PacketInfoBase
    {
        #region Constructor

        public HciModeChangeInfo(HciModeChange packet)
            :
            base(packet)
        {
            // Fills the list during construction.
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
            get { return "Hci Mode Change"; }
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
            // The cast throws InvalidCastException for any packet type other than HciModeChange.
            HciModeChange hciModeChangePacket = (HciModeChange)this.packet;

            // Clearing avoids duplicate rows when the rebuild is repeated.
            this.fieldInfoList.Clear();

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Status",
                ErrorCodeInfo.ErrorCodeToDescription(),
                8,
                FormatValue(hciModeChangePacket.UserFields.Status, 8),
                ErrorCodeInfo.ErrorCodeToString(ErrorCodeInfo.ValueToErrorCode(hciModeChangePacket.UserFields.Status)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection Handle",
                "Connection_Handle for which the Link Key has been changed for all devices in the same piconet.",
                16,
                FormatValue(hciModeChangePacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.None));

            // Current Mode is decoded with helpers nested in HciModeChange.UserFieldsWrapper.
            // ValueToCurrentMode converts the number, CurrentModeToString names it, and
            // CurrentModeToDescription supplies the description.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Current Mode",
                HciModeChange.UserFieldsWrapper.CurrentModeInfo.CurrentModeToDescription(),
                8,
                FormatValue(hciModeChangePacket.UserFields.CurrentMode, 8),
                HciModeChange.UserFieldsWrapper.CurrentModeInfo.CurrentModeToString(HciModeChange.UserFieldsWrapper.CurrentModeInfo.ValueToCurrentMode(hciModeChangePacket.UserFields.CurrentMode)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.None));

            // Interval has no description or decoded text, so only the formatted 16-bit value
            // appears.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Interval",
                "",
                16,
                FormatValue(hciModeChangePacket.UserFields.Interval, 16),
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
            HciModeChange hciModeChangePacket = (HciModeChange)this.packet;

            // Starting at -1 with ++ before each test matches 0, 1, 2 and 3 in turn; other indexes
            // are ignored without error.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Hex parsing means "0C" stores 12. Malformed text throws FormatException and
                // values above FFFFFFFF throw OverflowException, leaving the field unchanged.
                hciModeChangePacket.UserFields.Status = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                hciModeChangePacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                hciModeChangePacket.UserFields.CurrentMode = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The display list is not rebuilt here, so the decoded Current Mode and other text
                // refresh only when UpdateFieldInfoFromPacket runs again.
                hciModeChangePacket.UserFields.Interval = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
