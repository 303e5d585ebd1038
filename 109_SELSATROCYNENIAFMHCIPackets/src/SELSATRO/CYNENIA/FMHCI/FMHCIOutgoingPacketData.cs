/*
 * Outgoing packet data that also records its FM HCI packet type; DeepCopy builds a new instance
 * from the same bytes reference and carries that type over.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
    public class FMHCIOutgoingPacketData : OutgoingPacketData
    {
        public FMHCIOutgoingPacketData(byte[] bytes) : base(bytes) { }
        public FMHCIPacketDataType fmhciPacketType;

        public override OutgoingPacketData DeepCopy()
        {
            FMHCIOutgoingPacketData deepCopyPacketData = new FMHCIOutgoingPacketData(bytes);
            deepCopyPacketData.fmhciPacketType = this.fmhciPacketType;
            return deepCopyPacketData;
        }
    }
}
