using System;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x00 = Public Device Address or Public Identity Address
    /// 
    /// 0x01 = Random Device Address or Random (static) Identity Address
    /// </summary>
    public enum PeerAddressTypeEnum
    {
        /// <summary>
        /// 0x00 = Public Device Address or Public Identity Address
        /// </summary>
        Public_Device_Address_or_Public_Identity_Address = 0,
        /// <summary>
        /// Values equal the listed codes.
        /// </summary>
        Random_Device_Address_or_Random_static_Identity_Address = 1,
        /// <summary>
        /// Stands for every code from 2 upward, which the summary does not list.
        /// </summary>
        Reserved_for_future_use = 2,
        /// <summary>
        /// Marks a value that matches no entry.
        /// </summary>
        InvalidPeerAddressTypeValue = 3,
    };
}
