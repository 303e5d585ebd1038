/*
 * Turns a DeltaEnum value from the LlPowerControlRsp user fields into a short text label for a
 * signed power step in dBm. It does this with a single switch that has one case per named member,
 * from minus_128_dBm up through plus_126_dBm. Each case returns a fixed literal: the signed whole
 * number followed directly by "dBm". Any value that matches no case yields the text "Invalid Delta
 * Value". The method is static and keeps no state, and every path returns a non-null string.
 */
using SELSATRO.Framework;
using QMSLPhone;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerControlRsp : PacketBase
    {

        public partial class UserFieldsWrapper
        {
            public static partial class DeltaInfo
            {
                /// <summary>
                /// Takes the enum by value and returns one of 256 fixed strings: 255 dBm labels or
                /// the fallback text. For example, DeltaEnum.minus_3_dBm matches its case and
                /// returns "-3dBm", while plus_42_dBm returns "42dBm". The enum's numeric value is
                /// never used in arithmetic. The text depends only on which member the argument
                /// equals, so the labels come from the literals below, not from the members'
                /// underlying numbers.
                /// </summary>
                public static string DeltaToString(DeltaEnum enumItem)
                {
                    // The switch compares integers: the argument is cast to int, and each case
                    // label is cast the same way. An enum variable can hold an integer with no
                    // named member, for example after a cast from an arbitrary int, and such a
                    // value simply reaches default. Two members sharing one underlying value would
                    // give duplicate case labels, which C# rejects at compile time. So every
                    // member listed here must have its own distinct value.
                    switch ((int)enumItem)
                    {
    
                        // This is the lowest case handled. A minus_ member maps to a minus sign,
                        // the magnitude from the member name, and the unit with no space between
                        // them, so minus_128_dBm gives "-128dBm". The cases run in ascending order
                        // only for reading, because C# switch matching does not depend on case
                        // order.
                        case (int)DeltaEnum.minus_128_dBm:
                            {
                                return "-128dBm";
                            }
                        case (int)DeltaEnum.minus_127_dBm:
                            {
                                return "-127dBm";
                            }
                        case (int)DeltaEnum.minus_126_dBm:
                            {
                                return "-126dBm";
                            }
                        case (int)DeltaEnum.minus_125_dBm:
                            {
                                return "-125dBm";
                            }
                        case (int)DeltaEnum.minus_124_dBm:
                            {
                                return "-124dBm";
                            }
                        case (int)DeltaEnum.minus_123_dBm:
                            {
                                return "-123dBm";
                            }
                        case (int)DeltaEnum.minus_122_dBm:
                            {
                                return "-122dBm";
                            }
                        case (int)DeltaEnum.minus_121_dBm:
                            {
                                return "-121dBm";
                            }
                        case (int)DeltaEnum.minus_120_dBm:
                            {
                                return "-120dBm";
                            }
                        case (int)DeltaEnum.minus_119_dBm:
                            {
                                return "-119dBm";
                            }
                        case (int)DeltaEnum.minus_118_dBm:
                            {
                                return "-118dBm";
                            }
                        case (int)DeltaEnum.minus_117_dBm:
                            {
                                return "-117dBm";
                            }
                        case (int)DeltaEnum.minus_116_dBm:
                            {
                                return "-116dBm";
                            }
                        case (int)DeltaEnum.minus_115_dBm:
                            {
                                return "-115dBm";
                            }
                        case (int)DeltaEnum.minus_114_dBm:
                            {
                                return "-114dBm";
                            }
                        case (int)DeltaEnum.minus_113_dBm:
                            {
                                return "-113dBm";
                            }
                        case (int)DeltaEnum.minus_112_dBm:
                            {
                                return "-112dBm";
                            }
                        case (int)DeltaEnum.minus_111_dBm:
                            {
                                return "-111dBm";
                            }
                        case (int)DeltaEnum.minus_110_dBm:
                            {
                                return "-110dBm";
                            }
                        case (int)DeltaEnum.minus_109_dBm:
                            {
                                return "-109dBm";
                            }
                        case (int)DeltaEnum.minus_108_dBm:
                            {
                                return "-108dBm";
                            }
                        case (int)DeltaEnum.minus_107_dBm:
                            {
                                return "-107dBm";
                            }

                        // The negative run continues one step at a time with no gaps. Tracing
                        // minus_106_dBm, the integer comparison lands on this case and returns
                        // "-106dBm", seven characters like every three-digit negative label.
                        case (int)DeltaEnum.minus_106_dBm:
                            {
                                return "-106dBm";
                            }
                        case (int)DeltaEnum.minus_105_dBm:
                            {
                                return "-105dBm";
                            }
                        case (int)DeltaEnum.minus_104_dBm:
                            {
                                return "-104dBm";
                            }
                        case (int)DeltaEnum.minus_103_dBm:
                            {
                                return "-103dBm";
                            }
                        case (int)DeltaEnum.minus_102_dBm:
                            {
                                return "-102dBm";
                            }
                        case (int)DeltaEnum.minus_101_dBm:
                            {
                                return "-101dBm";
                            }
                        // This is the last three-digit negative label. minus_100_dBm returns
                        // "-100dBm", and the next case drops to two digits.
                        case (int)DeltaEnum.minus_100_dBm:
                            {
                                return "-100dBm";
                            }
                        // From here on the negative labels have two digits, so each string is one
                        // character shorter: minus_99_dBm gives "-99dBm", six characters. Code
                        // that lays these labels out in columns sees lengths from 4 ("0dBm") to 7
                        // ("-128dBm"), or 19 for the fallback text.
                        case (int)DeltaEnum.minus_99_dBm:
                            {
                                return "-99dBm";
                            }
                        case (int)DeltaEnum.minus_98_dBm:
                            {
                                return "-98dBm";
                            }
                        case (int)DeltaEnum.minus_97_dBm:
                            {
                                return "-97dBm";
                            }
                        case (int)DeltaEnum.minus_96_dBm:
                            {
                                return "-96dBm";
                            }
                        case (int)DeltaEnum.minus_95_dBm:
                            {
                                return "-95dBm";
                            }
                        case (int)DeltaEnum.minus_94_dBm:
                            {
                                return "-94dBm";
                            }
                        case (int)DeltaEnum.minus_93_dBm:
                            {
                                return "-93dBm";
                            }
                        case (int)DeltaEnum.minus_92_dBm:
                            {
                                return "-92dBm";
                            }
                        case (int)DeltaEnum.minus_91_dBm:
                            {
                                return "-91dBm";
                            }

                        // The blank lines between groups of cases are only visual. Each case still
                        // ends in its own return, so no case falls through into the next. Tracing
                        // minus_90_dBm returns "-90dBm".
                        case (int)DeltaEnum.minus_90_dBm:
                            {
                                return "-90dBm";
                            }
                        case (int)DeltaEnum.minus_89_dBm:
                            {
                                return "-89dBm";
                            }
                        case (int)DeltaEnum.minus_88_dBm:
                            {
                                return "-88dBm";
                            }
                        case (int)DeltaEnum.minus_87_dBm:
                            {
                                return "-87dBm";
                            }
                        case (int)DeltaEnum.minus_86_dBm:
                            {
                                return "-86dBm";
                            }
                        case (int)DeltaEnum.minus_85_dBm:
                            {
                                return "-85dBm";
                            }
                        case (int)DeltaEnum.minus_84_dBm:
                            {
                                return "-84dBm";
                            }
                        case (int)DeltaEnum.minus_83_dBm:
                            {
                                return "-83dBm";
                            }
                        case (int)DeltaEnum.minus_82_dBm:
                            {
                                return "-82dBm";
                            }
                        case (int)DeltaEnum.minus_81_dBm:
                            {
                                return "-81dBm";
                            }
                        case (int)DeltaEnum.minus_80_dBm:
                            {
                                return "-80dBm";
                            }
                        case (int)DeltaEnum.minus_79_dBm:
                            {
                                return "-79dBm";
                            }
                        case (int)DeltaEnum.minus_78_dBm:
                            {
                                return "-78dBm";
                            }
                        case (int)DeltaEnum.minus_77_dBm:
                            {
                                return "-77dBm";
                            }
                        case (int)DeltaEnum.minus_76_dBm:
                            {
                                return "-76dBm";
                            }
                        case (int)DeltaEnum.minus_75_dBm:
                            {
                                return "-75dBm";
                            }
                        case (int)DeltaEnum.minus_74_dBm:
                            {
                                return "-74dBm";
                            }
                        case (int)DeltaEnum.minus_73_dBm:
                            {
                                return "-73dBm";
                            }
                        case (int)DeltaEnum.minus_72_dBm:
                            {
                                return "-72dBm";
                            }
                        case (int)DeltaEnum.minus_71_dBm:
                            {
                                return "-71dBm";
                            }

                        // The negative two-digit range continues. minus_70_dBm returns "-70dBm",
                        // and the label and the member name always carry the same magnitude.
                        case (int)DeltaEnum.minus_70_dBm:
                            {
                                return "-70dBm";
                            }
                        case (int)DeltaEnum.minus_69_dBm:
                            {
                                return "-69dBm";
                            }
                        case (int)DeltaEnum.minus_68_dBm:
                            {
                                return "-68dBm";
                            }
                        case (int)DeltaEnum.minus_67_dBm:
                            {
                                return "-67dBm";
                            }
                        case (int)DeltaEnum.minus_66_dBm:
                            {
                                return "-66dBm";
                            }
                        case (int)DeltaEnum.minus_65_dBm:
                            {
                                return "-65dBm";
                            }
                        case (int)DeltaEnum.minus_64_dBm:
                            {
                                return "-64dBm";
                            }
                        case (int)DeltaEnum.minus_63_dBm:
                            {
                                return "-63dBm";
                            }
                        case (int)DeltaEnum.minus_62_dBm:
                            {
                                return "-62dBm";
                            }
                        case (int)DeltaEnum.minus_61_dBm:
                            {
                                return "-61dBm";
                            }
                        case (int)DeltaEnum.minus_60_dBm:
                            {
                                return "-60dBm";
                            }
                        case (int)DeltaEnum.minus_59_dBm:
                            {
                                return "-59dBm";
                            }
                        case (int)DeltaEnum.minus_58_dBm:
                            {
                                return "-58dBm";
                            }
                        case (int)DeltaEnum.minus_57_dBm:
                            {
                                return "-57dBm";
                            }
                        case (int)DeltaEnum.minus_56_dBm:
                            {
                                return "-56dBm";
                            }
                        case (int)DeltaEnum.minus_55_dBm:
                            {
                                return "-55dBm";
                            }

                        // Tracing minus_54_dBm matches here and returns "-54dBm". Moving a case
                        // between groups or reordering cases would not change any result.
                        case (int)DeltaEnum.minus_54_dBm:
                            {
                                return "-54dBm";
                            }
                        case (int)DeltaEnum.minus_53_dBm:
                            {
                                return "-53dBm";
                            }
                        case (int)DeltaEnum.minus_52_dBm:
                            {
                                return "-52dBm";
                            }
                        case (int)DeltaEnum.minus_51_dBm:
                            {
                                return "-51dBm";
                            }
                        case (int)DeltaEnum.minus_50_dBm:
                            {
                                return "-50dBm";
                            }
                        case (int)DeltaEnum.minus_49_dBm:
                            {
                                return "-49dBm";
                            }
                        case (int)DeltaEnum.minus_48_dBm:
                            {
                                return "-48dBm";
                            }
                        case (int)DeltaEnum.minus_47_dBm:
                            {
                                return "-47dBm";
                            }
                        case (int)DeltaEnum.minus_46_dBm:
                            {
                                return "-46dBm";
                            }
                        case (int)DeltaEnum.minus_45_dBm:
                            {
                                return "-45dBm";
                            }
                        case (int)DeltaEnum.minus_44_dBm:
                            {
                                return "-44dBm";
                            }
                        case (int)DeltaEnum.minus_43_dBm:
                            {
                                return "-43dBm";
                            }
                        case (int)DeltaEnum.minus_42_dBm:
                            {
                                return "-42dBm";
                            }
                        case (int)DeltaEnum.minus_41_dBm:
                            {
                                return "-41dBm";
                            }

                        // minus_40_dBm returns "-40dBm". Each label is a compile-time string
                        // literal, so the method builds no new string per call.
                        case (int)DeltaEnum.minus_40_dBm:
                            {
                                return "-40dBm";
                            }
                        case (int)DeltaEnum.minus_39_dBm:
                            {
                                return "-39dBm";
                            }
                        case (int)DeltaEnum.minus_38_dBm:
                            {
                                return "-38dBm";
                            }
                        case (int)DeltaEnum.minus_37_dBm:
                            {
                                return "-37dBm";
                            }
                        case (int)DeltaEnum.minus_36_dBm:
                            {
                                return "-36dBm";
                            }
                        case (int)DeltaEnum.minus_35_dBm:
                            {
                                return "-35dBm";
                            }
                        case (int)DeltaEnum.minus_34_dBm:
                            {
                                return "-34dBm";
                            }
                        case (int)DeltaEnum.minus_33_dBm:
                            {
                                return "-33dBm";
                            }
                        case (int)DeltaEnum.minus_32_dBm:
                            {
                                return "-32dBm";
                            }
                        case (int)DeltaEnum.minus_31_dBm:
                            {
                                return "-31dBm";
                            }
                        case (int)DeltaEnum.minus_30_dBm:
                            {
                                return "-30dBm";
                            }
                        case (int)DeltaEnum.minus_29_dBm:
                            {
                                return "-29dBm";
                            }
                        case (int)DeltaEnum.minus_28_dBm:
                            {
                                return "-28dBm";
                            }
                        case (int)DeltaEnum.minus_27_dBm:
                            {
                                return "-27dBm";
                            }
                        case (int)DeltaEnum.minus_26_dBm:
                            {
                                return "-26dBm";
                            }
                        case (int)DeltaEnum.minus_25_dBm:
                            {
                                return "-25dBm";
                            }

                        // Tracing minus_24_dBm matches here and returns "-24dBm". The values step
                        // down by one per case toward zero.
                        case (int)DeltaEnum.minus_24_dBm:
                            {
                                return "-24dBm";
                            }
                        case (int)DeltaEnum.minus_23_dBm:
                            {
                                return "-23dBm";
                            }
                        case (int)DeltaEnum.minus_22_dBm:
                            {
                                return "-22dBm";
                            }
                        case (int)DeltaEnum.minus_21_dBm:
                            {
                                return "-21dBm";
                            }
                        case (int)DeltaEnum.minus_20_dBm:
                            {
                                return "-20dBm";
                            }
                        case (int)DeltaEnum.minus_19_dBm:
                            {
                                return "-19dBm";
                            }
                        case (int)DeltaEnum.minus_18_dBm:
                            {
                                return "-18dBm";
                            }
                        case (int)DeltaEnum.minus_17_dBm:
                            {
                                return "-17dBm";
                            }
                        case (int)DeltaEnum.minus_16_dBm:
                            {
                                return "-16dBm";
                            }
                        case (int)DeltaEnum.minus_15_dBm:
                            {
                                return "-15dBm";
                            }
                        case (int)DeltaEnum.minus_14_dBm:
                            {
                                return "-14dBm";
                            }
                        case (int)DeltaEnum.minus_13_dBm:
                            {
                                return "-13dBm";
                            }
                        case (int)DeltaEnum.minus_12_dBm:
                            {
                                return "-12dBm";
                            }
                        case (int)DeltaEnum.minus_11_dBm:
                            {
                                return "-11dBm";
                            }

                        // This is the last two-digit negative label: minus_10_dBm returns
                        // "-10dBm".
                        case (int)DeltaEnum.minus_10_dBm:
                            {
                                return "-10dBm";
                            }
                        // The single-digit negative labels are five characters long, for example
                        // minus_9_dBm gives "-9dBm".
                        case (int)DeltaEnum.minus_9_dBm:
                            {
                                return "-9dBm";
                            }
                        case (int)DeltaEnum.minus_8_dBm:
                            {
                                return "-8dBm";
                            }
                        case (int)DeltaEnum.minus_7_dBm:
                            {
                                return "-7dBm";
                            }
                        case (int)DeltaEnum.minus_6_dBm:
                            {
                                return "-6dBm";
                            }
                        case (int)DeltaEnum.minus_5_dBm:
                            {
                                return "-5dBm";
                            }
                        case (int)DeltaEnum.minus_4_dBm:
                            {
                                return "-4dBm";
                            }
                        case (int)DeltaEnum.minus_3_dBm:
                            {
                                return "-3dBm";
                            }
                        case (int)DeltaEnum.minus_2_dBm:
                            {
                                return "-2dBm";
                            }
                        // This is the negative step closest to zero, and it returns "-1dBm".
                        case (int)DeltaEnum.minus_1_dBm:
                            {
                                return "-1dBm";
                            }
                        // Zero is named plus_0_dBm, but its label has no sign at all: "0dBm", the
                        // shortest label the method returns.
                        case (int)DeltaEnum.plus_0_dBm:
                            {
                                return "0dBm";
                            }
                        // Positive labels carry no plus sign even though the member names start
                        // with plus_, so plus_1_dBm returns "1dBm". Any caller that compares the
                        // text against a form like "+1dBm" will not match.
                        case (int)DeltaEnum.plus_1_dBm:
                            {
                                return "1dBm";
                            }
                        case (int)DeltaEnum.plus_2_dBm:
                            {
                                return "2dBm";
                            }
                        case (int)DeltaEnum.plus_3_dBm:
                            {
                                return "3dBm";
                            }

                        // The single-digit positive run continues, for example plus_4_dBm returns
                        // "4dBm", four characters.
                        case (int)DeltaEnum.plus_4_dBm:
                            {
                                return "4dBm";
                            }
                        case (int)DeltaEnum.plus_5_dBm:
                            {
                                return "5dBm";
                            }
                        case (int)DeltaEnum.plus_6_dBm:
                            {
                                return "6dBm";
                            }
                        case (int)DeltaEnum.plus_7_dBm:
                            {
                                return "7dBm";
                            }
                        case (int)DeltaEnum.plus_8_dBm:
                            {
                                return "8dBm";
                            }
                        case (int)DeltaEnum.plus_9_dBm:
                            {
                                return "9dBm";
                            }
                        // The two-digit positive labels start here, five characters each.
                        // plus_10_dBm returns "10dBm".
                        case (int)DeltaEnum.plus_10_dBm:
                            {
                                return "10dBm";
                            }
                        case (int)DeltaEnum.plus_11_dBm:
                            {
                                return "11dBm";
                            }
                        case (int)DeltaEnum.plus_12_dBm:
                            {
                                return "12dBm";
                            }
                        case (int)DeltaEnum.plus_13_dBm:
                            {
                                return "13dBm";
                            }
                        case (int)DeltaEnum.plus_14_dBm:
                            {
                                return "14dBm";
                            }
                        case (int)DeltaEnum.plus_15_dBm:
                            {
                                return "15dBm";
                            }
                        case (int)DeltaEnum.plus_16_dBm:
                            {
                                return "16dBm";
                            }
                        case (int)DeltaEnum.plus_17_dBm:
                            {
                                return "17dBm";
                            }

                        // Tracing plus_18_dBm matches here and returns "18dBm". As on the negative
                        // side, each member maps to exactly one case.
                        case (int)DeltaEnum.plus_18_dBm:
                            {
                                return "18dBm";
                            }
                        case (int)DeltaEnum.plus_19_dBm:
                            {
                                return "19dBm";
                            }
                        case (int)DeltaEnum.plus_20_dBm:
                            {
                                return "20dBm";
                            }
                        case (int)DeltaEnum.plus_21_dBm:
                            {
                                return "21dBm";
                            }
                        case (int)DeltaEnum.plus_22_dBm:
                            {
                                return "22dBm";
                            }
                        case (int)DeltaEnum.plus_23_dBm:
                            {
                                return "23dBm";
                            }
                        case (int)DeltaEnum.plus_24_dBm:
                            {
                                return "24dBm";
                            }
                        case (int)DeltaEnum.plus_25_dBm:
                            {
                                return "25dBm";
                            }
                        case (int)DeltaEnum.plus_26_dBm:
                            {
                                return "26dBm";
                            }
                        case (int)DeltaEnum.plus_27_dBm:
                            {
                                return "27dBm";
                            }
                        case (int)DeltaEnum.plus_28_dBm:
                            {
                                return "28dBm";
                            }
                        case (int)DeltaEnum.plus_29_dBm:
                            {
                                return "29dBm";
                            }
                        case (int)DeltaEnum.plus_30_dBm:
                            {
                                return "30dBm";
                            }
                        case (int)DeltaEnum.plus_31_dBm:
                            {
                                return "31dBm";
                            }
                        case (int)DeltaEnum.plus_32_dBm:
                            {
                                return "32dBm";
                            }
                        case (int)DeltaEnum.plus_33_dBm:
                            {
                                return "33dBm";
                            }

                        // plus_34_dBm returns "34dBm". Every step from zero up to the top of the
                        // range has its own case.
                        case (int)DeltaEnum.plus_34_dBm:
                            {
                                return "34dBm";
                            }
                        case (int)DeltaEnum.plus_35_dBm:
                            {
                                return "35dBm";
                            }
                        case (int)DeltaEnum.plus_36_dBm:
                            {
                                return "36dBm";
                            }
                        case (int)DeltaEnum.plus_37_dBm:
                            {
                                return "37dBm";
                            }
                        case (int)DeltaEnum.plus_38_dBm:
                            {
                                return "38dBm";
                            }
                        case (int)DeltaEnum.plus_39_dBm:
                            {
                                return "39dBm";
                            }
                        case (int)DeltaEnum.plus_40_dBm:
                            {
                                return "40dBm";
                            }
                        case (int)DeltaEnum.plus_41_dBm:
                            {
                                return "41dBm";
                            }
                        case (int)DeltaEnum.plus_42_dBm:
                            {
                                return "42dBm";
                            }
                        case (int)DeltaEnum.plus_43_dBm:
                            {
                                return "43dBm";
                            }
                        case (int)DeltaEnum.plus_44_dBm:
                            {
                                return "44dBm";
                            }
                        case (int)DeltaEnum.plus_45_dBm:
                            {
                                return "45dBm";
                            }
                        case (int)DeltaEnum.plus_46_dBm:
                            {
                                return "46dBm";
                            }
                        case (int)DeltaEnum.plus_47_dBm:
                            {
                                return "47dBm";
                            }
                        case (int)DeltaEnum.plus_48_dBm:
                            {
                                return "48dBm";
                            }
                        case (int)DeltaEnum.plus_49_dBm:
                            {
                                return "49dBm";
                            }

                        // Tracing plus_50_dBm returns "50dBm". The blank-line grouping here has no
                        // meaning to the compiler.
                        case (int)DeltaEnum.plus_50_dBm:
                            {
                                return "50dBm";
                            }
                        case (int)DeltaEnum.plus_51_dBm:
                            {
                                return "51dBm";
                            }
                        case (int)DeltaEnum.plus_52_dBm:
                            {
                                return "52dBm";
                            }
                        case (int)DeltaEnum.plus_53_dBm:
                            {
                                return "53dBm";
                            }
                        case (int)DeltaEnum.plus_54_dBm:
                            {
                                return "54dBm";
                            }
                        case (int)DeltaEnum.plus_55_dBm:
                            {
                                return "55dBm";
                            }
                        case (int)DeltaEnum.plus_56_dBm:
                            {
                                return "56dBm";
                            }
                        case (int)DeltaEnum.plus_57_dBm:
                            {
                                return "57dBm";
                            }
                        case (int)DeltaEnum.plus_58_dBm:
                            {
                                return "58dBm";
                            }
                        case (int)DeltaEnum.plus_59_dBm:
                            {
                                return "59dBm";
                            }
                        case (int)DeltaEnum.plus_60_dBm:
                            {
                                return "60dBm";
                            }
                        case (int)DeltaEnum.plus_61_dBm:
                            {
                                return "61dBm";
                            }
                        case (int)DeltaEnum.plus_62_dBm:
                            {
                                return "62dBm";
                            }
                        case (int)DeltaEnum.plus_63_dBm:
                            {
                                return "63dBm";
                            }
                        case (int)DeltaEnum.plus_64_dBm:
                            {
                                return "64dBm";
                            }
                        case (int)DeltaEnum.plus_65_dBm:
                            {
                                return "65dBm";
                            }

                        // plus_66_dBm returns "66dBm". Changing a literal in this method changes
                        // only the text produced, not the enum value it describes.
                        case (int)DeltaEnum.plus_66_dBm:
                            {
                                return "66dBm";
                            }
                        case (int)DeltaEnum.plus_67_dBm:
                            {
                                return "67dBm";
                            }
                        case (int)DeltaEnum.plus_68_dBm:
                            {
                                return "68dBm";
                            }
                        case (int)DeltaEnum.plus_69_dBm:
                            {
                                return "69dBm";
                            }
                        case (int)DeltaEnum.plus_70_dBm:
                            {
                                return "70dBm";
                            }
                        case (int)DeltaEnum.plus_71_dBm:
                            {
                                return "71dBm";
                            }
                        case (int)DeltaEnum.plus_72_dBm:
                            {
                                return "72dBm";
                            }
                        case (int)DeltaEnum.plus_73_dBm:
                            {
                                return "73dBm";
                            }
                        case (int)DeltaEnum.plus_74_dBm:
                            {
                                return "74dBm";
                            }
                        case (int)DeltaEnum.plus_75_dBm:
                            {
                                return "75dBm";
                            }
                        case (int)DeltaEnum.plus_76_dBm:
                            {
                                return "76dBm";
                            }
                        case (int)DeltaEnum.plus_77_dBm:
                            {
                                return "77dBm";
                            }
                        case (int)DeltaEnum.plus_78_dBm:
                            {
                                return "78dBm";
                            }
                        case (int)DeltaEnum.plus_79_dBm:
                            {
                                return "79dBm";
                            }
                        case (int)DeltaEnum.plus_80_dBm:
                            {
                                return "80dBm";
                            }

                        // plus_81_dBm returns "81dBm". The positive labels keep the same format as
                        // the negative ones, just without a sign.
                        case (int)DeltaEnum.plus_81_dBm:
                            {
                                return "81dBm";
                            }
                        case (int)DeltaEnum.plus_82_dBm:
                            {
                                return "82dBm";
                            }
                        case (int)DeltaEnum.plus_83_dBm:
                            {
                                return "83dBm";
                            }
                        case (int)DeltaEnum.plus_84_dBm:
                            {
                                return "84dBm";
                            }
                        case (int)DeltaEnum.plus_85_dBm:
                            {
                                return "85dBm";
                            }
                        case (int)DeltaEnum.plus_86_dBm:
                            {
                                return "86dBm";
                            }
                        case (int)DeltaEnum.plus_87_dBm:
                            {
                                return "87dBm";
                            }
                        case (int)DeltaEnum.plus_88_dBm:
                            {
                                return "88dBm";
                            }
                        case (int)DeltaEnum.plus_89_dBm:
                            {
                                return "89dBm";
                            }
                        case (int)DeltaEnum.plus_90_dBm:
                            {
                                return "90dBm";
                            }
                        case (int)DeltaEnum.plus_91_dBm:
                            {
                                return "91dBm";
                            }
                        case (int)DeltaEnum.plus_92_dBm:
                            {
                                return "92dBm";
                            }
                        case (int)DeltaEnum.plus_93_dBm:
                            {
                                return "93dBm";
                            }
                        case (int)DeltaEnum.plus_94_dBm:
                            {
                                return "94dBm";
                            }

                        case (int)DeltaEnum.plus_95_dBm:
                            {
                                return "95dBm";
                            }
                        case (int)DeltaEnum.plus_96_dBm:
                            {
                                return "96dBm";
                            }
                        case (int)DeltaEnum.plus_97_dBm:
                            {
                                return "97dBm";
                            }
                        case (int)DeltaEnum.plus_98_dBm:
                            {
                                return "98dBm";
                            }
                        case (int)DeltaEnum.plus_99_dBm:
                            {
                                return "99dBm";
                            }
                        // The three-digit positive labels start here, six characters each.
                        // plus_100_dBm returns "100dBm".
                        case (int)DeltaEnum.plus_100_dBm:
                            {
                                return "100dBm";
                            }
                        case (int)DeltaEnum.plus_101_dBm:
                            {
                                return "101dBm";
                            }
                        case (int)DeltaEnum.plus_102_dBm:
                            {
                                return "102dBm";
                            }
                        case (int)DeltaEnum.plus_103_dBm:
                            {
                                return "103dBm";
                            }
                        case (int)DeltaEnum.plus_104_dBm:
                            {
                                return "104dBm";
                            }

                        // Tracing plus_105_dBm matches here and returns "105dBm".
                        case (int)DeltaEnum.plus_105_dBm:
                            {
                                return "105dBm";
                            }
                        case (int)DeltaEnum.plus_106_dBm:
                            {
                                return "106dBm";
                            }
                        case (int)DeltaEnum.plus_107_dBm:
                            {
                                return "107dBm";
                            }
                        case (int)DeltaEnum.plus_108_dBm:
                            {
                                return "108dBm";
                            }
                        case (int)DeltaEnum.plus_109_dBm:
                            {
                                return "109dBm";
                            }
                        case (int)DeltaEnum.plus_110_dBm:
                            {
                                return "110dBm";
                            }
                        case (int)DeltaEnum.plus_111_dBm:
                            {
                                return "111dBm";
                            }
                        case (int)DeltaEnum.plus_112_dBm:
                            {
                                return "112dBm";
                            }
                        case (int)DeltaEnum.plus_113_dBm:
                            {
                                return "113dBm";
                            }
                        case (int)DeltaEnum.plus_114_dBm:
                            {
                                return "114dBm";
                            }
                        case (int)DeltaEnum.plus_115_dBm:
                            {
                                return "115dBm";
                            }
                        case (int)DeltaEnum.plus_116_dBm:
                            {
                                return "116dBm";
                            }
                        case (int)DeltaEnum.plus_117_dBm:
                            {
                                return "117dBm";
                            }
                        case (int)DeltaEnum.plus_118_dBm:
                            {
                                return "118dBm";
                            }
                        case (int)DeltaEnum.plus_119_dBm:
                            {
                                return "119dBm";
                            }

                        // plus_120_dBm returns "120dBm". A few cases remain before the top of the
                        // range handled here.
                        case (int)DeltaEnum.plus_120_dBm:
                            {
                                return "120dBm";
                            }
                        case (int)DeltaEnum.plus_121_dBm:
                            {
                                return "121dBm";
                            }
                        case (int)DeltaEnum.plus_122_dBm:
                            {
                                return "122dBm";
                            }
                        case (int)DeltaEnum.plus_123_dBm:
                            {
                                return "123dBm";
                            }
                        case (int)DeltaEnum.plus_124_dBm:
                            {
                                return "124dBm";
                            }
                        case (int)DeltaEnum.plus_125_dBm:
                            {
                                return "125dBm";
                            }
                        // This is the highest case: plus_126_dBm returns "126dBm". A member added
                        // to DeltaEnum later, or any other value with no case here, goes to
                        // default until a matching case is written.
                        case (int)DeltaEnum.plus_126_dBm:
                            {
                                return "126dBm";
                            }

                        // The fallback is an ordinary return, not an exception, so the call always
                        // produces text. A caller that must tell a bad value apart has to compare
                        // the result against this exact literal or check the enum value itself
                        // before calling.
                        default:
                            {
                                return "Invalid Delta Value";
                            }
                    }
                }
            }
        }

    }
}
