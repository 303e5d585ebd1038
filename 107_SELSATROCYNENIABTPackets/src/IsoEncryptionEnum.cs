using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Unencrypted
    /// 
    /// 0x01  = Encrypted
    /// 
    /// 0x02-0xFF = Reserved
    /// </summary>
    public enum IsoEncryptionEnum
    {
        /// <summary>
        /// 0x00 = Unencrypted
        /// </summary>
        Unencrypted = 0x00,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Encrypted = 0x01,
        /// <summary>
        /// Marks a value that matches no entry. It takes 0x02, the first reserved code.
        /// </summary>
        InvalidIsoEncryptionValue = 0x02,
    };
}
