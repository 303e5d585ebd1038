using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// BLE Advertising_Enable enum.
    /// </summary>
    public enum AdvertisingEnableEnum : int
    {
        /// <summary>
        /// Advertising is disabled
        /// </summary>
        Advertising_is_disabled = 0x00,

        /// <summary>
        /// Advertising is enabled
        /// </summary>
        Advertising_is_enabled = 0x01,

        /// <summary>
        /// Reserved for future use
        /// </summary>
        Reserved_for_future_use = 0x02,

        /// <summary>
        /// Invalid AdvertisingEnable value
        /// </summary>
        InvalidAdvertisingEnableValue = 0x03
    }
}
