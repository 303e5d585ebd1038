/*
 * Turns a raw unsigned number into a member of TransmitPowerLevel8dpskEnum, a nested enum whose
 * member names give a power level in dBm. The single static method compares the number against a
 * fixed set of constants and returns the enum member paired with the first match. Recognised
 * numbers fall into two runs: 0x00 to 0x14, named 0 to 20 dBm, and 0x9C to 0xFF, named -100 to -1
 * dBm. Any other number gets the InvalidTransmitPowerLevel8dpskValue member instead of an
 * exception. The method keeps no state, so callers may use it in any order and from any number of
 * threads.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// TransmitPowerLevel8dpsk Info
            /// </summary>
            public static partial class TransmitPowerLevel8dpskInfo
            {
                /// <summary>
                /// Takes the value as a uint and checks it as given, with no masking or narrowing
                /// to a byte. There are 121 equality tests in one if/else-if chain, and each test
                /// returns at once, so an unknown value runs through all 121 tests before reaching
                /// the fallback. The two runs of constants match reading the low eight bits as a
                /// signed two's-complement byte. For example, 0x9C is 156, and 156 - 256 = -100,
                /// which gives Tx_PWR_Level_MINUS_100_dBm. Likewise 0xFF is 255, and 255 - 256 =
                /// -1, which gives Tx_PWR_Level_MINUS_1_dBm. A caller that needs the number of dBm
                /// has to work from the returned member, because the method returns no integer.
                /// </summary>
                public static CommandCompleteForReadEnhancedTransmitPowerLevel.UserFieldsWrapper.TransmitPowerLevel8dpskEnum ValueToTransmitPowerLevel8dpsk(uint value)
                {
                    // In the positive run, from 0x00 to 0x14, the hex value equals the level in
                    // the member name. For example, 0x0A is 10 and returns Tx_PWR_Level_10_dBm,
                    // and 0x14 is 20 and returns Tx_PWR_Level_20_dBm. The negative run starts at
                    // 0x9C and each step of one adds one dBm. For example, 0xC4 is 196, and 196 -
                    // 256 = -60, which gives Tx_PWR_Level_MINUS_60_dBm. No two tests share a
                    // constant, so reordering the branches would not change any result. To add a
                    // value, you need a new branch and a matching member in the enum.
                    if (value == 0x00) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_0_dBm;
                    else if (value == 0x01) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_1_dBm;
                    else if (value == 0x02) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_2_dBm;
                    else if (value == 0x03) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_3_dBm;
                    else if (value == 0x04) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_4_dBm;
                    else if (value == 0x05) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_5_dBm;
                    else if (value == 0x06) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_6_dBm;
                    else if (value == 0x07) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_7_dBm;
                    else if (value == 0x08) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_8_dBm;
                    else if (value == 0x09) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_9_dBm;
                    else if (value == 0x0A) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_10_dBm;
                    else if (value == 0x0B) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_11_dBm;
                    else if (value == 0x0C) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_12_dBm;
                    else if (value == 0x0D) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_13_dBm;
                    else if (value == 0x0E) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_14_dBm;
                    else if (value == 0x0F) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_15_dBm;
                    else if (value == 0x10) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_16_dBm;
                    else if (value == 0x11) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_17_dBm;
                    else if (value == 0x12) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_18_dBm;
                    else if (value == 0x13) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_19_dBm;
                    else if (value == 0x14) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_20_dBm;
                    else if (value == 0x9C) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_100_dBm;
                    else if (value == 0x9D) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_99_dBm;
                    else if (value == 0x9E) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_98_dBm;
                    else if (value == 0x9F) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_97_dBm;
                    else if (value == 0xA0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_96_dBm;
                    else if (value == 0xA1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_95_dBm;
                    else if (value == 0xA2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_94_dBm;
                    else if (value == 0xA3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_93_dBm;
                    else if (value == 0xA4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_92_dBm;
                    else if (value == 0xA5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_91_dBm;
                    else if (value == 0xA6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_90_dBm;
                    else if (value == 0xA7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_89_dBm;
                    else if (value == 0xA8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_88_dBm;
                    else if (value == 0xA9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_87_dBm;
                    else if (value == 0xAA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_86_dBm;
                    else if (value == 0xAB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_85_dBm;
                    else if (value == 0xAC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_84_dBm;
                    else if (value == 0xAD) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_83_dBm;
                    else if (value == 0xAE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_82_dBm;
                    else if (value == 0xAF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_81_dBm;
                    else if (value == 0xB0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_80_dBm;
                    else if (value == 0xB1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_79_dBm;
                    else if (value == 0xB2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_78_dBm;
                    else if (value == 0xB3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_77_dBm;
                    else if (value == 0xB4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_76_dBm;
                    else if (value == 0xB5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_75_dBm;
                    else if (value == 0xB6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_74_dBm;
                    else if (value == 0xB7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_73_dBm;
                    else if (value == 0xB8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_72_dBm;
                    else if (value == 0xB9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_71_dBm;
                    else if (value == 0xBA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_70_dBm;
                    else if (value == 0xBB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_69_dBm;
                    else if (value == 0xBC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_68_dBm;
                    else if (value == 0xBD) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_67_dBm;
                    else if (value == 0xBE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_66_dBm;
                    else if (value == 0xBF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_65_dBm;
                    else if (value == 0xC0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_64_dBm;
                    else if (value == 0xC1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_63_dBm;
                    else if (value == 0xC2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_62_dBm;
                    else if (value == 0xC3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_61_dBm;
                    else if (value == 0xC4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_60_dBm;
                    else if (value == 0xC5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_59_dBm;
                    else if (value == 0xC6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_58_dBm;
                    else if (value == 0xC7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_57_dBm;
                    else if (value == 0xC8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_56_dBm;
                    else if (value == 0xC9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_55_dBm;
                    else if (value == 0xCA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_54_dBm;
                    else if (value == 0xCB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_53_dBm;
                    else if (value == 0xCC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_52_dBm;
                    else if (value == 0xCD) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_51_dBm;
                    else if (value == 0xCE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_50_dBm;
                    else if (value == 0xCF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_49_dBm;
                    else if (value == 0xD0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_48_dBm;
                    else if (value == 0xD1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_47_dBm;
                    else if (value == 0xD2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_46_dBm;
                    else if (value == 0xD3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_45_dBm;
                    else if (value == 0xD4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_44_dBm;
                    else if (value == 0xD5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_43_dBm;
                    else if (value == 0xD6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_42_dBm;
                    else if (value == 0xD7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_41_dBm;
                    else if (value == 0xD8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_40_dBm;
                    else if (value == 0xD9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_39_dBm;
                    else if (value == 0xDA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_38_dBm;
                    else if (value == 0xDB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_37_dBm;
                    else if (value == 0xDC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_36_dBm;
                    else if (value == 0xDD) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_35_dBm;
                    else if (value == 0xDE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_34_dBm;
                    else if (value == 0xDF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_33_dBm;
                    else if (value == 0xE0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_32_dBm;
                    else if (value == 0xE1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_31_dBm;
                    else if (value == 0xE2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_30_dBm;
                    else if (value == 0xE3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_29_dBm;
                    else if (value == 0xE4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_28_dBm;
                    else if (value == 0xE5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_27_dBm;
                    else if (value == 0xE6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_26_dBm;
                    else if (value == 0xE7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_25_dBm;
                    else if (value == 0xE8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_24_dBm;
                    else if (value == 0xE9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_23_dBm;
                    else if (value == 0xEA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_22_dBm;
                    else if (value == 0xEB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_21_dBm;
                    else if (value == 0xEC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_20_dBm;
                    else if (value == 0xED) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_19_dBm;
                    else if (value == 0xEE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_18_dBm;
                    else if (value == 0xEF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_17_dBm;
                    else if (value == 0xF0) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_16_dBm;
                    else if (value == 0xF1) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_15_dBm;
                    else if (value == 0xF2) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_14_dBm;
                    else if (value == 0xF3) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_13_dBm;
                    else if (value == 0xF4) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_12_dBm;
                    else if (value == 0xF5) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_11_dBm;
                    else if (value == 0xF6) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_10_dBm;
                    else if (value == 0xF7) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_9_dBm;
                    else if (value == 0xF8) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_8_dBm;
                    else if (value == 0xF9) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_7_dBm;
                    else if (value == 0xFA) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_6_dBm;
                    else if (value == 0xFB) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_5_dBm;
                    else if (value == 0xFC) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_4_dBm;
                    else if (value == 0xFD) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_3_dBm;
                    else if (value == 0xFE) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_2_dBm;
                    else if (value == 0xFF) return TransmitPowerLevel8dpskEnum.Tx_PWR_Level_MINUS_1_dBm;
                    // Reached only when no test above matched. That covers 0x15 through 0x9B,
                    // which under the signed-byte reading would be +21 to +127 and -128 to -101
                    // dBm. It also covers every value above 0xFF. For example, 0x15 (21) and 0x9B
                    // (155, which would be -101) both land here. So does 0x100 (256), because its
                    // high bits are not stripped, so it is not treated as 0x00. Callers have to
                    // check for this member themselves, since no exception is thrown.
                    return TransmitPowerLevel8dpskEnum.InvalidTransmitPowerLevel8dpskValue;
                }
            }
            
        }
    }
}
