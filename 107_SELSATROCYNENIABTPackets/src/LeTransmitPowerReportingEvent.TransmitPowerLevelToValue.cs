/*
 * Turns a member of TransmitPowerLevelEnum into the unsigned number that stands for it, through
 * one static switch nested in TransmitPowerLevelInfo inside UserFieldsWrapper inside the
 * LeTransmitPowerReportingEvent partial class. The method reads and writes no state, so it needs
 * no set-up and calls may come in any order. Every case returns a number from 0 to 255, and the
 * cases cover that whole range exactly once: 0–125 for the plus levels, 126 and 127 for the two
 * status members, and 128–255 for the minus levels. Any input that matches no case falls through
 * to uint.MaxValue.
 */
using System.Windows.Forms;
using SELSATRO.Framework;
using SELSATRO.CYNENIA.BT.Packets;


namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LeTransmitPowerReportingEvent : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            public static partial class TransmitPowerLevelInfo
            {
                /// <summary>
                /// The result comes only from the case labels below, not from arithmetic, so each
                /// mapping can be checked line by line. The numbers are tied to the member names
                /// rather than to the enum's underlying values, so renumbering the enum members
                /// leaves the output unchanged as long as the names stay the same. The return type
                /// is uint even though every case value fits in a byte, which lets the fallback
                /// uint.MaxValue be returned alongside them.
                /// </summary>
                public static uint TransmitPowerLevelToValue(TransmitPowerLevelEnum enumItem)
                {
                    // C# rejects duplicate case labels, so if two enum members ever shared one
                    // underlying value, this switch would stop compiling instead of quietly
                    // picking one. Each case returns at once, so no label falls through to the
                    // next, and the order of the cases has no effect on the result.
                    switch (enumItem)
                    {
                        // 126 sits just above the highest positive level, 125, and below 128,
                        // where the negative levels start. Together with 127, it is one of only
                        // two codes in 0–255 that the table does not tie to a dBm level.
                        case TransmitPowerLevelEnum.not_managing_power_levels: return 126;
                        // 127 is the other status code. Read as a signed byte it would mean +127,
                        // but there is no plus_127_dbm member, so the number is free for this
                        // status. It must stay different from 126, or the two statuses could not
                        // be told apart from the number alone.
                        case TransmitPowerLevelEnum.not_available: return 127;
                        // From here on, each negative level is stored as 256 plus the dBm figure
                        // in its name, which is the two's-complement byte form. For example,
                        // minus_128_dbm gives 256 − 128 = 128. This makes it the lowest level code
                        // returned and places the whole negative run in 128–255.
                        case TransmitPowerLevelEnum.minus_128_dbm: return 128;
                        case TransmitPowerLevelEnum.minus_127_dbm: return 129;
                        case TransmitPowerLevelEnum.minus_126_dbm: return 130;
                        case TransmitPowerLevelEnum.minus_125_dbm: return 131;
                        case TransmitPowerLevelEnum.minus_124_dbm: return 132;
                        case TransmitPowerLevelEnum.minus_123_dbm: return 133;
                        case TransmitPowerLevelEnum.minus_122_dbm: return 134;
                        case TransmitPowerLevelEnum.minus_121_dbm: return 135;
                        case TransmitPowerLevelEnum.minus_120_dbm: return 136;
                        case TransmitPowerLevelEnum.minus_119_dbm: return 137;
                        case TransmitPowerLevelEnum.minus_118_dbm: return 138;
                        case TransmitPowerLevelEnum.minus_117_dbm: return 139;
                        case TransmitPowerLevelEnum.minus_116_dbm: return 140;
                        case TransmitPowerLevelEnum.minus_115_dbm: return 141;
                        case TransmitPowerLevelEnum.minus_114_dbm: return 142;
                        case TransmitPowerLevelEnum.minus_113_dbm: return 143;
                        case TransmitPowerLevelEnum.minus_112_dbm: return 144;
                        case TransmitPowerLevelEnum.minus_111_dbm: return 145;
                        case TransmitPowerLevelEnum.minus_110_dbm: return 146;
                        case TransmitPowerLevelEnum.minus_109_dbm: return 147;
                        case TransmitPowerLevelEnum.minus_108_dbm: return 148;
                        case TransmitPowerLevelEnum.minus_107_dbm: return 149;
                        case TransmitPowerLevelEnum.minus_106_dbm: return 150;
                        case TransmitPowerLevelEnum.minus_105_dbm: return 151;
                        case TransmitPowerLevelEnum.minus_104_dbm: return 152;
                        case TransmitPowerLevelEnum.minus_103_dbm: return 153;
                        case TransmitPowerLevelEnum.minus_102_dbm: return 154;
                        case TransmitPowerLevelEnum.minus_101_dbm: return 155;
                        case TransmitPowerLevelEnum.minus_100_dbm: return 156;
                        // The same rule holds in the middle of the run: minus_99_dbm gives 256 −
                        // 99 = 157. Each one-dB step up adds one to the code, so neighbouring
                        // cases differ by exactly one.
                        case TransmitPowerLevelEnum.minus_99_dbm: return 157;
                        case TransmitPowerLevelEnum.minus_98_dbm: return 158;
                        case TransmitPowerLevelEnum.minus_97_dbm: return 159;
                        case TransmitPowerLevelEnum.minus_96_dbm: return 160;
                        case TransmitPowerLevelEnum.minus_95_dbm: return 161;
                        case TransmitPowerLevelEnum.minus_94_dbm: return 162;
                        case TransmitPowerLevelEnum.minus_93_dbm: return 163;
                        case TransmitPowerLevelEnum.minus_92_dbm: return 164;
                        case TransmitPowerLevelEnum.minus_91_dbm: return 165;
                        case TransmitPowerLevelEnum.minus_90_dbm: return 166;
                        case TransmitPowerLevelEnum.minus_89_dbm: return 167;
                        case TransmitPowerLevelEnum.minus_88_dbm: return 168;
                        case TransmitPowerLevelEnum.minus_87_dbm: return 169;
                        case TransmitPowerLevelEnum.minus_86_dbm: return 170;
                        case TransmitPowerLevelEnum.minus_85_dbm: return 171;
                        case TransmitPowerLevelEnum.minus_84_dbm: return 172;
                        case TransmitPowerLevelEnum.minus_83_dbm: return 173;
                        case TransmitPowerLevelEnum.minus_82_dbm: return 174;
                        case TransmitPowerLevelEnum.minus_81_dbm: return 175;
                        case TransmitPowerLevelEnum.minus_80_dbm: return 176;
                        case TransmitPowerLevelEnum.minus_79_dbm: return 177;
                        case TransmitPowerLevelEnum.minus_78_dbm: return 178;
                        case TransmitPowerLevelEnum.minus_77_dbm: return 179;
                        case TransmitPowerLevelEnum.minus_76_dbm: return 180;
                        case TransmitPowerLevelEnum.minus_75_dbm: return 181;
                        case TransmitPowerLevelEnum.minus_74_dbm: return 182;
                        case TransmitPowerLevelEnum.minus_73_dbm: return 183;
                        case TransmitPowerLevelEnum.minus_72_dbm: return 184;
                        case TransmitPowerLevelEnum.minus_71_dbm: return 185;
                        case TransmitPowerLevelEnum.minus_70_dbm: return 186;
                        case TransmitPowerLevelEnum.minus_69_dbm: return 187;
                        case TransmitPowerLevelEnum.minus_68_dbm: return 188;
                        case TransmitPowerLevelEnum.minus_67_dbm: return 189;
                        case TransmitPowerLevelEnum.minus_66_dbm: return 190;
                        case TransmitPowerLevelEnum.minus_65_dbm: return 191;
                        // A quick check when editing: minus_64_dbm gives 256 − 64 = 192. Casting
                        // 192 to byte and then to sbyte gives back −64, which matches the name.
                        case TransmitPowerLevelEnum.minus_64_dbm: return 192;
                        case TransmitPowerLevelEnum.minus_63_dbm: return 193;
                        case TransmitPowerLevelEnum.minus_62_dbm: return 194;
                        case TransmitPowerLevelEnum.minus_61_dbm: return 195;
                        case TransmitPowerLevelEnum.minus_60_dbm: return 196;
                        case TransmitPowerLevelEnum.minus_59_dbm: return 197;
                        case TransmitPowerLevelEnum.minus_58_dbm: return 198;
                        case TransmitPowerLevelEnum.minus_57_dbm: return 199;
                        case TransmitPowerLevelEnum.minus_56_dbm: return 200;
                        case TransmitPowerLevelEnum.minus_55_dbm: return 201;
                        case TransmitPowerLevelEnum.minus_54_dbm: return 202;
                        case TransmitPowerLevelEnum.minus_53_dbm: return 203;
                        case TransmitPowerLevelEnum.minus_52_dbm: return 204;
                        case TransmitPowerLevelEnum.minus_51_dbm: return 205;
                        case TransmitPowerLevelEnum.minus_50_dbm: return 206;
                        case TransmitPowerLevelEnum.minus_49_dbm: return 207;
                        case TransmitPowerLevelEnum.minus_48_dbm: return 208;
                        case TransmitPowerLevelEnum.minus_47_dbm: return 209;
                        case TransmitPowerLevelEnum.minus_46_dbm: return 210;
                        case TransmitPowerLevelEnum.minus_45_dbm: return 211;
                        case TransmitPowerLevelEnum.minus_44_dbm: return 212;
                        case TransmitPowerLevelEnum.minus_43_dbm: return 213;
                        case TransmitPowerLevelEnum.minus_42_dbm: return 214;
                        case TransmitPowerLevelEnum.minus_41_dbm: return 215;
                        case TransmitPowerLevelEnum.minus_40_dbm: return 216;
                        case TransmitPowerLevelEnum.minus_39_dbm: return 217;
                        case TransmitPowerLevelEnum.minus_38_dbm: return 218;
                        case TransmitPowerLevelEnum.minus_37_dbm: return 219;
                        case TransmitPowerLevelEnum.minus_36_dbm: return 220;
                        case TransmitPowerLevelEnum.minus_35_dbm: return 221;
                        case TransmitPowerLevelEnum.minus_34_dbm: return 222;
                        case TransmitPowerLevelEnum.minus_33_dbm: return 223;
                        case TransmitPowerLevelEnum.minus_32_dbm: return 224;
                        case TransmitPowerLevelEnum.minus_31_dbm: return 225;
                        // minus_30_dbm gives 256 − 30 = 226. Going the other way, subtracting 256
                        // from any code of 128 or more recovers the dBm figure: 226 − 256 = −30.
                        case TransmitPowerLevelEnum.minus_30_dbm: return 226;
                        case TransmitPowerLevelEnum.minus_29_dbm: return 227;
                        case TransmitPowerLevelEnum.minus_28_dbm: return 228;
                        case TransmitPowerLevelEnum.minus_27_dbm: return 229;
                        case TransmitPowerLevelEnum.minus_26_dbm: return 230;
                        case TransmitPowerLevelEnum.minus_25_dbm: return 231;
                        case TransmitPowerLevelEnum.minus_24_dbm: return 232;
                        case TransmitPowerLevelEnum.minus_23_dbm: return 233;
                        case TransmitPowerLevelEnum.minus_22_dbm: return 234;
                        case TransmitPowerLevelEnum.minus_21_dbm: return 235;
                        case TransmitPowerLevelEnum.minus_20_dbm: return 236;
                        case TransmitPowerLevelEnum.minus_19_dbm: return 237;
                        case TransmitPowerLevelEnum.minus_18_dbm: return 238;
                        case TransmitPowerLevelEnum.minus_17_dbm: return 239;
                        case TransmitPowerLevelEnum.minus_16_dbm: return 240;
                        case TransmitPowerLevelEnum.minus_15_dbm: return 241;
                        case TransmitPowerLevelEnum.minus_14_dbm: return 242;
                        case TransmitPowerLevelEnum.minus_13_dbm: return 243;
                        case TransmitPowerLevelEnum.minus_12_dbm: return 244;
                        case TransmitPowerLevelEnum.minus_11_dbm: return 245;
                        case TransmitPowerLevelEnum.minus_10_dbm: return 246;
                        case TransmitPowerLevelEnum.minus_9_dbm: return 247;
                        case TransmitPowerLevelEnum.minus_8_dbm: return 248;
                        case TransmitPowerLevelEnum.minus_7_dbm: return 249;
                        case TransmitPowerLevelEnum.minus_6_dbm: return 250;
                        case TransmitPowerLevelEnum.minus_5_dbm: return 251;
                        case TransmitPowerLevelEnum.minus_4_dbm: return 252;
                        case TransmitPowerLevelEnum.minus_3_dbm: return 253;
                        case TransmitPowerLevelEnum.minus_2_dbm: return 254;
                        // minus_1_dbm gives 256 − 1 = 255. This is the largest value a byte holds
                        // and the largest number any case returns.
                        case TransmitPowerLevelEnum.minus_1_dbm: return 255;
                        // The codes wrap here: plus_0_dbm returns 0, not 256, so the numbers drop
                        // from 255 back to 0 as the level rises past zero. As a result, comparing
                        // or sorting the returned numbers as unsigned values does not order levels
                        // by power. For example, −1 dBm (255) compares above +125 dBm (125).
                        case TransmitPowerLevelEnum.plus_0_dbm: return 0;
                        // Positive levels map to their own dBm figure unchanged, so plus_1_dbm
                        // returns 1. A non-negative number below 128 has the same bit pattern
                        // whether a byte is read as signed or unsigned.
                        case TransmitPowerLevelEnum.plus_1_dbm: return 1;
                        case TransmitPowerLevelEnum.plus_2_dbm: return 2;
                        case TransmitPowerLevelEnum.plus_3_dbm: return 3;
                        case TransmitPowerLevelEnum.plus_4_dbm: return 4;
                        case TransmitPowerLevelEnum.plus_5_dbm: return 5;
                        case TransmitPowerLevelEnum.plus_6_dbm: return 6;
                        case TransmitPowerLevelEnum.plus_7_dbm: return 7;
                        case TransmitPowerLevelEnum.plus_8_dbm: return 8;
                        case TransmitPowerLevelEnum.plus_9_dbm: return 9;
                        case TransmitPowerLevelEnum.plus_10_dbm: return 10;
                        case TransmitPowerLevelEnum.plus_11_dbm: return 11;
                        case TransmitPowerLevelEnum.plus_12_dbm: return 12;
                        case TransmitPowerLevelEnum.plus_13_dbm: return 13;
                        case TransmitPowerLevelEnum.plus_14_dbm: return 14;
                        case TransmitPowerLevelEnum.plus_15_dbm: return 15;
                        case TransmitPowerLevelEnum.plus_16_dbm: return 16;
                        case TransmitPowerLevelEnum.plus_17_dbm: return 17;
                        case TransmitPowerLevelEnum.plus_18_dbm: return 18;
                        case TransmitPowerLevelEnum.plus_19_dbm: return 19;
                        case TransmitPowerLevelEnum.plus_20_dbm: return 20;
                        case TransmitPowerLevelEnum.plus_21_dbm: return 21;
                        case TransmitPowerLevelEnum.plus_22_dbm: return 22;
                        case TransmitPowerLevelEnum.plus_23_dbm: return 23;
                        case TransmitPowerLevelEnum.plus_24_dbm: return 24;
                        case TransmitPowerLevelEnum.plus_25_dbm: return 25;
                        case TransmitPowerLevelEnum.plus_26_dbm: return 26;
                        case TransmitPowerLevelEnum.plus_27_dbm: return 27;
                        case TransmitPowerLevelEnum.plus_28_dbm: return 28;
                        case TransmitPowerLevelEnum.plus_29_dbm: return 29;
                        case TransmitPowerLevelEnum.plus_30_dbm: return 30;
                        case TransmitPowerLevelEnum.plus_31_dbm: return 31;
                        case TransmitPowerLevelEnum.plus_32_dbm: return 32;
                        case TransmitPowerLevelEnum.plus_33_dbm: return 33;
                        case TransmitPowerLevelEnum.plus_34_dbm: return 34;
                        case TransmitPowerLevelEnum.plus_35_dbm: return 35;
                        case TransmitPowerLevelEnum.plus_36_dbm: return 36;
                        case TransmitPowerLevelEnum.plus_37_dbm: return 37;
                        case TransmitPowerLevelEnum.plus_38_dbm: return 38;
                        case TransmitPowerLevelEnum.plus_39_dbm: return 39;
                        case TransmitPowerLevelEnum.plus_40_dbm: return 40;
                        case TransmitPowerLevelEnum.plus_41_dbm: return 41;
                        case TransmitPowerLevelEnum.plus_42_dbm: return 42;
                        case TransmitPowerLevelEnum.plus_43_dbm: return 43;
                        case TransmitPowerLevelEnum.plus_44_dbm: return 44;
                        case TransmitPowerLevelEnum.plus_45_dbm: return 45;
                        case TransmitPowerLevelEnum.plus_46_dbm: return 46;
                        case TransmitPowerLevelEnum.plus_47_dbm: return 47;
                        case TransmitPowerLevelEnum.plus_48_dbm: return 48;
                        case TransmitPowerLevelEnum.plus_49_dbm: return 49;
                        case TransmitPowerLevelEnum.plus_50_dbm: return 50;
                        case TransmitPowerLevelEnum.plus_51_dbm: return 51;
                        case TransmitPowerLevelEnum.plus_52_dbm: return 52;
                        case TransmitPowerLevelEnum.plus_53_dbm: return 53;
                        case TransmitPowerLevelEnum.plus_54_dbm: return 54;
                        case TransmitPowerLevelEnum.plus_55_dbm: return 55;
                        case TransmitPowerLevelEnum.plus_56_dbm: return 56;
                        case TransmitPowerLevelEnum.plus_57_dbm: return 57;
                        case TransmitPowerLevelEnum.plus_58_dbm: return 58;
                        case TransmitPowerLevelEnum.plus_59_dbm: return 59;
                        case TransmitPowerLevelEnum.plus_60_dbm: return 60;
                        case TransmitPowerLevelEnum.plus_61_dbm: return 61;
                        case TransmitPowerLevelEnum.plus_62_dbm: return 62;
                        // plus_63_dbm returns 63. The identity rule runs unbroken up to the last
                        // case, so for any code from 0 to 125 the number is itself the dBm figure
                        // and needs no offset when read back.
                        case TransmitPowerLevelEnum.plus_63_dbm: return 63;
                        case TransmitPowerLevelEnum.plus_64_dbm: return 64;
                        case TransmitPowerLevelEnum.plus_65_dbm: return 65;
                        case TransmitPowerLevelEnum.plus_66_dbm: return 66;
                        case TransmitPowerLevelEnum.plus_67_dbm: return 67;
                        case TransmitPowerLevelEnum.plus_68_dbm: return 68;
                        case TransmitPowerLevelEnum.plus_69_dbm: return 69;
                        case TransmitPowerLevelEnum.plus_70_dbm: return 70;
                        case TransmitPowerLevelEnum.plus_71_dbm: return 71;
                        case TransmitPowerLevelEnum.plus_72_dbm: return 72;
                        case TransmitPowerLevelEnum.plus_73_dbm: return 73;
                        case TransmitPowerLevelEnum.plus_74_dbm: return 74;
                        case TransmitPowerLevelEnum.plus_75_dbm: return 75;
                        case TransmitPowerLevelEnum.plus_76_dbm: return 76;
                        case TransmitPowerLevelEnum.plus_77_dbm: return 77;
                        case TransmitPowerLevelEnum.plus_78_dbm: return 78;
                        case TransmitPowerLevelEnum.plus_79_dbm: return 79;
                        case TransmitPowerLevelEnum.plus_80_dbm: return 80;
                        case TransmitPowerLevelEnum.plus_81_dbm: return 81;
                        case TransmitPowerLevelEnum.plus_82_dbm: return 82;
                        case TransmitPowerLevelEnum.plus_83_dbm: return 83;
                        case TransmitPowerLevelEnum.plus_84_dbm: return 84;
                        case TransmitPowerLevelEnum.plus_85_dbm: return 85;
                        case TransmitPowerLevelEnum.plus_86_dbm: return 86;
                        case TransmitPowerLevelEnum.plus_87_dbm: return 87;
                        case TransmitPowerLevelEnum.plus_88_dbm: return 88;
                        case TransmitPowerLevelEnum.plus_89_dbm: return 89;
                        case TransmitPowerLevelEnum.plus_90_dbm: return 90;
                        case TransmitPowerLevelEnum.plus_91_dbm: return 91;
                        case TransmitPowerLevelEnum.plus_92_dbm: return 92;
                        case TransmitPowerLevelEnum.plus_93_dbm: return 93;
                        case TransmitPowerLevelEnum.plus_94_dbm: return 94;
                        case TransmitPowerLevelEnum.plus_95_dbm: return 95;
                        case TransmitPowerLevelEnum.plus_96_dbm: return 96;
                        case TransmitPowerLevelEnum.plus_97_dbm: return 97;
                        case TransmitPowerLevelEnum.plus_98_dbm: return 98;
                        case TransmitPowerLevelEnum.plus_99_dbm: return 99;
                        case TransmitPowerLevelEnum.plus_100_dbm: return 100;
                        case TransmitPowerLevelEnum.plus_101_dbm: return 101;
                        case TransmitPowerLevelEnum.plus_102_dbm: return 102;
                        case TransmitPowerLevelEnum.plus_103_dbm: return 103;
                        case TransmitPowerLevelEnum.plus_104_dbm: return 104;
                        case TransmitPowerLevelEnum.plus_105_dbm: return 105;
                        case TransmitPowerLevelEnum.plus_106_dbm: return 106;
                        case TransmitPowerLevelEnum.plus_107_dbm: return 107;
                        case TransmitPowerLevelEnum.plus_108_dbm: return 108;
                        case TransmitPowerLevelEnum.plus_109_dbm: return 109;
                        case TransmitPowerLevelEnum.plus_110_dbm: return 110;
                        case TransmitPowerLevelEnum.plus_111_dbm: return 111;
                        case TransmitPowerLevelEnum.plus_112_dbm: return 112;
                        case TransmitPowerLevelEnum.plus_113_dbm: return 113;
                        case TransmitPowerLevelEnum.plus_114_dbm: return 114;
                        case TransmitPowerLevelEnum.plus_115_dbm: return 115;
                        case TransmitPowerLevelEnum.plus_116_dbm: return 116;
                        case TransmitPowerLevelEnum.plus_117_dbm: return 117;
                        case TransmitPowerLevelEnum.plus_118_dbm: return 118;
                        case TransmitPowerLevelEnum.plus_119_dbm: return 119;
                        case TransmitPowerLevelEnum.plus_120_dbm: return 120;
                        case TransmitPowerLevelEnum.plus_121_dbm: return 121;
                        case TransmitPowerLevelEnum.plus_122_dbm: return 122;
                        case TransmitPowerLevelEnum.plus_123_dbm: return 123;
                        case TransmitPowerLevelEnum.plus_124_dbm: return 124;
                        // 125 is the highest positive level code. The two values above it, 126 and
                        // 127, already belong to the status members, so the positive run cannot be
                        // extended without clashing with them.
                        case TransmitPowerLevelEnum.plus_125_dbm: return 125;
                    }
                    // This line is reached only when enumItem matches no label, for example an
                    // integer cast to TransmitPowerLevelEnum that has no named member.
                    // uint.MaxValue is 4294967295, which lies outside 0–255, so a caller can
                    // detect it by testing for values above 255. An unchecked cast of this result
                    // to byte keeps only the low eight bits and yields 255, the same code as
                    // minus_1_dbm, so that test has to come before any narrowing.
                    return uint.MaxValue;
                }
            }
        }
    }
}
