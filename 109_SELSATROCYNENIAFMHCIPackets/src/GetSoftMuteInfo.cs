/*
 * Wraps a Get Soft Mute packet that has no user fields, so the row list stays empty and no index
 * can change the packet.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetSoftMuteInfo : PacketInfoBase
    {
        public GetSoftMuteInfo(GetSoftMute packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Soft Mute";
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
            GetSoftMute tmpPacket = (GetSoftMute)packet;

            fieldInfoList.Clear();
        }

        /// <summary>
        /// No rows are defined, so every call returns without touching the packet.
        /// </summary>
        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
