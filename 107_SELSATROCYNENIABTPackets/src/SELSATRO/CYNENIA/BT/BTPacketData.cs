/*
 * Wraps raw BT packet bytes for outgoing, incoming and snoop-log traffic. Each wrapper carries a
 * BTPacketDataType tag, which the receive handler uses to choose how to decode the bytes.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT
{
    public class BTOutgoingPacketData : OutgoingPacketData
    {
        /// <summary>
        /// No constructor sets this field, so it must be assigned after construction; each DeepCopy
        /// carries it over.
        /// </summary>
        public BTPacketDataType btPacketType;

        public BTOutgoingPacketData(byte[] bytes) : base(bytes, false) { }
        public BTOutgoingPacketData(byte[] bytes, int length) : base(bytes, length, false) { }

        public override OutgoingPacketData DeepCopy()
        {
            // Rebuilds through the single-argument constructor from the same bytes field, then
            // copies the tag.
            return new BTOutgoingPacketData(base.bytes)
            {
                btPacketType = this.btPacketType
            };
        }
    }

    public class BTIncomingPacketData : IncomingPacketData
    {
        public BTPacketDataType btPacketType;

        public BTIncomingPacketData(byte[] bytes) : base(bytes, false) { }

        public override IncomingPacketData DeepCopy()
        {
            return new BTIncomingPacketData(bytes)
            {
                btPacketType = this.btPacketType
            };
        }
    }

    public class BTSnoopLogPacketData : SnoopLogPacketData, IDeepCopyable<BTSnoopLogPacketData>
    {
        public BTPacketDataType btPacketType;

        public BTSnoopLogPacketData(byte[] bytes) : base(bytes) { }

        public BTSnoopLogPacketData(byte[] bytes, SnoopLogReader.PacketRecord packetRecord) : base(bytes, packetRecord) { }

        /// <summary>
        /// Hides the base DeepCopy with new rather than overriding it. A call through a
        /// SnoopLogPacketData reference therefore reaches the base method, while the typed return
        /// satisfies IDeepCopyable&lt;BTSnoopLogPacketData&gt;. The packet record is copied through
        /// its own DeepCopy.
        /// </summary>
        public new BTSnoopLogPacketData DeepCopy()
        {
            return new BTSnoopLogPacketData(base.bytes)
            {
                btPacketType = this.btPacketType,
                packetRecord = packetRecord.DeepCopy()
            };
        }
    }
}
