namespace SELSATRO.Framework
{
    public abstract partial class PacketBase
    {
        /// <summary>
        /// Bits of Flags that say which way a packet went; apart from the PacketStateFlag bits.
        /// </summary>
        public enum EnumPacketFlags : uint
        {
            PACKET_FLAG_DIRECTION_INBOUND = 0x100,
            PACKET_FLAG_DIRECTION_OUTBOUND = 0x200
        }
    }
}
