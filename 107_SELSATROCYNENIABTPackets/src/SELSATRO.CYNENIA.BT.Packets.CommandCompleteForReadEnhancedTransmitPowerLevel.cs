/*
 * Turns a transmit power level enum value into a short display string made of its dBm number. It
 * does this with one static method in a nested static class, which reads no fields, so calls share
 * no state and need no particular order. Every named level handled here returns the same number as
 * its name, followed directly by "dBm" with no space. Any other value returns a fixed
 * invalid-value message instead of throwing.
 */
#region Using Directives

using SELSATRO.Framework;

#endregion

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            /**************************************Transmit Power Level DQPSK Information********COMMAND COMPLETE SHOW INFORMATION************/

            /// <summary>Transmit Power Level Dqpsk Infomation.</summary>
            public static partial class TransmitPowerLevelDqpskInfo
            {
                /// <summary>To maximum power for show informaiton.</summary>
                public static string TransmitPowerLevelDqpskToString(TransmitPowerLevelDqpskEnum enumItem)
                {
                    // The switch is the whole lookup, with one constant case label per handled
                    // enum member, each returning a string literal. Each label is a distinct
                    // constant, so the order of the labels has no effect on which string comes
                    // back. C# rejects two case labels with the same constant value, so two enum
                    // members that share one underlying value could not both be listed here.
                    switch (enumItem)
                    {
                        // The non-negative levels come first, running from 0 through 20 in steps
                        // of one, which makes 21 labels. A level of 0 carries no sign and comes
                        // back as "0dBm".
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_0_dBm:                            //0  dBm
                            // The number and the unit are joined with no space, so "0dBm" is four
                            // characters. Code that reads the number back out of the text has to
                            // cut off the three-letter suffix, because splitting on whitespace
                            // would leave the unit attached.
                            return "0dBm";

                        // Each label returns at once, so there is no fall-through. Once a label
                        // matches, no later label is tested.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_1_dBm:                            //1  dBm
                            return "1dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_2_dBm:                            //2  dBm
                            return "2dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_3_dBm:                            //3  dBm
                            return "3dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_4_dBm:                            //4  dBm
                            return "4dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_5_dBm:                            //5  dBm
                            return "5dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_6_dBm:                            //6  dBm
                            return "6dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_7_dBm:                            //7  dBm
                            return "7dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_8_dBm:                            //8  dBm
                            return "8dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_9_dBm:                            //9  dBm
                            return "9dBm";

                        // From 10 upward the number has two digits, so results differ in length:
                        // "9dBm" is four characters and "10dBm" is five. Display code that aligns
                        // columns has to pad these strings itself.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_10_dBm:                           //10 dBm
                            return "10dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_11_dBm:                           //11 dBm
                            return "11dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_12_dBm:                           //12 dBm
                            return "12dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_13_dBm:                           //13 dBm
                            return "13dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_14_dBm:                           //14 dBm
                            return "14dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_15_dBm:                           //15 dBm
                            return "15dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_16_dBm:                           //16 dBm
                            return "16dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_17_dBm:                           //17 dBm
                            return "17dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_18_dBm:                           //18 dBm
                            return "18dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_19_dBm:                           //19 dBm
                            return "19dBm";

                        // 20 is the highest positive level that has a label. A member standing for
                        // a higher level would not match here and would fall through to the
                        // default message.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_20_dBm:                           //20 dBm
                            return "20dBm";

                        // The negative levels start at -100, the lowest level handled, and climb
                        // by one to -1, which makes 100 labels. Together with the 21 non-negative
                        // labels, the method handles 121 values.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_100_dBm:                    //-100 dBm
                            // Negative results carry a leading hyphen-minus, so "-100dBm" has
                            // seven characters, the longest valid result this method returns.
                            return "-100dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_99_dBm:                     //-99  dBm
                            return "-99dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_98_dBm:                     //-98  dBm
                            return "-98dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_97_dBm:                     //-97  dBm
                            return "-97dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_96_dBm:                     //-96  dBm
                            return "-96dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_95_dBm:                     //-95  dBm
                            return "-95dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_94_dBm:                     //-94  dBm
                            return "-94dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_93_dBm:                     //-93  dBm
                            return "-93dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_92_dBm:                     //-92  dBm
                            return "-92dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_91_dBm:                     //-91  dBm
                            return "-91dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_90_dBm:                     //-90  dBm
                            return "-90dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_89_dBm:                     //-89  dBm
                            return "-89dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_88_dBm:                     //-88  dBm
                            return "-88dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_87_dBm:                     //-87  dBm
                            return "-87dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_86_dBm:                     //-86  dBm
                            return "-86dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_85_dBm:                     //-85  dBm
                            return "-85dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_84_dBm:                     //-84  dBm
                            return "-84dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_83_dBm:                     //-83  dBm
                            return "-83dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_82_dBm:                     //-82  dBm
                            return "-82dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_81_dBm:                     //-81  dBm
                            return "-81dBm";

                        // For example, the member named for minus 80 matches this label and the
                        // method returns "-80dBm". Nothing before or after this label affects that
                        // result.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_80_dBm:                     //-80  dBm
                            return "-80dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_79_dBm:                     //-79  dBm
                            return "-79dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_78_dBm:                     //-78  dBm
                            return "-78dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_77_dBm:                     //-77  dBm
                            return "-77dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_76_dBm:                     //-76  dBm
                            return "-76dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_75_dBm:                     //-75  dBm
                            return "-75dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_74_dBm:                     //-74  dBm
                            return "-74dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_73_dBm:                     //-73  dBm
                            return "-73dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_72_dBm:                     //-72  dBm
                            return "-72dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_71_dBm:                     //-71  dBm
                            return "-71dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_70_dBm:                     //-70  dBm
                            return "-70dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_69_dBm:                     //-69  dBm
                            return "-69dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_68_dBm:                     //-68  dBm
                            return "-68dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_67_dBm:                     //-67  dBm
                            return "-67dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_66_dBm:                     //-66  dBm
                            return "-66dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_65_dBm:                     //-65  dBm
                            return "-65dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_64_dBm:                     //-64  dBm
                            return "-64dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_63_dBm:                     //-63  dBm
                            return "-63dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_62_dBm:                     //-62  dBm
                            return "-62dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_61_dBm:                     //-61  dBm
                            return "-61dBm";

                        // Each negative label's string is the magnitude from the member name with
                        // a minus sign in front, so the text always matches the name. A new label
                        // should follow the same pattern so that every displayed level reads the
                        // same way.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_60_dBm:                     //-60  dBm
                            return "-60dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_59_dBm:                     //-59  dBm
                            return "-59dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_58_dBm:                     //-58  dBm
                            return "-58dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_57_dBm:                     //-57  dBm
                            return "-57dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_56_dBm:                     //-56  dBm
                            return "-56dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_55_dBm:                     //-55  dBm
                            return "-55dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_54_dBm:                     //-54  dBm
                            return "-54dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_53_dBm:                     //-53  dBm
                            return "-53dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_52_dBm:                     //-52  dBm
                            return "-52dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_51_dBm:                     //-51  dBm
                            return "-51dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_50_dBm:                     //-50  dBm
                            return "-50dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_49_dBm:                     //-49  dBm
                            return "-49dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_48_dBm:                     //-48  dBm
                            return "-48dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_47_dBm:                     //-47  dBm
                            return "-47dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_46_dBm:                     //-46  dBm
                            return "-46dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_45_dBm:                     //-45  dBm
                            return "-45dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_44_dBm:                     //-44  dBm
                            return "-44dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_43_dBm:                     //-43  dBm
                            return "-43dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_42_dBm:                     //-42  dBm
                            return "-42dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_41_dBm:                     //-41  dBm
                            return "-41dBm";

                        // The negative labels run in ascending order from -100 only to make the
                        // list easy to scan. Moving any of them changes nothing, because every
                        // label returns immediately.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_40_dBm:                     //-40  dBm
                            return "-40dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_39_dBm:                     //-39  dBm
                            return "-39dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_38_dBm:                     //-38  dBm
                            return "-38dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_37_dBm:                     //-37  dBm
                            return "-37dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_36_dBm:                     //-36  dBm
                            return "-36dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_35_dBm:                     //-35  dBm
                            return "-35dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_34_dBm:                     //-34  dBm
                            return "-34dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_33_dBm:                     //-33  dBm
                            return "-33dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_32_dBm:                     //-32  dBm
                            return "-32dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_31_dBm:                     //-31  dBm
                            return "-31dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_30_dBm:                     //-30  dBm
                            return "-30dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_29_dBm:                     //-29  dBm
                            return "-29dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_28_dBm:                     //-28  dBm
                            return "-28dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_27_dBm:                     //-27  dBm
                            return "-27dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_26_dBm:                     //-26  dBm
                            return "-26dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_25_dBm:                     //-25  dBm
                            return "-25dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_24_dBm:                     //-24  dBm
                            return "-24dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_23_dBm:                     //-23  dBm
                            return "-23dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_22_dBm:                     //-22  dBm
                            return "-22dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_21_dBm:                     //-21  dBm
                            return "-21dBm";

                        // Each returned string is a compile-time literal, so repeated calls for
                        // the same level yield equal strings. Nothing is formatted at run time,
                        // and the result does not depend on culture settings.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_20_dBm:                     //-20  dBm
                            return "-20dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_19_dBm:                     //-19  dBm
                            return "-19dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_18_dBm:                     //-18  dBm
                            return "-18dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_17_dBm:                     //-17  dBm
                            return "-17dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_16_dBm:                     //-16  dBm
                            return "-16dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_15_dBm:                     //-15  dBm
                            return "-15dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_14_dBm:                     //-14  dBm
                            return "-14dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_13_dBm:                     //-13  dBm
                            return "-13dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_12_dBm:                     //-12  dBm
                            return "-12dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_11_dBm:                     //-11  dBm
                            return "-11dBm";

                        // -10 is the last negative level with a two-digit magnitude, giving the
                        // six-character "-10dBm". The labels after it yield five-character
                        // strings.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_10_dBm:                     //-10  dBm
                            return "-10dBm";

                        // From -9 to -1 the magnitude is a single digit. For example, this label
                        // yields "-9dBm", which is one character longer than "9dBm" because of the
                        // sign.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_9_dBm:                      //-9   dBm
                            return "-9dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_8_dBm:                      //-8   dBm
                            return "-8dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_7_dBm:                      //-7   dBm
                            return "-7dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_6_dBm:                      //-6   dBm
                            return "-6dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_5_dBm:                      //-5   dBm
                            return "-5dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_4_dBm:                      //-4   dBm
                            return "-4dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_3_dBm:                      //-3   dBm
                            return "-3dBm";

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_2_dBm:                      //-2   dBm
                            return "-2dBm";

                        // -1 is the highest negative level that has a label. There is no separate
                        // minus-zero case, because 0 dBm is already handled by the first label
                        // with no sign.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_1_dBm:                      //-1   dBm
                            return "-1dBm";
                        // Any value without a label ends up here. That includes an enum member
                        // with no matching case in this switch, or an integer cast to the enum
                        // type that matches no label, since C# enums accept any value of their
                        // underlying type. The compiler does not warn when a switch statement that
                        // has a default leaves enum members unlisted, so a member without a case
                        // here silently shows this message.
                        default:
                            // The method therefore never returns null and never throws for an
                            // unknown value. This text starts with a letter and does not end in
                            // "dBm", while every valid result starts with a digit or a minus sign
                            // and ends in "dBm". A caller can tell the two apart by checking that
                            // suffix.
                            return "Invalid TransmitPowerLevelDqpsk Value";
                    }
                }
            }
        }
    }
}
