/*
 * Decodes a raw one-byte power-level code into the matching enum member, the reverse of
 * ExtendedAdvertisingTxPowerToValue. Codes 0 to 126 give the level with the same dBm figure, and
 * 127 gives the no-preference member. Codes 129 to 255 give negative levels at code minus 256, so
 * 246 gives Tx_PWR_Level_MINUS_10_dBm. The if chain compares the value with each code in ascending
 * order and returns at the first equality. Code 128 and anything above 255 fall through to
 * InvalidExtendedAdvertisingTxPowerValue without throwing. For any code that decodes to a named
 * member, ToValue returns the same code, and ExtendedAdvertisingTxPowerToString gives its display
 * text.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The ExtendedAdvertisingTxPowerInfo class.
    /// </summary>
    public static partial class ExtendedAdvertisingTxPowerInfo
    {
        /// <summary>
        /// ValueToExtendedAdvertisingTxPower
        /// </summary>
        /// <param name="value">
        /// The value you want to convert.
        /// </param>
        public static ExtendedAdvertisingTxPowerEnum ValueToExtendedAdvertisingTxPower(uint value)
        {
            // The argument must be the unsigned byte as received. A signed byte widened through
            // int keeps its sign: (uint)(int)(sbyte)−10 is 4294967286, not 246, and ends at the
            // invalid member. Masking with 0xFF first gives 4294967286 & 0xFF = 246, which decodes
            // to −10 dBm.
            if (value == 0)
            {
                // Zero is a valid code, so a value of 0 decodes to the 0 dBm member, not to the
                // invalid member.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_0_dBm;
            }

            if (value == 1)
            {
                // A value v from 0 to 127 is matched on test v + 1, so 1 is found on the second
                // comparison.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_1_dBm;
            }

            if (value == 2)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_2_dBm;
            }

            if (value == 3)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_3_dBm;
            }

            if (value == 4)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_4_dBm;
            }

            if (value == 5)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_5_dBm;
            }

            if (value == 6)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_6_dBm;
            }

            if (value == 7)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_7_dBm;
            }

            if (value == 8)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_8_dBm;
            }

            if (value == 9)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_9_dBm;
            }

            if (value == 10)
            {
                // Worked example: 10 (0x0A) fails the tests for 0 to 9, matches on test 11 and
                // returns Tx_PWR_Level_10_dBm, which ExtendedAdvertisingTxPowerToString shows as
                // "10dBm".
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_10_dBm;
            }

            if (value == 11)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_11_dBm;
            }

            if (value == 12)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_12_dBm;
            }

            if (value == 13)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_13_dBm;
            }

            if (value == 14)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_14_dBm;
            }

            if (value == 15)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_15_dBm;
            }

            if (value == 16)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_16_dBm;
            }

            if (value == 17)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_17_dBm;
            }

            if (value == 18)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_18_dBm;
            }

            if (value == 19)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_19_dBm;
            }

            if (value == 20)
            {
                // 20 (0x14) returns the 20 dBm member on test 21.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_20_dBm;
            }

            if (value == 21)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_21_dBm;
            }

            if (value == 22)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_22_dBm;
            }

            if (value == 23)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_23_dBm;
            }

            if (value == 24)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_24_dBm;
            }

            if (value == 25)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_25_dBm;
            }

            if (value == 26)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_26_dBm;
            }

            if (value == 27)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_27_dBm;
            }

            if (value == 28)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_28_dBm;
            }

            if (value == 29)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_29_dBm;
            }

            if (value == 30)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_30_dBm;
            }

            if (value == 31)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_31_dBm;
            }

            if (value == 32)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_32_dBm;
            }

            if (value == 33)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_33_dBm;
            }

            if (value == 34)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_34_dBm;
            }

            if (value == 35)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_35_dBm;
            }

            if (value == 36)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_36_dBm;
            }

            if (value == 37)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_37_dBm;
            }

            if (value == 38)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_38_dBm;
            }

            if (value == 39)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_39_dBm;
            }

            if (value == 40)
            {
                // 40 (0x28) returns the 40 dBm member on test 41.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_40_dBm;
            }

            if (value == 41)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_41_dBm;
            }

            if (value == 42)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_42_dBm;
            }

            if (value == 43)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_43_dBm;
            }

            if (value == 44)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_44_dBm;
            }

            if (value == 45)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_45_dBm;
            }

            if (value == 46)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_46_dBm;
            }

            if (value == 47)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_47_dBm;
            }

            if (value == 48)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_48_dBm;
            }

            if (value == 49)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_49_dBm;
            }

            if (value == 50)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_50_dBm;
            }

            if (value == 51)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_51_dBm;
            }

            if (value == 52)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_52_dBm;
            }

            if (value == 53)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_53_dBm;
            }

            if (value == 54)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_54_dBm;
            }

            if (value == 55)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_55_dBm;
            }

            if (value == 56)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_56_dBm;
            }

            if (value == 57)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_57_dBm;
            }

            if (value == 58)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_58_dBm;
            }

            if (value == 59)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_59_dBm;
            }

            if (value == 60)
            {
                // 60 (0x3C) returns the 60 dBm member on test 61.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_60_dBm;
            }

            if (value == 61)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_61_dBm;
            }

            if (value == 62)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_62_dBm;
            }

            if (value == 63)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_63_dBm;
            }

            if (value == 64)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_64_dBm;
            }

            if (value == 65)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_65_dBm;
            }

            if (value == 66)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_66_dBm;
            }

            if (value == 67)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_67_dBm;
            }

            if (value == 68)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_68_dBm;
            }

            if (value == 69)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_69_dBm;
            }

            if (value == 70)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_70_dBm;
            }

            if (value == 71)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_71_dBm;
            }

            if (value == 72)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_72_dBm;
            }

            if (value == 73)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_73_dBm;
            }

            if (value == 74)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_74_dBm;
            }

            if (value == 75)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_75_dBm;
            }

            if (value == 76)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_76_dBm;
            }

            if (value == 77)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_77_dBm;
            }

            if (value == 78)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_78_dBm;
            }

            if (value == 79)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_79_dBm;
            }

            if (value == 80)
            {
                // 80 (0x50) returns the 80 dBm member on test 81.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_80_dBm;
            }

            if (value == 81)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_81_dBm;
            }

            if (value == 82)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_82_dBm;
            }

            if (value == 83)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_83_dBm;
            }

            if (value == 84)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_84_dBm;
            }

            if (value == 85)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_85_dBm;
            }

            if (value == 86)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_86_dBm;
            }

            if (value == 87)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_87_dBm;
            }

            if (value == 88)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_88_dBm;
            }

            if (value == 89)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_89_dBm;
            }

            if (value == 90)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_90_dBm;
            }

            if (value == 91)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_91_dBm;
            }

            if (value == 92)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_92_dBm;
            }

            if (value == 93)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_93_dBm;
            }

            if (value == 94)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_94_dBm;
            }

            if (value == 95)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_95_dBm;
            }

            if (value == 96)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_96_dBm;
            }

            if (value == 97)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_97_dBm;
            }

            if (value == 98)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_98_dBm;
            }

            if (value == 99)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_99_dBm;
            }

            if (value == 100)
            {
                // 100 (0x64) returns the 100 dBm member on test 101.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_100_dBm;
            }

            if (value == 101)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_101_dBm;
            }

            if (value == 102)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_102_dBm;
            }

            if (value == 103)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_103_dBm;
            }

            if (value == 104)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_104_dBm;
            }

            if (value == 105)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_105_dBm;
            }

            if (value == 106)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_106_dBm;
            }

            if (value == 107)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_107_dBm;
            }

            if (value == 108)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_108_dBm;
            }

            if (value == 109)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_109_dBm;
            }

            if (value == 110)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_110_dBm;
            }

            if (value == 111)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_111_dBm;
            }

            if (value == 112)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_112_dBm;
            }

            if (value == 113)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_113_dBm;
            }

            if (value == 114)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_114_dBm;
            }

            if (value == 115)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_115_dBm;
            }

            if (value == 116)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_116_dBm;
            }

            if (value == 117)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_117_dBm;
            }

            if (value == 118)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_118_dBm;
            }

            if (value == 119)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_119_dBm;
            }

            if (value == 120)
            {
                // 120 (0x78) returns the 120 dBm member on test 121.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_120_dBm;
            }

            if (value == 121)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_121_dBm;
            }

            if (value == 122)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_122_dBm;
            }

            if (value == 123)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_123_dBm;
            }

            if (value == 124)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_124_dBm;
            }

            if (value == 125)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_125_dBm;
            }

            if (value == 126)
            {
                // 126 (0x7E) is the highest code that decodes to a positive level.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_126_dBm;
            }

            // 127 (0x7F) decodes to the no-preference member, not to a 127 dBm level. No member
            // for 127 dBm exists, so this mapping cannot be reached by arithmetic on the code.
            if (value == 127)
            {
                return ExtendedAdvertisingTxPowerEnum.Host_has_no_preference;
            }

            // No branch tests 128 (0x80), so 128 fails every comparison and reaches the invalid
            // result at the end. From 129 on, a value v is matched on test v, one earlier than v +
            // 1 because 128 is absent. The member is the level at v − 256 dBm, so 129 gives −127.
            if (value == 129)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm;
            }

            if (value == 130)
            {
                // 130 (0x82) gives 130 − 256 = −126 dBm.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm;
            }

            if (value == 131)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm;
            }

            if (value == 132)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm;
            }

            if (value == 133)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm;
            }

            if (value == 134)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm;
            }

            if (value == 135)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm;
            }

            if (value == 136)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm;
            }

            if (value == 137)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm;
            }

            if (value == 138)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm;
            }

            if (value == 139)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm;
            }

            if (value == 140)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm;
            }

            if (value == 141)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm;
            }

            if (value == 142)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm;
            }

            if (value == 143)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm;
            }

            if (value == 144)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm;
            }

            if (value == 145)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm;
            }

            if (value == 146)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm;
            }

            if (value == 147)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm;
            }

            if (value == 148)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm;
            }

            if (value == 149)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm;
            }

            if (value == 150)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm;
            }

            if (value == 151)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm;
            }

            if (value == 152)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm;
            }

            if (value == 153)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm;
            }

            if (value == 154)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm;
            }

            if (value == 155)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm;
            }

            if (value == 156)
            {
                // 156 (0x9C) gives 156 − 256 = −100 dBm, the last three-digit negative level.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm;
            }

            if (value == 157)
            {
                // 157 (0x9D) gives −99 dBm, whose text is one character shorter.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm;
            }

            if (value == 158)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm;
            }

            if (value == 159)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm;
            }

            if (value == 160)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm;
            }

            if (value == 161)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm;
            }

            if (value == 162)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm;
            }

            if (value == 163)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm;
            }

            if (value == 164)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm;
            }

            if (value == 165)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm;
            }

            if (value == 166)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm;
            }

            if (value == 167)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm;
            }

            if (value == 168)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm;
            }

            if (value == 169)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm;
            }

            if (value == 170)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm;
            }

            if (value == 171)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm;
            }

            if (value == 172)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm;
            }

            if (value == 173)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm;
            }

            if (value == 174)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm;
            }

            if (value == 175)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm;
            }

            if (value == 176)
            {
                // 176 (0xB0) gives 176 − 256 = −80 dBm.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm;
            }

            if (value == 177)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm;
            }

            if (value == 178)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm;
            }

            if (value == 179)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm;
            }

            if (value == 180)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm;
            }

            if (value == 181)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm;
            }

            if (value == 182)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm;
            }

            if (value == 183)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm;
            }

            if (value == 184)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm;
            }

            if (value == 185)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm;
            }

            if (value == 186)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm;
            }

            if (value == 187)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm;
            }

            if (value == 188)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm;
            }

            if (value == 189)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm;
            }

            if (value == 190)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm;
            }

            if (value == 191)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm;
            }

            if (value == 192)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm;
            }

            if (value == 193)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm;
            }

            if (value == 194)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm;
            }

            if (value == 195)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm;
            }

            if (value == 196)
            {
                // 196 (0xC4) gives 196 − 256 = −60 dBm.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm;
            }

            if (value == 197)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm;
            }

            if (value == 198)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm;
            }

            if (value == 199)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm;
            }

            if (value == 200)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm;
            }

            if (value == 201)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm;
            }

            if (value == 202)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm;
            }

            if (value == 203)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm;
            }

            if (value == 204)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm;
            }

            if (value == 205)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm;
            }

            if (value == 206)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm;
            }

            if (value == 207)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm;
            }

            if (value == 208)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm;
            }

            if (value == 209)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm;
            }

            if (value == 210)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm;
            }

            if (value == 211)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm;
            }

            if (value == 212)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm;
            }

            if (value == 213)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm;
            }

            if (value == 214)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm;
            }

            if (value == 215)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm;
            }

            if (value == 216)
            {
                // 216 (0xD8) gives 216 − 256 = −40 dBm.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm;
            }

            if (value == 217)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm;
            }

            if (value == 218)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm;
            }

            if (value == 219)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm;
            }

            if (value == 220)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm;
            }

            if (value == 221)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm;
            }

            if (value == 222)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm;
            }

            if (value == 223)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm;
            }

            if (value == 224)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm;
            }

            if (value == 225)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm;
            }

            if (value == 226)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm;
            }

            if (value == 227)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm;
            }

            if (value == 228)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm;
            }

            if (value == 229)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm;
            }

            if (value == 230)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm;
            }

            if (value == 231)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm;
            }

            if (value == 232)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm;
            }

            if (value == 233)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm;
            }

            if (value == 234)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm;
            }

            if (value == 235)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm;
            }

            if (value == 236)
            {
                // 236 (0xEC) gives 236 − 256 = −20 dBm.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm;
            }

            if (value == 237)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm;
            }

            if (value == 238)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm;
            }

            if (value == 239)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm;
            }

            if (value == 240)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm;
            }

            if (value == 241)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm;
            }

            if (value == 242)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm;
            }

            if (value == 243)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm;
            }

            if (value == 244)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm;
            }

            if (value == 245)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm;
            }

            if (value == 246)
            {
                // Worked example: 246 (0xF6) fails 245 earlier tests, matches on test 246 and
                // gives 246 − 256 = −10 dBm. ToValue on the result returns 246 again.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm;
            }

            if (value == 247)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm;
            }

            if (value == 248)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm;
            }

            if (value == 249)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm;
            }

            if (value == 250)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm;
            }

            if (value == 251)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm;
            }

            if (value == 252)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm;
            }

            if (value == 253)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm;
            }

            if (value == 254)
            {
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm;
            }

            if (value == 255)
            {
                // 255 (0xFF) gives −1 dBm and is the last code tested. Values above 255 are not
                // reduced modulo 256, so 256 does not wrap to 0 dBm and 511 does not wrap to −1
                // dBm; both reach the invalid result.
                return ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm;
            }

            // This line is reached for 128 and for every value from 256 up to uint.MaxValue, after
            // all 255 comparisons fail. It includes the uint.MaxValue that ToValue returns for an
            // unmatched member, so that marker decodes back to the invalid member. No exception is
            // thrown, and ExtendedAdvertisingTxPowerToString shows this member with its "Invalid"
            // fallback text.
            return ExtendedAdvertisingTxPowerEnum.InvalidExtendedAdvertisingTxPowerValue;
        }
    }
}
