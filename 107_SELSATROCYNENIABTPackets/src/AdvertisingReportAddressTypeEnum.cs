using System;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// BLE Advertising_Report_Address_Type enum.
    /// </summary>
    public enum AdvertisingReportAddressTypeEnum : int
    {

        /// <summary>
        /// Public Device Address
        /// hex: 0x00
        /// </summary>
        Public_Device_Address = 0x00,

        /// <summary>
        /// Random Device Address
        /// hex: 0x01
        /// </summary>
        Random_Device_Address = 0x01,

        /// <summary>
        /// Public Identity Address (corresponds to Resolved Private Address)
        /// hex: 0x02
        /// </summary>
        Public_Identity_Address_corresponds_to_Resolved_Private_Address = 0x02,

        /// <summary>
        /// Random (static) Identity Address (corresponds to Resolved Private Address)
        /// hex: 0x03
        /// </summary>
        Random_static_Identity_Address_corresponds_to_Resolved_Private_Address = 0x03,

        /// <summary>
        /// Reserved for future use
        /// hex: 0x04
        /// </summary>
        Reserved_for_future_use = 0x04,

        /// <summary>
        /// No address provided (anonymous advertisement)
        /// hex: 0x05
        /// </summary>
        No_address_provided_anonymous_advertisement = 0x05,

        /// <summary>
        /// Invalid AdvertisingReportAddressType value
        /// hex: 0x06
        /// </summary>
        InvalidAdvertisingReportAddressTypeValue = 0x06
    }
}
