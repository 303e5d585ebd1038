/*
 * Converts a maximum transmit power level enum value into short display text, such as "-40dbm" or
 * "5dbm". The 256 named members run from -128 up to +127 in steps of one, and each becomes its
 * signed decimal number followed by lowercase "dbm". Any other value becomes a fixed invalid-value
 * message. The work is done by a single static method that keeps no state, needs no setup or call
 * order, and returns a string literal from every branch. The conversion runs one way only: nothing
 * here turns text back into an enum value.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using SELSATRO.Framework;

    /// <summary>
    /// The nested types below hold no reference to a packet instance. The conversion can therefore
    /// run on a bare enum value without building or decoding a packet first. Callers reach it
    /// through the full nested path:
    /// CommandCompleteForLeEnhancedReadTransmitPowerLevel.UserFieldsWrapper.MaxTransmitPowerLevelInfo.MaxTransmitPowerLevelToString.
    /// </summary>
    public class CommandCompleteForLeEnhancedReadTransmitPowerLevel : PacketBase
    {
        /// <summary>
        /// UserFieldsWrapper holds only the static info class below and declares no fields of its
        /// own. It adds a level to the name path, and nothing has to be created or set on it before
        /// the converter is used.
        /// </summary>
        public class UserFieldsWrapper
        {
            /// <summary>
            /// As a static class it can't be instantiated or derived from. Its single method reads
            /// nothing but its argument, so calls from several threads at once share no data and
            /// need no locking.
            /// </summary>
            public static class MaxTransmitPowerLevelInfo
            {
                /// <summary>
                /// The result is never null. Every label, the default included, returns a string
                /// literal, and no code here throws. Literals are interned by .NET, so repeated
                /// calls with the same member hand back the same string instance without
                /// allocating. Example: minus_40_dbm jumps to its label and returns "-40dbm";
                /// plus_5_dbm returns "5dbm". No two named members produce the same text, so the
                /// output can act as a lookup key.
                /// </summary>
                public static string MaxTransmitPowerLevelToString(MaxTransmitPowerLevelEnum enumItem)
                {
                    // The switch matches on the member's constant value, not its name, so the
                    // order of the labels has no effect on which branch runs. If two enum members
                    // shared one underlying value, C# would reject the duplicate case labels at
                    // compile time. The enum must therefore keep every listed member distinct for
                    // this code to build. A member added to the enum later without a label here
                    // falls through to the default text instead of a number.
                    switch (enumItem)
                    {
                        // This is the lowest named level, -128, and its line carries no trailing
                        // note. Its text "-128dbm" is seven characters long. Together with the
                        // other three-digit negatives, that is the longest text any named member
                        // produces.
                        case MaxTransmitPowerLevelEnum.minus_128_dbm:
                            return "-128dbm";
                        // A negative member renders as a minus sign, then the magnitude in plain
                        // decimal with no padding or leading zeros, then "dbm" with no space.
                        // Traced for minus_127_dbm: minus sign, then "127", then "dbm" gives
                        // "-127dbm". The suffix is all lowercase, so a caller matching on it must
                        // compare case-insensitively or use lowercase "dbm".
                        case MaxTransmitPowerLevelEnum.minus_127_dbm:
                            return "-127dbm"; // -127dBm.
                        case MaxTransmitPowerLevelEnum.minus_126_dbm:
                            return "-126dbm"; // -126dBm.
                        case MaxTransmitPowerLevelEnum.minus_125_dbm:
                            return "-125dbm"; // -125dBm.
                        case MaxTransmitPowerLevelEnum.minus_124_dbm:
                            return "-124dbm"; // -124dBm.
                        case MaxTransmitPowerLevelEnum.minus_123_dbm:
                            return "-123dbm"; // -123dBm.
                        // Each section ends in return, and C# doesn't allow one switch section to
                        // fall into the next. A match on minus_122_dbm therefore leaves the method
                        // at once with "-122dbm" and checks no further labels.
                        case MaxTransmitPowerLevelEnum.minus_122_dbm:
                            return "-122dbm"; // -122dBm.
                        case MaxTransmitPowerLevelEnum.minus_121_dbm:
                            return "-121dbm"; // -121dBm.
                        case MaxTransmitPowerLevelEnum.minus_120_dbm:
                            return "-120dbm"; // -120dBm.
                        case MaxTransmitPowerLevelEnum.minus_119_dbm:
                            return "-119dbm"; // -119dBm.
                        case MaxTransmitPowerLevelEnum.minus_118_dbm:
                            return "-118dbm"; // -118dBm.
                        case MaxTransmitPowerLevelEnum.minus_117_dbm:
                            return "-117dbm"; // -117dBm.
                        // Going down the list, each label is exactly one unit above the one
                        // before, with no gaps between -128 and +127. That gives 128 negative
                        // labels and 128 labels from zero upward, 256 in all.
                        case MaxTransmitPowerLevelEnum.minus_116_dbm:
                            return "-116dbm"; // -116dBm.
                        case MaxTransmitPowerLevelEnum.minus_115_dbm:
                            return "-115dbm"; // -115dBm.
                        case MaxTransmitPowerLevelEnum.minus_114_dbm:
                            return "-114dbm"; // -114dBm.
                        case MaxTransmitPowerLevelEnum.minus_113_dbm:
                            return "-113dbm"; // -113dBm.
                        case MaxTransmitPowerLevelEnum.minus_112_dbm:
                            return "-112dbm"; // -112dBm.
                        case MaxTransmitPowerLevelEnum.minus_111_dbm:
                            return "-111dbm"; // -111dBm.
                        case MaxTransmitPowerLevelEnum.minus_110_dbm:
                            return "-110dbm"; // -110dBm.
                        case MaxTransmitPowerLevelEnum.minus_109_dbm:
                            return "-109dbm"; // -109dBm.
                        // The number in the text always equals the number in the member name.
                        // minus_ becomes a leading minus sign and _dbm becomes "dbm". So
                        // minus_108_dbm maps to "-108dbm".
                        case MaxTransmitPowerLevelEnum.minus_108_dbm:
                            return "-108dbm"; // -108dBm.
                        case MaxTransmitPowerLevelEnum.minus_107_dbm:
                            return "-107dbm"; // -107dBm.
                        case MaxTransmitPowerLevelEnum.minus_106_dbm:
                            return "-106dbm"; // -106dBm.
                        case MaxTransmitPowerLevelEnum.minus_105_dbm:
                            return "-105dbm"; // -105dBm.
                        case MaxTransmitPowerLevelEnum.minus_104_dbm:
                            return "-104dbm"; // -104dBm.
                        case MaxTransmitPowerLevelEnum.minus_103_dbm:
                            return "-103dbm"; // -103dBm.
                        case MaxTransmitPowerLevelEnum.minus_102_dbm:
                            return "-102dbm"; // -102dBm.
                        case MaxTransmitPowerLevelEnum.minus_101_dbm:
                            return "-101dbm"; // -101dBm.
                        // -100 is the last three-digit negative, so its text "-100dbm" still takes
                        // seven characters. The next label is the first one shorter.
                        case MaxTransmitPowerLevelEnum.minus_100_dbm:
                            return "-100dbm"; // -100dBm.
                        // From -99 through -10 the text takes six characters: one for the sign,
                        // two digits and three for "dbm". So "-99dbm" is one character shorter
                        // than "-100dbm" just above.
                        case MaxTransmitPowerLevelEnum.minus_99_dbm:
                            return "-99dbm"; // -99dBm.
                        case MaxTransmitPowerLevelEnum.minus_98_dbm:
                            return "-98dbm"; // -98dBm.
                        case MaxTransmitPowerLevelEnum.minus_97_dbm:
                            return "-97dbm"; // -97dBm.
                        case MaxTransmitPowerLevelEnum.minus_96_dbm:
                            return "-96dbm"; // -96dBm.
                        case MaxTransmitPowerLevelEnum.minus_95_dbm:
                            return "-95dbm"; // -95dBm.
                        case MaxTransmitPowerLevelEnum.minus_94_dbm:
                            return "-94dbm"; // -94dBm.
                        case MaxTransmitPowerLevelEnum.minus_93_dbm:
                            return "-93dbm"; // -93dBm.
                        case MaxTransmitPowerLevelEnum.minus_92_dbm:
                            return "-92dbm"; // -92dBm.
                        case MaxTransmitPowerLevelEnum.minus_91_dbm:
                            return "-91dbm"; // -91dBm.
                        case MaxTransmitPowerLevelEnum.minus_90_dbm:
                            return "-90dbm"; // -90dBm.
                        case MaxTransmitPowerLevelEnum.minus_89_dbm:
                            return "-89dbm"; // -89dBm.
                        case MaxTransmitPowerLevelEnum.minus_88_dbm:
                            return "-88dbm"; // -88dBm.
                        case MaxTransmitPowerLevelEnum.minus_87_dbm:
                            return "-87dbm"; // -87dBm.
                        // The returned text is a fixed literal, so it doesn't depend on the
                        // current culture. Formatting the number with int.ToString would use the
                        // culture's negative sign and could differ between machines, but "-86dbm"
                        // here is the same everywhere.
                        case MaxTransmitPowerLevelEnum.minus_86_dbm:
                            return "-86dbm"; // -86dBm.
                        case MaxTransmitPowerLevelEnum.minus_85_dbm:
                            return "-85dbm"; // -85dBm.
                        case MaxTransmitPowerLevelEnum.minus_84_dbm:
                            return "-84dbm"; // -84dBm.
                        case MaxTransmitPowerLevelEnum.minus_83_dbm:
                            return "-83dbm"; // -83dBm.
                        case MaxTransmitPowerLevelEnum.minus_82_dbm:
                            return "-82dbm"; // -82dBm.
                        case MaxTransmitPowerLevelEnum.minus_81_dbm:
                            return "-81dbm"; // -81dBm.
                        case MaxTransmitPowerLevelEnum.minus_80_dbm:
                            return "-80dbm"; // -80dBm.
                        case MaxTransmitPowerLevelEnum.minus_79_dbm:
                            return "-79dbm"; // -79dBm.
                        case MaxTransmitPowerLevelEnum.minus_78_dbm:
                            return "-78dbm"; // -78dBm.
                        case MaxTransmitPowerLevelEnum.minus_77_dbm:
                            return "-77dbm"; // -77dBm.
                        case MaxTransmitPowerLevelEnum.minus_76_dbm:
                            return "-76dbm"; // -76dBm.
                        case MaxTransmitPowerLevelEnum.minus_75_dbm:
                            return "-75dbm"; // -75dBm.
                        case MaxTransmitPowerLevelEnum.minus_74_dbm:
                            return "-74dbm"; // -74dBm.
                        case MaxTransmitPowerLevelEnum.minus_73_dbm:
                            return "-73dbm"; // -73dBm.
                        case MaxTransmitPowerLevelEnum.minus_72_dbm:
                            return "-72dbm"; // -72dBm.
                        // Enum.ToString on the same value would give the member name, such as
                        // "minus_71_dbm", rather than "-71dbm". Logs that mix both forms show two
                        // spellings of one level.
                        case MaxTransmitPowerLevelEnum.minus_71_dbm:
                            return "-71dbm"; // -71dBm.
                        case MaxTransmitPowerLevelEnum.minus_70_dbm:
                            return "-70dbm"; // -70dBm.
                        case MaxTransmitPowerLevelEnum.minus_69_dbm:
                            return "-69dbm"; // -69dBm.
                        case MaxTransmitPowerLevelEnum.minus_68_dbm:
                            return "-68dbm"; // -68dBm.
                        case MaxTransmitPowerLevelEnum.minus_67_dbm:
                            return "-67dbm"; // -67dBm.
                        case MaxTransmitPowerLevelEnum.minus_66_dbm:
                            return "-66dbm"; // -66dBm.
                        case MaxTransmitPowerLevelEnum.minus_65_dbm:
                            return "-65dbm"; // -65dBm.
                        case MaxTransmitPowerLevelEnum.minus_64_dbm:
                            return "-64dbm"; // -64dBm.
                        case MaxTransmitPowerLevelEnum.minus_63_dbm:
                            return "-63dbm"; // -63dBm.
                        case MaxTransmitPowerLevelEnum.minus_62_dbm:
                            return "-62dbm"; // -62dBm.
                        case MaxTransmitPowerLevelEnum.minus_61_dbm:
                            return "-61dbm"; // -61dBm.
                        case MaxTransmitPowerLevelEnum.minus_60_dbm:
                            return "-60dbm"; // -60dBm.
                        case MaxTransmitPowerLevelEnum.minus_59_dbm:
                            return "-59dbm"; // -59dBm.
                        case MaxTransmitPowerLevelEnum.minus_58_dbm:
                            return "-58dbm"; // -58dBm.
                        case MaxTransmitPowerLevelEnum.minus_57_dbm:
                            return "-57dbm"; // -57dBm.
                        // The text widths vary from seven characters near the bottom to five near
                        // zero. A caller that needs a fixed column has to pad the result. For
                        // example, "-56dbm".PadLeft(7) gives " -56dbm", aligned with "-128dbm".
                        case MaxTransmitPowerLevelEnum.minus_56_dbm:
                            return "-56dbm"; // -56dBm.
                        case MaxTransmitPowerLevelEnum.minus_55_dbm:
                            return "-55dbm"; // -55dBm.
                        case MaxTransmitPowerLevelEnum.minus_54_dbm:
                            return "-54dbm"; // -54dBm.
                        case MaxTransmitPowerLevelEnum.minus_53_dbm:
                            return "-53dbm"; // -53dBm.
                        case MaxTransmitPowerLevelEnum.minus_52_dbm:
                            return "-52dbm"; // -52dBm.
                        case MaxTransmitPowerLevelEnum.minus_51_dbm:
                            return "-51dbm"; // -51dBm.
                        case MaxTransmitPowerLevelEnum.minus_50_dbm:
                            return "-50dbm"; // -50dBm.
                        case MaxTransmitPowerLevelEnum.minus_49_dbm:
                            return "-49dbm"; // -49dBm.
                        case MaxTransmitPowerLevelEnum.minus_48_dbm:
                            return "-48dbm"; // -48dBm.
                        case MaxTransmitPowerLevelEnum.minus_47_dbm:
                            return "-47dbm"; // -47dBm.
                        case MaxTransmitPowerLevelEnum.minus_46_dbm:
                            return "-46dbm"; // -46dBm.
                        case MaxTransmitPowerLevelEnum.minus_45_dbm:
                            return "-45dbm"; // -45dBm.
                        case MaxTransmitPowerLevelEnum.minus_44_dbm:
                            return "-44dbm"; // -44dBm.
                        case MaxTransmitPowerLevelEnum.minus_43_dbm:
                            return "-43dbm"; // -43dBm.
                        case MaxTransmitPowerLevelEnum.minus_42_dbm:
                            return "-42dbm"; // -42dBm.
                        case MaxTransmitPowerLevelEnum.minus_41_dbm:
                            return "-41dbm"; // -41dBm.
                        case MaxTransmitPowerLevelEnum.minus_40_dbm:
                            return "-40dbm"; // -40dBm.
                        case MaxTransmitPowerLevelEnum.minus_39_dbm:
                            return "-39dbm"; // -39dBm.
                        case MaxTransmitPowerLevelEnum.minus_38_dbm:
                            return "-38dbm"; // -38dBm.
                        case MaxTransmitPowerLevelEnum.minus_37_dbm:
                            return "-37dbm"; // -37dBm.
                        // An ordinal string sort of these results doesn't follow numeric order.
                        // "-1dbm" sorts before "-5dbm" because '1' comes before '5', yet -5 is the
                        // lower level. Sort by the enum value, not by the text.
                        case MaxTransmitPowerLevelEnum.minus_36_dbm:
                            return "-36dbm"; // -36dBm.
                        case MaxTransmitPowerLevelEnum.minus_35_dbm:
                            return "-35dbm"; // -35dBm.
                        case MaxTransmitPowerLevelEnum.minus_34_dbm:
                            return "-34dbm"; // -34dBm.
                        case MaxTransmitPowerLevelEnum.minus_33_dbm:
                            return "-33dbm"; // -33dBm.
                        case MaxTransmitPowerLevelEnum.minus_32_dbm:
                            return "-32dbm"; // -32dBm.
                        case MaxTransmitPowerLevelEnum.minus_31_dbm:
                            return "-31dbm"; // -31dBm.
                        case MaxTransmitPowerLevelEnum.minus_30_dbm:
                            return "-30dbm"; // -30dBm.
                        case MaxTransmitPowerLevelEnum.minus_29_dbm:
                            return "-29dbm"; // -29dBm.
                        case MaxTransmitPowerLevelEnum.minus_28_dbm:
                            return "-28dbm"; // -28dBm.
                        case MaxTransmitPowerLevelEnum.minus_27_dbm:
                            return "-27dbm"; // -27dBm.
                        case MaxTransmitPowerLevelEnum.minus_26_dbm:
                            return "-26dbm"; // -26dBm.
                        case MaxTransmitPowerLevelEnum.minus_25_dbm:
                            return "-25dbm"; // -25dBm.
                        case MaxTransmitPowerLevelEnum.minus_24_dbm:
                            return "-24dbm"; // -24dBm.
                        case MaxTransmitPowerLevelEnum.minus_23_dbm:
                            return "-23dbm"; // -23dBm.
                        case MaxTransmitPowerLevelEnum.minus_22_dbm:
                            return "-22dbm"; // -22dBm.
                        case MaxTransmitPowerLevelEnum.minus_21_dbm:
                            return "-21dbm"; // -21dBm.
                        // The numbers are decibels relative to one milliwatt, so every 10 units is
                        // a factor of ten in power. -20 dBm is 0.01 mW and -30 dBm is 0.001 mW,
                        // ten times less. The text carries only the decibel figure, not
                        // milliwatts.
                        case MaxTransmitPowerLevelEnum.minus_20_dbm:
                            return "-20dbm"; // -20dBm.
                        case MaxTransmitPowerLevelEnum.minus_19_dbm:
                            return "-19dbm"; // -19dBm.
                        case MaxTransmitPowerLevelEnum.minus_18_dbm:
                            return "-18dbm"; // -18dBm.
                        case MaxTransmitPowerLevelEnum.minus_17_dbm:
                            return "-17dbm"; // -17dBm.
                        case MaxTransmitPowerLevelEnum.minus_16_dbm:
                            return "-16dbm"; // -16dBm.
                        case MaxTransmitPowerLevelEnum.minus_15_dbm:
                            return "-15dbm"; // -15dBm.
                        case MaxTransmitPowerLevelEnum.minus_14_dbm:
                            return "-14dbm"; // -14dBm.
                        case MaxTransmitPowerLevelEnum.minus_13_dbm:
                            return "-13dbm"; // -13dBm.
                        case MaxTransmitPowerLevelEnum.minus_12_dbm:
                            return "-12dbm"; // -12dBm.
                        case MaxTransmitPowerLevelEnum.minus_11_dbm:
                            return "-11dbm"; // -11dBm.
                        case MaxTransmitPowerLevelEnum.minus_10_dbm:
                            return "-10dbm"; // -10dBm.
                        // From -9 through -1 the text shrinks to five characters, sign plus one
                        // digit plus "dbm". For example, minus_9_dbm gives "-9dbm".
                        case MaxTransmitPowerLevelEnum.minus_9_dbm:
                            return "-9dbm"; // -9dBm.
                        case MaxTransmitPowerLevelEnum.minus_8_dbm:
                            return "-8dbm"; // -8dBm.
                        case MaxTransmitPowerLevelEnum.minus_7_dbm:
                            return "-7dbm"; // -7dBm.
                        case MaxTransmitPowerLevelEnum.minus_6_dbm:
                            return "-6dbm"; // -6dBm.
                        case MaxTransmitPowerLevelEnum.minus_5_dbm:
                            return "-5dbm"; // -5dBm.
                        case MaxTransmitPowerLevelEnum.minus_4_dbm:
                            return "-4dbm"; // -4dBm.
                        case MaxTransmitPowerLevelEnum.minus_3_dbm:
                            return "-3dbm"; // -3dBm.
                        case MaxTransmitPowerLevelEnum.minus_2_dbm:
                            return "-2dbm"; // -2dBm.
                        case MaxTransmitPowerLevelEnum.minus_1_dbm:
                            return "-1dbm"; // -1dBm.
                        // Zero gets neither a minus nor a plus sign, giving "0dbm". At four
                        // characters it is the shortest text any named member produces. The switch
                        // returns it only for plus_0_dbm, and no member name spells a negative
                        // zero.
                        case MaxTransmitPowerLevelEnum.plus_0_dbm:
                            return "0dbm"; // 0dBm.
                        // Positive members render with no plus sign at all, so plus_1_dbm returns
                        // "1dbm". In the text, only a leading minus tells a negative level from a
                        // positive one. A missing sign means zero or above.
                        case MaxTransmitPowerLevelEnum.plus_1_dbm:
                            return "1dbm"; // +1dBm.
                        case MaxTransmitPowerLevelEnum.plus_2_dbm:
                            return "2dbm"; // +2dBm.
                        case MaxTransmitPowerLevelEnum.plus_3_dbm:
                            return "3dbm"; // +3dBm.
                        case MaxTransmitPowerLevelEnum.plus_4_dbm:
                            return "4dbm"; // +4dBm.
                        case MaxTransmitPowerLevelEnum.plus_5_dbm:
                            return "5dbm"; // +5dBm.
                        case MaxTransmitPowerLevelEnum.plus_6_dbm:
                            return "6dbm"; // +6dBm.
                        case MaxTransmitPowerLevelEnum.plus_7_dbm:
                            return "7dbm"; // +7dBm.
                        case MaxTransmitPowerLevelEnum.plus_8_dbm:
                            return "8dbm"; // +8dBm.
                        case MaxTransmitPowerLevelEnum.plus_9_dbm:
                            return "9dbm"; // +9dBm.
                        // At +10 the text reaches two digits. From 10 through 99 it is five
                        // characters, the same width as the single-digit negatives, for example
                        // "10dbm". At the +10 step, on the milliwatt scale, 0 dBm is 1 mW and +10
                        // dBm is 10 mW.
                        case MaxTransmitPowerLevelEnum.plus_10_dbm:
                            return "10dbm"; // +10dBm.
                        case MaxTransmitPowerLevelEnum.plus_11_dbm:
                            return "11dbm"; // +11dBm.
                        case MaxTransmitPowerLevelEnum.plus_12_dbm:
                            return "12dbm"; // +12dBm.
                        case MaxTransmitPowerLevelEnum.plus_13_dbm:
                            return "13dbm"; // +13dBm.
                        case MaxTransmitPowerLevelEnum.plus_14_dbm:
                            return "14dbm"; // +14dBm.
                        case MaxTransmitPowerLevelEnum.plus_15_dbm:
                            return "15dbm"; // +15dBm.
                        case MaxTransmitPowerLevelEnum.plus_16_dbm:
                            return "16dbm"; // +16dBm.
                        case MaxTransmitPowerLevelEnum.plus_17_dbm:
                            return "17dbm"; // +17dBm.
                        case MaxTransmitPowerLevelEnum.plus_18_dbm:
                            return "18dbm"; // +18dBm.
                        case MaxTransmitPowerLevelEnum.plus_19_dbm:
                            return "19dbm"; // +19dBm.
                        // On the milliwatt scale +20 dBm works out to 100 mW and +30 dBm to 1000
                        // mW. This method ignores that scale and only spells out the decibel
                        // figure from the member name, here "20dbm".
                        case MaxTransmitPowerLevelEnum.plus_20_dbm:
                            return "20dbm"; // +20dBm.
                        case MaxTransmitPowerLevelEnum.plus_21_dbm:
                            return "21dbm"; // +21dBm.
                        case MaxTransmitPowerLevelEnum.plus_22_dbm:
                            return "22dbm"; // +22dBm.
                        case MaxTransmitPowerLevelEnum.plus_23_dbm:
                            return "23dbm"; // +23dBm.
                        case MaxTransmitPowerLevelEnum.plus_24_dbm:
                            return "24dbm"; // +24dBm.
                        case MaxTransmitPowerLevelEnum.plus_25_dbm:
                            return "25dbm"; // +25dBm.
                        case MaxTransmitPowerLevelEnum.plus_26_dbm:
                            return "26dbm"; // +26dBm.
                        case MaxTransmitPowerLevelEnum.plus_27_dbm:
                            return "27dbm"; // +27dBm.
                        case MaxTransmitPowerLevelEnum.plus_28_dbm:
                            return "28dbm"; // +28dBm.
                        // In every named result, removing the last three characters leaves a plain
                        // signed decimal integer. Traced: "29dbm" minus "dbm" is "29", which
                        // int.Parse reads as 29. The default message has no such suffix and
                        // doesn't follow this pattern.
                        case MaxTransmitPowerLevelEnum.plus_29_dbm:
                            return "29dbm"; // +29dBm.
                        case MaxTransmitPowerLevelEnum.plus_30_dbm:
                            return "30dbm"; // +30dBm.
                        case MaxTransmitPowerLevelEnum.plus_31_dbm:
                            return "31dbm"; // +31dBm.
                        case MaxTransmitPowerLevelEnum.plus_32_dbm:
                            return "32dbm"; // +32dBm.
                        case MaxTransmitPowerLevelEnum.plus_33_dbm:
                            return "33dbm"; // +33dBm.
                        case MaxTransmitPowerLevelEnum.plus_34_dbm:
                            return "34dbm"; // +34dBm.
                        case MaxTransmitPowerLevelEnum.plus_35_dbm:
                            return "35dbm"; // +35dBm.
                        case MaxTransmitPowerLevelEnum.plus_36_dbm:
                            return "36dbm"; // +36dBm.
                        case MaxTransmitPowerLevelEnum.plus_37_dbm:
                            return "37dbm"; // +37dBm.
                        case MaxTransmitPowerLevelEnum.plus_38_dbm:
                            return "38dbm"; // +38dBm.
                        case MaxTransmitPowerLevelEnum.plus_39_dbm:
                            return "39dbm"; // +39dBm.
                        case MaxTransmitPowerLevelEnum.plus_40_dbm:
                            return "40dbm"; // +40dBm.
                        case MaxTransmitPowerLevelEnum.plus_41_dbm:
                            return "41dbm"; // +41dBm.
                        case MaxTransmitPowerLevelEnum.plus_42_dbm:
                            return "42dbm"; // +42dBm.
                        case MaxTransmitPowerLevelEnum.plus_43_dbm:
                            return "43dbm"; // +43dBm.
                        // Positive text sorts out of numeric order as well under an ordinal
                        // compare. "100dbm" comes before "44dbm" because '1' precedes '4', even
                        // though 100 is larger. Compare the enum values when ordering matters.
                        case MaxTransmitPowerLevelEnum.plus_44_dbm:
                            return "44dbm"; // +44dBm.
                        case MaxTransmitPowerLevelEnum.plus_45_dbm:
                            return "45dbm"; // +45dBm.
                        case MaxTransmitPowerLevelEnum.plus_46_dbm:
                            return "46dbm"; // +46dBm.
                        case MaxTransmitPowerLevelEnum.plus_47_dbm:
                            return "47dbm"; // +47dBm.
                        case MaxTransmitPowerLevelEnum.plus_48_dbm:
                            return "48dbm"; // +48dBm.
                        case MaxTransmitPowerLevelEnum.plus_49_dbm:
                            return "49dbm"; // +49dBm.
                        case MaxTransmitPowerLevelEnum.plus_50_dbm:
                            return "50dbm"; // +50dBm.
                        case MaxTransmitPowerLevelEnum.plus_51_dbm:
                            return "51dbm"; // +51dBm.
                        case MaxTransmitPowerLevelEnum.plus_52_dbm:
                            return "52dbm"; // +52dBm.
                        case MaxTransmitPowerLevelEnum.plus_53_dbm:
                            return "53dbm"; // +53dBm.
                        case MaxTransmitPowerLevelEnum.plus_54_dbm:
                            return "54dbm"; // +54dBm.
                        case MaxTransmitPowerLevelEnum.plus_55_dbm:
                            return "55dbm"; // +55dBm.
                        case MaxTransmitPowerLevelEnum.plus_56_dbm:
                            return "56dbm"; // +56dBm.
                        case MaxTransmitPowerLevelEnum.plus_57_dbm:
                            return "57dbm"; // +57dBm.
                        case MaxTransmitPowerLevelEnum.plus_58_dbm:
                            return "58dbm"; // +58dBm.
                        case MaxTransmitPowerLevelEnum.plus_59_dbm:
                            return "59dbm"; // +59dBm.
                        case MaxTransmitPowerLevelEnum.plus_60_dbm:
                            return "60dbm"; // +60dBm.
                        case MaxTransmitPowerLevelEnum.plus_61_dbm:
                            return "61dbm"; // +61dBm.
                        case MaxTransmitPowerLevelEnum.plus_62_dbm:
                            return "62dbm"; // +62dBm.
                        case MaxTransmitPowerLevelEnum.plus_63_dbm:
                            return "63dbm"; // +63dBm.
                        // Worked trace for this label: plus_64_dbm matches here, the literal
                        // "64dbm" is returned, and the method ends. None of the labels after this
                        // one is examined.
                        case MaxTransmitPowerLevelEnum.plus_64_dbm:
                            return "64dbm"; // +64dBm.
                        case MaxTransmitPowerLevelEnum.plus_65_dbm:
                            return "65dbm"; // +65dBm.
                        case MaxTransmitPowerLevelEnum.plus_66_dbm:
                            return "66dbm"; // +66dBm.
                        case MaxTransmitPowerLevelEnum.plus_67_dbm:
                            return "67dbm"; // +67dBm.
                        case MaxTransmitPowerLevelEnum.plus_68_dbm:
                            return "68dbm"; // +68dBm.
                        case MaxTransmitPowerLevelEnum.plus_69_dbm:
                            return "69dbm"; // +69dBm.
                        case MaxTransmitPowerLevelEnum.plus_70_dbm:
                            return "70dbm"; // +70dBm.
                        case MaxTransmitPowerLevelEnum.plus_71_dbm:
                            return "71dbm"; // +71dBm.
                        case MaxTransmitPowerLevelEnum.plus_72_dbm:
                            return "72dbm"; // +72dBm.
                        case MaxTransmitPowerLevelEnum.plus_73_dbm:
                            return "73dbm"; // +73dBm.
                        case MaxTransmitPowerLevelEnum.plus_74_dbm:
                            return "74dbm"; // +74dBm.
                        case MaxTransmitPowerLevelEnum.plus_75_dbm:
                            return "75dbm"; // +75dBm.
                        case MaxTransmitPowerLevelEnum.plus_76_dbm:
                            return "76dbm"; // +76dBm.
                        case MaxTransmitPowerLevelEnum.plus_77_dbm:
                            return "77dbm"; // +77dBm.
                        case MaxTransmitPowerLevelEnum.plus_78_dbm:
                            return "78dbm"; // +78dBm.
                        case MaxTransmitPowerLevelEnum.plus_79_dbm:
                            return "79dbm"; // +79dBm.
                        case MaxTransmitPowerLevelEnum.plus_80_dbm:
                            return "80dbm"; // +80dBm.
                        case MaxTransmitPowerLevelEnum.plus_81_dbm:
                            return "81dbm"; // +81dBm.
                        case MaxTransmitPowerLevelEnum.plus_82_dbm:
                            return "82dbm"; // +82dBm.
                        case MaxTransmitPowerLevelEnum.plus_83_dbm:
                            return "83dbm"; // +83dBm.
                        // Every positive label follows one rule: the digits of the member name
                        // followed by "dbm". plus_84_dbm therefore gives "84dbm" with no sign and
                        // no space.
                        case MaxTransmitPowerLevelEnum.plus_84_dbm:
                            return "84dbm"; // +84dBm.
                        case MaxTransmitPowerLevelEnum.plus_85_dbm:
                            return "85dbm"; // +85dBm.
                        case MaxTransmitPowerLevelEnum.plus_86_dbm:
                            return "86dbm"; // +86dBm.
                        case MaxTransmitPowerLevelEnum.plus_87_dbm:
                            return "87dbm"; // +87dBm.
                        case MaxTransmitPowerLevelEnum.plus_88_dbm:
                            return "88dbm"; // +88dBm.
                        case MaxTransmitPowerLevelEnum.plus_89_dbm:
                            return "89dbm"; // +89dBm.
                        case MaxTransmitPowerLevelEnum.plus_90_dbm:
                            return "90dbm"; // +90dBm.
                        case MaxTransmitPowerLevelEnum.plus_91_dbm:
                            return "91dbm"; // +91dBm.
                        case MaxTransmitPowerLevelEnum.plus_92_dbm:
                            return "92dbm"; // +92dBm.
                        case MaxTransmitPowerLevelEnum.plus_93_dbm:
                            return "93dbm"; // +93dBm.
                        case MaxTransmitPowerLevelEnum.plus_94_dbm:
                            return "94dbm"; // +94dBm.
                        case MaxTransmitPowerLevelEnum.plus_95_dbm:
                            return "95dbm"; // +95dBm.
                        case MaxTransmitPowerLevelEnum.plus_96_dbm:
                            return "96dbm"; // +96dBm.
                        case MaxTransmitPowerLevelEnum.plus_97_dbm:
                            return "97dbm"; // +97dBm.
                        case MaxTransmitPowerLevelEnum.plus_98_dbm:
                            return "98dbm"; // +98dBm.
                        case MaxTransmitPowerLevelEnum.plus_99_dbm:
                            return "99dbm"; // +99dBm.
                        // From +100 through +127 the text takes six characters, three digits plus
                        // "dbm". For example, plus_100_dbm gives "100dbm", one character shorter
                        // than the three-digit negatives.
                        case MaxTransmitPowerLevelEnum.plus_100_dbm:
                            return "100dbm"; // +100dBm.
                        case MaxTransmitPowerLevelEnum.plus_101_dbm:
                            return "101dbm"; // +101dBm.
                        case MaxTransmitPowerLevelEnum.plus_102_dbm:
                            return "102dbm"; // +102dBm.
                        case MaxTransmitPowerLevelEnum.plus_103_dbm:
                            return "103dbm"; // +103dBm.
                        case MaxTransmitPowerLevelEnum.plus_104_dbm:
                            return "104dbm"; // +104dBm.
                        case MaxTransmitPowerLevelEnum.plus_105_dbm:
                            return "105dbm"; // +105dBm.
                        case MaxTransmitPowerLevelEnum.plus_106_dbm:
                            return "106dbm"; // +106dBm.
                        case MaxTransmitPowerLevelEnum.plus_107_dbm:
                            return "107dbm"; // +107dBm.
                        case MaxTransmitPowerLevelEnum.plus_108_dbm:
                            return "108dbm"; // +108dBm.
                        case MaxTransmitPowerLevelEnum.plus_109_dbm:
                            return "109dbm"; // +109dBm.
                        case MaxTransmitPowerLevelEnum.plus_110_dbm:
                            return "110dbm"; // +110dBm.
                        case MaxTransmitPowerLevelEnum.plus_111_dbm:
                            return "111dbm"; // +111dBm.
                        case MaxTransmitPowerLevelEnum.plus_112_dbm:
                            return "112dbm"; // +112dBm.
                        case MaxTransmitPowerLevelEnum.plus_113_dbm:
                            return "113dbm"; // +113dBm.
                        case MaxTransmitPowerLevelEnum.plus_114_dbm:
                            return "114dbm"; // +114dBm.
                        case MaxTransmitPowerLevelEnum.plus_115_dbm:
                            return "115dbm"; // +115dBm.
                        case MaxTransmitPowerLevelEnum.plus_116_dbm:
                            return "116dbm"; // +116dBm.
                        case MaxTransmitPowerLevelEnum.plus_117_dbm:
                            return "117dbm"; // +117dBm.
                        case MaxTransmitPowerLevelEnum.plus_118_dbm:
                            return "118dbm"; // +118dBm.
                        case MaxTransmitPowerLevelEnum.plus_119_dbm:
                            return "119dbm"; // +119dBm.
                        case MaxTransmitPowerLevelEnum.plus_120_dbm:
                            return "120dbm"; // +120dBm.
                        case MaxTransmitPowerLevelEnum.plus_121_dbm:
                            return "121dbm"; // +121dBm.
                        case MaxTransmitPowerLevelEnum.plus_122_dbm:
                            return "122dbm"; // +122dBm.
                        case MaxTransmitPowerLevelEnum.plus_123_dbm:
                            return "123dbm"; // +123dBm.
                        case MaxTransmitPowerLevelEnum.plus_124_dbm:
                            return "124dbm"; // +124dBm.
                        case MaxTransmitPowerLevelEnum.plus_125_dbm:
                            return "125dbm"; // +125dBm.
                        case MaxTransmitPowerLevelEnum.plus_126_dbm:
                            return "126dbm"; // +126dBm.
                        // +127 is the highest named level, and no label names a member beyond it.
                        // Along with the -128 label at the top, this closes the 256-step range.
                        case MaxTransmitPowerLevelEnum.plus_127_dbm:
                            return "127dbm"; // +127dBm.
                        // The default catches any value without a label. That covers a value of
                        // the underlying type cast to this enum without matching a defined member,
                        // which C# allows to be stored in an enum variable. It also covers a
                        // member added to the enum later without a label here. The message has 35
                        // characters, contains spaces, has no "dbm" suffix and is no number. Code
                        // that parses, pads to seven characters or shortens the result should
                        // check for it first.
                        default:
                            return "Invalid MaxTransmitPowerLevel Value"; // Invalid value.
                    }
                }
            }
        }
    }
}
