
namespace RALNOZA.TestResource
{
    /// <summary>
    /// Values are grouped in numeric blocks by path kind: 0, 10s, 20s to 30s, 40s to 50s, 100s,
    /// 200s, 500s and 600s.
    /// </summary>
    public enum QTAStationCalPath
    {
        // Cable Calibration
        Cal_Cable = 0,

        // Callbox Signal Paths
        CBMain_RX0 = 10,
        CBMain_TX0 = 11,
        CBAux_RX1 = 12,
        CBMain_RX1 = 13,

        // VSI Signal Paths
        Jammer1_RX0 = 20,   // BB connector
        /// <summary>
        /// Jammer values are not ordered by RX index: RX0 uses 20 and 21, RX3 to RX6 use 22 to 29,
        /// RX1 uses 30 and 31, and RX2 uses 33 and 34.
        /// </summary>
        Jammer2_RX0 = 21,   // BB connector
        Jammer1_RX1 = 30,   // BB connector
        Jammer2_RX1 = 31,   // BB connector
        /// <summary>
        /// GPS_GPSRX takes 32 inside the jammer range, so new jammer paths must avoid it.
        /// </summary>
        GPS_GPSRX = 32,
        Jammer1_RX2 = 33,   // BB connector
        Jammer2_RX2 = 34,   // BB connector
        Jammer1_RX3 = 22,   // BB connector
        Jammer2_RX3 = 23,   // BB connector
        Jammer1_RX4 = 24,   // BB connector
        Jammer2_RX4 = 25,   // BB connector
        Jammer1_RX5 = 26,   // BB connector
        Jammer2_RX5 = 27,   // BB connector
        Jammer1_RX6 = 28,   // BB connector
        Jammer2_RX6 = 29,   // BB connector
        /// <summary>
        /// RX7 continues at 35 and 36 after RX2, not after RX6.
        /// </summary>
        Jammer1_RX7 = 35,
        Jammer2_RX7 = 36,

        // Powermeter Signal Paths
        TX0_PM = 40,
        TX0_SA = 41,

        TX1_PM = 42,
        TX1_SA = 43,

        /// <summary>
        /// CB_PM takes 44 between the TX1 and TX2 pairs, so TX pairs from TX2 onward start at 45.
        /// </summary>
        CB_PM = 44,

        TX2_PM = 45,
        TX2_SA = 46,

        TX3_PM = 47,
        TX3_SA = 48,

        /// <summary>
        /// Each TX pair from TX2 on takes two consecutive values, PM then SA, e.g. TX4 is 49 and
        /// 50.
        /// </summary>
        TX4_PM = 49,
        TX4_SA = 50,

        TX5_PM = 51,
        TX5_SA = 52,

        TX6_PM = 53,
        TX6_SA = 54,

        TX7_PM = 55,
        TX7_SA = 56,

        // Radiated Gain Paths
        Radiated_HornVPol_Uplink = 100,        // V Pol in chamber, UEStationPower measured
        /// <summary>
        /// Duplicate values compile silently as aliases, so each new member in this enum needs a
        /// value no other member has.
        /// </summary>
        Radiated_HornHPol_Uplink = 101,        // H Pol in chamber, UEStationPower measured
        Radiated_HornVPol_Downlink = 102,      // V Pol in chamber, TotalPower measured
        Radiated_HornHPol_Downlink = 103,      // H Pol in chamber, TotalPower measured
        Radiated_LinkAnt_Callbox = 104,        // Link antenna connected to Callbox main port, TotalPower measured

        // PM Horn Cals
        Radiated_HornVPol_PM = 200,
        Radiated_HornHPol_PM = 201,

        // GPS Cal Paths
        Conducted_GPS_L1 = 500,
        Radiated_HornVPol_GPS_L1 = 501,
        Radiated_HornHPol_GPS_L1 = 502,
        /// <summary>
        /// Radiated_VminusH shares the GPS block at 503.
        /// </summary>
        Radiated_VminusH = 503,

        // Radiated Station Cal - lmitied output power (5.4.3b)
        Radiated_VPol_Uplink_1 = 600,       // V-Pol in chamber, UEStationPower measured
        /// <summary>
        /// The _1 set uses 600 to 603 and the _2 set uses 604 to 607, in the same order.
        /// </summary>
        Radiated_HPol_Uplink_1 = 601,       // H-Pol in chamber, UEStationPower measured
        Radiated_VPol_Downlink_1 = 602,     // V-Pol in chamber, UEStationPower measured
        Radiated_HPol_Downlink_1 = 603,     // H-Pol in chamber, UEStationPower measured
        Radiated_VPol_Uplink_2 = 604,       // V-Pol in chamber, UEStationPower measured
        Radiated_HPol_Uplink_2 = 605,       // H-Pol in chamber, UEStationPower measured
        Radiated_VPol_Downlink_2 = 606,     // V-Pol in chamber, UEStationPower measured
        Radiated_HPol_Downlink_2 = 607,     // H-Pol in chamber, UEStationPower measured

    }
}
