/*
 * Wraps a Get Demod Input Data packet that shows no fields: the list is cleared and left empty,
 * and every edit index is ignored.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    public class GetDemodInputDataInfo :
        PacketInfoBase
    {
        public GetDemodInputDataInfo(GetDemodInputData packet) : base(packet)
        {
            this.UpdateFieldInfoFromPacket();
        }

        public override string Name
        {
            get { return "Get Demod Input Data"; }
        }

        public override string DisplayGroup
        {
            get { return "Diagnostic"; }
        }

        public override void UpdateFieldInfoFromPacket()
        {
            GetDemodInputData packet =
                (GetDemodInputData)this.packet;

            // The list stays empty after each refresh.
            this.fieldInfoList.Clear();

        }

        public override void UpdatePacketFromFieldInfo(int index,
            string value)
        {
        }
    }
}
