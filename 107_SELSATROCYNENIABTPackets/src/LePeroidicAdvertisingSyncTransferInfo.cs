/*
 * Shows a packet made of a connection handle, host data and a sync handle as an editable three-row
 * table. The constructor builds the rows from the packet. UpdatePacketFromFieldInfo writes a hex
 * value back into the field at a given row position. All three rows are 16 bits wide, and both
 * handles carry the range 0000 to 0EFF, which is 0 to 3839. Row order is shared by the builder and
 * the setter.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LePeroidicAdvertisingSyncTransferInfo : PacketInfoBase
    {
        /// <summary>
        /// The table is built immediately so readers always find three rows.
        /// </summary>
        public LePeroidicAdvertisingSyncTransferInfo(LePeroidicAdvertisingSyncTransfer packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Peroidic Advertising Sync Transfer";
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
        /// Clearing first stops repeated calls from adding duplicate rows.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LePeroidicAdvertisingSyncTransfer p = (LePeroidicAdvertisingSyncTransfer)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                                                  "Connection Handle is the handle of the LE connection initializing this PAST procedure.",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandle, 16),
                                                  "",
                                                  "0000",
                                                  "0EFF",
                                                  true,
                                                  true
                                                  ));
            // No range strings are given, so Service_Data has no bounds attached.
            fieldInfoList.Add(new PacketFieldInfo("Service_Data",
                                                  "Host Specific Data.",
                                                  16,
                                                  FormatValue(p.UserFields.ServiceData, 16),
                                                  "",
                                                  "",
                                                  "",
                                                  true,
                                                  true
                                                  ));
            // The sync handle carries the same bounds as the connection handle.
            fieldInfoList.Add(new PacketFieldInfo("Sync_Handle",
                                                  "Sync Handle is the handle of the sync connection.",
                                                  16,
                                                  FormatValue(p.UserFields.SyncHandle, 16),
                                                  "",
                                                  "0000",
                                                  "0EFF",
                                                  true,
                                                  true
                                                  ));
        }
        /// <summary>
        /// Pre-incrementing from -1 yields positions 0 to 2 in build order. An out-of-range
        /// position returns without a change.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeroidicAdvertisingSyncTransfer p = (LePeroidicAdvertisingSyncTransfer)packet;
            int fieldIndex = -1;

            // Connection_Handle
            if (index == ++fieldIndex)
            {
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            // Service_Data
            if (index == ++fieldIndex)
            {
                p.UserFields.ServiceData = Convert.ToUInt32(value, 16);
                return;
            }
            // Sync_Handle
            if (index == ++fieldIndex)
            {
                // "0EFF" parses to 3839. Non-hex text throws FormatException, and this write does
                // not refresh the table.
                p.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
