/*
 * Shows a packet made of a sync handle and an enable flag as a two-row editable table. The
 * constructor fills both rows. The flag's display text comes from a nested lookup on the packet's
 * UserFieldsWrapper. UpdatePacketFromFieldInfo writes hex text into the field at the given row
 * position, using the builder's order.
 */
using System;
using System.Windows.Forms;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeSetPeroidicAdvertisingReceiveEnableInfo : PacketInfoBase
    {
        /// <summary>
        /// The rows exist as soon as the object is constructed.
        /// </summary>
        public LeSetPeroidicAdvertisingReceiveEnableInfo(LeSetPeroidicAdvertisingReceiveEnable packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        public override string Name
        {
            get
            {
                return "Le Set Peroidic Advertising Receive Enable";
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
        /// Clearing first keeps the table at two rows after any number of rebuilds.
        /// </summary>
        public override void UpdateFieldInfoFromPacket()
        {
            LeSetPeroidicAdvertisingReceiveEnable p = (LeSetPeroidicAdvertisingReceiveEnable)packet;
            fieldInfoList.Clear();
            // The bounds 0000 to 0EFF cover handles 0 to 3839.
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
            // The flag is bounded 0 to 1 and shown through the enable lookup, from raw value to
            // typed value to text.
            fieldInfoList.Add(new PacketFieldInfo("Enable",
                                                  LeSetPeroidicAdvertisingReceiveEnable.UserFieldsWrapper.EnableInfo.EnableToDescription(),
                                                  8,
                                                  FormatValue(p.UserFields.Enable, 8),
                                                  LeSetPeroidicAdvertisingReceiveEnable.UserFieldsWrapper.EnableInfo.EnableToString(LeSetPeroidicAdvertisingReceiveEnable.UserFieldsWrapper.EnableInfo.ValueToEnable(p.UserFields.Enable)),
                                                  "0",
                                                  "1",
                                                  true
                                                  ));
        }
        /// <summary>
        /// Position 0 is the sync handle and 1 the flag; any other position returns with no change.
        /// "1" stores 1, and non-hex text throws FormatException.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeSetPeroidicAdvertisingReceiveEnable p = (LeSetPeroidicAdvertisingReceiveEnable)packet;
            int fieldIndex = -1;

            // Sync_Handle
            if (index == ++fieldIndex)
            {
                p.UserFields.SyncHandle = Convert.ToUInt32(value, 16);
                return;
            }
            // Enable
            if (index == ++fieldIndex)
            {
                p.UserFields.Enable = Convert.ToUInt32(value, 16);
                return;
            }
        }
    }
}
