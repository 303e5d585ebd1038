/*
 * Wraps the LE Read Advertising Channel Tx Power command, which has no parameters here. Its field
 * list is always empty, and edits have no effect. The cast in UpdateFieldInfoFromPacket throws
 * InvalidCastException if the stored packet is of another type.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadAdvertisingChannelTxPowerInfo : PacketInfoBase
    {
        public LeReadAdvertisingChannelTxPowerInfo(LeReadAdvertisingChannelTxPower packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Read Advertising Channel Tx Power"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadAdvertisingChannelTxPower theData = (LeReadAdvertisingChannelTxPower)packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// The list has no entries, so there is no index to write; any call returns without change.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
