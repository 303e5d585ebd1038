/*
 * Presents a command with no parameters. Its field list stays empty, and edit requests have no
 * effect.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeReadResolvingListSizeInfo : PacketInfoBase
    {
        public LeReadResolvingListSizeInfo(LeReadResolvingListSize packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Read Resolving List Size";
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
            LeReadResolvingListSize myPacket = (LeReadResolvingListSize)packet;

            // Nothing is added after the clear, so a refresh always leaves zero entries.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// With no fields to address, any index passed here is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
