using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Mandatory Page Scan Mode.
    /// 
    /// 0x01 = Optional Page Scan Mode I.
    /// 
    /// 0x02 = Optional Page Scan Mode II.
    /// 
    /// 0x03 = Optional Page Scan Mode III.
    /// 
    /// 0x04 – 0xFF = RESERVED
    /// </summary>
    public enum PageScanModeEnum
    {
        /// <summary>
        /// 0x00 = Mandatory Page Scan Mode.
        /// </summary>
        Mandatory_Page_Scan_Mode = 0,
        /// <summary>
        /// Values equal the listed codes. 0 is the mandatory mode, and 1 to 3 are the optional
        /// modes in order.
        /// </summary>
        Optional_Page_Scan_Mode_I = 1,
        Optional_Page_Scan_Mode_II = 2,
        Optional_Page_Scan_Mode_III = 3,
        /// <summary>
        /// Stands for the whole range 0x04 to 0xFF.
        /// </summary>
        RESERVED = 4,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPageScanModeValue = 5,
    };
}
