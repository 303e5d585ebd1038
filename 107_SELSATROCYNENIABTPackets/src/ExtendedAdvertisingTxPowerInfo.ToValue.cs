/*
 * Maps a power-level enum member to its one-byte numeric code, returned as a uint. Non-negative
 * levels map to their own dBm figure (0 to 126), and the no-preference member maps to 127. A
 * negative level maps to 256 plus its figure, which is the byte it has as a two's-complement
 * signed value: −10 dBm gives 246 (0xF6). The if chain returns at the first match, and an argument
 * matching none of them yields uint.MaxValue. For every member handled here,
 * ValueToExtendedAdvertisingTxPower turns the code back into the same member, and the numbers
 * equal the hex codes in the ExtendedAdvertisingTxPowerToDescription legend.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The ExtendedAdvertisingTxPowerInfo class.
    /// </summary>
    public static partial class ExtendedAdvertisingTxPowerInfo
    {
        /// <summary>
        /// ExtendedAdvertisingTxPowerToValue
        /// </summary>
        /// <param name="enumItem">
        /// The enum you want to convert.
        /// </param>
        public static uint ExtendedAdvertisingTxPowerToValue(ExtendedAdvertisingTxPowerEnum enumItem)
        {
            // Members are tested in ascending code order, so the member for N dBm (N from 0 to
            // 126) is matched on test N + 1 and returns N. The result is the raw code, with no
            // scaling or offset for non-negative levels.
            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_0_dBm)
            {
                // Zero is a valid code here, meaning 0 dBm. It therefore cannot serve as a "not
                // found" marker; that role belongs to uint.MaxValue at the end.
                return 0;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_1_dBm)
            {
                return 1;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_2_dBm)
            {
                return 2;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_3_dBm)
            {
                return 3;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_4_dBm)
            {
                return 4;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_5_dBm)
            {
                return 5;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_6_dBm)
            {
                return 6;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_7_dBm)
            {
                return 7;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_8_dBm)
            {
                return 8;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_9_dBm)
            {
                return 9;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_10_dBm)
            {
                // Worked example: Tx_PWR_Level_10_dBm returns 10, which the legend prints as 0xA.
                return 10;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_11_dBm)
            {
                return 11;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_12_dBm)
            {
                return 12;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_13_dBm)
            {
                return 13;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_14_dBm)
            {
                return 14;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_15_dBm)
            {
                return 15;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_16_dBm)
            {
                return 16;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_17_dBm)
            {
                return 17;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_18_dBm)
            {
                return 18;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_19_dBm)
            {
                return 19;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_20_dBm)
            {
                // Tx_PWR_Level_20_dBm returns 20 (0x14), and ValueToExtendedAdvertisingTxPower(20)
                // returns Tx_PWR_Level_20_dBm again.
                return 20;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_21_dBm)
            {
                return 21;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_22_dBm)
            {
                return 22;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_23_dBm)
            {
                return 23;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_24_dBm)
            {
                return 24;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_25_dBm)
            {
                return 25;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_26_dBm)
            {
                return 26;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_27_dBm)
            {
                return 27;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_28_dBm)
            {
                return 28;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_29_dBm)
            {
                return 29;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_30_dBm)
            {
                return 30;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_31_dBm)
            {
                return 31;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_32_dBm)
            {
                return 32;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_33_dBm)
            {
                return 33;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_34_dBm)
            {
                return 34;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_35_dBm)
            {
                return 35;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_36_dBm)
            {
                return 36;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_37_dBm)
            {
                return 37;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_38_dBm)
            {
                return 38;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_39_dBm)
            {
                return 39;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_40_dBm)
            {
                // The 40 dBm member returns 40 (0x28), on test 41.
                return 40;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_41_dBm)
            {
                return 41;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_42_dBm)
            {
                return 42;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_43_dBm)
            {
                return 43;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_44_dBm)
            {
                return 44;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_45_dBm)
            {
                return 45;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_46_dBm)
            {
                return 46;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_47_dBm)
            {
                return 47;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_48_dBm)
            {
                return 48;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_49_dBm)
            {
                return 49;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_50_dBm)
            {
                return 50;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_51_dBm)
            {
                return 51;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_52_dBm)
            {
                return 52;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_53_dBm)
            {
                return 53;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_54_dBm)
            {
                return 54;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_55_dBm)
            {
                return 55;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_56_dBm)
            {
                return 56;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_57_dBm)
            {
                return 57;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_58_dBm)
            {
                return 58;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_59_dBm)
            {
                return 59;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_60_dBm)
            {
                // The 60 dBm member returns 60 (0x3C), on test 61.
                return 60;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_61_dBm)
            {
                return 61;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_62_dBm)
            {
                return 62;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_63_dBm)
            {
                return 63;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_64_dBm)
            {
                return 64;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_65_dBm)
            {
                return 65;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_66_dBm)
            {
                return 66;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_67_dBm)
            {
                return 67;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_68_dBm)
            {
                return 68;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_69_dBm)
            {
                return 69;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_70_dBm)
            {
                return 70;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_71_dBm)
            {
                return 71;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_72_dBm)
            {
                return 72;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_73_dBm)
            {
                return 73;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_74_dBm)
            {
                return 74;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_75_dBm)
            {
                return 75;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_76_dBm)
            {
                return 76;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_77_dBm)
            {
                return 77;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_78_dBm)
            {
                return 78;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_79_dBm)
            {
                return 79;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_80_dBm)
            {
                // The 80 dBm member returns 80 (0x50), on test 81.
                return 80;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_81_dBm)
            {
                return 81;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_82_dBm)
            {
                return 82;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_83_dBm)
            {
                return 83;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_84_dBm)
            {
                return 84;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_85_dBm)
            {
                return 85;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_86_dBm)
            {
                return 86;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_87_dBm)
            {
                return 87;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_88_dBm)
            {
                return 88;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_89_dBm)
            {
                return 89;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_90_dBm)
            {
                return 90;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_91_dBm)
            {
                return 91;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_92_dBm)
            {
                return 92;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_93_dBm)
            {
                return 93;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_94_dBm)
            {
                return 94;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_95_dBm)
            {
                return 95;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_96_dBm)
            {
                return 96;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_97_dBm)
            {
                return 97;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_98_dBm)
            {
                return 98;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_99_dBm)
            {
                return 99;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_100_dBm)
            {
                // The 100 dBm member returns 100 (0x64), on test 101.
                return 100;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_101_dBm)
            {
                return 101;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_102_dBm)
            {
                return 102;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_103_dBm)
            {
                return 103;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_104_dBm)
            {
                return 104;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_105_dBm)
            {
                return 105;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_106_dBm)
            {
                return 106;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_107_dBm)
            {
                return 107;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_108_dBm)
            {
                return 108;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_109_dBm)
            {
                return 109;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_110_dBm)
            {
                return 110;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_111_dBm)
            {
                return 111;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_112_dBm)
            {
                return 112;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_113_dBm)
            {
                return 113;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_114_dBm)
            {
                return 114;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_115_dBm)
            {
                return 115;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_116_dBm)
            {
                return 116;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_117_dBm)
            {
                return 117;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_118_dBm)
            {
                return 118;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_119_dBm)
            {
                return 119;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_120_dBm)
            {
                // The 120 dBm member returns 120 (0x78), on test 121.
                return 120;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_121_dBm)
            {
                return 121;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_122_dBm)
            {
                return 122;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_123_dBm)
            {
                return 123;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_124_dBm)
            {
                return 124;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_125_dBm)
            {
                return 125;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_126_dBm)
            {
                // 126 (0x7E) is the highest positive level. Every code from 0 to 126 has bit 7
                // clear, so reading the byte as signed or unsigned gives the same dBm figure.
                return 126;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Host_has_no_preference)
            {
                // 127 (0x7F) stands for the no-preference member rather than +127 dBm, so this one
                // code does not follow the "code equals figure" rule above it.
                return 127;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm)
            {
                // The negative range starts here: −127 dBm becomes 256 − 127 = 129 (0x81). No
                // branch returns 128, so every successful result lies in 0..127 or 129..255.
                return 129;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm)
            {
                // −126 dBm becomes 256 − 126 = 130 (0x82). Each step toward zero raises the code
                // by one.
                return 130;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm)
            {
                return 131;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm)
            {
                return 132;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm)
            {
                return 133;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm)
            {
                return 134;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm)
            {
                return 135;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm)
            {
                return 136;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm)
            {
                return 137;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm)
            {
                return 138;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm)
            {
                return 139;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm)
            {
                return 140;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm)
            {
                return 141;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm)
            {
                return 142;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm)
            {
                return 143;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm)
            {
                return 144;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm)
            {
                return 145;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm)
            {
                return 146;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm)
            {
                return 147;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm)
            {
                return 148;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm)
            {
                return 149;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm)
            {
                return 150;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm)
            {
                return 151;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm)
            {
                return 152;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm)
            {
                return 153;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm)
            {
                return 154;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm)
            {
                return 155;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm)
            {
                // −100 dBm becomes 256 − 100 = 156 (0x9C). Read back as a signed byte, 156 is
                // −100.
                return 156;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm)
            {
                // −99 dBm becomes 157 (0x9D), one more than the −100 code above.
                return 157;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm)
            {
                return 158;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm)
            {
                return 159;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm)
            {
                return 160;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm)
            {
                return 161;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm)
            {
                return 162;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm)
            {
                return 163;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm)
            {
                return 164;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm)
            {
                return 165;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm)
            {
                return 166;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm)
            {
                return 167;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm)
            {
                return 168;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm)
            {
                return 169;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm)
            {
                return 170;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm)
            {
                return 171;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm)
            {
                return 172;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm)
            {
                return 173;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm)
            {
                return 174;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm)
            {
                return 175;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm)
            {
                // −80 dBm becomes 256 − 80 = 176 (0xB0).
                return 176;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm)
            {
                return 177;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm)
            {
                return 178;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm)
            {
                return 179;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm)
            {
                return 180;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm)
            {
                return 181;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm)
            {
                return 182;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm)
            {
                return 183;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm)
            {
                return 184;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm)
            {
                return 185;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm)
            {
                return 186;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm)
            {
                return 187;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm)
            {
                return 188;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm)
            {
                return 189;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm)
            {
                return 190;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm)
            {
                return 191;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm)
            {
                return 192;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm)
            {
                return 193;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm)
            {
                return 194;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm)
            {
                return 195;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm)
            {
                // −60 dBm becomes 256 − 60 = 196 (0xC4).
                return 196;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm)
            {
                return 197;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm)
            {
                return 198;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm)
            {
                return 199;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm)
            {
                return 200;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm)
            {
                return 201;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm)
            {
                return 202;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm)
            {
                return 203;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm)
            {
                return 204;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm)
            {
                return 205;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm)
            {
                return 206;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm)
            {
                return 207;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm)
            {
                return 208;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm)
            {
                return 209;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm)
            {
                return 210;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm)
            {
                return 211;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm)
            {
                return 212;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm)
            {
                return 213;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm)
            {
                return 214;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm)
            {
                return 215;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm)
            {
                // −40 dBm becomes 256 − 40 = 216 (0xD8).
                return 216;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm)
            {
                return 217;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm)
            {
                return 218;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm)
            {
                return 219;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm)
            {
                return 220;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm)
            {
                return 221;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm)
            {
                return 222;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm)
            {
                return 223;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm)
            {
                return 224;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm)
            {
                return 225;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm)
            {
                return 226;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm)
            {
                return 227;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm)
            {
                return 228;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm)
            {
                return 229;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm)
            {
                return 230;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm)
            {
                return 231;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm)
            {
                return 232;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm)
            {
                return 233;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm)
            {
                return 234;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm)
            {
                return 235;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm)
            {
                // −20 dBm becomes 256 − 20 = 236 (0xEC).
                return 236;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm)
            {
                return 237;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm)
            {
                return 238;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm)
            {
                return 239;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm)
            {
                return 240;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm)
            {
                return 241;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm)
            {
                return 242;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm)
            {
                return 243;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm)
            {
                return 244;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm)
            {
                return 245;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm)
            {
                // Worked example: −10 dBm becomes 256 − 10 = 246 (0xF6). An unchecked cast of 246
                // to sbyte gives −10 again, and ValueToExtendedAdvertisingTxPower(246) returns
                // Tx_PWR_Level_MINUS_10_dBm.
                return 246;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm)
            {
                return 247;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm)
            {
                return 248;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm)
            {
                return 249;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm)
            {
                return 250;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm)
            {
                return 251;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm)
            {
                return 252;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm)
            {
                return 253;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm)
            {
                return 254;
            }

            if (enumItem == ExtendedAdvertisingTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm)
            {
                // −1 dBm becomes 255 (0xFF). This is the largest value any branch returns, so
                // every successful result fits in one byte.
                return 255;
            }

            // This line is reached for InvalidExtendedAdvertisingTxPowerValue and for any argument
            // equal to none of the members tested above. uint.MaxValue is 4294967295, far outside
            // 0..255, so a result above 255 means no match. An unchecked cast of it to byte gives
            // 255, the code for −1 dBm, so callers must test for it before narrowing.
            // ValueToExtendedAdvertisingTxPower maps this value to the invalid member.
            return uint.MaxValue;
        }
    }
}
