namespace QRCT.GUI
{
    /// <summary>
    /// The WLAN chip ids the Gen6 PTT page passes to setRateComboBoxContents (the chip number itself).
    /// </summary>
    public enum ProcessorIds
    {
        WLAN_WCN1312 = 1312,
        WLAN_WCN1313 = 1313,
        WLAN_WCN1314 = 1314,
        WLAN_WCN3660 = 3660,
        WLAN_WCN3680 = 3680
    }

    /// <summary>
    /// The FTM WLAN chain select values sent with the set-chain command (the phone's order).
    /// </summary>
    public enum PHY_CHAIN_SELECT
    {
        PHY_CHAIN_SEL_R0_ON = 0,
        PHY_CHAIN_SEL_R1_ON = 1,
        PHY_CHAIN_SEL_R0R1_ON = 2,
        PHY_CHAIN_SEL_T0_ON = 3,
        PHY_CHAIN_SEL_T0_R1_ON = 4,
        PHY_CHAIN_SEL_NO_RX_TX = 5
    }
}
