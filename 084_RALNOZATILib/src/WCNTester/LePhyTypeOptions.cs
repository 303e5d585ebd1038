namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Phy Types
    /// </summary>
    public enum LePhyTypeOptions
    {
        /// <summary> PHY type 1, 1Mbps </summary>
        LE_1M_PHY = 1,
        /// <summary> PHY type 2, 2Mbps </summary>
        LE_2M_PHY = 2,
        /// <summary> PHY type 3, Coded PHY, S=8 </summary>
        LE_Coded_PHY_S8 = 3,
        /// <summary> PHY type 4, Coded PHY, S=2 </summary>
        LE_Coded_PHY_S2 = 4,
        /// <summary> PHY type 6, 2000 kHz Channel Spacing, 2.0 Mbps </summary>
        LE_HS_2M = 6,
        /// <summary> PHY type 7, 3000 kHz Channel Spacing, 3.0 Mbps </summary>
        LE_HS_3M = 7,
        /// <summary> PHY type 8, 4000 kHz Channel Spacing, 4.0 Mbps </summary>
        LE_HS_4M = 8,
        /// <summary> PHY type 9, 5000 kHz Channel Spacing, 5.0 Mbps </summary>
        LE_HS_5M = 9,
        /// <summary> PHY type 10, 6000 kHz Channel Spacing, 6.0 Mbps </summary>
        LE_HS_6M = 10,
        /// <summary> The older LE high-speed PHY types (Matlab LEHS2, LEHS3, LEHS5, LEHS6; LE_HS_2M is LEHS4) </summary>
        LE_HS_LR_LRUC = 11,
        LE_HS_LR_SS = 12,
        LE_HS_1M = 13,
        LE_HS_CS = 14,
    }
}
