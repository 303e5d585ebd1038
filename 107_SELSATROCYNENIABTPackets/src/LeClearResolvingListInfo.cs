/*
 * Presents a command with no parameters: the field list is left empty, so there is nothing to
 * display and nothing to edit.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeClearResolvingListInfo : PacketInfoBase
    {
        public LeClearResolvingListInfo(LeClearResolvingList packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Le Clear Resolving List";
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
            LeClearResolvingList myPacket = (LeClearResolvingList)packet;

            // Only the clear runs, so after any refresh the list holds zero entries.
            fieldInfoList.Clear();
        }

        /// <summary>
        /// With no fields, no index has a meaning, and every edit request is silently ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
