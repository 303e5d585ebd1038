/*
 * Turns a TransmitPowerLevelEnum value from the LeTransmitPowerReportingEvent packet into a
 * display string, using one static method on a nested static helper class. The method walks an
 * ordered chain of equality checks and returns the label of the first member that matches. When no
 * check matches, it returns a fixed invalid-value text. Two members get sentence-style
 * descriptions. The rest cover whole-number power levels from -128 to +125, each written as the
 * signed integer followed by "dbm". The helper reads and writes no state, so callers may invoke it
 * at any time and in any order.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	/// <summary>
	/// This class holds the values from the LeTransmitPowerReportingEvent packet.
	/// </summary>
	public partial class LeTransmitPowerReportingEvent : PacketBase
	{
		#region Nested Class UserFieldsWrapper
		/// <summary>
		/// Nested import/export user fields wrapper class.
		/// </summary>
		public partial class UserFieldsWrapper
		{
			/// <summary>
			/// Provides human-readable labels for the TransmitPowerLevelInfo values.
			/// </summary>
			public static partial class TransmitPowerLevelInfo
			{
				/// <summary>
				/// Convert enum item instance to string.
				/// </summary>
				/// <param name="enumItem">Transmit power level reported by the remote device.</param>
				/// <returns>human-readable label of the transmit power level</returns>
				public static string TransmitPowerLevelToString( TransmitPowerLevelEnum enumItem )
				{
                  // Each check compares the argument with one named member and returns at once, so
                  // exactly one label is produced and the later checks are skipped. The two
                  // special members are tested first. They are not numeric levels, and their
                  // labels are full sentences rather than a number with a unit. The comparisons
                  // are on enum values, so the integers behind the members decide which check
                  // matches. If two member names ever shared one integer, the earlier check in
                  // this chain would supply the label for both.
                  if (enumItem == TransmitPowerLevelEnum.remote_device_does_not_support_transmit_power_level_ctrl_on_tx_phy) return "Remote device is not managing power levels on this PHY";
                  // This wording says no power figure was reported at all. The previous case
                  // instead says the remote side is not managing levels on this PHY, and the
                  // distinct texts let a display tell the two situations apart. Neither special
                  // label contains a number. Code that pulls a numeric level out of these strings
                  // has to recognise both texts before trying to parse.
                  if (enumItem == TransmitPowerLevelEnum.not_available) return "Transmit power level is not available";
                  // The numeric levels start here at the lowest value, -128, and rise by exactly
                  // one per check. Each label is the decimal integer, with a leading hyphen for
                  // negatives, followed directly by lowercase "dbm" with no space. For example, an
                  // argument of minus_128_dbm fails the two special checks, matches on this third
                  // comparison and yields "-128dbm".
                  if (enumItem == TransmitPowerLevelEnum.minus_128_dbm) return "-128dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_127_dbm) return "-127dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_126_dbm) return "-126dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_125_dbm) return "-125dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_124_dbm) return "-124dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_123_dbm) return "-123dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_122_dbm) return "-122dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_121_dbm) return "-121dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_120_dbm) return "-120dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_119_dbm) return "-119dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_118_dbm) return "-118dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_117_dbm) return "-117dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_116_dbm) return "-116dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_115_dbm) return "-115dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_114_dbm) return "-114dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_113_dbm) return "-113dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_112_dbm) return "-112dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_111_dbm) return "-111dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_110_dbm) return "-110dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_109_dbm) return "-109dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_108_dbm) return "-108dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_107_dbm) return "-107dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_106_dbm) return "-106dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_105_dbm) return "-105dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_104_dbm) return "-104dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_103_dbm) return "-103dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_102_dbm) return "-102dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_101_dbm) return "-101dbm";
                  // An argument of minus_100_dbm fails thirty comparisons before this one: the two
                  // special members and the 28 levels from -128 through -101. It matches on the
                  // 31st comparison and returns "-100dbm". This is the last negative label with a
                  // three-digit magnitude, and from the next check on, negative labels carry two
                  // digits.
                  if (enumItem == TransmitPowerLevelEnum.minus_100_dbm) return "-100dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_99_dbm) return "-99dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_98_dbm) return "-98dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_97_dbm) return "-97dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_96_dbm) return "-96dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_95_dbm) return "-95dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_94_dbm) return "-94dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_93_dbm) return "-93dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_92_dbm) return "-92dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_91_dbm) return "-91dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_90_dbm) return "-90dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_89_dbm) return "-89dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_88_dbm) return "-88dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_87_dbm) return "-87dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_86_dbm) return "-86dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_85_dbm) return "-85dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_84_dbm) return "-84dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_83_dbm) return "-83dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_82_dbm) return "-82dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_81_dbm) return "-81dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_80_dbm) return "-80dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_79_dbm) return "-79dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_78_dbm) return "-78dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_77_dbm) return "-77dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_76_dbm) return "-76dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_75_dbm) return "-75dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_74_dbm) return "-74dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_73_dbm) return "-73dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_72_dbm) return "-72dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_71_dbm) return "-71dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_70_dbm) return "-70dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_69_dbm) return "-69dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_68_dbm) return "-68dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_67_dbm) return "-67dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_66_dbm) return "-66dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_65_dbm) return "-65dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_64_dbm) return "-64dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_63_dbm) return "-63dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_62_dbm) return "-62dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_61_dbm) return "-61dbm";
                  // Throughout the chain, the number in each member name equals the number in its
                  // label. A "minus_" prefix becomes a leading hyphen, and "plus_" becomes
                  // nothing. Here minus_60_dbm is matched on the 71st comparison and gives
                  // "-60dbm", seven characters shorter in name than in neither case longer than
                  // the label needs.
                  if (enumItem == TransmitPowerLevelEnum.minus_60_dbm) return "-60dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_59_dbm) return "-59dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_58_dbm) return "-58dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_57_dbm) return "-57dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_56_dbm) return "-56dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_55_dbm) return "-55dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_54_dbm) return "-54dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_53_dbm) return "-53dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_52_dbm) return "-52dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_51_dbm) return "-51dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_50_dbm) return "-50dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_49_dbm) return "-49dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_48_dbm) return "-48dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_47_dbm) return "-47dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_46_dbm) return "-46dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_45_dbm) return "-45dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_44_dbm) return "-44dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_43_dbm) return "-43dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_42_dbm) return "-42dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_41_dbm) return "-41dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_40_dbm) return "-40dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_39_dbm) return "-39dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_38_dbm) return "-38dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_37_dbm) return "-37dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_36_dbm) return "-36dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_35_dbm) return "-35dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_34_dbm) return "-34dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_33_dbm) return "-33dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_32_dbm) return "-32dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_31_dbm) return "-31dbm";
                  // An argument of minus_30_dbm reaches this point after 100 failed comparisons
                  // and matches on the 101st. Cost grows with position in the chain, because the
                  // checks run strictly in order with no lookup table or switch. Each step is
                  // still a single enum equality test, so even the worst case is a short, bounded
                  // run.
                  if (enumItem == TransmitPowerLevelEnum.minus_30_dbm) return "-30dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_29_dbm) return "-29dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_28_dbm) return "-28dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_27_dbm) return "-27dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_26_dbm) return "-26dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_25_dbm) return "-25dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_24_dbm) return "-24dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_23_dbm) return "-23dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_22_dbm) return "-22dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_21_dbm) return "-21dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_20_dbm) return "-20dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_19_dbm) return "-19dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_18_dbm) return "-18dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_17_dbm) return "-17dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_16_dbm) return "-16dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_15_dbm) return "-15dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_14_dbm) return "-14dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_13_dbm) return "-13dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_12_dbm) return "-12dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_11_dbm) return "-11dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_10_dbm) return "-10dbm";
                  // Negative labels shrink to a single digit from here. minus_9_dbm gives "-9dbm",
                  // five characters, while "-128dbm" at the low end has seven. Code that lines
                  // these strings up in columns cannot assume a fixed width, and must pad to the
                  // longest label it expects.
                  if (enumItem == TransmitPowerLevelEnum.minus_9_dbm) return "-9dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_8_dbm) return "-8dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_7_dbm) return "-7dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_6_dbm) return "-6dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_5_dbm) return "-5dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_4_dbm) return "-4dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_3_dbm) return "-3dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_2_dbm) return "-2dbm";
                  if (enumItem == TransmitPowerLevelEnum.minus_1_dbm) return "-1dbm";
                  // Zero is written as "0dbm" with no sign, even though the member name carries
                  // the plus prefix. An argument of plus_0_dbm passes through 130 failed
                  // comparisons first: the two special members and the 128 negative levels from
                  // -128 to -1. It matches on the 131st.
                  if (enumItem == TransmitPowerLevelEnum.plus_0_dbm) return "0dbm";
                  // Positive levels also drop the sign, so plus_1_dbm becomes "1dbm", not "+1dbm".
                  // A label therefore marks a negative level only by its leading hyphen. The text
                  // in front of "dbm" can be read back as a plain signed decimal integer.
                  if (enumItem == TransmitPowerLevelEnum.plus_1_dbm) return "1dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_2_dbm) return "2dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_3_dbm) return "3dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_4_dbm) return "4dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_5_dbm) return "5dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_6_dbm) return "6dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_7_dbm) return "7dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_8_dbm) return "8dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_9_dbm) return "9dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_10_dbm) return "10dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_11_dbm) return "11dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_12_dbm) return "12dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_13_dbm) return "13dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_14_dbm) return "14dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_15_dbm) return "15dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_16_dbm) return "16dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_17_dbm) return "17dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_18_dbm) return "18dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_19_dbm) return "19dbm";
                  // An argument of plus_20_dbm matches on the 151st comparison and returns
                  // "20dbm". The positive half of the chain follows the same one-check-per-integer
                  // layout as the negative half. No member between -128 and +125 is skipped.
                  if (enumItem == TransmitPowerLevelEnum.plus_20_dbm) return "20dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_21_dbm) return "21dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_22_dbm) return "22dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_23_dbm) return "23dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_24_dbm) return "24dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_25_dbm) return "25dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_26_dbm) return "26dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_27_dbm) return "27dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_28_dbm) return "28dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_29_dbm) return "29dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_30_dbm) return "30dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_31_dbm) return "31dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_32_dbm) return "32dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_33_dbm) return "33dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_34_dbm) return "34dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_35_dbm) return "35dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_36_dbm) return "36dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_37_dbm) return "37dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_38_dbm) return "38dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_39_dbm) return "39dbm";
                  // No label is computed by arithmetic or formatting. The text of each level is
                  // fixed in the string literal beside its check. Changing the label format, for
                  // example adding a space before the unit, means editing every one of these
                  // returns. Any level left unedited would keep the old form and look inconsistent
                  // next to its neighbours.
                  if (enumItem == TransmitPowerLevelEnum.plus_40_dbm) return "40dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_41_dbm) return "41dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_42_dbm) return "42dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_43_dbm) return "43dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_44_dbm) return "44dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_45_dbm) return "45dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_46_dbm) return "46dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_47_dbm) return "47dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_48_dbm) return "48dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_49_dbm) return "49dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_50_dbm) return "50dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_51_dbm) return "51dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_52_dbm) return "52dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_53_dbm) return "53dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_54_dbm) return "54dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_55_dbm) return "55dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_56_dbm) return "56dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_57_dbm) return "57dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_58_dbm) return "58dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_59_dbm) return "59dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_60_dbm) return "60dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_61_dbm) return "61dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_62_dbm) return "62dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_63_dbm) return "63dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_64_dbm) return "64dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_65_dbm) return "65dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_66_dbm) return "66dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_67_dbm) return "67dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_68_dbm) return "68dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_69_dbm) return "69dbm";
                  // An argument of plus_70_dbm matches on the 201st comparison and returns
                  // "70dbm". Reordering these checks would not change any result while each member
                  // has its own integer. Order only matters if two member names ever share one
                  // value.
                  if (enumItem == TransmitPowerLevelEnum.plus_70_dbm) return "70dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_71_dbm) return "71dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_72_dbm) return "72dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_73_dbm) return "73dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_74_dbm) return "74dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_75_dbm) return "75dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_76_dbm) return "76dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_77_dbm) return "77dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_78_dbm) return "78dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_79_dbm) return "79dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_80_dbm) return "80dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_81_dbm) return "81dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_82_dbm) return "82dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_83_dbm) return "83dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_84_dbm) return "84dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_85_dbm) return "85dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_86_dbm) return "86dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_87_dbm) return "87dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_88_dbm) return "88dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_89_dbm) return "89dbm";
                  // An argument of plus_90_dbm reaches this check after 220 failures and returns
                  // on the 221st comparison. Members late in the chain cost more comparisons than
                  // early ones. The cost stays a fixed, bounded sequence of integer equality tests
                  // with no allocation beyond returning an existing literal.
                  if (enumItem == TransmitPowerLevelEnum.plus_90_dbm) return "90dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_91_dbm) return "91dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_92_dbm) return "92dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_93_dbm) return "93dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_94_dbm) return "94dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_95_dbm) return "95dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_96_dbm) return "96dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_97_dbm) return "97dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_98_dbm) return "98dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_99_dbm) return "99dbm";
                  // From plus_100_dbm upward, positive labels have three digits, for example
                  // "100dbm", six characters long. The longest positive label is thus one
                  // character shorter than the longest negative one, "-128dbm".
                  if (enumItem == TransmitPowerLevelEnum.plus_100_dbm) return "100dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_101_dbm) return "101dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_102_dbm) return "102dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_103_dbm) return "103dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_104_dbm) return "104dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_105_dbm) return "105dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_106_dbm) return "106dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_107_dbm) return "107dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_108_dbm) return "108dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_109_dbm) return "109dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_110_dbm) return "110dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_111_dbm) return "111dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_112_dbm) return "112dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_113_dbm) return "113dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_114_dbm) return "114dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_115_dbm) return "115dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_116_dbm) return "116dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_117_dbm) return "117dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_118_dbm) return "118dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_119_dbm) return "119dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_120_dbm) return "120dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_121_dbm) return "121dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_122_dbm) return "122dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_123_dbm) return "123dbm";
                  if (enumItem == TransmitPowerLevelEnum.plus_124_dbm) return "124dbm";
                  // This is the highest level the chain names and the 256th and final comparison.
                  // It follows the two special members and the 254 levels from -128 through +125.
                  // An argument of plus_125_dbm returns "125dbm" here. No value above 125 has a
                  // check of its own.
                  if (enumItem == TransmitPowerLevelEnum.plus_125_dbm) return "125dbm";
                  // Any argument that differs from all 256 members tested above lands here, after
                  // every comparison has failed. A C# enum variable can hold any value of its
                  // underlying integer type. So a value cast from a raw number with no matching
                  // member still gets a string here rather than an exception, as does a member
                  // left out of this chain. The text is fixed and does not include the rejected
                  // value, so a caller that needs the raw number for diagnostics has to report it
                  // separately.
                  return "Invalid TransmitPowerLevel Value";
				}
			}
		}
		#endregion
	}
}
