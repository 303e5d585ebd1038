/*
 * Wraps the pin-connectivity-test command, which has no rows to show: refreshing leaves
 * fieldInfoList empty and UpdatePacketFromFieldInfo does nothing for any index or value, so only
 * Name and DisplayGroup carry content.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class PinConnectivityTestInfo : PacketInfoBase
    {
        public PinConnectivityTestInfo(PinConnectivityTest packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get
            {
                return "Pin Connectivity Test";
            }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Diagnostic";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
	        PinConnectivityTest packet = (PinConnectivityTest)base.packet;

            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
