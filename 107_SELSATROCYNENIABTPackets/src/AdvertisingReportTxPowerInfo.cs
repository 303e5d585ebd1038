/*
 * Converts a one-byte transmit-power field between its raw number, a named enum member and display
 * text, using four if-chains that repeat the same 255 entries in the same order and must stay in
 * step. Raw numbers 0x00 to 0x7E stand for 0 to 126 dBm, 0x7F means power is not available, and
 * 0x81 to 0xFF are negative levels read by the signed-byte rule, so 0x81 is -127 dBm and 0xFF is
 * -1 dBm. ValueToAdvertisingReportTxPower goes from a raw number to a member by asking
 * AdvertisingReportTxPowerToValue for each member's number in turn, while
 * AdvertisingReportTxPowerToString and AdvertisingReportTxPowerToDescription give text for one
 * member or for the whole table. No state is kept, so the methods can be called in any order, and
 * input the table does not hold ends at the -1 sentinel, at uint.MaxValue or at an "Invalid" text.
 */
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Has 256 members: 127 non-negative levels, one not-available marker, 127 negative levels and
    /// the -1 sentinel. Each member's number is the raw byte it stands for, not its power in dBm,
    /// so casting a member to int gives the raw byte rather than the level;
    /// Tx_PWR_Level_MINUS_1_dBm is 255, not -1. The underlying type is int, which lets the sentinel
    /// be -1 without clashing with any byte from 0 to 255. No member has the number 0x80.
    /// </summary>
    public enum AdvertisingReportTxPowerEnum
    {
        /// <summary>
        /// Zero is also the default value of any field, local or array slot of this enum type. An
        /// unset variable therefore reads as a real 0 dBm level, not as
        /// InvalidAdvertisingReportTxPowerValue, and every method in AdvertisingReportTxPowerInfo
        /// treats it as valid: it converts to raw 0, prints as "0dBm" and round-trips through
        /// ValueToAdvertisingReportTxPower unchanged. Code that must tell "never set" apart from "0
        /// dBm" cannot do it with this member alone.
        /// </summary>
        Tx_PWR_Level_0_dBm = 0x00000000,
        Tx_PWR_Level_1_dBm = 0x00000001,
        Tx_PWR_Level_2_dBm = 0x00000002,
        Tx_PWR_Level_3_dBm = 0x00000003,
        Tx_PWR_Level_4_dBm = 0x00000004,
        Tx_PWR_Level_5_dBm = 0x00000005,
        Tx_PWR_Level_6_dBm = 0x00000006,
        Tx_PWR_Level_7_dBm = 0x00000007,
        Tx_PWR_Level_8_dBm = 0x00000008,
        Tx_PWR_Level_9_dBm = 0x00000009,
        /// <summary>
        /// From 0x00 to 0x7E the member's number and the level in its name are the same value
        /// written in hex: 0x0A is 10, so this member is 10 both as a raw byte and in dBm. For this
        /// half of the table, going between raw number and dBm is a plain cast with no offset,
        /// unlike the negative half further down.
        /// </summary>
        Tx_PWR_Level_10_dBm = 0x0000000A,
        Tx_PWR_Level_11_dBm = 0x0000000B,
        Tx_PWR_Level_12_dBm = 0x0000000C,
        Tx_PWR_Level_13_dBm = 0x0000000D,
        Tx_PWR_Level_14_dBm = 0x0000000E,
        Tx_PWR_Level_15_dBm = 0x0000000F,
        Tx_PWR_Level_16_dBm = 0x00000010,
        Tx_PWR_Level_17_dBm = 0x00000011,
        Tx_PWR_Level_18_dBm = 0x00000012,
        Tx_PWR_Level_19_dBm = 0x00000013,
        /// <summary>
        /// 0x14 is 1 * 16 + 4 = 20. Every literal is written with eight hex digits, but the upper
        /// six are zero for each named member, so all members from here to Tx_PWR_Level_MINUS_1_dBm
        /// fit in one byte, and a cast to byte loses nothing for them. Only the sentinel at the end
        /// has bits set above the low byte.
        /// </summary>
        Tx_PWR_Level_20_dBm = 0x00000014,
        Tx_PWR_Level_21_dBm = 0x00000015,
        Tx_PWR_Level_22_dBm = 0x00000016,
        Tx_PWR_Level_23_dBm = 0x00000017,
        Tx_PWR_Level_24_dBm = 0x00000018,
        Tx_PWR_Level_25_dBm = 0x00000019,
        Tx_PWR_Level_26_dBm = 0x0000001A,
        Tx_PWR_Level_27_dBm = 0x0000001B,
        Tx_PWR_Level_28_dBm = 0x0000001C,
        Tx_PWR_Level_29_dBm = 0x0000001D,
        Tx_PWR_Level_30_dBm = 0x0000001E,
        Tx_PWR_Level_31_dBm = 0x0000001F,
        Tx_PWR_Level_32_dBm = 0x00000020,
        Tx_PWR_Level_33_dBm = 0x00000021,
        Tx_PWR_Level_34_dBm = 0x00000022,
        Tx_PWR_Level_35_dBm = 0x00000023,
        Tx_PWR_Level_36_dBm = 0x00000024,
        Tx_PWR_Level_37_dBm = 0x00000025,
        Tx_PWR_Level_38_dBm = 0x00000026,
        Tx_PWR_Level_39_dBm = 0x00000027,
        Tx_PWR_Level_40_dBm = 0x00000028,
        Tx_PWR_Level_41_dBm = 0x00000029,
        Tx_PWR_Level_42_dBm = 0x0000002A,
        Tx_PWR_Level_43_dBm = 0x0000002B,
        Tx_PWR_Level_44_dBm = 0x0000002C,
        Tx_PWR_Level_45_dBm = 0x0000002D,
        Tx_PWR_Level_46_dBm = 0x0000002E,
        Tx_PWR_Level_47_dBm = 0x0000002F,
        Tx_PWR_Level_48_dBm = 0x00000030,
        Tx_PWR_Level_49_dBm = 0x00000031,
        /// <summary>
        /// 0x32 is 3 * 16 + 2 = 50. Members are declared in increasing raw number, and the four
        /// conversion chains test them in this same order. Enum.GetValues sorts by unsigned binary
        /// value, so it lists the byte members from 0x00 to 0xFF and puts the sentinel, whose bits
        /// are all ones, last.
        /// </summary>
        Tx_PWR_Level_50_dBm = 0x00000032,
        Tx_PWR_Level_51_dBm = 0x00000033,
        Tx_PWR_Level_52_dBm = 0x00000034,
        Tx_PWR_Level_53_dBm = 0x00000035,
        Tx_PWR_Level_54_dBm = 0x00000036,
        Tx_PWR_Level_55_dBm = 0x00000037,
        Tx_PWR_Level_56_dBm = 0x00000038,
        Tx_PWR_Level_57_dBm = 0x00000039,
        Tx_PWR_Level_58_dBm = 0x0000003A,
        Tx_PWR_Level_59_dBm = 0x0000003B,
        Tx_PWR_Level_60_dBm = 0x0000003C,
        Tx_PWR_Level_61_dBm = 0x0000003D,
        Tx_PWR_Level_62_dBm = 0x0000003E,
        /// <summary>
        /// 0x3F = 63 sits next to 0x40 = 64 with nothing special between them: the positive levels
        /// form one unbroken run of 127 numbers from 0x00 to 0x7E with a step of 1, and each one is
        /// its own dBm level.
        /// </summary>
        Tx_PWR_Level_63_dBm = 0x0000003F,
        Tx_PWR_Level_64_dBm = 0x00000040,
        Tx_PWR_Level_65_dBm = 0x00000041,
        Tx_PWR_Level_66_dBm = 0x00000042,
        Tx_PWR_Level_67_dBm = 0x00000043,
        Tx_PWR_Level_68_dBm = 0x00000044,
        Tx_PWR_Level_69_dBm = 0x00000045,
        Tx_PWR_Level_70_dBm = 0x00000046,
        Tx_PWR_Level_71_dBm = 0x00000047,
        Tx_PWR_Level_72_dBm = 0x00000048,
        Tx_PWR_Level_73_dBm = 0x00000049,
        Tx_PWR_Level_74_dBm = 0x0000004A,
        Tx_PWR_Level_75_dBm = 0x0000004B,
        Tx_PWR_Level_76_dBm = 0x0000004C,
        Tx_PWR_Level_77_dBm = 0x0000004D,
        Tx_PWR_Level_78_dBm = 0x0000004E,
        Tx_PWR_Level_79_dBm = 0x0000004F,
        Tx_PWR_Level_80_dBm = 0x00000050,
        Tx_PWR_Level_81_dBm = 0x00000051,
        Tx_PWR_Level_82_dBm = 0x00000052,
        Tx_PWR_Level_83_dBm = 0x00000053,
        Tx_PWR_Level_84_dBm = 0x00000054,
        Tx_PWR_Level_85_dBm = 0x00000055,
        Tx_PWR_Level_86_dBm = 0x00000056,
        Tx_PWR_Level_87_dBm = 0x00000057,
        Tx_PWR_Level_88_dBm = 0x00000058,
        Tx_PWR_Level_89_dBm = 0x00000059,
        Tx_PWR_Level_90_dBm = 0x0000005A,
        Tx_PWR_Level_91_dBm = 0x0000005B,
        Tx_PWR_Level_92_dBm = 0x0000005C,
        Tx_PWR_Level_93_dBm = 0x0000005D,
        Tx_PWR_Level_94_dBm = 0x0000005E,
        Tx_PWR_Level_95_dBm = 0x0000005F,
        Tx_PWR_Level_96_dBm = 0x00000060,
        Tx_PWR_Level_97_dBm = 0x00000061,
        Tx_PWR_Level_98_dBm = 0x00000062,
        Tx_PWR_Level_99_dBm = 0x00000063,
        /// <summary>
        /// 0x64 is 6 * 16 + 4 = 100. The level in the name and the member number stay equal all the
        /// way up to 126, so this member cast to int is 100 both as a raw byte and as dBm; in the
        /// negative half the two numbers differ by 256.
        /// </summary>
        Tx_PWR_Level_100_dBm = 0x00000064,
        Tx_PWR_Level_101_dBm = 0x00000065,
        Tx_PWR_Level_102_dBm = 0x00000066,
        Tx_PWR_Level_103_dBm = 0x00000067,
        Tx_PWR_Level_104_dBm = 0x00000068,
        Tx_PWR_Level_105_dBm = 0x00000069,
        Tx_PWR_Level_106_dBm = 0x0000006A,
        Tx_PWR_Level_107_dBm = 0x0000006B,
        Tx_PWR_Level_108_dBm = 0x0000006C,
        Tx_PWR_Level_109_dBm = 0x0000006D,
        Tx_PWR_Level_110_dBm = 0x0000006E,
        Tx_PWR_Level_111_dBm = 0x0000006F,
        Tx_PWR_Level_112_dBm = 0x00000070,
        Tx_PWR_Level_113_dBm = 0x00000071,
        Tx_PWR_Level_114_dBm = 0x00000072,
        Tx_PWR_Level_115_dBm = 0x00000073,
        Tx_PWR_Level_116_dBm = 0x00000074,
        Tx_PWR_Level_117_dBm = 0x00000075,
        Tx_PWR_Level_118_dBm = 0x00000076,
        Tx_PWR_Level_119_dBm = 0x00000077,
        Tx_PWR_Level_120_dBm = 0x00000078,
        Tx_PWR_Level_121_dBm = 0x00000079,
        Tx_PWR_Level_122_dBm = 0x0000007A,
        Tx_PWR_Level_123_dBm = 0x0000007B,
        Tx_PWR_Level_124_dBm = 0x0000007C,
        Tx_PWR_Level_125_dBm = 0x0000007D,
        /// <summary>
        /// 0x7E, 126 dBm, is the highest level in the enum. The next byte, 0x7F, which would be
        /// +127 as a signed byte, is taken by the not-available marker, so 126 is the top of the
        /// positive range.
        /// </summary>
        Tx_PWR_Level_126_dBm = 0x0000007E,
        /// <summary>
        /// 0x7F is the only byte-range member that is not a power level.
        /// AdvertisingReportTxPowerToString gives a sentence for it instead of a dBm figure, and
        /// ValueToAdvertisingReportTxPower returns it as a normal member, not as the sentinel, so
        /// code that wants a number must test for it separately.
        /// </summary>
        Tx_Power_information_not_available = 0x0000007F,
        /// <summary>
        /// The negative half starts here and follows two's complement: level = raw - 256. For 0x81,
        /// 129 - 256 = -127, the level in this member's name. Byte 0x80 (128 - 256 = -128) has no
        /// member, so 0x80 falls through to the invalid result in every conversion method.
        /// </summary>
        Tx_PWR_Level_MINUS_127_dBm = 0x00000081,
        Tx_PWR_Level_MINUS_126_dBm = 0x00000082,
        Tx_PWR_Level_MINUS_125_dBm = 0x00000083,
        Tx_PWR_Level_MINUS_124_dBm = 0x00000084,
        Tx_PWR_Level_MINUS_123_dBm = 0x00000085,
        Tx_PWR_Level_MINUS_122_dBm = 0x00000086,
        Tx_PWR_Level_MINUS_121_dBm = 0x00000087,
        Tx_PWR_Level_MINUS_120_dBm = 0x00000088,
        Tx_PWR_Level_MINUS_119_dBm = 0x00000089,
        Tx_PWR_Level_MINUS_118_dBm = 0x0000008A,
        Tx_PWR_Level_MINUS_117_dBm = 0x0000008B,
        Tx_PWR_Level_MINUS_116_dBm = 0x0000008C,
        Tx_PWR_Level_MINUS_115_dBm = 0x0000008D,
        Tx_PWR_Level_MINUS_114_dBm = 0x0000008E,
        Tx_PWR_Level_MINUS_113_dBm = 0x0000008F,
        Tx_PWR_Level_MINUS_112_dBm = 0x00000090,
        Tx_PWR_Level_MINUS_111_dBm = 0x00000091,
        Tx_PWR_Level_MINUS_110_dBm = 0x00000092,
        Tx_PWR_Level_MINUS_109_dBm = 0x00000093,
        Tx_PWR_Level_MINUS_108_dBm = 0x00000094,
        Tx_PWR_Level_MINUS_107_dBm = 0x00000095,
        Tx_PWR_Level_MINUS_106_dBm = 0x00000096,
        Tx_PWR_Level_MINUS_105_dBm = 0x00000097,
        Tx_PWR_Level_MINUS_104_dBm = 0x00000098,
        Tx_PWR_Level_MINUS_103_dBm = 0x00000099,
        Tx_PWR_Level_MINUS_102_dBm = 0x0000009A,
        Tx_PWR_Level_MINUS_101_dBm = 0x0000009B,
        /// <summary>
        /// Worked check: 0x9C is 156, and 156 - 256 = -100, matching the name. The other way, -100
        /// + 256 = 156 = 0x9C, which is the number AdvertisingReportTxPowerToValue returns for this
        /// member.
        /// </summary>
        Tx_PWR_Level_MINUS_100_dBm = 0x0000009C,
        Tx_PWR_Level_MINUS_99_dBm = 0x0000009D,
        Tx_PWR_Level_MINUS_98_dBm = 0x0000009E,
        Tx_PWR_Level_MINUS_97_dBm = 0x0000009F,
        Tx_PWR_Level_MINUS_96_dBm = 0x000000A0,
        Tx_PWR_Level_MINUS_95_dBm = 0x000000A1,
        Tx_PWR_Level_MINUS_94_dBm = 0x000000A2,
        Tx_PWR_Level_MINUS_93_dBm = 0x000000A3,
        Tx_PWR_Level_MINUS_92_dBm = 0x000000A4,
        Tx_PWR_Level_MINUS_91_dBm = 0x000000A5,
        /// <summary>
        /// 0xA6 is 166, and 166 - 256 = -90. In this half, casting the member to int gives the raw
        /// byte, 166, not the dBm; only the member name and the text from
        /// AdvertisingReportTxPowerToString carry -90.
        /// </summary>
        Tx_PWR_Level_MINUS_90_dBm = 0x000000A6,
        Tx_PWR_Level_MINUS_89_dBm = 0x000000A7,
        Tx_PWR_Level_MINUS_88_dBm = 0x000000A8,
        Tx_PWR_Level_MINUS_87_dBm = 0x000000A9,
        Tx_PWR_Level_MINUS_86_dBm = 0x000000AA,
        Tx_PWR_Level_MINUS_85_dBm = 0x000000AB,
        Tx_PWR_Level_MINUS_84_dBm = 0x000000AC,
        Tx_PWR_Level_MINUS_83_dBm = 0x000000AD,
        Tx_PWR_Level_MINUS_82_dBm = 0x000000AE,
        Tx_PWR_Level_MINUS_81_dBm = 0x000000AF,
        Tx_PWR_Level_MINUS_80_dBm = 0x000000B0,
        Tx_PWR_Level_MINUS_79_dBm = 0x000000B1,
        Tx_PWR_Level_MINUS_78_dBm = 0x000000B2,
        Tx_PWR_Level_MINUS_77_dBm = 0x000000B3,
        Tx_PWR_Level_MINUS_76_dBm = 0x000000B4,
        Tx_PWR_Level_MINUS_75_dBm = 0x000000B5,
        Tx_PWR_Level_MINUS_74_dBm = 0x000000B6,
        Tx_PWR_Level_MINUS_73_dBm = 0x000000B7,
        Tx_PWR_Level_MINUS_72_dBm = 0x000000B8,
        Tx_PWR_Level_MINUS_71_dBm = 0x000000B9,
        Tx_PWR_Level_MINUS_70_dBm = 0x000000BA,
        Tx_PWR_Level_MINUS_69_dBm = 0x000000BB,
        Tx_PWR_Level_MINUS_68_dBm = 0x000000BC,
        Tx_PWR_Level_MINUS_67_dBm = 0x000000BD,
        Tx_PWR_Level_MINUS_66_dBm = 0x000000BE,
        Tx_PWR_Level_MINUS_65_dBm = 0x000000BF,
        /// <summary>
        /// 0xC0 is 192, and 192 - 256 = -64. Reading the byte as the C# sbyte type in an unchecked
        /// cast gives the same -64, which is a quick way to check any entry in this half against
        /// its name.
        /// </summary>
        Tx_PWR_Level_MINUS_64_dBm = 0x000000C0,
        Tx_PWR_Level_MINUS_63_dBm = 0x000000C1,
        Tx_PWR_Level_MINUS_62_dBm = 0x000000C2,
        Tx_PWR_Level_MINUS_61_dBm = 0x000000C3,
        Tx_PWR_Level_MINUS_60_dBm = 0x000000C4,
        Tx_PWR_Level_MINUS_59_dBm = 0x000000C5,
        Tx_PWR_Level_MINUS_58_dBm = 0x000000C6,
        Tx_PWR_Level_MINUS_57_dBm = 0x000000C7,
        Tx_PWR_Level_MINUS_56_dBm = 0x000000C8,
        Tx_PWR_Level_MINUS_55_dBm = 0x000000C9,
        Tx_PWR_Level_MINUS_54_dBm = 0x000000CA,
        Tx_PWR_Level_MINUS_53_dBm = 0x000000CB,
        Tx_PWR_Level_MINUS_52_dBm = 0x000000CC,
        Tx_PWR_Level_MINUS_51_dBm = 0x000000CD,
        Tx_PWR_Level_MINUS_50_dBm = 0x000000CE,
        Tx_PWR_Level_MINUS_49_dBm = 0x000000CF,
        Tx_PWR_Level_MINUS_48_dBm = 0x000000D0,
        Tx_PWR_Level_MINUS_47_dBm = 0x000000D1,
        Tx_PWR_Level_MINUS_46_dBm = 0x000000D2,
        Tx_PWR_Level_MINUS_45_dBm = 0x000000D3,
        Tx_PWR_Level_MINUS_44_dBm = 0x000000D4,
        Tx_PWR_Level_MINUS_43_dBm = 0x000000D5,
        Tx_PWR_Level_MINUS_42_dBm = 0x000000D6,
        Tx_PWR_Level_MINUS_41_dBm = 0x000000D7,
        /// <summary>
        /// 0xD8 is 216, and 216 - 256 = -40. Numbers keep rising by one per member while the levels
        /// rise toward zero, so raw order and dBm order agree inside the negative half even though
        /// the whole half sits above the positive half in raw order.
        /// </summary>
        Tx_PWR_Level_MINUS_40_dBm = 0x000000D8,
        Tx_PWR_Level_MINUS_39_dBm = 0x000000D9,
        Tx_PWR_Level_MINUS_38_dBm = 0x000000DA,
        Tx_PWR_Level_MINUS_37_dBm = 0x000000DB,
        Tx_PWR_Level_MINUS_36_dBm = 0x000000DC,
        Tx_PWR_Level_MINUS_35_dBm = 0x000000DD,
        Tx_PWR_Level_MINUS_34_dBm = 0x000000DE,
        Tx_PWR_Level_MINUS_33_dBm = 0x000000DF,
        Tx_PWR_Level_MINUS_32_dBm = 0x000000E0,
        Tx_PWR_Level_MINUS_31_dBm = 0x000000E1,
        Tx_PWR_Level_MINUS_30_dBm = 0x000000E2,
        Tx_PWR_Level_MINUS_29_dBm = 0x000000E3,
        Tx_PWR_Level_MINUS_28_dBm = 0x000000E4,
        Tx_PWR_Level_MINUS_27_dBm = 0x000000E5,
        Tx_PWR_Level_MINUS_26_dBm = 0x000000E6,
        Tx_PWR_Level_MINUS_25_dBm = 0x000000E7,
        Tx_PWR_Level_MINUS_24_dBm = 0x000000E8,
        Tx_PWR_Level_MINUS_23_dBm = 0x000000E9,
        Tx_PWR_Level_MINUS_22_dBm = 0x000000EA,
        Tx_PWR_Level_MINUS_21_dBm = 0x000000EB,
        Tx_PWR_Level_MINUS_20_dBm = 0x000000EC,
        Tx_PWR_Level_MINUS_19_dBm = 0x000000ED,
        Tx_PWR_Level_MINUS_18_dBm = 0x000000EE,
        Tx_PWR_Level_MINUS_17_dBm = 0x000000EF,
        /// <summary>
        /// 0xF0 is 240, and 240 - 256 = -16. The low hex digit counts up from 0 at -16 to F at -1,
        /// so the last sixteen members are 0xF0 to 0xFF.
        /// </summary>
        Tx_PWR_Level_MINUS_16_dBm = 0x000000F0,
        Tx_PWR_Level_MINUS_15_dBm = 0x000000F1,
        Tx_PWR_Level_MINUS_14_dBm = 0x000000F2,
        Tx_PWR_Level_MINUS_13_dBm = 0x000000F3,
        Tx_PWR_Level_MINUS_12_dBm = 0x000000F4,
        Tx_PWR_Level_MINUS_11_dBm = 0x000000F5,
        /// <summary>
        /// 0xF6 is 246, and 246 - 256 = -10. Code that needs the level as a number can get it from
        /// the raw byte with the same subtraction for any member from 0x81 to 0xFF, but not for
        /// 0x7F, which is not a level.
        /// </summary>
        Tx_PWR_Level_MINUS_10_dBm = 0x000000F6,
        Tx_PWR_Level_MINUS_9_dBm = 0x000000F7,
        Tx_PWR_Level_MINUS_8_dBm = 0x000000F8,
        Tx_PWR_Level_MINUS_7_dBm = 0x000000F9,
        Tx_PWR_Level_MINUS_6_dBm = 0x000000FA,
        Tx_PWR_Level_MINUS_5_dBm = 0x000000FB,
        Tx_PWR_Level_MINUS_4_dBm = 0x000000FC,
        Tx_PWR_Level_MINUS_3_dBm = 0x000000FD,
        Tx_PWR_Level_MINUS_2_dBm = 0x000000FE,
        /// <summary>
        /// 0xFF, the largest byte, is the level nearest zero from below: 255 - 256 = -1. Its number
        /// is 255, so sorting or comparing members by their integers does not follow dBm order;
        /// this member sorts above Tx_PWR_Level_126_dBm although it is the lower power.
        /// </summary>
        Tx_PWR_Level_MINUS_1_dBm = 0x000000FF,
        /// <summary>
        /// The sentinel is the only member outside 0..255 and the only negative number.
        /// ValueToAdvertisingReportTxPower returns it for any input it cannot match,
        /// AdvertisingReportTxPowerToValue maps it to uint.MaxValue, the same number (uint)(-1)
        /// gives, and AdvertisingReportTxPowerToString gives "Invalid AdvertisingReportTxPower
        /// Value" for it.
        /// </summary>
        InvalidAdvertisingReportTxPowerValue = -1
    }

    /// <summary>
    /// Holds the conversions as static methods built from fixed if-chains, with no fields, caches
    /// or dictionaries; each call does its work from scratch and leaves nothing behind. The four
    /// methods repeat the same 255 entries in the same order, so adding, removing or renumbering a
    /// member means editing the enum and all four chains together, or a member will convert one way
    /// and not the other.
    /// </summary>
    public static class AdvertisingReportTxPowerInfo
    {
        /// <summary>
        /// Finds the member whose raw number equals value by testing members one by one in enum
        /// order and returning the first match. Each test calls AdvertisingReportTxPowerToValue,
        /// which walks its own chain down to the member, so the work grows with the match's
        /// position: 0xFF fails 254 tests first, and each of those calls scans up to its own
        /// member. Any value with no match, such as 0x80, 0x100 or uint.MaxValue, returns
        /// InvalidAdvertisingReportTxPowerValue.
        /// </summary>
        public static AdvertisingReportTxPowerEnum ValueToAdvertisingReportTxPower(uint value)
        {
            // Value 0 is tested first and matches after one call, because
            // AdvertisingReportTxPowerToValue returns 0 for Tx_PWR_Level_0_dBm. As the parameter
            // is uint, a caller holding a signed byte such as -1 must pass its raw byte, 255;
            // casting the signed -1 straight to uint sign-extends it to 4294967295, which no line
            // matches, so the result is the sentinel.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_0_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_0_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_1_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_1_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_2_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_2_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_3_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_3_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_4_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_4_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_5_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_5_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_6_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_6_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_7_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_7_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_8_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_8_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_9_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_9_dBm;
            // Trace for value 10: the ten tests above compare 10 with 0 to 9 and fail; here
            // AdvertisingReportTxPowerToValue(Tx_PWR_Level_10_dBm) returns 0x0A, equal to 10, so
            // Tx_PWR_Level_10_dBm comes back.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_10_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_10_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_11_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_11_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_12_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_12_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_13_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_13_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_14_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_14_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_15_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_15_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_16_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_16_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_17_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_17_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_18_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_18_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_19_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_19_dBm;
            // Value 0x14 = 20 stops here after 20 failed tests. Each failed test has itself run
            // AdvertisingReportTxPowerToValue down to its own member, so the comparisons done grow
            // roughly with the square of the position, and lookups low in the list are the
            // cheapest.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_20_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_20_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_21_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_21_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_22_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_22_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_23_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_23_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_24_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_24_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_25_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_25_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_26_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_26_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_27_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_27_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_28_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_28_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_29_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_29_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_30_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_30_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_31_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_31_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_32_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_32_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_33_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_33_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_34_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_34_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_35_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_35_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_36_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_36_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_37_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_37_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_38_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_38_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_39_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_39_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_40_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_40_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_41_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_41_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_42_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_42_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_43_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_43_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_44_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_44_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_45_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_45_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_46_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_46_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_47_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_47_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_48_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_48_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_49_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_49_dBm;
            // A uint with any bit set above the low byte can never equal a number from 0 to 0xFF,
            // so values such as 0x132 (306) are not cut down to their low byte 0x32 and do not
            // match this 50 dBm line; they end at the sentinel. A caller that reads a wider field
            // must mask it to one byte first if that is what it wants.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_50_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_50_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_51_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_51_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_52_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_52_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_53_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_53_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_54_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_54_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_55_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_55_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_56_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_56_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_57_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_57_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_58_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_58_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_59_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_59_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_60_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_60_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_61_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_61_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_62_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_62_dBm;
            // Each line names the same member in its test and in its return. That pairing,
            // together with the distinct numbers AdvertisingReportTxPowerToValue gives, makes this
            // method the inverse of that one for every named member: a member turned into its
            // number and back returns itself.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_63_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_63_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_64_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_64_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_65_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_65_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_66_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_66_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_67_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_67_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_68_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_68_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_69_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_69_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_70_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_70_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_71_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_71_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_72_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_72_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_73_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_73_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_74_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_74_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_75_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_75_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_76_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_76_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_77_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_77_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_78_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_78_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_79_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_79_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_80_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_80_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_81_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_81_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_82_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_82_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_83_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_83_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_84_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_84_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_85_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_85_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_86_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_86_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_87_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_87_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_88_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_88_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_89_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_89_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_90_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_90_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_91_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_91_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_92_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_92_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_93_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_93_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_94_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_94_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_95_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_95_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_96_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_96_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_97_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_97_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_98_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_98_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_99_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_99_dBm;
            // Value 100 = 0x64 returns Tx_PWR_Level_100_dBm. For inputs from 0 to 126 the returned
            // member's level equals the input itself, with no offset.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_100_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_100_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_101_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_101_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_102_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_102_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_103_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_103_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_104_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_104_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_105_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_105_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_106_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_106_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_107_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_107_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_108_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_108_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_109_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_109_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_110_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_110_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_111_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_111_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_112_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_112_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_113_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_113_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_114_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_114_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_115_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_115_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_116_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_116_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_117_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_117_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_118_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_118_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_119_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_119_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_120_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_120_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_121_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_121_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_122_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_122_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_123_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_123_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_124_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_124_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_125_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_125_dBm;
            // 126 (0x7E) is the last value that returns a power level from the positive half;
            // value 127 goes on to the next line and comes back as the not-available member.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_126_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_126_dBm;
            // Value 0x7F returns Tx_Power_information_not_available, which is a proper member and
            // not the sentinel. Callers that only compare the result with
            // InvalidAdvertisingReportTxPowerValue will accept it as a good reading and must check
            // for it themselves before using a level.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_Power_information_not_available)) return AdvertisingReportTxPowerEnum.Tx_Power_information_not_available;
            // No line tests 128 (0x80), so that value passes every test from here to the end and
            // returns the sentinel. Value 0x81 = 129 matches here and returns the -127 dBm member.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm;
            // Trace for value 156: all 127 positive tests and the 0x7F test fail, the negative
            // tests for 129 to 155 fail, and this line matches because
            // AdvertisingReportTxPowerToValue(Tx_PWR_Level_MINUS_100_dBm) returns 0x9C = 156.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm;
            // Value 0xB0 = 176 returns the -80 dBm member: 176 - 256 = -80. The caller gets the
            // member only; the level as a number comes from its name or from
            // AdvertisingReportTxPowerToString, not from casting the member, which gives 176
            // again.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm;
            // Value 0xC0 = 192 returns the -64 dBm member, since 192 - 256 = -64; this is the
            // 192nd test, after 191 misses.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm;
            // Value 0xE2 = 226 returns the -30 dBm member, as 226 - 256 = -30.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm;
            // Value 0xF6 = 246 returns the -10 dBm member, as 246 - 256 = -10.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm;
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm;
            // 0xFF is the last test and matches only after 254 failed ones, the slowest successful
            // lookup in this method.
            if (value == AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm)) return AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm;


            // Reached for 0x80, for every value from 0x100 upward, and for no other value from 0
            // to 0xFF. The result is a member of the enum rather than an exception, so callers
            // must compare it with InvalidAdvertisingReportTxPowerValue; the method does not throw
            // for any uint.
            return AdvertisingReportTxPowerEnum.InvalidAdvertisingReportTxPowerValue;
        }


        /// <summary>
        /// Returns the raw number for a member by comparing it with each member in order; every
        /// test in ValueToAdvertisingReportTxPower reads its number from here. For each named byte
        /// member the result equals (uint)enumItem. Any other input, meaning the sentinel or an
        /// integer cast to the enum that names no member, such as 0x80 or 300, returns
        /// uint.MaxValue.
        /// </summary>
        public static uint AdvertisingReportTxPowerToValue(AdvertisingReportTxPowerEnum enumItem)
                {
			// Member 0 is tested through its integer rather than by name; the effect is the same
			// as comparing with Tx_PWR_Level_0_dBm, the only member with number 0. Because 0 is
			// the enum default, an uninitialised variable gets 0 here, not uint.MaxValue.
			if( (int)enumItem == 0) return 0x00000000;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_1_dBm) return 0x00000001;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_2_dBm) return 0x00000002;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_3_dBm) return 0x00000003;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_4_dBm) return 0x00000004;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_5_dBm) return 0x00000005;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_6_dBm) return 0x00000006;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_7_dBm) return 0x00000007;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_8_dBm) return 0x00000008;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_9_dBm) return 0x00000009;
			// Trace: Tx_PWR_Level_10_dBm misses the ten lines above and returns 0x0A, which is 10;
			// ValueToAdvertisingReportTxPower compares its input with exactly this number when it
			// reaches the 10 dBm line.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_10_dBm) return 0x0000000A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_11_dBm) return 0x0000000B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_12_dBm) return 0x0000000C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_13_dBm) return 0x0000000D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_14_dBm) return 0x0000000E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_15_dBm) return 0x0000000F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_16_dBm) return 0x00000010;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_17_dBm) return 0x00000011;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_18_dBm) return 0x00000012;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_19_dBm) return 0x00000013;
			// Tx_PWR_Level_20_dBm returns 0x14 = 20 after 20 misses. The chain runs in enum order,
			// so a lookup takes as many comparisons as the member's number plus one, up to 255 for
			// the last member.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_20_dBm) return 0x00000014;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_21_dBm) return 0x00000015;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_22_dBm) return 0x00000016;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_23_dBm) return 0x00000017;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_24_dBm) return 0x00000018;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_25_dBm) return 0x00000019;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_26_dBm) return 0x0000001A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_27_dBm) return 0x0000001B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_28_dBm) return 0x0000001C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_29_dBm) return 0x0000001D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_30_dBm) return 0x0000001E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_31_dBm) return 0x0000001F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_32_dBm) return 0x00000020;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_33_dBm) return 0x00000021;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_34_dBm) return 0x00000022;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_35_dBm) return 0x00000023;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_36_dBm) return 0x00000024;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_37_dBm) return 0x00000025;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_38_dBm) return 0x00000026;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_39_dBm) return 0x00000027;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_40_dBm) return 0x00000028;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_41_dBm) return 0x00000029;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_42_dBm) return 0x0000002A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_43_dBm) return 0x0000002B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_44_dBm) return 0x0000002C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_45_dBm) return 0x0000002D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_46_dBm) return 0x0000002E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_47_dBm) return 0x0000002F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_48_dBm) return 0x00000030;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_49_dBm) return 0x00000031;
			// 0x32 = 3 * 16 + 2 = 50, so the hex literal and the level in the member name agree,
			// as they do on every line of the positive half.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_50_dBm) return 0x00000032;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_51_dBm) return 0x00000033;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_52_dBm) return 0x00000034;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_53_dBm) return 0x00000035;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_54_dBm) return 0x00000036;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_55_dBm) return 0x00000037;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_56_dBm) return 0x00000038;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_57_dBm) return 0x00000039;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_58_dBm) return 0x0000003A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_59_dBm) return 0x0000003B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_60_dBm) return 0x0000003C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_61_dBm) return 0x0000003D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_62_dBm) return 0x0000003E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_63_dBm) return 0x0000003F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_64_dBm) return 0x00000040;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_65_dBm) return 0x00000041;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_66_dBm) return 0x00000042;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_67_dBm) return 0x00000043;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_68_dBm) return 0x00000044;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_69_dBm) return 0x00000045;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_70_dBm) return 0x00000046;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_71_dBm) return 0x00000047;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_72_dBm) return 0x00000048;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_73_dBm) return 0x00000049;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_74_dBm) return 0x0000004A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_75_dBm) return 0x0000004B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_76_dBm) return 0x0000004C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_77_dBm) return 0x0000004D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_78_dBm) return 0x0000004E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_79_dBm) return 0x0000004F;
			// Tx_PWR_Level_80_dBm returns 0x50 = 80. Enum equality compares the underlying
			// integers, so an integer cast to the enum with value 80 matches this line just as the
			// named member does.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_80_dBm) return 0x00000050;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_81_dBm) return 0x00000051;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_82_dBm) return 0x00000052;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_83_dBm) return 0x00000053;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_84_dBm) return 0x00000054;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_85_dBm) return 0x00000055;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_86_dBm) return 0x00000056;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_87_dBm) return 0x00000057;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_88_dBm) return 0x00000058;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_89_dBm) return 0x00000059;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_90_dBm) return 0x0000005A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_91_dBm) return 0x0000005B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_92_dBm) return 0x0000005C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_93_dBm) return 0x0000005D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_94_dBm) return 0x0000005E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_95_dBm) return 0x0000005F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_96_dBm) return 0x00000060;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_97_dBm) return 0x00000061;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_98_dBm) return 0x00000062;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_99_dBm) return 0x00000063;
			// 0x64 = 6 * 16 + 4 = 100, the raw number for 100 dBm.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_100_dBm) return 0x00000064;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_101_dBm) return 0x00000065;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_102_dBm) return 0x00000066;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_103_dBm) return 0x00000067;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_104_dBm) return 0x00000068;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_105_dBm) return 0x00000069;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_106_dBm) return 0x0000006A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_107_dBm) return 0x0000006B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_108_dBm) return 0x0000006C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_109_dBm) return 0x0000006D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_110_dBm) return 0x0000006E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_111_dBm) return 0x0000006F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_112_dBm) return 0x00000070;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_113_dBm) return 0x00000071;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_114_dBm) return 0x00000072;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_115_dBm) return 0x00000073;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_116_dBm) return 0x00000074;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_117_dBm) return 0x00000075;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_118_dBm) return 0x00000076;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_119_dBm) return 0x00000077;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_120_dBm) return 0x00000078;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_121_dBm) return 0x00000079;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_122_dBm) return 0x0000007A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_123_dBm) return 0x0000007B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_124_dBm) return 0x0000007C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_125_dBm) return 0x0000007D;
			// The positive run ends here at 0x7E = 126; every line below returns a number from
			// 0x7F to 0xFF.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_126_dBm) return 0x0000007E;
			// Not-available maps to 0x7F, so writing this member back out as a byte gives 127, the
			// same number ValueToAdvertisingReportTxPower turns back into this member.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_Power_information_not_available) return 0x0000007F;
			// From here the returned number is level + 256: for -127 dBm, -127 + 256 = 129 = 0x81.
			// No line returns 0x80.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm) return 0x00000081;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm) return 0x00000082;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm) return 0x00000083;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm) return 0x00000084;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm) return 0x00000085;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm) return 0x00000086;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm) return 0x00000087;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm) return 0x00000088;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm) return 0x00000089;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm) return 0x0000008A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm) return 0x0000008B;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm) return 0x0000008C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm) return 0x0000008D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm) return 0x0000008E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm) return 0x0000008F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm) return 0x00000090;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm) return 0x00000091;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm) return 0x00000092;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm) return 0x00000093;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm) return 0x00000094;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm) return 0x00000095;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm) return 0x00000096;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm) return 0x00000097;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm) return 0x00000098;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm) return 0x00000099;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm) return 0x0000009A;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm) return 0x0000009B;
			// -100 + 256 = 156 = 0x9C.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm) return 0x0000009C;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm) return 0x0000009D;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm) return 0x0000009E;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm) return 0x0000009F;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm) return 0x000000A0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm) return 0x000000A1;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm) return 0x000000A2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm) return 0x000000A3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm) return 0x000000A4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm) return 0x000000A5;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm) return 0x000000A6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm) return 0x000000A7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm) return 0x000000A8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm) return 0x000000A9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm) return 0x000000AA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm) return 0x000000AB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm) return 0x000000AC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm) return 0x000000AD;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm) return 0x000000AE;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm) return 0x000000AF;
			// -80 + 256 = 176 = 0xB0, which is also the member's own integer, as on every line of
			// this chain.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm) return 0x000000B0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm) return 0x000000B1;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm) return 0x000000B2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm) return 0x000000B3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm) return 0x000000B4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm) return 0x000000B5;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm) return 0x000000B6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm) return 0x000000B7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm) return 0x000000B8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm) return 0x000000B9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm) return 0x000000BA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm) return 0x000000BB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm) return 0x000000BC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm) return 0x000000BD;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm) return 0x000000BE;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm) return 0x000000BF;
			// -64 + 256 = 192 = 0xC0.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm) return 0x000000C0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm) return 0x000000C1;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm) return 0x000000C2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm) return 0x000000C3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm) return 0x000000C4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm) return 0x000000C5;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm) return 0x000000C6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm) return 0x000000C7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm) return 0x000000C8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm) return 0x000000C9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm) return 0x000000CA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm) return 0x000000CB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm) return 0x000000CC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm) return 0x000000CD;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm) return 0x000000CE;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm) return 0x000000CF;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm) return 0x000000D0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm) return 0x000000D1;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm) return 0x000000D2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm) return 0x000000D3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm) return 0x000000D4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm) return 0x000000D5;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm) return 0x000000D6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm) return 0x000000D7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm) return 0x000000D8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm) return 0x000000D9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm) return 0x000000DA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm) return 0x000000DB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm) return 0x000000DC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm) return 0x000000DD;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm) return 0x000000DE;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm) return 0x000000DF;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm) return 0x000000E0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm) return 0x000000E1;
			// -30 + 256 = 226 = 0xE2.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm) return 0x000000E2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm) return 0x000000E3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm) return 0x000000E4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm) return 0x000000E5;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm) return 0x000000E6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm) return 0x000000E7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm) return 0x000000E8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm) return 0x000000E9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm) return 0x000000EA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm) return 0x000000EB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm) return 0x000000EC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm) return 0x000000ED;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm) return 0x000000EE;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm) return 0x000000EF;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm) return 0x000000F0;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm) return 0x000000F1;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm) return 0x000000F2;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm) return 0x000000F3;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm) return 0x000000F4;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm) return 0x000000F5;
			// -10 + 256 = 246 = 0xF6.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm) return 0x000000F6;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm) return 0x000000F7;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm) return 0x000000F8;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm) return 0x000000F9;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm) return 0x000000FA;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm) return 0x000000FB;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm) return 0x000000FC;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm) return 0x000000FD;
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm) return 0x000000FE;
			// -1 + 256 = 255 = 0xFF, the largest number this method returns for a named member;
			// any result above 0xFF is the uint.MaxValue from the last line.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm) return 0x000000FF;
			// Reached for InvalidAdvertisingReportTxPowerValue and for integers cast to the enum
			// that name no member. uint.MaxValue lies outside the byte range, so it cannot be
			// taken for a real level, and passing it back to ValueToAdvertisingReportTxPower gives
			// the sentinel again, since no line above returns it.
			return uint.MaxValue;
                }


        /// <summary>
        /// Gives display text for a member by the same ordered comparisons: "&lt;level&gt;dBm" with
        /// no space and a leading minus for negative levels, a sentence for the not-available
        /// marker, and a fixed invalid message for anything else. The label comes from the level in
        /// the member name, not its raw number, so Tx_PWR_Level_MINUS_1_dBm gives "-1dBm", not
        /// "255dBm". The strings are fixed literals, so the current culture does not change them.
        /// </summary>
        public static string AdvertisingReportTxPowerToString(AdvertisingReportTxPowerEnum enumItem)
                {
			// As in AdvertisingReportTxPowerToValue, the zero member is found through its integer;
			// the default enum value therefore prints as "0dBm", never as the invalid text.
			if( (int)enumItem == 0) return "0dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_1_dBm) return "1dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_2_dBm) return "2dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_3_dBm) return "3dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_4_dBm) return "4dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_5_dBm) return "5dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_6_dBm) return "6dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_7_dBm) return "7dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_8_dBm) return "8dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_9_dBm) return "9dBm";
			// Labels have no padding, so their lengths run from "0dBm" to "-127dBm", with the
			// not-available sentence and the invalid text longer still; callers lining labels up
			// in columns must pad them themselves.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_10_dBm) return "10dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_11_dBm) return "11dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_12_dBm) return "12dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_13_dBm) return "13dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_14_dBm) return "14dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_15_dBm) return "15dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_16_dBm) return "16dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_17_dBm) return "17dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_18_dBm) return "18dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_19_dBm) return "19dBm";
			// "20dBm" is the label for raw 0x14; this method shows only the level, while
			// AdvertisingReportTxPowerToDescription shows the raw key and this same label on one
			// line.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_20_dBm) return "20dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_21_dBm) return "21dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_22_dBm) return "22dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_23_dBm) return "23dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_24_dBm) return "24dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_25_dBm) return "25dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_26_dBm) return "26dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_27_dBm) return "27dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_28_dBm) return "28dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_29_dBm) return "29dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_30_dBm) return "30dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_31_dBm) return "31dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_32_dBm) return "32dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_33_dBm) return "33dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_34_dBm) return "34dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_35_dBm) return "35dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_36_dBm) return "36dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_37_dBm) return "37dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_38_dBm) return "38dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_39_dBm) return "39dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_40_dBm) return "40dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_41_dBm) return "41dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_42_dBm) return "42dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_43_dBm) return "43dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_44_dBm) return "44dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_45_dBm) return "45dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_46_dBm) return "46dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_47_dBm) return "47dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_48_dBm) return "48dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_49_dBm) return "49dBm";
			// Tx_PWR_Level_50_dBm prints "50dBm"; the number is in decimal here, while
			// AdvertisingReportTxPowerToValue writes the same member as 0x32.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_50_dBm) return "50dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_51_dBm) return "51dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_52_dBm) return "52dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_53_dBm) return "53dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_54_dBm) return "54dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_55_dBm) return "55dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_56_dBm) return "56dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_57_dBm) return "57dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_58_dBm) return "58dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_59_dBm) return "59dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_60_dBm) return "60dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_61_dBm) return "61dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_62_dBm) return "62dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_63_dBm) return "63dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_64_dBm) return "64dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_65_dBm) return "65dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_66_dBm) return "66dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_67_dBm) return "67dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_68_dBm) return "68dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_69_dBm) return "69dBm";
			// "70dBm" is the label for raw 0x46 = 70.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_70_dBm) return "70dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_71_dBm) return "71dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_72_dBm) return "72dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_73_dBm) return "73dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_74_dBm) return "74dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_75_dBm) return "75dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_76_dBm) return "76dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_77_dBm) return "77dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_78_dBm) return "78dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_79_dBm) return "79dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_80_dBm) return "80dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_81_dBm) return "81dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_82_dBm) return "82dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_83_dBm) return "83dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_84_dBm) return "84dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_85_dBm) return "85dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_86_dBm) return "86dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_87_dBm) return "87dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_88_dBm) return "88dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_89_dBm) return "89dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_90_dBm) return "90dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_91_dBm) return "91dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_92_dBm) return "92dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_93_dBm) return "93dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_94_dBm) return "94dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_95_dBm) return "95dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_96_dBm) return "96dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_97_dBm) return "97dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_98_dBm) return "98dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_99_dBm) return "99dBm";
			// "100dBm" is the first three-digit positive label.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_100_dBm) return "100dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_101_dBm) return "101dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_102_dBm) return "102dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_103_dBm) return "103dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_104_dBm) return "104dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_105_dBm) return "105dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_106_dBm) return "106dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_107_dBm) return "107dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_108_dBm) return "108dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_109_dBm) return "109dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_110_dBm) return "110dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_111_dBm) return "111dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_112_dBm) return "112dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_113_dBm) return "113dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_114_dBm) return "114dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_115_dBm) return "115dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_116_dBm) return "116dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_117_dBm) return "117dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_118_dBm) return "118dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_119_dBm) return "119dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_120_dBm) return "120dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_121_dBm) return "121dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_122_dBm) return "122dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_123_dBm) return "123dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_124_dBm) return "124dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_125_dBm) return "125dBm";
			// "126dBm" is the last positive label and the highest level this method can print.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_126_dBm) return "126dBm";
			// The only label here that is not a number followed by "dBm", and the only one ending
			// with a full stop. AdvertisingReportTxPowerToDescription prints this same sentence
			// after "0x7F = ".
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_Power_information_not_available) return "Tx Power information not available.";
			// Negative labels carry the level from the member name, so raw 0x81 shows as
			// "-127dBm". No line prints "-128dBm", because 0x80 has no member.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_127_dBm) return "-127dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_126_dBm) return "-126dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_125_dBm) return "-125dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_124_dBm) return "-124dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_123_dBm) return "-123dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_122_dBm) return "-122dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_121_dBm) return "-121dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_120_dBm) return "-120dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_119_dBm) return "-119dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_118_dBm) return "-118dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_117_dBm) return "-117dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_116_dBm) return "-116dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_115_dBm) return "-115dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_114_dBm) return "-114dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_113_dBm) return "-113dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_112_dBm) return "-112dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_111_dBm) return "-111dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_110_dBm) return "-110dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_109_dBm) return "-109dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_108_dBm) return "-108dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_107_dBm) return "-107dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_106_dBm) return "-106dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_105_dBm) return "-105dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_104_dBm) return "-104dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_103_dBm) return "-103dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_102_dBm) return "-102dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_101_dBm) return "-101dBm";
			// "-100dBm" is the label for raw 0x9C = 156.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_100_dBm) return "-100dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_99_dBm) return "-99dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_98_dBm) return "-98dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_97_dBm) return "-97dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_96_dBm) return "-96dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_95_dBm) return "-95dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_94_dBm) return "-94dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_93_dBm) return "-93dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_92_dBm) return "-92dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_91_dBm) return "-91dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_90_dBm) return "-90dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_89_dBm) return "-89dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_88_dBm) return "-88dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_87_dBm) return "-87dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_86_dBm) return "-86dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_85_dBm) return "-85dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_84_dBm) return "-84dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_83_dBm) return "-83dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_82_dBm) return "-82dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_81_dBm) return "-81dBm";
			// "-80dBm" belongs to raw 0xB0 = 176; as everywhere in this half, the text shows the
			// level, not the raw number.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_80_dBm) return "-80dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_79_dBm) return "-79dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_78_dBm) return "-78dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_77_dBm) return "-77dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_76_dBm) return "-76dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_75_dBm) return "-75dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_74_dBm) return "-74dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_73_dBm) return "-73dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_72_dBm) return "-72dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_71_dBm) return "-71dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_70_dBm) return "-70dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_69_dBm) return "-69dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_68_dBm) return "-68dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_67_dBm) return "-67dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_66_dBm) return "-66dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_65_dBm) return "-65dBm";
			// "-64dBm" is the label for raw 0xC0 = 192.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_64_dBm) return "-64dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_63_dBm) return "-63dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_62_dBm) return "-62dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_61_dBm) return "-61dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_60_dBm) return "-60dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_59_dBm) return "-59dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_58_dBm) return "-58dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_57_dBm) return "-57dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_56_dBm) return "-56dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_55_dBm) return "-55dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_54_dBm) return "-54dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_53_dBm) return "-53dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_52_dBm) return "-52dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_51_dBm) return "-51dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_50_dBm) return "-50dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_49_dBm) return "-49dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_48_dBm) return "-48dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_47_dBm) return "-47dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_46_dBm) return "-46dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_45_dBm) return "-45dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_44_dBm) return "-44dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_43_dBm) return "-43dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_42_dBm) return "-42dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_41_dBm) return "-41dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_40_dBm) return "-40dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_39_dBm) return "-39dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_38_dBm) return "-38dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_37_dBm) return "-37dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_36_dBm) return "-36dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_35_dBm) return "-35dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_34_dBm) return "-34dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_33_dBm) return "-33dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_32_dBm) return "-32dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_31_dBm) return "-31dBm";
			// "-30dBm" is the label for raw 0xE2 = 226.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_30_dBm) return "-30dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_29_dBm) return "-29dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_28_dBm) return "-28dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_27_dBm) return "-27dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_26_dBm) return "-26dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_25_dBm) return "-25dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_24_dBm) return "-24dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_23_dBm) return "-23dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_22_dBm) return "-22dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_21_dBm) return "-21dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_20_dBm) return "-20dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_19_dBm) return "-19dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_18_dBm) return "-18dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_17_dBm) return "-17dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_16_dBm) return "-16dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_15_dBm) return "-15dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_14_dBm) return "-14dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_13_dBm) return "-13dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_12_dBm) return "-12dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_11_dBm) return "-11dBm";
			// "-10dBm" is the label for raw 0xF6 = 246.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_10_dBm) return "-10dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_9_dBm) return "-9dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_8_dBm) return "-8dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_7_dBm) return "-7dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_6_dBm) return "-6dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_5_dBm) return "-5dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_4_dBm) return "-4dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_3_dBm) return "-3dBm";
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_2_dBm) return "-2dBm";
			// "-1dBm" is for raw 0xFF, the last named member and the last test.
			if( enumItem ==  AdvertisingReportTxPowerEnum.Tx_PWR_Level_MINUS_1_dBm) return "-1dBm";

			// Returned for the sentinel and for any integer cast to the enum that names no member.
			// The method never returns null and never throws, so its result can be shown as is;
			// this text contains no "dBm", which sets it apart from every level label.
			return "Invalid AdvertisingReportTxPower Value";
                }



        /// <summary>
        /// Builds a help text that lists each named raw byte with its label, one per line as "hex =
        /// label", in enum order. It takes no input and reads no state, so each call returns an
        /// equal new string. The lines are literal strings and do not call
        /// AdvertisingReportTxPowerToString, so the two methods must be edited together; as
        /// written, each label here matches that method's output for the same byte.
        /// </summary>
        public static string AdvertisingReportTxPowerToDescription()
        {
            // StringBuilder gathers the 255 appends without building a new string for each one;
            // the text becomes a string only once, at the end.
            StringBuilder builder = new StringBuilder();

			// Hex keys are upper case without leading zeros, so their width varies from "0x0" to
			// "0xFF", and a parser reading this text back must accept one or two hex digits after
			// "0x". AppendLine adds Environment.NewLine after each entry, so line endings follow
			// the platform the code runs on.
			builder.AppendLine("0x0 = 0dBm");
			builder.AppendLine("0x1 = 1dBm");
			builder.AppendLine("0x2 = 2dBm");
			builder.AppendLine("0x3 = 3dBm");
			builder.AppendLine("0x4 = 4dBm");
			builder.AppendLine("0x5 = 5dBm");
			builder.AppendLine("0x6 = 6dBm");
			builder.AppendLine("0x7 = 7dBm");
			builder.AppendLine("0x8 = 8dBm");
			builder.AppendLine("0x9 = 9dBm");
			// 0xA is 10, the first key whose hex form uses a letter digit.
			builder.AppendLine("0xA = 10dBm");
			builder.AppendLine("0xB = 11dBm");
			builder.AppendLine("0xC = 12dBm");
			builder.AppendLine("0xD = 13dBm");
			builder.AppendLine("0xE = 14dBm");
			builder.AppendLine("0xF = 15dBm");
			// 0x10 = 16 is the first two-digit hex key.
			builder.AppendLine("0x10 = 16dBm");
			builder.AppendLine("0x11 = 17dBm");
			builder.AppendLine("0x12 = 18dBm");
			builder.AppendLine("0x13 = 19dBm");
			// 0x14 = 1 * 16 + 4 = 20, so this line reads "0x14 = 20dBm".
			builder.AppendLine("0x14 = 20dBm");
			builder.AppendLine("0x15 = 21dBm");
			builder.AppendLine("0x16 = 22dBm");
			builder.AppendLine("0x17 = 23dBm");
			builder.AppendLine("0x18 = 24dBm");
			builder.AppendLine("0x19 = 25dBm");
			builder.AppendLine("0x1A = 26dBm");
			builder.AppendLine("0x1B = 27dBm");
			builder.AppendLine("0x1C = 28dBm");
			builder.AppendLine("0x1D = 29dBm");
			builder.AppendLine("0x1E = 30dBm");
			builder.AppendLine("0x1F = 31dBm");
			builder.AppendLine("0x20 = 32dBm");
			builder.AppendLine("0x21 = 33dBm");
			builder.AppendLine("0x22 = 34dBm");
			builder.AppendLine("0x23 = 35dBm");
			builder.AppendLine("0x24 = 36dBm");
			builder.AppendLine("0x25 = 37dBm");
			builder.AppendLine("0x26 = 38dBm");
			builder.AppendLine("0x27 = 39dBm");
			builder.AppendLine("0x28 = 40dBm");
			builder.AppendLine("0x29 = 41dBm");
			builder.AppendLine("0x2A = 42dBm");
			builder.AppendLine("0x2B = 43dBm");
			builder.AppendLine("0x2C = 44dBm");
			builder.AppendLine("0x2D = 45dBm");
			builder.AppendLine("0x2E = 46dBm");
			builder.AppendLine("0x2F = 47dBm");
			builder.AppendLine("0x30 = 48dBm");
			builder.AppendLine("0x31 = 49dBm");
			// 0x32 = 3 * 16 + 2 = 50.
			builder.AppendLine("0x32 = 50dBm");
			builder.AppendLine("0x33 = 51dBm");
			builder.AppendLine("0x34 = 52dBm");
			builder.AppendLine("0x35 = 53dBm");
			builder.AppendLine("0x36 = 54dBm");
			builder.AppendLine("0x37 = 55dBm");
			builder.AppendLine("0x38 = 56dBm");
			builder.AppendLine("0x39 = 57dBm");
			builder.AppendLine("0x3A = 58dBm");
			builder.AppendLine("0x3B = 59dBm");
			builder.AppendLine("0x3C = 60dBm");
			builder.AppendLine("0x3D = 61dBm");
			builder.AppendLine("0x3E = 62dBm");
			builder.AppendLine("0x3F = 63dBm");
			builder.AppendLine("0x40 = 64dBm");
			builder.AppendLine("0x41 = 65dBm");
			builder.AppendLine("0x42 = 66dBm");
			builder.AppendLine("0x43 = 67dBm");
			builder.AppendLine("0x44 = 68dBm");
			builder.AppendLine("0x45 = 69dBm");
			builder.AppendLine("0x46 = 70dBm");
			builder.AppendLine("0x47 = 71dBm");
			builder.AppendLine("0x48 = 72dBm");
			builder.AppendLine("0x49 = 73dBm");
			builder.AppendLine("0x4A = 74dBm");
			builder.AppendLine("0x4B = 75dBm");
			builder.AppendLine("0x4C = 76dBm");
			builder.AppendLine("0x4D = 77dBm");
			builder.AppendLine("0x4E = 78dBm");
			builder.AppendLine("0x4F = 79dBm");
			// 0x50 = 5 * 16 = 80.
			builder.AppendLine("0x50 = 80dBm");
			builder.AppendLine("0x51 = 81dBm");
			builder.AppendLine("0x52 = 82dBm");
			builder.AppendLine("0x53 = 83dBm");
			builder.AppendLine("0x54 = 84dBm");
			builder.AppendLine("0x55 = 85dBm");
			builder.AppendLine("0x56 = 86dBm");
			builder.AppendLine("0x57 = 87dBm");
			builder.AppendLine("0x58 = 88dBm");
			builder.AppendLine("0x59 = 89dBm");
			builder.AppendLine("0x5A = 90dBm");
			builder.AppendLine("0x5B = 91dBm");
			builder.AppendLine("0x5C = 92dBm");
			builder.AppendLine("0x5D = 93dBm");
			builder.AppendLine("0x5E = 94dBm");
			builder.AppendLine("0x5F = 95dBm");
			builder.AppendLine("0x60 = 96dBm");
			builder.AppendLine("0x61 = 97dBm");
			builder.AppendLine("0x62 = 98dBm");
			builder.AppendLine("0x63 = 99dBm");
			// 0x64 = 6 * 16 + 4 = 100.
			builder.AppendLine("0x64 = 100dBm");
			builder.AppendLine("0x65 = 101dBm");
			builder.AppendLine("0x66 = 102dBm");
			builder.AppendLine("0x67 = 103dBm");
			builder.AppendLine("0x68 = 104dBm");
			builder.AppendLine("0x69 = 105dBm");
			builder.AppendLine("0x6A = 106dBm");
			builder.AppendLine("0x6B = 107dBm");
			builder.AppendLine("0x6C = 108dBm");
			builder.AppendLine("0x6D = 109dBm");
			builder.AppendLine("0x6E = 110dBm");
			builder.AppendLine("0x6F = 111dBm");
			builder.AppendLine("0x70 = 112dBm");
			builder.AppendLine("0x71 = 113dBm");
			builder.AppendLine("0x72 = 114dBm");
			builder.AppendLine("0x73 = 115dBm");
			builder.AppendLine("0x74 = 116dBm");
			builder.AppendLine("0x75 = 117dBm");
			builder.AppendLine("0x76 = 118dBm");
			builder.AppendLine("0x77 = 119dBm");
			builder.AppendLine("0x78 = 120dBm");
			builder.AppendLine("0x79 = 121dBm");
			builder.AppendLine("0x7A = 122dBm");
			builder.AppendLine("0x7B = 123dBm");
			builder.AppendLine("0x7C = 124dBm");
			builder.AppendLine("0x7D = 125dBm");
			// 0x7E = 126 is the last positive entry.
			builder.AppendLine("0x7E = 126dBm");
			// The not-available line reuses the sentence from AdvertisingReportTxPowerToString,
			// full stop included.
			builder.AppendLine("0x7F = Tx Power information not available.");
			// The listing goes straight from 0x7F to 0x81, so 0x80 does not appear, in line with
			// the enum, which has no member for it. 0x81 = 129, and 129 - 256 = -127.
			builder.AppendLine("0x81 = -127dBm");
			builder.AppendLine("0x82 = -126dBm");
			builder.AppendLine("0x83 = -125dBm");
			builder.AppendLine("0x84 = -124dBm");
			builder.AppendLine("0x85 = -123dBm");
			builder.AppendLine("0x86 = -122dBm");
			builder.AppendLine("0x87 = -121dBm");
			builder.AppendLine("0x88 = -120dBm");
			builder.AppendLine("0x89 = -119dBm");
			builder.AppendLine("0x8A = -118dBm");
			builder.AppendLine("0x8B = -117dBm");
			builder.AppendLine("0x8C = -116dBm");
			builder.AppendLine("0x8D = -115dBm");
			builder.AppendLine("0x8E = -114dBm");
			builder.AppendLine("0x8F = -113dBm");
			builder.AppendLine("0x90 = -112dBm");
			builder.AppendLine("0x91 = -111dBm");
			builder.AppendLine("0x92 = -110dBm");
			builder.AppendLine("0x93 = -109dBm");
			builder.AppendLine("0x94 = -108dBm");
			builder.AppendLine("0x95 = -107dBm");
			builder.AppendLine("0x96 = -106dBm");
			builder.AppendLine("0x97 = -105dBm");
			builder.AppendLine("0x98 = -104dBm");
			builder.AppendLine("0x99 = -103dBm");
			builder.AppendLine("0x9A = -102dBm");
			builder.AppendLine("0x9B = -101dBm");
			// 0x9C = 156, and 156 - 256 = -100.
			builder.AppendLine("0x9C = -100dBm");
			builder.AppendLine("0x9D = -99dBm");
			builder.AppendLine("0x9E = -98dBm");
			builder.AppendLine("0x9F = -97dBm");
			builder.AppendLine("0xA0 = -96dBm");
			builder.AppendLine("0xA1 = -95dBm");
			builder.AppendLine("0xA2 = -94dBm");
			builder.AppendLine("0xA3 = -93dBm");
			builder.AppendLine("0xA4 = -92dBm");
			builder.AppendLine("0xA5 = -91dBm");
			builder.AppendLine("0xA6 = -90dBm");
			builder.AppendLine("0xA7 = -89dBm");
			builder.AppendLine("0xA8 = -88dBm");
			builder.AppendLine("0xA9 = -87dBm");
			builder.AppendLine("0xAA = -86dBm");
			builder.AppendLine("0xAB = -85dBm");
			builder.AppendLine("0xAC = -84dBm");
			builder.AppendLine("0xAD = -83dBm");
			builder.AppendLine("0xAE = -82dBm");
			builder.AppendLine("0xAF = -81dBm");
			// 0xB0 = 176, and 176 - 256 = -80.
			builder.AppendLine("0xB0 = -80dBm");
			builder.AppendLine("0xB1 = -79dBm");
			builder.AppendLine("0xB2 = -78dBm");
			builder.AppendLine("0xB3 = -77dBm");
			builder.AppendLine("0xB4 = -76dBm");
			builder.AppendLine("0xB5 = -75dBm");
			builder.AppendLine("0xB6 = -74dBm");
			builder.AppendLine("0xB7 = -73dBm");
			builder.AppendLine("0xB8 = -72dBm");
			builder.AppendLine("0xB9 = -71dBm");
			builder.AppendLine("0xBA = -70dBm");
			builder.AppendLine("0xBB = -69dBm");
			builder.AppendLine("0xBC = -68dBm");
			builder.AppendLine("0xBD = -67dBm");
			builder.AppendLine("0xBE = -66dBm");
			builder.AppendLine("0xBF = -65dBm");
			// 0xC0 = 192, and 192 - 256 = -64.
			builder.AppendLine("0xC0 = -64dBm");
			builder.AppendLine("0xC1 = -63dBm");
			builder.AppendLine("0xC2 = -62dBm");
			builder.AppendLine("0xC3 = -61dBm");
			builder.AppendLine("0xC4 = -60dBm");
			builder.AppendLine("0xC5 = -59dBm");
			builder.AppendLine("0xC6 = -58dBm");
			builder.AppendLine("0xC7 = -57dBm");
			builder.AppendLine("0xC8 = -56dBm");
			builder.AppendLine("0xC9 = -55dBm");
			builder.AppendLine("0xCA = -54dBm");
			builder.AppendLine("0xCB = -53dBm");
			builder.AppendLine("0xCC = -52dBm");
			builder.AppendLine("0xCD = -51dBm");
			builder.AppendLine("0xCE = -50dBm");
			builder.AppendLine("0xCF = -49dBm");
			builder.AppendLine("0xD0 = -48dBm");
			builder.AppendLine("0xD1 = -47dBm");
			builder.AppendLine("0xD2 = -46dBm");
			builder.AppendLine("0xD3 = -45dBm");
			builder.AppendLine("0xD4 = -44dBm");
			builder.AppendLine("0xD5 = -43dBm");
			builder.AppendLine("0xD6 = -42dBm");
			builder.AppendLine("0xD7 = -41dBm");
			builder.AppendLine("0xD8 = -40dBm");
			builder.AppendLine("0xD9 = -39dBm");
			builder.AppendLine("0xDA = -38dBm");
			builder.AppendLine("0xDB = -37dBm");
			builder.AppendLine("0xDC = -36dBm");
			builder.AppendLine("0xDD = -35dBm");
			builder.AppendLine("0xDE = -34dBm");
			builder.AppendLine("0xDF = -33dBm");
			builder.AppendLine("0xE0 = -32dBm");
			builder.AppendLine("0xE1 = -31dBm");
			// 0xE2 = 226, and 226 - 256 = -30.
			builder.AppendLine("0xE2 = -30dBm");
			builder.AppendLine("0xE3 = -29dBm");
			builder.AppendLine("0xE4 = -28dBm");
			builder.AppendLine("0xE5 = -27dBm");
			builder.AppendLine("0xE6 = -26dBm");
			builder.AppendLine("0xE7 = -25dBm");
			builder.AppendLine("0xE8 = -24dBm");
			builder.AppendLine("0xE9 = -23dBm");
			builder.AppendLine("0xEA = -22dBm");
			builder.AppendLine("0xEB = -21dBm");
			builder.AppendLine("0xEC = -20dBm");
			builder.AppendLine("0xED = -19dBm");
			builder.AppendLine("0xEE = -18dBm");
			builder.AppendLine("0xEF = -17dBm");
			builder.AppendLine("0xF0 = -16dBm");
			builder.AppendLine("0xF1 = -15dBm");
			builder.AppendLine("0xF2 = -14dBm");
			builder.AppendLine("0xF3 = -13dBm");
			builder.AppendLine("0xF4 = -12dBm");
			builder.AppendLine("0xF5 = -11dBm");
			// 0xF6 = 246, and 246 - 256 = -10.
			builder.AppendLine("0xF6 = -10dBm");
			builder.AppendLine("0xF7 = -9dBm");
			builder.AppendLine("0xF8 = -8dBm");
			builder.AppendLine("0xF9 = -7dBm");
			builder.AppendLine("0xFA = -6dBm");
			builder.AppendLine("0xFB = -5dBm");
			builder.AppendLine("0xFC = -4dBm");
			builder.AppendLine("0xFD = -3dBm");
			builder.AppendLine("0xFE = -2dBm");
			// 0xFF = 255, and 255 - 256 = -1; this is the last entry, and AppendLine still adds a
			// newline after it.
			builder.AppendLine("0xFF = -1dBm");
 
            // The result therefore has 255 lines, one per named byte, with no line for the
            // sentinel, and ends with a newline. Splitting it on Environment.NewLine with default
            // options leaves an empty last element, which callers must drop if they count entries.
            return builder.ToString();
        }
    }

    
}
