using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = P0.
    /// 
    /// 0x01 = P1.
    /// 
    /// 0x02 = P2.
    /// 
    /// 0x03 – 0xFF = RESERVED
    /// </summary>
    public enum PageScanPeriodModeEnum
    {
        /// <summary>
        /// 0x00 = P0.
        /// </summary>
        P0 = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        P1 = 1,
        P2 = 2,
        /// <summary>
        /// Stands for the whole range 0x03 to 0xFF.
        /// </summary>
        RESERVED = 3,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPageScanPeriodModeValue = 4,
    };
}
