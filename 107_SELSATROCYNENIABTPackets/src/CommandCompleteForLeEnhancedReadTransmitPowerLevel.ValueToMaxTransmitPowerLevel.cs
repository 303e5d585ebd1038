/*
 * Converts a raw unsigned number into the matching MaxTransmitPowerLevelEnum member, a dBm level,
 * inside the nested MaxTransmitPowerLevelInfo helper of the
 * CommandCompleteForLeEnhancedReadTransmitPowerLevel packet class. Its one static method keeps no
 * state and needs no setup, so callers can use it at any time and in any order. It reads the input
 * as a 16-bit two's-complement pattern. The values 65408 through 65535 stand for -128 through -1
 * dBm, and 0 through 127 stand for +0 through +127 dBm. Every other UInt32 gets the invalid
 * member, so the method never throws.
 */
using System;
using System.Xml;
using SELSATRO.Framework;
using Xml = System.Xml;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class CommandCompleteForLeEnhancedReadTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            #region Max Transmit Power Level

            public static partial class MaxTransmitPowerLevelInfo
            {
                /// <summary>
                /// Takes the number exactly as given, with no masking or sign extension, and
                /// compares it with 256 exact constants in a chain of ifs. The first match returns
                /// at once. Since no constant appears twice, reordering the tests would not change
                /// any result. A value outside both ranges fails every test and reaches the
                /// fallback at the end, which costs all 256 comparisons. The accepted values are
                /// exactly those with bits 7 through 15 all equal and no bit above 15 set.
                /// </summary>
                public static MaxTransmitPowerLevelEnum ValueToMaxTransmitPowerLevel(UInt32 value)
                {
                    // The negative half starts at the lowest level. Each negative level n is
                    // stored as 65536 + n, so -128 becomes 65536 - 128 = 65408, the smallest value
                    // in this half. Values from 128 up to 65407 lie in the gap between the two
                    // halves and match nothing.
                    if (value == 65408) // 0xff80
                        return MaxTransmitPowerLevelEnum.minus_128_dbm;
                    // Raising the value by one raises the level by one dBm. For example, 65409 is
                    // 65408 + 1, so its level is -128 + 1 = -127.
                    if (value == 65409) // 0xff81
                        return MaxTransmitPowerLevelEnum.minus_127_dbm;
                    if (value == 65410) // 0xff82
                        return MaxTransmitPowerLevelEnum.minus_126_dbm;
                    if (value == 65411) // 0xff83
                        return MaxTransmitPowerLevelEnum.minus_125_dbm;
                    // To read any test in this half, subtract 65536. For example, 65412 - 65536 =
                    // -124, which gives minus_124_dbm.
                    if (value == 65412) // 0xff84
                        return MaxTransmitPowerLevelEnum.minus_124_dbm;
                    if (value == 65413) // 0xff85
                        return MaxTransmitPowerLevelEnum.minus_123_dbm;
                    if (value == 65414) // 0xff86
                        return MaxTransmitPowerLevelEnum.minus_122_dbm;
                    if (value == 65415) // 0xff87
                        return MaxTransmitPowerLevelEnum.minus_121_dbm;
                    // The low byte, read as a signed 8-bit value, is also the level. Here the low
                    // byte is 0x88 = 136, and 136 - 256 = -120, which agrees with 65416 - 65536 =
                    // -120.
                    if (value == 65416) // 0xff88
                        return MaxTransmitPowerLevelEnum.minus_120_dbm;
                    if (value == 65417) // 0xff89
                        return MaxTransmitPowerLevelEnum.minus_119_dbm;
                    if (value == 65418) // 0xff8a
                        return MaxTransmitPowerLevelEnum.minus_118_dbm;
                    if (value == 65419) // 0xff8b
                        return MaxTransmitPowerLevelEnum.minus_117_dbm;
                    // Member names hold the magnitude after a minus_ prefix, so the sign is in the
                    // name, not the number. For example, 65420 gives minus_116_dbm because 65536 -
                    // 65420 = 116.
                    if (value == 65420) // 0xff8c
                        return MaxTransmitPowerLevelEnum.minus_116_dbm;
                    if (value == 65421) // 0xff8d
                        return MaxTransmitPowerLevelEnum.minus_115_dbm;
                    if (value == 65422) // 0xff8e
                        return MaxTransmitPowerLevelEnum.minus_114_dbm;
                    if (value == 65423) // 0xff8f
                        return MaxTransmitPowerLevelEnum.minus_113_dbm;
                    // Across all 128 negative entries the upper byte is 0xff and only the low byte
                    // changes. A value whose upper byte differs, such as 0x0090 = 144, is
                    // therefore not read as -112. It fails every test and ends as the invalid
                    // member.
                    if (value == 65424) // 0xff90
                        return MaxTransmitPowerLevelEnum.minus_112_dbm;
                    if (value == 65425) // 0xff91
                        return MaxTransmitPowerLevelEnum.minus_111_dbm;
                    if (value == 65426) // 0xff92
                        return MaxTransmitPowerLevelEnum.minus_110_dbm;
                    if (value == 65427) // 0xff93
                        return MaxTransmitPowerLevelEnum.minus_109_dbm;
                    if (value == 65428) // 0xff94
                        return MaxTransmitPowerLevelEnum.minus_108_dbm;
                    if (value == 65429) // 0xff95
                        return MaxTransmitPowerLevelEnum.minus_107_dbm;
                    if (value == 65430) // 0xff96
                        return MaxTransmitPowerLevelEnum.minus_106_dbm;
                    if (value == 65431) // 0xff97
                        return MaxTransmitPowerLevelEnum.minus_105_dbm;
                    // Within this half, the distance from the top value 65535 plus one gives the
                    // magnitude. For example, 65535 - 65432 + 1 = 104, so the level is -104.
                    if (value == 65432) // 0xff98
                        return MaxTransmitPowerLevelEnum.minus_104_dbm;
                    if (value == 65433) // 0xff99
                        return MaxTransmitPowerLevelEnum.minus_103_dbm;
                    if (value == 65434) // 0xff9a
                        return MaxTransmitPowerLevelEnum.minus_102_dbm;
                    if (value == 65435) // 0xff9b
                        return MaxTransmitPowerLevelEnum.minus_101_dbm;
                    if (value == 65436) // 0xff9c
                        return MaxTransmitPowerLevelEnum.minus_100_dbm;
                    if (value == 65437) // 0xff9d
                        return MaxTransmitPowerLevelEnum.minus_99_dbm;
                    if (value == 65438) // 0xff9e
                        return MaxTransmitPowerLevelEnum.minus_98_dbm;
                    if (value == 65439) // 0xff9f
                        return MaxTransmitPowerLevelEnum.minus_97_dbm;
                    // Callers must pass the 16-bit pattern. A signed byte of -96 widened to a
                    // 32-bit int and cast to UInt32 becomes 4294967200, not 65440. That number
                    // matches no test here and yields the invalid member.
                    if (value == 65440) // 0xffa0
                        return MaxTransmitPowerLevelEnum.minus_96_dbm;
                    if (value == 65441) // 0xffa1
                        return MaxTransmitPowerLevelEnum.minus_95_dbm;
                    if (value == 65442) // 0xffa2
                        return MaxTransmitPowerLevelEnum.minus_94_dbm;
                    if (value == 65443) // 0xffa3
                        return MaxTransmitPowerLevelEnum.minus_93_dbm;
                    if (value == 65444) // 0xffa4
                        return MaxTransmitPowerLevelEnum.minus_92_dbm;
                    if (value == 65445) // 0xffa5
                        return MaxTransmitPowerLevelEnum.minus_91_dbm;
                    if (value == 65446) // 0xffa6
                        return MaxTransmitPowerLevelEnum.minus_90_dbm;
                    if (value == 65447) // 0xffa7
                        return MaxTransmitPowerLevelEnum.minus_89_dbm;
                    // For example, 65448 - 65536 = -88, so this test returns minus_88_dbm. The low
                    // byte 0xa8 = 168 gives the same level, since 168 - 256 = -88.
                    if (value == 65448) // 0xffa8
                        return MaxTransmitPowerLevelEnum.minus_88_dbm;
                    if (value == 65449) // 0xffa9
                        return MaxTransmitPowerLevelEnum.minus_87_dbm;
                    if (value == 65450) // 0xffaa
                        return MaxTransmitPowerLevelEnum.minus_86_dbm;
                    if (value == 65451) // 0xffab
                        return MaxTransmitPowerLevelEnum.minus_85_dbm;
                    if (value == 65452) // 0xffac
                        return MaxTransmitPowerLevelEnum.minus_84_dbm;
                    if (value == 65453) // 0xffad
                        return MaxTransmitPowerLevelEnum.minus_83_dbm;
                    if (value == 65454) // 0xffae
                        return MaxTransmitPowerLevelEnum.minus_82_dbm;
                    if (value == 65455) // 0xffaf
                        return MaxTransmitPowerLevelEnum.minus_81_dbm;
                    // For example, 65456 sits 48 above the start of the half at 65408, so its
                    // level is -128 + 48 = -80.
                    if (value == 65456) // 0xffb0
                        return MaxTransmitPowerLevelEnum.minus_80_dbm;
                    if (value == 65457) // 0xffb1
                        return MaxTransmitPowerLevelEnum.minus_79_dbm;
                    if (value == 65458) // 0xffb2
                        return MaxTransmitPowerLevelEnum.minus_78_dbm;
                    if (value == 65459) // 0xffb3
                        return MaxTransmitPowerLevelEnum.minus_77_dbm;
                    if (value == 65460) // 0xffb4
                        return MaxTransmitPowerLevelEnum.minus_76_dbm;
                    if (value == 65461) // 0xffb5
                        return MaxTransmitPowerLevelEnum.minus_75_dbm;
                    if (value == 65462) // 0xffb6
                        return MaxTransmitPowerLevelEnum.minus_74_dbm;
                    if (value == 65463) // 0xffb7
                        return MaxTransmitPowerLevelEnum.minus_73_dbm;
                    // For example, 65464 - 65536 = -72. Every test in this half keeps the same
                    // step: value and level both rise by one from one test to the next.
                    if (value == 65464) // 0xffb8
                        return MaxTransmitPowerLevelEnum.minus_72_dbm;
                    if (value == 65465) // 0xffb9
                        return MaxTransmitPowerLevelEnum.minus_71_dbm;
                    if (value == 65466) // 0xffba
                        return MaxTransmitPowerLevelEnum.minus_70_dbm;
                    if (value == 65467) // 0xffbb
                        return MaxTransmitPowerLevelEnum.minus_69_dbm;
                    if (value == 65468) // 0xffbc
                        return MaxTransmitPowerLevelEnum.minus_68_dbm;
                    if (value == 65469) // 0xffbd
                        return MaxTransmitPowerLevelEnum.minus_67_dbm;
                    if (value == 65470) // 0xffbe
                        return MaxTransmitPowerLevelEnum.minus_66_dbm;
                    if (value == 65471) // 0xffbf
                        return MaxTransmitPowerLevelEnum.minus_65_dbm;
                    // 65472 is the midpoint of the negative half, 64 steps above 65408 and 64
                    // below 65536, so its level is -64.
                    if (value == 65472) // 0xffc0
                        return MaxTransmitPowerLevelEnum.minus_64_dbm;
                    if (value == 65473) // 0xffc1
                        return MaxTransmitPowerLevelEnum.minus_63_dbm;
                    if (value == 65474) // 0xffc2
                        return MaxTransmitPowerLevelEnum.minus_62_dbm;
                    if (value == 65475) // 0xffc3
                        return MaxTransmitPowerLevelEnum.minus_61_dbm;
                    if (value == 65476) // 0xffc4
                        return MaxTransmitPowerLevelEnum.minus_60_dbm;
                    if (value == 65477) // 0xffc5
                        return MaxTransmitPowerLevelEnum.minus_59_dbm;
                    if (value == 65478) // 0xffc6
                        return MaxTransmitPowerLevelEnum.minus_58_dbm;
                    if (value == 65479) // 0xffc7
                        return MaxTransmitPowerLevelEnum.minus_57_dbm;
                    // For example, 65480 - 65536 = -56. The low byte 0xc8 = 200 gives the same
                    // result, since 200 - 256 = -56.
                    if (value == 65480) // 0xffc8
                        return MaxTransmitPowerLevelEnum.minus_56_dbm;
                    if (value == 65481) // 0xffc9
                        return MaxTransmitPowerLevelEnum.minus_55_dbm;
                    if (value == 65482) // 0xffca
                        return MaxTransmitPowerLevelEnum.minus_54_dbm;
                    if (value == 65483) // 0xffcb
                        return MaxTransmitPowerLevelEnum.minus_53_dbm;
                    if (value == 65484) // 0xffcc
                        return MaxTransmitPowerLevelEnum.minus_52_dbm;
                    if (value == 65485) // 0xffcd
                        return MaxTransmitPowerLevelEnum.minus_51_dbm;
                    if (value == 65486) // 0xffce
                        return MaxTransmitPowerLevelEnum.minus_50_dbm;
                    if (value == 65487) // 0xffcf
                        return MaxTransmitPowerLevelEnum.minus_49_dbm;
                    // For example, 65488 is 80 above 65408, so its level is -128 + 80 = -48.
                    if (value == 65488) // 0xffd0
                        return MaxTransmitPowerLevelEnum.minus_48_dbm;
                    if (value == 65489) // 0xffd1
                        return MaxTransmitPowerLevelEnum.minus_47_dbm;
                    if (value == 65490) // 0xffd2
                        return MaxTransmitPowerLevelEnum.minus_46_dbm;
                    if (value == 65491) // 0xffd3
                        return MaxTransmitPowerLevelEnum.minus_45_dbm;
                    if (value == 65492) // 0xffd4
                        return MaxTransmitPowerLevelEnum.minus_44_dbm;
                    if (value == 65493) // 0xffd5
                        return MaxTransmitPowerLevelEnum.minus_43_dbm;
                    if (value == 65494) // 0xffd6
                        return MaxTransmitPowerLevelEnum.minus_42_dbm;
                    if (value == 65495) // 0xffd7
                        return MaxTransmitPowerLevelEnum.minus_41_dbm;
                    // For example, 65496 - 65536 = -40. Only the exact 16-bit value matches. 65496
                    // plus 65536 = 131032 has the same low 16 bits but fails every test, because
                    // no bits are masked off.
                    if (value == 65496) // 0xffd8
                        return MaxTransmitPowerLevelEnum.minus_40_dbm;
                    if (value == 65497) // 0xffd9
                        return MaxTransmitPowerLevelEnum.minus_39_dbm;
                    if (value == 65498) // 0xffda
                        return MaxTransmitPowerLevelEnum.minus_38_dbm;
                    if (value == 65499) // 0xffdb
                        return MaxTransmitPowerLevelEnum.minus_37_dbm;
                    if (value == 65500) // 0xffdc
                        return MaxTransmitPowerLevelEnum.minus_36_dbm;
                    if (value == 65501) // 0xffdd
                        return MaxTransmitPowerLevelEnum.minus_35_dbm;
                    if (value == 65502) // 0xffde
                        return MaxTransmitPowerLevelEnum.minus_34_dbm;
                    if (value == 65503) // 0xffdf
                        return MaxTransmitPowerLevelEnum.minus_33_dbm;
                    // For example, 65504 gives -32. From here to the end of the half, the low byte
                    // runs from 0xe0 to 0xff, which is -32 to -1 as a signed byte.
                    if (value == 65504) // 0xffe0
                        return MaxTransmitPowerLevelEnum.minus_32_dbm;
                    if (value == 65505) // 0xffe1
                        return MaxTransmitPowerLevelEnum.minus_31_dbm;
                    if (value == 65506) // 0xffe2
                        return MaxTransmitPowerLevelEnum.minus_30_dbm;
                    if (value == 65507) // 0xffe3
                        return MaxTransmitPowerLevelEnum.minus_29_dbm;
                    if (value == 65508) // 0xffe4
                        return MaxTransmitPowerLevelEnum.minus_28_dbm;
                    if (value == 65509) // 0xffe5
                        return MaxTransmitPowerLevelEnum.minus_27_dbm;
                    if (value == 65510) // 0xffe6
                        return MaxTransmitPowerLevelEnum.minus_26_dbm;
                    if (value == 65511) // 0xffe7
                        return MaxTransmitPowerLevelEnum.minus_25_dbm;
                    // For example, 65512 - 65536 = -24, so this test returns minus_24_dbm.
                    if (value == 65512) // 0xffe8
                        return MaxTransmitPowerLevelEnum.minus_24_dbm;
                    if (value == 65513) // 0xffe9
                        return MaxTransmitPowerLevelEnum.minus_23_dbm;
                    if (value == 65514) // 0xffea
                        return MaxTransmitPowerLevelEnum.minus_22_dbm;
                    if (value == 65515) // 0xffeb
                        return MaxTransmitPowerLevelEnum.minus_21_dbm;
                    if (value == 65516) // 0xffec
                        return MaxTransmitPowerLevelEnum.minus_20_dbm;
                    if (value == 65517) // 0xffed
                        return MaxTransmitPowerLevelEnum.minus_19_dbm;
                    if (value == 65518) // 0xffee
                        return MaxTransmitPowerLevelEnum.minus_18_dbm;
                    if (value == 65519) // 0xffef
                        return MaxTransmitPowerLevelEnum.minus_17_dbm;
                    // For example, 65520 - 65536 = -16. The low byte 0xf0 = 240 also gives -16,
                    // since 240 - 256 = -16.
                    if (value == 65520) // 0xfff0
                        return MaxTransmitPowerLevelEnum.minus_16_dbm;
                    if (value == 65521) // 0xfff1
                        return MaxTransmitPowerLevelEnum.minus_15_dbm;
                    if (value == 65522) // 0xfff2
                        return MaxTransmitPowerLevelEnum.minus_14_dbm;
                    if (value == 65523) // 0xfff3
                        return MaxTransmitPowerLevelEnum.minus_13_dbm;
                    if (value == 65524) // 0xfff4
                        return MaxTransmitPowerLevelEnum.minus_12_dbm;
                    if (value == 65525) // 0xfff5
                        return MaxTransmitPowerLevelEnum.minus_11_dbm;
                    // For example, 65526 - 65536 = -10, so this test returns minus_10_dbm, ten
                    // steps below the top of the half.
                    if (value == 65526) // 0xfff6
                        return MaxTransmitPowerLevelEnum.minus_10_dbm;
                    if (value == 65527) // 0xfff7
                        return MaxTransmitPowerLevelEnum.minus_9_dbm;
                    if (value == 65528) // 0xfff8
                        return MaxTransmitPowerLevelEnum.minus_8_dbm;
                    if (value == 65529) // 0xfff9
                        return MaxTransmitPowerLevelEnum.minus_7_dbm;
                    // For example, 65530 - 65536 = -6. Only five values above this one remain in
                    // the negative half.
                    if (value == 65530) // 0xfffa
                        return MaxTransmitPowerLevelEnum.minus_6_dbm;
                    if (value == 65531) // 0xfffb
                        return MaxTransmitPowerLevelEnum.minus_5_dbm;
                    if (value == 65532) // 0xfffc
                        return MaxTransmitPowerLevelEnum.minus_4_dbm;
                    if (value == 65533) // 0xfffd
                        return MaxTransmitPowerLevelEnum.minus_3_dbm;
                    // For example, 65534 - 65536 = -2. In two's complement this is the bit pattern
                    // of -1 shifted left by one.
                    if (value == 65534) // 0xfffe
                        return MaxTransmitPowerLevelEnum.minus_2_dbm;
                    // 65535 is the largest 16-bit value and maps to -1, the top of the negative
                    // half. The next number, 65536, has the same low 16 bits as 0 but is not
                    // masked, so it matches no test and is invalid.
                    if (value == 65535) // 0xffff
                        return MaxTransmitPowerLevelEnum.minus_1_dbm;
                    // The non-negative half starts here. In this half the value is the level
                    // itself with no offset, so 0 gives plus_0_dbm. The upper byte and bit 7 are
                    // both clear for every entry from 0 to 127.
                    if (value == 0) // 0x0
                        return MaxTransmitPowerLevelEnum.plus_0_dbm;
                    // For example, 1 gives plus_1_dbm. Its negative mirror, 65535, adds to it to
                    // give 65536. The same holds for each pair n and -n with n from 1 to 127.
                    if (value == 1) // 0x1
                        return MaxTransmitPowerLevelEnum.plus_1_dbm;
                    // For example, 2 gives plus_2_dbm. Its mirror, 65534, gives minus_2_dbm, and 2
                    // + 65534 = 65536.
                    if (value == 2) // 0x2
                        return MaxTransmitPowerLevelEnum.plus_2_dbm;
                    if (value == 3) // 0x3
                        return MaxTransmitPowerLevelEnum.plus_3_dbm;
                    if (value == 4) // 0x4
                        return MaxTransmitPowerLevelEnum.plus_4_dbm;
                    if (value == 5) // 0x5
                        return MaxTransmitPowerLevelEnum.plus_5_dbm;
                    if (value == 6) // 0x6
                        return MaxTransmitPowerLevelEnum.plus_6_dbm;
                    if (value == 7) // 0x7
                        return MaxTransmitPowerLevelEnum.plus_7_dbm;
                    // For example, 8 gives plus_8_dbm. The member names use a plus_ prefix here,
                    // and the number after it equals the input.
                    if (value == 8) // 0x8
                        return MaxTransmitPowerLevelEnum.plus_8_dbm;
                    if (value == 9) // 0x9
                        return MaxTransmitPowerLevelEnum.plus_9_dbm;
                    if (value == 10) // 0xa
                        return MaxTransmitPowerLevelEnum.plus_10_dbm;
                    if (value == 11) // 0xb
                        return MaxTransmitPowerLevelEnum.plus_11_dbm;
                    if (value == 12) // 0xc
                        return MaxTransmitPowerLevelEnum.plus_12_dbm;
                    if (value == 13) // 0xd
                        return MaxTransmitPowerLevelEnum.plus_13_dbm;
                    if (value == 14) // 0xe
                        return MaxTransmitPowerLevelEnum.plus_14_dbm;
                    if (value == 15) // 0xf
                        return MaxTransmitPowerLevelEnum.plus_15_dbm;
                    // For example, 16 gives plus_16_dbm, the opposite of 65520, which gives
                    // minus_16_dbm, since 16 + 65520 = 65536.
                    if (value == 16) // 0x10
                        return MaxTransmitPowerLevelEnum.plus_16_dbm;
                    if (value == 17) // 0x11
                        return MaxTransmitPowerLevelEnum.plus_17_dbm;
                    if (value == 18) // 0x12
                        return MaxTransmitPowerLevelEnum.plus_18_dbm;
                    if (value == 19) // 0x13
                        return MaxTransmitPowerLevelEnum.plus_19_dbm;
                    if (value == 20) // 0x14
                        return MaxTransmitPowerLevelEnum.plus_20_dbm;
                    if (value == 21) // 0x15
                        return MaxTransmitPowerLevelEnum.plus_21_dbm;
                    if (value == 22) // 0x16
                        return MaxTransmitPowerLevelEnum.plus_22_dbm;
                    if (value == 23) // 0x17
                        return MaxTransmitPowerLevelEnum.plus_23_dbm;
                    // For example, 24 gives plus_24_dbm. This half needs no arithmetic: value and
                    // level are the same number.
                    if (value == 24) // 0x18
                        return MaxTransmitPowerLevelEnum.plus_24_dbm;
                    if (value == 25) // 0x19
                        return MaxTransmitPowerLevelEnum.plus_25_dbm;
                    if (value == 26) // 0x1a
                        return MaxTransmitPowerLevelEnum.plus_26_dbm;
                    if (value == 27) // 0x1b
                        return MaxTransmitPowerLevelEnum.plus_27_dbm;
                    if (value == 28) // 0x1c
                        return MaxTransmitPowerLevelEnum.plus_28_dbm;
                    if (value == 29) // 0x1d
                        return MaxTransmitPowerLevelEnum.plus_29_dbm;
                    if (value == 30) // 0x1e
                        return MaxTransmitPowerLevelEnum.plus_30_dbm;
                    if (value == 31) // 0x1f
                        return MaxTransmitPowerLevelEnum.plus_31_dbm;
                    // For example, 32 gives plus_32_dbm. 32 is a quarter of the way up this half,
                    // which runs from 0 to 127.
                    if (value == 32) // 0x20
                        return MaxTransmitPowerLevelEnum.plus_32_dbm;
                    if (value == 33) // 0x21
                        return MaxTransmitPowerLevelEnum.plus_33_dbm;
                    if (value == 34) // 0x22
                        return MaxTransmitPowerLevelEnum.plus_34_dbm;
                    if (value == 35) // 0x23
                        return MaxTransmitPowerLevelEnum.plus_35_dbm;
                    if (value == 36) // 0x24
                        return MaxTransmitPowerLevelEnum.plus_36_dbm;
                    if (value == 37) // 0x25
                        return MaxTransmitPowerLevelEnum.plus_37_dbm;
                    if (value == 38) // 0x26
                        return MaxTransmitPowerLevelEnum.plus_38_dbm;
                    if (value == 39) // 0x27
                        return MaxTransmitPowerLevelEnum.plus_39_dbm;
                    // For example, 40 gives plus_40_dbm. Its mirror, 65496, gives minus_40_dbm,
                    // since 40 + 65496 = 65536.
                    if (value == 40) // 0x28
                        return MaxTransmitPowerLevelEnum.plus_40_dbm;
                    if (value == 41) // 0x29
                        return MaxTransmitPowerLevelEnum.plus_41_dbm;
                    if (value == 42) // 0x2a
                        return MaxTransmitPowerLevelEnum.plus_42_dbm;
                    if (value == 43) // 0x2b
                        return MaxTransmitPowerLevelEnum.plus_43_dbm;
                    if (value == 44) // 0x2c
                        return MaxTransmitPowerLevelEnum.plus_44_dbm;
                    if (value == 45) // 0x2d
                        return MaxTransmitPowerLevelEnum.plus_45_dbm;
                    if (value == 46) // 0x2e
                        return MaxTransmitPowerLevelEnum.plus_46_dbm;
                    if (value == 47) // 0x2f
                        return MaxTransmitPowerLevelEnum.plus_47_dbm;
                    // For example, 48 gives plus_48_dbm. Each test compares the whole UInt32, so
                    // only exactly 48 matches. 48 + 65536 does not.
                    if (value == 48) // 0x30
                        return MaxTransmitPowerLevelEnum.plus_48_dbm;
                    if (value == 49) // 0x31
                        return MaxTransmitPowerLevelEnum.plus_49_dbm;
                    if (value == 50) // 0x32
                        return MaxTransmitPowerLevelEnum.plus_50_dbm;
                    if (value == 51) // 0x33
                        return MaxTransmitPowerLevelEnum.plus_51_dbm;
                    if (value == 52) // 0x34
                        return MaxTransmitPowerLevelEnum.plus_52_dbm;
                    if (value == 53) // 0x35
                        return MaxTransmitPowerLevelEnum.plus_53_dbm;
                    if (value == 54) // 0x36
                        return MaxTransmitPowerLevelEnum.plus_54_dbm;
                    if (value == 55) // 0x37
                        return MaxTransmitPowerLevelEnum.plus_55_dbm;
                    // For example, 56 gives plus_56_dbm, the opposite of 65480, which gives
                    // minus_56_dbm.
                    if (value == 56) // 0x38
                        return MaxTransmitPowerLevelEnum.plus_56_dbm;
                    if (value == 57) // 0x39
                        return MaxTransmitPowerLevelEnum.plus_57_dbm;
                    if (value == 58) // 0x3a
                        return MaxTransmitPowerLevelEnum.plus_58_dbm;
                    if (value == 59) // 0x3b
                        return MaxTransmitPowerLevelEnum.plus_59_dbm;
                    if (value == 60) // 0x3c
                        return MaxTransmitPowerLevelEnum.plus_60_dbm;
                    if (value == 61) // 0x3d
                        return MaxTransmitPowerLevelEnum.plus_61_dbm;
                    if (value == 62) // 0x3e
                        return MaxTransmitPowerLevelEnum.plus_62_dbm;
                    if (value == 63) // 0x3f
                        return MaxTransmitPowerLevelEnum.plus_63_dbm;
                    // 64 is the midpoint of this half and the mirror of 65472 (-64), since 64 +
                    // 65472 = 65536.
                    if (value == 64) // 0x40
                        return MaxTransmitPowerLevelEnum.plus_64_dbm;
                    if (value == 65) // 0x41
                        return MaxTransmitPowerLevelEnum.plus_65_dbm;
                    if (value == 66) // 0x42
                        return MaxTransmitPowerLevelEnum.plus_66_dbm;
                    if (value == 67) // 0x43
                        return MaxTransmitPowerLevelEnum.plus_67_dbm;
                    if (value == 68) // 0x44
                        return MaxTransmitPowerLevelEnum.plus_68_dbm;
                    if (value == 69) // 0x45
                        return MaxTransmitPowerLevelEnum.plus_69_dbm;
                    if (value == 70) // 0x46
                        return MaxTransmitPowerLevelEnum.plus_70_dbm;
                    if (value == 71) // 0x47
                        return MaxTransmitPowerLevelEnum.plus_71_dbm;
                    // For example, 72 gives plus_72_dbm. The low byte has bit 7 clear throughout
                    // this half, which separates it from the negative low bytes 0x80 to 0xff.
                    if (value == 72) // 0x48
                        return MaxTransmitPowerLevelEnum.plus_72_dbm;
                    if (value == 73) // 0x49
                        return MaxTransmitPowerLevelEnum.plus_73_dbm;
                    if (value == 74) // 0x4a
                        return MaxTransmitPowerLevelEnum.plus_74_dbm;
                    if (value == 75) // 0x4b
                        return MaxTransmitPowerLevelEnum.plus_75_dbm;
                    if (value == 76) // 0x4c
                        return MaxTransmitPowerLevelEnum.plus_76_dbm;
                    if (value == 77) // 0x4d
                        return MaxTransmitPowerLevelEnum.plus_77_dbm;
                    if (value == 78) // 0x4e
                        return MaxTransmitPowerLevelEnum.plus_78_dbm;
                    if (value == 79) // 0x4f
                        return MaxTransmitPowerLevelEnum.plus_79_dbm;
                    // For example, 80 gives plus_80_dbm. Its mirror, 65456, gives minus_80_dbm.
                    if (value == 80) // 0x50
                        return MaxTransmitPowerLevelEnum.plus_80_dbm;
                    if (value == 81) // 0x51
                        return MaxTransmitPowerLevelEnum.plus_81_dbm;
                    if (value == 82) // 0x52
                        return MaxTransmitPowerLevelEnum.plus_82_dbm;
                    if (value == 83) // 0x53
                        return MaxTransmitPowerLevelEnum.plus_83_dbm;
                    if (value == 84) // 0x54
                        return MaxTransmitPowerLevelEnum.plus_84_dbm;
                    if (value == 85) // 0x55
                        return MaxTransmitPowerLevelEnum.plus_85_dbm;
                    if (value == 86) // 0x56
                        return MaxTransmitPowerLevelEnum.plus_86_dbm;
                    if (value == 87) // 0x57
                        return MaxTransmitPowerLevelEnum.plus_87_dbm;
                    // For example, 88 gives plus_88_dbm. 88 + 65448 = 65536, so the pair gives
                    // levels of opposite sign.
                    if (value == 88) // 0x58
                        return MaxTransmitPowerLevelEnum.plus_88_dbm;
                    if (value == 89) // 0x59
                        return MaxTransmitPowerLevelEnum.plus_89_dbm;
                    if (value == 90) // 0x5a
                        return MaxTransmitPowerLevelEnum.plus_90_dbm;
                    if (value == 91) // 0x5b
                        return MaxTransmitPowerLevelEnum.plus_91_dbm;
                    if (value == 92) // 0x5c
                        return MaxTransmitPowerLevelEnum.plus_92_dbm;
                    if (value == 93) // 0x5d
                        return MaxTransmitPowerLevelEnum.plus_93_dbm;
                    if (value == 94) // 0x5e
                        return MaxTransmitPowerLevelEnum.plus_94_dbm;
                    if (value == 95) // 0x5f
                        return MaxTransmitPowerLevelEnum.plus_95_dbm;
                    // For example, 96 gives plus_96_dbm. The pattern 65440 (-96) is not the only
                    // way -96 can reach this method as a number, but it is the only one accepted.
                    if (value == 96) // 0x60
                        return MaxTransmitPowerLevelEnum.plus_96_dbm;
                    if (value == 97) // 0x61
                        return MaxTransmitPowerLevelEnum.plus_97_dbm;
                    if (value == 98) // 0x62
                        return MaxTransmitPowerLevelEnum.plus_98_dbm;
                    if (value == 99) // 0x63
                        return MaxTransmitPowerLevelEnum.plus_99_dbm;
                    if (value == 100) // 0x64
                        return MaxTransmitPowerLevelEnum.plus_100_dbm;
                    if (value == 101) // 0x65
                        return MaxTransmitPowerLevelEnum.plus_101_dbm;
                    if (value == 102) // 0x66
                        return MaxTransmitPowerLevelEnum.plus_102_dbm;
                    if (value == 103) // 0x67
                        return MaxTransmitPowerLevelEnum.plus_103_dbm;
                    // For example, 104 gives plus_104_dbm, the opposite of 65432, which gives
                    // minus_104_dbm.
                    if (value == 104) // 0x68
                        return MaxTransmitPowerLevelEnum.plus_104_dbm;
                    if (value == 105) // 0x69
                        return MaxTransmitPowerLevelEnum.plus_105_dbm;
                    if (value == 106) // 0x6a
                        return MaxTransmitPowerLevelEnum.plus_106_dbm;
                    if (value == 107) // 0x6b
                        return MaxTransmitPowerLevelEnum.plus_107_dbm;
                    if (value == 108) // 0x6c
                        return MaxTransmitPowerLevelEnum.plus_108_dbm;
                    if (value == 109) // 0x6d
                        return MaxTransmitPowerLevelEnum.plus_109_dbm;
                    if (value == 110) // 0x6e
                        return MaxTransmitPowerLevelEnum.plus_110_dbm;
                    if (value == 111) // 0x6f
                        return MaxTransmitPowerLevelEnum.plus_111_dbm;
                    // For example, 112 gives plus_112_dbm. Only 16 values above this one remain
                    // before the end of the accepted range.
                    if (value == 112) // 0x70
                        return MaxTransmitPowerLevelEnum.plus_112_dbm;
                    if (value == 113) // 0x71
                        return MaxTransmitPowerLevelEnum.plus_113_dbm;
                    if (value == 114) // 0x72
                        return MaxTransmitPowerLevelEnum.plus_114_dbm;
                    if (value == 115) // 0x73
                        return MaxTransmitPowerLevelEnum.plus_115_dbm;
                    if (value == 116) // 0x74
                        return MaxTransmitPowerLevelEnum.plus_116_dbm;
                    if (value == 117) // 0x75
                        return MaxTransmitPowerLevelEnum.plus_117_dbm;
                    if (value == 118) // 0x76
                        return MaxTransmitPowerLevelEnum.plus_118_dbm;
                    if (value == 119) // 0x77
                        return MaxTransmitPowerLevelEnum.plus_119_dbm;
                    // For example, 120 gives plus_120_dbm. Its mirror, 65416, gives minus_120_dbm,
                    // since 120 + 65416 = 65536.
                    if (value == 120) // 0x78
                        return MaxTransmitPowerLevelEnum.plus_120_dbm;
                    if (value == 121) // 0x79
                        return MaxTransmitPowerLevelEnum.plus_121_dbm;
                    if (value == 122) // 0x7a
                        return MaxTransmitPowerLevelEnum.plus_122_dbm;
                    if (value == 123) // 0x7b
                        return MaxTransmitPowerLevelEnum.plus_123_dbm;
                    if (value == 124) // 0x7c
                        return MaxTransmitPowerLevelEnum.plus_124_dbm;
                    if (value == 125) // 0x7d
                        return MaxTransmitPowerLevelEnum.plus_125_dbm;
                    // For example, 126 gives plus_126_dbm. The negative half has one more level
                    // than the positive side has above zero: it goes down to -128, while this side
                    // stops at +127.
                    if (value == 126) // 0x7e
                        return MaxTransmitPowerLevelEnum.plus_126_dbm;
                    // 127 is the highest accepted value. The next number, 128, has the low byte
                    // that means -128 as a signed byte, but it matches nothing here, because -128
                    // is accepted only as 65408.
                    if (value == 127) // 0x7f
                        return MaxTransmitPowerLevelEnum.plus_127_dbm;

                    // Reached by every value that matched no test: 128 through 65407, and 65536 up
                    // to UInt32.MaxValue. That is 4294967296 - 256 = 4294967040 inputs. Callers
                    // must check for this member instead of assuming a valid level, because the
                    // method reports bad input only through this return value.
                    return MaxTransmitPowerLevelEnum.InvalidMaxTransmitPowerLevelValue;
                }
            }
            #endregion
        }
    }
}
