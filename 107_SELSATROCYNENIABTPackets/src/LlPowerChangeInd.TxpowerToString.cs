/*
 * Turns a transmit-power value from the LlPowerChangeInd packet's user fields into display text.
 * The single static method TxpowerToString maps each listed TxpowerEnum member to its
 * decibel-milliwatt figure and returns a fixed fallback message for anything else. TxpowerInfo is
 * a static partial class nested in UserFieldsWrapper inside LlPowerChangeInd, so the method holds
 * no instance data and needs no packet object: callers pass only the enum value. No state is
 * shared and no call order is required. The text depends only on the case table, not on the enum's
 * numeric values, so a member with no case here gets the fallback text.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;
    using System.Windows.Forms;

    /// <summary>
    /// LlPowerChangeInd Command.
    /// </summary>
    public partial class LlPowerChangeInd : PacketBase
    {

        /// <summary>
        /// User fields.
        /// </summary>
        public partial class UserFieldsWrapper
        {

            /// <summary>
            /// txpower.
            /// </summary>
           
            public static partial class TxpowerInfo
            {
                /// <summary>
                /// Converts the power to string.
                /// </summary>
                /// <returns>The power to string.</returns>
                /// <param name="enumItem">Enum item.</param>
                public static string TxpowerToString(TxpowerEnum enumItem) 
                {
                    // The switch is a straight lookup with one return per case, so there is no
                    // fall-through and no shared formatting code; every result is a literal
                    // written out in full. Each listed result is the signed whole number followed
                    // directly by the unit, with no space between them: for example, minus_5_dBm
                    // gives "-5dBm" and plus_20_dBm gives "20dBm". Because each branch returns a
                    // literal, the method never returns null and never throws, whatever value it
                    // is given.
                    switch (enumItem) 
                    {
                        // The table starts at the most negative level, -128, and climbs by one
                        // decibel per line. Negative levels use an ASCII hyphen-minus as the sign,
                        // so "-128dBm" has seven characters, the longest text any listed case
                        // returns.
                        case TxpowerEnum.minus_128_dBm: return "-128dBm";
                        case TxpowerEnum.minus_127_dBm: return "-127dBm";
                        case TxpowerEnum.minus_126_dBm: return "-126dBm";
                        case TxpowerEnum.minus_125_dBm: return "-125dBm";
                        case TxpowerEnum.minus_124_dBm: return "-124dBm";
                        case TxpowerEnum.minus_123_dBm: return "-123dBm";
                        case TxpowerEnum.minus_122_dBm: return "-122dBm";
                        case TxpowerEnum.minus_121_dBm: return "-121dBm";
                        case TxpowerEnum.minus_120_dBm: return "-120dBm";
                        case TxpowerEnum.minus_119_dBm: return "-119dBm";
                        case TxpowerEnum.minus_118_dBm: return "-118dBm";
                        case TxpowerEnum.minus_117_dBm: return "-117dBm";
                        case TxpowerEnum.minus_116_dBm: return "-116dBm";
                        case TxpowerEnum.minus_115_dBm: return "-115dBm";
                        case TxpowerEnum.minus_114_dBm: return "-114dBm";
                        case TxpowerEnum.minus_113_dBm: return "-113dBm";
                        case TxpowerEnum.minus_112_dBm: return "-112dBm";
                        case TxpowerEnum.minus_111_dBm: return "-111dBm";
                        case TxpowerEnum.minus_110_dBm: return "-110dBm";
                        case TxpowerEnum.minus_109_dBm: return "-109dBm";
                        case TxpowerEnum.minus_108_dBm: return "-108dBm";
                        case TxpowerEnum.minus_107_dBm: return "-107dBm";
                        case TxpowerEnum.minus_106_dBm: return "-106dBm";
                        case TxpowerEnum.minus_105_dBm: return "-105dBm";
                        case TxpowerEnum.minus_104_dBm: return "-104dBm";
                        case TxpowerEnum.minus_103_dBm: return "-103dBm";
                        case TxpowerEnum.minus_102_dBm: return "-102dBm";
                        case TxpowerEnum.minus_101_dBm: return "-101dBm";
                        case TxpowerEnum.minus_100_dBm: return "-100dBm";
                        // From here the negative figures drop to two digits, so the text shrinks
                        // from seven characters to six, as in "-99dBm". None of the strings are
                        // padded to a common width, so any caller that needs aligned output must
                        // pad the text itself.
                        case TxpowerEnum.minus_99_dBm: return "-99dBm";
                        case TxpowerEnum.minus_98_dBm: return "-98dBm";
                        case TxpowerEnum.minus_97_dBm: return "-97dBm";
                        case TxpowerEnum.minus_96_dBm: return "-96dBm";
                        case TxpowerEnum.minus_95_dBm: return "-95dBm";
                        case TxpowerEnum.minus_94_dBm: return "-94dBm";
                        case TxpowerEnum.minus_93_dBm: return "-93dBm";
                        case TxpowerEnum.minus_92_dBm: return "-92dBm";
                        case TxpowerEnum.minus_91_dBm: return "-91dBm";
                        case TxpowerEnum.minus_90_dBm: return "-90dBm";
                        case TxpowerEnum.minus_89_dBm: return "-89dBm";
                        case TxpowerEnum.minus_88_dBm: return "-88dBm";
                        case TxpowerEnum.minus_87_dBm: return "-87dBm";
                        case TxpowerEnum.minus_86_dBm: return "-86dBm";
                        case TxpowerEnum.minus_85_dBm: return "-85dBm";
                        case TxpowerEnum.minus_84_dBm: return "-84dBm";
                        case TxpowerEnum.minus_83_dBm: return "-83dBm";
                        case TxpowerEnum.minus_82_dBm: return "-82dBm";
                        case TxpowerEnum.minus_81_dBm: return "-81dBm";
                        case TxpowerEnum.minus_80_dBm: return "-80dBm";
                        case TxpowerEnum.minus_79_dBm: return "-79dBm";
                        case TxpowerEnum.minus_78_dBm: return "-78dBm";
                        case TxpowerEnum.minus_77_dBm: return "-77dBm";
                        case TxpowerEnum.minus_76_dBm: return "-76dBm";
                        case TxpowerEnum.minus_75_dBm: return "-75dBm";
                        case TxpowerEnum.minus_74_dBm: return "-74dBm";
                        case TxpowerEnum.minus_73_dBm: return "-73dBm";
                        case TxpowerEnum.minus_72_dBm: return "-72dBm";
                        case TxpowerEnum.minus_71_dBm: return "-71dBm";
                        case TxpowerEnum.minus_70_dBm: return "-70dBm";
                        case TxpowerEnum.minus_69_dBm: return "-69dBm";
                        case TxpowerEnum.minus_68_dBm: return "-68dBm";
                        case TxpowerEnum.minus_67_dBm: return "-67dBm";
                        case TxpowerEnum.minus_66_dBm: return "-66dBm";
                        case TxpowerEnum.minus_65_dBm: return "-65dBm";
                        case TxpowerEnum.minus_64_dBm: return "-64dBm";
                        case TxpowerEnum.minus_63_dBm: return "-63dBm";
                        case TxpowerEnum.minus_62_dBm: return "-62dBm";
                        case TxpowerEnum.minus_61_dBm: return "-61dBm";
                        case TxpowerEnum.minus_60_dBm: return "-60dBm";
                        case TxpowerEnum.minus_59_dBm: return "-59dBm";
                        case TxpowerEnum.minus_58_dBm: return "-58dBm";
                        case TxpowerEnum.minus_57_dBm: return "-57dBm";
                        case TxpowerEnum.minus_56_dBm: return "-56dBm";
                        case TxpowerEnum.minus_55_dBm: return "-55dBm";
                        case TxpowerEnum.minus_54_dBm: return "-54dBm";
                        case TxpowerEnum.minus_53_dBm: return "-53dBm";
                        case TxpowerEnum.minus_52_dBm: return "-52dBm";
                        case TxpowerEnum.minus_51_dBm: return "-51dBm";
                        case TxpowerEnum.minus_50_dBm: return "-50dBm";
                        case TxpowerEnum.minus_49_dBm: return "-49dBm";
                        case TxpowerEnum.minus_48_dBm: return "-48dBm";
                        case TxpowerEnum.minus_47_dBm: return "-47dBm";
                        case TxpowerEnum.minus_46_dBm: return "-46dBm";
                        case TxpowerEnum.minus_45_dBm: return "-45dBm";
                        case TxpowerEnum.minus_44_dBm: return "-44dBm";
                        case TxpowerEnum.minus_43_dBm: return "-43dBm";
                        case TxpowerEnum.minus_42_dBm: return "-42dBm";
                        case TxpowerEnum.minus_41_dBm: return "-41dBm";
                        case TxpowerEnum.minus_40_dBm: return "-40dBm";
                        case TxpowerEnum.minus_39_dBm: return "-39dBm";
                        case TxpowerEnum.minus_38_dBm: return "-38dBm";
                        case TxpowerEnum.minus_37_dBm: return "-37dBm";
                        case TxpowerEnum.minus_36_dBm: return "-36dBm";
                        case TxpowerEnum.minus_35_dBm: return "-35dBm";
                        case TxpowerEnum.minus_34_dBm: return "-34dBm";
                        case TxpowerEnum.minus_33_dBm: return "-33dBm";
                        case TxpowerEnum.minus_32_dBm: return "-32dBm";
                        case TxpowerEnum.minus_31_dBm: return "-31dBm";
                        case TxpowerEnum.minus_30_dBm: return "-30dBm";
                        case TxpowerEnum.minus_29_dBm: return "-29dBm";
                        case TxpowerEnum.minus_28_dBm: return "-28dBm";
                        case TxpowerEnum.minus_27_dBm: return "-27dBm";
                        case TxpowerEnum.minus_26_dBm: return "-26dBm";
                        case TxpowerEnum.minus_25_dBm: return "-25dBm";
                        case TxpowerEnum.minus_24_dBm: return "-24dBm";
                        case TxpowerEnum.minus_23_dBm: return "-23dBm";
                        case TxpowerEnum.minus_22_dBm: return "-22dBm";
                        case TxpowerEnum.minus_21_dBm: return "-21dBm";
                        case TxpowerEnum.minus_20_dBm: return "-20dBm";
                        case TxpowerEnum.minus_19_dBm: return "-19dBm";
                        case TxpowerEnum.minus_18_dBm: return "-18dBm";
                        case TxpowerEnum.minus_17_dBm: return "-17dBm";
                        case TxpowerEnum.minus_16_dBm: return "-16dBm";
                        case TxpowerEnum.minus_15_dBm: return "-15dBm";
                        case TxpowerEnum.minus_14_dBm: return "-14dBm";
                        case TxpowerEnum.minus_13_dBm: return "-13dBm";
                        case TxpowerEnum.minus_12_dBm: return "-12dBm";
                        case TxpowerEnum.minus_11_dBm: return "-11dBm";
                        case TxpowerEnum.minus_10_dBm: return "-10dBm";
                        // Single-digit negatives are five characters long, for example "-9dBm",
                        // and are written with no leading zero.
                        case TxpowerEnum.minus_9_dBm: return "-9dBm";
                        case TxpowerEnum.minus_8_dBm: return "-8dBm";
                        case TxpowerEnum.minus_7_dBm: return "-7dBm";
                        case TxpowerEnum.minus_6_dBm: return "-6dBm";
                        case TxpowerEnum.minus_5_dBm: return "-5dBm";
                        case TxpowerEnum.minus_4_dBm: return "-4dBm";
                        case TxpowerEnum.minus_3_dBm: return "-3dBm";
                        case TxpowerEnum.minus_2_dBm: return "-2dBm";
                        case TxpowerEnum.minus_1_dBm: return "-1dBm";
                        // Zero is written without a sign, as "0dBm", even though the member is
                        // named plus_0_dBm. The plus in the member names never appears in the
                        // returned text.
                        case TxpowerEnum.plus_0_dBm: return "0dBm";
                        // Positive levels carry no leading plus sign, so the only mark that tells
                        // 5 dBm apart from -5 dBm is the hyphen on the negative one. A caller that
                        // matches on the text must compare against "5dBm", not "+5dBm".
                        case TxpowerEnum.plus_1_dBm: return "1dBm";
                        case TxpowerEnum.plus_2_dBm: return "2dBm";
                        case TxpowerEnum.plus_3_dBm: return "3dBm";
                        case TxpowerEnum.plus_4_dBm: return "4dBm";
                        case TxpowerEnum.plus_5_dBm: return "5dBm";
                        case TxpowerEnum.plus_6_dBm: return "6dBm";
                        case TxpowerEnum.plus_7_dBm: return "7dBm";
                        case TxpowerEnum.plus_8_dBm: return "8dBm";
                        case TxpowerEnum.plus_9_dBm: return "9dBm";
                        // Two-digit positives run from "10dBm" to "99dBm". Because each result is
                        // a fixed literal rather than a formatted number, the digits never pick up
                        // culture-specific separators or formatting from the current thread.
                        case TxpowerEnum.plus_10_dBm: return "10dBm";
                        case TxpowerEnum.plus_11_dBm: return "11dBm";
                        case TxpowerEnum.plus_12_dBm: return "12dBm";
                        case TxpowerEnum.plus_13_dBm: return "13dBm";
                        case TxpowerEnum.plus_14_dBm: return "14dBm";
                        case TxpowerEnum.plus_15_dBm: return "15dBm";
                        case TxpowerEnum.plus_16_dBm: return "16dBm";
                        case TxpowerEnum.plus_17_dBm: return "17dBm";
                        case TxpowerEnum.plus_18_dBm: return "18dBm";
                        case TxpowerEnum.plus_19_dBm: return "19dBm";
                        case TxpowerEnum.plus_20_dBm: return "20dBm";
                        case TxpowerEnum.plus_21_dBm: return "21dBm";
                        case TxpowerEnum.plus_22_dBm: return "22dBm";
                        case TxpowerEnum.plus_23_dBm: return "23dBm";
                        case TxpowerEnum.plus_24_dBm: return "24dBm";
                        case TxpowerEnum.plus_25_dBm: return "25dBm";
                        case TxpowerEnum.plus_26_dBm: return "26dBm";
                        case TxpowerEnum.plus_27_dBm: return "27dBm";
                        case TxpowerEnum.plus_28_dBm: return "28dBm";
                        case TxpowerEnum.plus_29_dBm: return "29dBm";
                        case TxpowerEnum.plus_30_dBm: return "30dBm";
                        case TxpowerEnum.plus_31_dBm: return "31dBm";
                        case TxpowerEnum.plus_32_dBm: return "32dBm";
                        case TxpowerEnum.plus_33_dBm: return "33dBm";
                        case TxpowerEnum.plus_34_dBm: return "34dBm";
                        case TxpowerEnum.plus_35_dBm: return "35dBm";
                        case TxpowerEnum.plus_36_dBm: return "36dBm";
                        case TxpowerEnum.plus_37_dBm: return "37dBm";
                        case TxpowerEnum.plus_38_dBm: return "38dBm";
                        case TxpowerEnum.plus_39_dBm: return "39dBm";
                        case TxpowerEnum.plus_40_dBm: return "40dBm";
                        case TxpowerEnum.plus_41_dBm: return "41dBm";
                        case TxpowerEnum.plus_42_dBm: return "42dBm";
                        case TxpowerEnum.plus_43_dBm: return "43dBm";
                        case TxpowerEnum.plus_44_dBm: return "44dBm";
                        case TxpowerEnum.plus_45_dBm: return "45dBm";
                        case TxpowerEnum.plus_46_dBm: return "46dBm";
                        case TxpowerEnum.plus_47_dBm: return "47dBm";
                        case TxpowerEnum.plus_48_dBm: return "48dBm";
                        case TxpowerEnum.plus_49_dBm: return "49dBm";
                        case TxpowerEnum.plus_50_dBm: return "50dBm";
                        case TxpowerEnum.plus_51_dBm: return "51dBm";
                        case TxpowerEnum.plus_52_dBm: return "52dBm";
                        case TxpowerEnum.plus_53_dBm: return "53dBm";
                        case TxpowerEnum.plus_54_dBm: return "54dBm";
                        case TxpowerEnum.plus_55_dBm: return "55dBm";
                        case TxpowerEnum.plus_56_dBm: return "56dBm";
                        case TxpowerEnum.plus_57_dBm: return "57dBm";
                        case TxpowerEnum.plus_58_dBm: return "58dBm";
                        case TxpowerEnum.plus_59_dBm: return "59dBm";
                        case TxpowerEnum.plus_60_dBm: return "60dBm";
                        case TxpowerEnum.plus_61_dBm: return "61dBm";
                        case TxpowerEnum.plus_62_dBm: return "62dBm";
                        case TxpowerEnum.plus_63_dBm: return "63dBm";
                        case TxpowerEnum.plus_64_dBm: return "64dBm";
                        case TxpowerEnum.plus_65_dBm: return "65dBm";
                        case TxpowerEnum.plus_66_dBm: return "66dBm";
                        case TxpowerEnum.plus_67_dBm: return "67dBm";
                        case TxpowerEnum.plus_68_dBm: return "68dBm";
                        case TxpowerEnum.plus_69_dBm: return "69dBm";
                        case TxpowerEnum.plus_70_dBm: return "70dBm";
                        case TxpowerEnum.plus_71_dBm: return "71dBm";
                        case TxpowerEnum.plus_72_dBm: return "72dBm";
                        case TxpowerEnum.plus_73_dBm: return "73dBm";
                        case TxpowerEnum.plus_74_dBm: return "74dBm";
                        case TxpowerEnum.plus_75_dBm: return "75dBm";
                        case TxpowerEnum.plus_76_dBm: return "76dBm";
                        case TxpowerEnum.plus_77_dBm: return "77dBm";
                        case TxpowerEnum.plus_78_dBm: return "78dBm";
                        case TxpowerEnum.plus_79_dBm: return "79dBm";
                        case TxpowerEnum.plus_80_dBm: return "80dBm";
                        case TxpowerEnum.plus_81_dBm: return "81dBm";
                        case TxpowerEnum.plus_82_dBm: return "82dBm";
                        case TxpowerEnum.plus_83_dBm: return "83dBm";
                        case TxpowerEnum.plus_84_dBm: return "84dBm";
                        case TxpowerEnum.plus_85_dBm: return "85dBm";
                        case TxpowerEnum.plus_86_dBm: return "86dBm";
                        case TxpowerEnum.plus_87_dBm: return "87dBm";
                        case TxpowerEnum.plus_88_dBm: return "88dBm";
                        case TxpowerEnum.plus_89_dBm: return "89dBm";
                        case TxpowerEnum.plus_90_dBm: return "90dBm";
                        case TxpowerEnum.plus_91_dBm: return "91dBm";
                        case TxpowerEnum.plus_92_dBm: return "92dBm";
                        case TxpowerEnum.plus_93_dBm: return "93dBm";
                        case TxpowerEnum.plus_94_dBm: return "94dBm";
                        case TxpowerEnum.plus_95_dBm: return "95dBm";
                        case TxpowerEnum.plus_96_dBm: return "96dBm";
                        case TxpowerEnum.plus_97_dBm: return "97dBm";
                        case TxpowerEnum.plus_98_dBm: return "98dBm";
                        case TxpowerEnum.plus_99_dBm: return "99dBm";
                        // Three-digit positive levels begin here. "100dBm" has six characters, the
                        // same length as the two-digit negatives.
                        case TxpowerEnum.plus_100_dBm: return "100dBm";
                        case TxpowerEnum.plus_101_dBm: return "101dBm";
                        case TxpowerEnum.plus_102_dBm: return "102dBm";
                        case TxpowerEnum.plus_103_dBm: return "103dBm";
                        case TxpowerEnum.plus_104_dBm: return "104dBm";
                        case TxpowerEnum.plus_105_dBm: return "105dBm";
                        case TxpowerEnum.plus_106_dBm: return "106dBm";
                        case TxpowerEnum.plus_107_dBm: return "107dBm";
                        case TxpowerEnum.plus_108_dBm: return "108dBm";
                        case TxpowerEnum.plus_109_dBm: return "109dBm";
                        case TxpowerEnum.plus_110_dBm: return "110dBm";
                        case TxpowerEnum.plus_111_dBm: return "111dBm";
                        case TxpowerEnum.plus_112_dBm: return "112dBm";
                        case TxpowerEnum.plus_113_dBm: return "113dBm";
                        case TxpowerEnum.plus_114_dBm: return "114dBm";
                        case TxpowerEnum.plus_115_dBm: return "115dBm";
                        case TxpowerEnum.plus_116_dBm: return "116dBm";
                        case TxpowerEnum.plus_117_dBm: return "117dBm";
                        case TxpowerEnum.plus_118_dBm: return "118dBm";
                        case TxpowerEnum.plus_119_dBm: return "119dBm";
                        case TxpowerEnum.plus_120_dBm: return "120dBm";
                        case TxpowerEnum.plus_121_dBm: return "121dBm";
                        case TxpowerEnum.plus_122_dBm: return "122dBm";
                        case TxpowerEnum.plus_123_dBm: return "123dBm";
                        case TxpowerEnum.plus_124_dBm: return "124dBm";
                        case TxpowerEnum.plus_125_dBm: return "125dBm";
                        // The highest listed level is 126 dBm, and there is no case above it. The
                        // covered range is therefore -128 through 126, 255 values in all, and any
                        // input beyond these members falls to the default below.
                        case TxpowerEnum.plus_126_dBm: return "126dBm";
                        

                        // This branch is reached for every value without its own case, such as an
                        // integer cast to TxpowerEnum that matches no listed member, or any enum
                        // member that has no case here. The returned text is a phrase rather than
                        // a number with a unit, so code that parses the result back into a number
                        // must check for this string first. For example, code that strips a "dBm"
                        // suffix and parses the rest would fail on it.
                        default: return "Invalid Txpower Value";
                    }
                }
            }
        }

    }
}
