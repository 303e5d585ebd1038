using System;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Public Identity Address
    /// 
    /// 0x01 = Random (static) Identity Address
    /// 
    /// 0x02 – 0xFF = Reserved for future use
    /// </summary>
    public enum PeerIdentityAddressTypeEnum
    {
        /// <summary>
        /// 0x00 = Public Identity Address
        /// </summary>
        Public_Identity_Address = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Random_static_Identity_Address = 1,
        /// <summary>
        /// 0x02 – 0xFF = Reserved for future use
        /// </summary>
        Reserved_for_future_use = 2,
        /// <summary>
        /// Marks a value that matches no entry. It is one past the reserved member.
        /// </summary>
        InvalidPeerIdentityAddressTypeValue = 3,
    };
}
