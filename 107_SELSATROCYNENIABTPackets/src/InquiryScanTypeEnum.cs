using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Standard Scan (default).
    /// 
    /// 0x01 = Interlaced Scan.
    /// 
    /// 0x02 – 0xFF = RESERVED
    /// </summary>
    public enum InquiryScanTypeEnum
    {
        /// <summary>
        /// 0x00 = Standard Scan (default).
        /// </summary>
        Standard_Scan = 0,
        /// <summary>
        /// 0x01 = Interlaced Scan.
        /// </summary>
        Interlaced_Scan = 1,
        /// <summary>
        /// Stands for the whole range 0x02 to 0xFF.
        /// </summary>
        RESERVED = 2,
        /// <summary>
        /// Marks a value that matches no entry. It is one past RESERVED.
        /// </summary>
        InvalidInquiryScanTypeValue = 3,
    };
}
