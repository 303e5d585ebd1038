using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Unframed
    /// 
    /// 0x01 = Framed
    /// 
    /// 0x02-0xFF = Reserved
    /// </summary>
    public enum IsoFramingEnum
    {
        /// <summary>
        /// 0x00 = Unframed
        /// </summary>
        Unframed = 0x00,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Framed = 0x01,
        /// <summary>
        /// Marks a value that matches no entry. It takes 0x02, the first reserved code.
        /// </summary>
        InvalidIsoFramingValue = 0x02,
    };
}
