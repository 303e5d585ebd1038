using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets {
    /// <summary>
    /// This Command Complete event returns the minimum Minimum_Transmit_Power_Level and maximum Maximum_Transmit_Power_Level for transmission
    /// on all PHYs on the slave.
    /// The minimum and maximum transmit power levels are returned for all PHYs in the order of:
    /// 1 Mbps LE uncoded adverting channel PDUs,
    /// 1 Mbps LE uncoded connected channel PDUs,
    /// 2 Mbps LE uncoded adverting channel PDUs,
    /// 2 Mbps LE uncoded connected channel PDUs,
    /// LE Coded S = 8 adverting channel PDUs,
    /// LE Coded S = 8 connected channel PDUs,
    /// LE Coded S = 2 adverting channel PDUs,
    /// and LE Coded S = 2 connected channel PDUs.
    /// </summary>
    public partial class CommandCompleteForLeEnhancedReadTransmitPowerLevel : SELSATRO.Framework.PacketBase {

        #region UserFieldsWrapper

        /// <summary>
        /// Wrapper class for the PacketField objects.
        /// </summary>
        public partial class UserFieldsWrapper {

            /// <summary>
            /// Payload field: Return_Parameters.Current_Transmit_Power_Level Field.
            /// </summary>
            public static partial class CurrentTransmitPowerLevelInfo {
                /// <summary>
                /// Maps the raw field byte to a named power level. The byte is read as a
                /// two's-complement signed value: 0x80 through 0xFF are negative and 0x00 through
                /// 0x7E are zero or positive. For example, 0xF6 is 246 unsigned, and 246 − 256 =
                /// −10, so it returns minus_10_dbm. 0x80 is 128 − 256 = −128, the lowest level.
                /// 0x7E is 126, the highest. So the table covers −128 through +126 dBm in steps of
                /// 1 dB, with 255 named levels.
                /// </summary>
                public static CurrentTransmitPowerLevelEnum ValueToCurrentTransmitPowerLevel(uint value) {
                    // 0x7F is tested first and is not a power level. As a signed byte it would
                    // read as +127 dBm, but here it means the controller could not report a
                    // current level. It returns the "unavailable" member, so it stays distinct
                    // from both the valid range and the invalid fallback.
                    if (value == 0x7F) return CurrentTransmitPowerLevelEnum.Current_transmit_power_level_is_unavailable;
                    else if (value == 0x80) return CurrentTransmitPowerLevelEnum.minus_128_dbm;
                    else if (value == 0x81) return CurrentTransmitPowerLevelEnum.minus_127_dbm;
                    else if (value == 0x82) return CurrentTransmitPowerLevelEnum.minus_126_dbm;
                    else if (value == 0x83) return CurrentTransmitPowerLevelEnum.minus_125_dbm;
                    else if (value == 0x84) return CurrentTransmitPowerLevelEnum.minus_124_dbm;
                    else if (value == 0x85) return CurrentTransmitPowerLevelEnum.minus_123_dbm;
                    else if (value == 0x86) return CurrentTransmitPowerLevelEnum.minus_122_dbm;
                    else if (value == 0x87) return CurrentTransmitPowerLevelEnum.minus_121_dbm;
                    else if (value == 0x88) return CurrentTransmitPowerLevelEnum.minus_120_dbm;
                    else if (value == 0x89) return CurrentTransmitPowerLevelEnum.minus_119_dbm;
                    else if (value == 0x8A) return CurrentTransmitPowerLevelEnum.minus_118_dbm;
                    else if (value == 0x8B) return CurrentTransmitPowerLevelEnum.minus_117_dbm;
                    else if (value == 0x8C) return CurrentTransmitPowerLevelEnum.minus_116_dbm;
                    else if (value == 0x8D) return CurrentTransmitPowerLevelEnum.minus_115_dbm;
                    else if (value == 0x8E) return CurrentTransmitPowerLevelEnum.minus_114_dbm;
                    else if (value == 0x8F) return CurrentTransmitPowerLevelEnum.minus_113_dbm;
                    else if (value == 0x90) return CurrentTransmitPowerLevelEnum.minus_112_dbm;
                    else if (value == 0x91) return CurrentTransmitPowerLevelEnum.minus_111_dbm;
                    else if (value == 0x92) return CurrentTransmitPowerLevelEnum.minus_110_dbm;
                    else if (value == 0x93) return CurrentTransmitPowerLevelEnum.minus_109_dbm;
                    else if (value == 0x94) return CurrentTransmitPowerLevelEnum.minus_108_dbm;
                    else if (value == 0x95) return CurrentTransmitPowerLevelEnum.minus_107_dbm;
                    else if (value == 0x96) return CurrentTransmitPowerLevelEnum.minus_106_dbm;
                    else if (value == 0x97) return CurrentTransmitPowerLevelEnum.minus_105_dbm;
                    else if (value == 0x98) return CurrentTransmitPowerLevelEnum.minus_104_dbm;
                    else if (value == 0x99) return CurrentTransmitPowerLevelEnum.minus_103_dbm;
                    else if (value == 0x9A) return CurrentTransmitPowerLevelEnum.minus_102_dbm;
                    else if (value == 0x9B) return CurrentTransmitPowerLevelEnum.minus_101_dbm;
                    else if (value == 0x9C) return CurrentTransmitPowerLevelEnum.minus_100_dbm;
                    else if (value == 0x9D) return CurrentTransmitPowerLevelEnum.minus_99_dbm;
                    else if (value == 0x9E) return CurrentTransmitPowerLevelEnum.minus_98_dbm;
                    else if (value == 0x9F) return CurrentTransmitPowerLevelEnum.minus_97_dbm;
                    else if (value == 0xA0) return CurrentTransmitPowerLevelEnum.minus_96_dbm;
                    else if (value == 0xA1) return CurrentTransmitPowerLevelEnum.minus_95_dbm;
                    else if (value == 0xA2) return CurrentTransmitPowerLevelEnum.minus_94_dbm;
                    else if (value == 0xA3) return CurrentTransmitPowerLevelEnum.minus_93_dbm;
                    else if (value == 0xA4) return CurrentTransmitPowerLevelEnum.minus_92_dbm;
                    else if (value == 0xA5) return CurrentTransmitPowerLevelEnum.minus_91_dbm;
                    else if (value == 0xA6) return CurrentTransmitPowerLevelEnum.minus_90_dbm;
                    else if (value == 0xA7) return CurrentTransmitPowerLevelEnum.minus_89_dbm;
                    else if (value == 0xA8) return CurrentTransmitPowerLevelEnum.minus_88_dbm;
                    else if (value == 0xA9) return CurrentTransmitPowerLevelEnum.minus_87_dbm;
                    else if (value == 0xAA) return CurrentTransmitPowerLevelEnum.minus_86_dbm;
                    else if (value == 0xAB) return CurrentTransmitPowerLevelEnum.minus_85_dbm;
                    else if (value == 0xAC) return CurrentTransmitPowerLevelEnum.minus_84_dbm;
                    else if (value == 0xAD) return CurrentTransmitPowerLevelEnum.minus_83_dbm;
                    else if (value == 0xAE) return CurrentTransmitPowerLevelEnum.minus_82_dbm;
                    else if (value == 0xAF) return CurrentTransmitPowerLevelEnum.minus_81_dbm;
                    else if (value == 0xB0) return CurrentTransmitPowerLevelEnum.minus_80_dbm;
                    else if (value == 0xB1) return CurrentTransmitPowerLevelEnum.minus_79_dbm;
                    else if (value == 0xB2) return CurrentTransmitPowerLevelEnum.minus_78_dbm;
                    else if (value == 0xB3) return CurrentTransmitPowerLevelEnum.minus_77_dbm;
                    else if (value == 0xB4) return CurrentTransmitPowerLevelEnum.minus_76_dbm;
                    else if (value == 0xB5) return CurrentTransmitPowerLevelEnum.minus_75_dbm;
                    else if (value == 0xB6) return CurrentTransmitPowerLevelEnum.minus_74_dbm;
                    else if (value == 0xB7) return CurrentTransmitPowerLevelEnum.minus_73_dbm;
                    else if (value == 0xB8) return CurrentTransmitPowerLevelEnum.minus_72_dbm;
                    else if (value == 0xB9) return CurrentTransmitPowerLevelEnum.minus_71_dbm;
                    else if (value == 0xBA) return CurrentTransmitPowerLevelEnum.minus_70_dbm;
                    else if (value == 0xBB) return CurrentTransmitPowerLevelEnum.minus_69_dbm;
                    else if (value == 0xBC) return CurrentTransmitPowerLevelEnum.minus_68_dbm;
                    else if (value == 0xBD) return CurrentTransmitPowerLevelEnum.minus_67_dbm;
                    else if (value == 0xBE) return CurrentTransmitPowerLevelEnum.minus_66_dbm;
                    else if (value == 0xBF) return CurrentTransmitPowerLevelEnum.minus_65_dbm;
                    else if (value == 0xC0) return CurrentTransmitPowerLevelEnum.minus_64_dbm;
                    else if (value == 0xC1) return CurrentTransmitPowerLevelEnum.minus_63_dbm;
                    else if (value == 0xC2) return CurrentTransmitPowerLevelEnum.minus_62_dbm;
                    else if (value == 0xC3) return CurrentTransmitPowerLevelEnum.minus_61_dbm;
                    else if (value == 0xC4) return CurrentTransmitPowerLevelEnum.minus_60_dbm;
                    else if (value == 0xC5) return CurrentTransmitPowerLevelEnum.minus_59_dbm;
                    else if (value == 0xC6) return CurrentTransmitPowerLevelEnum.minus_58_dbm;
                    else if (value == 0xC7) return CurrentTransmitPowerLevelEnum.minus_57_dbm;
                    else if (value == 0xC8) return CurrentTransmitPowerLevelEnum.minus_56_dbm;
                    else if (value == 0xC9) return CurrentTransmitPowerLevelEnum.minus_55_dbm;
                    else if (value == 0xCA) return CurrentTransmitPowerLevelEnum.minus_54_dbm;
                    else if (value == 0xCB) return CurrentTransmitPowerLevelEnum.minus_53_dbm;
                    else if (value == 0xCC) return CurrentTransmitPowerLevelEnum.minus_52_dbm;
                    else if (value == 0xCD) return CurrentTransmitPowerLevelEnum.minus_51_dbm;
                    else if (value == 0xCE) return CurrentTransmitPowerLevelEnum.minus_50_dbm;
                    else if (value == 0xCF) return CurrentTransmitPowerLevelEnum.minus_49_dbm;
                    else if (value == 0xD0) return CurrentTransmitPowerLevelEnum.minus_48_dbm;
                    else if (value == 0xD1) return CurrentTransmitPowerLevelEnum.minus_47_dbm;
                    else if (value == 0xD2) return CurrentTransmitPowerLevelEnum.minus_46_dbm;
                    else if (value == 0xD3) return CurrentTransmitPowerLevelEnum.minus_45_dbm;
                    else if (value == 0xD4) return CurrentTransmitPowerLevelEnum.minus_44_dbm;
                    else if (value == 0xD5) return CurrentTransmitPowerLevelEnum.minus_43_dbm;
                    else if (value == 0xD6) return CurrentTransmitPowerLevelEnum.minus_42_dbm;
                    else if (value == 0xD7) return CurrentTransmitPowerLevelEnum.minus_41_dbm;
                    else if (value == 0xD8) return CurrentTransmitPowerLevelEnum.minus_40_dbm;
                    else if (value == 0xD9) return CurrentTransmitPowerLevelEnum.minus_39_dbm;
                    else if (value == 0xDA) return CurrentTransmitPowerLevelEnum.minus_38_dbm;
                    else if (value == 0xDB) return CurrentTransmitPowerLevelEnum.minus_37_dbm;
                    else if (value == 0xDC) return CurrentTransmitPowerLevelEnum.minus_36_dbm;
                    else if (value == 0xDD) return CurrentTransmitPowerLevelEnum.minus_35_dbm;
                    else if (value == 0xDE) return CurrentTransmitPowerLevelEnum.minus_34_dbm;
                    else if (value == 0xDF) return CurrentTransmitPowerLevelEnum.minus_33_dbm;
                    else if (value == 0xE0) return CurrentTransmitPowerLevelEnum.minus_32_dbm;
                    else if (value == 0xE1) return CurrentTransmitPowerLevelEnum.minus_31_dbm;
                    else if (value == 0xE2) return CurrentTransmitPowerLevelEnum.minus_30_dbm;
                    else if (value == 0xE3) return CurrentTransmitPowerLevelEnum.minus_29_dbm;
                    else if (value == 0xE4) return CurrentTransmitPowerLevelEnum.minus_28_dbm;
                    else if (value == 0xE5) return CurrentTransmitPowerLevelEnum.minus_27_dbm;
                    else if (value == 0xE6) return CurrentTransmitPowerLevelEnum.minus_26_dbm;
                    else if (value == 0xE7) return CurrentTransmitPowerLevelEnum.minus_25_dbm;
                    else if (value == 0xE8) return CurrentTransmitPowerLevelEnum.minus_24_dbm;
                    else if (value == 0xE9) return CurrentTransmitPowerLevelEnum.minus_23_dbm;
                    else if (value == 0xEA) return CurrentTransmitPowerLevelEnum.minus_22_dbm;
                    else if (value == 0xEB) return CurrentTransmitPowerLevelEnum.minus_21_dbm;
                    else if (value == 0xEC) return CurrentTransmitPowerLevelEnum.minus_20_dbm;
                    else if (value == 0xED) return CurrentTransmitPowerLevelEnum.minus_19_dbm;
                    else if (value == 0xEE) return CurrentTransmitPowerLevelEnum.minus_18_dbm;
                    else if (value == 0xEF) return CurrentTransmitPowerLevelEnum.minus_17_dbm;
                    else if (value == 0xF0) return CurrentTransmitPowerLevelEnum.minus_16_dbm;
                    else if (value == 0xF1) return CurrentTransmitPowerLevelEnum.minus_15_dbm;
                    else if (value == 0xF2) return CurrentTransmitPowerLevelEnum.minus_14_dbm;
                    else if (value == 0xF3) return CurrentTransmitPowerLevelEnum.minus_13_dbm;
                    else if (value == 0xF4) return CurrentTransmitPowerLevelEnum.minus_12_dbm;
                    else if (value == 0xF5) return CurrentTransmitPowerLevelEnum.minus_11_dbm;
                    else if (value == 0xF6) return CurrentTransmitPowerLevelEnum.minus_10_dbm;
                    else if (value == 0xF7) return CurrentTransmitPowerLevelEnum.minus_9_dbm;
                    else if (value == 0xF8) return CurrentTransmitPowerLevelEnum.minus_8_dbm;
                    else if (value == 0xF9) return CurrentTransmitPowerLevelEnum.minus_7_dbm;
                    else if (value == 0xFA) return CurrentTransmitPowerLevelEnum.minus_6_dbm;
                    else if (value == 0xFB) return CurrentTransmitPowerLevelEnum.minus_5_dbm;
                    else if (value == 0xFC) return CurrentTransmitPowerLevelEnum.minus_4_dbm;
                    else if (value == 0xFD) return CurrentTransmitPowerLevelEnum.minus_3_dbm;
                    else if (value == 0xFE) return CurrentTransmitPowerLevelEnum.minus_2_dbm;
                    else if (value == 0xFF) return CurrentTransmitPowerLevelEnum.minus_1_dbm;
                    else if (value == 0x00) return CurrentTransmitPowerLevelEnum.plus_0_dbm;
                    else if (value == 0x01) return CurrentTransmitPowerLevelEnum.plus_1_dbm;
                    else if (value == 0x02) return CurrentTransmitPowerLevelEnum.plus_2_dbm;
                    else if (value == 0x03) return CurrentTransmitPowerLevelEnum.plus_3_dbm;
                    else if (value == 0x04) return CurrentTransmitPowerLevelEnum.plus_4_dbm;
                    else if (value == 0x05) return CurrentTransmitPowerLevelEnum.plus_5_dbm;
                    else if (value == 0x06) return CurrentTransmitPowerLevelEnum.plus_6_dbm;
                    else if (value == 0x07) return CurrentTransmitPowerLevelEnum.plus_7_dbm;
                    else if (value == 0x08) return CurrentTransmitPowerLevelEnum.plus_8_dbm;
                    else if (value == 0x09) return CurrentTransmitPowerLevelEnum.plus_9_dbm;
                    else if (value == 0x0A) return CurrentTransmitPowerLevelEnum.plus_10_dbm;
                    else if (value == 0x0B) return CurrentTransmitPowerLevelEnum.plus_11_dbm;
                    else if (value == 0x0C) return CurrentTransmitPowerLevelEnum.plus_12_dbm;
                    else if (value == 0x0D) return CurrentTransmitPowerLevelEnum.plus_13_dbm;
                    else if (value == 0x0E) return CurrentTransmitPowerLevelEnum.plus_14_dbm;
                    else if (value == 0x0F) return CurrentTransmitPowerLevelEnum.plus_15_dbm;
                    else if (value == 0x10) return CurrentTransmitPowerLevelEnum.plus_16_dbm;
                    else if (value == 0x11) return CurrentTransmitPowerLevelEnum.plus_17_dbm;
                    else if (value == 0x12) return CurrentTransmitPowerLevelEnum.plus_18_dbm;
                    else if (value == 0x13) return CurrentTransmitPowerLevelEnum.plus_19_dbm;
                    else if (value == 0x14) return CurrentTransmitPowerLevelEnum.plus_20_dbm;
                    else if (value == 0x15) return CurrentTransmitPowerLevelEnum.plus_21_dbm;
                    else if (value == 0x16) return CurrentTransmitPowerLevelEnum.plus_22_dbm;
                    else if (value == 0x17) return CurrentTransmitPowerLevelEnum.plus_23_dbm;
                    else if (value == 0x18) return CurrentTransmitPowerLevelEnum.plus_24_dbm;
                    else if (value == 0x19) return CurrentTransmitPowerLevelEnum.plus_25_dbm;
                    else if (value == 0x1A) return CurrentTransmitPowerLevelEnum.plus_26_dbm;
                    else if (value == 0x1B) return CurrentTransmitPowerLevelEnum.plus_27_dbm;
                    else if (value == 0x1C) return CurrentTransmitPowerLevelEnum.plus_28_dbm;
                    else if (value == 0x1D) return CurrentTransmitPowerLevelEnum.plus_29_dbm;
                    else if (value == 0x1E) return CurrentTransmitPowerLevelEnum.plus_30_dbm;
                    else if (value == 0x1F) return CurrentTransmitPowerLevelEnum.plus_31_dbm;
                    else if (value == 0x20) return CurrentTransmitPowerLevelEnum.plus_32_dbm;
                    else if (value == 0x21) return CurrentTransmitPowerLevelEnum.plus_33_dbm;
                    else if (value == 0x22) return CurrentTransmitPowerLevelEnum.plus_34_dbm;
                    else if (value == 0x23) return CurrentTransmitPowerLevelEnum.plus_35_dbm;
                    else if (value == 0x24) return CurrentTransmitPowerLevelEnum.plus_36_dbm;
                    else if (value == 0x25) return CurrentTransmitPowerLevelEnum.plus_37_dbm;
                    else if (value == 0x26) return CurrentTransmitPowerLevelEnum.plus_38_dbm;
                    else if (value == 0x27) return CurrentTransmitPowerLevelEnum.plus_39_dbm;
                    else if (value == 0x28) return CurrentTransmitPowerLevelEnum.plus_40_dbm;
                    else if (value == 0x29) return CurrentTransmitPowerLevelEnum.plus_41_dbm;
                    else if (value == 0x2A) return CurrentTransmitPowerLevelEnum.plus_42_dbm;
                    else if (value == 0x2B) return CurrentTransmitPowerLevelEnum.plus_43_dbm;
                    else if (value == 0x2C) return CurrentTransmitPowerLevelEnum.plus_44_dbm;
                    else if (value == 0x2D) return CurrentTransmitPowerLevelEnum.plus_45_dbm;
                    else if (value == 0x2E) return CurrentTransmitPowerLevelEnum.plus_46_dbm;
                    else if (value == 0x2F) return CurrentTransmitPowerLevelEnum.plus_47_dbm;
                    else if (value == 0x30) return CurrentTransmitPowerLevelEnum.plus_48_dbm;
                    else if (value == 0x31) return CurrentTransmitPowerLevelEnum.plus_49_dbm;
                    else if (value == 0x32) return CurrentTransmitPowerLevelEnum.plus_50_dbm;
                    else if (value == 0x33) return CurrentTransmitPowerLevelEnum.plus_51_dbm;
                    else if (value == 0x34) return CurrentTransmitPowerLevelEnum.plus_52_dbm;
                    else if (value == 0x35) return CurrentTransmitPowerLevelEnum.plus_53_dbm;
                    else if (value == 0x36) return CurrentTransmitPowerLevelEnum.plus_54_dbm;
                    else if (value == 0x37) return CurrentTransmitPowerLevelEnum.plus_55_dbm;
                    else if (value == 0x38) return CurrentTransmitPowerLevelEnum.plus_56_dbm;
                    else if (value == 0x39) return CurrentTransmitPowerLevelEnum.plus_57_dbm;
                    else if (value == 0x3A) return CurrentTransmitPowerLevelEnum.plus_58_dbm;
                    else if (value == 0x3B) return CurrentTransmitPowerLevelEnum.plus_59_dbm;
                    else if (value == 0x3C) return CurrentTransmitPowerLevelEnum.plus_60_dbm;
                    else if (value == 0x3D) return CurrentTransmitPowerLevelEnum.plus_61_dbm;
                    else if (value == 0x3E) return CurrentTransmitPowerLevelEnum.plus_62_dbm;
                    else if (value == 0x3F) return CurrentTransmitPowerLevelEnum.plus_63_dbm;
                    else if (value == 0x40) return CurrentTransmitPowerLevelEnum.plus_64_dbm;
                    else if (value == 0x41) return CurrentTransmitPowerLevelEnum.plus_65_dbm;
                    else if (value == 0x42) return CurrentTransmitPowerLevelEnum.plus_66_dbm;
                    else if (value == 0x43) return CurrentTransmitPowerLevelEnum.plus_67_dbm;
                    else if (value == 0x44) return CurrentTransmitPowerLevelEnum.plus_68_dbm;
                    else if (value == 0x45) return CurrentTransmitPowerLevelEnum.plus_69_dbm;
                    else if (value == 0x46) return CurrentTransmitPowerLevelEnum.plus_70_dbm;
                    else if (value == 0x47) return CurrentTransmitPowerLevelEnum.plus_71_dbm;
                    else if (value == 0x48) return CurrentTransmitPowerLevelEnum.plus_72_dbm;
                    else if (value == 0x49) return CurrentTransmitPowerLevelEnum.plus_73_dbm;
                    else if (value == 0x4A) return CurrentTransmitPowerLevelEnum.plus_74_dbm;
                    else if (value == 0x4B) return CurrentTransmitPowerLevelEnum.plus_75_dbm;
                    else if (value == 0x4C) return CurrentTransmitPowerLevelEnum.plus_76_dbm;
                    else if (value == 0x4D) return CurrentTransmitPowerLevelEnum.plus_77_dbm;
                    else if (value == 0x4E) return CurrentTransmitPowerLevelEnum.plus_78_dbm;
                    else if (value == 0x4F) return CurrentTransmitPowerLevelEnum.plus_79_dbm;
                    else if (value == 0x50) return CurrentTransmitPowerLevelEnum.plus_80_dbm;
                    else if (value == 0x51) return CurrentTransmitPowerLevelEnum.plus_81_dbm;
                    else if (value == 0x52) return CurrentTransmitPowerLevelEnum.plus_82_dbm;
                    else if (value == 0x53) return CurrentTransmitPowerLevelEnum.plus_83_dbm;
                    else if (value == 0x54) return CurrentTransmitPowerLevelEnum.plus_84_dbm;
                    else if (value == 0x55) return CurrentTransmitPowerLevelEnum.plus_85_dbm;
                    else if (value == 0x56) return CurrentTransmitPowerLevelEnum.plus_86_dbm;
                    else if (value == 0x57) return CurrentTransmitPowerLevelEnum.plus_87_dbm;
                    else if (value == 0x58) return CurrentTransmitPowerLevelEnum.plus_88_dbm;
                    else if (value == 0x59) return CurrentTransmitPowerLevelEnum.plus_89_dbm;
                    else if (value == 0x5A) return CurrentTransmitPowerLevelEnum.plus_90_dbm;
                    else if (value == 0x5B) return CurrentTransmitPowerLevelEnum.plus_91_dbm;
                    else if (value == 0x5C) return CurrentTransmitPowerLevelEnum.plus_92_dbm;
                    else if (value == 0x5D) return CurrentTransmitPowerLevelEnum.plus_93_dbm;
                    else if (value == 0x5E) return CurrentTransmitPowerLevelEnum.plus_94_dbm;
                    else if (value == 0x5F) return CurrentTransmitPowerLevelEnum.plus_95_dbm;
                    else if (value == 0x60) return CurrentTransmitPowerLevelEnum.plus_96_dbm;
                    else if (value == 0x61) return CurrentTransmitPowerLevelEnum.plus_97_dbm;
                    else if (value == 0x62) return CurrentTransmitPowerLevelEnum.plus_98_dbm;
                    else if (value == 0x63) return CurrentTransmitPowerLevelEnum.plus_99_dbm;
                    else if (value == 0x64) return CurrentTransmitPowerLevelEnum.plus_100_dbm;
                    else if (value == 0x65) return CurrentTransmitPowerLevelEnum.plus_101_dbm;
                    else if (value == 0x66) return CurrentTransmitPowerLevelEnum.plus_102_dbm;
                    else if (value == 0x67) return CurrentTransmitPowerLevelEnum.plus_103_dbm;
                    else if (value == 0x68) return CurrentTransmitPowerLevelEnum.plus_104_dbm;
                    else if (value == 0x69) return CurrentTransmitPowerLevelEnum.plus_105_dbm;
                    else if (value == 0x6A) return CurrentTransmitPowerLevelEnum.plus_106_dbm;
                    else if (value == 0x6B) return CurrentTransmitPowerLevelEnum.plus_107_dbm;
                    else if (value == 0x6C) return CurrentTransmitPowerLevelEnum.plus_108_dbm;
                    else if (value == 0x6D) return CurrentTransmitPowerLevelEnum.plus_109_dbm;
                    else if (value == 0x6E) return CurrentTransmitPowerLevelEnum.plus_110_dbm;
                    else if (value == 0x6F) return CurrentTransmitPowerLevelEnum.plus_111_dbm;
                    else if (value == 0x70) return CurrentTransmitPowerLevelEnum.plus_112_dbm;
                    else if (value == 0x71) return CurrentTransmitPowerLevelEnum.plus_113_dbm;
                    else if (value == 0x72) return CurrentTransmitPowerLevelEnum.plus_114_dbm;
                    else if (value == 0x73) return CurrentTransmitPowerLevelEnum.plus_115_dbm;
                    else if (value == 0x74) return CurrentTransmitPowerLevelEnum.plus_116_dbm;
                    else if (value == 0x75) return CurrentTransmitPowerLevelEnum.plus_117_dbm;
                    else if (value == 0x76) return CurrentTransmitPowerLevelEnum.plus_118_dbm;
                    else if (value == 0x77) return CurrentTransmitPowerLevelEnum.plus_119_dbm;
                    else if (value == 0x78) return CurrentTransmitPowerLevelEnum.plus_120_dbm;
                    else if (value == 0x79) return CurrentTransmitPowerLevelEnum.plus_121_dbm;
                    else if (value == 0x7A) return CurrentTransmitPowerLevelEnum.plus_122_dbm;
                    else if (value == 0x7B) return CurrentTransmitPowerLevelEnum.plus_123_dbm;
                    else if (value == 0x7C) return CurrentTransmitPowerLevelEnum.plus_124_dbm;
                    else if (value == 0x7D) return CurrentTransmitPowerLevelEnum.plus_125_dbm;
                    else if (value == 0x7E) return CurrentTransmitPowerLevelEnum.plus_126_dbm;
                    else return CurrentTransmitPowerLevelEnum.InvalidCurrentTransmitPowerLevelValue;
                }
            }
        }
        #endregion
    }
}
