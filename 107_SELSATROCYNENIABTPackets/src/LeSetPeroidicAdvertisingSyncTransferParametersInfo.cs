/*
 * Presents a packet of sync-transfer parameters for one connection as a five-row editable table:
 * connection handle, mode, skip count, sync timeout and supplemental type. The constructor fills
 * the rows from the packet. Only mode is decoded to text, through a nested lookup on the packet's
 * UserFieldsWrapper. UpdatePacketFromFieldInfo maps a row position and hex text back onto the user
 * fields. It counts positions in the same order the builder adds rows, so both methods must change
 * together.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetPeroidicAdvertisingSyncTransferParametersInfo : PacketInfoBase
    {
        /// <summary>
        /// Building the rows here means the table is complete before any caller reads it.
        /// </summary>
        public LeSetPeroidicAdvertisingSyncTransferParametersInfo(LeSetPeroidicAdvertisingSyncTransferParameters packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Set Peroidic Advertising Sync Transfer Parameters";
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
        /// The list is emptied first, so calling this after each edit keeps exactly five rows and
        /// shows current values.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            // The cast relies on the base holding the packet type passed to the constructor.
            LeSetPeroidicAdvertisingSyncTransferParameters p = (LeSetPeroidicAdvertisingSyncTransferParameters)packet;
            fieldInfoList.Clear();
            // The handle range 0000 to 0EFF covers 0 to 3839. The row is 16 bits wide and passes
            // the ninth argument, as every 16-bit row here does.
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                                                  "Connection Handle is the handle of the LE connection.",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandle, 16),
                                                  "",
                                                  "0000",
                                                  "0EFF",
                                                  true,
                                                  true
                                                  ));
            // Mode is bounded 0 to 2. Its text is found by mapping the raw value to a typed mode
            // and then to a string.
            fieldInfoList.Add(new PacketFieldInfo("Mode",
                                                  LeSetPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ModeToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Mode, 8),
                                                  LeSetPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ModeToString(LeSetPeroidicAdvertisingSyncTransferParameters.UserFieldsWrapper.ModeInfo.ValueToMode(p.UserFields.Mode)),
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
            // The Sync_Timeout range is hexadecimal 000A to 4000, which is 10 to 16384.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Timeout",
                                                  "Synchronization timeout for the periodic advertising",
                                                  16,
                                                  FormatValue(p.UserFields.SyncTimeout, 16),
                                                  "",
                                                  "000A",
                                                  "4000",
                                                  true,
                                                  true
                                                  ));
            // No bounds or decoder are given, so this 8-bit value is shown raw.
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
        /// Counting from -1 with a pre-increment gives positions 0 to 4 in build order. For
        /// example, position 3 passes four blocks and stores the value in SyncTimeout. Positions
        /// outside 0 to 4 change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPeroidicAdvertisingSyncTransferParameters p = (LeSetPeroidicAdvertisingSyncTransferParameters)packet;
            int fieldIndex = -1;

            // Connection_Handle
            if (index == ++fieldIndex)
            {
                // Hex parsing turns "0EFF" into 3839. Non-hex text throws FormatException, and a
                // value above FFFFFFFF throws OverflowException.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            // Mode
            if (index == ++fieldIndex)
            {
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
                // "4000" stores 16384. The row's bounds are not checked in this method.
                p.UserFields.SyncTimeout = Convert.ToUInt32(value, 16);
                return;
            }
            // Supplemental_Type
            if (index == ++fieldIndex)
            {
                p.UserFields.SupplementalType = Convert.ToUInt32(value, 16);
                // The table is not refreshed by any write here, so callers rebuild it to see new
                // values.
                return;
            }
        }
    }
}
