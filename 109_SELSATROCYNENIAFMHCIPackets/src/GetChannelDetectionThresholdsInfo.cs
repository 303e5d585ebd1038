/*
 * Presents the get channel detection thresholds packet, which has no editable fields here: the row
 * list is always left empty and edits are ignored. The constructor still builds that empty list.
 * The cast in UpdateFieldInfoFromPacket throws if the packet is of another type.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetChannelDetectionThresholdsInfo : PacketInfoBase
    {
        public GetChannelDetectionThresholdsInfo(GetChannelDetectionThresholds packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Channel Detection Thresholds";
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
            GetChannelDetectionThresholds packetTyped = (GetChannelDetectionThresholds)packet;

            fieldInfoList.Clear();
         }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
