using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = No Loopback mode enabled (default)
    /// 
    /// 0x01 = Enable Local Loopback
    /// 
    /// 0x02 = Enable Remote Loopback
    /// 
    /// 0x03 – 0xFF = RESERVED
    /// </summary>
    public enum LoopbackModeEnum
    {
        /// <summary>
        /// 0x00 = No Loopback mode enabled (default)
        /// </summary>
        No_Loopback_mode_enabled = 0,
        /// <summary>
        /// 0x01 = Enable Local Loopback
        /// </summary>
        Enable_Local_Loopback = 1,
        /// <summary>
        /// 0x02 = Enable Remote Loopback
        /// </summary>
        Enable_Remote_Loopback = 2,
        /// <summary>
        /// Stands for the whole range 0x03 to 0xFF. 0, no loopback, is the default.
        /// </summary>
        RESERVED = 3,
        /// <summary>
        /// Marks a value that matches no entry. It is one past RESERVED.
        /// </summary>
        InvalidLoopbackModeValue = 4,
    };
}
