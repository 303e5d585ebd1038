/*
 * Translates a raw unsigned code into a DeltaEnum member by reading the code as an eight-bit
 * two's-complement signed number. Codes 0x80 through 0xFF become minus_128_dBm through
 * minus_1_dBm, and codes 0x00 through 0x7E become plus_0_dBm through plus_126_dBm, one dB per
 * step. ValueToDelta is the only member here. It is static, keeps no state and depends on no call
 * order. Any input with no matching case, including 0x7F and every value above 0xFF, yields
 * DeltaEnum.InvalidDeltaValue instead of an exception.
 */
namespace SELSATRO.CYNENIA.BT.Packets {
    using SELSATRO.Framework;

    public partial class LlPowerControlReq : PacketBase {
        public partial class UserFieldsWrapper {

            public static partial class DeltaInfo {
                /// <summary>
                /// Gets its result from a single constant switch, with no arithmetic, so each
                /// listed code maps to exactly one member and the cost does not depend on the
                /// input. Because the parameter is a uint, a caller holding a signed byte must pass
                /// its unsigned bit pattern. The sbyte -3 is the byte 0xFD and matches here as 253.
                /// An unchecked cast of the sbyte -3 straight to uint gives 0xFFFFFFFD, which
                /// matches no case and returns InvalidDeltaValue.
                /// </summary>
                public static DeltaEnum ValueToDelta(uint value) {
                    // The switch compares the whole 32-bit value and does not mask it to its low
                    // byte first, so only inputs from 0 to 0xFF can reach a named member. Every
                    // case label is a distinct constant, so the textual order of the cases does
                    // not affect the result. Listing the negative block first changes only
                    // readability.
                    switch(value) {
                        // The negative block starts here at the lowest code. Read as a signed
                        // byte, a code at or above 0x80 is its unsigned value minus 256: 0x80 is
                        // 128, and 128 minus 256 gives -128, the member returned here. Each
                        // following case raises the code by one and the dB figure by one.
                        case 0x80: return DeltaEnum.minus_128_dBm;
                        case 0x81: return DeltaEnum.minus_127_dBm;
                        case 0x82: return DeltaEnum.minus_126_dBm;
                        case 0x83: return DeltaEnum.minus_125_dBm;
                        case 0x84: return DeltaEnum.minus_124_dBm;
                        case 0x85: return DeltaEnum.minus_123_dBm;
                        case 0x86: return DeltaEnum.minus_122_dBm;
                        case 0x87: return DeltaEnum.minus_121_dBm;
                        case 0x88: return DeltaEnum.minus_120_dBm;
                        case 0x89: return DeltaEnum.minus_119_dBm;
                        case 0x8A: return DeltaEnum.minus_118_dBm;
                        case 0x8B: return DeltaEnum.minus_117_dBm;
                        case 0x8C: return DeltaEnum.minus_116_dBm;
                        case 0x8D: return DeltaEnum.minus_115_dBm;
                        case 0x8E: return DeltaEnum.minus_114_dBm;
                        case 0x8F: return DeltaEnum.minus_113_dBm;
                        case 0x90: return DeltaEnum.minus_112_dBm;
                        case 0x91: return DeltaEnum.minus_111_dBm;
                        case 0x92: return DeltaEnum.minus_110_dBm;
                        case 0x93: return DeltaEnum.minus_109_dBm;
                        case 0x94: return DeltaEnum.minus_108_dBm;
                        case 0x95: return DeltaEnum.minus_107_dBm;
                        case 0x96: return DeltaEnum.minus_106_dBm;
                        case 0x97: return DeltaEnum.minus_105_dBm;
                        case 0x98: return DeltaEnum.minus_104_dBm;
                        case 0x99: return DeltaEnum.minus_103_dBm;
                        case 0x9A: return DeltaEnum.minus_102_dBm;
                        case 0x9B: return DeltaEnum.minus_101_dBm;
                        case 0x9C: return DeltaEnum.minus_100_dBm;
                        case 0x9D: return DeltaEnum.minus_99_dBm;
                        case 0x9E: return DeltaEnum.minus_98_dBm;
                        // Worked check inside the negative block: 0x9F is 159, and 159 minus 256
                        // gives -97, which matches minus_97_dBm below. If a maintainer adds or
                        // renames a member, the code and the dB figure in its name should still
                        // differ by exactly 256 in this range.
                        case 0x9F: return DeltaEnum.minus_97_dBm;
                        case 0xA0: return DeltaEnum.minus_96_dBm;
                        case 0xA1: return DeltaEnum.minus_95_dBm;
                        case 0xA2: return DeltaEnum.minus_94_dBm;
                        case 0xA3: return DeltaEnum.minus_93_dBm;
                        case 0xA4: return DeltaEnum.minus_92_dBm;
                        case 0xA5: return DeltaEnum.minus_91_dBm;
                        case 0xA6: return DeltaEnum.minus_90_dBm;
                        case 0xA7: return DeltaEnum.minus_89_dBm;
                        case 0xA8: return DeltaEnum.minus_88_dBm;
                        case 0xA9: return DeltaEnum.minus_87_dBm;
                        case 0xAA: return DeltaEnum.minus_86_dBm;
                        case 0xAB: return DeltaEnum.minus_85_dBm;
                        case 0xAC: return DeltaEnum.minus_84_dBm;
                        case 0xAD: return DeltaEnum.minus_83_dBm;
                        case 0xAE: return DeltaEnum.minus_82_dBm;
                        case 0xAF: return DeltaEnum.minus_81_dBm;
                        case 0xB0: return DeltaEnum.minus_80_dBm;
                        case 0xB1: return DeltaEnum.minus_79_dBm;
                        case 0xB2: return DeltaEnum.minus_78_dBm;
                        case 0xB3: return DeltaEnum.minus_77_dBm;
                        case 0xB4: return DeltaEnum.minus_76_dBm;
                        case 0xB5: return DeltaEnum.minus_75_dBm;
                        case 0xB6: return DeltaEnum.minus_74_dBm;
                        case 0xB7: return DeltaEnum.minus_73_dBm;
                        case 0xB8: return DeltaEnum.minus_72_dBm;
                        case 0xB9: return DeltaEnum.minus_71_dBm;
                        case 0xBA: return DeltaEnum.minus_70_dBm;
                        case 0xBB: return DeltaEnum.minus_69_dBm;
                        case 0xBC: return DeltaEnum.minus_68_dBm;
                        case 0xBD: return DeltaEnum.minus_67_dBm;
                        case 0xBE: return DeltaEnum.minus_66_dBm;
                        case 0xBF: return DeltaEnum.minus_65_dBm;
                        // 0xC0 is 192, and 192 minus 256 gives -64. This is the midpoint of the
                        // negative block, 64 codes above 0x80 and 64 below 0x100.
                        case 0xC0: return DeltaEnum.minus_64_dBm;
                        case 0xC1: return DeltaEnum.minus_63_dBm;
                        case 0xC2: return DeltaEnum.minus_62_dBm;
                        case 0xC3: return DeltaEnum.minus_61_dBm;
                        case 0xC4: return DeltaEnum.minus_60_dBm;
                        case 0xC5: return DeltaEnum.minus_59_dBm;
                        case 0xC6: return DeltaEnum.minus_58_dBm;
                        case 0xC7: return DeltaEnum.minus_57_dBm;
                        case 0xC8: return DeltaEnum.minus_56_dBm;
                        case 0xC9: return DeltaEnum.minus_55_dBm;
                        case 0xCA: return DeltaEnum.minus_54_dBm;
                        case 0xCB: return DeltaEnum.minus_53_dBm;
                        case 0xCC: return DeltaEnum.minus_52_dBm;
                        case 0xCD: return DeltaEnum.minus_51_dBm;
                        case 0xCE: return DeltaEnum.minus_50_dBm;
                        case 0xCF: return DeltaEnum.minus_49_dBm;
                        case 0xD0: return DeltaEnum.minus_48_dBm;
                        case 0xD1: return DeltaEnum.minus_47_dBm;
                        case 0xD2: return DeltaEnum.minus_46_dBm;
                        case 0xD3: return DeltaEnum.minus_45_dBm;
                        case 0xD4: return DeltaEnum.minus_44_dBm;
                        case 0xD5: return DeltaEnum.minus_43_dBm;
                        case 0xD6: return DeltaEnum.minus_42_dBm;
                        case 0xD7: return DeltaEnum.minus_41_dBm;
                        case 0xD8: return DeltaEnum.minus_40_dBm;
                        case 0xD9: return DeltaEnum.minus_39_dBm;
                        case 0xDA: return DeltaEnum.minus_38_dBm;
                        case 0xDB: return DeltaEnum.minus_37_dBm;
                        case 0xDC: return DeltaEnum.minus_36_dBm;
                        case 0xDD: return DeltaEnum.minus_35_dBm;
                        case 0xDE: return DeltaEnum.minus_34_dBm;
                        case 0xDF: return DeltaEnum.minus_33_dBm;
                        case 0xE0: return DeltaEnum.minus_32_dBm;
                        case 0xE1: return DeltaEnum.minus_31_dBm;
                        case 0xE2: return DeltaEnum.minus_30_dBm;
                        case 0xE3: return DeltaEnum.minus_29_dBm;
                        case 0xE4: return DeltaEnum.minus_28_dBm;
                        case 0xE5: return DeltaEnum.minus_27_dBm;
                        case 0xE6: return DeltaEnum.minus_26_dBm;
                        case 0xE7: return DeltaEnum.minus_25_dBm;
                        case 0xE8: return DeltaEnum.minus_24_dBm;
                        case 0xE9: return DeltaEnum.minus_23_dBm;
                        case 0xEA: return DeltaEnum.minus_22_dBm;
                        case 0xEB: return DeltaEnum.minus_21_dBm;
                        case 0xEC: return DeltaEnum.minus_20_dBm;
                        case 0xED: return DeltaEnum.minus_19_dBm;
                        case 0xEE: return DeltaEnum.minus_18_dBm;
                        case 0xEF: return DeltaEnum.minus_17_dBm;
                        // 0xF0 is 240, and 240 minus 256 gives -16. From here on, the low hex
                        // digit counts up toward the -1 end of the range.
                        case 0xF0: return DeltaEnum.minus_16_dBm;
                        case 0xF1: return DeltaEnum.minus_15_dBm;
                        case 0xF2: return DeltaEnum.minus_14_dBm;
                        case 0xF3: return DeltaEnum.minus_13_dBm;
                        case 0xF4: return DeltaEnum.minus_12_dBm;
                        case 0xF5: return DeltaEnum.minus_11_dBm;
                        case 0xF6: return DeltaEnum.minus_10_dBm;
                        case 0xF7: return DeltaEnum.minus_9_dBm;
                        case 0xF8: return DeltaEnum.minus_8_dBm;
                        case 0xF9: return DeltaEnum.minus_7_dBm;
                        case 0xFA: return DeltaEnum.minus_6_dBm;
                        case 0xFB: return DeltaEnum.minus_5_dBm;
                        case 0xFC: return DeltaEnum.minus_4_dBm;
                        case 0xFD: return DeltaEnum.minus_3_dBm;
                        case 0xFE: return DeltaEnum.minus_2_dBm;
                        // 0xFF is the highest value an unsigned byte can hold, and as a signed
                        // byte it is -1, so the negative run ends here. Adding one to 0xFF in a
                        // byte wraps to 0x00, which is why the next case restarts the count at
                        // zero rather than continuing at 0x100.
                        case 0xFF: return DeltaEnum.minus_1_dBm;
                        // In the non-negative block the code and the dB figure are the same
                        // number, so no offset is applied. 0x00 gives zero, and each following
                        // case adds one to both.
                        case 0x00: return DeltaEnum.plus_0_dBm;
                        // 0x01 is the smallest positive code. Together with the zero case above,
                        // it shows the one-to-one pattern that the rest of this block keeps.
                        case 0x01: return DeltaEnum.plus_1_dBm;
                        case 0x02: return DeltaEnum.plus_2_dBm;
                        case 0x03: return DeltaEnum.plus_3_dBm;
                        case 0x04: return DeltaEnum.plus_4_dBm;
                        case 0x05: return DeltaEnum.plus_5_dBm;
                        case 0x06: return DeltaEnum.plus_6_dBm;
                        case 0x07: return DeltaEnum.plus_7_dBm;
                        case 0x08: return DeltaEnum.plus_8_dBm;
                        case 0x09: return DeltaEnum.plus_9_dBm;
                        case 0x0A: return DeltaEnum.plus_10_dBm;
                        case 0x0B: return DeltaEnum.plus_11_dBm;
                        case 0x0C: return DeltaEnum.plus_12_dBm;
                        case 0x0D: return DeltaEnum.plus_13_dBm;
                        case 0x0E: return DeltaEnum.plus_14_dBm;
                        case 0x0F: return DeltaEnum.plus_15_dBm;
                        case 0x10: return DeltaEnum.plus_16_dBm;
                        case 0x11: return DeltaEnum.plus_17_dBm;
                        case 0x12: return DeltaEnum.plus_18_dBm;
                        case 0x13: return DeltaEnum.plus_19_dBm;
                        case 0x14: return DeltaEnum.plus_20_dBm;
                        case 0x15: return DeltaEnum.plus_21_dBm;
                        case 0x16: return DeltaEnum.plus_22_dBm;
                        case 0x17: return DeltaEnum.plus_23_dBm;
                        case 0x18: return DeltaEnum.plus_24_dBm;
                        case 0x19: return DeltaEnum.plus_25_dBm;
                        case 0x1A: return DeltaEnum.plus_26_dBm;
                        case 0x1B: return DeltaEnum.plus_27_dBm;
                        case 0x1C: return DeltaEnum.plus_28_dBm;
                        case 0x1D: return DeltaEnum.plus_29_dBm;
                        case 0x1E: return DeltaEnum.plus_30_dBm;
                        // 0x1F is 31, so this returns plus_31_dBm. It is the last code whose upper
                        // hex digit is 1.
                        case 0x1F: return DeltaEnum.plus_31_dBm;
                        case 0x20: return DeltaEnum.plus_32_dBm;
                        case 0x21: return DeltaEnum.plus_33_dBm;
                        case 0x22: return DeltaEnum.plus_34_dBm;
                        case 0x23: return DeltaEnum.plus_35_dBm;
                        case 0x24: return DeltaEnum.plus_36_dBm;
                        case 0x25: return DeltaEnum.plus_37_dBm;
                        case 0x26: return DeltaEnum.plus_38_dBm;
                        case 0x27: return DeltaEnum.plus_39_dBm;
                        case 0x28: return DeltaEnum.plus_40_dBm;
                        case 0x29: return DeltaEnum.plus_41_dBm;
                        case 0x2A: return DeltaEnum.plus_42_dBm;
                        case 0x2B: return DeltaEnum.plus_43_dBm;
                        case 0x2C: return DeltaEnum.plus_44_dBm;
                        case 0x2D: return DeltaEnum.plus_45_dBm;
                        case 0x2E: return DeltaEnum.plus_46_dBm;
                        case 0x2F: return DeltaEnum.plus_47_dBm;
                        case 0x30: return DeltaEnum.plus_48_dBm;
                        case 0x31: return DeltaEnum.plus_49_dBm;
                        case 0x32: return DeltaEnum.plus_50_dBm;
                        case 0x33: return DeltaEnum.plus_51_dBm;
                        case 0x34: return DeltaEnum.plus_52_dBm;
                        case 0x35: return DeltaEnum.plus_53_dBm;
                        case 0x36: return DeltaEnum.plus_54_dBm;
                        case 0x37: return DeltaEnum.plus_55_dBm;
                        case 0x38: return DeltaEnum.plus_56_dBm;
                        case 0x39: return DeltaEnum.plus_57_dBm;
                        case 0x3A: return DeltaEnum.plus_58_dBm;
                        case 0x3B: return DeltaEnum.plus_59_dBm;
                        case 0x3C: return DeltaEnum.plus_60_dBm;
                        case 0x3D: return DeltaEnum.plus_61_dBm;
                        case 0x3E: return DeltaEnum.plus_62_dBm;
                        case 0x3F: return DeltaEnum.plus_63_dBm;
                        // 0x40 is 64 and maps to plus_64_dBm. It differs from 0xC0 only in the
                        // 0x80 bit, and clearing that bit in two's complement turns -64 into +64.
                        // This is a handy cross-check when editing either half of the table.
                        case 0x40: return DeltaEnum.plus_64_dBm;
                        case 0x41: return DeltaEnum.plus_65_dBm;
                        case 0x42: return DeltaEnum.plus_66_dBm;
                        case 0x43: return DeltaEnum.plus_67_dBm;
                        case 0x44: return DeltaEnum.plus_68_dBm;
                        case 0x45: return DeltaEnum.plus_69_dBm;
                        case 0x46: return DeltaEnum.plus_70_dBm;
                        case 0x47: return DeltaEnum.plus_71_dBm;
                        case 0x48: return DeltaEnum.plus_72_dBm;
                        case 0x49: return DeltaEnum.plus_73_dBm;
                        case 0x4A: return DeltaEnum.plus_74_dBm;
                        case 0x4B: return DeltaEnum.plus_75_dBm;
                        case 0x4C: return DeltaEnum.plus_76_dBm;
                        case 0x4D: return DeltaEnum.plus_77_dBm;
                        case 0x4E: return DeltaEnum.plus_78_dBm;
                        case 0x4F: return DeltaEnum.plus_79_dBm;
                        case 0x50: return DeltaEnum.plus_80_dBm;
                        case 0x51: return DeltaEnum.plus_81_dBm;
                        case 0x52: return DeltaEnum.plus_82_dBm;
                        case 0x53: return DeltaEnum.plus_83_dBm;
                        case 0x54: return DeltaEnum.plus_84_dBm;
                        case 0x55: return DeltaEnum.plus_85_dBm;
                        case 0x56: return DeltaEnum.plus_86_dBm;
                        case 0x57: return DeltaEnum.plus_87_dBm;
                        case 0x58: return DeltaEnum.plus_88_dBm;
                        case 0x59: return DeltaEnum.plus_89_dBm;
                        case 0x5A: return DeltaEnum.plus_90_dBm;
                        case 0x5B: return DeltaEnum.plus_91_dBm;
                        case 0x5C: return DeltaEnum.plus_92_dBm;
                        case 0x5D: return DeltaEnum.plus_93_dBm;
                        case 0x5E: return DeltaEnum.plus_94_dBm;
                        // 0x5F is 95. The dB figure still equals the code here, as it does
                        // throughout the block from 0x00 upward.
                        case 0x5F: return DeltaEnum.plus_95_dBm;
                        case 0x60: return DeltaEnum.plus_96_dBm;
                        case 0x61: return DeltaEnum.plus_97_dBm;
                        case 0x62: return DeltaEnum.plus_98_dBm;
                        case 0x63: return DeltaEnum.plus_99_dBm;
                        case 0x64: return DeltaEnum.plus_100_dBm;
                        case 0x65: return DeltaEnum.plus_101_dBm;
                        case 0x66: return DeltaEnum.plus_102_dBm;
                        case 0x67: return DeltaEnum.plus_103_dBm;
                        case 0x68: return DeltaEnum.plus_104_dBm;
                        case 0x69: return DeltaEnum.plus_105_dBm;
                        case 0x6A: return DeltaEnum.plus_106_dBm;
                        case 0x6B: return DeltaEnum.plus_107_dBm;
                        case 0x6C: return DeltaEnum.plus_108_dBm;
                        case 0x6D: return DeltaEnum.plus_109_dBm;
                        case 0x6E: return DeltaEnum.plus_110_dBm;
                        case 0x6F: return DeltaEnum.plus_111_dBm;
                        case 0x70: return DeltaEnum.plus_112_dBm;
                        case 0x71: return DeltaEnum.plus_113_dBm;
                        case 0x72: return DeltaEnum.plus_114_dBm;
                        case 0x73: return DeltaEnum.plus_115_dBm;
                        case 0x74: return DeltaEnum.plus_116_dBm;
                        case 0x75: return DeltaEnum.plus_117_dBm;
                        case 0x76: return DeltaEnum.plus_118_dBm;
                        case 0x77: return DeltaEnum.plus_119_dBm;
                        case 0x78: return DeltaEnum.plus_120_dBm;
                        case 0x79: return DeltaEnum.plus_121_dBm;
                        case 0x7A: return DeltaEnum.plus_122_dBm;
                        case 0x7B: return DeltaEnum.plus_123_dBm;
                        case 0x7C: return DeltaEnum.plus_124_dBm;
                        case 0x7D: return DeltaEnum.plus_125_dBm;
                        // 0x7E, which is 126, is the largest code with a case of its own. Read as
                        // a signed byte, 0x7F would be 127, but it has no label and therefore
                        // falls through to the default below.
                        case 0x7E: return DeltaEnum.plus_126_dBm;
                        // Reached for 0x7F and for any input above 0xFF, such as 0x100 (256). The
                        // switch does not reduce that value to its low byte, so it does not come
                        // back around to 0x00. Nothing is thrown, so a result of InvalidDeltaValue
                        // is the only sign that the input was outside the table. A caller that
                        // converts the result to a number or writes it out must check for this
                        // member first.
                        default: return DeltaEnum.InvalidDeltaValue;
                    }
                }
            }
        }
    }
}
