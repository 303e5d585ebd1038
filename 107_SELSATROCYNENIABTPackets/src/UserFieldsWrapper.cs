/*
 * Converts a raw transmit-power number into a TxpowerEnum member by reading its low byte as a
 * signed 8-bit two's complement value in dBm. TxpowerInfo is a static partial helper nested in
 * UserFieldsWrapper inside the LlPowerChangeInd packet class, so callers reach it through that
 * nesting. Its single method, ValueToTxpower, holds no state and has no side effects, so it can be
 * called in any order and from any thread. It tests the input against one literal per branch and
 * returns on the first match. When no branch matches, it returns the
 * TxpowerEnum.InvalidTxpowerValue member instead of throwing.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerChangeInd : SELSATRO.Framework.PacketBase
    {
        public partial class UserFieldsWrapper
        {
            #region TXPOWER INFO

            /// <summary>
            /// Helper class to convert TXPOWER values
            /// </summary>
            public static partial class TxpowerInfo
            {
                /// <summary>
                /// Converts a 'Uint32' parameter value to the supported enum value of this enum
                /// </summary>
                /// <param name="value">Parameter value of type Uint32.</param>
                /// <returns>
                /// Input number converted to Txpower enumerator if input value is
                /// within valid range, otherwise return Txpower.InvalidTxpowerValue.
                /// </returns>
                public static TxpowerEnum ValueToTxpower(uint value)
                {
                    // The branches from here through 0xff cover the negative half of the signed
                    // byte. The dBm value is the input minus 256, so 0x80 (128) gives 128 − 256 =
                    // −128, the lowest power the enum represents. Each branch returns at once, and
                    // no two branches test the same literal, so at most one can match. Reordering
                    // the branches would not change any result, but a duplicated literal would
                    // make the later branch unreachable.
                    if (value == 0x80)
                    {
                        return TxpowerEnum.minus_128_dBm;
                    }
                    // Adjacent codes step by exactly 1 dB. 0x81 is 129, and 129 − 256 = −127, one
                    // dB above the 0x80 case. Every following branch in the negative run keeps
                    // this pattern, so the member for any code c in 0x80..0xff is minus_(256 −
                    // c)_dBm.
                    if (value == 0x81)
                    {
                        return TxpowerEnum.minus_127_dBm;
                    }
                    if (value == 0x82)
                    {
                        return TxpowerEnum.minus_126_dBm;
                    }
                    if (value == 0x83)
                    {
                        return TxpowerEnum.minus_125_dBm;
                    }
                    if (value == 0x84)
                    {
                        return TxpowerEnum.minus_124_dBm;
                    }
                    if (value == 0x85)
                    {
                        return TxpowerEnum.minus_123_dBm;
                    }
                    if (value == 0x86)
                    {
                        return TxpowerEnum.minus_122_dBm;
                    }
                    if (value == 0x87)
                    {
                        return TxpowerEnum.minus_121_dBm;
                    }
                    // Worked check of the pattern: 0x88 is 136, and 136 − 256 = −120. That matches
                    // the minus_120_dBm member returned below. Use this arithmetic to confirm any
                    // entry before editing it.
                    if (value == 0x88)
                    {
                        return TxpowerEnum.minus_120_dBm;
                    }
                    if (value == 0x89)
                    {
                        return TxpowerEnum.minus_119_dBm;
                    }
                    if (value == 0x8a)
                    {
                        return TxpowerEnum.minus_118_dBm;
                    }
                    if (value == 0x8b)
                    {
                        return TxpowerEnum.minus_117_dBm;
                    }
                    if (value == 0x8c)
                    {
                        return TxpowerEnum.minus_116_dBm;
                    }
                    if (value == 0x8d)
                    {
                        return TxpowerEnum.minus_115_dBm;
                    }
                    if (value == 0x8e)
                    {
                        return TxpowerEnum.minus_114_dBm;
                    }
                    if (value == 0x8f)
                    {
                        return TxpowerEnum.minus_113_dBm;
                    }
                    // 0x90 is 144, and 144 − 256 = −112. The hexadecimal codes climb while the dBm
                    // magnitude shrinks, because moving up through the negative half of a two's
                    // complement byte moves toward zero.
                    if (value == 0x90)
                    {
                        return TxpowerEnum.minus_112_dBm;
                    }
                    if (value == 0x91)
                    {
                        return TxpowerEnum.minus_111_dBm;
                    }
                    if (value == 0x92)
                    {
                        return TxpowerEnum.minus_110_dBm;
                    }
                    if (value == 0x93)
                    {
                        return TxpowerEnum.minus_109_dBm;
                    }
                    if (value == 0x94)
                    {
                        return TxpowerEnum.minus_108_dBm;
                    }
                    if (value == 0x95)
                    {
                        return TxpowerEnum.minus_107_dBm;
                    }
                    if (value == 0x96)
                    {
                        return TxpowerEnum.minus_106_dBm;
                    }
                    if (value == 0x97)
                    {
                        return TxpowerEnum.minus_105_dBm;
                    }
                    if (value == 0x98)
                    {
                        return TxpowerEnum.minus_104_dBm;
                    }
                    if (value == 0x99)
                    {
                        return TxpowerEnum.minus_103_dBm;
                    }
                    if (value == 0x9a)
                    {
                        return TxpowerEnum.minus_102_dBm;
                    }
                    if (value == 0x9b)
                    {
                        return TxpowerEnum.minus_101_dBm;
                    }
                    if (value == 0x9c)
                    {
                        // 0x9c is 156, and 156 − 256 = −100. This is the first entry in the run
                        // whose dBm magnitude drops below three digits after this branch, which is
                        // handy when scanning the table for a particular level.
                        return TxpowerEnum.minus_100_dBm;
                    }
                    if (value == 0x9d)
                    {
                        return TxpowerEnum.minus_99_dBm;
                    }
                    if (value == 0x9e)
                    {
                        return TxpowerEnum.minus_98_dBm;
                    }
                    if (value == 0x9f)
                    {
                        return TxpowerEnum.minus_97_dBm;
                    }
                    // 0xa0 is 160, and 160 − 256 = −96. Like every branch here, the comparison is
                    // against the whole uint with no masking. So 0x1a0, which shares the same low
                    // byte, does not land here and instead reaches the invalid fallback at the
                    // end.
                    if (value == 0xa0)
                    {
                        return TxpowerEnum.minus_96_dBm;
                    }
                    if (value == 0xa1)
                    {
                        return TxpowerEnum.minus_95_dBm;
                    }
                    if (value == 0xa2)
                    {
                        return TxpowerEnum.minus_94_dBm;
                    }
                    if (value == 0xa3)
                    {
                        return TxpowerEnum.minus_93_dBm;
                    }
                    if (value == 0xa4)
                    {
                        return TxpowerEnum.minus_92_dBm;
                    }
                    if (value == 0xa5)
                    {
                        return TxpowerEnum.minus_91_dBm;
                    }
                    if (value == 0xa6)
                    {
                        return TxpowerEnum.minus_90_dBm;
                    }
                    if (value == 0xa7)
                    {
                        return TxpowerEnum.minus_89_dBm;
                    }
                    if (value == 0xa8)
                    {
                        return TxpowerEnum.minus_88_dBm;
                    }
                    if (value == 0xa9)
                    {
                        return TxpowerEnum.minus_87_dBm;
                    }
                    if (value == 0xaa)
                    {
                        return TxpowerEnum.minus_86_dBm;
                    }
                    if (value == 0xab)
                    {
                        return TxpowerEnum.minus_85_dBm;
                    }
                    if (value == 0xac)
                    {
                        return TxpowerEnum.minus_84_dBm;
                    }
                    if (value == 0xad)
                    {
                        return TxpowerEnum.minus_83_dBm;
                    }
                    if (value == 0xae)
                    {
                        return TxpowerEnum.minus_82_dBm;
                    }
                    if (value == 0xaf)
                    {
                        return TxpowerEnum.minus_81_dBm;
                    }
                    // 0xb0 is 176, and 176 − 256 = −80. The run from 0x80 to 0xff contains 128
                    // branches, one for each code in that range, giving every negative level from
                    // −128 dBm to −1 dBm its own enum member.
                    if (value == 0xb0)
                    {
                        return TxpowerEnum.minus_80_dBm;
                    }
                    if (value == 0xb1)
                    {
                        return TxpowerEnum.minus_79_dBm;
                    }
                    if (value == 0xb2)
                    {
                        return TxpowerEnum.minus_78_dBm;
                    }
                    if (value == 0xb3)
                    {
                        return TxpowerEnum.minus_77_dBm;
                    }
                    if (value == 0xb4)
                    {
                        return TxpowerEnum.minus_76_dBm;
                    }
                    if (value == 0xb5)
                    {
                        return TxpowerEnum.minus_75_dBm;
                    }
                    if (value == 0xb6)
                    {
                        return TxpowerEnum.minus_74_dBm;
                    }
                    if (value == 0xb7)
                    {
                        return TxpowerEnum.minus_73_dBm;
                    }
                    if (value == 0xb8)
                    {
                        return TxpowerEnum.minus_72_dBm;
                    }
                    if (value == 0xb9)
                    {
                        return TxpowerEnum.minus_71_dBm;
                    }
                    if (value == 0xba)
                    {
                        return TxpowerEnum.minus_70_dBm;
                    }
                    if (value == 0xbb)
                    {
                        return TxpowerEnum.minus_69_dBm;
                    }
                    if (value == 0xbc)
                    {
                        return TxpowerEnum.minus_68_dBm;
                    }
                    if (value == 0xbd)
                    {
                        return TxpowerEnum.minus_67_dBm;
                    }
                    if (value == 0xbe)
                    {
                        return TxpowerEnum.minus_66_dBm;
                    }
                    if (value == 0xbf)
                    {
                        return TxpowerEnum.minus_65_dBm;
                    }
                    // 0xc0 is 192, and 192 − 256 = −64. This is the midpoint of the negative half:
                    // 64 codes lie on each side of it within 0x80..0xff.
                    if (value == 0xc0)
                    {
                        return TxpowerEnum.minus_64_dBm;
                    }
                    if (value == 0xc1)
                    {
                        return TxpowerEnum.minus_63_dBm;
                    }
                    if (value == 0xc2)
                    {
                        return TxpowerEnum.minus_62_dBm;
                    }
                    if (value == 0xc3)
                    {
                        return TxpowerEnum.minus_61_dBm;
                    }
                    if (value == 0xc4)
                    {
                        return TxpowerEnum.minus_60_dBm;
                    }
                    if (value == 0xc5)
                    {
                        return TxpowerEnum.minus_59_dBm;
                    }
                    if (value == 0xc6)
                    {
                        return TxpowerEnum.minus_58_dBm;
                    }
                    if (value == 0xc7)
                    {
                        return TxpowerEnum.minus_57_dBm;
                    }
                    if (value == 0xc8)
                    {
                        return TxpowerEnum.minus_56_dBm;
                    }
                    if (value == 0xc9)
                    {
                        return TxpowerEnum.minus_55_dBm;
                    }
                    if (value == 0xca)
                    {
                        return TxpowerEnum.minus_54_dBm;
                    }
                    if (value == 0xcb)
                    {
                        return TxpowerEnum.minus_53_dBm;
                    }
                    if (value == 0xcc)
                    {
                        return TxpowerEnum.minus_52_dBm;
                    }
                    if (value == 0xcd)
                    {
                        return TxpowerEnum.minus_51_dBm;
                    }
                    if (value == 0xce)
                    {
                        return TxpowerEnum.minus_50_dBm;
                    }
                    if (value == 0xcf)
                    {
                        return TxpowerEnum.minus_49_dBm;
                    }
                    // 0xd0 is 208, and 208 − 256 = −48. Only the value decides the result; no
                    // state outside the method is read.
                    if (value == 0xd0)
                    {
                        return TxpowerEnum.minus_48_dBm;
                    }
                    if (value == 0xd1)
                    {
                        return TxpowerEnum.minus_47_dBm;
                    }
                    if (value == 0xd2)
                    {
                        return TxpowerEnum.minus_46_dBm;
                    }
                    if (value == 0xd3)
                    {
                        return TxpowerEnum.minus_45_dBm;
                    }
                    if (value == 0xd4)
                    {
                        return TxpowerEnum.minus_44_dBm;
                    }
                    if (value == 0xd5)
                    {
                        return TxpowerEnum.minus_43_dBm;
                    }
                    if (value == 0xd6)
                    {
                        return TxpowerEnum.minus_42_dBm;
                    }
                    if (value == 0xd7)
                    {
                        return TxpowerEnum.minus_41_dBm;
                    }
                    // 0xd8 is 216, and 216 − 256 = −40. A reader who prefers decimal can take any
                    // code here, convert it, and subtract 256 to predict the member name.
                    if (value == 0xd8)
                    {
                        return TxpowerEnum.minus_40_dBm;
                    }
                    if (value == 0xd9)
                    {
                        return TxpowerEnum.minus_39_dBm;
                    }
                    if (value == 0xda)
                    {
                        return TxpowerEnum.minus_38_dBm;
                    }
                    if (value == 0xdb)
                    {
                        return TxpowerEnum.minus_37_dBm;
                    }
                    if (value == 0xdc)
                    {
                        return TxpowerEnum.minus_36_dBm;
                    }
                    if (value == 0xdd)
                    {
                        return TxpowerEnum.minus_35_dBm;
                    }
                    if (value == 0xde)
                    {
                        return TxpowerEnum.minus_34_dBm;
                    }
                    if (value == 0xdf)
                    {
                        return TxpowerEnum.minus_33_dBm;
                    }
                    // 0xe0 is 224, and 224 − 256 = −32. From here to 0xff the levels run −32
                    // through −1 dBm, one per code.
                    if (value == 0xe0)
                    {
                        return TxpowerEnum.minus_32_dBm;
                    }
                    if (value == 0xe1)
                    {
                        return TxpowerEnum.minus_31_dBm;
                    }
                    if (value == 0xe2)
                    {
                        return TxpowerEnum.minus_30_dBm;
                    }
                    if (value == 0xe3)
                    {
                        return TxpowerEnum.minus_29_dBm;
                    }
                    if (value == 0xe4)
                    {
                        return TxpowerEnum.minus_28_dBm;
                    }
                    if (value == 0xe5)
                    {
                        return TxpowerEnum.minus_27_dBm;
                    }
                    if (value == 0xe6)
                    {
                        return TxpowerEnum.minus_26_dBm;
                    }
                    if (value == 0xe7)
                    {
                        return TxpowerEnum.minus_25_dBm;
                    }
                    if (value == 0xe8)
                    {
                        return TxpowerEnum.minus_24_dBm;
                    }
                    if (value == 0xe9)
                    {
                        return TxpowerEnum.minus_23_dBm;
                    }
                    if (value == 0xea)
                    {
                        return TxpowerEnum.minus_22_dBm;
                    }
                    if (value == 0xeb)
                    {
                        return TxpowerEnum.minus_21_dBm;
                    }
                    if (value == 0xec)
                    {
                        return TxpowerEnum.minus_20_dBm;
                    }
                    if (value == 0xed)
                    {
                        return TxpowerEnum.minus_19_dBm;
                    }
                    if (value == 0xee)
                    {
                        return TxpowerEnum.minus_18_dBm;
                    }
                    if (value == 0xef)
                    {
                        return TxpowerEnum.minus_17_dBm;
                    }
                    // 0xf0 is 240, and 240 − 256 = −16.
                    if (value == 0xf0)
                    {
                        return TxpowerEnum.minus_16_dBm;
                    }
                    if (value == 0xf1)
                    {
                        return TxpowerEnum.minus_15_dBm;
                    }
                    if (value == 0xf2)
                    {
                        return TxpowerEnum.minus_14_dBm;
                    }
                    if (value == 0xf3)
                    {
                        return TxpowerEnum.minus_13_dBm;
                    }
                    if (value == 0xf4)
                    {
                        return TxpowerEnum.minus_12_dBm;
                    }
                    if (value == 0xf5)
                    {
                        return TxpowerEnum.minus_11_dBm;
                    }
                    // 0xf6 is 246, and 246 − 256 = −10.
                    if (value == 0xf6)
                    {
                        return TxpowerEnum.minus_10_dBm;
                    }
                    if (value == 0xf7)
                    {
                        return TxpowerEnum.minus_9_dBm;
                    }
                    if (value == 0xf8)
                    {
                        return TxpowerEnum.minus_8_dBm;
                    }
                    if (value == 0xf9)
                    {
                        return TxpowerEnum.minus_7_dBm;
                    }
                    if (value == 0xfa)
                    {
                        return TxpowerEnum.minus_6_dBm;
                    }
                    if (value == 0xfb)
                    {
                        return TxpowerEnum.minus_5_dBm;
                    }
                    if (value == 0xfc)
                    {
                        return TxpowerEnum.minus_4_dBm;
                    }
                    if (value == 0xfd)
                    {
                        return TxpowerEnum.minus_3_dBm;
                    }
                    if (value == 0xfe)
                    {
                        return TxpowerEnum.minus_2_dBm;
                    }
                    // 0xff is 255, and 255 − 256 = −1, the top of the negative half. This exact
                    // uint value is the only one that yields −1 dBm. A signed byte −1 that was
                    // sign-extended to 32 bits before the cast to uint becomes 0xFFFFFFFF, matches
                    // no branch, and returns the invalid member.
                    if (value == 0xff)
                    {
                        return TxpowerEnum.minus_1_dBm;
                    }
                    // The positive half starts here. Codes 0x00 through 0x7e map directly to their
                    // decimal value in dBm, with no subtraction, because the sign bit of the byte
                    // is clear. So a zero input returns plus_0_dBm, not the invalid marker.
                    if (value == 0x0)
                    {
                        return TxpowerEnum.plus_0_dBm;
                    }
                    if (value == 0x1)
                    {
                        return TxpowerEnum.plus_1_dBm;
                    }
                    if (value == 0x2)
                    {
                        return TxpowerEnum.plus_2_dBm;
                    }
                    if (value == 0x3)
                    {
                        return TxpowerEnum.plus_3_dBm;
                    }
                    if (value == 0x4)
                    {
                        return TxpowerEnum.plus_4_dBm;
                    }
                    if (value == 0x5)
                    {
                        return TxpowerEnum.plus_5_dBm;
                    }
                    if (value == 0x6)
                    {
                        return TxpowerEnum.plus_6_dBm;
                    }
                    if (value == 0x7)
                    {
                        return TxpowerEnum.plus_7_dBm;
                    }
                    if (value == 0x8)
                    {
                        return TxpowerEnum.plus_8_dBm;
                    }
                    if (value == 0x9)
                    {
                        return TxpowerEnum.plus_9_dBm;
                    }
                    // 0xa is 10, so it maps to +10 dBm. Note that the same two hex digits with the
                    // sign bit set, 0xfa earlier, mean −6 dBm. The high bit, not the low digits,
                    // decides the sign.
                    if (value == 0xa)
                    {
                        return TxpowerEnum.plus_10_dBm;
                    }
                    if (value == 0xb)
                    {
                        return TxpowerEnum.plus_11_dBm;
                    }
                    if (value == 0xc)
                    {
                        return TxpowerEnum.plus_12_dBm;
                    }
                    if (value == 0xd)
                    {
                        return TxpowerEnum.plus_13_dBm;
                    }
                    if (value == 0xe)
                    {
                        return TxpowerEnum.plus_14_dBm;
                    }
                    if (value == 0xf)
                    {
                        return TxpowerEnum.plus_15_dBm;
                    }
                    if (value == 0x10)
                    {
                        return TxpowerEnum.plus_16_dBm;
                    }
                    if (value == 0x11)
                    {
                        return TxpowerEnum.plus_17_dBm;
                    }
                    if (value == 0x12)
                    {
                        return TxpowerEnum.plus_18_dBm;
                    }
                    if (value == 0x13)
                    {
                        return TxpowerEnum.plus_19_dBm;
                    }
                    // 0x14 is 20, so it maps to +20 dBm. In this half the code and the dBm value
                    // are numerically equal, so the member for code c is plus_c_dBm.
                    if (value == 0x14)
                    {
                        return TxpowerEnum.plus_20_dBm;
                    }
                    if (value == 0x15)
                    {
                        return TxpowerEnum.plus_21_dBm;
                    }
                    if (value == 0x16)
                    {
                        return TxpowerEnum.plus_22_dBm;
                    }
                    if (value == 0x17)
                    {
                        return TxpowerEnum.plus_23_dBm;
                    }
                    if (value == 0x18)
                    {
                        return TxpowerEnum.plus_24_dBm;
                    }
                    if (value == 0x19)
                    {
                        return TxpowerEnum.plus_25_dBm;
                    }
                    if (value == 0x1a)
                    {
                        return TxpowerEnum.plus_26_dBm;
                    }
                    if (value == 0x1b)
                    {
                        return TxpowerEnum.plus_27_dBm;
                    }
                    if (value == 0x1c)
                    {
                        return TxpowerEnum.plus_28_dBm;
                    }
                    if (value == 0x1d)
                    {
                        return TxpowerEnum.plus_29_dBm;
                    }
                    if (value == 0x1e)
                    {
                        return TxpowerEnum.plus_30_dBm;
                    }
                    if (value == 0x1f)
                    {
                        return TxpowerEnum.plus_31_dBm;
                    }
                    // 0x20 is 32, so it maps to +32 dBm, mirroring 0xe0, which mapped to −32 dBm
                    // in the negative half.
                    if (value == 0x20)
                    {
                        return TxpowerEnum.plus_32_dBm;
                    }
                    if (value == 0x21)
                    {
                        return TxpowerEnum.plus_33_dBm;
                    }
                    if (value == 0x22)
                    {
                        return TxpowerEnum.plus_34_dBm;
                    }
                    if (value == 0x23)
                    {
                        return TxpowerEnum.plus_35_dBm;
                    }
                    if (value == 0x24)
                    {
                        return TxpowerEnum.plus_36_dBm;
                    }
                    if (value == 0x25)
                    {
                        return TxpowerEnum.plus_37_dBm;
                    }
                    if (value == 0x26)
                    {
                        return TxpowerEnum.plus_38_dBm;
                    }
                    if (value == 0x27)
                    {
                        return TxpowerEnum.plus_39_dBm;
                    }
                    if (value == 0x28)
                    {
                        return TxpowerEnum.plus_40_dBm;
                    }
                    if (value == 0x29)
                    {
                        return TxpowerEnum.plus_41_dBm;
                    }
                    if (value == 0x2a)
                    {
                        return TxpowerEnum.plus_42_dBm;
                    }
                    if (value == 0x2b)
                    {
                        return TxpowerEnum.plus_43_dBm;
                    }
                    if (value == 0x2c)
                    {
                        return TxpowerEnum.plus_44_dBm;
                    }
                    if (value == 0x2d)
                    {
                        return TxpowerEnum.plus_45_dBm;
                    }
                    if (value == 0x2e)
                    {
                        return TxpowerEnum.plus_46_dBm;
                    }
                    if (value == 0x2f)
                    {
                        return TxpowerEnum.plus_47_dBm;
                    }
                    // 0x30 is 48, so it maps to +48 dBm.
                    if (value == 0x30)
                    {
                        return TxpowerEnum.plus_48_dBm;
                    }
                    if (value == 0x31)
                    {
                        return TxpowerEnum.plus_49_dBm;
                    }
                    if (value == 0x32)
                    {
                        return TxpowerEnum.plus_50_dBm;
                    }
                    if (value == 0x33)
                    {
                        return TxpowerEnum.plus_51_dBm;
                    }
                    if (value == 0x34)
                    {
                        return TxpowerEnum.plus_52_dBm;
                    }
                    if (value == 0x35)
                    {
                        return TxpowerEnum.plus_53_dBm;
                    }
                    if (value == 0x36)
                    {
                        return TxpowerEnum.plus_54_dBm;
                    }
                    if (value == 0x37)
                    {
                        return TxpowerEnum.plus_55_dBm;
                    }
                    if (value == 0x38)
                    {
                        return TxpowerEnum.plus_56_dBm;
                    }
                    if (value == 0x39)
                    {
                        return TxpowerEnum.plus_57_dBm;
                    }
                    if (value == 0x3a)
                    {
                        return TxpowerEnum.plus_58_dBm;
                    }
                    if (value == 0x3b)
                    {
                        return TxpowerEnum.plus_59_dBm;
                    }
                    if (value == 0x3c)
                    {
                        return TxpowerEnum.plus_60_dBm;
                    }
                    if (value == 0x3d)
                    {
                        return TxpowerEnum.plus_61_dBm;
                    }
                    if (value == 0x3e)
                    {
                        return TxpowerEnum.plus_62_dBm;
                    }
                    if (value == 0x3f)
                    {
                        return TxpowerEnum.plus_63_dBm;
                    }
                    // 0x40 is 64, so it maps to +64 dBm. It pairs with 0xc0 at −64 dBm, because
                    // the two codes differ only in the sign bit and 256 − 192 = 64.
                    if (value == 0x40)
                    {
                        return TxpowerEnum.plus_64_dBm;
                    }
                    if (value == 0x41)
                    {
                        return TxpowerEnum.plus_65_dBm;
                    }
                    if (value == 0x42)
                    {
                        return TxpowerEnum.plus_66_dBm;
                    }
                    if (value == 0x43)
                    {
                        return TxpowerEnum.plus_67_dBm;
                    }
                    if (value == 0x44)
                    {
                        return TxpowerEnum.plus_68_dBm;
                    }
                    if (value == 0x45)
                    {
                        return TxpowerEnum.plus_69_dBm;
                    }
                    if (value == 0x46)
                    {
                        return TxpowerEnum.plus_70_dBm;
                    }
                    if (value == 0x47)
                    {
                        return TxpowerEnum.plus_71_dBm;
                    }
                    if (value == 0x48)
                    {
                        return TxpowerEnum.plus_72_dBm;
                    }
                    if (value == 0x49)
                    {
                        return TxpowerEnum.plus_73_dBm;
                    }
                    if (value == 0x4a)
                    {
                        return TxpowerEnum.plus_74_dBm;
                    }
                    if (value == 0x4b)
                    {
                        return TxpowerEnum.plus_75_dBm;
                    }
                    if (value == 0x4c)
                    {
                        return TxpowerEnum.plus_76_dBm;
                    }
                    if (value == 0x4d)
                    {
                        return TxpowerEnum.plus_77_dBm;
                    }
                    if (value == 0x4e)
                    {
                        return TxpowerEnum.plus_78_dBm;
                    }
                    if (value == 0x4f)
                    {
                        return TxpowerEnum.plus_79_dBm;
                    }
                    // 0x50 is 80, so it maps to +80 dBm.
                    if (value == 0x50)
                    {
                        return TxpowerEnum.plus_80_dBm;
                    }
                    if (value == 0x51)
                    {
                        return TxpowerEnum.plus_81_dBm;
                    }
                    if (value == 0x52)
                    {
                        return TxpowerEnum.plus_82_dBm;
                    }
                    if (value == 0x53)
                    {
                        return TxpowerEnum.plus_83_dBm;
                    }
                    if (value == 0x54)
                    {
                        return TxpowerEnum.plus_84_dBm;
                    }
                    if (value == 0x55)
                    {
                        return TxpowerEnum.plus_85_dBm;
                    }
                    if (value == 0x56)
                    {
                        return TxpowerEnum.plus_86_dBm;
                    }
                    if (value == 0x57)
                    {
                        return TxpowerEnum.plus_87_dBm;
                    }
                    if (value == 0x58)
                    {
                        return TxpowerEnum.plus_88_dBm;
                    }
                    if (value == 0x59)
                    {
                        return TxpowerEnum.plus_89_dBm;
                    }
                    if (value == 0x5a)
                    {
                        return TxpowerEnum.plus_90_dBm;
                    }
                    if (value == 0x5b)
                    {
                        return TxpowerEnum.plus_91_dBm;
                    }
                    if (value == 0x5c)
                    {
                        return TxpowerEnum.plus_92_dBm;
                    }
                    if (value == 0x5d)
                    {
                        return TxpowerEnum.plus_93_dBm;
                    }
                    if (value == 0x5e)
                    {
                        return TxpowerEnum.plus_94_dBm;
                    }
                    if (value == 0x5f)
                    {
                        return TxpowerEnum.plus_95_dBm;
                    }
                    if (value == 0x60)
                    {
                        return TxpowerEnum.plus_96_dBm;
                    }
                    if (value == 0x61)
                    {
                        return TxpowerEnum.plus_97_dBm;
                    }
                    if (value == 0x62)
                    {
                        return TxpowerEnum.plus_98_dBm;
                    }
                    if (value == 0x63)
                    {
                        return TxpowerEnum.plus_99_dBm;
                    }
                    // 0x64 is 100, so it maps to +100 dBm. This is the first three-digit positive
                    // level.
                    if (value == 0x64)
                    {
                        return TxpowerEnum.plus_100_dBm;
                    }
                    if (value == 0x65)
                    {
                        return TxpowerEnum.plus_101_dBm;
                    }
                    if (value == 0x66)
                    {
                        return TxpowerEnum.plus_102_dBm;
                    }
                    if (value == 0x67)
                    {
                        return TxpowerEnum.plus_103_dBm;
                    }
                    if (value == 0x68)
                    {
                        return TxpowerEnum.plus_104_dBm;
                    }
                    if (value == 0x69)
                    {
                        return TxpowerEnum.plus_105_dBm;
                    }
                    if (value == 0x6a)
                    {
                        return TxpowerEnum.plus_106_dBm;
                    }
                    if (value == 0x6b)
                    {
                        return TxpowerEnum.plus_107_dBm;
                    }
                    if (value == 0x6c)
                    {
                        return TxpowerEnum.plus_108_dBm;
                    }
                    if (value == 0x6d)
                    {
                        return TxpowerEnum.plus_109_dBm;
                    }
                    if (value == 0x6e)
                    {
                        return TxpowerEnum.plus_110_dBm;
                    }
                    if (value == 0x6f)
                    {
                        return TxpowerEnum.plus_111_dBm;
                    }
                    if (value == 0x70)
                    {
                        return TxpowerEnum.plus_112_dBm;
                    }
                    if (value == 0x71)
                    {
                        return TxpowerEnum.plus_113_dBm;
                    }
                    if (value == 0x72)
                    {
                        return TxpowerEnum.plus_114_dBm;
                    }
                    if (value == 0x73)
                    {
                        return TxpowerEnum.plus_115_dBm;
                    }
                    // 0x74 is 116, so it maps to +116 dBm. Only a handful of positive branches
                    // remain after this one.
                    if (value == 0x74)
                    {
                        return TxpowerEnum.plus_116_dBm;
                    }
                    if (value == 0x75)
                    {
                        return TxpowerEnum.plus_117_dBm;
                    }
                    if (value == 0x76)
                    {
                        return TxpowerEnum.plus_118_dBm;
                    }
                    if (value == 0x77)
                    {
                        return TxpowerEnum.plus_119_dBm;
                    }
                    if (value == 0x78)
                    {
                        return TxpowerEnum.plus_120_dBm;
                    }
                    if (value == 0x79)
                    {
                        return TxpowerEnum.plus_121_dBm;
                    }
                    if (value == 0x7a)
                    {
                        return TxpowerEnum.plus_122_dBm;
                    }
                    if (value == 0x7b)
                    {
                        return TxpowerEnum.plus_123_dBm;
                    }
                    if (value == 0x7c)
                    {
                        return TxpowerEnum.plus_124_dBm;
                    }
                    if (value == 0x7d)
                    {
                        return TxpowerEnum.plus_125_dBm;
                    }
                    // 0x7e is 126, so it maps to +126 dBm, the highest level this method returns.
                    // The positive run therefore has 127 branches (0x00..0x7e). Together with the
                    // 128 negative ones, exactly 255 distinct inputs produce a real power level.
                    if (value == 0x7e)
                    {
                        return TxpowerEnum.plus_126_dBm;
                    }

                    // Any input that matched no branch ends here. That includes 0x7f, which has no
                    // branch above, and every value greater than 0xff, such as 0x100 or 0x180,
                    // because the uint is never reduced to its low byte. Callers must check for
                    // InvalidTxpowerValue rather than assume every input yields a power level.
                    return TxpowerEnum.InvalidTxpowerValue;
                }
            }

            #endregion
        }

    }
}
