/*
 * Received ZigBee packet that carries its TABI packet type alongside the bytes; DeepCopy keeps
 * that type.
 */
namespace SELSATRO.CYNENIA.ZigBee
{
    public class ZigBeeIncomingPacketData : Framework.IncomingPacketData
    {
        public ZigBeePacketDataType ZigBeePacketType;

        public ZigBeeIncomingPacketData(byte[] bytes) : base(bytes, false)
        {

        }

        public override Framework.IncomingPacketData DeepCopy()
        {
            // Passes the same bytes reference to the new object; the base constructor decides
            // whether it is copied.
            return new ZigBeeIncomingPacketData(bytes) { ZigBeePacketType = this.ZigBeePacketType };
        }
    }
}
