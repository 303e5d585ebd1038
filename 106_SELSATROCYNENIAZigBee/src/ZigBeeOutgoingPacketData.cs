/*
 * Outgoing ZigBee packet whose ZigBeePacketType chooses the TABI framing ProtocolTABI adds;
 * DeepCopy keeps that type.
 */
namespace SELSATRO.CYNENIA.ZigBee
{
    public class ZigBeeOutgoingPacketData : Framework.OutgoingPacketData
    {
        public ZigBeePacketDataType ZigBeePacketType;

        public ZigBeeOutgoingPacketData(byte[] bytes) : base(bytes, false)
        {

        }

        public override Framework.OutgoingPacketData DeepCopy()
        {
            // Carries ZigBeePacketType over, since ProtocolTABI sends a packet of any other class
            // unframed.
            return new ZigBeeOutgoingPacketData(bytes) { ZigBeePacketType = this.ZigBeePacketType };
        }
    }
}
