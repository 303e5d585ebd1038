/*
 * Shows the LE vendor-capabilities query with no field rows. UpdateFieldInfoFromPacket only clears
 * the list, so it is empty after every refresh, and an edit at any index changes nothing.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public class LeGetVendorCapabilitiesInfo : PacketInfoBase
    {
        public LeGetVendorCapabilitiesInfo(LeGetVendorCapabilities packet)
            : base(packet)
        {
            UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Le Get Vendor Capabilities"; }
        }

        public override string DisplayGroup
        {
            get
            {
                return "Vendor Specific";
            }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            LeGetVendorCapabilities p = (LeGetVendorCapabilities)packet;
            fieldInfoList.Clear();
        }

        public override void UpdatePacketFromFieldInfo(int index, string value)
        {
        }
    }
}
