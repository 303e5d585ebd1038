/*
 * Wraps the LE Read Num Supported Advertising Sets command for display under the LE Controller
 * group. Refreshing only clears the field list, so no parameter is shown or editable.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadNumSupportedAdvertisingSetsInfo : PacketInfoBase
    {
        public LeReadNumSupportedAdvertisingSetsInfo(LeReadNumSupportedAdvertisingSets packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Read Num Supported Advertising Sets";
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
            LeReadNumSupportedAdvertisingSets curPacket = (LeReadNumSupportedAdvertisingSets)packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// No fields exist to map an index to, so every call returns without touching the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
