/*
 * Turns a DeltaEnum value from an LlPowerControlReq packet's user fields into display text made of
 * a signed whole number followed directly by the unit dBm. DeltaToString walks a single if/else-if
 * chain from minus_128_dBm up to plus_126_dBm, 255 tests in all, and returns the label of the
 * first name that equals its argument. Negative names give a leading '-' character, while
 * plus_0_dBm and the positive names give a bare number with no plus sign. Any value equal to none
 * of the tested names leaves the chain and gets the fixed text "Invalid Delta Value" rather than
 * an exception. The method keeps no state and reads nothing but its argument, so calls can happen
 * in any order.
 */
using System.Runtime.CompilerServices;
using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
    // User-defined type for packet fields go here..
    public partial class LlPowerControlReq : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            #region Utility Struct(s)
            public static partial class DeltaInfo
            {
                /// <summary>
                /// Finds the label by linear comparison in rising order, so a value named v dBm is
                /// reached after v + 129 equality tests: minus_128_dBm costs 1 test, plus_0_dBm
                /// costs 129 and plus_126_dBm costs 255. DeltaEnum is an enum, so the argument is a
                /// value type and can never be null. No branch throws. An unmatched value costs all
                /// 255 tests and then takes the fallback return at the end.
                /// </summary>
                public static string DeltaToString(LlPowerControlReq.UserFieldsWrapper.DeltaEnum enumItem)
                {                    
                    // The chain starts at the lowest name and climbs by exactly one dBm per branch
                    // with no gaps. That ordering is what makes the position formula v + 129 hold.
                    // It also lets an editor spot a skipped or doubled branch by checking that
                    // each number is one more than the one before it.
                    if( enumItem == DeltaEnum.minus_128_dBm )
                    {
                        // This is the first test. It gives the longest label any matched value can
                        // produce: seven characters, made of a '-', three digits and the unit,
                        // with no space between the number and the unit.
                        return "-128dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_127_dBm )
                    {
                        // Second test (-127 + 129 = 2). Each negative branch follows the same
                        // rule: take the number from the name, drop the minus_ prefix, put a '-'
                        // in front and append dBm straight after the digits.
                        return "-127dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_126_dBm )
                    {
                        // Reached after three failed-or-matched tests (-126 + 129 = 3). Every
                        // block ends in a return, so a matching branch leaves the method at once
                        // and can never fall into the next else-if.
                        return "-126dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_125_dBm )
                    {
                        return "-125dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_124_dBm )
                    {
                        return "-124dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_123_dBm )
                    {
                        // The label is a fixed literal, not a formatted integer, so the output
                        // stays the same whatever the current culture's number formatting or
                        // negative sign is. For example, it is always "-123dBm".
                        return "-123dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_122_dBm )
                    {
                        return "-122dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_121_dBm )
                    {
                        return "-121dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_120_dBm )
                    {
                        // String literals are interned by the runtime. Returning one allocates
                        // nothing, so calling this method repeatedly while printing many packets
                        // adds no garbage per call.
                        return "-120dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_119_dBm )
                    {
                        return "-119dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_118_dBm )
                    {
                        return "-118dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_117_dBm )
                    {
                        // Worked round trip: dropping the last three characters of "-117dBm"
                        // leaves "-117", and an ordinary integer parse of that gives -117 back.
                        // The same works for every matched label, but not for the fallback text at
                        // the end.
                        return "-117dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_116_dBm )
                    {
                        return "-116dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_115_dBm )
                    {
                        return "-115dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_114_dBm )
                    {
                        return "-114dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_113_dBm )
                    {
                        // The == here compares the enum's underlying values. If two names ever
                        // shared one value, the branch written first would win and the later label
                        // could never be returned, so the order of the chain decides the output in
                        // that case.
                        return "-113dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_112_dBm )
                    {
                        return "-112dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_111_dBm )
                    {
                        return "-111dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_110_dBm )
                    {
                        return "-110dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_109_dBm )
                    {
                        return "-109dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_108_dBm )
                    {
                        // Position check with the formula: -108 + 129 = 21, so this is the 21st
                        // comparison. That holds only while no branch above it is removed or
                        // reordered.
                        return "-108dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_107_dBm )
                    {
                        return "-107dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_106_dBm )
                    {
                        return "-106dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_105_dBm )
                    {
                        return "-105dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_104_dBm )
                    {
                        return "-104dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_103_dBm )
                    {
                        return "-103dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_102_dBm )
                    {
                        return "-102dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_101_dBm )
                    {
                        // Last negative label with three digits. The compiler cannot tell whether
                        // a label disagrees with its name, so when editing, check that the string
                        // and minus_101_dBm carry the same number, as they do here.
                        return "-101dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_100_dBm )
                    {
                        // 29th test (-100 + 129). Still seven characters long. Starting with the
                        // next branch, negative labels shrink by one character.
                        return "-100dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_99_dBm )
                    {
                        // From here down to -10, negative labels are six characters long. A caller
                        // that lines labels up in columns therefore has to pad them, because
                        // widths vary from 4 to 7 across the whole chain.
                        return "-99dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_98_dBm )
                    {
                        return "-98dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_97_dBm )
                    {
                        return "-97dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_96_dBm )
                    {
                        return "-96dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_95_dBm )
                    {
                        return "-95dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_94_dBm )
                    {
                        return "-94dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_93_dBm )
                    {
                        return "-93dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_92_dBm )
                    {
                        return "-92dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_91_dBm )
                    {
                        // The number in the name (91) and in the label match, following the same
                        // digit-copying rule as every other branch.
                        return "-91dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_90_dBm )
                    {
                        return "-90dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_89_dBm )
                    {
                        return "-89dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_88_dBm )
                    {
                        return "-88dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_87_dBm )
                    {
                        return "-87dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_86_dBm )
                    {
                        return "-86dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_85_dBm )
                    {
                        return "-85dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_84_dBm )
                    {
                        // 45th test (-84 + 129). A value this low in the range is found quickly
                        // compared with positive values, which all sit past the 128 negative
                        // branches.
                        return "-84dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_83_dBm )
                    {
                        return "-83dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_82_dBm )
                    {
                        return "-82dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_81_dBm )
                    {
                        return "-81dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_80_dBm )
                    {
                        // The label "-80dBm" is six characters. Stripping the unit and parsing
                        // gives -80, the same number spelled in minus_80_dBm.
                        return "-80dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_79_dBm )
                    {
                        return "-79dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_78_dBm )
                    {
                        return "-78dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_77_dBm )
                    {
                        return "-77dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_76_dBm )
                    {
                        // Name and text agree on 76. When adding or renaming members, keep this
                        // one-to-one pairing, because nothing but the chain itself connects a name
                        // to its printed form.
                        return "-76dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_75_dBm )
                    {
                        return "-75dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_74_dBm )
                    {
                        return "-74dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_73_dBm )
                    {
                        return "-73dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_72_dBm )
                    {
                        return "-72dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_71_dBm )
                    {
                        return "-71dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_70_dBm )
                    {
                        return "-70dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_69_dBm )
                    {
                        return "-69dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_68_dBm )
                    {
                        // 61st test (-68 + 129). The gap between consecutive branches is always
                        // one dBm, so neighbouring positions differ by exactly one test.
                        return "-68dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_67_dBm )
                    {
                        return "-67dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_66_dBm )
                    {
                        return "-66dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_65_dBm )
                    {
                        return "-65dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_64_dBm )
                    {
                        // Midpoint of the negative half: -64 + 129 = 65, so 64 tests come before
                        // this one and 64 negative tests come after it, up to minus_1_dBm.
                        return "-64dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_63_dBm )
                    {
                        return "-63dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_62_dBm )
                    {
                        return "-62dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_61_dBm )
                    {
                        return "-61dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_60_dBm )
                    {
                        return "-60dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_59_dBm )
                    {
                        return "-59dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_58_dBm )
                    {
                        return "-58dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_57_dBm )
                    {
                        return "-57dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_56_dBm )
                    {
                        // Like every negative label, the text begins with '-'. This makes negative
                        // labels easy to tell apart from zero and positive ones, which carry no
                        // sign character at all.
                        return "-56dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_55_dBm )
                    {
                        return "-55dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_54_dBm )
                    {
                        return "-54dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_53_dBm )
                    {
                        return "-53dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_52_dBm )
                    {
                        return "-52dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_51_dBm )
                    {
                        return "-51dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_50_dBm )
                    {
                        // 79th test (-50 + 129). The six-character label is the digits 50 from the
                        // name, preceded by '-' and followed by dBm.
                        return "-50dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_49_dBm )
                    {
                        return "-49dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_48_dBm )
                    {
                        return "-48dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_47_dBm )
                    {
                        return "-47dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_46_dBm )
                    {
                        return "-46dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_45_dBm )
                    {
                        return "-45dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_44_dBm )
                    {
                        return "-44dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_43_dBm )
                    {
                        return "-43dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_42_dBm )
                    {
                        return "-42dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_41_dBm )
                    {
                        return "-41dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_40_dBm )
                    {
                        // Name and label both carry 40. An ordinal string comparison of labels
                        // does not follow numeric order in general, so code that sorts labels
                        // should sort the enum values instead.
                        return "-40dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_39_dBm )
                    {
                        return "-39dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_38_dBm )
                    {
                        return "-38dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_37_dBm )
                    {
                        return "-37dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_36_dBm )
                    {
                        return "-36dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_35_dBm )
                    {
                        return "-35dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_34_dBm )
                    {
                        return "-34dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_33_dBm )
                    {
                        return "-33dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_32_dBm )
                    {
                        return "-32dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_31_dBm )
                    {
                        return "-31dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_30_dBm )
                    {
                        // 99th test (-30 + 129). Equality here is an exact match on the value.
                        // There is no range test, so a value between named members cannot land on
                        // this branch.
                        return "-30dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_29_dBm )
                    {
                        return "-29dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_28_dBm )
                    {
                        return "-28dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_27_dBm )
                    {
                        return "-27dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_26_dBm )
                    {
                        return "-26dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_25_dBm )
                    {
                        return "-25dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_24_dBm )
                    {
                        return "-24dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_23_dBm )
                    {
                        return "-23dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_22_dBm )
                    {
                        return "-22dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_21_dBm )
                    {
                        // "-21dBm" is one of the six-character negative labels. It parses back to
                        // -21 once the trailing dBm is removed.
                        return "-21dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_20_dBm )
                    {
                        // 109th test (-20 + 129). Each earlier branch already rejected the value,
                        // so reaching this return means the argument equals minus_20_dBm.
                        return "-20dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_19_dBm )
                    {
                        return "-19dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_18_dBm )
                    {
                        return "-18dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_17_dBm )
                    {
                        return "-17dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_16_dBm )
                    {
                        return "-16dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_15_dBm )
                    {
                        return "-15dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_14_dBm )
                    {
                        return "-14dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_13_dBm )
                    {
                        return "-13dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_12_dBm )
                    {
                        return "-12dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_11_dBm )
                    {
                        // The name carries 11 and the label "-11dBm" carries the same number,
                        // following the rule of replacing minus_ with '-'.
                        return "-11dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_10_dBm )
                    {
                        // Last six-character negative label. 119th test (-10 + 129).
                        return "-10dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_9_dBm )
                    {
                        // From here up to -1, negative labels are five characters long, such as
                        // "-9dBm", because only one digit remains.
                        return "-9dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_8_dBm )
                    {
                        return "-8dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_7_dBm )
                    {
                        return "-7dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_6_dBm )
                    {
                        return "-6dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_5_dBm )
                    {
                        return "-5dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_4_dBm )
                    {
                        return "-4dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_3_dBm )
                    {
                        return "-3dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_2_dBm )
                    {
                        // Worked sorting example: as plain strings, "-1dBm" sorts before "-2dBm"
                        // because '1' precedes '2', yet -1 is greater than -2. This is why string
                        // order of these labels is not numeric order.
                        return "-2dBm";                        
                    }
                    else if( enumItem == DeltaEnum.minus_1_dBm )
                    {
                        // Last negative branch and 128th test (-1 + 129). It closes the block of
                        // 128 negative names that run from -128 through -1.
                        return "-1dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_0_dBm )
                    {
                        // Zero gives "0dBm", with neither '-' nor '+'. This is the 129th test, so
                        // every positive value has to pass all 128 negative comparisons plus this
                        // one before it can match.
                        return "0dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_1_dBm )
                    {
                        // Positive labels drop the plus_ prefix entirely and add no '+' sign.
                        // "1dBm" therefore differs from "-1dBm" only by the leading '-', which is
                        // the one character a reader or parser can use to tell them apart.
                        return "1dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_2_dBm )
                    {
                        return "2dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_3_dBm )
                    {
                        return "3dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_4_dBm )
                    {
                        return "4dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_5_dBm )
                    {
                        return "5dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_6_dBm )
                    {
                        return "6dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_7_dBm )
                    {
                        return "7dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_8_dBm )
                    {
                        return "8dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_9_dBm )
                    {
                        // Last single-digit positive label, four characters long. 138th test (9 +
                        // 129).
                        return "9dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_10_dBm )
                    {
                        // From here up to 99, positive labels are five characters long. Sorting
                        // example: "10dBm" sorts before "9dBm" as strings, because '1' precedes
                        // '9', even though 10 is greater than 9.
                        return "10dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_11_dBm )
                    {
                        return "11dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_12_dBm )
                    {
                        return "12dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_13_dBm )
                    {
                        return "13dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_14_dBm )
                    {
                        return "14dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_15_dBm )
                    {
                        return "15dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_16_dBm )
                    {
                        return "16dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_17_dBm )
                    {
                        return "17dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_18_dBm )
                    {
                        return "18dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_19_dBm )
                    {
                        return "19dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_20_dBm )
                    {
                        // 149th test (20 + 129). Positive values take longer to reach than any
                        // negative one, because the chain is ordered from the lowest value upward.
                        return "20dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_21_dBm )
                    {
                        return "21dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_22_dBm )
                    {
                        return "22dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_23_dBm )
                    {
                        return "23dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_24_dBm )
                    {
                        return "24dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_25_dBm )
                    {
                        return "25dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_26_dBm )
                    {
                        return "26dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_27_dBm )
                    {
                        return "27dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_28_dBm )
                    {
                        return "28dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_29_dBm )
                    {
                        return "29dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_30_dBm )
                    {
                        // The label is the bare digits 30 followed by dBm, with no sign, in line
                        // with the handling of plus_ names.
                        return "30dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_31_dBm )
                    {
                        return "31dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_32_dBm )
                    {
                        return "32dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_33_dBm )
                    {
                        return "33dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_34_dBm )
                    {
                        return "34dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_35_dBm )
                    {
                        return "35dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_36_dBm )
                    {
                        return "36dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_37_dBm )
                    {
                        return "37dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_38_dBm )
                    {
                        return "38dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_39_dBm )
                    {
                        return "39dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_40_dBm )
                    {
                        // 169th test (40 + 129). Each failed comparison before it costs one
                        // equality check on the enum value and nothing else.
                        return "40dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_41_dBm )
                    {
                        return "41dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_42_dBm )
                    {
                        return "42dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_43_dBm )
                    {
                        return "43dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_44_dBm )
                    {
                        return "44dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_45_dBm )
                    {
                        return "45dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_46_dBm )
                    {
                        return "46dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_47_dBm )
                    {
                        return "47dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_48_dBm )
                    {
                        return "48dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_49_dBm )
                    {
                        return "49dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_50_dBm )
                    {
                        // Name and label both carry 50. Keep them matched when editing, because a
                        // typo in the string would compile without any warning.
                        return "50dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_51_dBm )
                    {
                        return "51dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_52_dBm )
                    {
                        return "52dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_53_dBm )
                    {
                        return "53dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_54_dBm )
                    {
                        return "54dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_55_dBm )
                    {
                        return "55dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_56_dBm )
                    {
                        return "56dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_57_dBm )
                    {
                        return "57dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_58_dBm )
                    {
                        return "58dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_59_dBm )
                    {
                        return "59dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_60_dBm )
                    {
                        // 189th test (60 + 129). Parsing the label without its unit gives 60, the
                        // same number as in the name.
                        return "60dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_61_dBm )
                    {
                        return "61dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_62_dBm )
                    {
                        return "62dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_63_dBm )
                    {
                        return "63dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_64_dBm )
                    {
                        // Midpoint of the positive branches that run from 1 to 126: 64 + 129 =
                        // 193, so 192 tests precede this one.
                        return "64dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_65_dBm )
                    {
                        return "65dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_66_dBm )
                    {
                        return "66dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_67_dBm )
                    {
                        return "67dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_68_dBm )
                    {
                        return "68dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_69_dBm )
                    {
                        return "69dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_70_dBm )
                    {
                        // A positive label has no '+', so code reading these strings back must
                        // treat a missing sign as positive. For example, "70dBm" parses to 70.
                        return "70dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_71_dBm )
                    {
                        return "71dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_72_dBm )
                    {
                        return "72dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_73_dBm )
                    {
                        return "73dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_74_dBm )
                    {
                        return "74dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_75_dBm )
                    {
                        return "75dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_76_dBm )
                    {
                        return "76dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_77_dBm )
                    {
                        return "77dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_78_dBm )
                    {
                        return "78dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_79_dBm )
                    {
                        return "79dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_80_dBm )
                    {
                        // 209th test (80 + 129). The label length is five characters: two digits
                        // and the three-letter unit.
                        return "80dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_81_dBm )
                    {
                        return "81dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_82_dBm )
                    {
                        return "82dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_83_dBm )
                    {
                        return "83dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_84_dBm )
                    {
                        return "84dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_85_dBm )
                    {
                        return "85dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_86_dBm )
                    {
                        return "86dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_87_dBm )
                    {
                        return "87dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_88_dBm )
                    {
                        return "88dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_89_dBm )
                    {
                        return "89dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_90_dBm )
                    {
                        // Name and string agree on 90. Like all the other returns, this one exits
                        // the method directly, so no later branch can override it.
                        return "90dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_91_dBm )
                    {
                        return "91dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_92_dBm )
                    {
                        return "92dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_93_dBm )
                    {
                        return "93dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_94_dBm )
                    {
                        return "94dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_95_dBm )
                    {
                        return "95dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_96_dBm )
                    {
                        return "96dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_97_dBm )
                    {
                        return "97dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_98_dBm )
                    {
                        return "98dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_99_dBm )
                    {
                        // Last five-character positive label. 228th test (99 + 129).
                        return "99dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_100_dBm )
                    {
                        // From here to the end, positive labels are six characters long, such as
                        // "100dBm". That is the same width as the two-digit negative labels.
                        return "100dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_101_dBm )
                    {
                        return "101dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_102_dBm )
                    {
                        return "102dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_103_dBm )
                    {
                        return "103dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_104_dBm )
                    {
                        return "104dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_105_dBm )
                    {
                        return "105dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_106_dBm )
                    {
                        return "106dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_107_dBm )
                    {
                        return "107dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_108_dBm )
                    {
                        return "108dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_109_dBm )
                    {
                        return "109dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_110_dBm )
                    {
                        // 239th test (110 + 129). Strip dBm and parse to get 110 back.
                        return "110dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_111_dBm )
                    {
                        return "111dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_112_dBm )
                    {
                        return "112dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_113_dBm )
                    {
                        return "113dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_114_dBm )
                    {
                        return "114dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_115_dBm )
                    {
                        return "115dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_116_dBm )
                    {
                        return "116dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_117_dBm )
                    {
                        return "117dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_118_dBm )
                    {
                        return "118dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_119_dBm )
                    {
                        return "119dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_120_dBm )
                    {
                        // The name carries 120 and the label carries the same number, following
                        // the same copy-the-digits rule as all other positive branches.
                        return "120dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_121_dBm )
                    {
                        return "121dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_122_dBm )
                    {
                        return "122dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_123_dBm )
                    {
                        return "123dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_124_dBm )
                    {
                        return "124dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_125_dBm )
                    {
                        // 254th test (125 + 129). Only one named branch, plus_126_dBm, remains
                        // before the fallback.
                        return "125dBm";                        
                    }
                    else if( enumItem == DeltaEnum.plus_126_dBm )
                    {
                        // Last and 255th test (126 + 129). A name added above +126 or below -128
                        // needs its own else-if placed before the fallback return. Without one,
                        // that value would print "Invalid Delta Value".
                        return "126dBm";                        
                    }
                    // Reached only when all 255 comparisons failed, for instance when an integer
                    // is cast to DeltaEnum that equals none of the tested names. The text is 19
                    // characters long, has no dBm suffix and cannot be parsed as a number, so
                    // callers that strip the unit and parse the label must check for this case
                    // first.
                    return "Invalid Delta Value";
                }
            }
            #endregion
        }
    }
}
