/*
 * Converts a DeltaEnum member into an integer code that fits in one byte, using 8-bit two's
 * complement so that negative steps land in 128 to 255 and non-negative steps in 0 to 126. The
 * static DeltaInfo class holds just this one conversion. It is a single if/else chain that tests
 * the argument against one member per branch and returns on the first match. Nothing is stored
 * between calls, so calls need no set order. A value that no branch matches gets UInt32.MaxValue,
 * which no branch returns, so callers can tell it apart from a real code.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerControlRsp : PacketBase
    {
        public partial class UserFieldsWrapper
        {
			/**
				* This output parameter is used by the subsystem to set the
				* delta transmit power value for the remote device
				*/
			public static partial class DeltaInfo
			{
				/**
					* This function takes an enumerated value and converts it to an integer.
					*
					* @param enumItem the enumerated DeltaEnum value that will
					* be converted to its corresponding integer value
					*
					* @return the integer value or MAX_UINT32 if not value passed in
					*/
				public static UInt32 DeltaToValue(UserFieldsWrapper.DeltaEnum enumItem)
				{
					// The chain holds 255 branches, tested top to bottom: the filler member, then
					// minus_127 through minus_1, then plus_0 through plus_126. Each branch returns
					// at once, so the cost grows with position, and plus_126 is reached only after
					// 254 failed comparisons. The test compares the enum's underlying value, not
					// its name. So if two members ever shared one value, the earlier branch would
					// decide the result.
					if (enumItem == UserFieldsWrapper.DeltaEnum.minus_filler_127_dBm)
					{
						// 128 is the smallest byte with the top bit set, so read as a signed byte
						// it is -128. It sits one below the 129 given to minus_127, which means
						// the negative half of the table covers 128 through 255 with no gap.
						return 128;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_127_dBm)
					{
						// Negative members follow the rule value = 256 - N. For minus_127 that is
						// 256 - 127 = 129, or 0x81, which is exactly the low byte of -127 in two's
						// complement.
						return 129;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_126_dBm)
					{
						// Each step toward zero raises the result by one, so minus_126 gives 256 -
						// 126 = 130. A value off by one here would no longer read back as -126
						// when taken as a signed byte.
						return 130;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_125_dBm)
					{
						return 131;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_124_dBm)
					{
						return 132;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_123_dBm)
					{
						return 133;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_122_dBm)
					{
						return 134;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_121_dBm)
					{
						return 135;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_120_dBm)
					{
						// For minus_120, 256 - 120 = 136, or 0x88. Reading it back as signed gives
						// 136 - 256 = -120, so the byte round-trips to the member's number.
						return 136;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_119_dBm)
					{
						// For minus_119, 256 - 119 = 137 (0x89). This is one above the previous
						// branch, which keeps the run of codes continuous from 128 upward.
						return 137;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_118_dBm)
					{
						return 138;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_117_dBm)
					{
						return 139;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_116_dBm)
					{
						return 140;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_115_dBm)
					{
						return 141;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_114_dBm)
					{
						return 142;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_113_dBm)
					{
						return 143;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_112_dBm)
					{
						return 144;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_111_dBm)
					{
						return 145;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_110_dBm)
					{
						// The same round trip holds further down the list: 146 taken as a signed
						// byte is 146 - 256 = -110, matching minus_110.
						return 146;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_109_dBm)
					{
						return 147;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_108_dBm)
					{
						return 148;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_107_dBm)
					{
						return 149;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_106_dBm)
					{
						return 150;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_105_dBm)
					{
						return 151;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_104_dBm)
					{
						return 152;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_103_dBm)
					{
						return 153;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_102_dBm)
					{
						return 154;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_101_dBm)
					{
						return 155;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_100_dBm)
					{
						return 156;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_99_dBm)
					{
						// For minus_99, 256 - 99 = 157, or 0x9D. Every code in this half has the
						// top bit 0x80 set, and that bit marks the value as negative.
						return 157;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_98_dBm)
					{
						return 158;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_97_dBm)
					{
						return 159;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_96_dBm)
					{
						return 160;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_95_dBm)
					{
						return 161;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_94_dBm)
					{
						return 162;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_93_dBm)
					{
						return 163;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_92_dBm)
					{
						return 164;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_91_dBm)
					{
						return 165;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_90_dBm)
					{
						return 166;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_89_dBm)
					{
						return 167;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_88_dBm)
					{
						return 168;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_87_dBm)
					{
						return 169;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_86_dBm)
					{
						return 170;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_85_dBm)
					{
						return 171;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_84_dBm)
					{
						return 172;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_83_dBm)
					{
						return 173;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_82_dBm)
					{
						return 174;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_81_dBm)
					{
						return 175;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_80_dBm)
					{
						// For minus_80, 256 - 80 = 176, or 0xB0. Members nearer zero get larger
						// codes, so the codes rise while the member's magnitude falls.
						return 176;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_79_dBm)
					{
						return 177;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_78_dBm)
					{
						return 178;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_77_dBm)
					{
						return 179;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_76_dBm)
					{
						return 180;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_75_dBm)
					{
						return 181;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_74_dBm)
					{
						return 182;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_73_dBm)
					{
						return 183;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_72_dBm)
					{
						return 184;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_71_dBm)
					{
						// For minus_71, 256 - 71 = 185, or 0xB9. Read as signed, that is 185 - 256
						// = -71.
						return 185;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_70_dBm)
					{
						return 186;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_69_dBm)
					{
						return 187;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_68_dBm)
					{
						return 188;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_67_dBm)
					{
						return 189;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_66_dBm)
					{
						return 190;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_65_dBm)
					{
						// For minus_65, 256 - 65 = 191, or 0xBF. The next branch, minus_64, gives
						// 192 (0xC0), the first code with both of the top two bits set.
						return 191;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_64_dBm)
					{
						return 192;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_63_dBm)
					{
						return 193;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_62_dBm)
					{
						return 194;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_61_dBm)
					{
						return 195;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_60_dBm)
					{
						return 196;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_59_dBm)
					{
						return 197;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_58_dBm)
					{
						return 198;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_57_dBm)
					{
						return 199;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_56_dBm)
					{
						return 200;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_55_dBm)
					{
						return 201;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_54_dBm)
					{
						return 202;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_53_dBm)
					{
						return 203;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_52_dBm)
					{
						return 204;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_51_dBm)
					{
						return 205;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_50_dBm)
					{
						// For minus_50, 256 - 50 = 206, or 0xCE, which reads as -50 when treated
						// as a signed byte.
						return 206;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_49_dBm)
					{
						return 207;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_48_dBm)
					{
						return 208;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_47_dBm)
					{
						return 209;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_46_dBm)
					{
						return 210;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_45_dBm)
					{
						return 211;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_44_dBm)
					{
						return 212;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_43_dBm)
					{
						return 213;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_42_dBm)
					{
						return 214;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_41_dBm)
					{
						return 215;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_40_dBm)
					{
						// For minus_40, 256 - 40 = 216, or 0xD8. Adding the matching plus_40 code
						// of 40 gives 256, which is the pairing rule used across both halves.
						return 216;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_39_dBm)
					{
						return 217;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_38_dBm)
					{
						return 218;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_37_dBm)
					{
						return 219;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_36_dBm)
					{
						return 220;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_35_dBm)
					{
						return 221;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_34_dBm)
					{
						return 222;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_33_dBm)
					{
						return 223;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_32_dBm)
					{
						return 224;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_31_dBm)
					{
						return 225;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_30_dBm)
					{
						return 226;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_29_dBm)
					{
						return 227;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_28_dBm)
					{
						return 228;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_27_dBm)
					{
						return 229;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_26_dBm)
					{
						return 230;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_25_dBm)
					{
						// For minus_25, 256 - 25 = 231, or 0xE7. As a signed byte, 231 - 256 =
						// -25.
						return 231;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_24_dBm)
					{
						return 232;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_23_dBm)
					{
						return 233;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_22_dBm)
					{
						return 234;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_21_dBm)
					{
						return 235;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_20_dBm)
					{
						// For minus_20, 256 - 20 = 236, or 0xEC. The codes continue rising by one
						// per branch toward 255.
						return 236;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_19_dBm)
					{
						return 237;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_18_dBm)
					{
						return 238;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_17_dBm)
					{
						return 239;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_16_dBm)
					{
						return 240;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_15_dBm)
					{
						return 241;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_14_dBm)
					{
						return 242;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_13_dBm)
					{
						return 243;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_12_dBm)
					{
						return 244;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_11_dBm)
					{
						return 245;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_10_dBm)
					{
						// For minus_10, 256 - 10 = 246, or 0xF6. Only nine negative codes remain
						// above it, 247 through 255.
						return 246;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_9_dBm)
					{
						return 247;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_8_dBm)
					{
						return 248;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_7_dBm)
					{
						return 249;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_6_dBm)
					{
						return 250;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_5_dBm)
					{
						return 251;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_4_dBm)
					{
						return 252;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_3_dBm)
					{
						return 253;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_2_dBm)
					{
						// For minus_2, 256 - 2 = 254, or 0xFE, which reads as -2 when taken as a
						// signed byte.
						return 254;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.minus_1_dBm)
					{
						// 255, or 0xFF, is the top of the byte and the last negative code. The
						// next branch drops back to 0, so the codes wrap exactly where the sign
						// changes.
						return 255;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_0_dBm)
					{
						// Zero joins the non-negative half instead of following 256 - N. That rule
						// would give 256, which does not fit in a byte. Returning 0 keeps every
						// mapped result within 0 to 255.
						return 0;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_1_dBm)
					{
						// From here the rule is value = N, so plus_1 gives 1 with the top bit
						// clear. Across the whole table, the top bit of the result alone tells
						// whether the member is below zero.
						return 1;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_2_dBm)
					{
						return 2;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_3_dBm)
					{
						return 3;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_4_dBm)
					{
						return 4;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_5_dBm)
					{
						return 5;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_6_dBm)
					{
						return 6;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_7_dBm)
					{
						return 7;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_8_dBm)
					{
						return 8;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_9_dBm)
					{
						return 9;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_10_dBm)
					{
						// plus_10 returns 10, while minus_10 returns 246, and the two sum to 256.
						return 10;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_11_dBm)
					{
						return 11;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_12_dBm)
					{
						return 12;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_13_dBm)
					{
						return 13;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_14_dBm)
					{
						return 14;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_15_dBm)
					{
						return 15;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_16_dBm)
					{
						return 16;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_17_dBm)
					{
						return 17;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_18_dBm)
					{
						return 18;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_19_dBm)
					{
						return 19;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_20_dBm)
					{
						// plus_20 returns 20, or 0x14, which read as a signed byte is still +20
						// because 0x14 is below 0x80.
						return 20;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_21_dBm)
					{
						return 21;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_22_dBm)
					{
						return 22;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_23_dBm)
					{
						return 23;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_24_dBm)
					{
						return 24;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_25_dBm)
					{
						return 25;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_26_dBm)
					{
						return 26;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_27_dBm)
					{
						return 27;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_28_dBm)
					{
						return 28;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_29_dBm)
					{
						return 29;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_30_dBm)
					{
						return 30;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_31_dBm)
					{
						return 31;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_32_dBm)
					{
						return 32;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_33_dBm)
					{
						return 33;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_34_dBm)
					{
						return 34;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_35_dBm)
					{
						return 35;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_36_dBm)
					{
						return 36;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_37_dBm)
					{
						return 37;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_38_dBm)
					{
						return 38;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_39_dBm)
					{
						return 39;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_40_dBm)
					{
						// plus_40 returns 40, or 0x28. Like every positive code here, it is its
						// own signed reading, so no conversion is needed to recover the number.
						return 40;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_41_dBm)
					{
						return 41;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_42_dBm)
					{
						return 42;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_43_dBm)
					{
						return 43;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_44_dBm)
					{
						return 44;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_45_dBm)
					{
						return 45;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_46_dBm)
					{
						return 46;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_47_dBm)
					{
						return 47;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_48_dBm)
					{
						return 48;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_49_dBm)
					{
						return 49;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_50_dBm)
					{
						// plus_50 returns 50, while minus_50 returns 206, and the two sum to 256.
						// The same holds for every pair plus_N and minus_N with N from 1 to 126.
						// minus_127 has no plus partner.
						return 50;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_51_dBm)
					{
						return 51;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_52_dBm)
					{
						return 52;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_53_dBm)
					{
						return 53;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_54_dBm)
					{
						return 54;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_55_dBm)
					{
						return 55;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_56_dBm)
					{
						return 56;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_57_dBm)
					{
						return 57;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_58_dBm)
					{
						return 58;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_59_dBm)
					{
						return 59;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_60_dBm)
					{
						return 60;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_61_dBm)
					{
						return 61;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_62_dBm)
					{
						return 62;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_63_dBm)
					{
						return 63;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_64_dBm)
					{
						return 64;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_65_dBm)
					{
						return 65;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_66_dBm)
					{
						return 66;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_67_dBm)
					{
						return 67;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_68_dBm)
					{
						return 68;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_69_dBm)
					{
						return 69;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_70_dBm)
					{
						// plus_70 returns 70, or 0x46. The positive half grows by one per branch,
						// exactly as the negative half did.
						return 70;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_71_dBm)
					{
						return 71;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_72_dBm)
					{
						return 72;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_73_dBm)
					{
						return 73;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_74_dBm)
					{
						return 74;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_75_dBm)
					{
						return 75;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_76_dBm)
					{
						return 76;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_77_dBm)
					{
						return 77;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_78_dBm)
					{
						return 78;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_79_dBm)
					{
						return 79;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_80_dBm)
					{
						return 80;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_81_dBm)
					{
						return 81;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_82_dBm)
					{
						return 82;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_83_dBm)
					{
						return 83;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_84_dBm)
					{
						return 84;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_85_dBm)
					{
						return 85;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_86_dBm)
					{
						return 86;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_87_dBm)
					{
						return 87;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_88_dBm)
					{
						return 88;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_89_dBm)
					{
						return 89;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_90_dBm)
					{
						// plus_90 returns 90, or 0x5A. This is still below 0x80, so the sign bit
						// stays clear.
						return 90;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_91_dBm)
					{
						return 91;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_92_dBm)
					{
						return 92;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_93_dBm)
					{
						return 93;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_94_dBm)
					{
						return 94;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_95_dBm)
					{
						return 95;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_96_dBm)
					{
						return 96;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_97_dBm)
					{
						return 97;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_98_dBm)
					{
						return 98;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_99_dBm)
					{
						return 99;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_100_dBm)
					{
						return 100;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_101_dBm)
					{
						return 101;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_102_dBm)
					{
						return 102;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_103_dBm)
					{
						return 103;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_104_dBm)
					{
						return 104;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_105_dBm)
					{
						// plus_105 returns 105, or 0x69. Only 21 positive codes remain above it,
						// up to 126.
						return 105;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_106_dBm)
					{
						return 106;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_107_dBm)
					{
						return 107;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_108_dBm)
					{
						return 108;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_109_dBm)
					{
						return 109;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_110_dBm)
					{
						return 110;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_111_dBm)
					{
						return 111;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_112_dBm)
					{
						return 112;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_113_dBm)
					{
						return 113;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_114_dBm)
					{
						return 114;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_115_dBm)
					{
						// plus_115 returns 115, or 0x73. Its partner minus_115 returns 141, and
						// 115 + 141 = 256.
						return 115;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_116_dBm)
					{
						return 116;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_117_dBm)
					{
						return 117;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_118_dBm)
					{
						return 118;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_119_dBm)
					{
						return 119;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_120_dBm)
					{
						return 120;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_121_dBm)
					{
						return 121;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_122_dBm)
					{
						return 122;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_123_dBm)
					{
						return 123;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_124_dBm)
					{
						return 124;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_125_dBm)
					{
						// plus_125 returns 125, or 0x7D, the second-largest positive code in the
						// table.
						return 125;
					}
					else if (enumItem == UserFieldsWrapper.DeltaEnum.plus_126_dBm)
					{
						// 126, or 0x7E, is the largest code any branch returns for a non-negative
						// member. No branch returns 127 (0x7F), so of the 256 byte values that one
						// alone is never produced. The negative side, by contrast, reaches down to
						// 128 through the filler member.
						return 126;
					}
				
					// This is reached only when no branch matches, such as an integer cast to
					// DeltaEnum whose value equals none of the tested members. The unchecked cast
					// turns -1 into 4294967295, which is UInt32.MaxValue. unchecked is needed
					// because converting a negative constant to uint is otherwise a compile-time
					// error. Every mapped code is at most 255, so a caller can spot this result by
					// checking for anything above 255.
					return unchecked((uint)(-1));
				}
			}
		}
    }
}
