/*
 * Turns one 8-DPSK transmit power level enum value into a short text label in dBm, such as "7dBm"
 * or "-42dBm", for display alongside the Command Complete packet for Read Enhanced Transmit Power
 * Level. The only method is a static lookup that keeps no state, so it can be called in any order
 * and from any number of places. It compares the value with named members in two runs: first 0
 * through 20 dBm, then -100 up through -1 dBm. The first member that matches decides the result. A
 * value that matches none of them gets a fixed fallback sentence instead of a dBm label.
 */
using System.Reflection; // To Use the "Assembly" Methods
using SELSATRO.Framework;


namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The Command Complete for Read Enhanced Transmit Power Level return the transmit
    /// power level for the specified connection handle.
    /// Note: This can be used to determine the transmit power levels supported by the
    /// controller.
    /// If the controller supports both GFSK and 8-DPSK PHY transmissions, then Tx_Pwr_Level_0_dBm, Tx_Pwr_Level_1_dBm, ... ,and Tx_Pwr_Level_4_dBm are supported.
    /// If the controller supports 8-DPSK or 4-DQPSK, but not GFSK PHY transmissions,
    /// then Tx_Pwr_Level_1_dBm,... ,and Tx_Pwr_Level_4_dBm are supported.
    /// If the controller supports GFSK, but not 8-DPSK or 4-DQPSK, PHY transmissions, then
    /// Tx_Pwr_Level_Minus_6_dBm, ...
    /// 
    /// The Minimum Tx power ≤ –20 dBm
    /// The Tx power step sizes may be constant, linear, or piecewise linear. However, the
    /// Tx power resolution must be ≤ 4 dBm for each transmit power level
    /// The Maximum Tx power:
    /// • Power Class 2 ≤ 4 dBm
    /// • Power Class 1.5 Constant ≤ 4 dBm, Adjustable (0 to +20 dBm)
    /// • Power Class 1.5 Adjustable (–20 to +10 dBm)  ≤ +10 dBm, Adjustable (0 to +20 dBm)
    /// • Power Class 1 Constant ≤ 20 dBm, Adjustable (0 to +20 dBm)
    /// • Power Class 1 Adjustable* ≤ 20 dBm, Adjustable (0 to +20 dBm)*
    /// </summary>
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {


            public static partial class TransmitPowerLevel8dpskInfo
            {

                /// <summary>
                /// Finds the label by testing enumItem for equality against each member in turn and
                /// returning at the first match, so the label is the member's number followed by
                /// "dBm", with a leading minus sign for negative levels and no space in between.
                /// The order of checks fixes how many comparisons a value costs. For example,
                /// Tx_PWR_Level_MINUS_20_dBm first passes the 21 positive checks and then the 80
                /// checks from -100 to -21, matches on the 102nd test and returns "-20dBm".
                /// Tx_PWR_Level_MINUS_1_dBm is the last match, on test 121. A C# enum parameter can
                /// hold any value of its underlying type, including numbers cast in that have no
                /// name, so the fallthrough below is a real path. Because an enum is a value type,
                /// enumItem cannot be null.
                /// </summary>
                public static string TransmitPowerLevel8dpskToString(TransmitPowerLevel8dpskEnum enumItem)
                {
                    //Tx_Pwr_Level_0_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_0_dBm)
                        return "0dBm";
                    
                    //Tx_PWR_Level_1_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_1_dBm)
                        return "1dBm";
                    
                    //Tx_PWR_Level_2_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_2_dBm)
                        return "2dBm";
                    
                    //Tx_PWR_Level_3_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_3_dBm)
                        return "3dBm";
                    
                    //Tx_PWR_Level_4_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_4_dBm)
                        return "4dBm";
                    
                    //Tx_PWR_Level_5_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_5_dBm)
                        return "5dBm";
                    
                    //Tx_PWR_Level_6_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_6_dBm)
                        return "6dBm";
                    
                    //Tx_PWR_Level_7_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_7_dBm)
                        return "7dBm";
                    
                    //Tx_PWR_Level_8_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_8_dBm)
                        return "8dBm";
                    
                    //Tx_PWR_Level_9_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_9_dBm)
                        return "9dBm";
                    
                    //Tx_PWR_Level_10_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_10_dBm)
                        return "10dBm";
                    
                    //Tx_PWR_Level_11_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_11_dBm)
                        return "11dBm";
                    
                    //Tx_PWR_Level_12_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_12_dBm)
                        return "12dBm";
                    
                    //Tx_PWR_Level_13_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_13_dBm)
                        return "13dBm";
                    
                    //Tx_PWR_Level_14_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_14_dBm)
                        return "14dBm";
                    
                    //Tx_PWR_Level_15_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_15_dBm)
                        return "15dBm";
                    
                    //Tx_PWR_Level_16_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_16_dBm)
                        return "16dBm";
                    
                    //Tx_PWR_Level_17_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_17_dBm)
                        return "17dBm";
                    
                    //Tx_PWR_Level_18_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_18_dBm)
                        return "18dBm";
                    
                    //Tx_PWR_Level_19_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_19_dBm)
                        return "19dBm";
                    
                    //Tx_PWR_Level_20_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_20_dBm)
                        return "20dBm";
                    
                    //Tx_PWR_Level_MINUS_100_dBm_8DPSK 
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_100_dBm)
                        return "-100dBm";
                    
                    //Tx_PWR_Level_MINUS_99_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_99_dBm)
                        return "-99dBm";
                    
                    //Tx_PWR_Level_MINUS_98_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_98_dBm)
                        return "-98dBm";
                    
                    //Tx_PWR_Level_MINUS_97_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_97_dBm)
                        return "-97dBm";
                    
                    //Tx_PWR_Level_MINUS_96_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_96_dBm)
                        return "-96dBm";
                    
                    //Tx_PWR_Level_MINUS_95_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_95_dBm)
                        return "-95dBm";
                    
                    //Tx_PWR_Level_MINUS_94_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_94_dBm)
                        return "-94dBm";
                    
                    //Tx_PWR_Level_MINUS_93_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_93_dBm)
                        return "-93dBm";
                    
                    //Tx_PWR_Level_MINUS_92_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_92_dBm)
                        return "-92dBm";
                    
                    //Tx_PWR_Level_MINUS_91_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_91_dBm)
                        return "-91dBm";
                    
                    //Tx_PWR_Level_MINUS_90_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_90_dBm)
                        return "-90dBm";
                    
                    //Tx_PWR_Level_MINUS_89_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_89_dBm)
                        return "-89dBm";
                    
                    //Tx_PWR_Level_MINUS_88_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_88_dBm)
                        return "-88dBm";
                    
                    //Tx_PWR_Level_MINUS_87_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_87_dBm)
                        return "-87dBm";
                    
                    //Tx_PWR_Level_MINUS_86_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_86_dBm)
                        return "-86dBm";
                    
                    //Tx_PWR_Level_MINUS_85_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_85_dBm)
                        return "-85dBm";
                    
                    //Tx_PWR_Level_MINUS_84_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_84_dBm)
                        return "-84dBm";
                    
                    //Tx_PWR_Level_MINUS_83_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_83_dBm)
                        return "-83dBm";
                    
                    //Tx_PWR_Level_MINUS_82_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_82_dBm)
                        return "-82dBm";
                    
                    //Tx_PWR_Level_MINUS_81_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_81_dBm)
                        return "-81dBm";
                    
                    //Tx_PWR_Level_MINUS_80_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_80_dBm)
                        return "-80dBm";
                    
                    //Tx_PWR_Level_MINUS_79_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_79_dBm)
                        return "-79dBm";
                    
                    //Tx_PWR_Level_MINUS_78_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_78_dBm)
                        return "-78dBm";
                    
                    //Tx_PWR_Level_MINUS_77_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_77_dBm)
                        return "-77dBm";
                    
                    //Tx_PWR_Level_MINUS_76_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_76_dBm)
                        return "-76dBm";
                    
                    //Tx_PWR_Level_MINUS_75_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_75_dBm)
                        return "-75dBm";
                    
                    //Tx_PWR_Level_MINUS_74_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_74_dBm)
                        return "-74dBm";
                    
                    //Tx_PWR_Level_MINUS_73_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_73_dBm)
                        return "-73dBm";
                    
                    //Tx_PWR_Level_MINUS_72_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_72_dBm)
                        return "-72dBm";
                    
                    //Tx_PWR_Level_MINUS_71_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_71_dBm)
                        return "-71dBm";
                    
                    //Tx_PWR_Level_MINUS_70_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_70_dBm)
                        return "-70dBm";
                    
                    //Tx_PWR_Level_MINUS_69_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_69_dBm)
                        return "-69dBm";
                    
                    //Tx_PWR_Level_MINUS_68_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_68_dBm)
                        return "-68dBm";
                    
                    //Tx_PWR_Level_MINUS_67_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_67_dBm)
                        return "-67dBm";
                    
                    //Tx_PWR_Level_MINUS_66_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_66_dBm)
                        return "-66dBm";
                    
                    //Tx_PWR_Level_MINUS_65_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_65_dBm)
                        return "-65dBm";
                    
                    //Tx_PWR_Level_MINUS_64_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_64_dBm)
                        return "-64dBm";
                    
                    //Tx_PWR_Level_MINUS_63_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_63_dBm)
                        return "-63dBm";
                    
                    //Tx_PWR_Level_MINUS_62_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_62_dBm)
                        return "-62dBm";
                    
                    //Tx_PWR_Level_MINUS_61_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_61_dBm)
                        return "-61dBm";
                    
                    //Tx_PWR_Level_MINUS_60_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_60_dBm)
                        return "-60dBm";
                    
                    //Tx_PWR_Level_MINUS_59_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_59_dBm)
                        return "-59dBm";
                    
                    //Tx_PWR_Level_MINUS_58_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_58_dBm)
                        return "-58dBm";
                    
                    //Tx_PWR_Level_MINUS_57_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_57_dBm)
                        return "-57dBm";
                    
                    //Tx_PWR_Level_MINUS_56_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_56_dBm)
                        return "-56dBm";
                    
                    //Tx_PWR_Level_MINUS_55_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_55_dBm)
                        return "-55dBm";
                    
                    //Tx_PWR_Level_MINUS_54_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_54_dBm)
                        return "-54dBm";
                    
                    //Tx_PWR_Level_MINUS_53_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_53_dBm)
                        return "-53dBm";
                    
                    //Tx_PWR_Level_MINUS_52_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_52_dBm)
                        return "-52dBm";
                    
                    //Tx_PWR_Level_MINUS_51_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_51_dBm)
                        return "-51dBm";
                    
                    //Tx_PWR_Level_MINUS_50_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_50_dBm)
                        return "-50dBm";
                    
                    //Tx_PWR_Level_MINUS_49_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_49_dBm)
                        return "-49dBm";
                    
                    //Tx_PWR_Level_MINUS_48_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_48_dBm)
                        return "-48dBm";
                    
                    //Tx_PWR_Level_MINUS_47_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_47_dBm)
                        return "-47dBm";
                    
                    //Tx_PWR_Level_MINUS_46_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_46_dBm)
                        return "-46dBm";
                    
                    //Tx_PWR_Level_MINUS_45_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_45_dBm)
                        return "-45dBm";
                    
                    //Tx_PWR_Level_MINUS_44_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_44_dBm)
                        return "-44dBm";
                    
                    //Tx_PWR_Level_MINUS_43_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_43_dBm)
                        return "-43dBm";
                    
                    //Tx_PWR_Level_MINUS_42_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_42_dBm)
                        return "-42dBm";
                    
                    //Tx_PWR_Level_MINUS_41_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_41_dBm)
                        return "-41dBm";
                    
                    //Tx_PWR_Level_MINUS_40_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_40_dBm)
                        return "-40dBm";
                    
                    //Tx_PWR_Level_MINUS_39_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_39_dBm)
                        return "-39dBm";
                    
                    //Tx_PWR_Level_MINUS_38_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_38_dBm)
                        return "-38dBm";
                    
                    //Tx_PWR_Level_MINUS_37_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_37_dBm)
                        return "-37dBm";
                    
                    //Tx_PWR_Level_MINUS_36_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_36_dBm)
                        return "-36dBm";
                    
                    //Tx_PWR_Level_MINUS_35_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_35_dBm)
                        return "-35dBm";
                    
                    //Tx_PWR_Level_MINUS_34_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_34_dBm)
                        return "-34dBm";
                    
                    //Tx_PWR_Level_MINUS_33_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_33_dBm)
                        return "-33dBm";
                    
                    //Tx_PWR_Level_MINUS_32_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_32_dBm)
                        return "-32dBm";
                    
                    //Tx_PWR_Level_MINUS_31_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_31_dBm)
                        return "-31dBm";
                    
                    //Tx_PWR_Level_MINUS_30_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_30_dBm)
                        return "-30dBm";
                    
                    //Tx_PWR_Level_MINUS_29_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_29_dBm)
                        return "-29dBm";
                    
                    //Tx_PWR_Level_MINUS_28_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_28_dBm)
                        return "-28dBm";
                    
                    //Tx_PWR_Level_MINUS_27_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_27_dBm)
                        return "-27dBm";
                    
                    //Tx_PWR_Level_MINUS_26_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_26_dBm)
                        return "-26dBm";
                    
                    //Tx_PWR_Level_MINUS_25_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_25_dBm)
                        return "-25dBm";
                    
                    //Tx_PWR_Level_MINUS_24_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_24_dBm)
                        return "-24dBm";
                    
                    //Tx_PWR_Level_MINUS_23_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_23_dBm)
                        return "-23dBm";
                    
                    //Tx_PWR_Level_MINUS_22_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_22_dBm)
                        return "-22dBm";
                    
                    //Tx_PWR_Level_MINUS_21_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_21_dBm)
                        return "-21dBm";
                    
                    //Tx_PWR_Level_MINUS_20_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_20_dBm)
                        return "-20dBm";
                    
                    //Tx_PWR_Level_MINUS_19_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_19_dBm)
                        return "-19dBm";
                    
                    //Tx_PWR_Level_MINUS_18_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_18_dBm)
                        return "-18dBm";
                    
                    //Tx_PWR_Level_MINUS_17_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_17_dBm)
                        return "-17dBm";
                    
                    //Tx_PWR_Level_MINUS_16_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_16_dBm)
                        return "-16dBm";
                    
                    //Tx_PWR_Level_MINUS_15_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_15_dBm)
                        return "-15dBm";
                    
                    //Tx_PWR_Level_MINUS_14_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_14_dBm)
                        return "-14dBm";
                    
                    //Tx_PWR_Level_MINUS_13_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_13_dBm)
                        return "-13dBm";
                    
                    //Tx_PWR_Level_MINUS_12_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_12_dBm)
                        return "-12dBm";
                    
                    //Tx_PWR_Level_MINUS_11_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_11_dBm)
                        return "-11dBm";
                    
                    //Tx_PWR_Level_MINUS_10_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_10_dBm)
                        return "-10dBm";
                    
                    //Tx_PWR_Level_MINUS_9_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_9_dBm)
                        return "-9dBm";
                    
                    //Tx_PWR_Level_MINUS_8_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_8_dBm)
                        return "-8dBm";
                    
                    //Tx_PWR_Level_MINUS_7_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_7_dBm)
                        return "-7dBm";
                    
                    //Tx_PWR_Level_MINUS_6_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_6_dBm)
                        return "-6dBm";
                    
                    //Tx_PWR_Level_MINUS_5_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_5_dBm)
                        return "-5dBm";
                    
                    //Tx_PWR_Level_MINUS_4_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_4_dBm)
                        return "-4dBm";
                    
                    //Tx_PWR_Level_MINUS_3_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_3_dBm)
                        return "-3dBm";
                    
                    //Tx_PWR_Level_MINUS_2_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_2_dBm)
                        return "-2dBm";
                    
                    //Tx_PWR_Level_MINUS_1_dBm_8DPSK
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_1_dBm)
                        return "-1dBm";
                    
                    // Reached only when enumItem equals none of the 121 members tested above, for
                    // instance an integer cast to the enum that matches no named level. The text
                    // returned here is a sentence rather than a number with a "dBm" suffix. Code
                    // that reads a level back out of the returned string has to check for this
                    // text first.
                    return "Invalid TransmitPowerLevel8dpsk Value";
                }
            }


        }
    }
}
