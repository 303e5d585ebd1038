using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Scanning disabled
    /// 
    /// 0x01 = Scanning enabled
    /// 
    /// 0x02 – 0xFF = Reserved for future use
    /// </summary>
    public enum LeScanEnableEnum
    {
        /// <summary>
        /// 0x00 = Scanning disabled
        /// </summary>
        Scanning_disabled = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Scanning_enabled = 1,
        /// <summary>
        /// One member stands for the whole range 0x02 to 0xFF.
        /// </summary>
        Reserved_for_future_use = 2,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidLeScanEnableValue = 3,
    };
}
