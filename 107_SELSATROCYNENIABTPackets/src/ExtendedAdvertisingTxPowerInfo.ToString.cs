/*
 * Turns a power-level enum member into the short text shown for it, such as "10dBm", "-10dBm" or
 * "Host has no preference". ExtendedAdvertisingTxPowerToString tests the argument against one
 * named member after another in a chain of if statements. It returns at the first match, so at
 * most 255 comparisons run before the fallback text. Each text equals the right-hand side of the
 * matching line in the ExtendedAdvertisingTxPowerToDescription legend, and
 * ExtendedAdvertisingTxPowerToValue gives the numeric code for the same member. The method holds
 * no state and needs no particular call order.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The ExtendedAdvertisingTxPowerInfo class.
    /// </summary>
    public static partial class ExtendedAdvertisingTxPowerInfo
    {
        /// <summary>
        /// ExtendedAdvertisingTxPowerToString
        /// </summary>
        /// <param name="enumItem">
        /// The enum you want to convert.
        /// </param>
        public static string ExtendedAdvertisingTxPowerToString(ExtendedAdvertisingTxPowerEnum enumItem)
        {
            // The checks run in the order of the numeric codes: 0 to 126 dBm first, then the
            // no-preference member, then −127 up to −1 dBm. The member for N dBm (N from 0 to 126)
            // is found on comparison N + 1, and the member for −K dBm on comparison 256 − K. Each
            // branch returns at once, so no later check sees an argument that has already matched.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_0_dBm)
            {
                // Non-negative levels get no plus sign and no space before the unit: the result is
                // "0dBm", not "+0 dBm". Anything that compares against this text has to use
                // exactly this form.
                return "0dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_1_dBm)
            {
                // Worked example: Tx_PWR_Level_1_dBm fails the 0 dBm test, matches on the second
                // comparison and yields "1dBm", which is four characters.
                return "1dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_2_dBm)
            {
                return "2dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_3_dBm)
            {
                return "3dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_4_dBm)
            {
                return "4dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_5_dBm)
            {
                return "5dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_6_dBm)
            {
                return "6dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_7_dBm)
            {
                return "7dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_8_dBm)
            {
                return "8dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_9_dBm)
            {
                return "9dBm";
            }

            // From 10 dBm on, the figure has two digits and is not padded, so "9dBm" and "10dBm"
            // differ in length. Compared as plain ordinal text, "10dBm" sorts before "9dBm"
            // because '1' comes before '9'.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_10_dBm)
            {
                return "10dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_11_dBm)
            {
                return "11dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_12_dBm)
            {
                return "12dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_13_dBm)
            {
                return "13dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_14_dBm)
            {
                return "14dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_15_dBm)
            {
                return "15dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_16_dBm)
            {
                return "16dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_17_dBm)
            {
                return "17dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_18_dBm)
            {
                return "18dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_19_dBm)
            {
                return "19dBm";
            }

            // Worked example: Tx_PWR_Level_20_dBm fails the 20 tests for 0 to 19 dBm, matches on
            // the 21st and yields "20dBm". ToValue gives 20 (0x14) for the same member, and the
            // legend line "0x14 = 20dBm" carries the same text.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_20_dBm)
            {
                return "20dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_21_dBm)
            {
                return "21dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_22_dBm)
            {
                return "22dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_23_dBm)
            {
                return "23dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_24_dBm)
            {
                return "24dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_25_dBm)
            {
                return "25dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_26_dBm)
            {
                return "26dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_27_dBm)
            {
                return "27dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_28_dBm)
            {
                return "28dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_29_dBm)
            {
                return "29dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_30_dBm)
            {
                return "30dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_31_dBm)
            {
                return "31dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_32_dBm)
            {
                return "32dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_33_dBm)
            {
                return "33dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_34_dBm)
            {
                return "34dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_35_dBm)
            {
                return "35dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_36_dBm)
            {
                return "36dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_37_dBm)
            {
                return "37dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_38_dBm)
            {
                return "38dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_39_dBm)
            {
                return "39dBm";
            }

            // The 40 dBm member is reached on comparison 41. Its code from ToValue is 40, printed
            // as 0x28 in the legend.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_40_dBm)
            {
                return "40dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_41_dBm)
            {
                return "41dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_42_dBm)
            {
                return "42dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_43_dBm)
            {
                return "43dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_44_dBm)
            {
                return "44dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_45_dBm)
            {
                return "45dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_46_dBm)
            {
                return "46dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_47_dBm)
            {
                return "47dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_48_dBm)
            {
                return "48dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_49_dBm)
            {
                return "49dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_50_dBm)
            {
                return "50dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_51_dBm)
            {
                return "51dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_52_dBm)
            {
                return "52dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_53_dBm)
            {
                return "53dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_54_dBm)
            {
                return "54dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_55_dBm)
            {
                return "55dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_56_dBm)
            {
                return "56dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_57_dBm)
            {
                return "57dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_58_dBm)
            {
                return "58dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_59_dBm)
            {
                return "59dBm";
            }

            // The 60 dBm member is reached on comparison 61. Its code is 60 (0x3C).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_60_dBm)
            {
                return "60dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_61_dBm)
            {
                return "61dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_62_dBm)
            {
                return "62dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_63_dBm)
            {
                return "63dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_64_dBm)
            {
                return "64dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_65_dBm)
            {
                return "65dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_66_dBm)
            {
                return "66dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_67_dBm)
            {
                return "67dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_68_dBm)
            {
                return "68dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_69_dBm)
            {
                return "69dBm";
            }

            // Equality here compares the underlying enum values. If two member names ever shared
            // one value, the earliest check for that value would decide the text and later
            // branches for it would never run.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_70_dBm)
            {
                return "70dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_71_dBm)
            {
                return "71dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_72_dBm)
            {
                return "72dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_73_dBm)
            {
                return "73dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_74_dBm)
            {
                return "74dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_75_dBm)
            {
                return "75dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_76_dBm)
            {
                return "76dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_77_dBm)
            {
                return "77dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_78_dBm)
            {
                return "78dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_79_dBm)
            {
                return "79dBm";
            }

            // The 80 dBm member is reached on comparison 81. Its code is 80 (0x50).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_80_dBm)
            {
                return "80dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_81_dBm)
            {
                return "81dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_82_dBm)
            {
                return "82dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_83_dBm)
            {
                return "83dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_84_dBm)
            {
                return "84dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_85_dBm)
            {
                return "85dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_86_dBm)
            {
                return "86dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_87_dBm)
            {
                return "87dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_88_dBm)
            {
                return "88dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_89_dBm)
            {
                return "89dBm";
            }

            // The 90 dBm member is reached on comparison 91. Its code is 90 (0x5A).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_90_dBm)
            {
                return "90dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_91_dBm)
            {
                return "91dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_92_dBm)
            {
                return "92dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_93_dBm)
            {
                return "93dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_94_dBm)
            {
                return "94dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_95_dBm)
            {
                return "95dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_96_dBm)
            {
                return "96dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_97_dBm)
            {
                return "97dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_98_dBm)
            {
                return "98dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_99_dBm)
            {
                return "99dBm";
            }

            // From 100 dBm on, the figure has three digits: "100dBm" is six characters, the
            // longest positive-level text.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_100_dBm)
            {
                return "100dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_101_dBm)
            {
                return "101dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_102_dBm)
            {
                return "102dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_103_dBm)
            {
                return "103dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_104_dBm)
            {
                return "104dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_105_dBm)
            {
                return "105dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_106_dBm)
            {
                return "106dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_107_dBm)
            {
                return "107dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_108_dBm)
            {
                return "108dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_109_dBm)
            {
                return "109dBm";
            }

            // The 110 dBm member is reached on comparison 111. Its code is 110 (0x6E).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_110_dBm)
            {
                return "110dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_111_dBm)
            {
                return "111dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_112_dBm)
            {
                return "112dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_113_dBm)
            {
                return "113dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_114_dBm)
            {
                return "114dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_115_dBm)
            {
                return "115dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_116_dBm)
            {
                return "116dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_117_dBm)
            {
                return "117dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_118_dBm)
            {
                return "118dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_119_dBm)
            {
                return "119dBm";
            }

            // The 120 dBm member is reached on comparison 121. Its code is 120 (0x78).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_120_dBm)
            {
                return "120dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_121_dBm)
            {
                return "121dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_122_dBm)
            {
                return "122dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_123_dBm)
            {
                return "123dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_124_dBm)
            {
                return "124dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_125_dBm)
            {
                return "125dBm";
            }

            // This is the highest positive level, reached on comparison 127, with code 126 (0x7E).
            // No member yields "127dBm", because code 127 belongs to the no-preference member
            // tested next.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_126_dBm)
            {
                return "126dBm";
            }

            // This is the only result for a named member that has no dBm figure, so the text
            // cannot be read as a number. The member's code from ToValue is 127 (0x7F). It is the
            // 128th comparison.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Host_has_no_preference)
            {
                return "Host has no preference";
            }

            // Negative levels start at −127 dBm, on comparison 129. No member yields "-128dBm",
            // and code 128 maps to the invalid member in ValueToExtendedAdvertisingTxPower. This
            // member's code is 129 (0x81).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm)
            {
                return "-127dBm";
            }

            // Negative texts put a hyphen-minus directly before the digits, so "-126dBm" is seven
            // characters. This member's code is 130 (0x82), which is 256 − 126.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm)
            {
                return "-126dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm)
            {
                return "-125dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm)
            {
                return "-124dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm)
            {
                return "-123dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm)
            {
                return "-122dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm)
            {
                return "-121dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm)
            {
                return "-120dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm)
            {
                return "-119dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm)
            {
                return "-118dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm)
            {
                return "-117dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm)
            {
                return "-116dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm)
            {
                return "-115dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm)
            {
                return "-114dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm)
            {
                return "-113dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm)
            {
                return "-112dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm)
            {
                return "-111dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm)
            {
                return "-110dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm)
            {
                return "-109dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm)
            {
                return "-108dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm)
            {
                return "-107dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm)
            {
                return "-106dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm)
            {
                return "-105dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm)
            {
                return "-104dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm)
            {
                return "-103dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm)
            {
                return "-102dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm)
            {
                return "-101dBm";
            }

            // The −100 dBm member is reached on comparison 256 − 100 = 156. Its code is also 156
            // (0x9C), because for negative levels the comparison position and the code coincide.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm)
            {
                return "-100dBm";
            }

            // From −99 on, the figure drops to two digits: "-99dBm" is six characters. Its code is
            // 157 (0x9D).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm)
            {
                return "-99dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm)
            {
                return "-98dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm)
            {
                return "-97dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm)
            {
                return "-96dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm)
            {
                return "-95dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm)
            {
                return "-94dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm)
            {
                return "-93dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm)
            {
                return "-92dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm)
            {
                return "-91dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm)
            {
                return "-90dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm)
            {
                return "-89dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm)
            {
                return "-88dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm)
            {
                return "-87dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm)
            {
                return "-86dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm)
            {
                return "-85dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm)
            {
                return "-84dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm)
            {
                return "-83dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm)
            {
                return "-82dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm)
            {
                return "-81dBm";
            }

            // The −80 dBm member is reached on comparison 176. Its code is 176 (0xB0).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm)
            {
                return "-80dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm)
            {
                return "-79dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm)
            {
                return "-78dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm)
            {
                return "-77dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm)
            {
                return "-76dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm)
            {
                return "-75dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm)
            {
                return "-74dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm)
            {
                return "-73dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm)
            {
                return "-72dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm)
            {
                return "-71dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm)
            {
                return "-70dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm)
            {
                return "-69dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm)
            {
                return "-68dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm)
            {
                return "-67dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm)
            {
                return "-66dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm)
            {
                return "-65dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm)
            {
                return "-64dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm)
            {
                return "-63dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm)
            {
                return "-62dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm)
            {
                return "-61dBm";
            }

            // The −60 dBm member is reached on comparison 196. Its code is 196 (0xC4).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm)
            {
                return "-60dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm)
            {
                return "-59dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm)
            {
                return "-58dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm)
            {
                return "-57dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm)
            {
                return "-56dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm)
            {
                return "-55dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm)
            {
                return "-54dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm)
            {
                return "-53dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm)
            {
                return "-52dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm)
            {
                return "-51dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm)
            {
                return "-50dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm)
            {
                return "-49dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm)
            {
                return "-48dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm)
            {
                return "-47dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm)
            {
                return "-46dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm)
            {
                return "-45dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm)
            {
                return "-44dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm)
            {
                return "-43dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm)
            {
                return "-42dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm)
            {
                return "-41dBm";
            }

            // The −40 dBm member is reached on comparison 216. Its code is 216 (0xD8).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm)
            {
                return "-40dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm)
            {
                return "-39dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm)
            {
                return "-38dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm)
            {
                return "-37dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm)
            {
                return "-36dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm)
            {
                return "-35dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm)
            {
                return "-34dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm)
            {
                return "-33dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm)
            {
                return "-32dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm)
            {
                return "-31dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm)
            {
                return "-30dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm)
            {
                return "-29dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm)
            {
                return "-28dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm)
            {
                return "-27dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm)
            {
                return "-26dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm)
            {
                return "-25dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm)
            {
                return "-24dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm)
            {
                return "-23dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm)
            {
                return "-22dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm)
            {
                return "-21dBm";
            }

            // The −20 dBm member is reached on comparison 236. Its code is 236 (0xEC).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm)
            {
                return "-20dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm)
            {
                return "-19dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm)
            {
                return "-18dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm)
            {
                return "-17dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm)
            {
                return "-16dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm)
            {
                return "-15dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm)
            {
                return "-14dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm)
            {
                return "-13dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm)
            {
                return "-12dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm)
            {
                return "-11dBm";
            }

            // Worked example: Tx_PWR_Level_MINUS_10_dBm fails 245 earlier tests, matches on
            // comparison 246 and yields "-10dBm". ToValue returns 246 (0xF6) for it, and 246 − 256
            // = −10 gives back the figure.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm)
            {
                return "-10dBm";
            }

            // From −9 on, the figure has one digit, so "-9dBm" is five characters.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm)
            {
                return "-9dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm)
            {
                return "-8dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm)
            {
                return "-7dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm)
            {
                return "-6dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm)
            {
                return "-5dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm)
            {
                return "-4dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm)
            {
                return "-3dBm";
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm)
            {
                return "-2dBm";
            }

            // This is the last named member tested, matched on comparison 255. Its code is 255
            // (0xFF).
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm)
            {
                return "-1dBm";
            }

            // This line is reached when the argument equals none of the 255 members tested above.
            // That covers InvalidExtendedAdvertisingTxPowerValue and any integer cast to the enum
            // type that is not one of those values. The method never throws, and every path
            // returns a non-null string. This text contains no "dBm", so it cannot be mistaken for
            // a level.
            return "Invalid ExtendedAdvertisingTxPower Value";
        }
    }
}
