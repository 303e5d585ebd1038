/*
 * Converts a transmit power level, given as a member of TransmitPowerLevelGfskEnum, into the
 * unsigned number that stands for it as a raw field value. Levels from 1 to 20 dBm yield their own
 * number. Levels from -100 to -1 dBm yield 256 plus the level, which is the low byte of that
 * negative number in two's complement, so every mapped result fits in one unsigned byte. Any enum
 * value whose underlying integer is zero yields 0, and a value that matches none of the tested
 * members yields uint.MaxValue. The method keeps no state and reads nothing but its argument, so
 * calls need no set-up and may come in any order.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
	using SELSATRO.Framework;


	public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
	{
		#region Static Methods / Nested Classes / Structs / Delegates / Events

		public partial class UserFieldsWrapper
		{

			public static partial class TransmitPowerLevelGfskInfo
			{

				/// <summary>
				/// Walks an if/else chain from top to bottom and returns at the first test that
				/// succeeds. Each branch returns, so a later test runs only when every earlier one
				/// failed. Matches use enum equality, so the result depends on which member
				/// enumItem equals, not on a formula over its underlying integer. The only
				/// exception is the first test. Results fall into two runs: 0 to 20 for the
				/// non-negative levels and 156 to 255 for the negative ones. No input produces a
				/// value from 21 to 155. The no-match result, uint.MaxValue, does not fit in a
				/// byte, so it must be told apart before a result is narrowed to one.
				/// </summary>
				public static uint TransmitPowerLevelGfskToValue(UserFieldsWrapper.TransmitPowerLevelGfskEnum enumItem)
				{
					// Casts to int and tests the raw integer instead of comparing against a named
					// member. Whatever value carries 0, whether a named member or a bare cast of
					// 0, therefore maps to 0. This test runs before all named comparisons. A
					// member whose underlying value is 0 returns here even if it would also have
					// matched a later branch.
					if ((int)enumItem == 0)
					{
						// Fits the pattern of the twenty branches that follow, where a level of n
						// dBm yields n unchanged.
						return 0;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_1_dBm)
					{
						// From here through 20 dBm, the result equals the dBm number. For example,
						// 1 dBm gives 1.
						return 1;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_2_dBm)
					{
						return 2;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_3_dBm)
					{
						return 3;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_4_dBm)
					{
						return 4;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_5_dBm)
					{
						// 5 dBm gives 5. No offset or scaling is applied on the non-negative side.
						return 5;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_6_dBm)
					{
						return 6;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_7_dBm)
					{
						return 7;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_8_dBm)
					{
						return 8;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_9_dBm)
					{
						return 9;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_10_dBm)
					{
						// 10 dBm gives 10. Every non-negative result stays below 128, so its top
						// bit is clear.
						return 10;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_11_dBm)
					{
						return 11;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_12_dBm)
					{
						return 12;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_13_dBm)
					{
						return 13;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_14_dBm)
					{
						return 14;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_15_dBm)
					{
						// 15 dBm gives 15, following the same pass-through rule.
						return 15;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_16_dBm)
					{
						return 16;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_17_dBm)
					{
						return 17;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_18_dBm)
					{
						return 18;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_19_dBm)
					{
						return 19;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_20_dBm)
					{
						// 20 dBm, the highest level tested, gives 20. The non-negative run ends
						// here, and the next branch jumps straight to 156.
						return 20;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_100_dBm)
					{
						// Negative levels start here, and the rule switches to 256 plus the level.
						// For example, -100 dBm gives 256 - 100 = 156, which is 0x9C. Read back as
						// a signed 8-bit value, 0x9C is -100 again. This is the smallest value in
						// the negative run.
						return 156;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_99_dBm)
					{
						return 157;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_98_dBm)
					{
						return 158;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_97_dBm)
					{
						return 159;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_96_dBm)
					{
						return 160;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_95_dBm)
					{
						// -95 dBm gives 256 - 95 = 161.
						return 161;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_94_dBm)
					{
						return 162;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_93_dBm)
					{
						return 163;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_92_dBm)
					{
						return 164;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_91_dBm)
					{
						return 165;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_90_dBm)
					{
						// -90 dBm gives 256 - 90 = 166. Each step of 1 dB up the scale adds
						// exactly 1 to the result, so the branches climb by one in step with the
						// levels.
						return 166;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_89_dBm)
					{
						return 167;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_88_dBm)
					{
						return 168;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_87_dBm)
					{
						return 169;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_86_dBm)
					{
						return 170;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_85_dBm)
					{
						return 171;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_84_dBm)
					{
						return 172;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_83_dBm)
					{
						return 173;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_82_dBm)
					{
						return 174;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_81_dBm)
					{
						return 175;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_80_dBm)
					{
						// -80 dBm gives 256 - 80 = 176.
						return 176;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_79_dBm)
					{
						return 177;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_78_dBm)
					{
						return 178;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_77_dBm)
					{
						return 179;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_76_dBm)
					{
						return 180;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_75_dBm)
					{
						// -75 dBm gives 181. Decoding reverses the subtraction: 181 - 256 = -75.
						return 181;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_74_dBm)
					{
						return 182;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_73_dBm)
					{
						return 183;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_72_dBm)
					{
						return 184;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_71_dBm)
					{
						return 185;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_70_dBm)
					{
						// -70 dBm gives 256 - 70 = 186.
						return 186;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_69_dBm)
					{
						return 187;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_68_dBm)
					{
						return 188;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_67_dBm)
					{
						return 189;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_66_dBm)
					{
						return 190;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_65_dBm)
					{
						return 191;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_64_dBm)
					{
						return 192;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_63_dBm)
					{
						return 193;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_62_dBm)
					{
						return 194;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_61_dBm)
					{
						return 195;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_60_dBm)
					{
						// -60 dBm gives 196, following the same 256 plus level rule as every
						// negative branch.
						return 196;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_59_dBm)
					{
						return 197;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_58_dBm)
					{
						return 198;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_57_dBm)
					{
						return 199;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_56_dBm)
					{
						return 200;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_55_dBm)
					{
						return 201;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_54_dBm)
					{
						return 202;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_53_dBm)
					{
						return 203;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_52_dBm)
					{
						return 204;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_51_dBm)
					{
						return 205;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_50_dBm)
					{
						// -50 dBm gives 206, which is 1100 1110 in binary. Its top bit is set, as
						// it is for every negative level here, and that set bit is what separates
						// this run from the non-negative one.
						return 206;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_49_dBm)
					{
						return 207;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_48_dBm)
					{
						return 208;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_47_dBm)
					{
						return 209;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_46_dBm)
					{
						return 210;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_45_dBm)
					{
						return 211;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_44_dBm)
					{
						return 212;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_43_dBm)
					{
						return 213;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_42_dBm)
					{
						return 214;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_41_dBm)
					{
						return 215;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_40_dBm)
					{
						// -40 dBm gives 256 - 40 = 216.
						return 216;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_39_dBm)
					{
						return 217;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_38_dBm)
					{
						return 218;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_37_dBm)
					{
						return 219;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_36_dBm)
					{
						return 220;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_35_dBm)
					{
						return 221;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_34_dBm)
					{
						return 222;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_33_dBm)
					{
						return 223;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_32_dBm)
					{
						return 224;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_31_dBm)
					{
						return 225;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_30_dBm)
					{
						// -30 dBm gives 256 - 30 = 226.
						return 226;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_29_dBm)
					{
						return 227;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_28_dBm)
					{
						return 228;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_27_dBm)
					{
						return 229;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_26_dBm)
					{
						return 230;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_25_dBm)
					{
						return 231;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_24_dBm)
					{
						return 232;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_23_dBm)
					{
						return 233;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_22_dBm)
					{
						return 234;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_21_dBm)
					{
						return 235;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_20_dBm)
					{
						// -20 dBm gives 236. It mirrors the 20 dBm branch, since 20 + 236 = 256.
						return 236;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_19_dBm)
					{
						return 237;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_18_dBm)
					{
						return 238;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_17_dBm)
					{
						return 239;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_16_dBm)
					{
						return 240;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_15_dBm)
					{
						return 241;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_14_dBm)
					{
						return 242;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_13_dBm)
					{
						return 243;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_12_dBm)
					{
						return 244;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_11_dBm)
					{
						return 245;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_10_dBm)
					{
						// -10 dBm gives 256 - 10 = 246.
						return 246;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_9_dBm)
					{
						return 247;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_8_dBm)
					{
						return 248;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_7_dBm)
					{
						return 249;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_6_dBm)
					{
						return 250;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_5_dBm)
					{
						// -5 dBm gives 251, and it mirrors the 5 dBm branch, since 5 + 251 = 256.
						return 251;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_4_dBm)
					{
						return 252;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_3_dBm)
					{
						return 253;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_2_dBm)
					{
						return 254;
					}
					else if (enumItem == UserFieldsWrapper.TransmitPowerLevelGfskEnum.Tx_PWR_Level_MINUS_1_dBm)
					{
						// -1 dBm gives 255, the largest one-byte value, so the negative run ends
						// exactly at the top of the byte range. Together with the zero test and 1
						// to 20, this yields 121 distinct results.
						return 255;
					}
					// Reached only when enumItem has a nonzero underlying value and equals none of
					// the 120 named members tested above, for example an integer cast to the enum
					// that no branch lists. uint.MaxValue lies outside both result runs and cannot
					// be confused with a real encoding. It cannot be stored in a byte without
					// truncating to 255, which would be read as -1 dBm, so callers must catch it
					// before narrowing.
					return uint.MaxValue;
				}

			}

		}

		#endregion

	}

}
