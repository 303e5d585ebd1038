/*
 * Converts a Transmit_Power_Level_8DPSK enum member into the raw unsigned number used for it, as a
 * static helper nested in the user-fields part of the
 * CommandCompleteForReadEnhancedTransmitPowerLevel packet class. The single method holds no state
 * and needs no setup, so it can be called at any time and from any thread. It tests the argument
 * against one member after another and returns at the first match. Levels from 0 to 20 dBm come
 * back as their own number, while levels from -100 to -1 dBm come back as 256 plus the level,
 * which is the bit pattern of that level as an 8-bit two's-complement signed byte. An argument
 * that matches no test ends in a debug assertion and a sentinel result.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : SELSATRO.Framework.PacketBase
    {
        public  partial class UserFieldsWrapper
        {
            public static partial class TransmitPowerLevel8dpskInfo
            {
                //Transmit_Power_Level_8DPSK  :-  The meaning of the Transmit_Power_Level_8DPSK for LE is the same as what it is for BR.
                public static uint TransmitPowerLevel8dpskToValue(TransmitPowerLevel8dpskEnum enumItem)
                {
                    // Each test compares against a different member and returns at once, so the
                    // first match decides the result and no later line runs. For a 0 dBm argument
                    // the very first test returns 0. The non-negative block comes first, but every
                    // member appears only once, so the order of the tests changes how many
                    // comparisons are made, not which value comes back.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_0_dBm) return 0;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_1_dBm) return 1;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_2_dBm) return 2;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_3_dBm) return 3;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_4_dBm) return 4;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_5_dBm) return 5;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_6_dBm) return 6;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_7_dBm) return 7;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_8_dBm) return 8;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_9_dBm) return 9;
                    // In this block the result equals the level. For example, Tx_PWR_Level_10_dBm
                    // returns 10, and 10 read as a signed byte is still +10 because it is below
                    // 128. No conversion is needed for any level from 0 to 20 in either direction.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_10_dBm) return 10;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_11_dBm) return 11;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_12_dBm) return 12;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_13_dBm) return 13;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_14_dBm) return 14;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_15_dBm) return 15;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_16_dBm) return 16;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_17_dBm) return 17;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_18_dBm) return 18;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_19_dBm) return 19;
                    // 20 dBm is the highest level tested. No argument produces a value from 21 to
                    // 155, because the next block starts at 156. A caller that receives a number
                    // in that gap did not get it from this method.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_20_dBm) return 20; 
                    // Negative levels are stored as 256 plus the level: -100 + 256 = 156. Turning
                    // such a value back into dBm means subtracting 256 from any value above 127,
                    // so 156 - 256 = -100. Because the result is a uint and not a byte, the offset
                    // has to be added by hand and no sign extension happens.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_100_dBm) return 156;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_99_dBm) return 157;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_98_dBm) return 158;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_97_dBm) return 159;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_96_dBm) return 160;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_95_dBm) return 161;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_94_dBm) return 162;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_93_dBm) return 163;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_92_dBm) return 164;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_91_dBm) return 165;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_90_dBm) return 166;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_89_dBm) return 167;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_88_dBm) return 168;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_87_dBm) return 169;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_86_dBm) return 170;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_85_dBm) return 171;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_84_dBm) return 172;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_83_dBm) return 173;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_82_dBm) return 174;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_81_dBm) return 175;
                    // Worked case in the middle of the negative block: -80 dBm gives 256 - 80 =
                    // 176, and 176 - 256 brings back -80. Each line below it moves up by one dBm
                    // and by one in the result.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_80_dBm) return 176;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_79_dBm) return 177;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_78_dBm) return 178;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_77_dBm) return 179;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_76_dBm) return 180;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_75_dBm) return 181;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_74_dBm) return 182;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_73_dBm) return 183;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_72_dBm) return 184;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_71_dBm) return 185;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_70_dBm) return 186;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_69_dBm) return 187;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_68_dBm) return 188;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_67_dBm) return 189;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_66_dBm) return 190;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_65_dBm) return 191;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_64_dBm) return 192;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_63_dBm) return 193;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_62_dBm) return 194;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_61_dBm) return 195;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_60_dBm) return 196;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_59_dBm) return 197;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_58_dBm) return 198;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_57_dBm) return 199;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_56_dBm) return 200;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_55_dBm) return 201;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_54_dBm) return 202;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_53_dBm) return 203;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_52_dBm) return 204;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_51_dBm) return 205;
                    // Same rule: -50 dBm maps to 206, which is 0xCE in hex. That is the byte a
                    // signed 8-bit field would hold for -50.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_50_dBm) return 206;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_49_dBm) return 207;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_48_dBm) return 208;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_47_dBm) return 209;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_46_dBm) return 210;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_45_dBm) return 211;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_44_dBm) return 212;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_43_dBm) return 213;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_42_dBm) return 214;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_41_dBm) return 215;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_40_dBm) return 216;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_39_dBm) return 217;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_38_dBm) return 218;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_37_dBm) return 219;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_36_dBm) return 220;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_35_dBm) return 221;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_34_dBm) return 222;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_33_dBm) return 223;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_32_dBm) return 224;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_31_dBm) return 225;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_30_dBm) return 226;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_29_dBm) return 227;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_28_dBm) return 228;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_27_dBm) return 229;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_26_dBm) return 230;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_25_dBm) return 231;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_24_dBm) return 232;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_23_dBm) return 233;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_22_dBm) return 234;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_21_dBm) return 235;
                    // -20 dBm maps to 236 (0xEC). The step from one line to the next stays exactly
                    // one all the way, so the value minus 256 always gives back the level.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_20_dBm) return 236;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_19_dBm) return 237;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_18_dBm) return 238;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_17_dBm) return 239;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_16_dBm) return 240;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_15_dBm) return 241;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_14_dBm) return 242;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_13_dBm) return 243;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_12_dBm) return 244;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_11_dBm) return 245;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_10_dBm) return 246;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_9_dBm) return 247;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_8_dBm) return 248;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_7_dBm) return 249;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_6_dBm) return 250;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_5_dBm) return 251;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_4_dBm) return 252;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_3_dBm) return 253;
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_2_dBm) return 254;
                    // -1 dBm maps to 255 (0xFF, all bits set), the largest value this method
                    // returns for a real level. From -100 at 156 up to here, the negative block
                    // holds exactly 100 results, one for each level, with no gaps and no repeats.
                    if (enumItem == TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_1_dBm) return 255;
 
                    // Reached only when the argument matched none of the tests above, for example
                    // an integer cast to the enum type that names no listed level. Debug.Assert is
                    // conditional on the DEBUG symbol, so a debug build reports an assertion
                    // failure here. In a release build the call is compiled out and execution goes
                    // straight to the return.
                    System.Diagnostics.Debug.Assert(false);
                    // uint.MaxValue (4294967295) is far above 255, the largest value for any real
                    // level. A caller that checks for it can tell a failed lookup apart from every
                    // valid level, since no mapped level produces this number.
                    return uint.MaxValue;
                }

            }
        }
    }
}
