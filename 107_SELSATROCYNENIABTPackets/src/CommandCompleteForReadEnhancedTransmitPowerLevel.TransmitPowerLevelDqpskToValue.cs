/*
 * Converts a transmit power level picked from TransmitPowerLevelDqpskEnum into the unsigned number
 * that stands for it, through one static lookup method nested inside the user-fields wrapper of
 * the command-complete packet class. Levels from 0 to 20 dBm map to the same numbers, 0x00 to
 * 0x14. Levels from -100 to -1 dBm map to 0x9C to 0xFF, which is the low byte of each negative
 * number in 8-bit two's complement. Any enum value that matches none of the listed members yields
 * UInt32.MaxValue instead. The method reads and writes no shared state, so calls need no
 * particular order.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System;
    using SELSATRO.Framework;

    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            #region Field Definition

            #region Transmit_Power_Level_DQPSK

            public static partial class TransmitPowerLevelDqpskInfo
            {
                /// <summary>
                /// Gets its result from one switch over the enum member, with a separate return for
                /// each named level. Nothing is computed from the enum's underlying number, so the
                /// result depends only on which member is passed, not on how the enum is numbered.
                /// Every value a case returns fits in one byte, 0x00 through 0xFF, although the
                /// return type is 32 bits wide. That extra width leaves room for the sentinel
                /// returned after the switch. No case returns 0x15 through 0x9B, so those values
                /// never come out of this method.
                /// </summary>
                public static UInt32 TransmitPowerLevelDqpskToValue(TransmitPowerLevelDqpskEnum enumItem)
                {
                    // Case order does not change the result, because every case returns at once
                    // and none falls through. The non-negative block comes first, then the
                    // negative block from -100 up to -1, and within each block the returned value
                    // rises by exactly one per case. A level added to the enum without a matching
                    // case here falls into the default branch and gets the sentinel, not an
                    // encoding.
                    switch (enumItem)
                    {
                        #region Tx_PWR_Level_0_dBm

                        // The non-negative block is an identity map: the dBm number in the member
                        // name equals the returned value. 0 dBm is the lowest entry of that block.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_0_dBm:
                            // Zero reads the same whether the byte is taken as signed or unsigned,
                            // so this is the one encoding both readings agree on without any sign
                            // question.
                            return 0x00;
                        #endregion

                        #region Tx_PWR_Level_1_dBm

                        // 1 dBm gives 0x01; each further dBm adds one to the result until 20 dBm.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_1_dBm:
                            return 0x01;
                        #endregion

                        #region Tx_PWR_Level_2_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_2_dBm:
                            return 0x02;
                        #endregion

                        #region Tx_PWR_Level_3_dBm

                        // 3 dBm gives 0x03, decimal 3, matching the number in the member name.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_3_dBm:
                            return 0x03;
                        #endregion

                        #region Tx_PWR_Level_4_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_4_dBm:
                            return 0x04;
                        #endregion

                        #region Tx_PWR_Level_5_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_5_dBm:
                            return 0x05;
                        #endregion

                        #region Tx_PWR_Level_6_dBm

                        // 6 dBm returns 0x06; the top bit of every value in this block is clear,
                        // which is what separates it from the negative block below.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_6_dBm:
                            return 0x06;
                        #endregion

                        #region Tx_PWR_Level_7_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_7_dBm:
                            return 0x07;
                        #endregion

                        #region Tx_PWR_Level_8_dBm

                        // 8 dBm gives 0x08, halfway between 0x00 and the block's end at 0x10 for
                        // 16 dBm.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_8_dBm:
                            return 0x08;
                        #endregion

                        #region Tx_PWR_Level_9_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_9_dBm:
                            return 0x09;
                        #endregion

                        #region Tx_PWR_Level_10_dBm

                        // The literals switch from digits to letters here, but the identity map
                        // still holds: 10 dBm returns 0x0A, which is decimal 10.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_10_dBm:
                            return 0x0A;
                        #endregion

                        #region Tx_PWR_Level_11_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_11_dBm:
                            return 0x0B;
                        #endregion

                        #region Tx_PWR_Level_12_dBm

                        // 12 dBm gives 0x0C = 12.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_12_dBm:
                            return 0x0C;
                        #endregion

                        #region Tx_PWR_Level_13_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_13_dBm:
                            return 0x0D;
                        #endregion

                        #region Tx_PWR_Level_14_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_14_dBm:
                            return 0x0E;
                        #endregion

                        #region Tx_PWR_Level_15_dBm

                        // 15 dBm returns 0x0F, the largest value that fits in the low four bits
                        // alone.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_15_dBm:
                            return 0x0F;
                        #endregion

                        #region Tx_PWR_Level_16_dBm

                        // 16 dBm gives 0x10 = 16, the first non-negative value that needs the
                        // upper four bits.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_16_dBm:
                            return 0x10;
                        #endregion

                        #region Tx_PWR_Level_17_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_17_dBm:
                            return 0x11;
                        #endregion

                        #region Tx_PWR_Level_18_dBm

                        // 18 dBm gives 0x12, decimal 18.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_18_dBm:
                            return 0x12;
                        #endregion

                        #region Tx_PWR_Level_19_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_19_dBm:
                            return 0x13;
                        #endregion

                        #region Tx_PWR_Level_20_dBm

                        // 20 dBm is the highest level with a case and returns 0x14 = 20, the
                        // largest value in the non-negative block. Anything from 0x15 upward
                        // belongs to the negative block or to nothing.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_20_dBm:
                            return 0x14;
                        #endregion

                        #region Tx_PWR_Level_MINUS_100_dBm

                        // The negative block starts here. Each result equals 256 plus the dBm
                        // number: 256 + (-100) = 156 = 0x9C. Read back as a signed byte, 0x9C
                        // gives 156 - 256 = -100, the level in the name. Every result in this
                        // block is at least 0x80, so its top bit is set.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_100_dBm:
                            // 0x9C is the smallest value the negative block returns. It is also
                            // the first value above the unused gap that starts after 0x14.
                            return 0x9C;
                        #endregion

                        #region Tx_PWR_Level_MINUS_99_dBm

                        // One dBm higher gives one more: -99 returns 0x9D = 157 = 256 - 99.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_99_dBm:
                            return 0x9D;
                        #endregion

                        #region Tx_PWR_Level_MINUS_98_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_98_dBm:
                            return 0x9E;
                        #endregion

                        #region Tx_PWR_Level_MINUS_97_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_97_dBm:
                            return 0x9F;
                        #endregion

                        #region Tx_PWR_Level_MINUS_96_dBm

                        // -96 gives 256 - 96 = 160 = 0xA0, the first result whose high hex digit
                        // is A.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_96_dBm:
                            return 0xA0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_95_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_95_dBm:
                            return 0xA1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_94_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_94_dBm:
                            return 0xA2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_93_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_93_dBm:
                            return 0xA3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_92_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_92_dBm:
                            return 0xA4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_91_dBm

                        // -91 gives 256 - 91 = 165 = 0xA5.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_91_dBm:
                            return 0xA5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_90_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_90_dBm:
                            return 0xA6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_89_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_89_dBm:
                            return 0xA7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_88_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_88_dBm:
                            return 0xA8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_87_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_87_dBm:
                            return 0xA9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_86_dBm

                        // -86 gives 0xAA = 170, and 170 - 256 = -86, so the signed reading matches
                        // the member name.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_86_dBm:
                            return 0xAA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_85_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_85_dBm:
                            return 0xAB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_84_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_84_dBm:
                            return 0xAC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_83_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_83_dBm:
                            return 0xAD;
                        #endregion

                        #region Tx_PWR_Level_MINUS_82_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_82_dBm:
                            return 0xAE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_81_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_81_dBm:
                            return 0xAF;
                        #endregion

                        #region Tx_PWR_Level_MINUS_80_dBm

                        // -80 gives 256 - 80 = 176 = 0xB0.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_80_dBm:
                            return 0xB0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_79_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_79_dBm:
                            return 0xB1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_78_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_78_dBm:
                            return 0xB2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_77_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_77_dBm:
                            return 0xB3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_76_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_76_dBm:
                            return 0xB4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_75_dBm

                        // -75 gives 256 - 75 = 181 = 0xB5.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_75_dBm:
                            return 0xB5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_74_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_74_dBm:
                            return 0xB6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_73_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_73_dBm:
                            return 0xB7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_72_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_72_dBm:
                            return 0xB8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_71_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_71_dBm:
                            return 0xB9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_70_dBm

                        // -70 gives 0xBA = 186; read as signed, 186 - 256 = -70.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_70_dBm:
                            return 0xBA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_69_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_69_dBm:
                            return 0xBB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_68_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_68_dBm:
                            return 0xBC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_67_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_67_dBm:
                            return 0xBD;
                        #endregion

                        #region Tx_PWR_Level_MINUS_66_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_66_dBm:
                            return 0xBE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_65_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_65_dBm:
                            return 0xBF;
                        #endregion

                        #region Tx_PWR_Level_MINUS_64_dBm

                        // -64 gives 256 - 64 = 192 = 0xC0, which has only the two top bits set.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_64_dBm:
                            return 0xC0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_63_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_63_dBm:
                            return 0xC1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_62_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_62_dBm:
                            return 0xC2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_61_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_61_dBm:
                            return 0xC3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_60_dBm

                        // -60 gives 256 - 60 = 196 = 0xC4.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_60_dBm:
                            return 0xC4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_59_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_59_dBm:
                            return 0xC5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_58_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_58_dBm:
                            return 0xC6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_57_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_57_dBm:
                            return 0xC7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_56_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_56_dBm:
                            return 0xC8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_55_dBm

                        // -55 gives 0xC9 = 201, and 201 - 256 = -55.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_55_dBm:
                            return 0xC9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_54_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_54_dBm:
                            return 0xCA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_53_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_53_dBm:
                            return 0xCB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_52_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_52_dBm:
                            return 0xCC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_51_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_51_dBm:
                            return 0xCD;
                        #endregion

                        #region Tx_PWR_Level_MINUS_50_dBm

                        // -50 gives 256 - 50 = 206 = 0xCE.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_50_dBm:
                            return 0xCE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_49_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_49_dBm:
                            return 0xCF;
                        #endregion

                        #region Tx_PWR_Level_MINUS_48_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_48_dBm:
                            return 0xD0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_47_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_47_dBm:
                            return 0xD1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_46_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_46_dBm:
                            return 0xD2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_45_dBm

                        // -45 gives 256 - 45 = 211 = 0xD3.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_45_dBm:
                            return 0xD3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_44_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_44_dBm:
                            return 0xD4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_43_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_43_dBm:
                            return 0xD5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_42_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_42_dBm:
                            return 0xD6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_41_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_41_dBm:
                            return 0xD7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_40_dBm

                        // -40 gives 256 - 40 = 216 = 0xD8.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_40_dBm:
                            return 0xD8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_39_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_39_dBm:
                            return 0xD9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_38_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_38_dBm:
                            return 0xDA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_37_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_37_dBm:
                            return 0xDB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_36_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_36_dBm:
                            return 0xDC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_35_dBm

                        // -35 gives 0xDD = 221; read as signed, 221 - 256 = -35.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_35_dBm:
                            return 0xDD;
                        #endregion

                        #region Tx_PWR_Level_MINUS_34_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_34_dBm:
                            return 0xDE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_33_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_33_dBm:
                            return 0xDF;
                        #endregion

                        #region Tx_PWR_Level_MINUS_32_dBm

                        // -32 gives 256 - 32 = 224 = 0xE0, the first result whose high hex digit
                        // is E.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_32_dBm:
                            return 0xE0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_31_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_31_dBm:
                            return 0xE1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_30_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_30_dBm:
                            return 0xE2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_29_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_29_dBm:
                            return 0xE3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_28_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_28_dBm:
                            return 0xE4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_27_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_27_dBm:
                            return 0xE5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_26_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_26_dBm:
                            return 0xE6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_25_dBm

                        // -25 gives 256 - 25 = 231 = 0xE7.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_25_dBm:
                            return 0xE7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_24_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_24_dBm:
                            return 0xE8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_23_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_23_dBm:
                            return 0xE9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_22_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_22_dBm:
                            return 0xEA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_21_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_21_dBm:
                            return 0xEB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_20_dBm

                        // -20 mirrors 20 dBm: 20 gives 0x14 and -20 gives 0xEC = 236, and 0x14 +
                        // 0xEC = 0x100. Each pair of opposite levels from 1 to 20 sums to 256 in
                        // the same way.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_20_dBm:
                            return 0xEC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_19_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_19_dBm:
                            return 0xED;
                        #endregion

                        #region Tx_PWR_Level_MINUS_18_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_18_dBm:
                            return 0xEE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_17_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_17_dBm:
                            return 0xEF;
                        #endregion

                        #region Tx_PWR_Level_MINUS_16_dBm

                        // -16 gives 0xF0 = 240, the counterpart of 0x10 for 16 dBm; the two add up
                        // to 0x100.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_16_dBm:
                            return 0xF0;
                        #endregion

                        #region Tx_PWR_Level_MINUS_15_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_15_dBm:
                            return 0xF1;
                        #endregion

                        #region Tx_PWR_Level_MINUS_14_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_14_dBm:
                            return 0xF2;
                        #endregion

                        #region Tx_PWR_Level_MINUS_13_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_13_dBm:
                            return 0xF3;
                        #endregion

                        #region Tx_PWR_Level_MINUS_12_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_12_dBm:
                            return 0xF4;
                        #endregion

                        #region Tx_PWR_Level_MINUS_11_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_11_dBm:
                            return 0xF5;
                        #endregion

                        #region Tx_PWR_Level_MINUS_10_dBm

                        // -10 gives 256 - 10 = 246 = 0xF6, while 10 dBm gives 0x0A; 0xF6 + 0x0A =
                        // 0x100.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_10_dBm:
                            return 0xF6;
                        #endregion

                        #region Tx_PWR_Level_MINUS_9_dBm

                        // -9 gives 0xF7 = 247, and 247 - 256 = -9.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_9_dBm:
                            return 0xF7;
                        #endregion

                        #region Tx_PWR_Level_MINUS_8_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_8_dBm:
                            return 0xF8;
                        #endregion

                        #region Tx_PWR_Level_MINUS_7_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_7_dBm:
                            return 0xF9;
                        #endregion

                        #region Tx_PWR_Level_MINUS_6_dBm

                        // -6 gives 256 - 6 = 250 = 0xFA.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_6_dBm:
                            return 0xFA;
                        #endregion

                        #region Tx_PWR_Level_MINUS_5_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_5_dBm:
                            return 0xFB;
                        #endregion

                        #region Tx_PWR_Level_MINUS_4_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_4_dBm:
                            return 0xFC;
                        #endregion

                        #region Tx_PWR_Level_MINUS_3_dBm

                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_3_dBm:
                            return 0xFD;
                        #endregion

                        #region Tx_PWR_Level_MINUS_2_dBm

                        // -2 gives 0xFE = 254, which reads as -2 when taken as a signed byte.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_2_dBm:
                            return 0xFE;
                        #endregion

                        #region Tx_PWR_Level_MINUS_1_dBm

                        // -1 gives 0xFF = 255, the largest value any case returns. Every bit of
                        // the low byte is set, and the signed reading is -1.
                        case TransmitPowerLevelDqpskEnum.Tx_PWR_Level_MINUS_1_dBm:
                            return 0xFF;
                        #endregion
                        // Reached for any enum value that matches no member above, such as an
                        // integer cast to TransmitPowerLevelDqpskEnum that names no level.
                        // Execution leaves the switch and returns the sentinel below, and no
                        // exception is thrown.
                        default:
                            break;
                    }
                    // UInt32.MaxValue, 0xFFFFFFFF, differs from every case's result when compared
                    // at 32 bits, since all of those are 0xFF or less. Narrowed to a byte, though,
                    // it equals 0xFF, the value for -1 dBm, so the full 32-bit value is the only
                    // place where the two differ.
                    return UInt32.MaxValue;
                }
            }

            #endregion
        }
        #endregion
    }
}
