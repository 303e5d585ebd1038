using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// BLE Advertising_Data_Status enum.
    /// </summary>
    public enum AdvertisingDataStatusEnum : int
    {
        /// <summary>
        /// Data complete
        /// </summary>
        Data_complete = 0x00,

        /// <summary>
        /// Data incomplete, more data to come
        /// </summary>
        Data_incomplete_more_data_to_come = 0x01,

        /// <summary>
        /// Data incomplete, data truncated, no more to come
        /// </summary>
        Data_incomplete_data_truncated_no_more_to_come = 0x02,

        /// <summary>
        /// Reserved for future use
        /// </summary>
        Reserved_for_future_use = 0x03,

        /// <summary>
        /// Invalid AdvertisingDataStatus value
        /// </summary>
        InvalidAdvertisingDataStatusValue = 0x04
    }
}
