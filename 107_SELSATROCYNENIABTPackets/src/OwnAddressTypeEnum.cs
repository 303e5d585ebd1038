using System;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Public Device Address
    /// 
    /// 0x01 = Random Device Address
    /// 
    /// 2 = Resolvable Private Address if the Controller generates it, or Public Device Address if it cannot [Vol 3] Part C Section 10.7.4.
    /// 
    /// 3 = Resolvable Private Address if the Controller generates it, or LE Set Random Address[Vol 3] Part C Section 10.7.4.
    /// 
    /// 0x04 – 0xFF = Reserved for future use
    /// </summary>
    public enum OwnAddressTypeEnum
    {
        /// <summary>
        /// 0x00 = Public Device Address
        /// </summary>
        Public_Device_Address = 0,
        /// <summary>
        /// Values equal the listed codes. Codes 2 and 3 fall back to a different address when the
        /// controller cannot generate a resolvable one.
        /// </summary>
        Random_Device_Address = 1,
        Resolvable_Private_Address_OR_Public_Address = 2,
        /// <summary>
        /// The fallback for this code is the address set by LE Set Random Address, not the public
        /// address used by code 2.
        /// </summary>
        Resolvable_Private_Address_OR_LE_Set_Random_Address = 3,
        /// <summary>
        /// 0x04 – 0xFF = Reserved for future use
        /// </summary>
        Reserved_for_future_use = 4,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidOwnAddressTypeValue = 5,
    };
}
