using System;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Public Device Address
    /// 
    /// 0x01 = Random Device Address
    /// 
    /// 2 = Resolvable Private Address if the Controller generates it, or Public Device Address if it can not (see [Vol 3] Part C, Section 10.7.4).
    /// 
    /// 3 = Resolvable Private Address if the Controller generates it, or LE Set Advertising Random Address if it can not (see Section 7.8.55)
    /// 
    /// 0x04 – 0xFF = Reserved for future use
    /// </summary>
    public enum ExtendedAdvertisingOwnAddressTypeEnum
    {
        /// <summary>
        /// 0x00 = Public Device Address
        /// </summary>
        Public_Device_Address = 0,
        /// <summary>
        /// Values 1 to 3 follow Public_Device_Address in the order of the summary, so the numeric
        /// value of each member is the code listed there.
        /// </summary>
        Random_Device_Address = 1,
        Resolvable_Private_Address_OR_Public_Address = 2,
        Resolvable_Private_Address_OR_LE_Set_Advertising_Random_Address = 3,
        /// <summary>
        /// One member stands for the whole reserved range 0x04 to 0xFF, so a reserved code is not
        /// kept as its exact value.
        /// </summary>
        Reserved_for_future_use = 4,
        /// <summary>
        /// Marks a value that matches no entry. It is the last member, one past
        /// Reserved_for_future_use.
        /// </summary>
        InvalidExtendedAdvertisingOwnAddressTypeValue = 5,
    };
}
