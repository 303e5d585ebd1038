using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = LE Supported (Host) Disabled.
    /// 
    /// 0x01 = LE Supported (Host) Enabled.
    /// 
    /// 0x02 – 0xFF = RESERVED
    /// </summary>
    public enum LeSupportHostEnum
    {
        /// <summary>
        /// 0x00 = LE Supported (Host) Disabled.
        /// </summary>
        LE_Supported_Host_disabled = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        LE_Supported_Host_enabled = 1,
        /// <summary>
        /// Stands for the whole range 0x02 to 0xFF.
        /// </summary>
        RESERVED = 2,
        /// <summary>
        /// Marks a value that matches no entry. It is one past RESERVED.
        /// </summary>
        InvalidLeSupportHostValue = 3,
    };
}
