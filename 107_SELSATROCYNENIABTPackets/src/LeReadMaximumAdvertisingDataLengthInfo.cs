/*
 * Wraps the LE Read Maximum Advertising Data Length command for display under the LE Controller
 * group. UpdateFieldInfoFromPacket only empties the list, so the command shows no editable fields.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadMaximumAdvertisingDataLengthInfo : PacketInfoBase
    {
        public LeReadMaximumAdvertisingDataLengthInfo(LeReadMaximumAdvertisingDataLength packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Read Maximum Advertising Data Length";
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
            LeReadMaximumAdvertisingDataLength curPacket = (LeReadMaximumAdvertisingDataLength)packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// The field list is always empty, so any index is ignored and the packet stays as it was.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
