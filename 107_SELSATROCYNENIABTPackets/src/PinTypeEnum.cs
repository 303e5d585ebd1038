using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Variable PIN.
    /// 
    /// 0x01 = Fixed PIN
    /// </summary>
    public enum PinTypeEnum
    {
        /// <summary>
        /// 0x00 = Variable PIN.
        /// </summary>
        Variable_PIN = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Fixed_PIN = 1,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPinTypeValue = 2,
    };
}
