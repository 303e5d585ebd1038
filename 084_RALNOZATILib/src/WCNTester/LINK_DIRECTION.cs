namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Enum definition to indicate individual link direction for RF routing
    /// </summary>
    public enum LINK_DIRECTION
    {
        /// <summary>
        /// Direct is for links where the direction is not fixed to TX or RX.
        /// </summary>
        Up = 0,
        Down = 1,
        Direct = 2, //Use in the case when the same capacity can be used by TX or RX based on needs. i.e. there is no TX or RX
        LINK_RX,
        RX_DIR,
        UNINIT,
        UPLINK,
        WLAN_TX
    }
}
