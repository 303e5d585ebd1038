/*
 * Wraps a Get Blend packet that carries no user fields, so its row list is always empty and edits
 * have nothing to update.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetBlendInfo : PacketInfoBase
    {
        public GetBlendInfo(GetBlend packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Blend";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Receiver Control";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GetBlend tmpPacket = (GetBlend)packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// No rows exist, so every index is ignored.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
