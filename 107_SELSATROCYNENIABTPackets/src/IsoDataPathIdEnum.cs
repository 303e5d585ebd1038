using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = HCI
    /// 
    /// 0x01 = Logical Channel Number
    /// 
    /// 0x02 = Disabled
    /// 
    /// 0x03 - 0xFE = Reserved
    /// 
    /// 0xFF = Invalid Option
    /// </summary>
    public enum IsoDataPathIdEnum
    {
        /// <summary>
        /// 0x00 = HCI
        /// </summary>
        HCI = 0x00,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Logical_Channel_Number = 0x01,
        Disabled = 0x02,
        /// <summary>
        /// Marks a value that matches no entry. It takes 0x03, inside the listed reserved range,
        /// not the listed 0xFF.
        /// </summary>
        InvalidIsoDataPathIdValue = 0x03,
    };
}
