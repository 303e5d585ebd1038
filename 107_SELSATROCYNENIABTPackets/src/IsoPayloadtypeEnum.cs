using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Zero-Length
    /// 
    /// 0x01 = Variable-Length
    /// 
    /// 0x02 = Max Length
    /// 
    /// 0x03-0xFF = Reserved
    /// </summary>
    public enum IsoPayloadtypeEnum
    {
        /// <summary>
        /// 0x00 = Zero-Length
        /// </summary>
        Zero_Length = 0x00,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Variable_Length = 0x01,
        Max_Length = 0x02,
        /// <summary>
        /// Marks a value that matches no entry. It takes 0x03, the first reserved code.
        /// </summary>
        InvalidIsoPayloadtypeValue = 0x03,
    };
}
