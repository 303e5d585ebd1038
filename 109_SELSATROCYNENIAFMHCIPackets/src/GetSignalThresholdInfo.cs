/*
 * Describes a get-signal-threshold command packet that has no editable fields. Construction leaves
 * the row list empty, and UpdatePacketFromFieldInfo ignores every index and value.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetSignalThresholdInfo : PacketInfoBase
    {
        public GetSignalThresholdInfo(GetSignalThreshold packet) : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Get Signal Threshold";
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
            GetSignalThreshold packetObj = (GetSignalThreshold)packet;

            // With no fields to add, clearing alone defines the row set as empty.
            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
