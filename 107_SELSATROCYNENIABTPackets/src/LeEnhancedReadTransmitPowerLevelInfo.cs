/*
 * Shows the LE Enhanced Read Transmit Power Level command as two PacketFieldInfo entries, the
 * connection handle and the PHY, and writes edited hex values back. The constructor fills the
 * list. UpdatePacketFromFieldInfo uses the same two-entry order, and both fields can be set.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeEnhancedReadTransmitPowerLevelInfo : PacketInfoBase
    {
        #region Constructor
        public LeEnhancedReadTransmitPowerLevelInfo(LeEnhancedReadTransmitPowerLevel packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Le Enhanced Read Transmit Power Level"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeEnhancedReadTransmitPowerLevel lertpl = (LeEnhancedReadTransmitPowerLevel)packet;
            fieldInfoList.Clear();

            // No min or max strings are given, so the handle carries no bounds here.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Connection Handle",
                "Connection handle for the LE connection.",
                16,
                FormatValue(lertpl.UserFields.ConnectionHandle, 16, false),
                "",
                "",
                "",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // The decoded text comes from the nested PhyInfo of LeEnhancedReadTransmitPowerLevel
            // itself, not the one nested in the Command Complete packet type.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "phy",
                "Phy parameter for the connection.\r\n\r\n" + LeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToDescription(),
                8,
                FormatValue(lertpl.UserFields.Phy, 8, false),
                LeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.PhyToString(LeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.PhyInfo.ValueToPhy(lertpl.UserFields.Phy)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );
        }

        /// <summary>
        /// Position 0 sets the handle and position 1 the PHY, both parsed as hex, so "2" stores 2.
        /// Any other index does nothing, and non-hex text throws.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeEnhancedReadTransmitPowerLevel lertpl = (LeEnhancedReadTransmitPowerLevel)packet;
            int i = -1;

            if (index == ++i)
            {
                lertpl.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lertpl.UserFields.Phy = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
