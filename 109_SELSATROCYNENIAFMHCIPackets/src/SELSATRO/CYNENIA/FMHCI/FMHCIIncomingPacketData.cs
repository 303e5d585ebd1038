/*
 * Incoming packet data that also records its FM HCI packet type; DeepCopy builds a new instance
 * from the same bytes reference and carries that type over.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI
{
    public class FMHCIIncomingPacketData : IncomingPacketData
    {
        public FMHCIIncomingPacketData(byte[] bytes) : base(bytes) { }
        public FMHCIPacketDataType fmhciPacketType;

        public override IncomingPacketData DeepCopy()
        {
            FMHCIIncomingPacketData deepCopyPacketData = new FMHCIIncomingPacketData(bytes);
            deepCopyPacketData.fmhciPacketType = this.fmhciPacketType;
            return deepCopyPacketData;
        }
    }
}
