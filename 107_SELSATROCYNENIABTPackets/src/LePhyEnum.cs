using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x01 = LE 1M
    /// 
    /// 0x02 = LE 2M
    /// 
    /// 0x03 = LE Coded
    /// 
    /// 0x04 = QHS-P
    /// 
    /// 0x05-0xFF = Reserved for future use
    /// </summary>
    public enum LePhyEnum
    {
        /// <summary>
        /// 0x01 = LE 1M
        /// </summary>
        LE_1M = 0,
        /// <summary>
        /// Member values start at 0, while the listed codes start at 0x01.
        /// </summary>
        LE_2M = 1,
        LE_Coded = 2,
        Reserved_for_future_use = 3,
        /// <summary>
        /// QHS_P comes after the reserved member, so its value of 4 matches its listed code 0x04.
        /// </summary>
        QHS_P = 4,
        /// <summary>
        /// Marks a value that matches no entry. It is one past QHS_P.
        /// </summary>
        InvalidLePhyValue = 5,
    };
}
