/*
 * Converts a TxpowerEnum member of LlPowerChangeInd's user fields into the unsigned number that
 * stands for that power level, through one static method on the nested TxpowerInfo class. The case
 * labels name levels from minus_128_dBm to plus_126_dBm. Each returned number is that dBm figure
 * written as an 8-bit two's-complement byte and widened to UInt32: non-negative levels come back
 * unchanged, and negative levels come back as the level plus 256. The class holds no fields, so
 * calls need no setup and can happen in any order. An enum value that matches no case yields
 * UInt32.MaxValue.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public partial class LlPowerChangeInd : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            ///<summary>
            /// Provides named values for enumerated type TxpowerEnum within LlPowerChangeInd 
            ///</summary>
            public static partial class TxpowerInfo
            {
            	
                /// <summary>
                /// Finds the result with one switch that has a case for each listed member, so no
                /// arithmetic runs when it is called. Every case keeps the rule result = (level +
                /// 256) mod 256. For example, minus_40_dBm gives -40 + 256 = 216 and plus_20_dBm
                /// gives 20. Because TxpowerEnum is a value type, the argument cannot be null.
                /// </summary>
                public static UInt32 TxpowerToValue(TxpowerEnum enumItem)
                {
                    // A switch on an enum compares underlying values, and C# rejects two case
                    // labels with the same constant, so each listed member must have its own
                    // underlying value. An integer cast to TxpowerEnum that equals none of the
                    // listed members does not throw here; it reaches the default branch.
                    switch (enumItem)
                    {
                        // This is the lowest level in the table: -128 + 256 = 128, which is 0x80,
                        // the smallest byte with its top bit set. From here the negative block
                        // rises by exactly one per dB up to 255.
                        case UserFieldsWrapper.TxpowerEnum.minus_128_dBm: return 128;
                        case UserFieldsWrapper.TxpowerEnum.minus_127_dBm: return 129;
                        case UserFieldsWrapper.TxpowerEnum.minus_126_dBm: return 130;
                        case UserFieldsWrapper.TxpowerEnum.minus_125_dBm: return 131;
                        case UserFieldsWrapper.TxpowerEnum.minus_124_dBm: return 132;
                        case UserFieldsWrapper.TxpowerEnum.minus_123_dBm: return 133;
                        case UserFieldsWrapper.TxpowerEnum.minus_122_dBm: return 134;
                        case UserFieldsWrapper.TxpowerEnum.minus_121_dBm: return 135;
                        case UserFieldsWrapper.TxpowerEnum.minus_120_dBm: return 136;
                        case UserFieldsWrapper.TxpowerEnum.minus_119_dBm: return 137;
                        case UserFieldsWrapper.TxpowerEnum.minus_118_dBm: return 138;
                        case UserFieldsWrapper.TxpowerEnum.minus_117_dBm: return 139;
                        case UserFieldsWrapper.TxpowerEnum.minus_116_dBm: return 140;
                        case UserFieldsWrapper.TxpowerEnum.minus_115_dBm: return 141;
                        case UserFieldsWrapper.TxpowerEnum.minus_114_dBm: return 142;
                        case UserFieldsWrapper.TxpowerEnum.minus_113_dBm: return 143;
                        case UserFieldsWrapper.TxpowerEnum.minus_112_dBm: return 144;
                        case UserFieldsWrapper.TxpowerEnum.minus_111_dBm: return 145;
                        case UserFieldsWrapper.TxpowerEnum.minus_110_dBm: return 146;
                        case UserFieldsWrapper.TxpowerEnum.minus_109_dBm: return 147;
                        case UserFieldsWrapper.TxpowerEnum.minus_108_dBm: return 148;
                        case UserFieldsWrapper.TxpowerEnum.minus_107_dBm: return 149;
                        case UserFieldsWrapper.TxpowerEnum.minus_106_dBm: return 150;
                        case UserFieldsWrapper.TxpowerEnum.minus_105_dBm: return 151;
                        case UserFieldsWrapper.TxpowerEnum.minus_104_dBm: return 152;
                        case UserFieldsWrapper.TxpowerEnum.minus_103_dBm: return 153;
                        case UserFieldsWrapper.TxpowerEnum.minus_102_dBm: return 154;
                        case UserFieldsWrapper.TxpowerEnum.minus_101_dBm: return 155;
                        case UserFieldsWrapper.TxpowerEnum.minus_100_dBm: return 156;
                        // Worked check in the middle of the negative block: -99 + 256 = 157. Read
                        // back as a signed byte, 157 - 256 = -99, so the mapping round-trips
                        // through an sbyte view of the low 8 bits.
                        case UserFieldsWrapper.TxpowerEnum.minus_99_dBm: return 157;
                        case UserFieldsWrapper.TxpowerEnum.minus_98_dBm: return 158;
                        case UserFieldsWrapper.TxpowerEnum.minus_97_dBm: return 159;
                        case UserFieldsWrapper.TxpowerEnum.minus_96_dBm: return 160;
                        case UserFieldsWrapper.TxpowerEnum.minus_95_dBm: return 161;
                        case UserFieldsWrapper.TxpowerEnum.minus_94_dBm: return 162;
                        case UserFieldsWrapper.TxpowerEnum.minus_93_dBm: return 163;
                        case UserFieldsWrapper.TxpowerEnum.minus_92_dBm: return 164;
                        case UserFieldsWrapper.TxpowerEnum.minus_91_dBm: return 165;
                        case UserFieldsWrapper.TxpowerEnum.minus_90_dBm: return 166;
                        case UserFieldsWrapper.TxpowerEnum.minus_89_dBm: return 167;
                        case UserFieldsWrapper.TxpowerEnum.minus_88_dBm: return 168;
                        case UserFieldsWrapper.TxpowerEnum.minus_87_dBm: return 169;
                        case UserFieldsWrapper.TxpowerEnum.minus_86_dBm: return 170;
                        case UserFieldsWrapper.TxpowerEnum.minus_85_dBm: return 171;
                        case UserFieldsWrapper.TxpowerEnum.minus_84_dBm: return 172;
                        case UserFieldsWrapper.TxpowerEnum.minus_83_dBm: return 173;
                        case UserFieldsWrapper.TxpowerEnum.minus_82_dBm: return 174;
                        case UserFieldsWrapper.TxpowerEnum.minus_81_dBm: return 175;
                        // Another check: -80 + 256 = 176 (0xB0). The set top bit is what marks the
                        // value as negative when the byte is read as signed.
                        case UserFieldsWrapper.TxpowerEnum.minus_80_dBm: return 176;
                        case UserFieldsWrapper.TxpowerEnum.minus_79_dBm: return 177;
                        case UserFieldsWrapper.TxpowerEnum.minus_78_dBm: return 178;
                        case UserFieldsWrapper.TxpowerEnum.minus_77_dBm: return 179;
                        case UserFieldsWrapper.TxpowerEnum.minus_76_dBm: return 180;
                        case UserFieldsWrapper.TxpowerEnum.minus_75_dBm: return 181;
                        case UserFieldsWrapper.TxpowerEnum.minus_74_dBm: return 182;
                        case UserFieldsWrapper.TxpowerEnum.minus_73_dBm: return 183;
                        case UserFieldsWrapper.TxpowerEnum.minus_72_dBm: return 184;
                        case UserFieldsWrapper.TxpowerEnum.minus_71_dBm: return 185;
                        case UserFieldsWrapper.TxpowerEnum.minus_70_dBm: return 186;
                        case UserFieldsWrapper.TxpowerEnum.minus_69_dBm: return 187;
                        case UserFieldsWrapper.TxpowerEnum.minus_68_dBm: return 188;
                        case UserFieldsWrapper.TxpowerEnum.minus_67_dBm: return 189;
                        case UserFieldsWrapper.TxpowerEnum.minus_66_dBm: return 190;
                        case UserFieldsWrapper.TxpowerEnum.minus_65_dBm: return 191;
                        case UserFieldsWrapper.TxpowerEnum.minus_64_dBm: return 192;
                        case UserFieldsWrapper.TxpowerEnum.minus_63_dBm: return 193;
                        case UserFieldsWrapper.TxpowerEnum.minus_62_dBm: return 194;
                        case UserFieldsWrapper.TxpowerEnum.minus_61_dBm: return 195;
                        case UserFieldsWrapper.TxpowerEnum.minus_60_dBm: return 196;
                        case UserFieldsWrapper.TxpowerEnum.minus_59_dBm: return 197;
                        case UserFieldsWrapper.TxpowerEnum.minus_58_dBm: return 198;
                        case UserFieldsWrapper.TxpowerEnum.minus_57_dBm: return 199;
                        case UserFieldsWrapper.TxpowerEnum.minus_56_dBm: return 200;
                        case UserFieldsWrapper.TxpowerEnum.minus_55_dBm: return 201;
                        case UserFieldsWrapper.TxpowerEnum.minus_54_dBm: return 202;
                        case UserFieldsWrapper.TxpowerEnum.minus_53_dBm: return 203;
                        case UserFieldsWrapper.TxpowerEnum.minus_52_dBm: return 204;
                        case UserFieldsWrapper.TxpowerEnum.minus_51_dBm: return 205;
                        case UserFieldsWrapper.TxpowerEnum.minus_50_dBm: return 206;
                        // Each negative case differs from its neighbour by one in both level and
                        // result, so an edit that shifts one entry breaks the 256 offset only for
                        // that entry. When changing a line, check it against level + 256, here -49
                        // + 256 = 207.
                        case UserFieldsWrapper.TxpowerEnum.minus_49_dBm: return 207;
                        case UserFieldsWrapper.TxpowerEnum.minus_48_dBm: return 208;
                        case UserFieldsWrapper.TxpowerEnum.minus_47_dBm: return 209;
                        case UserFieldsWrapper.TxpowerEnum.minus_46_dBm: return 210;
                        case UserFieldsWrapper.TxpowerEnum.minus_45_dBm: return 211;
                        case UserFieldsWrapper.TxpowerEnum.minus_44_dBm: return 212;
                        case UserFieldsWrapper.TxpowerEnum.minus_43_dBm: return 213;
                        case UserFieldsWrapper.TxpowerEnum.minus_42_dBm: return 214;
                        case UserFieldsWrapper.TxpowerEnum.minus_41_dBm: return 215;
                        case UserFieldsWrapper.TxpowerEnum.minus_40_dBm: return 216;
                        case UserFieldsWrapper.TxpowerEnum.minus_39_dBm: return 217;
                        case UserFieldsWrapper.TxpowerEnum.minus_38_dBm: return 218;
                        case UserFieldsWrapper.TxpowerEnum.minus_37_dBm: return 219;
                        case UserFieldsWrapper.TxpowerEnum.minus_36_dBm: return 220;
                        case UserFieldsWrapper.TxpowerEnum.minus_35_dBm: return 221;
                        case UserFieldsWrapper.TxpowerEnum.minus_34_dBm: return 222;
                        case UserFieldsWrapper.TxpowerEnum.minus_33_dBm: return 223;
                        case UserFieldsWrapper.TxpowerEnum.minus_32_dBm: return 224;
                        case UserFieldsWrapper.TxpowerEnum.minus_31_dBm: return 225;
                        case UserFieldsWrapper.TxpowerEnum.minus_30_dBm: return 226;
                        case UserFieldsWrapper.TxpowerEnum.minus_29_dBm: return 227;
                        case UserFieldsWrapper.TxpowerEnum.minus_28_dBm: return 228;
                        case UserFieldsWrapper.TxpowerEnum.minus_27_dBm: return 229;
                        case UserFieldsWrapper.TxpowerEnum.minus_26_dBm: return 230;
                        case UserFieldsWrapper.TxpowerEnum.minus_25_dBm: return 231;
                        case UserFieldsWrapper.TxpowerEnum.minus_24_dBm: return 232;
                        case UserFieldsWrapper.TxpowerEnum.minus_23_dBm: return 233;
                        case UserFieldsWrapper.TxpowerEnum.minus_22_dBm: return 234;
                        case UserFieldsWrapper.TxpowerEnum.minus_21_dBm: return 235;
                        // Worked check: -20 + 256 = 236 (0xEC). Reading 0xEC as a signed byte
                        // gives -20 again.
                        case UserFieldsWrapper.TxpowerEnum.minus_20_dBm: return 236;
                        case UserFieldsWrapper.TxpowerEnum.minus_19_dBm: return 237;
                        case UserFieldsWrapper.TxpowerEnum.minus_18_dBm: return 238;
                        case UserFieldsWrapper.TxpowerEnum.minus_17_dBm: return 239;
                        case UserFieldsWrapper.TxpowerEnum.minus_16_dBm: return 240;
                        case UserFieldsWrapper.TxpowerEnum.minus_15_dBm: return 241;
                        case UserFieldsWrapper.TxpowerEnum.minus_14_dBm: return 242;
                        case UserFieldsWrapper.TxpowerEnum.minus_13_dBm: return 243;
                        case UserFieldsWrapper.TxpowerEnum.minus_12_dBm: return 244;
                        case UserFieldsWrapper.TxpowerEnum.minus_11_dBm: return 245;
                        case UserFieldsWrapper.TxpowerEnum.minus_10_dBm: return 246;
                        case UserFieldsWrapper.TxpowerEnum.minus_9_dBm: return 247;
                        case UserFieldsWrapper.TxpowerEnum.minus_8_dBm: return 248;
                        case UserFieldsWrapper.TxpowerEnum.minus_7_dBm: return 249;
                        case UserFieldsWrapper.TxpowerEnum.minus_6_dBm: return 250;
                        case UserFieldsWrapper.TxpowerEnum.minus_5_dBm: return 251;
                        case UserFieldsWrapper.TxpowerEnum.minus_4_dBm: return 252;
                        case UserFieldsWrapper.TxpowerEnum.minus_3_dBm: return 253;
                        case UserFieldsWrapper.TxpowerEnum.minus_2_dBm: return 254;
                        // This is the highest number the table returns: -1 + 256 = 255 (0xFF). The
                        // next case wraps to 0, so the returned numbers do not follow power order
                        // across this boundary. -1 dBm gives 255 while 0 dBm gives 0, so comparing
                        // results numerically does not rank power levels.
                        case UserFieldsWrapper.TxpowerEnum.minus_1_dBm: return 255;
                        // From here on the top bit is clear, and a two's-complement byte equals
                        // the plain number, so each non-negative level returns itself, starting at
                        // 0.
                        case UserFieldsWrapper.TxpowerEnum.plus_0_dBm: return 0;
                        case UserFieldsWrapper.TxpowerEnum.plus_1_dBm: return 1;
                        case UserFieldsWrapper.TxpowerEnum.plus_2_dBm: return 2;
                        case UserFieldsWrapper.TxpowerEnum.plus_3_dBm: return 3;
                        case UserFieldsWrapper.TxpowerEnum.plus_4_dBm: return 4;
                        case UserFieldsWrapper.TxpowerEnum.plus_5_dBm: return 5;
                        case UserFieldsWrapper.TxpowerEnum.plus_6_dBm: return 6;
                        case UserFieldsWrapper.TxpowerEnum.plus_7_dBm: return 7;
                        case UserFieldsWrapper.TxpowerEnum.plus_8_dBm: return 8;
                        case UserFieldsWrapper.TxpowerEnum.plus_9_dBm: return 9;
                        case UserFieldsWrapper.TxpowerEnum.plus_10_dBm: return 10;
                        case UserFieldsWrapper.TxpowerEnum.plus_11_dBm: return 11;
                        case UserFieldsWrapper.TxpowerEnum.plus_12_dBm: return 12;
                        case UserFieldsWrapper.TxpowerEnum.plus_13_dBm: return 13;
                        case UserFieldsWrapper.TxpowerEnum.plus_14_dBm: return 14;
                        case UserFieldsWrapper.TxpowerEnum.plus_15_dBm: return 15;
                        case UserFieldsWrapper.TxpowerEnum.plus_16_dBm: return 16;
                        case UserFieldsWrapper.TxpowerEnum.plus_17_dBm: return 17;
                        case UserFieldsWrapper.TxpowerEnum.plus_18_dBm: return 18;
                        case UserFieldsWrapper.TxpowerEnum.plus_19_dBm: return 19;
                        // Worked check: plus_20_dBm gives 20 (0x14), with no offset applied,
                        // unlike the negative block above.
                        case UserFieldsWrapper.TxpowerEnum.plus_20_dBm: return 20;
                        case UserFieldsWrapper.TxpowerEnum.plus_21_dBm: return 21;
                        case UserFieldsWrapper.TxpowerEnum.plus_22_dBm: return 22;
                        case UserFieldsWrapper.TxpowerEnum.plus_23_dBm: return 23;
                        case UserFieldsWrapper.TxpowerEnum.plus_24_dBm: return 24;
                        case UserFieldsWrapper.TxpowerEnum.plus_25_dBm: return 25;
                        case UserFieldsWrapper.TxpowerEnum.plus_26_dBm: return 26;
                        case UserFieldsWrapper.TxpowerEnum.plus_27_dBm: return 27;
                        case UserFieldsWrapper.TxpowerEnum.plus_28_dBm: return 28;
                        case UserFieldsWrapper.TxpowerEnum.plus_29_dBm: return 29;
                        case UserFieldsWrapper.TxpowerEnum.plus_30_dBm: return 30;
                        case UserFieldsWrapper.TxpowerEnum.plus_31_dBm: return 31;
                        case UserFieldsWrapper.TxpowerEnum.plus_32_dBm: return 32;
                        case UserFieldsWrapper.TxpowerEnum.plus_33_dBm: return 33;
                        case UserFieldsWrapper.TxpowerEnum.plus_34_dBm: return 34;
                        case UserFieldsWrapper.TxpowerEnum.plus_35_dBm: return 35;
                        case UserFieldsWrapper.TxpowerEnum.plus_36_dBm: return 36;
                        case UserFieldsWrapper.TxpowerEnum.plus_37_dBm: return 37;
                        case UserFieldsWrapper.TxpowerEnum.plus_38_dBm: return 38;
                        case UserFieldsWrapper.TxpowerEnum.plus_39_dBm: return 39;
                        // Same identity in the middle of the non-negative block: 40 stays 40,
                        // because values below 128 read the same as signed or unsigned bytes.
                        case UserFieldsWrapper.TxpowerEnum.plus_40_dBm: return 40;
                        case UserFieldsWrapper.TxpowerEnum.plus_41_dBm: return 41;
                        case UserFieldsWrapper.TxpowerEnum.plus_42_dBm: return 42;
                        case UserFieldsWrapper.TxpowerEnum.plus_43_dBm: return 43;
                        case UserFieldsWrapper.TxpowerEnum.plus_44_dBm: return 44;
                        case UserFieldsWrapper.TxpowerEnum.plus_45_dBm: return 45;
                        case UserFieldsWrapper.TxpowerEnum.plus_46_dBm: return 46;
                        case UserFieldsWrapper.TxpowerEnum.plus_47_dBm: return 47;
                        case UserFieldsWrapper.TxpowerEnum.plus_48_dBm: return 48;
                        case UserFieldsWrapper.TxpowerEnum.plus_49_dBm: return 49;
                        case UserFieldsWrapper.TxpowerEnum.plus_50_dBm: return 50;
                        case UserFieldsWrapper.TxpowerEnum.plus_51_dBm: return 51;
                        case UserFieldsWrapper.TxpowerEnum.plus_52_dBm: return 52;
                        case UserFieldsWrapper.TxpowerEnum.plus_53_dBm: return 53;
                        case UserFieldsWrapper.TxpowerEnum.plus_54_dBm: return 54;
                        case UserFieldsWrapper.TxpowerEnum.plus_55_dBm: return 55;
                        case UserFieldsWrapper.TxpowerEnum.plus_56_dBm: return 56;
                        case UserFieldsWrapper.TxpowerEnum.plus_57_dBm: return 57;
                        case UserFieldsWrapper.TxpowerEnum.plus_58_dBm: return 58;
                        case UserFieldsWrapper.TxpowerEnum.plus_59_dBm: return 59;
                        case UserFieldsWrapper.TxpowerEnum.plus_60_dBm: return 60;
                        case UserFieldsWrapper.TxpowerEnum.plus_61_dBm: return 61;
                        case UserFieldsWrapper.TxpowerEnum.plus_62_dBm: return 62;
                        case UserFieldsWrapper.TxpowerEnum.plus_63_dBm: return 63;
                        case UserFieldsWrapper.TxpowerEnum.plus_64_dBm: return 64;
                        case UserFieldsWrapper.TxpowerEnum.plus_65_dBm: return 65;
                        case UserFieldsWrapper.TxpowerEnum.plus_66_dBm: return 66;
                        case UserFieldsWrapper.TxpowerEnum.plus_67_dBm: return 67;
                        case UserFieldsWrapper.TxpowerEnum.plus_68_dBm: return 68;
                        case UserFieldsWrapper.TxpowerEnum.plus_69_dBm: return 69;
                        case UserFieldsWrapper.TxpowerEnum.plus_70_dBm: return 70;
                        case UserFieldsWrapper.TxpowerEnum.plus_71_dBm: return 71;
                        case UserFieldsWrapper.TxpowerEnum.plus_72_dBm: return 72;
                        case UserFieldsWrapper.TxpowerEnum.plus_73_dBm: return 73;
                        case UserFieldsWrapper.TxpowerEnum.plus_74_dBm: return 74;
                        case UserFieldsWrapper.TxpowerEnum.plus_75_dBm: return 75;
                        case UserFieldsWrapper.TxpowerEnum.plus_76_dBm: return 76;
                        case UserFieldsWrapper.TxpowerEnum.plus_77_dBm: return 77;
                        case UserFieldsWrapper.TxpowerEnum.plus_78_dBm: return 78;
                        case UserFieldsWrapper.TxpowerEnum.plus_79_dBm: return 79;
                        // Still the identity rule: 80 gives 80 (0x50), well below the 128 boundary
                        // where the top bit would turn on.
                        case UserFieldsWrapper.TxpowerEnum.plus_80_dBm: return 80;
                        case UserFieldsWrapper.TxpowerEnum.plus_81_dBm: return 81;
                        case UserFieldsWrapper.TxpowerEnum.plus_82_dBm: return 82;
                        case UserFieldsWrapper.TxpowerEnum.plus_83_dBm: return 83;
                        case UserFieldsWrapper.TxpowerEnum.plus_84_dBm: return 84;
                        case UserFieldsWrapper.TxpowerEnum.plus_85_dBm: return 85;
                        case UserFieldsWrapper.TxpowerEnum.plus_86_dBm: return 86;
                        case UserFieldsWrapper.TxpowerEnum.plus_87_dBm: return 87;
                        case UserFieldsWrapper.TxpowerEnum.plus_88_dBm: return 88;
                        case UserFieldsWrapper.TxpowerEnum.plus_89_dBm: return 89;
                        case UserFieldsWrapper.TxpowerEnum.plus_90_dBm: return 90;
                        case UserFieldsWrapper.TxpowerEnum.plus_91_dBm: return 91;
                        case UserFieldsWrapper.TxpowerEnum.plus_92_dBm: return 92;
                        case UserFieldsWrapper.TxpowerEnum.plus_93_dBm: return 93;
                        case UserFieldsWrapper.TxpowerEnum.plus_94_dBm: return 94;
                        case UserFieldsWrapper.TxpowerEnum.plus_95_dBm: return 95;
                        case UserFieldsWrapper.TxpowerEnum.plus_96_dBm: return 96;
                        case UserFieldsWrapper.TxpowerEnum.plus_97_dBm: return 97;
                        case UserFieldsWrapper.TxpowerEnum.plus_98_dBm: return 98;
                        case UserFieldsWrapper.TxpowerEnum.plus_99_dBm: return 99;
                        case UserFieldsWrapper.TxpowerEnum.plus_100_dBm: return 100;
                        case UserFieldsWrapper.TxpowerEnum.plus_101_dBm: return 101;
                        case UserFieldsWrapper.TxpowerEnum.plus_102_dBm: return 102;
                        case UserFieldsWrapper.TxpowerEnum.plus_103_dBm: return 103;
                        case UserFieldsWrapper.TxpowerEnum.plus_104_dBm: return 104;
                        case UserFieldsWrapper.TxpowerEnum.plus_105_dBm: return 105;
                        case UserFieldsWrapper.TxpowerEnum.plus_106_dBm: return 106;
                        case UserFieldsWrapper.TxpowerEnum.plus_107_dBm: return 107;
                        case UserFieldsWrapper.TxpowerEnum.plus_108_dBm: return 108;
                        case UserFieldsWrapper.TxpowerEnum.plus_109_dBm: return 109;
                        case UserFieldsWrapper.TxpowerEnum.plus_110_dBm: return 110;
                        case UserFieldsWrapper.TxpowerEnum.plus_111_dBm: return 111;
                        case UserFieldsWrapper.TxpowerEnum.plus_112_dBm: return 112;
                        case UserFieldsWrapper.TxpowerEnum.plus_113_dBm: return 113;
                        case UserFieldsWrapper.TxpowerEnum.plus_114_dBm: return 114;
                        case UserFieldsWrapper.TxpowerEnum.plus_115_dBm: return 115;
                        case UserFieldsWrapper.TxpowerEnum.plus_116_dBm: return 116;
                        case UserFieldsWrapper.TxpowerEnum.plus_117_dBm: return 117;
                        case UserFieldsWrapper.TxpowerEnum.plus_118_dBm: return 118;
                        case UserFieldsWrapper.TxpowerEnum.plus_119_dBm: return 119;
                        case UserFieldsWrapper.TxpowerEnum.plus_120_dBm: return 120;
                        case UserFieldsWrapper.TxpowerEnum.plus_121_dBm: return 121;
                        case UserFieldsWrapper.TxpowerEnum.plus_122_dBm: return 122;
                        case UserFieldsWrapper.TxpowerEnum.plus_123_dBm: return 123;
                        case UserFieldsWrapper.TxpowerEnum.plus_124_dBm: return 124;
                        case UserFieldsWrapper.TxpowerEnum.plus_125_dBm: return 125;
                        // This is the top of the non-negative block: 126 (0x7E). Together with the
                        // negative block, every listed result lies in 0..255 and fits in one byte.
                        case UserFieldsWrapper.TxpowerEnum.plus_126_dBm: return 126;
                        // Taken for any TxpowerEnum value that none of the cases above names, such
                        // as an out-of-range integer cast to the enum.
                        default:
                            // UInt32.MaxValue is 4294967295, outside the 0..255 range of the
                            // listed results, so callers can test for it directly. Test before
                            // narrowing, because an unchecked cast to byte keeps only the low 8
                            // bits and gives 255, the same number minus_1_dBm produces.
                            return UInt32.MaxValue;
                    }
                }
            }
        }
    }
}
