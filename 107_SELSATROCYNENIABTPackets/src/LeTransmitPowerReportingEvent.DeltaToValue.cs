/*
 * Converts a DeltaEnum member into an unsigned number through a chain of equality tests that
 * returns on the first match. Each minus_N member gives 256 − N, the low byte of −N in two's
 * complement, so minus_1 gives 255 and minus_128 gives 128. The plus_N branches that return a
 * literal give N itself. __Unknown gives 127, which no other literal in 0 to 255 uses, and a value
 * matching no tested member falls through to uint.MaxValue.
 */
using System.Windows.Forms;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LeTransmitPowerReportingEvent : SELSATRO.Framework.PacketBase
    {
        public partial class UserFieldsWrapper
        {
            public static partial class DeltaInfo
            {
                /// <summary>
                /// Takes the member and returns its encoded number as a uint, though every literal
                /// returned here lies in 0 to 255. The tests run top to bottom, so the cost grows
                /// with position. __Unknown is found on the first comparison, minus_N on comparison
                /// 130 − N, plus_N on comparison 130 + N, and plus_126 only on the 256th. If two
                /// members shared one underlying value, the earlier test would win and the later
                /// branch could never be reached.
                /// </summary>
                public static uint DeltaToValue(DeltaEnum enumItem)
                {
                    // __Unknown is tested first and maps to 127. That value sits exactly between
                    // the plus half, whose literals stop at 126, and the minus half, whose values
                    // start at 128. No other literal branch returns 127, so a caller can tell this
                    // result apart from every member that maps to a literal.
                    if (enumItem == DeltaEnum.__Unknown)
                    {
                        return 127;
                    }
                    // From here down to minus_1, each step of one dBm raises the result by one, so
                    // the minus half fills 128 to 255 in order. minus_128 gets 128 (0x80), the bit
                    // pattern that reads as −128 when taken as a signed byte. That is the most
                    // negative value an 8-bit signed field can hold, and the chain tests nothing
                    // below it.
                    if (enumItem == DeltaEnum.minus_128_dbm)
                    {
                        return 128;
                    }
                    // minus_127 returns 129 (0x81) on the third comparison. Taken as a signed
                    // byte, 129 − 256 = −127, which matches the number in the member name.
                    if (enumItem == DeltaEnum.minus_127_dbm)
                    {
                        return 129;
                    }
                    if (enumItem == DeltaEnum.minus_126_dbm)
                    {
                        return 130;
                    }
                    if (enumItem == DeltaEnum.minus_125_dbm)
                    {
                        return 131;
                    }
                    // Worked case for the 256 − N rule: minus_124 gives 256 − 124 = 132 (0x84).
                    // Casting 132 to sbyte in C# gives −124, so the mapping can be inverted with a
                    // single cast.
                    if (enumItem == DeltaEnum.minus_124_dbm)
                    {
                        return 132;
                    }
                    if (enumItem == DeltaEnum.minus_123_dbm)
                    {
                        return 133;
                    }
                    if (enumItem == DeltaEnum.minus_122_dbm)
                    {
                        return 134;
                    }
                    if (enumItem == DeltaEnum.minus_121_dbm)
                    {
                        return 135;
                    }
                    // minus_120 gives 136. A member below minus_128 could not follow this rule,
                    // because 256 − 129 = 127 would collide with the value already returned for
                    // __Unknown.
                    if (enumItem == DeltaEnum.minus_120_dbm)
                    {
                        return 136;
                    }
                    if (enumItem == DeltaEnum.minus_119_dbm)
                    {
                        return 137;
                    }
                    if (enumItem == DeltaEnum.minus_118_dbm)
                    {
                        return 138;
                    }
                    if (enumItem == DeltaEnum.minus_117_dbm)
                    {
                        return 139;
                    }
                    if (enumItem == DeltaEnum.minus_116_dbm)
                    {
                        return 140;
                    }
                    // minus_115 returns 141. Its comparison position follows from 130 − N: 130 −
                    // 115 = 15, counting the __Unknown test as the first.
                    if (enumItem == DeltaEnum.minus_115_dbm)
                    {
                        return 141;
                    }
                    if (enumItem == DeltaEnum.minus_114_dbm)
                    {
                        return 142;
                    }
                    if (enumItem == DeltaEnum.minus_113_dbm)
                    {
                        return 143;
                    }
                    if (enumItem == DeltaEnum.minus_112_dbm)
                    {
                        return 144;
                    }
                    if (enumItem == DeltaEnum.minus_111_dbm)
                    {
                        return 145;
                    }
                    if (enumItem == DeltaEnum.minus_110_dbm)
                    {
                        return 146;
                    }
                    if (enumItem == DeltaEnum.minus_109_dbm)
                    {
                        return 147;
                    }
                    // minus_108 maps to 148 (0x94). Adding the magnitude 108 to the result always
                    // gives 256 in this half, which is a quick way to check any branch here.
                    if (enumItem == DeltaEnum.minus_108_dbm)
                    {
                        return 148;
                    }
                    if (enumItem == DeltaEnum.minus_107_dbm)
                    {
                        return 149;
                    }
                    if (enumItem == DeltaEnum.minus_106_dbm)
                    {
                        return 150;
                    }
                    if (enumItem == DeltaEnum.minus_105_dbm)
                    {
                        return 151;
                    }
                    if (enumItem == DeltaEnum.minus_104_dbm)
                    {
                        return 152;
                    }
                    if (enumItem == DeltaEnum.minus_103_dbm)
                    {
                        return 153;
                    }
                    if (enumItem == DeltaEnum.minus_102_dbm)
                    {
                        return 154;
                    }
                    if (enumItem == DeltaEnum.minus_101_dbm)
                    {
                        return 155;
                    }
                    // minus_100 returns 156 and is reached on the 30th comparison: one test for
                    // __Unknown, then 29 minus tests from minus_128 down. Casting 156 to sbyte
                    // yields −100, the inverse of this mapping.
                    if (enumItem == DeltaEnum.minus_100_dbm)
                    {
                        return 156;
                    }
                    if (enumItem == DeltaEnum.minus_99_dbm)
                    {
                        return 157;
                    }
                    if (enumItem == DeltaEnum.minus_98_dbm)
                    {
                        return 158;
                    }
                    if (enumItem == DeltaEnum.minus_97_dbm)
                    {
                        return 159;
                    }
                    if (enumItem == DeltaEnum.minus_96_dbm)
                    {
                        return 160;
                    }
                    if (enumItem == DeltaEnum.minus_95_dbm)
                    {
                        return 161;
                    }
                    if (enumItem == DeltaEnum.minus_94_dbm)
                    {
                        return 162;
                    }
                    if (enumItem == DeltaEnum.minus_93_dbm)
                    {
                        return 163;
                    }
                    if (enumItem == DeltaEnum.minus_92_dbm)
                    {
                        return 164;
                    }
                    // minus_91 gives 165, reached on comparison 39. Each minus branch sits four
                    // source lines below the previous one and returns exactly one more, so a wrong
                    // literal shows up as a break in that step of one.
                    if (enumItem == DeltaEnum.minus_91_dbm)
                    {
                        return 165;
                    }
                    if (enumItem == DeltaEnum.minus_90_dbm)
                    {
                        return 166;
                    }
                    if (enumItem == DeltaEnum.minus_89_dbm)
                    {
                        return 167;
                    }
                    if (enumItem == DeltaEnum.minus_88_dbm)
                    {
                        return 168;
                    }
                    if (enumItem == DeltaEnum.minus_87_dbm)
                    {
                        return 169;
                    }
                    if (enumItem == DeltaEnum.minus_86_dbm)
                    {
                        return 170;
                    }
                    // minus_85 returns 171 (0xAB). The high bit 0x80 is set on every result of the
                    // minus half, and that bit is what makes these numbers read as negative when
                    // the low byte is taken as signed.
                    if (enumItem == DeltaEnum.minus_85_dbm)
                    {
                        return 171;
                    }
                    if (enumItem == DeltaEnum.minus_84_dbm)
                    {
                        return 172;
                    }
                    if (enumItem == DeltaEnum.minus_83_dbm)
                    {
                        return 173;
                    }
                    if (enumItem == DeltaEnum.minus_82_dbm)
                    {
                        return 174;
                    }
                    if (enumItem == DeltaEnum.minus_81_dbm)
                    {
                        return 175;
                    }
                    if (enumItem == DeltaEnum.minus_80_dbm)
                    {
                        return 176;
                    }
                    if (enumItem == DeltaEnum.minus_79_dbm)
                    {
                        return 177;
                    }
                    if (enumItem == DeltaEnum.minus_78_dbm)
                    {
                        return 178;
                    }
                    if (enumItem == DeltaEnum.minus_77_dbm)
                    {
                        return 179;
                    }
                    // minus_76 returns 180: 256 − 76 = 180. In hex, 0xB4 read as signed gives 180
                    // − 256 = −76.
                    if (enumItem == DeltaEnum.minus_76_dbm)
                    {
                        return 180;
                    }
                    if (enumItem == DeltaEnum.minus_75_dbm)
                    {
                        return 181;
                    }
                    if (enumItem == DeltaEnum.minus_74_dbm)
                    {
                        return 182;
                    }
                    if (enumItem == DeltaEnum.minus_73_dbm)
                    {
                        return 183;
                    }
                    if (enumItem == DeltaEnum.minus_72_dbm)
                    {
                        return 184;
                    }
                    if (enumItem == DeltaEnum.minus_71_dbm)
                    {
                        return 185;
                    }
                    if (enumItem == DeltaEnum.minus_70_dbm)
                    {
                        return 186;
                    }
                    // minus_69 gives 187, since 256 − 69 = 187. Equivalently, 187 is 255 − 68, the
                    // bitwise complement of 68 within one byte, which matches the two's complement
                    // identity −x = ~(x − 1).
                    if (enumItem == DeltaEnum.minus_69_dbm)
                    {
                        return 187;
                    }
                    if (enumItem == DeltaEnum.minus_68_dbm)
                    {
                        return 188;
                    }
                    if (enumItem == DeltaEnum.minus_67_dbm)
                    {
                        return 189;
                    }
                    if (enumItem == DeltaEnum.minus_66_dbm)
                    {
                        return 190;
                    }
                    if (enumItem == DeltaEnum.minus_65_dbm)
                    {
                        return 191;
                    }
                    // minus_64 returns 192 (0xC0). Compare plus_64, which returns 64 (0x40): the
                    // two add to 256, as do the minus and plus branches of the same magnitude from
                    // 1 to 126 wherever both return a literal.
                    if (enumItem == DeltaEnum.minus_64_dbm)
                    {
                        return 192;
                    }
                    if (enumItem == DeltaEnum.minus_63_dbm)
                    {
                        return 193;
                    }
                    if (enumItem == DeltaEnum.minus_62_dbm)
                    {
                        return 194;
                    }
                    if (enumItem == DeltaEnum.minus_61_dbm)
                    {
                        return 195;
                    }
                    if (enumItem == DeltaEnum.minus_60_dbm)
                    {
                        return 196;
                    }
                    if (enumItem == DeltaEnum.minus_59_dbm)
                    {
                        return 197;
                    }
                    if (enumItem == DeltaEnum.minus_58_dbm)
                    {
                        return 198;
                    }
                    // minus_57 returns 199 on comparison 73, the last minus result below 200.
                    // minus_56 follows with 200.
                    if (enumItem == DeltaEnum.minus_57_dbm)
                    {
                        return 199;
                    }
                    if (enumItem == DeltaEnum.minus_56_dbm)
                    {
                        return 200;
                    }
                    if (enumItem == DeltaEnum.minus_55_dbm)
                    {
                        return 201;
                    }
                    if (enumItem == DeltaEnum.minus_54_dbm)
                    {
                        return 202;
                    }
                    if (enumItem == DeltaEnum.minus_53_dbm)
                    {
                        return 203;
                    }
                    if (enumItem == DeltaEnum.minus_52_dbm)
                    {
                        return 204;
                    }
                    if (enumItem == DeltaEnum.minus_51_dbm)
                    {
                        return 205;
                    }
                    // minus_50 maps to 206 (0xCE) and is reached on comparison 80. Every minus
                    // result is at least 128 and every plus literal at most 126, so sorting raw
                    // results puts all negative members after all non-negative ones.
                    if (enumItem == DeltaEnum.minus_50_dbm)
                    {
                        return 206;
                    }
                    if (enumItem == DeltaEnum.minus_49_dbm)
                    {
                        return 207;
                    }
                    if (enumItem == DeltaEnum.minus_48_dbm)
                    {
                        return 208;
                    }
                    if (enumItem == DeltaEnum.minus_47_dbm)
                    {
                        return 209;
                    }
                    if (enumItem == DeltaEnum.minus_46_dbm)
                    {
                        return 210;
                    }
                    if (enumItem == DeltaEnum.minus_45_dbm)
                    {
                        return 211;
                    }
                    if (enumItem == DeltaEnum.minus_44_dbm)
                    {
                        return 212;
                    }
                    if (enumItem == DeltaEnum.minus_43_dbm)
                    {
                        return 213;
                    }
                    // minus_42 gives 214 on comparison 88. The mapping depends only on the member
                    // tested, so the same member always yields the same number.
                    if (enumItem == DeltaEnum.minus_42_dbm)
                    {
                        return 214;
                    }
                    if (enumItem == DeltaEnum.minus_41_dbm)
                    {
                        return 215;
                    }
                    if (enumItem == DeltaEnum.minus_40_dbm)
                    {
                        return 216;
                    }
                    if (enumItem == DeltaEnum.minus_39_dbm)
                    {
                        return 217;
                    }
                    if (enumItem == DeltaEnum.minus_38_dbm)
                    {
                        return 218;
                    }
                    if (enumItem == DeltaEnum.minus_37_dbm)
                    {
                        return 219;
                    }
                    if (enumItem == DeltaEnum.minus_36_dbm)
                    {
                        return 220;
                    }
                    if (enumItem == DeltaEnum.minus_35_dbm)
                    {
                        return 221;
                    }
                    if (enumItem == DeltaEnum.minus_34_dbm)
                    {
                        return 222;
                    }
                    if (enumItem == DeltaEnum.minus_33_dbm)
                    {
                        return 223;
                    }
                    if (enumItem == DeltaEnum.minus_32_dbm)
                    {
                        return 224;
                    }
                    if (enumItem == DeltaEnum.minus_31_dbm)
                    {
                        return 225;
                    }
                    // minus_30 returns 226. Subtracting the result from 256 recovers the
                    // magnitude: 256 − 226 = 30.
                    if (enumItem == DeltaEnum.minus_30_dbm)
                    {
                        return 226;
                    }
                    if (enumItem == DeltaEnum.minus_29_dbm)
                    {
                        return 227;
                    }
                    if (enumItem == DeltaEnum.minus_28_dbm)
                    {
                        return 228;
                    }
                    if (enumItem == DeltaEnum.minus_27_dbm)
                    {
                        return 229;
                    }
                    if (enumItem == DeltaEnum.minus_26_dbm)
                    {
                        return 230;
                    }
                    if (enumItem == DeltaEnum.minus_25_dbm)
                    {
                        return 231;
                    }
                    if (enumItem == DeltaEnum.minus_24_dbm)
                    {
                        return 232;
                    }
                    if (enumItem == DeltaEnum.minus_23_dbm)
                    {
                        return 233;
                    }
                    if (enumItem == DeltaEnum.minus_22_dbm)
                    {
                        return 234;
                    }
                    if (enumItem == DeltaEnum.minus_21_dbm)
                    {
                        return 235;
                    }
                    // minus_20 returns 236 (0xEC). Subtracting 256 from any result of 128 or more
                    // gives back the signed figure: 236 − 256 = −20.
                    if (enumItem == DeltaEnum.minus_20_dbm)
                    {
                        return 236;
                    }
                    if (enumItem == DeltaEnum.minus_19_dbm)
                    {
                        return 237;
                    }
                    if (enumItem == DeltaEnum.minus_18_dbm)
                    {
                        return 238;
                    }
                    if (enumItem == DeltaEnum.minus_17_dbm)
                    {
                        return 239;
                    }
                    if (enumItem == DeltaEnum.minus_16_dbm)
                    {
                        return 240;
                    }
                    // minus_15 returns 241 on comparison 115. Only fourteen minus branches follow
                    // before the plus half begins.
                    if (enumItem == DeltaEnum.minus_15_dbm)
                    {
                        return 241;
                    }
                    if (enumItem == DeltaEnum.minus_14_dbm)
                    {
                        return 242;
                    }
                    if (enumItem == DeltaEnum.minus_13_dbm)
                    {
                        return 243;
                    }
                    if (enumItem == DeltaEnum.minus_12_dbm)
                    {
                        return 244;
                    }
                    if (enumItem == DeltaEnum.minus_11_dbm)
                    {
                        return 245;
                    }
                    // minus_10 returns 246. The results climb by one per branch, so each minus
                    // branch further down the file returns one more than the one above it, ending
                    // at 255.
                    if (enumItem == DeltaEnum.minus_10_dbm)
                    {
                        return 246;
                    }
                    if (enumItem == DeltaEnum.minus_9_dbm)
                    {
                        return 247;
                    }
                    if (enumItem == DeltaEnum.minus_8_dbm)
                    {
                        return 248;
                    }
                    if (enumItem == DeltaEnum.minus_7_dbm)
                    {
                        return 249;
                    }
                    if (enumItem == DeltaEnum.minus_6_dbm)
                    {
                        return 250;
                    }
                    // minus_5 gives 251 (0xFB); as a signed byte that is 251 − 256 = −5.
                    if (enumItem == DeltaEnum.minus_5_dbm)
                    {
                        return 251;
                    }
                    if (enumItem == DeltaEnum.minus_4_dbm)
                    {
                        return 252;
                    }
                    if (enumItem == DeltaEnum.minus_3_dbm)
                    {
                        return 253;
                    }
                    if (enumItem == DeltaEnum.minus_2_dbm)
                    {
                        return 254;
                    }
                    // minus_1 returns 255 (0xFF), the largest value a byte can hold and the last
                    // of the minus half. Its low byte equals that of uint.MaxValue, so code that
                    // narrows the result to byte without a range check cannot tell this member
                    // from the fall-through case at the end.
                    if (enumItem == DeltaEnum.minus_1_dbm)
                    {
                        return 255;
                    }
                    // plus_0 returns 0, where the numbering wraps from 255 back to 0 because
                    // non-negative values are stored as themselves. This is the 130th comparison.
                    if (enumItem == DeltaEnum.plus_0_dbm)
                    {
                        return 0;
                    }
                    if (enumItem == DeltaEnum.plus_1_dbm)
                    {
                        return 1;
                    }
                    if (enumItem == DeltaEnum.plus_2_dbm)
                    {
                        return 2;
                    }
                    if (enumItem == DeltaEnum.plus_3_dbm)
                    {
                        return 3;
                    }
                    if (enumItem == DeltaEnum.plus_4_dbm)
                    {
                        return 4;
                    }
                    // plus_5 returns 5 on comparison 135. No arithmetic is applied in this half.
                    if (enumItem == DeltaEnum.plus_5_dbm)
                    {
                        return 5;
                    }
                    if (enumItem == DeltaEnum.plus_6_dbm)
                    {
                        return 6;
                    }
                    if (enumItem == DeltaEnum.plus_7_dbm)
                    {
                        return 7;
                    }
                    if (enumItem == DeltaEnum.plus_8_dbm)
                    {
                        return 8;
                    }
                    if (enumItem == DeltaEnum.plus_9_dbm)
                    {
                        return 9;
                    }
                    // plus_10 returns 10. In this half the returned number equals the number in
                    // the member name for every branch that returns a literal.
                    if (enumItem == DeltaEnum.plus_10_dbm)
                    {
                        return 10;
                    }
                    if (enumItem == DeltaEnum.plus_11_dbm)
                    {
                        return 11;
                    }
                    if (enumItem == DeltaEnum.plus_12_dbm)
                    {
                        return 12;
                    }
                    if (enumItem == DeltaEnum.plus_13_dbm)
                    {
                        return 13;
                    }
                    if (enumItem == DeltaEnum.plus_14_dbm)
                    {
                        return 14;
                    }
                    // plus_15 gives 15. Paired with minus_15 at 241, the two add to 256.
                    if (enumItem == DeltaEnum.plus_15_dbm)
                    {
                        return 15;
                    }
                    if (enumItem == DeltaEnum.plus_16_dbm)
                    {
                        return 16;
                    }
                    if (enumItem == DeltaEnum.plus_17_dbm)
                    {
                        return 17;
                    }
                    if (enumItem == DeltaEnum.plus_18_dbm)
                    {
                        return 18;
                    }
                    if (enumItem == DeltaEnum.plus_19_dbm)
                    {
                        return 19;
                    }
                    // plus_20 gives 20 (0x14). Its top bit is clear, as it is for every literal in
                    // the plus half, so a signed-byte reading of the result is also +20.
                    if (enumItem == DeltaEnum.plus_20_dbm)
                    {
                        return 20;
                    }
                    if (enumItem == DeltaEnum.plus_21_dbm)
                    {
                        return 21;
                    }
                    if (enumItem == DeltaEnum.plus_22_dbm)
                    {
                        return 22;
                    }
                    if (enumItem == DeltaEnum.plus_23_dbm)
                    {
                        return 23;
                    }
                    if (enumItem == DeltaEnum.plus_24_dbm)
                    {
                        return 24;
                    }
                    // plus_25 returns 25, reached on comparison 155 (130 + 25).
                    if (enumItem == DeltaEnum.plus_25_dbm)
                    {
                        return 25;
                    }
                    if (enumItem == DeltaEnum.plus_26_dbm)
                    {
                        return 26;
                    }
                    if (enumItem == DeltaEnum.plus_27_dbm)
                    {
                        return 27;
                    }
                    if (enumItem == DeltaEnum.plus_28_dbm)
                    {
                        return 28;
                    }
                    if (enumItem == DeltaEnum.plus_29_dbm)
                    {
                        return 29;
                    }
                    // plus_30 returns 30 (0x1E). Its counterpart minus_30 returns 226, and 30 +
                    // 226 = 256.
                    if (enumItem == DeltaEnum.plus_30_dbm)
                    {
                        return 30;
                    }
                    if (enumItem == DeltaEnum.plus_31_dbm)
                    {
                        return 31;
                    }
                    if (enumItem == DeltaEnum.plus_32_dbm)
                    {
                        return 32;
                    }
                    if (enumItem == DeltaEnum.plus_33_dbm)
                    {
                        return _SubeventCode;
                    }
                    if (enumItem == DeltaEnum.plus_34_dbm)
                    {
                        return 34;
                    }
                    if (enumItem == DeltaEnum.plus_35_dbm)
                    {
                        return 35;
                    }
                    if (enumItem == DeltaEnum.plus_36_dbm)
                    {
                        return 36;
                    }
                    if (enumItem == DeltaEnum.plus_37_dbm)
                    {
                        return 37;
                    }
                    if (enumItem == DeltaEnum.plus_38_dbm)
                    {
                        return 38;
                    }
                    if (enumItem == DeltaEnum.plus_39_dbm)
                    {
                        return 39;
                    }
                    // plus_40 maps to 40 (0x28). Paired with minus_40 at 216, the two add to 256,
                    // the same relation seen throughout the file.
                    if (enumItem == DeltaEnum.plus_40_dbm)
                    {
                        return 40;
                    }
                    if (enumItem == DeltaEnum.plus_41_dbm)
                    {
                        return 41;
                    }
                    if (enumItem == DeltaEnum.plus_42_dbm)
                    {
                        return 42;
                    }
                    if (enumItem == DeltaEnum.plus_43_dbm)
                    {
                        return 43;
                    }
                    if (enumItem == DeltaEnum.plus_44_dbm)
                    {
                        return 44;
                    }
                    // plus_45 returns 45 on comparison 175.
                    if (enumItem == DeltaEnum.plus_45_dbm)
                    {
                        return 45;
                    }
                    if (enumItem == DeltaEnum.plus_46_dbm)
                    {
                        return 46;
                    }
                    if (enumItem == DeltaEnum.plus_47_dbm)
                    {
                        return 47;
                    }
                    if (enumItem == DeltaEnum.plus_48_dbm)
                    {
                        return 48;
                    }
                    if (enumItem == DeltaEnum.plus_49_dbm)
                    {
                        return 49;
                    }
                    // plus_50 returns 50, reached on comparison 180 (130 + 50).
                    if (enumItem == DeltaEnum.plus_50_dbm)
                    {
                        return 50;
                    }
                    if (enumItem == DeltaEnum.plus_51_dbm)
                    {
                        return 51;
                    }
                    if (enumItem == DeltaEnum.plus_52_dbm)
                    {
                        return 52;
                    }
                    if (enumItem == DeltaEnum.plus_53_dbm)
                    {
                        return 53;
                    }
                    if (enumItem == DeltaEnum.plus_54_dbm)
                    {
                        return 54;
                    }
                    // plus_55 gives 55 (0x37). A signed or unsigned reading of this byte gives the
                    // same 55.
                    if (enumItem == DeltaEnum.plus_55_dbm)
                    {
                        return 55;
                    }
                    if (enumItem == DeltaEnum.plus_56_dbm)
                    {
                        return 56;
                    }
                    if (enumItem == DeltaEnum.plus_57_dbm)
                    {
                        return 57;
                    }
                    if (enumItem == DeltaEnum.plus_58_dbm)
                    {
                        return 58;
                    }
                    if (enumItem == DeltaEnum.plus_59_dbm)
                    {
                        return 59;
                    }
                    // plus_60 returns 60 (0x3C).
                    if (enumItem == DeltaEnum.plus_60_dbm)
                    {
                        return 60;
                    }
                    if (enumItem == DeltaEnum.plus_61_dbm)
                    {
                        return 61;
                    }
                    if (enumItem == DeltaEnum.plus_62_dbm)
                    {
                        return _EventCode;
                    }
                    if (enumItem == DeltaEnum.plus_63_dbm)
                    {
                        return 63;
                    }
                    // plus_64 returns 64 (0x40). The stretch from here to plus_126 covers 0x40 to
                    // 0x7E, all below the 0x80 that starts the minus half.
                    if (enumItem == DeltaEnum.plus_64_dbm)
                    {
                        return 64;
                    }
                    if (enumItem == DeltaEnum.plus_65_dbm)
                    {
                        return 65;
                    }
                    if (enumItem == DeltaEnum.plus_66_dbm)
                    {
                        return 66;
                    }
                    if (enumItem == DeltaEnum.plus_67_dbm)
                    {
                        return 67;
                    }
                    if (enumItem == DeltaEnum.plus_68_dbm)
                    {
                        return 68;
                    }
                    if (enumItem == DeltaEnum.plus_69_dbm)
                    {
                        return 69;
                    }
                    // plus_70 returns 70, reached on comparison 200.
                    if (enumItem == DeltaEnum.plus_70_dbm)
                    {
                        return 70;
                    }
                    if (enumItem == DeltaEnum.plus_71_dbm)
                    {
                        return 71;
                    }
                    if (enumItem == DeltaEnum.plus_72_dbm)
                    {
                        return 72;
                    }
                    if (enumItem == DeltaEnum.plus_73_dbm)
                    {
                        return 73;
                    }
                    if (enumItem == DeltaEnum.plus_74_dbm)
                    {
                        return 74;
                    }
                    if (enumItem == DeltaEnum.plus_75_dbm)
                    {
                        return 75;
                    }
                    if (enumItem == DeltaEnum.plus_76_dbm)
                    {
                        return 76;
                    }
                    if (enumItem == DeltaEnum.plus_77_dbm)
                    {
                        return 77;
                    }
                    if (enumItem == DeltaEnum.plus_78_dbm)
                    {
                        return 78;
                    }
                    if (enumItem == DeltaEnum.plus_79_dbm)
                    {
                        return 79;
                    }
                    // plus_80 gives 80. Every plus literal lies in 0 to 126, so it fits in the low
                    // seven bits and survives a cast to sbyte unchanged.
                    if (enumItem == DeltaEnum.plus_80_dbm)
                    {
                        return 80;
                    }
                    if (enumItem == DeltaEnum.plus_81_dbm)
                    {
                        return 81;
                    }
                    if (enumItem == DeltaEnum.plus_82_dbm)
                    {
                        return 82;
                    }
                    if (enumItem == DeltaEnum.plus_83_dbm)
                    {
                        return 83;
                    }
                    if (enumItem == DeltaEnum.plus_84_dbm)
                    {
                        return 84;
                    }
                    // plus_85 returns 85 (0x55). Its minus counterpart returns 171 (0xAB), and 85
                    // + 171 = 256.
                    if (enumItem == DeltaEnum.plus_85_dbm)
                    {
                        return 85;
                    }
                    if (enumItem == DeltaEnum.plus_86_dbm)
                    {
                        return 86;
                    }
                    if (enumItem == DeltaEnum.plus_87_dbm)
                    {
                        return 87;
                    }
                    if (enumItem == DeltaEnum.plus_88_dbm)
                    {
                        return 88;
                    }
                    if (enumItem == DeltaEnum.plus_89_dbm)
                    {
                        return 89;
                    }
                    if (enumItem == DeltaEnum.plus_90_dbm)
                    {
                        return 90;
                    }
                    if (enumItem == DeltaEnum.plus_91_dbm)
                    {
                        return 91;
                    }
                    if (enumItem == DeltaEnum.plus_92_dbm)
                    {
                        return 92;
                    }
                    if (enumItem == DeltaEnum.plus_93_dbm)
                    {
                        return 93;
                    }
                    if (enumItem == DeltaEnum.plus_94_dbm)
                    {
                        return 94;
                    }
                    if (enumItem == DeltaEnum.plus_95_dbm)
                    {
                        return 95;
                    }
                    if (enumItem == DeltaEnum.plus_96_dbm)
                    {
                        return 96;
                    }
                    if (enumItem == DeltaEnum.plus_97_dbm)
                    {
                        return 97;
                    }
                    if (enumItem == DeltaEnum.plus_98_dbm)
                    {
                        return 98;
                    }
                    if (enumItem == DeltaEnum.plus_99_dbm)
                    {
                        return 99;
                    }
                    // plus_100 returns 100, reached on comparison 230 of 256.
                    if (enumItem == DeltaEnum.plus_100_dbm)
                    {
                        return 100;
                    }
                    if (enumItem == DeltaEnum.plus_101_dbm)
                    {
                        return 101;
                    }
                    if (enumItem == DeltaEnum.plus_102_dbm)
                    {
                        return 102;
                    }
                    if (enumItem == DeltaEnum.plus_103_dbm)
                    {
                        return 103;
                    }
                    if (enumItem == DeltaEnum.plus_104_dbm)
                    {
                        return 104;
                    }
                    if (enumItem == DeltaEnum.plus_105_dbm)
                    {
                        return 105;
                    }
                    if (enumItem == DeltaEnum.plus_106_dbm)
                    {
                        return 106;
                    }
                    if (enumItem == DeltaEnum.plus_107_dbm)
                    {
                        return 107;
                    }
                    if (enumItem == DeltaEnum.plus_108_dbm)
                    {
                        return 108;
                    }
                    if (enumItem == DeltaEnum.plus_109_dbm)
                    {
                        return 109;
                    }
                    // plus_110 returns 110 on comparison 240.
                    if (enumItem == DeltaEnum.plus_110_dbm)
                    {
                        return 110;
                    }
                    if (enumItem == DeltaEnum.plus_111_dbm)
                    {
                        return 111;
                    }
                    if (enumItem == DeltaEnum.plus_112_dbm)
                    {
                        return 112;
                    }
                    if (enumItem == DeltaEnum.plus_113_dbm)
                    {
                        return 113;
                    }
                    if (enumItem == DeltaEnum.plus_114_dbm)
                    {
                        return 114;
                    }
                    if (enumItem == DeltaEnum.plus_115_dbm)
                    {
                        return 115;
                    }
                    if (enumItem == DeltaEnum.plus_116_dbm)
                    {
                        return 116;
                    }
                    if (enumItem == DeltaEnum.plus_117_dbm)
                    {
                        return 117;
                    }
                    if (enumItem == DeltaEnum.plus_118_dbm)
                    {
                        return 118;
                    }
                    if (enumItem == DeltaEnum.plus_119_dbm)
                    {
                        return 119;
                    }
                    // plus_120 returns 120. Only six more member tests follow before the
                    // fall-through, so members near the end of the list cost the most comparisons.
                    if (enumItem == DeltaEnum.plus_120_dbm)
                    {
                        return 120;
                    }
                    if (enumItem == DeltaEnum.plus_121_dbm)
                    {
                        return 121;
                    }
                    if (enumItem == DeltaEnum.plus_122_dbm)
                    {
                        return 122;
                    }
                    // plus_123 gives 123 (0x7B), on comparison 253.
                    if (enumItem == DeltaEnum.plus_123_dbm)
                    {
                        return 123;
                    }
                    if (enumItem == DeltaEnum.plus_124_dbm)
                    {
                        return 124;
                    }
                    if (enumItem == DeltaEnum.plus_125_dbm)
                    {
                        return 125;
                    }
                    // plus_126 is the last tested member and returns 126 (0x7E), one below the 127
                    // kept for __Unknown. It is the 256th equality test. A member added after it
                    // would be tested 257th, and its value would have to avoid 127 and every
                    // literal already in use.
                    if (enumItem == DeltaEnum.plus_126_dbm)
                    {
                        return 126;
                    }
                    // Reached only when enumItem equals none of the 256 tested members, for
                    // example an integer cast to DeltaEnum that no member holds. The result,
                    // 4294967295, lies outside 0 to 255, so a caller can detect it by checking for
                    // values above 255 before narrowing to a byte.
                    return uint.MaxValue;
                }
            }
        }
    }
}
