/*
 * Presents a packet carrying a connection handle, host data and an advertising handle as an
 * editable three-row table. The constructor fills the rows from the packet. Edits come back by row
 * position as hex text and are stored in the matching user field. Every row here is editable, and
 * none uses a decoding table. The setter finds fields by counting in the same order the builder
 * adds them.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LePeroidicAdvertisingSetInfoTransferInfo : PacketInfoBase
    {
        /// <summary>
        /// Fills the rows during construction so the table is never empty after creation.
        /// </summary>
        public LePeroidicAdvertisingSetInfoTransferInfo(LePeroidicAdvertisingSetInfoTransfer packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Peroidic Advertising Set Info Transfer";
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
        /// Clearing first keeps exactly three rows however often this runs.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LePeroidicAdvertisingSetInfoTransfer p = (LePeroidicAdvertisingSetInfoTransfer)packet;
            fieldInfoList.Clear();
            fieldInfoList.Add(new PacketFieldInfo("Connection_Handle",
                                                  "Connection Handle is the handle of the LE connection initializing this PAST procedure.",
                                                  16,
                                                  FormatValue(p.UserFields.ConnectionHandle, 16),
                                                  "",
                                                  "00",
                                                  "EF",
                                                  true,
                                                  true
                                                  ));
            // Service_Data passes empty range strings, unlike the two handle rows.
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
            // This is the only 8-bit row here, and it omits the ninth argument that the 16-bit
            // rows pass.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle",
                                                  "Advertising Handle is the handle of the peroidic advertiser.",
                                                  8,
                                                  FormatValue(p.UserFields.AdvertisingHandle, 8),
                                                  "",
                                                  "0000",
                                                  "0EFF",
                                                  true
                                                  ));
        }
        /// <summary>
        /// Positions 0, 1 and 2 map to Connection_Handle, Service_Data and Advertising_Handle.
        /// Other positions change nothing.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LePeroidicAdvertisingSetInfoTransfer p = (LePeroidicAdvertisingSetInfoTransfer)packet;
            int fieldIndex = -1;

            // Connection_Handle
            if (index == ++fieldIndex)
            {
                // Text is parsed as hexadecimal, so "0EFF" stores 3839. No range check against the
                // row's bounds happens in this method.
                p.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
                return;
            }
            // Service_Data
            if (index == ++fieldIndex)
            {
                p.UserFields.ServiceData = Convert.ToUInt32(value, 16);
                return;
            }
            // Advertising_Handle
            if (index == ++fieldIndex)
            {
                p.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
