/*
 * Wraps a packet whose display list has no entries: rebuilding only empties fieldInfoList, and
 * edits at any index are ignored.
 */
using SELSATRO.Framework;




namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadMaximumDataLengthInfo: PacketInfoBase
    {
        public LeReadMaximumDataLengthInfo(LeReadMaximumDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Read Maximum Data Length"; }
        }

        public override string DisplayGroup
        {
            get { return "LE Controller"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeReadMaximumDataLength p = (LeReadMaximumDataLength)packet;

            //
            // On purpose, not attempting to preserve any valid values
            //
            fieldInfoList.Clear();
        }

        /// <summary>
        /// No fields are listed, so there is no position to map and every call returns without
        /// touching the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
