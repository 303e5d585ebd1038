using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = DisplayOnly
    /// 
    /// 0x01 = DisplayYesNo
    /// 
    /// 0x02 = KeyboardOnly
    /// 
    /// 0x03 = NoInputNoOutput
    /// 
    /// 0x04 – 0xFF = RESERVED FOR FUTURE USE
    /// </summary>
    public enum IoCapabilityEnum
    {
        /// <summary>
        /// 0x00 = DisplayOnly
        /// </summary>
        DisplayOnly = 0,
        /// <summary>
        /// Values follow the order of the summary, so each value equals its listed code.
        /// </summary>
        DisplayYesNo = 1,
        KeyboardOnly = 2,
        NoInputNoOutput = 3,
        /// <summary>
        /// One member stands for the whole range 0x04 to 0xFF.
        /// </summary>
        RESERVED_FOR_FUTURE_USE = 4,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidIoCapabilityValue = 5,
    };
}
