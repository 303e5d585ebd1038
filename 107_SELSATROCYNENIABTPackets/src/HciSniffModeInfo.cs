/*
 * Shows a Sniff Mode command packet as five editable fields, the connection handle and four timing
 * values, and writes hex edits back. UpdateFieldInfoFromPacket builds Connection_Handle,
 * Sniff_Max_Interval, Sniff_Min_Interval, Sniff_Attempt and Sniff_Timeout in that order.
 * UpdatePacketFromFieldInfo maps indexes 0 to 4 onto the same fields and has no read-only entry.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class HciSniffModeInfo : PacketInfoBase
    {
        #region Constructor

        public HciSniffModeInfo(HciSniffMode packet)
            :
            base(packet)
        {
            // Builds the list at construction.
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
            get { return "Hci Sniff Mode"; }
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
            // Throws InvalidCastException if the held packet is not an HciSniffMode.
            HciSniffMode hciSniffModePacket = (HciSniffMode)this.packet;

            // Starts from an empty list so repeated rebuilds do not duplicate rows.
            this.fieldInfoList.Clear();

            // Connection_Handle is the only row here without decoded text; each of the four timing
            // rows below has one.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Connection_Handle",
                "Connection_Handle to be used to identify a connection." +
                "Range: 0x0000-0x0EFF (0x0F00 - 0x0FFF Reserved for future use)",
                16,
                FormatValue(hciSniffModePacket.UserFields.ConnectionHandle, 16),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // Each timing row passes its raw value to ValueTimes0p625MsecToString for the decoded
            // text. Its description comes from the matching Info type nested in
            // HciSniffMode.UserFieldsWrapper.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Sniff_Max_Interval",
                HciSniffMode.UserFieldsWrapper.SniffMaxIntervalInfo.SniffMaxIntervalToDescription(),
                16,
                FormatValue(hciSniffModePacket.UserFields.SniffMaxInterval, 16),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString
                    (hciSniffModePacket.UserFields.SniffMaxInterval),
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // Sniff_Min_Interval follows Sniff_Max_Interval, so the maximum sits at index 1 and
            // the minimum at index 2.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Sniff_Min_Interval",
                HciSniffMode.UserFieldsWrapper.SniffMinIntervalInfo.SniffMinIntervalToDescription(),
                16,
                FormatValue(hciSniffModePacket.UserFields.SniffMinInterval, 16),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString
                    (hciSniffModePacket.UserFields.SniffMinInterval),
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // Sniff_Attempt uses the same slot-time text conversion as the two intervals.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Sniff_Attempt",
                HciSniffMode.UserFieldsWrapper.SniffAttemptInfo.SniffAttemptToDescription(),
                16,
                FormatValue(hciSniffModePacket.UserFields.SniffAttempt, 16),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString
                    (hciSniffModePacket.UserFields.SniffAttempt),
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.None));

            // Sniff_Timeout is the last row, at index 4.
            this.fieldInfoList.Add(new Framework.PacketFieldInfo(
                "Sniff_Timeout",
                HciSniffMode.UserFieldsWrapper.SniffTimeoutInfo.SniffTimeoutToDescription(),
                16,
                FormatValue(hciSniffModePacket.UserFields.SniffTimeout, 16),
                ValueTimes0p625MsecExpression.ValueTimes0p625MsecToString
                    (hciSniffModePacket.UserFields.SniffTimeout),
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
            HciSniffMode hciSniffModePacket = (HciSniffMode)this.packet;

            // Pre-incrementing from -1 tests indexes 0 through 4 in the order the rows were added;
            // any other index returns without change.
            int fieldIndex = -1;
            if (index == ++fieldIndex)
            {
                // Hex text such as "0040" stores 64. A FormatException or OverflowException leaves
                // the field as it was.
                hciSniffModePacket.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                // The decoded time for the new value appears only after UpdateFieldInfoFromPacket
                // rebuilds the list.
                hciSniffModePacket.UserFields.SniffMaxInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                hciSniffModePacket.UserFields.SniffMinInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                hciSniffModePacket.UserFields.SniffAttempt = Convert.ToUInt32(value, 16);
            }
            else if (index == ++fieldIndex)
            {
                hciSniffModePacket.UserFields.SniffTimeout = Convert.ToUInt32(value, 16);
            }
        }

        #endregion
    }
}
