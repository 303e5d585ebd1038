/*
 * Converts a TxpowerEnum member into an unsigned number that follows the 8-bit two's-complement
 * layout but is held in a uint. Members named plus_N map to N unchanged, and members named minus_N
 * map to 256 minus N. The member reserved maps to 128, the one byte pattern left between the two
 * runs. The code is a single chain of equality tests. It keeps no state and needs no setup before
 * a call. A member that no test matches yields uint.MaxValue instead of a byte value.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public partial class LlPowerControlReq : PacketBase
	{
		public partial class UserFieldsWrapper
		{
			public static partial class TxpowerInfo
			{
				/// <summary>
				/// Tests run from reserved, through the negative run and then the positive run, and
				/// return at the first equal member, so no later test runs once one matches. The
				/// cost grows with the member's place in the chain, and plus_126 takes the most
				/// comparisons. If two members ever shared an underlying value, the earlier block
				/// would win, so moving blocks could change results. The return type is unsigned,
				/// so no result is ever below zero; negative powers are told apart only by falling
				/// in 128 to 255.
				/// </summary>
				public static uint TxpowerToValue(TxpowerEnum enumItem)
				{
					// reserved gives 128 (0x80), which reads as -128 when taken as a signed byte.
					// It sits just below minus_127's result of 129, so 128 comes from this member
					// alone, and the negative run covers 129 to 255 without a gap.
					if (enumItem == TxpowerEnum.reserved)
					{
						return 128u;
					}
					// Each negative member follows 256 minus its magnitude: minus_127 gives 256 -
					// 127 = 129 (0x81). Each step of one dB toward zero raises the result by one.
					if (enumItem == TxpowerEnum.minus_127_dBm)
					{
						return 129u;
					}
					if (enumItem == TxpowerEnum.minus_126_dBm)
					{
						return 130u;
					}
					if (enumItem == TxpowerEnum.minus_125_dBm)
					{
						return 131u;
					}
					if (enumItem == TxpowerEnum.minus_124_dBm)
					{
						return 132u;
					}
					if (enumItem == TxpowerEnum.minus_123_dBm)
					{
						return 133u;
					}
					if (enumItem == TxpowerEnum.minus_122_dBm)
					{
						return 134u;
					}
					if (enumItem == TxpowerEnum.minus_121_dBm)
					{
						return 135u;
					}
					if (enumItem == TxpowerEnum.minus_120_dBm)
					{
						return 136u;
					}
					if (enumItem == TxpowerEnum.minus_119_dBm)
					{
						return 137u;
					}
					if (enumItem == TxpowerEnum.minus_118_dBm)
					{
						return 138u;
					}
					if (enumItem == TxpowerEnum.minus_117_dBm)
					{
						return 139u;
					}
					if (enumItem == TxpowerEnum.minus_116_dBm)
					{
						return 140u;
					}
					// Checking the rule here: minus_115 gives 256 - 115 = 141, which matches the
					// literal below.
					if (enumItem == TxpowerEnum.minus_115_dBm)
					{
						return 141u;
					}
					if (enumItem == TxpowerEnum.minus_114_dBm)
					{
						return 142u;
					}
					if (enumItem == TxpowerEnum.minus_113_dBm)
					{
						return 143u;
					}
					if (enumItem == TxpowerEnum.minus_112_dBm)
					{
						return 144u;
					}
					if (enumItem == TxpowerEnum.minus_111_dBm)
					{
						return 145u;
					}
					if (enumItem == TxpowerEnum.minus_110_dBm)
					{
						return 146u;
					}
					if (enumItem == TxpowerEnum.minus_109_dBm)
					{
						return 147u;
					}
					if (enumItem == TxpowerEnum.minus_108_dBm)
					{
						return 148u;
					}
					if (enumItem == TxpowerEnum.minus_107_dBm)
					{
						return 149u;
					}
					if (enumItem == TxpowerEnum.minus_106_dBm)
					{
						return 150u;
					}
					if (enumItem == TxpowerEnum.minus_105_dBm)
					{
						return 151u;
					}
					if (enumItem == TxpowerEnum.minus_104_dBm)
					{
						return 152u;
					}
					if (enumItem == TxpowerEnum.minus_103_dBm)
					{
						return 153u;
					}
					if (enumItem == TxpowerEnum.minus_102_dBm)
					{
						return 154u;
					}
					if (enumItem == TxpowerEnum.minus_101_dBm)
					{
						return 155u;
					}
					// minus_100 gives 256 - 100 = 156. Read back as a signed byte, 156 - 256 =
					// -100, which recovers the dB figure in the member name.
					if (enumItem == TxpowerEnum.minus_100_dBm)
					{
						return 156u;
					}
					if (enumItem == TxpowerEnum.minus_99_dBm)
					{
						return 157u;
					}
					if (enumItem == TxpowerEnum.minus_98_dBm)
					{
						return 158u;
					}
					if (enumItem == TxpowerEnum.minus_97_dBm)
					{
						return 159u;
					}
					if (enumItem == TxpowerEnum.minus_96_dBm)
					{
						return 160u;
					}
					if (enumItem == TxpowerEnum.minus_95_dBm)
					{
						return 161u;
					}
					if (enumItem == TxpowerEnum.minus_94_dBm)
					{
						return 162u;
					}
					if (enumItem == TxpowerEnum.minus_93_dBm)
					{
						return 163u;
					}
					if (enumItem == TxpowerEnum.minus_92_dBm)
					{
						return 164u;
					}
					if (enumItem == TxpowerEnum.minus_91_dBm)
					{
						return 165u;
					}
					if (enumItem == TxpowerEnum.minus_90_dBm)
					{
						return 166u;
					}
					if (enumItem == TxpowerEnum.minus_89_dBm)
					{
						return 167u;
					}
					if (enumItem == TxpowerEnum.minus_88_dBm)
					{
						return 168u;
					}
					if (enumItem == TxpowerEnum.minus_87_dBm)
					{
						return 169u;
					}
					if (enumItem == TxpowerEnum.minus_86_dBm)
					{
						return 170u;
					}
					if (enumItem == TxpowerEnum.minus_85_dBm)
					{
						return 171u;
					}
					// minus_84 gives 172. Any change to a literal in this run must keep the 256 -
					// N rule, or a signed-byte reading of the result will no longer match the
					// member name.
					if (enumItem == TxpowerEnum.minus_84_dBm)
					{
						return 172u;
					}
					if (enumItem == TxpowerEnum.minus_83_dBm)
					{
						return 173u;
					}
					if (enumItem == TxpowerEnum.minus_82_dBm)
					{
						return 174u;
					}
					if (enumItem == TxpowerEnum.minus_81_dBm)
					{
						return 175u;
					}
					if (enumItem == TxpowerEnum.minus_80_dBm)
					{
						return 176u;
					}
					if (enumItem == TxpowerEnum.minus_79_dBm)
					{
						return 177u;
					}
					if (enumItem == TxpowerEnum.minus_78_dBm)
					{
						return 178u;
					}
					if (enumItem == TxpowerEnum.minus_77_dBm)
					{
						return 179u;
					}
					if (enumItem == TxpowerEnum.minus_76_dBm)
					{
						return 180u;
					}
					if (enumItem == TxpowerEnum.minus_75_dBm)
					{
						return 181u;
					}
					if (enumItem == TxpowerEnum.minus_74_dBm)
					{
						return 182u;
					}
					if (enumItem == TxpowerEnum.minus_73_dBm)
					{
						return 183u;
					}
					if (enumItem == TxpowerEnum.minus_72_dBm)
					{
						return 184u;
					}
					if (enumItem == TxpowerEnum.minus_71_dBm)
					{
						return 185u;
					}
					if (enumItem == TxpowerEnum.minus_70_dBm)
					{
						return 186u;
					}
					if (enumItem == TxpowerEnum.minus_69_dBm)
					{
						return 187u;
					}
					if (enumItem == TxpowerEnum.minus_68_dBm)
					{
						return 188u;
					}
					if (enumItem == TxpowerEnum.minus_67_dBm)
					{
						return 189u;
					}
					if (enumItem == TxpowerEnum.minus_66_dBm)
					{
						return 190u;
					}
					if (enumItem == TxpowerEnum.minus_65_dBm)
					{
						return 191u;
					}
					// minus_64 gives 192 (0xC0). Its positive twin plus_64 gives 64 further down,
					// and 192 + 64 = 256, the sum every minus_N and plus_N pair keeps.
					if (enumItem == TxpowerEnum.minus_64_dBm)
					{
						return 192u;
					}
					if (enumItem == TxpowerEnum.minus_63_dBm)
					{
						return 193u;
					}
					if (enumItem == TxpowerEnum.minus_62_dBm)
					{
						return 194u;
					}
					if (enumItem == TxpowerEnum.minus_61_dBm)
					{
						return 195u;
					}
					if (enumItem == TxpowerEnum.minus_60_dBm)
					{
						return 196u;
					}
					if (enumItem == TxpowerEnum.minus_59_dBm)
					{
						return 197u;
					}
					if (enumItem == TxpowerEnum.minus_58_dBm)
					{
						return 198u;
					}
					if (enumItem == TxpowerEnum.minus_57_dBm)
					{
						return 199u;
					}
					if (enumItem == TxpowerEnum.minus_56_dBm)
					{
						return 200u;
					}
					if (enumItem == TxpowerEnum.minus_55_dBm)
					{
						return 201u;
					}
					if (enumItem == TxpowerEnum.minus_54_dBm)
					{
						return 202u;
					}
					if (enumItem == TxpowerEnum.minus_53_dBm)
					{
						return 203u;
					}
					if (enumItem == TxpowerEnum.minus_52_dBm)
					{
						return 204u;
					}
					if (enumItem == TxpowerEnum.minus_51_dBm)
					{
						return 205u;
					}
					if (enumItem == TxpowerEnum.minus_50_dBm)
					{
						return 206u;
					}
					if (enumItem == TxpowerEnum.minus_49_dBm)
					{
						return 207u;
					}
					if (enumItem == TxpowerEnum.minus_48_dBm)
					{
						return 208u;
					}
					if (enumItem == TxpowerEnum.minus_47_dBm)
					{
						return 209u;
					}
					if (enumItem == TxpowerEnum.minus_46_dBm)
					{
						return 210u;
					}
					if (enumItem == TxpowerEnum.minus_45_dBm)
					{
						return 211u;
					}
					// minus_44 gives 212. Half of the negative span is used by this point, since
					// 212 lies between 129 at minus_127 and 255 at minus_1.
					if (enumItem == TxpowerEnum.minus_44_dBm)
					{
						return 212u;
					}
					if (enumItem == TxpowerEnum.minus_43_dBm)
					{
						return 213u;
					}
					if (enumItem == TxpowerEnum.minus_42_dBm)
					{
						return 214u;
					}
					if (enumItem == TxpowerEnum.minus_41_dBm)
					{
						return 215u;
					}
					if (enumItem == TxpowerEnum.minus_40_dBm)
					{
						return 216u;
					}
					if (enumItem == TxpowerEnum.minus_39_dBm)
					{
						return 217u;
					}
					if (enumItem == TxpowerEnum.minus_38_dBm)
					{
						return 218u;
					}
					if (enumItem == TxpowerEnum.minus_37_dBm)
					{
						return 219u;
					}
					if (enumItem == TxpowerEnum.minus_36_dBm)
					{
						return 220u;
					}
					if (enumItem == TxpowerEnum.minus_35_dBm)
					{
						return 221u;
					}
					if (enumItem == TxpowerEnum.minus_34_dBm)
					{
						return 222u;
					}
					if (enumItem == TxpowerEnum.minus_33_dBm)
					{
						return 223u;
					}
					if (enumItem == TxpowerEnum.minus_32_dBm)
					{
						return 224u;
					}
					if (enumItem == TxpowerEnum.minus_31_dBm)
					{
						return 225u;
					}
					// minus_30 gives 226, and 226 - 256 = -30 when it is read back as a signed
					// byte.
					if (enumItem == TxpowerEnum.minus_30_dBm)
					{
						return 226u;
					}
					if (enumItem == TxpowerEnum.minus_29_dBm)
					{
						return 227u;
					}
					if (enumItem == TxpowerEnum.minus_28_dBm)
					{
						return 228u;
					}
					if (enumItem == TxpowerEnum.minus_27_dBm)
					{
						return 229u;
					}
					if (enumItem == TxpowerEnum.minus_26_dBm)
					{
						return 230u;
					}
					if (enumItem == TxpowerEnum.minus_25_dBm)
					{
						return 231u;
					}
					if (enumItem == TxpowerEnum.minus_24_dBm)
					{
						return 232u;
					}
					if (enumItem == TxpowerEnum.minus_23_dBm)
					{
						return 233u;
					}
					if (enumItem == TxpowerEnum.minus_22_dBm)
					{
						return 234u;
					}
					if (enumItem == TxpowerEnum.minus_21_dBm)
					{
						return 235u;
					}
					if (enumItem == TxpowerEnum.minus_20_dBm)
					{
						return 236u;
					}
					if (enumItem == TxpowerEnum.minus_19_dBm)
					{
						return 237u;
					}
					if (enumItem == TxpowerEnum.minus_18_dBm)
					{
						return 238u;
					}
					if (enumItem == TxpowerEnum.minus_17_dBm)
					{
						return 239u;
					}
					if (enumItem == TxpowerEnum.minus_16_dBm)
					{
						return 240u;
					}
					if (enumItem == TxpowerEnum.minus_15_dBm)
					{
						return 241u;
					}
					if (enumItem == TxpowerEnum.minus_14_dBm)
					{
						return 242u;
					}
					if (enumItem == TxpowerEnum.minus_13_dBm)
					{
						return 243u;
					}
					if (enumItem == TxpowerEnum.minus_12_dBm)
					{
						return 244u;
					}
					if (enumItem == TxpowerEnum.minus_11_dBm)
					{
						return 245u;
					}
					// minus_10 gives 246. Only ten steps remain before the run reaches 255 at
					// minus_1.
					if (enumItem == TxpowerEnum.minus_10_dBm)
					{
						return 246u;
					}
					if (enumItem == TxpowerEnum.minus_9_dBm)
					{
						return 247u;
					}
					if (enumItem == TxpowerEnum.minus_8_dBm)
					{
						return 248u;
					}
					if (enumItem == TxpowerEnum.minus_7_dBm)
					{
						return 249u;
					}
					if (enumItem == TxpowerEnum.minus_6_dBm)
					{
						return 250u;
					}
					if (enumItem == TxpowerEnum.minus_5_dBm)
					{
						return 251u;
					}
					if (enumItem == TxpowerEnum.minus_4_dBm)
					{
						return 252u;
					}
					if (enumItem == TxpowerEnum.minus_3_dBm)
					{
						return 253u;
					}
					if (enumItem == TxpowerEnum.minus_2_dBm)
					{
						return 254u;
					}
					// minus_1 gives 255 (0xFF), the top of the byte range. Together with reserved,
					// the negative run fills 128 through 255, which are the values whose highest
					// of eight bits is set.
					if (enumItem == TxpowerEnum.minus_1_dBm)
					{
						return 255u;
					}
					// The results wrap here: plus_0 gives 0, not 256, so the positive run starts
					// again at the bottom of the byte range instead of continuing upward from 255.
					if (enumItem == TxpowerEnum.plus_0_dBm)
					{
						return 0u;
					}
					// From here on, each plus_N returns N itself, for example 1 for plus_1. These
					// results stay within 0 to 127, where the highest of eight bits is clear, so
					// they never overlap the negative run or reserved.
					if (enumItem == TxpowerEnum.plus_1_dBm)
					{
						return 1u;
					}
					if (enumItem == TxpowerEnum.plus_2_dBm)
					{
						return 2u;
					}
					if (enumItem == TxpowerEnum.plus_3_dBm)
					{
						return 3u;
					}
					if (enumItem == TxpowerEnum.plus_4_dBm)
					{
						return 4u;
					}
					if (enumItem == TxpowerEnum.plus_5_dBm)
					{
						return 5u;
					}
					if (enumItem == TxpowerEnum.plus_6_dBm)
					{
						return 6u;
					}
					if (enumItem == TxpowerEnum.plus_7_dBm)
					{
						return 7u;
					}
					if (enumItem == TxpowerEnum.plus_8_dBm)
					{
						return 8u;
					}
					if (enumItem == TxpowerEnum.plus_9_dBm)
					{
						return 9u;
					}
					// plus_10 gives 10. Read as a signed byte it stays 10, because values below
					// 128 need no adjustment when read back.
					if (enumItem == TxpowerEnum.plus_10_dBm)
					{
						return 10u;
					}
					if (enumItem == TxpowerEnum.plus_11_dBm)
					{
						return 11u;
					}
					if (enumItem == TxpowerEnum.plus_12_dBm)
					{
						return 12u;
					}
					if (enumItem == TxpowerEnum.plus_13_dBm)
					{
						return 13u;
					}
					if (enumItem == TxpowerEnum.plus_14_dBm)
					{
						return 14u;
					}
					if (enumItem == TxpowerEnum.plus_15_dBm)
					{
						return 15u;
					}
					if (enumItem == TxpowerEnum.plus_16_dBm)
					{
						return 16u;
					}
					if (enumItem == TxpowerEnum.plus_17_dBm)
					{
						return 17u;
					}
					if (enumItem == TxpowerEnum.plus_18_dBm)
					{
						return 18u;
					}
					if (enumItem == TxpowerEnum.plus_19_dBm)
					{
						return 19u;
					}
					if (enumItem == TxpowerEnum.plus_20_dBm)
					{
						return 20u;
					}
					if (enumItem == TxpowerEnum.plus_21_dBm)
					{
						return 21u;
					}
					if (enumItem == TxpowerEnum.plus_22_dBm)
					{
						return 22u;
					}
					if (enumItem == TxpowerEnum.plus_23_dBm)
					{
						return 23u;
					}
					if (enumItem == TxpowerEnum.plus_24_dBm)
					{
						return 24u;
					}
					if (enumItem == TxpowerEnum.plus_25_dBm)
					{
						return 25u;
					}
					if (enumItem == TxpowerEnum.plus_26_dBm)
					{
						return 26u;
					}
					if (enumItem == TxpowerEnum.plus_27_dBm)
					{
						return 27u;
					}
					if (enumItem == TxpowerEnum.plus_28_dBm)
					{
						return 28u;
					}
					if (enumItem == TxpowerEnum.plus_29_dBm)
					{
						return 29u;
					}
					// plus_30 gives 30, while minus_30 gave 226. The two differ by 196, and they
					// add to 256.
					if (enumItem == TxpowerEnum.plus_30_dBm)
					{
						return 30u;
					}
					if (enumItem == TxpowerEnum.plus_31_dBm)
					{
						return 31u;
					}
					if (enumItem == TxpowerEnum.plus_32_dBm)
					{
						return 32u;
					}
					if (enumItem == TxpowerEnum.plus_33_dBm)
					{
						return 33u;
					}
					if (enumItem == TxpowerEnum.plus_34_dBm)
					{
						return 34u;
					}
					if (enumItem == TxpowerEnum.plus_35_dBm)
					{
						return 35u;
					}
					if (enumItem == TxpowerEnum.plus_36_dBm)
					{
						return 36u;
					}
					if (enumItem == TxpowerEnum.plus_37_dBm)
					{
						return 37u;
					}
					if (enumItem == TxpowerEnum.plus_38_dBm)
					{
						return 38u;
					}
					if (enumItem == TxpowerEnum.plus_39_dBm)
					{
						return 39u;
					}
					if (enumItem == TxpowerEnum.plus_40_dBm)
					{
						return 40u;
					}
					if (enumItem == TxpowerEnum.plus_41_dBm)
					{
						return 41u;
					}
					if (enumItem == TxpowerEnum.plus_42_dBm)
					{
						return 42u;
					}
					if (enumItem == TxpowerEnum.plus_43_dBm)
					{
						return 43u;
					}
					if (enumItem == TxpowerEnum.plus_44_dBm)
					{
						return 44u;
					}
					if (enumItem == TxpowerEnum.plus_45_dBm)
					{
						return 45u;
					}
					// plus_46 gives 46. This run repeats one pattern for every block, so a change
					// to any literal here breaks the rule that the result equals the number in the
					// member name.
					if (enumItem == TxpowerEnum.plus_46_dBm)
					{
						return 46u;
					}
					if (enumItem == TxpowerEnum.plus_47_dBm)
					{
						return 47u;
					}
					if (enumItem == TxpowerEnum.plus_48_dBm)
					{
						return 48u;
					}
					if (enumItem == TxpowerEnum.plus_49_dBm)
					{
						return 49u;
					}
					if (enumItem == TxpowerEnum.plus_50_dBm)
					{
						return 50u;
					}
					if (enumItem == TxpowerEnum.plus_51_dBm)
					{
						return 51u;
					}
					if (enumItem == TxpowerEnum.plus_52_dBm)
					{
						return 52u;
					}
					if (enumItem == TxpowerEnum.plus_53_dBm)
					{
						return 53u;
					}
					if (enumItem == TxpowerEnum.plus_54_dBm)
					{
						return 54u;
					}
					if (enumItem == TxpowerEnum.plus_55_dBm)
					{
						return 55u;
					}
					if (enumItem == TxpowerEnum.plus_56_dBm)
					{
						return 56u;
					}
					if (enumItem == TxpowerEnum.plus_57_dBm)
					{
						return 57u;
					}
					if (enumItem == TxpowerEnum.plus_58_dBm)
					{
						return 58u;
					}
					if (enumItem == TxpowerEnum.plus_59_dBm)
					{
						return 59u;
					}
					if (enumItem == TxpowerEnum.plus_60_dBm)
					{
						return 60u;
					}
					if (enumItem == TxpowerEnum.plus_61_dBm)
					{
						return 61u;
					}
					if (enumItem == TxpowerEnum.plus_62_dBm)
					{
						return 62u;
					}
					if (enumItem == TxpowerEnum.plus_63_dBm)
					{
						return 63u;
					}
					// plus_64 gives 64 (0x40), the counterpart of the 192 returned for minus_64.
					if (enumItem == TxpowerEnum.plus_64_dBm)
					{
						return 64u;
					}
					if (enumItem == TxpowerEnum.plus_65_dBm)
					{
						return 65u;
					}
					if (enumItem == TxpowerEnum.plus_66_dBm)
					{
						return 66u;
					}
					if (enumItem == TxpowerEnum.plus_67_dBm)
					{
						return 67u;
					}
					if (enumItem == TxpowerEnum.plus_68_dBm)
					{
						return 68u;
					}
					if (enumItem == TxpowerEnum.plus_69_dBm)
					{
						return 69u;
					}
					if (enumItem == TxpowerEnum.plus_70_dBm)
					{
						return 70u;
					}
					if (enumItem == TxpowerEnum.plus_71_dBm)
					{
						return 71u;
					}
					if (enumItem == TxpowerEnum.plus_72_dBm)
					{
						return 72u;
					}
					if (enumItem == TxpowerEnum.plus_73_dBm)
					{
						return 73u;
					}
					if (enumItem == TxpowerEnum.plus_74_dBm)
					{
						return 74u;
					}
					if (enumItem == TxpowerEnum.plus_75_dBm)
					{
						return 75u;
					}
					if (enumItem == TxpowerEnum.plus_76_dBm)
					{
						return 76u;
					}
					if (enumItem == TxpowerEnum.plus_77_dBm)
					{
						return 77u;
					}
					if (enumItem == TxpowerEnum.plus_78_dBm)
					{
						return 78u;
					}
					if (enumItem == TxpowerEnum.plus_79_dBm)
					{
						return 79u;
					}
					if (enumItem == TxpowerEnum.plus_80_dBm)
					{
						return 80u;
					}
					if (enumItem == TxpowerEnum.plus_81_dBm)
					{
						return 81u;
					}
					if (enumItem == TxpowerEnum.plus_82_dBm)
					{
						return 82u;
					}
					if (enumItem == TxpowerEnum.plus_83_dBm)
					{
						return 83u;
					}
					if (enumItem == TxpowerEnum.plus_84_dBm)
					{
						return 84u;
					}
					if (enumItem == TxpowerEnum.plus_85_dBm)
					{
						return 85u;
					}
					if (enumItem == TxpowerEnum.plus_86_dBm)
					{
						return 86u;
					}
					if (enumItem == TxpowerEnum.plus_87_dBm)
					{
						return 87u;
					}
					if (enumItem == TxpowerEnum.plus_88_dBm)
					{
						return 88u;
					}
					if (enumItem == TxpowerEnum.plus_89_dBm)
					{
						return 89u;
					}
					// plus_90 gives 90. Only members further down reach the upper end of the
					// positive span.
					if (enumItem == TxpowerEnum.plus_90_dBm)
					{
						return 90u;
					}
					if (enumItem == TxpowerEnum.plus_91_dBm)
					{
						return 91u;
					}
					if (enumItem == TxpowerEnum.plus_92_dBm)
					{
						return 92u;
					}
					if (enumItem == TxpowerEnum.plus_93_dBm)
					{
						return 93u;
					}
					if (enumItem == TxpowerEnum.plus_94_dBm)
					{
						return 94u;
					}
					if (enumItem == TxpowerEnum.plus_95_dBm)
					{
						return 95u;
					}
					if (enumItem == TxpowerEnum.plus_96_dBm)
					{
						return 96u;
					}
					if (enumItem == TxpowerEnum.plus_97_dBm)
					{
						return 97u;
					}
					if (enumItem == TxpowerEnum.plus_98_dBm)
					{
						return 98u;
					}
					if (enumItem == TxpowerEnum.plus_99_dBm)
					{
						return 99u;
					}
					if (enumItem == TxpowerEnum.plus_100_dBm)
					{
						return 100u;
					}
					if (enumItem == TxpowerEnum.plus_101_dBm)
					{
						return 101u;
					}
					if (enumItem == TxpowerEnum.plus_102_dBm)
					{
						return 102u;
					}
					if (enumItem == TxpowerEnum.plus_103_dBm)
					{
						return 103u;
					}
					if (enumItem == TxpowerEnum.plus_104_dBm)
					{
						return 104u;
					}
					if (enumItem == TxpowerEnum.plus_105_dBm)
					{
						return 105u;
					}
					if (enumItem == TxpowerEnum.plus_106_dBm)
					{
						return 106u;
					}
					if (enumItem == TxpowerEnum.plus_107_dBm)
					{
						return 107u;
					}
					if (enumItem == TxpowerEnum.plus_108_dBm)
					{
						return 108u;
					}
					if (enumItem == TxpowerEnum.plus_109_dBm)
					{
						return 109u;
					}
					// plus_110 gives 110, and it reads back unchanged as a signed byte.
					if (enumItem == TxpowerEnum.plus_110_dBm)
					{
						return 110u;
					}
					if (enumItem == TxpowerEnum.plus_111_dBm)
					{
						return 111u;
					}
					if (enumItem == TxpowerEnum.plus_112_dBm)
					{
						return 112u;
					}
					if (enumItem == TxpowerEnum.plus_113_dBm)
					{
						return 113u;
					}
					if (enumItem == TxpowerEnum.plus_114_dBm)
					{
						return 114u;
					}
					if (enumItem == TxpowerEnum.plus_115_dBm)
					{
						return 115u;
					}
					if (enumItem == TxpowerEnum.plus_116_dBm)
					{
						return 116u;
					}
					if (enumItem == TxpowerEnum.plus_117_dBm)
					{
						return 117u;
					}
					if (enumItem == TxpowerEnum.plus_118_dBm)
					{
						return 118u;
					}
					if (enumItem == TxpowerEnum.plus_119_dBm)
					{
						return 119u;
					}
					if (enumItem == TxpowerEnum.plus_120_dBm)
					{
						return 120u;
					}
					if (enumItem == TxpowerEnum.plus_121_dBm)
					{
						return 121u;
					}
					if (enumItem == TxpowerEnum.plus_122_dBm)
					{
						return 122u;
					}
					if (enumItem == TxpowerEnum.plus_123_dBm)
					{
						return 123u;
					}
					if (enumItem == TxpowerEnum.plus_124_dBm)
					{
						return 124u;
					}
					if (enumItem == TxpowerEnum.plus_125_dBm)
					{
						return 125u;
					}
					// plus_126 is the last member tested and gives the highest positive result,
					// 126. No branch in this chain returns 127.
					if (enumItem == TxpowerEnum.plus_126_dBm)
					{
						return 126u;
					}
					// This line runs only when no test above matched, for example for a number
					// cast to TxpowerEnum that equals none of the listed members. uint.MaxValue
					// lies outside the 0 to 255 span of every other result, so a check for values
					// above 255 separates this case. An unchecked cast of this value to byte gives
					// 255, the same as minus_1, while a checked cast throws an overflow exception.
					return uint.MaxValue;
				}
			}
		}
	}
}
