/*
 * Converts an unsigned field value into a DeltaEnum member for the DeltaInfo helper nested in
 * LlPowerControlRsp.UserFieldsWrapper. ValueToDelta is a static lookup that keeps no state, so it
 * needs no setup and can be called in any order. It reads the value as a two's-complement signed
 * byte of dBm: 0x80 through 0xFF give minus 128 through minus 1, and 0 through 126 give plus 0
 * through plus 126. Any other input, including 127 and anything above 0xFF, returns
 * InvalidDeltaValue instead of throwing.
 */
using System;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
	public partial class LlPowerControlRsp : PacketBase
	{
		public partial class UserFieldsWrapper
		{
			#region Delta
			public static partial class DeltaInfo
			{
				/// <summary>
				/// Convert value to enum
				/// </summary>
				public static DeltaEnum ValueToDelta(uint value)
				{
					// The checks run in order and the first match returns, so one call makes at
					// most 255 comparisons: 128 for the negative run and 127 for the positive run.
					// Worked example: 0xF6 is 246, and 246 minus 256 gives minus 10, which matches
					// minus_10_dBm, while 5 maps straight to plus_5_dBm. The entry written as 0x24
					// equals 36, so the positive run has no gap. Because value is a uint, a
					// negative sbyte widened by the caller, such as minus 10 arriving as
					// 0xFFFFFFF6, matches no branch and falls through to InvalidDeltaValue, so
					// only the low byte should be passed.
					if (value == 0x80)
						return DeltaEnum.minus_128_dBm;
					else if (value == 0x81)
						return DeltaEnum.minus_127_dBm;
					else if (value == 0x82)
						return DeltaEnum.minus_126_dBm;
					else if (value == 0x83)
						return DeltaEnum.minus_125_dBm;
					else if (value == 0x84)
						return DeltaEnum.minus_124_dBm;
					else if (value == 0x85)
						return DeltaEnum.minus_123_dBm;
					else if (value == 0x86)
						return DeltaEnum.minus_122_dBm;
					else if (value == 0x87)
						return DeltaEnum.minus_121_dBm;
					else if (value == 0x88)
						return DeltaEnum.minus_120_dBm;
					else if (value == 0x89)
						return DeltaEnum.minus_119_dBm;
					else if (value == 0x8A)
						return DeltaEnum.minus_118_dBm;
					else if (value == 0x8B)
						return DeltaEnum.minus_117_dBm;
					else if (value == 0x8C)
						return DeltaEnum.minus_116_dBm;
					else if (value == 0x8D)
						return DeltaEnum.minus_115_dBm;
					else if (value == 0x8E)
						return DeltaEnum.minus_114_dBm;
					else if (value == 0x8F)
						return DeltaEnum.minus_113_dBm;
					else if (value == 0x90)
						return DeltaEnum.minus_112_dBm;
					else if (value == 0x91)
						return DeltaEnum.minus_111_dBm;
					else if (value == 0x92)
						return DeltaEnum.minus_110_dBm;
					else if (value == 0x93)
						return DeltaEnum.minus_109_dBm;
					else if (value == 0x94)
						return DeltaEnum.minus_108_dBm;
					else if (value == 0x95)
						return DeltaEnum.minus_107_dBm;
					else if (value == 0x96)
						return DeltaEnum.minus_106_dBm;
					else if (value == 0x97)
						return DeltaEnum.minus_105_dBm;
					else if (value == 0x98)
						return DeltaEnum.minus_104_dBm;
					else if (value == 0x99)
						return DeltaEnum.minus_103_dBm;
					else if (value == 0x9A)
						return DeltaEnum.minus_102_dBm;
					else if (value == 0x9B)
						return DeltaEnum.minus_101_dBm;
					else if (value == 0x9C)
						return DeltaEnum.minus_100_dBm;
					else if (value == 0x9D)
						return DeltaEnum.minus_99_dBm;
					else if (value == 0x9E)
						return DeltaEnum.minus_98_dBm;
					else if (value == 0x9F)
						return DeltaEnum.minus_97_dBm;
					else if (value == 0xA0)
						return DeltaEnum.minus_96_dBm;
					else if (value == 0xA1)
						return DeltaEnum.minus_95_dBm;
					else if (value == 0xA2)
						return DeltaEnum.minus_94_dBm;
					else if (value == 0xA3)
						return DeltaEnum.minus_93_dBm;
					else if (value == 0xA4)
						return DeltaEnum.minus_92_dBm;
					else if (value == 0xA5)
						return DeltaEnum.minus_91_dBm;
					else if (value == 0xA6)
						return DeltaEnum.minus_90_dBm;
					else if (value == 0xA7)
						return DeltaEnum.minus_89_dBm;
					else if (value == 0xA8)
						return DeltaEnum.minus_88_dBm;
					else if (value == 0xA9)
						return DeltaEnum.minus_87_dBm;
					else if (value == 0xAA)
						return DeltaEnum.minus_86_dBm;
					else if (value == 0xAB)
						return DeltaEnum.minus_85_dBm;
					else if (value == 0xAC)
						return DeltaEnum.minus_84_dBm;
					else if (value == 0xAD)
						return DeltaEnum.minus_83_dBm;
					else if (value == 0xAE)
						return DeltaEnum.minus_82_dBm;
					else if (value == 0xAF)
						return DeltaEnum.minus_81_dBm;
					else if (value == 0xB0)
						return DeltaEnum.minus_80_dBm;
					else if (value == 0xB1)
						return DeltaEnum.minus_79_dBm;
					else if (value == 0xB2)
						return DeltaEnum.minus_78_dBm;
					else if (value == 0xB3)
						return DeltaEnum.minus_77_dBm;
					else if (value == 0xB4)
						return DeltaEnum.minus_76_dBm;
					else if (value == 0xB5)
						return DeltaEnum.minus_75_dBm;
					else if (value == 0xB6)
						return DeltaEnum.minus_74_dBm;
					else if (value == 0xB7)
						return DeltaEnum.minus_73_dBm;
					else if (value == 0xB8)
						return DeltaEnum.minus_72_dBm;
					else if (value == 0xB9)
						return DeltaEnum.minus_71_dBm;
					else if (value == 0xBA)
						return DeltaEnum.minus_70_dBm;
					else if (value == 0xBB)
						return DeltaEnum.minus_69_dBm;
					else if (value == 0xBC)
						return DeltaEnum.minus_68_dBm;
					else if (value == 0xBD)
						return DeltaEnum.minus_67_dBm;
					else if (value == 0xBE)
						return DeltaEnum.minus_66_dBm;
					else if (value == 0xBF)
						return DeltaEnum.minus_65_dBm;
					else if (value == 0xC0)
						return DeltaEnum.minus_64_dBm;
					else if (value == 0xC1)
						return DeltaEnum.minus_63_dBm;
					else if (value == 0xC2)
						return DeltaEnum.minus_62_dBm;
					else if (value == 0xC3)
						return DeltaEnum.minus_61_dBm;
					else if (value == 0xC4)
						return DeltaEnum.minus_60_dBm;
					else if (value == 0xC5)
						return DeltaEnum.minus_59_dBm;
					else if (value == 0xC6)
						return DeltaEnum.minus_58_dBm;
					else if (value == 0xC7)
						return DeltaEnum.minus_57_dBm;
					else if (value == 0xC8)
						return DeltaEnum.minus_56_dBm;
					else if (value == 0xC9)
						return DeltaEnum.minus_55_dBm;
					else if (value == 0xCA)
						return DeltaEnum.minus_54_dBm;
					else if (value == 0xCB)
						return DeltaEnum.minus_53_dBm;
					else if (value == 0xCC)
						return DeltaEnum.minus_52_dBm;
					else if (value == 0xCD)
						return DeltaEnum.minus_51_dBm;
					else if (value == 0xCE)
						return DeltaEnum.minus_50_dBm;
					else if (value == 0xCF)
						return DeltaEnum.minus_49_dBm;
					else if (value == 0xD0)
						return DeltaEnum.minus_48_dBm;
					else if (value == 0xD1)
						return DeltaEnum.minus_47_dBm;
					else if (value == 0xD2)
						return DeltaEnum.minus_46_dBm;
					else if (value == 0xD3)
						return DeltaEnum.minus_45_dBm;
					else if (value == 0xD4)
						return DeltaEnum.minus_44_dBm;
					else if (value == 0xD5)
						return DeltaEnum.minus_43_dBm;
					else if (value == 0xD6)
						return DeltaEnum.minus_42_dBm;
					else if (value == 0xD7)
						return DeltaEnum.minus_41_dBm;
					else if (value == 0xD8)
						return DeltaEnum.minus_40_dBm;
					else if (value == 0xD9)
						return DeltaEnum.minus_39_dBm;
					else if (value == 0xDA)
						return DeltaEnum.minus_38_dBm;
					else if (value == 0xDB)
						return DeltaEnum.minus_37_dBm;
					else if (value == 0xDC)
						return DeltaEnum.minus_36_dBm;
					else if (value == 0xDD)
						return DeltaEnum.minus_35_dBm;
					else if (value == 0xDE)
						return DeltaEnum.minus_34_dBm;
					else if (value == 0xDF)
						return DeltaEnum.minus_33_dBm;
					else if (value == 0xE0)
						return DeltaEnum.minus_32_dBm;
					else if (value == 0xE1)
						return DeltaEnum.minus_31_dBm;
					else if (value == 0xE2)
						return DeltaEnum.minus_30_dBm;
					else if (value == 0xE3)
						return DeltaEnum.minus_29_dBm;
					else if (value == 0xE4)
						return DeltaEnum.minus_28_dBm;
					else if (value == 0xE5)
						return DeltaEnum.minus_27_dBm;
					else if (value == 0xE6)
						return DeltaEnum.minus_26_dBm;
					else if (value == 0xE7)
						return DeltaEnum.minus_25_dBm;
					else if (value == 0xE8)
						return DeltaEnum.minus_24_dBm;
					else if (value == 0xE9)
						return DeltaEnum.minus_23_dBm;
					else if (value == 0xEA)
						return DeltaEnum.minus_22_dBm;
					else if (value == 0xEB)
						return DeltaEnum.minus_21_dBm;
					else if (value == 0xEC)
						return DeltaEnum.minus_20_dBm;
					else if (value == 0xED)
						return DeltaEnum.minus_19_dBm;
					else if (value == 0xEE)
						return DeltaEnum.minus_18_dBm;
					else if (value == 0xEF)
						return DeltaEnum.minus_17_dBm;
					else if (value == 0xF0)
						return DeltaEnum.minus_16_dBm;
					else if (value == 0xF1)
						return DeltaEnum.minus_15_dBm;
					else if (value == 0xF2)
						return DeltaEnum.minus_14_dBm;
					else if (value == 0xF3)
						return DeltaEnum.minus_13_dBm;
					else if (value == 0xF4)
						return DeltaEnum.minus_12_dBm;
					else if (value == 0xF5)
						return DeltaEnum.minus_11_dBm;
					else if (value == 0xF6)
						return DeltaEnum.minus_10_dBm;
					else if (value == 0xF7)
						return DeltaEnum.minus_9_dBm;
					else if (value == 0xF8)
						return DeltaEnum.minus_8_dBm;
					else if (value == 0xF9)
						return DeltaEnum.minus_7_dBm;
					else if (value == 0xFA)
						return DeltaEnum.minus_6_dBm;
					else if (value == 0xFB)
						return DeltaEnum.minus_5_dBm;
					else if (value == 0xFC)
						return DeltaEnum.minus_4_dBm;
					else if (value == 0xFD)
						return DeltaEnum.minus_3_dBm;
					else if (value == 0xFE)
						return DeltaEnum.minus_2_dBm;
					else if (value == 0xFF)
						return DeltaEnum.minus_1_dBm;
					else if (value == 0)
						return DeltaEnum.plus_0_dBm;
					else if (value == 1)
						return DeltaEnum.plus_1_dBm;
					else if (value == 2)
						return DeltaEnum.plus_2_dBm;
					else if (value == 3)
						return DeltaEnum.plus_3_dBm;
					else if (value == 4)
						return DeltaEnum.plus_4_dBm;
					else if (value == 5)
						return DeltaEnum.plus_5_dBm;
					else if (value == 6)
						return DeltaEnum.plus_6_dBm;
					else if (value == 7)
						return DeltaEnum.plus_7_dBm;
					else if (value == 8)
						return DeltaEnum.plus_8_dBm;
					else if (value == 9)
						return DeltaEnum.plus_9_dBm;
					else if (value == 10)
						return DeltaEnum.plus_10_dBm;
					else if (value == 11)
						return DeltaEnum.plus_11_dBm;
					else if (value == 12)
						return DeltaEnum.plus_12_dBm;
					else if (value == 13)
						return DeltaEnum.plus_13_dBm;
					else if (value == 14)
						return DeltaEnum.plus_14_dBm;
					else if (value == 15)
						return DeltaEnum.plus_15_dBm;
					else if (value == 16)
						return DeltaEnum.plus_16_dBm;
					else if (value == 17)
						return DeltaEnum.plus_17_dBm;
					else if (value == 18)
						return DeltaEnum.plus_18_dBm;
					else if (value == 19)
						return DeltaEnum.plus_19_dBm;
					else if (value == 20)
						return DeltaEnum.plus_20_dBm;
					else if (value == 21)
						return DeltaEnum.plus_21_dBm;
					else if (value == 22)
						return DeltaEnum.plus_22_dBm;
					else if (value == 23)
						return DeltaEnum.plus_23_dBm;
					else if (value == 24)
						return DeltaEnum.plus_24_dBm;
					else if (value == 25)
						return DeltaEnum.plus_25_dBm;
					else if (value == 26)
						return DeltaEnum.plus_26_dBm;
					else if (value == 27)
						return DeltaEnum.plus_27_dBm;
					else if (value == 28)
						return DeltaEnum.plus_28_dBm;
					else if (value == 29)
						return DeltaEnum.plus_29_dBm;
					else if (value == 30)
						return DeltaEnum.plus_30_dBm;
					else if (value == 31)
						return DeltaEnum.plus_31_dBm;
					else if (value == 32)
						return DeltaEnum.plus_32_dBm;
					else if (value == 33)
						return DeltaEnum.plus_33_dBm;
					else if (value == 34)
						return DeltaEnum.plus_34_dBm;
					else if (value == 35)
						return DeltaEnum.plus_35_dBm;
					else if (value == 0x24)
						return DeltaEnum.plus_36_dBm;
					else if (value == 37)
						return DeltaEnum.plus_37_dBm;
					else if (value == 38)
						return DeltaEnum.plus_38_dBm;
					else if (value == 39)
						return DeltaEnum.plus_39_dBm;
					else if (value == 40)
						return DeltaEnum.plus_40_dBm;
					else if (value == 41)
						return DeltaEnum.plus_41_dBm;
					else if (value == 42)
						return DeltaEnum.plus_42_dBm;
					else if (value == 43)
						return DeltaEnum.plus_43_dBm;
					else if (value == 44)
						return DeltaEnum.plus_44_dBm;
					else if (value == 45)
						return DeltaEnum.plus_45_dBm;
					else if (value == 46)
						return DeltaEnum.plus_46_dBm;
					else if (value == 47)
						return DeltaEnum.plus_47_dBm;
					else if (value == 48)
						return DeltaEnum.plus_48_dBm;
					else if (value == 49)
						return DeltaEnum.plus_49_dBm;
					else if (value == 50)
						return DeltaEnum.plus_50_dBm;
					else if (value == 51)
						return DeltaEnum.plus_51_dBm;
					else if (value == 52)
						return DeltaEnum.plus_52_dBm;
					else if (value == 53)
						return DeltaEnum.plus_53_dBm;
					else if (value == 54)
						return DeltaEnum.plus_54_dBm;
					else if (value == 55)
						return DeltaEnum.plus_55_dBm;
					else if (value == 56)
						return DeltaEnum.plus_56_dBm;
					else if (value == 57)
						return DeltaEnum.plus_57_dBm;
					else if (value == 58)
						return DeltaEnum.plus_58_dBm;
					else if (value == 59)
						return DeltaEnum.plus_59_dBm;
					else if (value == 60)
						return DeltaEnum.plus_60_dBm;
					else if (value == 61)
						return DeltaEnum.plus_61_dBm;
					else if (value == 62)
						return DeltaEnum.plus_62_dBm;
					else if (value == 63)
						return DeltaEnum.plus_63_dBm;
					else if (value == 64)
						return DeltaEnum.plus_64_dBm;
					else if (value == 65)
						return DeltaEnum.plus_65_dBm;
					else if (value == 66)
						return DeltaEnum.plus_66_dBm;
					else if (value == 67)
						return DeltaEnum.plus_67_dBm;
					else if (value == 68)
						return DeltaEnum.plus_68_dBm;
					else if (value == 69)
						return DeltaEnum.plus_69_dBm;
					else if (value == 70)
						return DeltaEnum.plus_70_dBm;
					else if (value == 71)
						return DeltaEnum.plus_71_dBm;
					else if (value == 72)
						return DeltaEnum.plus_72_dBm;
					else if (value == 73)
						return DeltaEnum.plus_73_dBm;
					else if (value == 74)
						return DeltaEnum.plus_74_dBm;
					else if (value == 75)
						return DeltaEnum.plus_75_dBm;
					else if (value == 76)
						return DeltaEnum.plus_76_dBm;
					else if (value == 77)
						return DeltaEnum.plus_77_dBm;
					else if (value == 78)
						return DeltaEnum.plus_78_dBm;
					else if (value == 79)
						return DeltaEnum.plus_79_dBm;
					else if (value == 80)
						return DeltaEnum.plus_80_dBm;
					else if (value == 81)
						return DeltaEnum.plus_81_dBm;
					else if (value == 82)
						return DeltaEnum.plus_82_dBm;
					else if (value == 83)
						return DeltaEnum.plus_83_dBm;
					else if (value == 84)
						return DeltaEnum.plus_84_dBm;
					else if (value == 85)
						return DeltaEnum.plus_85_dBm;
					else if (value == 86)
						return DeltaEnum.plus_86_dBm;
					else if (value == 87)
						return DeltaEnum.plus_87_dBm;
					else if (value == 88)
						return DeltaEnum.plus_88_dBm;
					else if (value == 89)
						return DeltaEnum.plus_89_dBm;
					else if (value == 90)
						return DeltaEnum.plus_90_dBm;
					else if (value == 91)
						return DeltaEnum.plus_91_dBm;
					else if (value == 92)
						return DeltaEnum.plus_92_dBm;
					else if (value == 93)
						return DeltaEnum.plus_93_dBm;
					else if (value == 94)
						return DeltaEnum.plus_94_dBm;
					else if (value == 95)
						return DeltaEnum.plus_95_dBm;
					else if (value == 96)
						return DeltaEnum.plus_96_dBm;
					else if (value == 97)
						return DeltaEnum.plus_97_dBm;
					else if (value == 98)
						return DeltaEnum.plus_98_dBm;
					else if (value == 99)
						return DeltaEnum.plus_99_dBm;
					else if (value == 100)
						return DeltaEnum.plus_100_dBm;
					else if (value == 101)
						return DeltaEnum.plus_101_dBm;
					else if (value == 102)
						return DeltaEnum.plus_102_dBm;
					else if (value == 103)
						return DeltaEnum.plus_103_dBm;
					else if (value == 104)
						return DeltaEnum.plus_104_dBm;
					else if (value == 105)
						return DeltaEnum.plus_105_dBm;
					else if (value == 106)
						return DeltaEnum.plus_106_dBm;
					else if (value == 107)
						return DeltaEnum.plus_107_dBm;
					else if (value == 108)
						return DeltaEnum.plus_108_dBm;
					else if (value == 109)
						return DeltaEnum.plus_109_dBm;
					else if (value == 110)
						return DeltaEnum.plus_110_dBm;
					else if (value == 111)
						return DeltaEnum.plus_111_dBm;
					else if (value == 112)
						return DeltaEnum.plus_112_dBm;
					else if (value == 113)
						return DeltaEnum.plus_113_dBm;
					else if (value == 114)
						return DeltaEnum.plus_114_dBm;
					else if (value == 115)
						return DeltaEnum.plus_115_dBm;
					else if (value == 116)
						return DeltaEnum.plus_116_dBm;
					else if (value == 117)
						return DeltaEnum.plus_117_dBm;
					else if (value == 118)
						return DeltaEnum.plus_118_dBm;
					else if (value == 119)
						return DeltaEnum.plus_119_dBm;
					else if (value == 120)
						return DeltaEnum.plus_120_dBm;
					else if (value == 121)
						return DeltaEnum.plus_121_dBm;
					else if (value == 122)
						return DeltaEnum.plus_122_dBm;
					else if (value == 123)
						return DeltaEnum.plus_123_dBm;
					else if (value == 124)
						return DeltaEnum.plus_124_dBm;
					else if (value == 125)
						return DeltaEnum.plus_125_dBm;
					else if (value == 126)
						return DeltaEnum.plus_126_dBm;
					else
						return DeltaEnum.InvalidDeltaValue;
				}
			}	
			#endregion
		}
	}
}
