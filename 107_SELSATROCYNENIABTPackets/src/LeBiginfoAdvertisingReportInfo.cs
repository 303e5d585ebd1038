/*
 * Exposes an LE BIGInfo Advertising Report event as fourteen PacketFieldInfo entries and writes
 * edited hex values back into its UserFields. UpdateFieldInfoFromPacket, run once by the
 * constructor, rebuilds the list in a fixed order. UpdatePacketFromFieldInfo maps a list position
 * to a member by counting through that same order. Most entries carry hex min and max strings, and
 * PHY, framing and encryption also get decoded text from their helper info classes. The subevent
 * code at position 0 cannot be set.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeBiginfoAdvertisingReportInfo : PacketInfoBase
    {
        #region Constructor
        public LeBiginfoAdvertisingReportInfo(LeBiginfoAdvertisingReport packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Le Biginfo Advertising Report"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            // The cast holds only while packet is the LeBiginfoAdvertisingReport passed to the
            // constructor.
            LeBiginfoAdvertisingReport lbar = (LeBiginfoAdvertisingReport)packet;
            // Clearing keeps repeated refreshes at fourteen entries with fixed positions 0 to 13.
            fieldInfoList.Clear();

            // The first entry, and the only one here with its first flag false. The setter throws
            // for position 0.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Subevent_Code",
                "Subevent Code for HCI_LE_BIGInfo_Advertising_Report event.",
                8,
                FormatValue(lbar.UserFields.SubeventCode, 8, false),
                "",
                "",
                "",
                false,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // The bounds 0000 to 0EFF are 0 to 3839 in decimal. They are passed as strings and not
            // enforced by this class.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Sync_Handle",
                "Used to identify the periodic advertising.",
                16,
                FormatValue(lbar.UserFields.SyncHandle, 16, false),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // 1 to 1F bounds the value to 1 to 31. A zero entered through
            // UpdatePacketFromFieldInfo is still stored, since that method checks no range.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Num_BIS",
                "Total number of Broadcast Isochronous Streams to synchronize to.",
                8,
                FormatValue(lbar.UserFields.NumBis, 8, false),
                "",
                "1",
                "1F",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "NSE",
                "",
                8,
                FormatValue(lbar.UserFields.Nse, 8, false),
                "",
                "1",
                "1E",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // 4 to 0C80 is 4 to 3200 in decimal. This is a 16-bit field, so the second flag is
            // true.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "ISO_Interval",
                "",
                16,
                FormatValue(lbar.UserFields.IsoInterval, 16, false),
                "",
                "4",
                "0C80",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "BN",
                "",
                8,
                FormatValue(lbar.UserFields.Bn, 8, false),
                "",
                "0",
                "7",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "PTO",
                "",
                8,
                FormatValue(lbar.UserFields.Pto, 8, false),
                "",
                "0",
                "0F",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "IRC",
                "",
                8,
                FormatValue(lbar.UserFields.Irc, 8, false),
                "",
                "1",
                "0F",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            // 0 to 3FB is 0 to 1019 in decimal.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "Max_PDU",
                "",
                16,
                FormatValue(lbar.UserFields.MaxPdu, 16, false),
                "",
                "0",
                "3FB",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // The only 24-bit entry. Its upper bound FFFFF (1048575) fits within 24 bits, whose
            // maximum is FFFFFF (16777215). The setter still accepts up to 32 bits.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "SDU_Interval",
                "",
                24,
                FormatValue(lbar.UserFields.SduInterval, 24, false),
                "",
                "FF",
                "FFFFF",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Max_SDU",
                "",
                16,
                FormatValue(lbar.UserFields.MaxSdu, 16, false),
                "",
                "0",
                "FFF",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );

            // PHY, Framing and Encryption each pair the raw byte with a name: ValueTo… maps the
            // number, and …ToString renders it.
            fieldInfoList.Add(
                new PacketFieldInfo(
                "PHY",
                LePhyInfo.LePhyToDescription(),
                8,
                FormatValue(lbar.UserFields.Phy, 8, false),
                LePhyInfo.LePhyToString(LePhyInfo.ValueToLePhy(lbar.UserFields.Phy)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Framing",
                IsoFramingInfo.IsoFramingToDescription(),
                8,
                FormatValue(lbar.UserFields.Framing, 8, false),
                IsoFramingInfo.IsoFramingToString(IsoFramingInfo.ValueToIsoFraming(lbar.UserFields.Framing)),
                "",
                "",
                true,
                false,
                false,
                DataEntryMode.Select
            )
            );

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Encryption",
                IsoEncryptionInfo.IsoEncryptionToDescription(),
                8,
                FormatValue(lbar.UserFields.Encryption, 8, false),
                IsoEncryptionInfo.IsoEncryptionToString(IsoEncryptionInfo.ValueToIsoEncryption(lbar.UserFields.Encryption)),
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
        /// Values parse as base 16 into a uint, so index 4 with "0C80" sets IsoInterval to 3200.
        /// Non-hex text throws, no bounds from the list are applied, and an index above 13 matches
        /// no branch and changes nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeBiginfoAdvertisingReport lbar = (LeBiginfoAdvertisingReport)packet;
            // i begins at -1, so the first ++i tests position 0.
            int i = -1;

            if (index == ++i)
            {
                // The subevent code is fixed for this event type, so writing position 0 throws.
                throw new Exception("Tried to set non-settable field SubeventCode");
            }
            else if (index == ++i)
            {
                lbar.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.NumBis = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Nse = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.IsoInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Bn = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Pto = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Irc = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.MaxPdu = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.SduInterval = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.MaxSdu = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Phy = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                lbar.UserFields.Framing = Convert.ToUInt32(value, 16);
            }
            else if (index == ++i)
            {
                // Position 13, the last; it matches the final Add in UpdateFieldInfoFromPacket.
                lbar.UserFields.Encryption = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
