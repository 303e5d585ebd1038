namespace RALNOZA.TILib.WCNTester
{
    public enum WLAN_MODE
    {
        WIFI_11B = 0,
        WIFI_11AG,
        WIFI_11N_HT20,
        WIFI_11N_HT40Minus,
        WIFI_11N_HT40Plus,
        WIFI_11AC_HT20,
        WIFI_11AC_HT40Minus,
        WIFI_11AC_HT40Plus,
        WIFI_11AC_HT80_40low_20low,
        WIFI_11AC_HT80_40low_20high,
        WIFI_11AC_HT80_40high_20low,
        WIFI_11AC_HT80_40high_20high,
        /// <summary>
        /// The 11p modes start at 100, so adding modes before them will not shift their values.
        /// </summary>
        WIFI_11P_BW5 = 100,
        WIFI_11P_BW10,
        WIFI_11P_BW20,
    }
}
