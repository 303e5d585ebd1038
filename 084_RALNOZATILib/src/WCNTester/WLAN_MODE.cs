/*
 * WLAN modes use implicit numbering, so 11b through the last 11ac 80 MHz variant take the values 0
 * to 11, before a second block begins.
 */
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
        /// Numbering restarts at 100, so WIFI_11P_BW10 is 101 and the implicit values climb to 121
        /// at WIFI_MODE_N_HT40.
        /// </summary>
        WIFI_11P_BW5 = 100,
        WIFI_11P_BW10,
        WIFI_11P_BW20,
        WIFI_11AC_160MHz,
        WIFI_11AC_160MHz_C,
        WIFI_11AC_160MHz_NC,
        WIFI_11AC_40MHz,
        WIFI_11AC_40MHz_NC,
        WIFI_11AC_80MHz,
        WIFI_11N_40MHz,
        WIFI_11N_40MHz_NC,
        WIFI_11P,
        WIFI_11P_10MHz,
        WIFI_11P_20MHz,
        WIFI_MODE_AC_1T1R_HT40,
        WIFI_MODE_AC_1T1R_VHT160,
        WIFI_MODE_AC_1T1R_VHT80,
        WIFI_MODE_AC_HT40,
        WIFI_MODE_AC_VHT160,
        WIFI_MODE_AC_VHT80,
        WIFI_MODE_N_1T1R_HT40,
        WIFI_MODE_N_HT40,
        /// <summary>
        /// The composite (MIMO with a reference file) and 11a/11n modes of the older IQ2010 WLAN driver.
        /// </summary>
        WIFI_11N_COMPOSITE = 122,
        /// <summary>
        /// The explicit values 122 to 124 follow straight on from the implicit 121, so the second
        /// block has no gap and no duplicate.
        /// </summary>
        WIFI_11A_11N = 123,
        WIFI_11ABG_11N = 124,
    }
}
