using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Sequential
    /// 
    /// 0x01 = Interleaved
    /// 
    /// 0x02-0xFF= Reserved
    /// </summary>
    public enum IsoPackingEnum
    {
        /// <summary>
        /// 0x00 = Sequential
        /// </summary>
        Sequential = 0x00,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Interleaved = 0x01,
        /// <summary>
        /// Marks a value that matches no entry. It takes 0x02, the first reserved code.
        /// </summary>
        InvalidIsoPackingValue = 0x02,
    };
}
