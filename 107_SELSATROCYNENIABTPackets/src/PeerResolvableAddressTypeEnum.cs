using System;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Public Device Address
    /// 
    /// 0x01 = Random Device Address
    /// 
    /// 0x02 = Public Identity Address, corresponds to Resolved Private Address in the Controller
    /// 
    /// 0x03 = Random (static) Identity Address, corresponds to Resolved Private Address in the Controller
    /// 
    /// 0x04 – 0xFF = Reserved for future use
    /// </summary>
    public enum PeerResolvableAddressTypeEnum
    {
        /// <summary>
        /// 0x00 = Public Device Address
        /// </summary>
        Public_Device_Address = 0,
        /// <summary>
        /// Values equal the listed codes. Codes 2 and 3 are identity addresses that the controller
        /// matches to a resolved private address.
        /// </summary>
        Random_Device_Address = 1,
        /// <summary>
        /// 0x02 = Public Identity Address, corresponds to Resolved Private Address in the Controller
        /// </summary>
        Public_Identity_Address_corresponds_to_Resolved_Private_Address = 2,
        /// <summary>
        /// 0x03 = Random (static) Identity Address, corresponds to Resolved Private Address in the Controller
        /// </summary>
        Random_static_Identity_Address_corresponds_to_Resolved_Private_Address = 3,
        /// <summary>
        /// 0x04 – 0xFF = Reserved for future use
        /// </summary>
        Reserved_for_future_use = 4,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidPeerResolvableAddressTypeValue = 5,
    };
}
