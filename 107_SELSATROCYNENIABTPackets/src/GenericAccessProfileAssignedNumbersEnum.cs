using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// 0x01 Flags
    /// 
    /// 0x02 Incomplete List of 16-bit Service Class UUIDs
    /// 
    /// 0x03 Complete List of 16-bit Service Class UUIDs
    /// 
    /// 0x04 Incomplete List of 32-bit Service Class UUIDs
    /// 
    /// 0x05 Complete List of 32-bit Service Class UUIDs
    /// 
    /// 0x06 Incomplete List of 128-bit Service Class UUIDs
    /// 
    /// 0x07 Complete List of 128-bit Service Class UUIDs
    /// 
    /// 0x08 Shortened Local Name
    /// 
    /// 0x09 Complete Local Name
    /// </summary>
    public enum GenericAccessProfileAssignedNumbersEnum
    {
        /// <summary>
        /// 0x01 Flags
        /// </summary>
        FLAGS = 0,
        /// <summary>
        /// Member values start at 0 with FLAGS, while the codes in the summary start at 0x01. A
        /// member's value is therefore one less than its listed code, so COMPLETE_LOCAL_NAME is 8
        /// against the listed 0x09.
        /// </summary>
        INCOMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS = 1,
        COMPLETE_LIST_OF_16_BIT_SERVICE_CLASS_UUIDS = 2,
        INCOMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS = 3,
        COMPLETE_LIST_OF_32_BIT_SERVICE_CLASS_UUIDS = 4,
        INCOMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS = 5,
        COMPLETE_LIST_OF_128_BIT_SERVICE_CLASS_UUIDS = 6,
        SHORTENED_LOCAL_NAME = 7,
        COMPLETE_LOCAL_NAME = 8,
        /// <summary>
        /// Marks a value that matches no entry. It is one past COMPLETE_LOCAL_NAME.
        /// </summary>
        InvalidGenericAccessProfileAssignedNumbersValue = 9,
    };
}
