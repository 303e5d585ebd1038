/*
 * Presents the LE Remove Advertising Set command as a single display field holding its advertising
 * handle, and writes edited hex text back into that handle. The constructor fills the list, and
 * UpdatePacketFromFieldInfo relies on the handle being at position 0.
 */
using SELSATRO.Framework;
using System;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeRemoveAdvertisingSetInfo : PacketInfoBase
    {
        public LeRemoveAdvertisingSetInfo(LeRemoveAdvertisingSet packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Remove Advertising Set";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "LE Controller";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeRemoveAdvertisingSet curPacket = (LeRemoveAdvertisingSet)packet;

            fieldInfoList.Clear();
            // The bound strings 00 and EF sit beside the one 8-bit field in this list.
            fieldInfoList.Add(new PacketFieldInfo("Advertising_Handle", "Used to identify an advertising set" + "", 8, FormatValue(curPacket.UserFields.AdvertisingHandle, 8, false), "", "00", "EF", true, false, false, DataEntryMode.Signed));
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeRemoveAdvertisingSet curPacket = (LeRemoveAdvertisingSet)packet;

            int i = -1;
            // Only index 0 is recognised. Text is parsed as hex, so "0A" stores 10, and non-hex
            // text throws from Convert. Any other index leaves the packet unchanged.
            if (index == ++i)
                curPacket.UserFields.AdvertisingHandle = Convert.ToUInt32(value, 16);
        }
    }
}
