using SELSATRO.CYNENIA.BT;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// BLE Advertising_Phy enum.
    /// </summary>
    public enum AdvertisingPhyEnum : int
    {

        /// <summary>
        /// Reserved for future use
        /// </summary>
        Reserved_for_future_use = 0x00,

        /// <summary>
        /// Advertiser PHY is LE 1M
        /// </summary>
        Advertiser_PHY_is_LE_1M = 0x01,

        /// <summary>
        /// Advertiser PHY is LE 2M
        /// </summary>
        Advertiser_PHY_is_LE_2M = 0x02,

        /// <summary>
        /// Advertiser PHY is LE Coded
        /// </summary>
        Advertiser_PHY_is_LE_Coded = 0x03,

        /// <summary>
        /// Invalid AdvertisingPhy value
        /// </summary>
        InvalidAdvertisingPhyValue = 0x04
    }
}
