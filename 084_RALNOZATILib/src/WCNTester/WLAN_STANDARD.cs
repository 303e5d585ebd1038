/*
 * Selects a WLAN rate or mode as an int-backed enum. CW is -1, and the 11b, 11a, 11n, 11p, 11ac
 * and 11ax entries carry explicit codes 0 to 22.
 */
namespace RALNOZA.TILib.WCNTester
{
    public enum WLAN_STANDARD
    {
        CW = -1,
        RATE_11B_LONG_1_MBPS = 0,
        RATE_11B_LONG_2_MBPS = 1,
        RATE_11B_LONG_5_5_MBPS = 2,
        RATE_11B_LONG_11_MBPS = 3,
        RATE_11B_SHORT_2_MBPS = 4,
        RATE_11B_SHORT_5_5_MBPS = 5,
        RATE_11B_SHORT_11_MBPS = 6,
        RATE_11A_6_MBPS = 7,
        RATE_11A_9_MBPS = 8,
        RATE_11A_12_MBPS = 9,
        RATE_11A_18_MBPS = 10,
        RATE_11A_24_MBPS = 11,
        RATE_11A_36_MBPS = 12,
        RATE_11A_48_MBPS = 13,
        RATE_11A_54_MBPS = 14,

        RATE_11N = 15,

        RATE_11P = 16,

        RATE_11AC = 17,
        RATE_11AC_80P80 = 18,

        RATE_11AX = 19,
        RATE_11AX_80P80 = 20,
        RATE_11AX_OFDMA = 21,
        RATE_11AX_80P80_OFDMA = 22,
        /// <summary>
        /// From here on the values are implicit and continue from 22, so ac80 is 23 and g9_23p4 is
        /// 44. Inserting a member above any of these shifts every later code.
        /// </summary>
        ac80,
        ac80P80,
        ac80P80_Dynamic,
        ac80_Dynamic,
        ax20,
        ax80,
        ax80P80,
        axTonePlan2X,
        axTonePlan2XDcm,
        axTonePlan4X,
        axTonePlan4XDcm,
        axTonePlanOneByFour,
        axTonePlanOneByFourDcm,
        axTonePlanOneByTwo,
        axTonePlanOneByTwoDcm,
        g12_23p4,
        g18_23p4,
        g24_23p4,
        g36_23p4,
        g48_23p4,
        g6_23p4,
        g9_23p4
    }
}
