/*
 * Wraps a Get Log Configuration packet that shows no fields: refreshing empties the list, and
 * UpdatePacketFromFieldInfo accepts any index without effect.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetLogConfigurationInfo :
        PacketInfoBase
    {
        public GetLogConfigurationInfo(GetLogConfiguration packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Get Log Configuration"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GetLogConfiguration packet =
                (GetLogConfiguration)this.packet;

            // Left empty after clearing, since this packet type exposes no editable members here.
            this.fieldInfoList.Clear();

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
        }
    }
}
