using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = FEC is not required
    /// 0x01 = FEC is required
    /// 2 = RFU
    /// </summary>
    public enum FecRequiredEnum
    {
        /// <summary>
        /// 0x00 = FEC is not required
        /// </summary>
        FEC_is_not_required = 0,
        /// <summary>
        /// 0x01 = FEC is required
        /// </summary>
        FEC_is_required = 1,
        /// <summary>
        /// Stands for every reserved code from 2 upward.
        /// </summary>
        RESERVED = 2,
        /// <summary>
        /// Marks a value that matches no entry. It sits just after RESERVED.
        /// </summary>
        InvalidFecRequiredValue = 3,
    };
}
