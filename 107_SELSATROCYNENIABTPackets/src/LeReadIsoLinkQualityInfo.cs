/*
 * Presents the LE Read ISO Link Quality command as one Connection_Handle entry and writes an
 * edited hex value back into it.
 */
using System;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadIsoLinkQualityInfo : PacketInfoBase
    {
        #region Constructor
        public LeReadIsoLinkQualityInfo(LeReadIsoLinkQuality packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }
        #endregion

        #region PacketInfoBase Methods
        public override string Name
        {
            get { return "Le Read Iso Link Quality"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadIsoLinkQuality rilq = (LeReadIsoLinkQuality)packet;
            fieldInfoList.Clear();

            fieldInfoList.Add(
                new PacketFieldInfo(
                "Connection_Handle",
                "",
                16,
                FormatValue(rilq.UserFields.ConnectionHandle, 16, false),
                "",
                "0000",
                "0EFF",
                true,
                true,
                false,
                DataEntryMode.Select
            )
            );
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
            LeReadIsoLinkQuality rilq = (LeReadIsoLinkQuality)packet;
            int i = -1;

            // Only index 0 is handled. The hex string becomes a uint, so "0EFF" stores 3839; other
            // indexes leave the packet unchanged.
            if (index == ++i)
            {
                rilq.UserFields.ConnectionHandle = Convert.ToUInt32(value, 16);
            }
        }
        #endregion
    }
}
