/*
 * Translates a raw numeric field value from the read enhanced transmit power level event into a
 * named DQPSK transmit power level, in whole-dBm steps from -100 to +20. The method is a stateless
 * static lookup, so it can be called at any time with any uint and needs no setup. Levels 0
 * through 20 are stored directly as 0x00 to 0x14. Levels -100 through -1 use 0x9C to 0xFF, which
 * is the two's-complement reading of a single byte. Any other input, meaning bytes 0x15 to 0x9B or
 * anything above 0xFF, returns the invalid marker instead of throwing, so callers must check for
 * it.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Command Complete For Read Enhanced Transmit Power Level.
    /// 
    /// This class wraps the command complete event for read enhanced transmit power
    /// level packet.
    /// </summary>
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        /// <summary>
        /// This inner class wraps the user fields of the command complete for
        /// read enhanced transmit power level event.
        /// </summary>
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// This helper class provides the definitions and helper utilities
            /// for the transmit power level DQPSK field of the command complete for
            /// read enhanced transmit power level BT packet.
            /// </summary>
            public static partial class TransmitPowerLevelDqpskInfo
            {
                /// <summary>
                /// Converts a raw value to the matching transmit power level DQPSK value.
                /// </summary>
                public static TransmitPowerLevelDqpskEnum ValueToTransmitPowerLevelDqpsk(uint value)
                {
                    // The switch compares the whole 32-bit value with no masking or sign handling,
                    // so only the unsigned byte forms 0 to 255 can hit a case. For example, a
                    // signed byte of -1 widened to int and cast to uint becomes 0xFFFFFFFF, does
                    // not equal 0xFF, and falls through to the default.
                    switch (value)
                    {
                        // Start of the non-negative block, where the raw value equals the level in
                        // dBm with no offset because the byte's top bit is clear: 0x00 gives 0
                        // dBm, and each step of one in the raw value adds one dBm up to 0x14.
                        case 0x00:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_0_dBm;
                        case 0x01:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_1_dBm;
                        case 0x02:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_2_dBm;
                        case 0x03:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_3_dBm;
                        // Worked example: raw 0x04 is decimal 4, so the level is +4 dBm; the same
                        // identity holds for every case up to 0x14.
                        case 0x04:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_4_dBm;
                        case 0x05:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_5_dBm;
                        case 0x06:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_6_dBm;
                        case 0x07:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_7_dBm;
                        case 0x08:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_8_dBm;
                        case 0x09:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_9_dBm;
                        // The hex labels move from digits to letters here, but the run does not
                        // skip: 0x0A is decimal 10, so this case is +10 dBm and directly follows
                        // 0x09 at +9 dBm.
                        case 0x0A:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_10_dBm;
                        case 0x0B:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_11_dBm;
                        case 0x0C:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_12_dBm;
                        case 0x0D:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_13_dBm;
                        case 0x0E:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_14_dBm;
                        // 0x0F is decimal 15; the next label, 0x10, is 16, so the sequence stays
                        // continuous across the hex digit carry.
                        case 0x0F:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_15_dBm;
                        case 0x10:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_16_dBm;
                        case 0x11:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_17_dBm;
                        case 0x12:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_18_dBm;
                        case 0x13:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_19_dBm;
                        // 0x14, decimal 20, is the highest positive level in the table. Raw values
                        // 0x15 through 0x9B (21 to 155) have no case and reach the default, which
                        // leaves a gap between +20 dBm and -100 dBm that a caller sees only as the
                        // invalid marker.
                        case 0x14:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_20_dBm;
                        // Start of the negative block: each raw byte here is read as a signed
                        // two's-complement value, so level = raw - 256. Worked example: 0x9C is
                        // 156, and 156 - 256 = -100 dBm, the lowest level this method can return.
                        case 0x9C:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_100_dBm;
                        case 0x9D:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_99_dBm;
                        case 0x9E:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_98_dBm;
                        case 0x9F:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_97_dBm;
                        case 0xA0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_96_dBm;
                        case 0xA1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_95_dBm;
                        case 0xA2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_94_dBm;
                        case 0xA3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_93_dBm;
                        case 0xA4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_92_dBm;
                        case 0xA5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_91_dBm;
                        // Check of the offset rule: 0xA6 is 166, and 166 - 256 = -90, so ten raw
                        // steps above 0x9C give ten dBm above -100.
                        case 0xA6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_90_dBm;
                        case 0xA7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_89_dBm;
                        case 0xA8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_88_dBm;
                        case 0xA9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_87_dBm;
                        case 0xAA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_86_dBm;
                        case 0xAB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_85_dBm;
                        case 0xAC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_84_dBm;
                        case 0xAD:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_83_dBm;
                        case 0xAE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_82_dBm;
                        case 0xAF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_81_dBm;
                        // 0xB0 is 176, and 176 - 256 = -80. Raw value and level rise one-for-one
                        // through the whole negative block, so any entry can be checked with the
                        // same subtraction.
                        case 0xB0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_80_dBm;
                        case 0xB1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_79_dBm;
                        case 0xB2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_78_dBm;
                        case 0xB3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_77_dBm;
                        case 0xB4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_76_dBm;
                        case 0xB5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_75_dBm;
                        case 0xB6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_74_dBm;
                        case 0xB7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_73_dBm;
                        case 0xB8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_72_dBm;
                        case 0xB9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_71_dBm;
                        // 0xBA is 186, giving 186 - 256 = -70 dBm.
                        case 0xBA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_70_dBm;
                        case 0xBB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_69_dBm;
                        case 0xBC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_68_dBm;
                        case 0xBD:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_67_dBm;
                        case 0xBE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_66_dBm;
                        case 0xBF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_65_dBm;
                        case 0xC0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_64_dBm;
                        case 0xC1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_63_dBm;
                        case 0xC2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_62_dBm;
                        case 0xC3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_61_dBm;
                        // 0xC4 is 196, giving 196 - 256 = -60 dBm; the spacing of ten raw units
                        // per ten dBm continues unchanged.
                        case 0xC4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_60_dBm;
                        case 0xC5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_59_dBm;
                        case 0xC6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_58_dBm;
                        case 0xC7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_57_dBm;
                        case 0xC8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_56_dBm;
                        case 0xC9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_55_dBm;
                        case 0xCA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_54_dBm;
                        case 0xCB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_53_dBm;
                        case 0xCC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_52_dBm;
                        case 0xCD:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_51_dBm;
                        // 0xCE is 206, giving 206 - 256 = -50 dBm, the midpoint of the negative
                        // block's range of -100 to -1.
                        case 0xCE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_50_dBm;
                        case 0xCF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_49_dBm;
                        case 0xD0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_48_dBm;
                        case 0xD1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_47_dBm;
                        case 0xD2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_46_dBm;
                        case 0xD3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_45_dBm;
                        case 0xD4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_44_dBm;
                        case 0xD5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_43_dBm;
                        case 0xD6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_42_dBm;
                        case 0xD7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_41_dBm;
                        // 0xD8 is 216, giving 216 - 256 = -40 dBm.
                        case 0xD8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_40_dBm;
                        case 0xD9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_39_dBm;
                        case 0xDA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_38_dBm;
                        case 0xDB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_37_dBm;
                        case 0xDC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_36_dBm;
                        case 0xDD:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_35_dBm;
                        case 0xDE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_34_dBm;
                        case 0xDF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_33_dBm;
                        case 0xE0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_32_dBm;
                        case 0xE1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_31_dBm;
                        // 0xE2 is 226, giving 226 - 256 = -30 dBm.
                        case 0xE2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_30_dBm;
                        case 0xE3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_29_dBm;
                        case 0xE4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_28_dBm;
                        case 0xE5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_27_dBm;
                        case 0xE6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_26_dBm;
                        case 0xE7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_25_dBm;
                        case 0xE8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_24_dBm;
                        case 0xE9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_23_dBm;
                        case 0xEA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_22_dBm;
                        case 0xEB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_21_dBm;
                        // 0xEC is 236, giving 236 - 256 = -20 dBm. The raw value happens to equal
                        // 256 minus the magnitude, which is another way to read every negative
                        // case: magnitude = 256 - raw.
                        case 0xEC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_20_dBm;
                        case 0xED:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_19_dBm;
                        case 0xEE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_18_dBm;
                        case 0xEF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_17_dBm;
                        case 0xF0:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_16_dBm;
                        case 0xF1:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_15_dBm;
                        case 0xF2:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_14_dBm;
                        case 0xF3:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_13_dBm;
                        case 0xF4:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_12_dBm;
                        case 0xF5:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_11_dBm;
                        // 0xF6 is 246, giving 246 - 256 = -10 dBm; from here the last ten cases
                        // run down to -1.
                        case 0xF6:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_10_dBm;
                        case 0xF7:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_9_dBm;
                        case 0xF8:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_8_dBm;
                        case 0xF9:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_7_dBm;
                        // 0xFA is 250, giving 250 - 256 = -6 dBm, or by the other form, 256 - 250
                        // = 6 dBm below zero.
                        case 0xFA:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_6_dBm;
                        case 0xFB:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_5_dBm;
                        case 0xFC:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_4_dBm;
                        case 0xFD:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_3_dBm;
                        // 0xFE is 254, giving -2 dBm.
                        case 0xFE:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_2_dBm;
                        // 0xFF, the largest byte value at 255, gives 255 - 256 = -1 dBm. In
                        // signed-byte terms it sits directly below 0x00 at 0 dBm, so the two
                        // blocks together form one continuous signed range from -100 to +20 with
                        // nothing missing inside it.
                        case 0xFF:
                            return TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_1_dBm;
                        // Reached by every input with no case: the raw gap 0x15 to 0x9B, which
                        // lies below -100 or above +20 when read as a signed byte, and every value
                        // above 0xFF. Because the method returns this marker instead of raising an
                        // exception, a caller that uses the result as a real level without
                        // comparing it against the marker first will carry the failed conversion
                        // forward silently.
                        default:
                            // Default value means conversion failed. This is NOT a valid value.
                            return TransmitPowerLevelDqpskEnum.InvalidTransmitPowerLevelDqpskValue;
                    }
                }
            }
        }
    }
}
