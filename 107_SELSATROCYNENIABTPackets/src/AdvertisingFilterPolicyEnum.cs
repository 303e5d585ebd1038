using System.Collections.Generic;
using System.Linq;
using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// BLE Advertising_Filter_Policy enum.
    /// </summary>
    public enum AdvertisingFilterPolicyEnum : int
    {
        /// <summary>
        /// Process scan and connection requests from all devices
        /// </summary>
        Process_scan_and_connection_requests_from_all_devices = 0x00,

        /// <summary>
        /// Process connection requests from all devices and only scan requests from devices that are in the White List
        /// </summary>
        Process_connection_requests_from_all_devices_and_only_scan_requests_from_devices_that_are_in_the_White_List = 0x01,

        /// <summary>
        /// Process scan requests from all devices and only connection requests from devices that are in the White List
        /// </summary>
        Process_scan_requests_from_all_devices_and_only_connection_requests_from_devices_that_are_in_the_White_List = 0x02,

        /// <summary>
        /// Process scan and connection requests only from devices in the White List
        /// </summary>
        Process_scan_and_connection_requests_only_from_devices_in_the_White_List = 0x03,

        /// <summary>
        /// Reserved for future use
        /// </summary>
        Reserved_for_future_use = 0x04,

        /// <summary>
        /// Invalid AdvertisingFilterPolicy value
        /// </summary>
        InvalidAdvertisingFilterPolicyValue = 0x05
    }
}
