using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = PSEUDO_RANDOM_BIT_SEQUENCE_9
    /// 
    /// 0x01 = ALTERNATING_BITS_11110000
    /// 
    /// 0x02 = ALTERNATING_BITS_10101010
    /// 
    /// 0x03 = PSEUDO_RANDOM_BIT_SEQUENCE_15
    /// 
    /// 0x04 = ALL_ONE_BITS
    /// 
    /// 0x05 = ALL_ZERO_BITS
    /// 
    /// 0x06 = ALTERNATING_BITS_00001111
    /// 
    /// 0x07 = ALTERNATING_BITS_0101
    /// 
    /// 0x08-0xFF = RFU
    /// </summary>
    public enum PayloadPatternEnum
    {
        /// <summary>
        /// 0x00 = PSEUDO_RANDOM_BIT_SEQUENCE_9
        /// </summary>
        PSEUDO_RANDOM_BIT_SEQUENCE_9 = 0,
        /// <summary>
        /// Values equal the listed codes. The order is not grouped by pattern kind: the two
        /// pseudo-random sequences are 0 and 3.
        /// </summary>
        ALTERNATING_BITS_11110000 = 1,
        ALTERNATING_BITS_10101010 = 2,
        PSEUDO_RANDOM_BIT_SEQUENCE_15 = 3,
        ALL_ONE_BITS = 4,
        ALL_ZERO_BITS = 5,
        ALTERNATING_BITS_00001111 = 6,
        ALTERNATING_BITS_0101 = 7,
        /// <summary>
        /// Stands for the whole RFU range 0x08 to 0xFF.
        /// </summary>
        RESERVED = 8,
        /// <summary>
        /// Marks a value that matches no entry. It is one past RESERVED.
        /// </summary>
        InvalidPayloadPatternValue = 9,
    };
}
