/*
 * Converts one member of the nested TxpowerEnum into the unsigned number used for that member's
 * transmit-power code, as a plain lookup that keeps no state and needs no setup or call order.
 * Non-negative dBm members map to their own magnitude, negative dBm members map to 256 plus the
 * dBm value, and not_available takes 128, so every named member gets a distinct code from 0 to
 * 255. Any enum value without a case gets uint.MaxValue. The method sits on the static partial
 * TxpowerInfo, nested in UserFieldsWrapper inside the partial LlPowerControlRsp packet class, and
 * is its only member here.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerControlRsp : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            public static partial class TxpowerInfo
            {

                /// <summary>
                /// Returns the encoded code for enumItem by matching it against the switch below,
                /// with no arithmetic at run time; each case carries its result as a literal. Read
                /// as a byte, every listed result is the 8-bit two's complement of the dBm figure
                /// in the member's name. For example, minus_3_dBm gives 253 = 256 - 3, and
                /// plus_3_dBm gives 3. Reading a result from 0 to 255 as a signed byte therefore
                /// gives back the dBm figure: (sbyte)(byte)253 is -3. The one exception is
                /// not_available, whose 128 does not stand for any dBm member.
                /// </summary>
                public static uint TxpowerToValue(TxpowerEnum enumItem)
                {
                    // Each case returns at once, so case order has no effect on the result and
                    // nothing falls through. Matching is on the enum value alone. C# rejects two
                    // case labels with the same constant value, so a new member that shares a
                    // value with a listed one cannot get its own case here. The returned numbers
                    // are not the enum's own underlying values, which this method never reads;
                    // only the literals decide the code.
                    switch (enumItem)
                    {
                    // not_available takes 128, which is 0x80. As a signed byte this is -128, a
                    // value that none of the dBm cases returns, so it can only decode back to
                    // not_available. Every other result is either below 128 (zero and positive
                    // dBm) or above 128 (negative dBm). A reader splitting codes into three bands
                    // (0 to 127, exactly 128, 129 to 255) never has to check two bands for one
                    // value.
                    case TxpowerEnum.not_available :
                        return 128;
                    // The negative band starts here. For -127 dBm the code is 256 - 127 = 129, the
                    // lowest negative code. Each case that follows raises the dBm figure by one
                    // and the code by one. Because of that step the negative codes are contiguous
                    // and in the same order as the dBm values they stand for, so comparing two
                    // negative codes as unsigned numbers orders them the same way as the dBm
                    // values.
                    case TxpowerEnum.minus_127_dBm :
                        return 129;
                    case TxpowerEnum.minus_126_dBm :
                        return 130;
                    case TxpowerEnum.minus_125_dBm :
                        return 131;
                    case TxpowerEnum.minus_124_dBm :
                        return 132;
                    case TxpowerEnum.minus_123_dBm :
                        return 133;
                    case TxpowerEnum.minus_122_dBm :
                        return 134;
                    case TxpowerEnum.minus_121_dBm :
                        return 135;
                    case TxpowerEnum.minus_120_dBm :
                        return 136;
                    case TxpowerEnum.minus_119_dBm :
                        return 137;
                    case TxpowerEnum.minus_118_dBm :
                        return 138;
                    case TxpowerEnum.minus_117_dBm :
                        return 139;
                    case TxpowerEnum.minus_116_dBm :
                        return 140;
                    case TxpowerEnum.minus_115_dBm :
                        return 141;
                    case TxpowerEnum.minus_114_dBm :
                        return 142;
                    case TxpowerEnum.minus_113_dBm :
                        return 143;
                    case TxpowerEnum.minus_112_dBm :
                        return 144;
                    case TxpowerEnum.minus_111_dBm :
                        return 145;
                    case TxpowerEnum.minus_110_dBm :
                        return 146;
                    case TxpowerEnum.minus_109_dBm :
                        return 147;
                    case TxpowerEnum.minus_108_dBm :
                        return 148;
                    case TxpowerEnum.minus_107_dBm :
                        return 149;
                    case TxpowerEnum.minus_106_dBm :
                        return 150;
                    case TxpowerEnum.minus_105_dBm :
                        return 151;
                    case TxpowerEnum.minus_104_dBm :
                        return 152;
                    case TxpowerEnum.minus_103_dBm :
                        return 153;
                    case TxpowerEnum.minus_102_dBm :
                        return 154;
                    // Same rule in the middle of the band: -101 dBm gives 256 - 101 = 155. A
                    // maintainer checking any literal in this band can confirm it by adding the
                    // code and the magnitude in the name; the sum must be 256 (155 + 101). A case
                    // whose sum is not 256 would decode to a different dBm figure than its name.
                    case TxpowerEnum.minus_101_dBm :
                        return 155;
                    case TxpowerEnum.minus_100_dBm :
                        return 156;
                    case TxpowerEnum.minus_99_dBm :
                        return 157;
                    case TxpowerEnum.minus_98_dBm :
                        return 158;
                    case TxpowerEnum.minus_97_dBm :
                        return 159;
                    case TxpowerEnum.minus_96_dBm :
                        return 160;
                    case TxpowerEnum.minus_95_dBm :
                        return 161;
                    case TxpowerEnum.minus_94_dBm :
                        return 162;
                    case TxpowerEnum.minus_93_dBm :
                        return 163;
                    case TxpowerEnum.minus_92_dBm :
                        return 164;
                    case TxpowerEnum.minus_91_dBm :
                        return 165;
                    case TxpowerEnum.minus_90_dBm :
                        return 166;
                    case TxpowerEnum.minus_89_dBm :
                        return 167;
                    case TxpowerEnum.minus_88_dBm :
                        return 168;
                    case TxpowerEnum.minus_87_dBm :
                        return 169;
                    case TxpowerEnum.minus_86_dBm :
                        return 170;
                    case TxpowerEnum.minus_85_dBm :
                        return 171;
                    case TxpowerEnum.minus_84_dBm :
                        return 172;
                    case TxpowerEnum.minus_83_dBm :
                        return 173;
                    case TxpowerEnum.minus_82_dBm :
                        return 174;
                    case TxpowerEnum.minus_81_dBm :
                        return 175;
                    case TxpowerEnum.minus_80_dBm :
                        return 176;
                    case TxpowerEnum.minus_79_dBm :
                        return 177;
                    case TxpowerEnum.minus_78_dBm :
                        return 178;
                    case TxpowerEnum.minus_77_dBm :
                        return 179;
                    case TxpowerEnum.minus_76_dBm :
                        return 180;
                    case TxpowerEnum.minus_75_dBm :
                        return 181;
                    case TxpowerEnum.minus_74_dBm :
                        return 182;
                    case TxpowerEnum.minus_73_dBm :
                        return 183;
                    case TxpowerEnum.minus_72_dBm :
                        return 184;
                    case TxpowerEnum.minus_71_dBm :
                        return 185;
                    case TxpowerEnum.minus_70_dBm :
                        return 186;
                    case TxpowerEnum.minus_69_dBm :
                        return 187;
                    case TxpowerEnum.minus_68_dBm :
                        return 188;
                    case TxpowerEnum.minus_67_dBm :
                        return 189;
                    case TxpowerEnum.minus_66_dBm :
                        return 190;
                    case TxpowerEnum.minus_65_dBm :
                        return 191;
                    case TxpowerEnum.minus_64_dBm :
                        return 192;
                    case TxpowerEnum.minus_63_dBm :
                        return 193;
                    case TxpowerEnum.minus_62_dBm :
                        return 194;
                    case TxpowerEnum.minus_61_dBm :
                        return 195;
                    // -60 dBm gives 196, and as a signed byte 196 reads back as 196 - 256 = -60.
                    // This round trip holds for every negative member, which is why the codes can
                    // live in one byte without a separate sign bit or offset field.
                    case TxpowerEnum.minus_60_dBm :
                        return 196;
                    case TxpowerEnum.minus_59_dBm :
                        return 197;
                    case TxpowerEnum.minus_58_dBm :
                        return 198;
                    case TxpowerEnum.minus_57_dBm :
                        return 199;
                    case TxpowerEnum.minus_56_dBm :
                        return 200;
                    case TxpowerEnum.minus_55_dBm :
                        return 201;
                    case TxpowerEnum.minus_54_dBm :
                        return 202;
                    case TxpowerEnum.minus_53_dBm :
                        return 203;
                    case TxpowerEnum.minus_52_dBm :
                        return 204;
                    case TxpowerEnum.minus_51_dBm :
                        return 205;
                    case TxpowerEnum.minus_50_dBm :
                        return 206;
                    case TxpowerEnum.minus_49_dBm :
                        return 207;
                    case TxpowerEnum.minus_48_dBm :
                        return 208;
                    case TxpowerEnum.minus_47_dBm :
                        return 209;
                    case TxpowerEnum.minus_46_dBm :
                        return 210;
                    case TxpowerEnum.minus_45_dBm :
                        return 211;
                    case TxpowerEnum.minus_44_dBm :
                        return 212;
                    case TxpowerEnum.minus_43_dBm :
                        return 213;
                    case TxpowerEnum.minus_42_dBm :
                        return 214;
                    case TxpowerEnum.minus_41_dBm :
                        return 215;
                    case TxpowerEnum.minus_40_dBm :
                        return 216;
                    case TxpowerEnum.minus_39_dBm :
                        return 217;
                    case TxpowerEnum.minus_38_dBm :
                        return 218;
                    case TxpowerEnum.minus_37_dBm :
                        return 219;
                    case TxpowerEnum.minus_36_dBm :
                        return 220;
                    case TxpowerEnum.minus_35_dBm :
                        return 221;
                    case TxpowerEnum.minus_34_dBm :
                        return 222;
                    case TxpowerEnum.minus_33_dBm :
                        return 223;
                    case TxpowerEnum.minus_32_dBm :
                        return 224;
                    case TxpowerEnum.minus_31_dBm :
                        return 225;
                    case TxpowerEnum.minus_30_dBm :
                        return 226;
                    case TxpowerEnum.minus_29_dBm :
                        return 227;
                    case TxpowerEnum.minus_28_dBm :
                        return 228;
                    case TxpowerEnum.minus_27_dBm :
                        return 229;
                    case TxpowerEnum.minus_26_dBm :
                        return 230;
                    case TxpowerEnum.minus_25_dBm :
                        return 231;
                    case TxpowerEnum.minus_24_dBm :
                        return 232;
                    case TxpowerEnum.minus_23_dBm :
                        return 233;
                    case TxpowerEnum.minus_22_dBm :
                        return 234;
                    case TxpowerEnum.minus_21_dBm :
                        return 235;
                    // -20 dBm gives 236 (256 - 20). The step from the -21 case (235) to this one
                    // is one, as elsewhere in the band. No dBm value is skipped between -127 and
                    // -1, so the 127 negative members fill every code from 129 to 255.
                    case TxpowerEnum.minus_20_dBm :
                        return 236;
                    case TxpowerEnum.minus_19_dBm :
                        return 237;
                    case TxpowerEnum.minus_18_dBm :
                        return 238;
                    case TxpowerEnum.minus_17_dBm :
                        return 239;
                    case TxpowerEnum.minus_16_dBm :
                        return 240;
                    case TxpowerEnum.minus_15_dBm :
                        return 241;
                    case TxpowerEnum.minus_14_dBm :
                        return 242;
                    case TxpowerEnum.minus_13_dBm :
                        return 243;
                    case TxpowerEnum.minus_12_dBm :
                        return 244;
                    case TxpowerEnum.minus_11_dBm :
                        return 245;
                    case TxpowerEnum.minus_10_dBm :
                        return 246;
                    case TxpowerEnum.minus_9_dBm :
                        return 247;
                    case TxpowerEnum.minus_8_dBm :
                        return 248;
                    case TxpowerEnum.minus_7_dBm :
                        return 249;
                    case TxpowerEnum.minus_6_dBm :
                        return 250;
                    case TxpowerEnum.minus_5_dBm :
                        return 251;
                    case TxpowerEnum.minus_4_dBm :
                        return 252;
                    case TxpowerEnum.minus_3_dBm :
                        return 253;
                    case TxpowerEnum.minus_2_dBm :
                        return 254;
                    // -1 dBm gives 255, the top of the byte range and the last negative code.
                    // Going one dBm higher wraps the code back to 0 on the next case, just as 0xFF
                    // + 1 wraps to 0x00 in an 8-bit register. That wrap is the edge between the
                    // two bands, and it is why the codes are not in dBm order when compared as
                    // unsigned numbers across the two bands.
                    case TxpowerEnum.minus_1_dBm :
                        return 255;
                    // The non-negative band starts at 0 dBm with code 0. From here on the code
                    // equals the dBm figure, so the encoding and the signed-byte reading agree
                    // with no adjustment. For example, 0 read as a signed byte is still 0.
                    case TxpowerEnum.plus_0_dBm :
                        return 0;
                    // plus_1_dBm returns 1. This and every later case follows code = dBm. Any
                    // literal in this band that differs from the number in its member's name would
                    // break the round trip described on the method.
                    case TxpowerEnum.plus_1_dBm :
                        return 1;
                    case TxpowerEnum.plus_2_dBm :
                        return 2;
                    case TxpowerEnum.plus_3_dBm :
                        return 3;
                    case TxpowerEnum.plus_4_dBm :
                        return 4;
                    case TxpowerEnum.plus_5_dBm :
                        return 5;
                    case TxpowerEnum.plus_6_dBm :
                        return 6;
                    case TxpowerEnum.plus_7_dBm :
                        return 7;
                    case TxpowerEnum.plus_8_dBm :
                        return 8;
                    case TxpowerEnum.plus_9_dBm :
                        return 9;
                    case TxpowerEnum.plus_10_dBm :
                        return 10;
                    case TxpowerEnum.plus_11_dBm :
                        return 11;
                    case TxpowerEnum.plus_12_dBm :
                        return 12;
                    case TxpowerEnum.plus_13_dBm :
                        return 13;
                    case TxpowerEnum.plus_14_dBm :
                        return 14;
                    case TxpowerEnum.plus_15_dBm :
                        return 15;
                    case TxpowerEnum.plus_16_dBm :
                        return 16;
                    case TxpowerEnum.plus_17_dBm :
                        return 17;
                    case TxpowerEnum.plus_18_dBm :
                        return 18;
                    case TxpowerEnum.plus_19_dBm :
                        return 19;
                    // 20 dBm gives 20. Across the positive cases the codes rise by one per dBm
                    // step with no gaps, the same as in the negative band.
                    case TxpowerEnum.plus_20_dBm :
                        return 20;
                    case TxpowerEnum.plus_21_dBm :
                        return 21;
                    case TxpowerEnum.plus_22_dBm :
                        return 22;
                    case TxpowerEnum.plus_23_dBm :
                        return 23;
                    case TxpowerEnum.plus_24_dBm :
                        return 24;
                    case TxpowerEnum.plus_25_dBm :
                        return 25;
                    case TxpowerEnum.plus_26_dBm :
                        return 26;
                    case TxpowerEnum.plus_27_dBm :
                        return 27;
                    case TxpowerEnum.plus_28_dBm :
                        return 28;
                    case TxpowerEnum.plus_29_dBm :
                        return 29;
                    case TxpowerEnum.plus_30_dBm :
                        return 30;
                    case TxpowerEnum.plus_31_dBm :
                        return 31;
                    case TxpowerEnum.plus_32_dBm :
                        return 32;
                    case TxpowerEnum.plus_33_dBm :
                        return 33;
                    case TxpowerEnum.plus_34_dBm :
                        return 34;
                    case TxpowerEnum.plus_35_dBm :
                        return 35;
                    case TxpowerEnum.plus_36_dBm :
                        return 36;
                    case TxpowerEnum.plus_37_dBm :
                        return 37;
                    case TxpowerEnum.plus_38_dBm :
                        return 38;
                    case TxpowerEnum.plus_39_dBm :
                        return 39;
                    case TxpowerEnum.plus_40_dBm :
                        return 40;
                    case TxpowerEnum.plus_41_dBm :
                        return 41;
                    case TxpowerEnum.plus_42_dBm :
                        return 42;
                    case TxpowerEnum.plus_43_dBm :
                        return 43;
                    case TxpowerEnum.plus_44_dBm :
                        return 44;
                    case TxpowerEnum.plus_45_dBm :
                        return 45;
                    case TxpowerEnum.plus_46_dBm :
                        return 46;
                    case TxpowerEnum.plus_47_dBm :
                        return 47;
                    case TxpowerEnum.plus_48_dBm :
                        return 48;
                    case TxpowerEnum.plus_49_dBm :
                        return 49;
                    case TxpowerEnum.plus_50_dBm :
                        return 50;
                    case TxpowerEnum.plus_51_dBm :
                        return 51;
                    case TxpowerEnum.plus_52_dBm :
                        return 52;
                    case TxpowerEnum.plus_53_dBm :
                        return 53;
                    case TxpowerEnum.plus_54_dBm :
                        return 54;
                    case TxpowerEnum.plus_55_dBm :
                        return 55;
                    case TxpowerEnum.plus_56_dBm :
                        return 56;
                    case TxpowerEnum.plus_57_dBm :
                        return 57;
                    case TxpowerEnum.plus_58_dBm :
                        return 58;
                    case TxpowerEnum.plus_59_dBm :
                        return 59;
                    case TxpowerEnum.plus_60_dBm :
                        return 60;
                    case TxpowerEnum.plus_61_dBm :
                        return 61;
                    case TxpowerEnum.plus_62_dBm :
                        return 62;
                    case TxpowerEnum.plus_63_dBm :
                        return 63;
                    case TxpowerEnum.plus_64_dBm :
                        return 64;
                    case TxpowerEnum.plus_65_dBm :
                        return 65;
                    case TxpowerEnum.plus_66_dBm :
                        return 66;
                    case TxpowerEnum.plus_67_dBm :
                        return 67;
                    case TxpowerEnum.plus_68_dBm :
                        return 68;
                    case TxpowerEnum.plus_69_dBm :
                        return 69;
                    case TxpowerEnum.plus_70_dBm :
                        return 70;
                    case TxpowerEnum.plus_71_dBm :
                        return 71;
                    case TxpowerEnum.plus_72_dBm :
                        return 72;
                    case TxpowerEnum.plus_73_dBm :
                        return 73;
                    case TxpowerEnum.plus_74_dBm :
                        return 74;
                    case TxpowerEnum.plus_75_dBm :
                        return 75;
                    case TxpowerEnum.plus_76_dBm :
                        return 76;
                    case TxpowerEnum.plus_77_dBm :
                        return 77;
                    case TxpowerEnum.plus_78_dBm :
                        return 78;
                    case TxpowerEnum.plus_79_dBm :
                        return 79;
                    // 80 dBm gives 80. All non-negative results stay below 128, so their top bit
                    // is clear. In the negative band and for not_available it is set, so the top
                    // bit alone tells a reader which group a code belongs to.
                    case TxpowerEnum.plus_80_dBm :
                        return 80;
                    case TxpowerEnum.plus_81_dBm :
                        return 81;
                    case TxpowerEnum.plus_82_dBm :
                        return 82;
                    case TxpowerEnum.plus_83_dBm :
                        return 83;
                    case TxpowerEnum.plus_84_dBm :
                        return 84;
                    case TxpowerEnum.plus_85_dBm :
                        return 85;
                    case TxpowerEnum.plus_86_dBm :
                        return 86;
                    case TxpowerEnum.plus_87_dBm :
                        return 87;
                    case TxpowerEnum.plus_88_dBm :
                        return 88;
                    case TxpowerEnum.plus_89_dBm :
                        return 89;
                    case TxpowerEnum.plus_90_dBm :
                        return 90;
                    case TxpowerEnum.plus_91_dBm :
                        return 91;
                    case TxpowerEnum.plus_92_dBm :
                        return 92;
                    case TxpowerEnum.plus_93_dBm :
                        return 93;
                    case TxpowerEnum.plus_94_dBm :
                        return 94;
                    case TxpowerEnum.plus_95_dBm :
                        return 95;
                    case TxpowerEnum.plus_96_dBm :
                        return 96;
                    case TxpowerEnum.plus_97_dBm :
                        return 97;
                    case TxpowerEnum.plus_98_dBm :
                        return 98;
                    case TxpowerEnum.plus_99_dBm :
                        return 99;
                    case TxpowerEnum.plus_100_dBm :
                        return 100;
                    case TxpowerEnum.plus_101_dBm :
                        return 101;
                    case TxpowerEnum.plus_102_dBm :
                        return 102;
                    case TxpowerEnum.plus_103_dBm :
                        return 103;
                    case TxpowerEnum.plus_104_dBm :
                        return 104;
                    case TxpowerEnum.plus_105_dBm :
                        return 105;
                    case TxpowerEnum.plus_106_dBm :
                        return 106;
                    case TxpowerEnum.plus_107_dBm :
                        return 107;
                    case TxpowerEnum.plus_108_dBm :
                        return 108;
                    case TxpowerEnum.plus_109_dBm :
                        return 109;
                    case TxpowerEnum.plus_110_dBm :
                        return 110;
                    case TxpowerEnum.plus_111_dBm :
                        return 111;
                    case TxpowerEnum.plus_112_dBm :
                        return 112;
                    case TxpowerEnum.plus_113_dBm :
                        return 113;
                    case TxpowerEnum.plus_114_dBm :
                        return 114;
                    case TxpowerEnum.plus_115_dBm :
                        return 115;
                    case TxpowerEnum.plus_116_dBm :
                        return 116;
                    case TxpowerEnum.plus_117_dBm :
                        return 117;
                    case TxpowerEnum.plus_118_dBm :
                        return 118;
                    case TxpowerEnum.plus_119_dBm :
                        return 119;
                    case TxpowerEnum.plus_120_dBm :
                        return 120;
                    case TxpowerEnum.plus_121_dBm :
                        return 121;
                    case TxpowerEnum.plus_122_dBm :
                        return 122;
                    case TxpowerEnum.plus_123_dBm :
                        return 123;
                    case TxpowerEnum.plus_124_dBm :
                        return 124;
                    case TxpowerEnum.plus_125_dBm :
                        return 125;
                    // 126 dBm gives 126, the largest code this switch returns for a positive
                    // member. The non-negative cases run from 0 to 126, which is 127 members in
                    // all.
                    case TxpowerEnum.plus_126_dBm :
                        return 126;
                    // Reached for any TxpowerEnum value that matches no case above, such as an
                    // integer cast to the enum type. The method then returns uint.MaxValue, which
                    // cannot be mistaken for a real code because every listed case returns at most
                    // 255. If uint.MaxValue is narrowed to a byte with an unchecked cast, it
                    // becomes 255, the same as the minus_1_dBm code. A caller has to compare
                    // against uint.MaxValue before any such narrowing to keep the two apart.
                    default:
                        return uint.MaxValue;
                    }
                }
            }
        }
    }
}
