/*
 * Turns a raw unsigned field value into the DeltaEnum member whose name carries the same number
 * read as a signed 8-bit quantity. The conversion lives in a static nested helper inside
 * LeTransmitPowerReportingEvent's UserFieldsWrapper, so it keeps no state and can be called at any
 * time without setup. Values 0 to 126 give the plus members, 128 to 255 give the minus members,
 * 127 gives not_available_or_out_of_range, and anything above 255 gives InvalidDeltaValue. No
 * input throws an exception.
 */
using System.Linq;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    // Generated from C# template for Packet.cs.ftl

    /// <summary>
    /// This event indicates the reason why the Transmit Power Report has been triggered.
    /// </summary>
    public partial class LeTransmitPowerReportingEvent : PacketBase
    {
        /// <summary>
        /// UserFields this will just be a wrapper to delegate setting the values for byte arrays.
        /// </summary>
        public partial class UserFieldsWrapper  
        {
            /// <summary>
            /// Conversion helpers for the delta field.
            /// </summary>
            #region DeltaInfo
            public static partial class DeltaInfo
            {
                /// <summary>
                /// Converts a value to DeltaEnum
                /// </summary>
                /// <param name="value">The value to convert.</param>
                /// <returns>The resultant value</returns>
                public static DeltaEnum ValueToDelta(uint value)
                {
                    // The chain reads the low byte as two's complement. For 128 to 255 the member
                    // number is value minus 256, so 200 gives minus_56_dbm, 128 gives
                    // minus_128_dbm and 255 gives minus_1_dbm. For 0 to 126 the number equals the
                    // value, so 5 gives plus_5_dbm. 127 would be the largest positive byte, but it
                    // is held for not_available_or_out_of_range, so there is no plus_127 case.
                    // Every test is an exact equality on a distinct value, so branch order never
                    // changes the result, only the number of comparisons; 126 passes through all
                    // 256 tests before matching.
                    if(value == 127)
                        return DeltaEnum.not_available_or_out_of_range;
                    else if(value == 128)
                        return DeltaEnum.minus_128_dbm;
                    else if(value == 129)
                        return DeltaEnum.minus_127_dbm;
                    else if(value == 130)
                        return DeltaEnum.minus_126_dbm;
                    else if(value == 131)
                        return DeltaEnum.minus_125_dbm;
                    else if(value == 132)
                        return DeltaEnum.minus_124_dbm;
                    else if(value == 133)
                        return DeltaEnum.minus_123_dbm;
                    else if(value == 134)
                        return DeltaEnum.minus_122_dbm;
                    else if(value == 135)
                        return DeltaEnum.minus_121_dbm;
                    else if(value == 136)
                        return DeltaEnum.minus_120_dbm;
                    else if(value == 137)
                        return DeltaEnum.minus_119_dbm;
                    else if(value == 138)
                        return DeltaEnum.minus_118_dbm;
                    else if(value == 139)
                        return DeltaEnum.minus_117_dbm;
                    else if(value == 140)
                        return DeltaEnum.minus_116_dbm;
                    else if(value == 141)
                        return DeltaEnum.minus_115_dbm;
                    else if(value == 142)
                        return DeltaEnum.minus_114_dbm;
                    else if(value == 143)
                        return DeltaEnum.minus_113_dbm;
                    else if(value == 144)
                        return DeltaEnum.minus_112_dbm;
                    else if(value == 145)
                        return DeltaEnum.minus_111_dbm;
                    else if(value == 146)
                        return DeltaEnum.minus_110_dbm;
                    else if(value == 147)
                        return DeltaEnum.minus_109_dbm;
                    else if(value == 148)
                        return DeltaEnum.minus_108_dbm;
                    else if(value == 149)
                        return DeltaEnum.minus_107_dbm;
                    else if(value == 150)
                        return DeltaEnum.minus_106_dbm;
                    else if(value == 151)
                        return DeltaEnum.minus_105_dbm;
                    else if(value == 152)
                        return DeltaEnum.minus_104_dbm;
                    else if(value == 153)
                        return DeltaEnum.minus_103_dbm;
                    else if(value == 154)
                        return DeltaEnum.minus_102_dbm;
                    else if(value == 155)
                        return DeltaEnum.minus_101_dbm;
                    else if(value == 156)
                        return DeltaEnum.minus_100_dbm;
                    else if(value == 157)
                        return DeltaEnum.minus_99_dbm;
                    else if(value == 158)
                        return DeltaEnum.minus_98_dbm;
                    else if(value == 159)
                        return DeltaEnum.minus_97_dbm;
                    else if(value == 160)
                        return DeltaEnum.minus_96_dbm;
                    else if(value == 161)
                        return DeltaEnum.minus_95_dbm;
                    else if(value == 162)
                        return DeltaEnum.minus_94_dbm;
                    else if(value == 163)
                        return DeltaEnum.minus_93_dbm;
                    else if(value == 164)
                        return DeltaEnum.minus_92_dbm;
                    else if(value == 165)
                        return DeltaEnum.minus_91_dbm;
                    else if(value == 166)
                        return DeltaEnum.minus_90_dbm;
                    else if(value == 167)
                        return DeltaEnum.minus_89_dbm;
                    else if(value == 168)
                        return DeltaEnum.minus_88_dbm;
                    else if(value == 169)
                        return DeltaEnum.minus_87_dbm;
                    else if(value == 170)
                        return DeltaEnum.minus_86_dbm;
                    else if(value == 171)
                        return DeltaEnum.minus_85_dbm;
                    else if(value == 172)
                        return DeltaEnum.minus_84_dbm;
                    else if(value == 173)
                        return DeltaEnum.minus_83_dbm;
                    else if(value == 174)
                        return DeltaEnum.minus_82_dbm;
                    else if(value == 175)
                        return DeltaEnum.minus_81_dbm;
                    else if(value == 176)
                        return DeltaEnum.minus_80_dbm;
                    else if(value == 177)
                        return DeltaEnum.minus_79_dbm;
                    else if(value == 178)
                        return DeltaEnum.minus_78_dbm;
                    else if(value == 179)
                        return DeltaEnum.minus_77_dbm;
                    else if(value == 180)
                        return DeltaEnum.minus_76_dbm;
                    else if(value == 181)
                        return DeltaEnum.minus_75_dbm;
                    else if(value == 182)
                        return DeltaEnum.minus_74_dbm;
                    else if(value == 183)
                        return DeltaEnum.minus_73_dbm;
                    else if(value == 184)
                        return DeltaEnum.minus_72_dbm;
                    else if(value == 185)
                        return DeltaEnum.minus_71_dbm;
                    else if(value == 186)
                        return DeltaEnum.minus_70_dbm;
                    else if(value == 187)
                        return DeltaEnum.minus_69_dbm;
                    else if(value == 188)
                        return DeltaEnum.minus_68_dbm;
                    else if(value == 189)
                        return DeltaEnum.minus_67_dbm;
                    else if(value == 190)
                        return DeltaEnum.minus_66_dbm;
                    else if(value == 191)
                        return DeltaEnum.minus_65_dbm;
                    else if(value == 192)
                        return DeltaEnum.minus_64_dbm;
                    else if(value == 193)
                        return DeltaEnum.minus_63_dbm;
                    else if(value == 194)
                        return DeltaEnum.minus_62_dbm;
                    else if(value == 195)
                        return DeltaEnum.minus_61_dbm;
                    else if(value == 196)
                        return DeltaEnum.minus_60_dbm;
                    else if(value == 197)
                        return DeltaEnum.minus_59_dbm;
                    else if(value == 198)
                        return DeltaEnum.minus_58_dbm;
                    else if(value == 199)
                        return DeltaEnum.minus_57_dbm;
                    else if(value == 200)
                        return DeltaEnum.minus_56_dbm;
                    else if(value == 201)
                        return DeltaEnum.minus_55_dbm;
                    else if(value == 202)
                        return DeltaEnum.minus_54_dbm;
                    else if(value == 203)
                        return DeltaEnum.minus_53_dbm;
                    else if(value == 204)
                        return DeltaEnum.minus_52_dbm;
                    else if(value == 205)
                        return DeltaEnum.minus_51_dbm;
                    else if(value == 206)
                        return DeltaEnum.minus_50_dbm;
                    else if(value == 207)
                        return DeltaEnum.minus_49_dbm;
                    else if(value == 208)
                        return DeltaEnum.minus_48_dbm;
                    else if(value == 209)
                        return DeltaEnum.minus_47_dbm;
                    else if(value == 210)
                        return DeltaEnum.minus_46_dbm;
                    else if(value == 211)
                        return DeltaEnum.minus_45_dbm;
                    else if(value == 212)
                        return DeltaEnum.minus_44_dbm;
                    else if(value == 213)
                        return DeltaEnum.minus_43_dbm;
                    else if(value == 214)
                        return DeltaEnum.minus_42_dbm;
                    else if(value == 215)
                        return DeltaEnum.minus_41_dbm;
                    else if(value == 216)
                        return DeltaEnum.minus_40_dbm;
                    else if(value == 217)
                        return DeltaEnum.minus_39_dbm;
                    else if(value == 218)
                        return DeltaEnum.minus_38_dbm;
                    else if(value == 219)
                        return DeltaEnum.minus_37_dbm;
                    else if(value == 220)
                        return DeltaEnum.minus_36_dbm;
                    else if(value == 221)
                        return DeltaEnum.minus_35_dbm;
                    else if(value == 222)
                        return DeltaEnum.minus_34_dbm;
                    else if(value == 223)
                        return DeltaEnum.minus_33_dbm;
                    else if(value == 224)
                        return DeltaEnum.minus_32_dbm;
                    else if(value == 225)
                        return DeltaEnum.minus_31_dbm;
                    else if(value == 226)
                        return DeltaEnum.minus_30_dbm;
                    else if(value == 227)
                        return DeltaEnum.minus_29_dbm;
                    else if(value == 228)
                        return DeltaEnum.minus_28_dbm;
                    else if(value == 229)
                        return DeltaEnum.minus_27_dbm;
                    else if(value == 230)
                        return DeltaEnum.minus_26_dbm;
                    else if(value == 231)
                        return DeltaEnum.minus_25_dbm;
                    else if(value == 232)
                        return DeltaEnum.minus_24_dbm;
                    else if(value == 233)
                        return DeltaEnum.minus_23_dbm;
                    else if(value == 234)
                        return DeltaEnum.minus_22_dbm;
                    else if(value == 235)
                        return DeltaEnum.minus_21_dbm;
                    else if(value == 236)
                        return DeltaEnum.minus_20_dbm;
                    else if(value == 237)
                        return DeltaEnum.minus_19_dbm;
                    else if(value == 238)
                        return DeltaEnum.minus_18_dbm;
                    else if(value == 239)
                        return DeltaEnum.minus_17_dbm;
                    else if(value == 240)
                        return DeltaEnum.minus_16_dbm;
                    else if(value == 241)
                        return DeltaEnum.minus_15_dbm;
                    else if(value == 242)
                        return DeltaEnum.minus_14_dbm;
                    else if(value == 243)
                        return DeltaEnum.minus_13_dbm;
                    else if(value == 244)
                        return DeltaEnum.minus_12_dbm;
                    else if(value == 245)
                        return DeltaEnum.minus_11_dbm;
                    else if(value == 246)
                        return DeltaEnum.minus_10_dbm;
                    else if(value == 247)
                        return DeltaEnum.minus_9_dbm;
                    else if(value == 248)
                        return DeltaEnum.minus_8_dbm;
                    else if(value == 249)
                        return DeltaEnum.minus_7_dbm;
                    else if(value == 250)
                        return DeltaEnum.minus_6_dbm;
                    else if(value == 251)
                        return DeltaEnum.minus_5_dbm;
                    else if(value == 252)
                        return DeltaEnum.minus_4_dbm;
                    else if(value == 253)
                        return DeltaEnum.minus_3_dbm;
                    else if(value == 254)
                        return DeltaEnum.minus_2_dbm;
                    else if(value == 255)
                        return DeltaEnum.minus_1_dbm;
                    else if(value == 0)
                        return DeltaEnum.plus_0_dbm;
                    else if(value == 1)
                        return DeltaEnum.plus_1_dbm;
                    else if(value == 2)
                        return DeltaEnum.plus_2_dbm;
                    else if(value == 3)
                        return DeltaEnum.plus_3_dbm;
                    else if(value == 4)
                        return DeltaEnum.plus_4_dbm;
                    else if(value == 5)
                        return DeltaEnum.plus_5_dbm;
                    else if(value == 6)
                        return DeltaEnum.plus_6_dbm;
                    else if(value == 7)
                        return DeltaEnum.plus_7_dbm;
                    else if(value == 8)
                        return DeltaEnum.plus_8_dbm;
                    else if(value == 9)
                        return DeltaEnum.plus_9_dbm;
                    else if(value == 10)
                        return DeltaEnum.plus_10_dbm;
                    else if(value == 11)
                        return DeltaEnum.plus_11_dbm;
                    else if(value == 12)
                        return DeltaEnum.plus_12_dbm;
                    else if(value == 13)
                        return DeltaEnum.plus_13_dbm;
                    else if(value == 14)
                        return DeltaEnum.plus_14_dbm;
                    else if(value == 15)
                        return DeltaEnum.plus_15_dbm;
                    else if(value == 16)
                        return DeltaEnum.plus_16_dbm;
                    else if(value == 17)
                        return DeltaEnum.plus_17_dbm;
                    else if(value == 18)
                        return DeltaEnum.plus_18_dbm;
                    else if(value == 19)
                        return DeltaEnum.plus_19_dbm;
                    else if(value == 20)
                        return DeltaEnum.plus_20_dbm;
                    else if(value == 21)
                        return DeltaEnum.plus_21_dbm;
                    else if(value == 22)
                        return DeltaEnum.plus_22_dbm;
                    else if(value == 23)
                        return DeltaEnum.plus_23_dbm;
                    else if(value == 24)
                        return DeltaEnum.plus_24_dbm;
                    else if(value == 25)
                        return DeltaEnum.plus_25_dbm;
                    else if(value == 26)
                        return DeltaEnum.plus_26_dbm;
                    else if(value == 27)
                        return DeltaEnum.plus_27_dbm;
                    else if(value == 28)
                        return DeltaEnum.plus_28_dbm;
                    else if(value == 29)
                        return DeltaEnum.plus_29_dbm;
                    else if(value == 30)
                        return DeltaEnum.plus_30_dbm;
                    else if(value == 31)
                        return DeltaEnum.plus_31_dbm;
                    else if(value == 32)
                        return DeltaEnum.plus_32_dbm;
                    else if(value == 33)
                        return DeltaEnum.plus_33_dbm;
                    else if(value == 34)
                        return DeltaEnum.plus_34_dbm;
                    else if(value == 35)
                        return DeltaEnum.plus_35_dbm;
                    else if(value == 36)
                        return DeltaEnum.plus_36_dbm;
                    else if(value == 37)
                        return DeltaEnum.plus_37_dbm;
                    else if(value == 38)
                        return DeltaEnum.plus_38_dbm;
                    else if(value == 39)
                        return DeltaEnum.plus_39_dbm;
                    else if(value == 40)
                        return DeltaEnum.plus_40_dbm;
                    else if(value == 41)
                        return DeltaEnum.plus_41_dbm;
                    else if(value == 42)
                        return DeltaEnum.plus_42_dbm;
                    else if(value == 43)
                        return DeltaEnum.plus_43_dbm;
                    else if(value == 44)
                        return DeltaEnum.plus_44_dbm;
                    else if(value == 45)
                        return DeltaEnum.plus_45_dbm;
                    else if(value == 46)
                        return DeltaEnum.plus_46_dbm;
                    else if(value == 47)
                        return DeltaEnum.plus_47_dbm;
                    else if(value == 48)
                        return DeltaEnum.plus_48_dbm;
                    else if(value == 49)
                        return DeltaEnum.plus_49_dbm;
                    else if(value == 50)
                        return DeltaEnum.plus_50_dbm;
                    else if(value == 51)
                        return DeltaEnum.plus_51_dbm;
                    else if(value == 52)
                        return DeltaEnum.plus_52_dbm;
                    else if(value == 53)
                        return DeltaEnum.plus_53_dbm;
                    else if(value == 54)
                        return DeltaEnum.plus_54_dbm;
                    else if(value == 55)
                        return DeltaEnum.plus_55_dbm;
                    else if(value == 56)
                        return DeltaEnum.plus_56_dbm;
                    else if(value == 57)
                        return DeltaEnum.plus_57_dbm;
                    else if(value == 58)
                        return DeltaEnum.plus_58_dbm;
                    else if(value == 59)
                        return DeltaEnum.plus_59_dbm;
                    else if(value == 60)
                        return DeltaEnum.plus_60_dbm;
                    else if(value == 61)
                        return DeltaEnum.plus_61_dbm;
                    else if(value == 62)
                        return DeltaEnum.plus_62_dbm;
                    else if(value == 63)
                        return DeltaEnum.plus_63_dbm;
                    else if(value == 64)
                        return DeltaEnum.plus_64_dbm;
                    else if(value == 65)
                        return DeltaEnum.plus_65_dbm;
                    else if(value == 66)
                        return DeltaEnum.plus_66_dbm;
                    else if(value == 67)
                        return DeltaEnum.plus_67_dbm;
                    else if(value == 68)
                        return DeltaEnum.plus_68_dbm;
                    else if(value == 69)
                        return DeltaEnum.plus_69_dbm;
                    else if(value == 70)
                        return DeltaEnum.plus_70_dbm;
                    else if(value == 71)
                        return DeltaEnum.plus_71_dbm;
                    else if(value == 72)
                        return DeltaEnum.plus_72_dbm;
                    else if(value == 73)
                        return DeltaEnum.plus_73_dbm;
                    else if(value == 74)
                        return DeltaEnum.plus_74_dbm;
                    else if(value == 75)
                        return DeltaEnum.plus_75_dbm;
                    else if(value == 76)
                        return DeltaEnum.plus_76_dbm;
                    else if(value == 77)
                        return DeltaEnum.plus_77_dbm;
                    else if(value == 78)
                        return DeltaEnum.plus_78_dbm;
                    else if(value == 79)
                        return DeltaEnum.plus_79_dbm;
                    else if(value == 80)
                        return DeltaEnum.plus_80_dbm;
                    else if(value == 81)
                        return DeltaEnum.plus_81_dbm;
                    else if(value == 82)
                        return DeltaEnum.plus_82_dbm;
                    else if(value == 83)
                        return DeltaEnum.plus_83_dbm;
                    else if(value == 84)
                        return DeltaEnum.plus_84_dbm;
                    else if(value == 85)
                        return DeltaEnum.plus_85_dbm;
                    else if(value == 86)
                        return DeltaEnum.plus_86_dbm;
                    else if(value == 87)
                        return DeltaEnum.plus_87_dbm;
                    else if(value == 88)
                        return DeltaEnum.plus_88_dbm;
                    else if(value == 89)
                        return DeltaEnum.plus_89_dbm;
                    else if(value == 90)
                        return DeltaEnum.plus_90_dbm;
                    else if(value == 91)
                        return DeltaEnum.plus_91_dbm;
                    else if(value == 92)
                        return DeltaEnum.plus_92_dbm;
                    else if(value == 93)
                        return DeltaEnum.plus_93_dbm;
                    else if(value == 94)
                        return DeltaEnum.plus_94_dbm;
                    else if(value == 95)
                        return DeltaEnum.plus_95_dbm;
                    else if(value == 96)
                        return DeltaEnum.plus_96_dbm;
                    else if(value == 97)
                        return DeltaEnum.plus_97_dbm;
                    else if(value == 98)
                        return DeltaEnum.plus_98_dbm;
                    else if(value == 99)
                        return DeltaEnum.plus_99_dbm;
                    else if(value == 100)
                        return DeltaEnum.plus_100_dbm;
                    else if(value == 101)
                        return DeltaEnum.plus_101_dbm;
                    else if(value == 102)
                        return DeltaEnum.plus_102_dbm;
                    else if(value == 103)
                        return DeltaEnum.plus_103_dbm;
                    else if(value == 104)
                        return DeltaEnum.plus_104_dbm;
                    else if(value == 105)
                        return DeltaEnum.plus_105_dbm;
                    else if(value == 106)
                        return DeltaEnum.plus_106_dbm;
                    else if(value == 107)
                        return DeltaEnum.plus_107_dbm;
                    else if(value == 108)
                        return DeltaEnum.plus_108_dbm;
                    else if(value == 109)
                        return DeltaEnum.plus_109_dbm;
                    else if(value == 110)
                        return DeltaEnum.plus_110_dbm;
                    else if(value == 111)
                        return DeltaEnum.plus_111_dbm;
                    else if(value == 112)
                        return DeltaEnum.plus_112_dbm;
                    else if(value == 113)
                        return DeltaEnum.plus_113_dbm;
                    else if(value == 114)
                        return DeltaEnum.plus_114_dbm;
                    else if(value == 115)
                        return DeltaEnum.plus_115_dbm;
                    else if(value == 116)
                        return DeltaEnum.plus_116_dbm;
                    else if(value == 117)
                        return DeltaEnum.plus_117_dbm;
                    else if(value == 118)
                        return DeltaEnum.plus_118_dbm;
                    else if(value == 119)
                        return DeltaEnum.plus_119_dbm;
                    else if(value == 120)
                        return DeltaEnum.plus_120_dbm;
                    else if(value == 121)
                        return DeltaEnum.plus_121_dbm;
                    else if(value == 122)
                        return DeltaEnum.plus_122_dbm;
                    else if(value == 123)
                        return DeltaEnum.plus_123_dbm;
                    else if(value == 124)
                        return DeltaEnum.plus_124_dbm;
                    else if(value == 125)
                        return DeltaEnum.plus_125_dbm;
                    else if(value == 126)
                        return DeltaEnum.plus_126_dbm;

                    // Reached only when value is above 255, since the 256 branches above cover
                    // each value from 0 to 255 exactly once and a uint cannot be negative. A
                    // negative delta widened to uint does not wrap back into the minus members:
                    // (uint)(-1) is 4294967295 and ends here, not at minus_1_dbm. Callers that
                    // pass a wider value must therefore reduce it to one byte first, or test for
                    // this member, because no exception signals the miss.
                    return DeltaEnum.InvalidDeltaValue;
                }
            }
            #endregion
        }
    }
}
