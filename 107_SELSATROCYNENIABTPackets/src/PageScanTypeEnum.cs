using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Mandatory Standard Scan.
    /// 
    /// 0x01 = Optional Interlaced Scan.
    /// 
    /// 0x02 – 0xFF = RESERVED
    /// </summary>
    public enum PageScanTypeEnum
    {
        /// <summary>
        /// 0x00 = Mandatory Standard Scan.
        /// </summary>
        Mandatory_Standard_Scan = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Optional_Interlaced_Scan = 1,
        /// <summary>
        /// Stands for the whole range 0x02 to 0xFF.
        /// </summary>
        RESERVED = 2,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPageScanTypeValue = 3,
    };
}
