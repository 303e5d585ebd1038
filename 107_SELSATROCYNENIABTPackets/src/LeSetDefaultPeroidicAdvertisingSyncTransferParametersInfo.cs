/*
 * Turns a packet of sync-transfer defaults into a four-row editable table: mode, skip count, sync
 * timeout and supplemental type. The constructor fills the rows from the packet. Mode is decoded
 * to display text through a nested lookup on the packet's UserFieldsWrapper.
 * UpdatePacketFromFieldInfo writes hex text back into the field at a given row position. The
 * setter's block order must match the order in which rows are added.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetDefaultPeroidicAdvertisingSyncTransferParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Builds the rows at construction time.
        /// </summary>
        public LeSetDefaultPeroidicAdvertisingSyncTransferParametersInfo(LeSetDefaultPeroidicAdvertisingSyncTransferParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Set Default Peroidic Advertising Sync Transfer Parameters";
            }
        }
        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }
        /// <summary>
        /// Clearing before adding keeps the table at four rows on every rebuild.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetDefaultPeroidicAdvertisingSyncTransferParameters p = (LeSetDefaultPeroidicAdvertisingSyncTransferParameters)packet;
            fieldInfoList.Clear();
            // Mode text comes from two lookups: raw value to typed mode, then mode to string. The
            // range strings limit it to 0 to 2.
            fieldInfoList.Add(new PacketFieldInfo("Mode",
                                                  LeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ModeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Mode, 8),
                                                  LeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ModeToString(LeSetDefaultPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ValueToMode(p.UserFields.Mode)),
                                                  "0",
                                                  "2",
                                                  true
                                                  ));
            // Skip is bounded from 0000 to 01F3, which is 0 to 499.
            fieldInfoList.Add(new PacketFieldInfo("Skip",
                                                  "The number of periodic advertising packets that can be skipped after a successful receive.",
                                                  16,
                                                  FormatValue(p.UserFields.Skip, 16),
                                                  "",
                                                  "0000",
                                                  "01F3",
                                                  true,
                                                  true
                                                  ));
            fieldInfoList.Add(new PacketFieldInfo("Sync_Timeout",
                                                  "Synchronization timeout for the periodic advertising",
                                                  16,
                                                  FormatValue(p.UserFields.SyncTimeout, 16),
                                                  "",
                                                  "000A",
                                                  "0400",
                                                  true,
                                                  true
                                                  ));
            // Supplemental_Type has no range strings and no decoder, so it is shown as a raw 8-bit
            // value.
            fieldInfoList.Add(new PacketFieldInfo("Supplemental_Type",
                                                  "Sync to periodic advertising with certain types of supplemental.",
                                                  8,
                                                  FormatValue(p.UserFields.SupplementalType, 8),
                                                  "",
                                                  "",
                                                  "",
                                                  true
                                                  ));
        }
        /// <summary>
        /// Positions 0 to 3 map to Mode, Skip, Sync_Timeout and Supplemental_Type in build order.
        /// Any other position leaves the packet unchanged.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetDefaultPeroidicAdvertisingSyncTransferParameters p = (LeSetDefaultPeroidicAdvertisingSyncTransferParameters)packet;
            int fieldIndex = -1;

            // Mode
            if (index == ++fieldIndex)
            {
                // Values are parsed as hex, so "2" stores 2 and "01F3" stores 499. The bounds from
                // the table are not checked here.
                p.UserFields.Mode = Convert.ToUInt32(value, 16);
                return;
            }
            // Skip
            if (index == ++fieldIndex)
            {
                p.UserFields.Skip = Convert.ToUInt32(value, 16);
                return;
            }
            // Sync_Timeout
            if (index == ++fieldIndex)
            {
                p.UserFields.SyncTimeout = Convert.ToUInt32(value, 16);
                return;
            }
            // Supplemental_Type
            if (index == ++fieldIndex)
            {
                // A value above FFFFFFFF throws OverflowException before assignment. The table is
                // not refreshed by this write.
                p.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
