using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = R0.
    /// 
    /// 0x01 = R1.
    /// 
    /// 0x02 = R2.
    /// 
    /// 0x03 – 0xFF = RESERVED
    /// </summary>
    public enum PageScanRepetitionModeEnum
    {
        /// <summary>
        /// 0x00 = R0.
        /// </summary>
        R0 = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        R1 = 1,
        R2 = 2,
        /// <summary>
        /// Stands for the whole range 0x03 to 0xFF.
        /// </summary>
        RESERVED = 3,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPageScanRepetitionModeValue = 4,
    };
}
