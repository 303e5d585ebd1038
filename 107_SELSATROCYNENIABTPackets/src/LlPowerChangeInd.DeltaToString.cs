/*
 * Turns a DeltaEnum value into a short text label in decibel-milliwatts, such as "-5dBm" or
 * "42dBm", for the power-change indication packet. The only method, DeltaToString, sits in the
 * static DeltaInfo class, which is nested in UserFieldsWrapper inside the partial LlPowerChangeInd
 * packet class, so callers reach it through both nesting levels. It keeps no state and needs no
 * call order. It tests the argument against 255 named members in ascending order, from minus 128
 * up to plus 126, and returns the label of the first match. A value that matches none of them gets
 * a fixed fallback string rather than an exception.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;

using SELSATRO.Framework;
namespace SELSATRO.CYNENIA.BT.Packets
{
		public partial class LlPowerChangeInd : PacketBase
		{
			
#region UserFields Wrapper
	public partial class UserFieldsWrapper {
		public static partial class DeltaInfo {
		
/// <summary>Converts a Delta value to its string representation.</summary>
/// <param name="enumItem">pass any value in the range of DeltaEnum</param>
/// <returns>Returns String representation of a value which do not belong to reserved for future use range.</returns>
		public static string DeltaToString(DeltaEnum enumItem)
		{
		
			// The tests run top to bottom and each one returns as soon as it matches, so a value
			// is compared with every earlier member first. The most negative member is checked
			// first and costs one comparison, while plus_126 is reached only after 255
			// comparisons.
			if(enumItem==DeltaEnum.minus_128_dBm) {
				// A label is the sign and number followed directly by the unit, with no space or
				// underscore. The member name minus_128_dBm therefore becomes this seven-character
				// string.
				return "-128dBm";
			}
			
			// Every block has the same shape: an equality test against one named member and an
			// immediate return, with no else. Block order changes the result only if two members
			// held the same underlying value; the earlier block would then win.
			if(enumItem==DeltaEnum.minus_127_dBm) {
				return "-127dBm";
			}
			
			if(enumItem==DeltaEnum.minus_126_dBm) {
				return "-126dBm";
			}
			
			if(enumItem==DeltaEnum.minus_125_dBm) {
				return "-125dBm";
			}
			
			if(enumItem==DeltaEnum.minus_124_dBm) {
				return "-124dBm";
			}
			
			// Each block down the list is one step higher than the one before. The number in the
			// label is the number in the member name, with the word prefix minus turned into a
			// leading minus sign.
			if(enumItem==DeltaEnum.minus_123_dBm) {
				return "-123dBm";
			}
			
			if(enumItem==DeltaEnum.minus_122_dBm) {
				return "-122dBm";
			}
			
			if(enumItem==DeltaEnum.minus_121_dBm) {
				return "-121dBm";
			}
			
			if(enumItem==DeltaEnum.minus_120_dBm) {
				return "-120dBm";
			}
			
			if(enumItem==DeltaEnum.minus_119_dBm) {
				return "-119dBm";
			}
			
			if(enumItem==DeltaEnum.minus_118_dBm) {
				return "-118dBm";
			}
			
			if(enumItem==DeltaEnum.minus_117_dBm) {
				return "-117dBm";
			}
			
			if(enumItem==DeltaEnum.minus_116_dBm) {
				return "-116dBm";
			}
			
			if(enumItem==DeltaEnum.minus_115_dBm) {
				return "-115dBm";
			}
			
			if(enumItem==DeltaEnum.minus_114_dBm) {
				return "-114dBm";
			}
			
			if(enumItem==DeltaEnum.minus_113_dBm) {
				return "-113dBm";
			}
			
			if(enumItem==DeltaEnum.minus_112_dBm) {
				return "-112dBm";
			}
			
			if(enumItem==DeltaEnum.minus_111_dBm) {
				return "-111dBm";
			}
			
			if(enumItem==DeltaEnum.minus_110_dBm) {
				return "-110dBm";
			}
			
			if(enumItem==DeltaEnum.minus_109_dBm) {
				return "-109dBm";
			}
			
			if(enumItem==DeltaEnum.minus_108_dBm) {
				return "-108dBm";
			}
			
			if(enumItem==DeltaEnum.minus_107_dBm) {
				return "-107dBm";
			}
			
			if(enumItem==DeltaEnum.minus_106_dBm) {
				return "-106dBm";
			}
			
			if(enumItem==DeltaEnum.minus_105_dBm) {
				return "-105dBm";
			}
			
			if(enumItem==DeltaEnum.minus_104_dBm) {
				return "-104dBm";
			}
			
			if(enumItem==DeltaEnum.minus_103_dBm) {
				return "-103dBm";
			}
			
			if(enumItem==DeltaEnum.minus_102_dBm) {
				return "-102dBm";
			}
			
			if(enumItem==DeltaEnum.minus_101_dBm) {
				return "-101dBm";
			}
			
			// This is the last label with three digits after the sign. Longer numbers do not
			// change the format; only the string gets longer.
			if(enumItem==DeltaEnum.minus_100_dBm) {
				return "-100dBm";
			}
			
			// From here on the negative labels have two digits, so they drop to six characters.
			// Label width is not fixed, and anything that lays these strings out in columns has to
			// allow for lengths from four to seven characters.
			if(enumItem==DeltaEnum.minus_99_dBm) {
				return "-99dBm";
			}
			
			if(enumItem==DeltaEnum.minus_98_dBm) {
				return "-98dBm";
			}
			
			if(enumItem==DeltaEnum.minus_97_dBm) {
				return "-97dBm";
			}
			
			if(enumItem==DeltaEnum.minus_96_dBm) {
				return "-96dBm";
			}
			
			if(enumItem==DeltaEnum.minus_95_dBm) {
				return "-95dBm";
			}
			
			if(enumItem==DeltaEnum.minus_94_dBm) {
				return "-94dBm";
			}
			
			if(enumItem==DeltaEnum.minus_93_dBm) {
				return "-93dBm";
			}
			
			if(enumItem==DeltaEnum.minus_92_dBm) {
				return "-92dBm";
			}
			
			if(enumItem==DeltaEnum.minus_91_dBm) {
				return "-91dBm";
			}
			
			if(enumItem==DeltaEnum.minus_90_dBm) {
				return "-90dBm";
			}
			
			if(enumItem==DeltaEnum.minus_89_dBm) {
				return "-89dBm";
			}
			
			if(enumItem==DeltaEnum.minus_88_dBm) {
				return "-88dBm";
			}
			
			if(enumItem==DeltaEnum.minus_87_dBm) {
				return "-87dBm";
			}
			
			if(enumItem==DeltaEnum.minus_86_dBm) {
				return "-86dBm";
			}
			
			if(enumItem==DeltaEnum.minus_85_dBm) {
				return "-85dBm";
			}
			
			if(enumItem==DeltaEnum.minus_84_dBm) {
				return "-84dBm";
			}
			
			if(enumItem==DeltaEnum.minus_83_dBm) {
				return "-83dBm";
			}
			
			if(enumItem==DeltaEnum.minus_82_dBm) {
				return "-82dBm";
			}
			
			if(enumItem==DeltaEnum.minus_81_dBm) {
				return "-81dBm";
			}
			
			if(enumItem==DeltaEnum.minus_80_dBm) {
				return "-80dBm";
			}
			
			if(enumItem==DeltaEnum.minus_79_dBm) {
				return "-79dBm";
			}
			
			if(enumItem==DeltaEnum.minus_78_dBm) {
				return "-78dBm";
			}
			
			if(enumItem==DeltaEnum.minus_77_dBm) {
				return "-77dBm";
			}
			
			if(enumItem==DeltaEnum.minus_76_dBm) {
				return "-76dBm";
			}
			
			if(enumItem==DeltaEnum.minus_75_dBm) {
				return "-75dBm";
			}
			
			if(enumItem==DeltaEnum.minus_74_dBm) {
				return "-74dBm";
			}
			
			if(enumItem==DeltaEnum.minus_73_dBm) {
				return "-73dBm";
			}
			
			if(enumItem==DeltaEnum.minus_72_dBm) {
				return "-72dBm";
			}
			
			if(enumItem==DeltaEnum.minus_71_dBm) {
				return "-71dBm";
			}
			
			if(enumItem==DeltaEnum.minus_70_dBm) {
				return "-70dBm";
			}
			
			if(enumItem==DeltaEnum.minus_69_dBm) {
				return "-69dBm";
			}
			
			if(enumItem==DeltaEnum.minus_68_dBm) {
				return "-68dBm";
			}
			
			if(enumItem==DeltaEnum.minus_67_dBm) {
				return "-67dBm";
			}
			
			if(enumItem==DeltaEnum.minus_66_dBm) {
				return "-66dBm";
			}
			
			if(enumItem==DeltaEnum.minus_65_dBm) {
				return "-65dBm";
			}
			
			if(enumItem==DeltaEnum.minus_64_dBm) {
				return "-64dBm";
			}
			
			if(enumItem==DeltaEnum.minus_63_dBm) {
				return "-63dBm";
			}
			
			if(enumItem==DeltaEnum.minus_62_dBm) {
				return "-62dBm";
			}
			
			if(enumItem==DeltaEnum.minus_61_dBm) {
				return "-61dBm";
			}
			
			// The compiler does not check that this list covers every member of DeltaEnum. A
			// member that has no block here raises no error and falls through to the fallback
			// string at the end.
			if(enumItem==DeltaEnum.minus_60_dBm) {
				return "-60dBm";
			}
			
			if(enumItem==DeltaEnum.minus_59_dBm) {
				return "-59dBm";
			}
			
			if(enumItem==DeltaEnum.minus_58_dBm) {
				return "-58dBm";
			}
			
			if(enumItem==DeltaEnum.minus_57_dBm) {
				return "-57dBm";
			}
			
			if(enumItem==DeltaEnum.minus_56_dBm) {
				return "-56dBm";
			}
			
			if(enumItem==DeltaEnum.minus_55_dBm) {
				return "-55dBm";
			}
			
			if(enumItem==DeltaEnum.minus_54_dBm) {
				return "-54dBm";
			}
			
			if(enumItem==DeltaEnum.minus_53_dBm) {
				return "-53dBm";
			}
			
			if(enumItem==DeltaEnum.minus_52_dBm) {
				return "-52dBm";
			}
			
			if(enumItem==DeltaEnum.minus_51_dBm) {
				return "-51dBm";
			}
			
			if(enumItem==DeltaEnum.minus_50_dBm) {
				return "-50dBm";
			}
			
			if(enumItem==DeltaEnum.minus_49_dBm) {
				return "-49dBm";
			}
			
			if(enumItem==DeltaEnum.minus_48_dBm) {
				return "-48dBm";
			}
			
			if(enumItem==DeltaEnum.minus_47_dBm) {
				return "-47dBm";
			}
			
			if(enumItem==DeltaEnum.minus_46_dBm) {
				return "-46dBm";
			}
			
			if(enumItem==DeltaEnum.minus_45_dBm) {
				return "-45dBm";
			}
			
			if(enumItem==DeltaEnum.minus_44_dBm) {
				return "-44dBm";
			}
			
			if(enumItem==DeltaEnum.minus_43_dBm) {
				return "-43dBm";
			}
			
			if(enumItem==DeltaEnum.minus_42_dBm) {
				return "-42dBm";
			}
			
			if(enumItem==DeltaEnum.minus_41_dBm) {
				return "-41dBm";
			}
			
			if(enumItem==DeltaEnum.minus_40_dBm) {
				return "-40dBm";
			}
			
			if(enumItem==DeltaEnum.minus_39_dBm) {
				return "-39dBm";
			}
			
			if(enumItem==DeltaEnum.minus_38_dBm) {
				return "-38dBm";
			}
			
			if(enumItem==DeltaEnum.minus_37_dBm) {
				return "-37dBm";
			}
			
			if(enumItem==DeltaEnum.minus_36_dBm) {
				return "-36dBm";
			}
			
			if(enumItem==DeltaEnum.minus_35_dBm) {
				return "-35dBm";
			}
			
			if(enumItem==DeltaEnum.minus_34_dBm) {
				return "-34dBm";
			}
			
			if(enumItem==DeltaEnum.minus_33_dBm) {
				return "-33dBm";
			}
			
			if(enumItem==DeltaEnum.minus_32_dBm) {
				return "-32dBm";
			}
			
			if(enumItem==DeltaEnum.minus_31_dBm) {
				return "-31dBm";
			}
			
			// The test compares enum values, not member names. An integer cast to DeltaEnum that
			// equals the value of minus_30_dBm matches here just as the named member does.
			if(enumItem==DeltaEnum.minus_30_dBm) {
				return "-30dBm";
			}
			
			if(enumItem==DeltaEnum.minus_29_dBm) {
				return "-29dBm";
			}
			
			if(enumItem==DeltaEnum.minus_28_dBm) {
				return "-28dBm";
			}
			
			if(enumItem==DeltaEnum.minus_27_dBm) {
				return "-27dBm";
			}
			
			if(enumItem==DeltaEnum.minus_26_dBm) {
				return "-26dBm";
			}
			
			if(enumItem==DeltaEnum.minus_25_dBm) {
				return "-25dBm";
			}
			
			if(enumItem==DeltaEnum.minus_24_dBm) {
				return "-24dBm";
			}
			
			if(enumItem==DeltaEnum.minus_23_dBm) {
				return "-23dBm";
			}
			
			if(enumItem==DeltaEnum.minus_22_dBm) {
				return "-22dBm";
			}
			
			if(enumItem==DeltaEnum.minus_21_dBm) {
				return "-21dBm";
			}
			
			if(enumItem==DeltaEnum.minus_20_dBm) {
				return "-20dBm";
			}
			
			if(enumItem==DeltaEnum.minus_19_dBm) {
				return "-19dBm";
			}
			
			if(enumItem==DeltaEnum.minus_18_dBm) {
				return "-18dBm";
			}
			
			if(enumItem==DeltaEnum.minus_17_dBm) {
				return "-17dBm";
			}
			
			if(enumItem==DeltaEnum.minus_16_dBm) {
				return "-16dBm";
			}
			
			if(enumItem==DeltaEnum.minus_15_dBm) {
				return "-15dBm";
			}
			
			if(enumItem==DeltaEnum.minus_14_dBm) {
				return "-14dBm";
			}
			
			if(enumItem==DeltaEnum.minus_13_dBm) {
				return "-13dBm";
			}
			
			if(enumItem==DeltaEnum.minus_12_dBm) {
				return "-12dBm";
			}
			
			if(enumItem==DeltaEnum.minus_11_dBm) {
				return "-11dBm";
			}
			
			if(enumItem==DeltaEnum.minus_10_dBm) {
				return "-10dBm";
			}
			
			// The single-digit negative labels start here, for example "-9dBm" at five characters.
			// The minus sign stays the only marker of a negative value.
			if(enumItem==DeltaEnum.minus_9_dBm) {
				return "-9dBm";
			}
			
			if(enumItem==DeltaEnum.minus_8_dBm) {
				return "-8dBm";
			}
			
			if(enumItem==DeltaEnum.minus_7_dBm) {
				return "-7dBm";
			}
			
			if(enumItem==DeltaEnum.minus_6_dBm) {
				return "-6dBm";
			}
			
			if(enumItem==DeltaEnum.minus_5_dBm) {
				return "-5dBm";
			}
			
			if(enumItem==DeltaEnum.minus_4_dBm) {
				return "-4dBm";
			}
			
			if(enumItem==DeltaEnum.minus_3_dBm) {
				return "-3dBm";
			}
			
			if(enumItem==DeltaEnum.minus_2_dBm) {
				return "-2dBm";
			}
			
			// This is the last negative block, so 128 negative members, minus_128 through minus_1,
			// are tested before zero. After this point labels carry no sign.
			if(enumItem==DeltaEnum.minus_1_dBm) {
				return "-1dBm";
			}
			
			// The member is named plus_0, but its label has no sign at all: it is "0dBm", not
			// "+0dBm" and not "-0dBm". This is the 129th comparison in the chain.
			if(enumItem==DeltaEnum.plus_0_dBm) {
				return "0dBm";
			}
			
			// Positive labels leave out the plus sign that the member names carry, so plus_1_dBm
			// becomes "1dBm". A caller reading a label can tell its sign only by whether it starts
			// with a minus.
			if(enumItem==DeltaEnum.plus_1_dBm) {
				return "1dBm";
			}
			
			if(enumItem==DeltaEnum.plus_2_dBm) {
				return "2dBm";
			}
			
			if(enumItem==DeltaEnum.plus_3_dBm) {
				return "3dBm";
			}
			
			if(enumItem==DeltaEnum.plus_4_dBm) {
				return "4dBm";
			}
			
			if(enumItem==DeltaEnum.plus_5_dBm) {
				return "5dBm";
			}
			
			if(enumItem==DeltaEnum.plus_6_dBm) {
				return "6dBm";
			}
			
			if(enumItem==DeltaEnum.plus_7_dBm) {
				return "7dBm";
			}
			
			if(enumItem==DeltaEnum.plus_8_dBm) {
				return "8dBm";
			}
			
			if(enumItem==DeltaEnum.plus_9_dBm) {
				return "9dBm";
			}
			
			// Two-digit positive labels begin here. At five characters, "10dBm" is the same length
			// as the single-digit negative labels.
			if(enumItem==DeltaEnum.plus_10_dBm) {
				return "10dBm";
			}
			
			if(enumItem==DeltaEnum.plus_11_dBm) {
				return "11dBm";
			}
			
			if(enumItem==DeltaEnum.plus_12_dBm) {
				return "12dBm";
			}
			
			if(enumItem==DeltaEnum.plus_13_dBm) {
				return "13dBm";
			}
			
			if(enumItem==DeltaEnum.plus_14_dBm) {
				return "14dBm";
			}
			
			if(enumItem==DeltaEnum.plus_15_dBm) {
				return "15dBm";
			}
			
			if(enumItem==DeltaEnum.plus_16_dBm) {
				return "16dBm";
			}
			
			if(enumItem==DeltaEnum.plus_17_dBm) {
				return "17dBm";
			}
			
			if(enumItem==DeltaEnum.plus_18_dBm) {
				return "18dBm";
			}
			
			if(enumItem==DeltaEnum.plus_19_dBm) {
				return "19dBm";
			}
			
			if(enumItem==DeltaEnum.plus_20_dBm) {
				return "20dBm";
			}
			
			if(enumItem==DeltaEnum.plus_21_dBm) {
				return "21dBm";
			}
			
			if(enumItem==DeltaEnum.plus_22_dBm) {
				return "22dBm";
			}
			
			if(enumItem==DeltaEnum.plus_23_dBm) {
				return "23dBm";
			}
			
			if(enumItem==DeltaEnum.plus_24_dBm) {
				return "24dBm";
			}
			
			if(enumItem==DeltaEnum.plus_25_dBm) {
				return "25dBm";
			}
			
			if(enumItem==DeltaEnum.plus_26_dBm) {
				return "26dBm";
			}
			
			if(enumItem==DeltaEnum.plus_27_dBm) {
				return "27dBm";
			}
			
			if(enumItem==DeltaEnum.plus_28_dBm) {
				return "28dBm";
			}
			
			if(enumItem==DeltaEnum.plus_29_dBm) {
				return "29dBm";
			}
			
			if(enumItem==DeltaEnum.plus_30_dBm) {
				return "30dBm";
			}
			
			if(enumItem==DeltaEnum.plus_31_dBm) {
				return "31dBm";
			}
			
			if(enumItem==DeltaEnum.plus_32_dBm) {
				return "32dBm";
			}
			
			if(enumItem==DeltaEnum.plus_33_dBm) {
				return "33dBm";
			}
			
			if(enumItem==DeltaEnum.plus_34_dBm) {
				return "34dBm";
			}
			
			if(enumItem==DeltaEnum.plus_35_dBm) {
				return "35dBm";
			}
			
			if(enumItem==DeltaEnum.plus_36_dBm) {
				return "36dBm";
			}
			
			if(enumItem==DeltaEnum.plus_37_dBm) {
				return "37dBm";
			}
			
			if(enumItem==DeltaEnum.plus_38_dBm) {
				return "38dBm";
			}
			
			if(enumItem==DeltaEnum.plus_39_dBm) {
				return "39dBm";
			}
			
			if(enumItem==DeltaEnum.plus_40_dBm) {
				return "40dBm";
			}
			
			if(enumItem==DeltaEnum.plus_41_dBm) {
				return "41dBm";
			}
			
			if(enumItem==DeltaEnum.plus_42_dBm) {
				return "42dBm";
			}
			
			if(enumItem==DeltaEnum.plus_43_dBm) {
				return "43dBm";
			}
			
			if(enumItem==DeltaEnum.plus_44_dBm) {
				return "44dBm";
			}
			
			if(enumItem==DeltaEnum.plus_45_dBm) {
				return "45dBm";
			}
			
			if(enumItem==DeltaEnum.plus_46_dBm) {
				return "46dBm";
			}
			
			if(enumItem==DeltaEnum.plus_47_dBm) {
				return "47dBm";
			}
			
			if(enumItem==DeltaEnum.plus_48_dBm) {
				return "48dBm";
			}
			
			if(enumItem==DeltaEnum.plus_49_dBm) {
				return "49dBm";
			}
			
			if(enumItem==DeltaEnum.plus_50_dBm) {
				return "50dBm";
			}
			
			if(enumItem==DeltaEnum.plus_51_dBm) {
				return "51dBm";
			}
			
			if(enumItem==DeltaEnum.plus_52_dBm) {
				return "52dBm";
			}
			
			if(enumItem==DeltaEnum.plus_53_dBm) {
				return "53dBm";
			}
			
			if(enumItem==DeltaEnum.plus_54_dBm) {
				return "54dBm";
			}
			
			if(enumItem==DeltaEnum.plus_55_dBm) {
				return "55dBm";
			}
			
			if(enumItem==DeltaEnum.plus_56_dBm) {
				return "56dBm";
			}
			
			if(enumItem==DeltaEnum.plus_57_dBm) {
				return "57dBm";
			}
			
			if(enumItem==DeltaEnum.plus_58_dBm) {
				return "58dBm";
			}
			
			if(enumItem==DeltaEnum.plus_59_dBm) {
				return "59dBm";
			}
			
			// The lookup is a linear scan. plus_60_dBm is the 189th test, after 128 negatives,
			// zero and plus_1 through plus_59, so values higher in the range cost more comparisons
			// than low ones.
			if(enumItem==DeltaEnum.plus_60_dBm) {
				return "60dBm";
			}
			
			if(enumItem==DeltaEnum.plus_61_dBm) {
				return "61dBm";
			}
			
			if(enumItem==DeltaEnum.plus_62_dBm) {
				return "62dBm";
			}
			
			if(enumItem==DeltaEnum.plus_63_dBm) {
				return "63dBm";
			}
			
			if(enumItem==DeltaEnum.plus_64_dBm) {
				return "64dBm";
			}
			
			if(enumItem==DeltaEnum.plus_65_dBm) {
				return "65dBm";
			}
			
			if(enumItem==DeltaEnum.plus_66_dBm) {
				return "66dBm";
			}
			
			if(enumItem==DeltaEnum.plus_67_dBm) {
				return "67dBm";
			}
			
			if(enumItem==DeltaEnum.plus_68_dBm) {
				return "68dBm";
			}
			
			if(enumItem==DeltaEnum.plus_69_dBm) {
				return "69dBm";
			}
			
			// Each return hands back a string literal. C# gives identical literals in an assembly
			// the same instance, so repeated calls with the same value return the same string
			// object and allocate nothing.
			if(enumItem==DeltaEnum.plus_70_dBm) {
				return "70dBm";
			}
			
			if(enumItem==DeltaEnum.plus_71_dBm) {
				return "71dBm";
			}
			
			if(enumItem==DeltaEnum.plus_72_dBm) {
				return "72dBm";
			}
			
			if(enumItem==DeltaEnum.plus_73_dBm) {
				return "73dBm";
			}
			
			if(enumItem==DeltaEnum.plus_74_dBm) {
				return "74dBm";
			}
			
			if(enumItem==DeltaEnum.plus_75_dBm) {
				return "75dBm";
			}
			
			if(enumItem==DeltaEnum.plus_76_dBm) {
				return "76dBm";
			}
			
			if(enumItem==DeltaEnum.plus_77_dBm) {
				return "77dBm";
			}
			
			if(enumItem==DeltaEnum.plus_78_dBm) {
				return "78dBm";
			}
			
			if(enumItem==DeltaEnum.plus_79_dBm) {
				return "79dBm";
			}
			
			if(enumItem==DeltaEnum.plus_80_dBm) {
				return "80dBm";
			}
			
			if(enumItem==DeltaEnum.plus_81_dBm) {
				return "81dBm";
			}
			
			if(enumItem==DeltaEnum.plus_82_dBm) {
				return "82dBm";
			}
			
			if(enumItem==DeltaEnum.plus_83_dBm) {
				return "83dBm";
			}
			
			if(enumItem==DeltaEnum.plus_84_dBm) {
				return "84dBm";
			}
			
			if(enumItem==DeltaEnum.plus_85_dBm) {
				return "85dBm";
			}
			
			if(enumItem==DeltaEnum.plus_86_dBm) {
				return "86dBm";
			}
			
			if(enumItem==DeltaEnum.plus_87_dBm) {
				return "87dBm";
			}
			
			if(enumItem==DeltaEnum.plus_88_dBm) {
				return "88dBm";
			}
			
			if(enumItem==DeltaEnum.plus_89_dBm) {
				return "89dBm";
			}
			
			if(enumItem==DeltaEnum.plus_90_dBm) {
				return "90dBm";
			}
			
			if(enumItem==DeltaEnum.plus_91_dBm) {
				return "91dBm";
			}
			
			if(enumItem==DeltaEnum.plus_92_dBm) {
				return "92dBm";
			}
			
			if(enumItem==DeltaEnum.plus_93_dBm) {
				return "93dBm";
			}
			
			if(enumItem==DeltaEnum.plus_94_dBm) {
				return "94dBm";
			}
			
			if(enumItem==DeltaEnum.plus_95_dBm) {
				return "95dBm";
			}
			
			if(enumItem==DeltaEnum.plus_96_dBm) {
				return "96dBm";
			}
			
			if(enumItem==DeltaEnum.plus_97_dBm) {
				return "97dBm";
			}
			
			if(enumItem==DeltaEnum.plus_98_dBm) {
				return "98dBm";
			}
			
			if(enumItem==DeltaEnum.plus_99_dBm) {
				return "99dBm";
			}
			
			// Three-digit positive labels start here, for example "100dBm" at six characters,
			// which matches the two-digit negative labels. The format is still the number directly
			// followed by the unit.
			if(enumItem==DeltaEnum.plus_100_dBm) {
				return "100dBm";
			}
			
			if(enumItem==DeltaEnum.plus_101_dBm) {
				return "101dBm";
			}
			
			if(enumItem==DeltaEnum.plus_102_dBm) {
				return "102dBm";
			}
			
			if(enumItem==DeltaEnum.plus_103_dBm) {
				return "103dBm";
			}
			
			if(enumItem==DeltaEnum.plus_104_dBm) {
				return "104dBm";
			}
			
			if(enumItem==DeltaEnum.plus_105_dBm) {
				return "105dBm";
			}
			
			if(enumItem==DeltaEnum.plus_106_dBm) {
				return "106dBm";
			}
			
			if(enumItem==DeltaEnum.plus_107_dBm) {
				return "107dBm";
			}
			
			if(enumItem==DeltaEnum.plus_108_dBm) {
				return "108dBm";
			}
			
			if(enumItem==DeltaEnum.plus_109_dBm) {
				return "109dBm";
			}
			
			if(enumItem==DeltaEnum.plus_110_dBm) {
				return "110dBm";
			}
			
			if(enumItem==DeltaEnum.plus_111_dBm) {
				return "111dBm";
			}
			
			if(enumItem==DeltaEnum.plus_112_dBm) {
				return "112dBm";
			}
			
			if(enumItem==DeltaEnum.plus_113_dBm) {
				return "113dBm";
			}
			
			if(enumItem==DeltaEnum.plus_114_dBm) {
				return "114dBm";
			}
			
			if(enumItem==DeltaEnum.plus_115_dBm) {
				return "115dBm";
			}
			
			if(enumItem==DeltaEnum.plus_116_dBm) {
				return "116dBm";
			}
			
			if(enumItem==DeltaEnum.plus_117_dBm) {
				return "117dBm";
			}
			
			if(enumItem==DeltaEnum.plus_118_dBm) {
				return "118dBm";
			}
			
			if(enumItem==DeltaEnum.plus_119_dBm) {
				return "119dBm";
			}
			
			if(enumItem==DeltaEnum.plus_120_dBm) {
				return "120dBm";
			}
			
			if(enumItem==DeltaEnum.plus_121_dBm) {
				return "121dBm";
			}
			
			if(enumItem==DeltaEnum.plus_122_dBm) {
				return "122dBm";
			}
			
			if(enumItem==DeltaEnum.plus_123_dBm) {
				return "123dBm";
			}
			
			if(enumItem==DeltaEnum.plus_124_dBm) {
				return "124dBm";
			}
			
			if(enumItem==DeltaEnum.plus_125_dBm) {
				return "125dBm";
			}
			
			// This is the highest member tested, so the named range is uneven: 128 negative
			// values, zero and 126 positive values make 255 blocks. A value above plus_126 that
			// has no named member goes on to the fallback.
			if(enumItem==DeltaEnum.plus_126_dBm) {
				return "126dBm";
			}
			
			// This line is reached only after all 255 comparisons fail, for example when an
			// integer with no named member is cast to DeltaEnum. A C# enum variable can hold any
			// value of its underlying type, so this path is reachable. Rather than throwing, the
			// method returns a phrase that, unlike every real label, does not end in "dBm", so
			// callers can tell it apart from a valid reading.
			return "Invalid Delta Value";}
		}
	}
#endregion UserFields Wrapper
		}
	}
