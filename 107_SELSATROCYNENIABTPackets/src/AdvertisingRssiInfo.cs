/*
 * Converts a one-byte received signal strength code, passed around as a UInt32, to and from named
 * AdvertisingRssiEnum members and readable text. ValueToAdvertisingRssi decodes a raw code into a
 * member, AdvertisingRssiToValue encodes a member back into its code, AdvertisingRssiToString
 * turns a member into a short label, and AdvertisingRssiToDescription prints the whole code table
 * as text. The codes read as a signed byte: 0x00 to 0x14 give 0 to 20 dBm, 0x81 to 0xFF give -127
 * to -1 dBm, 0x7F means no reading, and 0x15 to 0x7E form one reserved band. The methods share no
 * state and can be called in any order. Decoding and then encoding returns the starting code,
 * except for 0x16 to 0x7E and for codes that decode as invalid.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// A static class with no fields, so every method works only from its argument. It holds four
    /// parallel tables written out as if-chains: the decoder, the encoder, the labeller and the
    /// printed description. A code added to or changed in one table has to be changed in the same
    /// way in the other three. Otherwise a decoded value can encode to a different code, get the
    /// wrong label, or be listed differently in the description text.
    /// </summary>
    public static class AdvertisingRssiInfo
    {
        /// <summary>
        /// <para>Converts UInt32 value to a AdvertisingRssiEnum value.</para>
        /// </summary>
        public static AdvertisingRssiEnum ValueToAdvertisingRssi(UInt32 value)
        {
            // Every test in this chain compares the full 32-bit value, so a code matches only when
            // its upper 24 bits are zero. For example, 0x100 fails every test, including 0x0U,
            // even though its low byte is 0x00, and it reaches the invalid fallback at the end.
            // The tests do not overlap, so their order never changes the result. Order only
            // decides how many comparisons run before a match; 0x0 returns after one, while 0xFF
            // runs through the whole chain first.
            if (value == 0x0U)
                return AdvertisingRssiEnum.RSSI_0_dBm;
            // For the non-negative codes the code is the dBm count itself: 0x1 gives 1 dBm, and
            // the steps continue one by one up to 0x14.
            if (value == 0x1U)
                return AdvertisingRssiEnum.RSSI_1_dBm;
            if (value == 0x2U)
                return AdvertisingRssiEnum.RSSI_2_dBm;
            if (value == 0x3U)
                return AdvertisingRssiEnum.RSSI_3_dBm;
            // Worked example: 0x4 is 4 in decimal, so it returns RSSI_4_dBm.
            // AdvertisingRssiToValue maps that member back to 0x4, and AdvertisingRssiToString
            // labels it "4dBm".
            if (value == 0x4U)
                return AdvertisingRssiEnum.RSSI_4_dBm;
            if (value == 0x5U)
                return AdvertisingRssiEnum.RSSI_5_dBm;
            if (value == 0x6U)
                return AdvertisingRssiEnum.RSSI_6_dBm;
            if (value == 0x7U)
                return AdvertisingRssiEnum.RSSI_7_dBm;
            if (value == 0x8U)
                return AdvertisingRssiEnum.RSSI_8_dBm;
            if (value == 0x9U)
                return AdvertisingRssiEnum.RSSI_9_dBm;
            // Hex A is decimal 10, so 0xA gives RSSI_10_dBm. From here on the hex and decimal
            // spellings differ, which is easy to misread when adding or checking entries.
            if (value == 0xAU)
                return AdvertisingRssiEnum.RSSI_10_dBm;
            if (value == 0xBU)
                return AdvertisingRssiEnum.RSSI_11_dBm;
            if (value == 0xCU)
                return AdvertisingRssiEnum.RSSI_12_dBm;
            if (value == 0xDU)
                return AdvertisingRssiEnum.RSSI_13_dBm;
            if (value == 0xEU)
                return AdvertisingRssiEnum.RSSI_14_dBm;
            if (value == 0xFU)
                return AdvertisingRssiEnum.RSSI_15_dBm;
            // 0x10 is decimal 16, not 10, so it returns RSSI_16_dBm. The sequence stays one step
            // per code from 0x0 to 0x14.
            if (value == 0x10U)
                return AdvertisingRssiEnum.RSSI_16_dBm;
            if (value == 0x11U)
                return AdvertisingRssiEnum.RSSI_17_dBm;
            if (value == 0x12U)
                return AdvertisingRssiEnum.RSSI_18_dBm;
            if (value == 0x13U)
                return AdvertisingRssiEnum.RSSI_19_dBm;
            // 0x14 (decimal 20) is the highest code here that maps to a positive strength.
            // Anything above it up to 0x7E falls into the reserved band tested next.
            if (value == 0x14U)
                return AdvertisingRssiEnum.RSSI_20_dBm;
            // One inclusive range test covers 0x15 through 0x7E, which is 0x7E - 0x15 + 1 = 126 -
            // 21 + 1 = 106 codes, and all of them become a single member. The exact code is
            // therefore lost. Decoding 0x40 gives Reserved_for_future_use, and encoding that
            // member returns 0x15, not 0x40.
            if (value >= 0x15U && value <= 0x7EU)
                return AdvertisingRssiEnum.Reserved_for_future_use;
            // 0x7F is the largest value a signed byte can hold, 127. It is tested on its own and
            // returns the "not available" member instead of a strength of 127 dBm.
            if (value == 0x7FU)
                return AdvertisingRssiEnum.RSSI_is_not_available;
            // No test matches 0x80, so that code passes the whole chain and returns
            // InvalidAdvertisingRssiValue. The negative strengths start at 0x81. The dBm value is
            // the code minus 256, which is how the byte reads as signed: 0x81 = 129, and 129 - 256
            // = -127.
            if (value == 0x81U)
                return AdvertisingRssiEnum.RSSI_MINUS_127_dBm;
            if (value == 0x82U)
                return AdvertisingRssiEnum.RSSI_MINUS_126_dBm;
            if (value == 0x83U)
                return AdvertisingRssiEnum.RSSI_MINUS_125_dBm;
            if (value == 0x84U)
                return AdvertisingRssiEnum.RSSI_MINUS_124_dBm;
            if (value == 0x85U)
                return AdvertisingRssiEnum.RSSI_MINUS_123_dBm;
            if (value == 0x86U)
                return AdvertisingRssiEnum.RSSI_MINUS_122_dBm;
            if (value == 0x87U)
                return AdvertisingRssiEnum.RSSI_MINUS_121_dBm;
            // Worked example of the minus-256 rule: 0x88 is 136, and 136 - 256 = -120, which
            // matches RSSI_MINUS_120_dBm.
            if (value == 0x88U)
                return AdvertisingRssiEnum.RSSI_MINUS_120_dBm;
            if (value == 0x89U)
                return AdvertisingRssiEnum.RSSI_MINUS_119_dBm;
            if (value == 0x8AU)
                return AdvertisingRssiEnum.RSSI_MINUS_118_dBm;
            if (value == 0x8BU)
                return AdvertisingRssiEnum.RSSI_MINUS_117_dBm;
            if (value == 0x8CU)
                return AdvertisingRssiEnum.RSSI_MINUS_116_dBm;
            if (value == 0x8DU)
                return AdvertisingRssiEnum.RSSI_MINUS_115_dBm;
            if (value == 0x8EU)
                return AdvertisingRssiEnum.RSSI_MINUS_114_dBm;
            // 0x8F is 143, and 143 - 256 = -113. Each step up by one in the code raises the
            // strength by one dB.
            if (value == 0x8FU)
                return AdvertisingRssiEnum.RSSI_MINUS_113_dBm;
            if (value == 0x90U)
                return AdvertisingRssiEnum.RSSI_MINUS_112_dBm;
            if (value == 0x91U)
                return AdvertisingRssiEnum.RSSI_MINUS_111_dBm;
            if (value == 0x92U)
                return AdvertisingRssiEnum.RSSI_MINUS_110_dBm;
            if (value == 0x93U)
                return AdvertisingRssiEnum.RSSI_MINUS_109_dBm;
            if (value == 0x94U)
                return AdvertisingRssiEnum.RSSI_MINUS_108_dBm;
            if (value == 0x95U)
                return AdvertisingRssiEnum.RSSI_MINUS_107_dBm;
            if (value == 0x96U)
                return AdvertisingRssiEnum.RSSI_MINUS_106_dBm;
            if (value == 0x97U)
                return AdvertisingRssiEnum.RSSI_MINUS_105_dBm;
            if (value == 0x98U)
                return AdvertisingRssiEnum.RSSI_MINUS_104_dBm;
            if (value == 0x99U)
                return AdvertisingRssiEnum.RSSI_MINUS_103_dBm;
            if (value == 0x9AU)
                return AdvertisingRssiEnum.RSSI_MINUS_102_dBm;
            if (value == 0x9BU)
                return AdvertisingRssiEnum.RSSI_MINUS_101_dBm;
            // 0x9C is 156, and 156 - 256 = -100. This is the last member whose label has three
            // digits; from 0x9D the labels have two digits.
            if (value == 0x9CU)
                return AdvertisingRssiEnum.RSSI_MINUS_100_dBm;
            if (value == 0x9DU)
                return AdvertisingRssiEnum.RSSI_MINUS_99_dBm;
            if (value == 0x9EU)
                return AdvertisingRssiEnum.RSSI_MINUS_98_dBm;
            if (value == 0x9FU)
                return AdvertisingRssiEnum.RSSI_MINUS_97_dBm;
            if (value == 0xA0U)
                return AdvertisingRssiEnum.RSSI_MINUS_96_dBm;
            if (value == 0xA1U)
                return AdvertisingRssiEnum.RSSI_MINUS_95_dBm;
            if (value == 0xA2U)
                return AdvertisingRssiEnum.RSSI_MINUS_94_dBm;
            if (value == 0xA3U)
                return AdvertisingRssiEnum.RSSI_MINUS_93_dBm;
            if (value == 0xA4U)
                return AdvertisingRssiEnum.RSSI_MINUS_92_dBm;
            if (value == 0xA5U)
                return AdvertisingRssiEnum.RSSI_MINUS_91_dBm;
            // 0xA6 is 166, and 166 - 256 = -90, so the result is RSSI_MINUS_90_dBm.
            if (value == 0xA6U)
                return AdvertisingRssiEnum.RSSI_MINUS_90_dBm;
            if (value == 0xA7U)
                return AdvertisingRssiEnum.RSSI_MINUS_89_dBm;
            if (value == 0xA8U)
                return AdvertisingRssiEnum.RSSI_MINUS_88_dBm;
            if (value == 0xA9U)
                return AdvertisingRssiEnum.RSSI_MINUS_87_dBm;
            if (value == 0xAAU)
                return AdvertisingRssiEnum.RSSI_MINUS_86_dBm;
            if (value == 0xABU)
                return AdvertisingRssiEnum.RSSI_MINUS_85_dBm;
            if (value == 0xACU)
                return AdvertisingRssiEnum.RSSI_MINUS_84_dBm;
            if (value == 0xADU)
                return AdvertisingRssiEnum.RSSI_MINUS_83_dBm;
            if (value == 0xAEU)
                return AdvertisingRssiEnum.RSSI_MINUS_82_dBm;
            if (value == 0xAFU)
                return AdvertisingRssiEnum.RSSI_MINUS_81_dBm;
            // 0xB0 is 176, and 176 - 256 = -80. The same rule applies all the way to 0xFF.
            if (value == 0xB0U)
                return AdvertisingRssiEnum.RSSI_MINUS_80_dBm;
            if (value == 0xB1U)
                return AdvertisingRssiEnum.RSSI_MINUS_79_dBm;
            if (value == 0xB2U)
                return AdvertisingRssiEnum.RSSI_MINUS_78_dBm;
            if (value == 0xB3U)
                return AdvertisingRssiEnum.RSSI_MINUS_77_dBm;
            if (value == 0xB4U)
                return AdvertisingRssiEnum.RSSI_MINUS_76_dBm;
            if (value == 0xB5U)
                return AdvertisingRssiEnum.RSSI_MINUS_75_dBm;
            if (value == 0xB6U)
                return AdvertisingRssiEnum.RSSI_MINUS_74_dBm;
            if (value == 0xB7U)
                return AdvertisingRssiEnum.RSSI_MINUS_73_dBm;
            if (value == 0xB8U)
                return AdvertisingRssiEnum.RSSI_MINUS_72_dBm;
            if (value == 0xB9U)
                return AdvertisingRssiEnum.RSSI_MINUS_71_dBm;
            if (value == 0xBAU)
                return AdvertisingRssiEnum.RSSI_MINUS_70_dBm;
            if (value == 0xBBU)
                return AdvertisingRssiEnum.RSSI_MINUS_69_dBm;
            if (value == 0xBCU)
                return AdvertisingRssiEnum.RSSI_MINUS_68_dBm;
            if (value == 0xBDU)
                return AdvertisingRssiEnum.RSSI_MINUS_67_dBm;
            if (value == 0xBEU)
                return AdvertisingRssiEnum.RSSI_MINUS_66_dBm;
            if (value == 0xBFU)
                return AdvertisingRssiEnum.RSSI_MINUS_65_dBm;
            if (value == 0xC0U)
                return AdvertisingRssiEnum.RSSI_MINUS_64_dBm;
            if (value == 0xC1U)
                return AdvertisingRssiEnum.RSSI_MINUS_63_dBm;
            if (value == 0xC2U)
                return AdvertisingRssiEnum.RSSI_MINUS_62_dBm;
            if (value == 0xC3U)
                return AdvertisingRssiEnum.RSSI_MINUS_61_dBm;
            // 0xC4 is 196, and 196 - 256 = -60, which gives RSSI_MINUS_60_dBm.
            if (value == 0xC4U)
                return AdvertisingRssiEnum.RSSI_MINUS_60_dBm;
            if (value == 0xC5U)
                return AdvertisingRssiEnum.RSSI_MINUS_59_dBm;
            if (value == 0xC6U)
                return AdvertisingRssiEnum.RSSI_MINUS_58_dBm;
            if (value == 0xC7U)
                return AdvertisingRssiEnum.RSSI_MINUS_57_dBm;
            if (value == 0xC8U)
                return AdvertisingRssiEnum.RSSI_MINUS_56_dBm;
            if (value == 0xC9U)
                return AdvertisingRssiEnum.RSSI_MINUS_55_dBm;
            if (value == 0xCAU)
                return AdvertisingRssiEnum.RSSI_MINUS_54_dBm;
            if (value == 0xCBU)
                return AdvertisingRssiEnum.RSSI_MINUS_53_dBm;
            if (value == 0xCCU)
                return AdvertisingRssiEnum.RSSI_MINUS_52_dBm;
            if (value == 0xCDU)
                return AdvertisingRssiEnum.RSSI_MINUS_51_dBm;
            if (value == 0xCEU)
                return AdvertisingRssiEnum.RSSI_MINUS_50_dBm;
            if (value == 0xCFU)
                return AdvertisingRssiEnum.RSSI_MINUS_49_dBm;
            if (value == 0xD0U)
                return AdvertisingRssiEnum.RSSI_MINUS_48_dBm;
            if (value == 0xD1U)
                return AdvertisingRssiEnum.RSSI_MINUS_47_dBm;
            if (value == 0xD2U)
                return AdvertisingRssiEnum.RSSI_MINUS_46_dBm;
            if (value == 0xD3U)
                return AdvertisingRssiEnum.RSSI_MINUS_45_dBm;
            if (value == 0xD4U)
                return AdvertisingRssiEnum.RSSI_MINUS_44_dBm;
            if (value == 0xD5U)
                return AdvertisingRssiEnum.RSSI_MINUS_43_dBm;
            if (value == 0xD6U)
                return AdvertisingRssiEnum.RSSI_MINUS_42_dBm;
            if (value == 0xD7U)
                return AdvertisingRssiEnum.RSSI_MINUS_41_dBm;
            // 0xD8 is 216, and 216 - 256 = -40, which gives RSSI_MINUS_40_dBm.
            if (value == 0xD8U)
                return AdvertisingRssiEnum.RSSI_MINUS_40_dBm;
            if (value == 0xD9U)
                return AdvertisingRssiEnum.RSSI_MINUS_39_dBm;
            if (value == 0xDAU)
                return AdvertisingRssiEnum.RSSI_MINUS_38_dBm;
            if (value == 0xDBU)
                return AdvertisingRssiEnum.RSSI_MINUS_37_dBm;
            if (value == 0xDCU)
                return AdvertisingRssiEnum.RSSI_MINUS_36_dBm;
            if (value == 0xDDU)
                return AdvertisingRssiEnum.RSSI_MINUS_35_dBm;
            if (value == 0xDEU)
                return AdvertisingRssiEnum.RSSI_MINUS_34_dBm;
            if (value == 0xDFU)
                return AdvertisingRssiEnum.RSSI_MINUS_33_dBm;
            if (value == 0xE0U)
                return AdvertisingRssiEnum.RSSI_MINUS_32_dBm;
            if (value == 0xE1U)
                return AdvertisingRssiEnum.RSSI_MINUS_31_dBm;
            if (value == 0xE2U)
                return AdvertisingRssiEnum.RSSI_MINUS_30_dBm;
            if (value == 0xE3U)
                return AdvertisingRssiEnum.RSSI_MINUS_29_dBm;
            if (value == 0xE4U)
                return AdvertisingRssiEnum.RSSI_MINUS_28_dBm;
            if (value == 0xE5U)
                return AdvertisingRssiEnum.RSSI_MINUS_27_dBm;
            if (value == 0xE6U)
                return AdvertisingRssiEnum.RSSI_MINUS_26_dBm;
            if (value == 0xE7U)
                return AdvertisingRssiEnum.RSSI_MINUS_25_dBm;
            if (value == 0xE8U)
                return AdvertisingRssiEnum.RSSI_MINUS_24_dBm;
            if (value == 0xE9U)
                return AdvertisingRssiEnum.RSSI_MINUS_23_dBm;
            if (value == 0xEAU)
                return AdvertisingRssiEnum.RSSI_MINUS_22_dBm;
            if (value == 0xEBU)
                return AdvertisingRssiEnum.RSSI_MINUS_21_dBm;
            // 0xEC is 236, and 236 - 256 = -20. Compare the positive side, where 0x14 gives +20
            // dBm. The two codes are not mirror images: the negative one is 256 minus the
            // magnitude, 256 - 20 = 236.
            if (value == 0xECU)
                return AdvertisingRssiEnum.RSSI_MINUS_20_dBm;
            if (value == 0xEDU)
                return AdvertisingRssiEnum.RSSI_MINUS_19_dBm;
            if (value == 0xEEU)
                return AdvertisingRssiEnum.RSSI_MINUS_18_dBm;
            if (value == 0xEFU)
                return AdvertisingRssiEnum.RSSI_MINUS_17_dBm;
            if (value == 0xF0U)
                return AdvertisingRssiEnum.RSSI_MINUS_16_dBm;
            if (value == 0xF1U)
                return AdvertisingRssiEnum.RSSI_MINUS_15_dBm;
            if (value == 0xF2U)
                return AdvertisingRssiEnum.RSSI_MINUS_14_dBm;
            if (value == 0xF3U)
                return AdvertisingRssiEnum.RSSI_MINUS_13_dBm;
            if (value == 0xF4U)
                return AdvertisingRssiEnum.RSSI_MINUS_12_dBm;
            if (value == 0xF5U)
                return AdvertisingRssiEnum.RSSI_MINUS_11_dBm;
            // 0xF6 is 246, and 246 - 256 = -10, which gives RSSI_MINUS_10_dBm.
            if (value == 0xF6U)
                return AdvertisingRssiEnum.RSSI_MINUS_10_dBm;
            if (value == 0xF7U)
                return AdvertisingRssiEnum.RSSI_MINUS_9_dBm;
            if (value == 0xF8U)
                return AdvertisingRssiEnum.RSSI_MINUS_8_dBm;
            if (value == 0xF9U)
                return AdvertisingRssiEnum.RSSI_MINUS_7_dBm;
            if (value == 0xFAU)
                return AdvertisingRssiEnum.RSSI_MINUS_6_dBm;
            if (value == 0xFBU)
                return AdvertisingRssiEnum.RSSI_MINUS_5_dBm;
            if (value == 0xFCU)
                return AdvertisingRssiEnum.RSSI_MINUS_4_dBm;
            if (value == 0xFDU)
                return AdvertisingRssiEnum.RSSI_MINUS_3_dBm;
            if (value == 0xFEU)
                return AdvertisingRssiEnum.RSSI_MINUS_2_dBm;
            // 0xFF is 255, and 255 - 256 = -1. This is the highest code that maps to a strength,
            // and it is also the last comparison before the fallback.
            if (value == 0xFFU)
                return AdvertisingRssiEnum.RSSI_MINUS_1_dBm;
            // Reached by any value that no test matched. That means 0x80 and everything above
            // 0xFF, such as 0x100, 0x1FF or 0xFFFFFFFF. The last of these is the code
            // AdvertisingRssiToValue returns for unmatched members, so it comes back here as
            // InvalidAdvertisingRssiValue.
            return AdvertisingRssiEnum.InvalidAdvertisingRssiValue;
        }

        /// <summary>
        /// <para>Converts AdvertisingRssiEnum value to a UInt32 value.</para>
        /// </summary>
        public static UInt32 AdvertisingRssiToValue(AdvertisingRssiEnum enumItem)
        {
            // The reverse lookup compares the member by equality, one test per named member. A
            // member not in the chain drops to the sentinel at the end. That includes
            // InvalidAdvertisingRssiValue and any integer cast to AdvertisingRssiEnum that equals
            // none of the tested members. The order of the tests does not change any result.
            if (enumItem == AdvertisingRssiEnum.RSSI_0_dBm)
                return 0x0U;
            // Positive members encode as their dBm count: RSSI_1_dBm gives 0x1.
            // ValueToAdvertisingRssi(0x1) gives RSSI_1_dBm back, so these codes survive a round
            // trip.
            if (enumItem == AdvertisingRssiEnum.RSSI_1_dBm)
                return 0x1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_2_dBm)
                return 0x2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_3_dBm)
                return 0x3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_4_dBm)
                return 0x4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_5_dBm)
                return 0x5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_6_dBm)
                return 0x6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_7_dBm)
                return 0x7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_8_dBm)
                return 0x8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_9_dBm)
                return 0x9U;
            // RSSI_10_dBm encodes as 0xA, which is decimal 10 written in hex, matching the
            // decoder's entry for 0xAU.
            if (enumItem == AdvertisingRssiEnum.RSSI_10_dBm)
                return 0xAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_11_dBm)
                return 0xBU;
            if (enumItem == AdvertisingRssiEnum.RSSI_12_dBm)
                return 0xCU;
            if (enumItem == AdvertisingRssiEnum.RSSI_13_dBm)
                return 0xDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_14_dBm)
                return 0xEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_15_dBm)
                return 0xFU;
            // RSSI_16_dBm encodes as 0x10, which is 16 in decimal, the same pairing as in the
            // decoder.
            if (enumItem == AdvertisingRssiEnum.RSSI_16_dBm)
                return 0x10U;
            if (enumItem == AdvertisingRssiEnum.RSSI_17_dBm)
                return 0x11U;
            if (enumItem == AdvertisingRssiEnum.RSSI_18_dBm)
                return 0x12U;
            if (enumItem == AdvertisingRssiEnum.RSSI_19_dBm)
                return 0x13U;
            // RSSI_20_dBm encodes as 0x14 (decimal 20), the highest code for a positive strength.
            if (enumItem == AdvertisingRssiEnum.RSSI_20_dBm)
                return 0x14U;
            // The reserved member stands for 106 codes but can only return one, so it gives the
            // lowest, 0x15. A round trip through ValueToAdvertisingRssi keeps the reserved status
            // but not the code: 0x7E decodes to this member and encodes back as 0x15.
            if (enumItem == AdvertisingRssiEnum.Reserved_for_future_use)
                return 0x15U;
            // The "not available" member encodes as 0x7F, the single code the decoder reserves for
            // it. This value survives a round trip unchanged.
            if (enumItem == AdvertisingRssiEnum.RSSI_is_not_available)
                return 0x7FU;
            // Negative members encode as 256 plus the dBm value: -127 gives 256 - 127 = 129 =
            // 0x81. Nothing here produces 0x80, which is consistent with the decoder having no
            // member for it.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_127_dBm)
                return 0x81U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_126_dBm)
                return 0x82U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_125_dBm)
                return 0x83U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_124_dBm)
                return 0x84U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_123_dBm)
                return 0x85U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_122_dBm)
                return 0x86U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_121_dBm)
                return 0x87U;
            // -120 gives 256 - 120 = 136 = 0x88, the same pair the decoder uses.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_120_dBm)
                return 0x88U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_119_dBm)
                return 0x89U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_118_dBm)
                return 0x8AU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_117_dBm)
                return 0x8BU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_116_dBm)
                return 0x8CU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_115_dBm)
                return 0x8DU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_114_dBm)
                return 0x8EU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_113_dBm)
                return 0x8FU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_112_dBm)
                return 0x90U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_111_dBm)
                return 0x91U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_110_dBm)
                return 0x92U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_109_dBm)
                return 0x93U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_108_dBm)
                return 0x94U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_107_dBm)
                return 0x95U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_106_dBm)
                return 0x96U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_105_dBm)
                return 0x97U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_104_dBm)
                return 0x98U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_103_dBm)
                return 0x99U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_102_dBm)
                return 0x9AU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_101_dBm)
                return 0x9BU;
            // -100 gives 256 - 100 = 156 = 0x9C.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_100_dBm)
                return 0x9CU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_99_dBm)
                return 0x9DU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_98_dBm)
                return 0x9EU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_97_dBm)
                return 0x9FU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_96_dBm)
                return 0xA0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_95_dBm)
                return 0xA1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_94_dBm)
                return 0xA2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_93_dBm)
                return 0xA3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_92_dBm)
                return 0xA4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_91_dBm)
                return 0xA5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_90_dBm)
                return 0xA6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_89_dBm)
                return 0xA7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_88_dBm)
                return 0xA8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_87_dBm)
                return 0xA9U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_86_dBm)
                return 0xAAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_85_dBm)
                return 0xABU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_84_dBm)
                return 0xACU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_83_dBm)
                return 0xADU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_82_dBm)
                return 0xAEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_81_dBm)
                return 0xAFU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_80_dBm)
                return 0xB0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_79_dBm)
                return 0xB1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_78_dBm)
                return 0xB2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_77_dBm)
                return 0xB3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_76_dBm)
                return 0xB4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_75_dBm)
                return 0xB5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_74_dBm)
                return 0xB6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_73_dBm)
                return 0xB7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_72_dBm)
                return 0xB8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_71_dBm)
                return 0xB9U;
            // -70 gives 256 - 70 = 186 = 0xBA, which decodes back to RSSI_MINUS_70_dBm.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_70_dBm)
                return 0xBAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_69_dBm)
                return 0xBBU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_68_dBm)
                return 0xBCU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_67_dBm)
                return 0xBDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_66_dBm)
                return 0xBEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_65_dBm)
                return 0xBFU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_64_dBm)
                return 0xC0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_63_dBm)
                return 0xC1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_62_dBm)
                return 0xC2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_61_dBm)
                return 0xC3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_60_dBm)
                return 0xC4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_59_dBm)
                return 0xC5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_58_dBm)
                return 0xC6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_57_dBm)
                return 0xC7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_56_dBm)
                return 0xC8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_55_dBm)
                return 0xC9U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_54_dBm)
                return 0xCAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_53_dBm)
                return 0xCBU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_52_dBm)
                return 0xCCU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_51_dBm)
                return 0xCDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_50_dBm)
                return 0xCEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_49_dBm)
                return 0xCFU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_48_dBm)
                return 0xD0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_47_dBm)
                return 0xD1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_46_dBm)
                return 0xD2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_45_dBm)
                return 0xD3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_44_dBm)
                return 0xD4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_43_dBm)
                return 0xD5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_42_dBm)
                return 0xD6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_41_dBm)
                return 0xD7U;
            // -40 gives 256 - 40 = 216 = 0xD8.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_40_dBm)
                return 0xD8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_39_dBm)
                return 0xD9U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_38_dBm)
                return 0xDAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_37_dBm)
                return 0xDBU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_36_dBm)
                return 0xDCU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_35_dBm)
                return 0xDDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_34_dBm)
                return 0xDEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_33_dBm)
                return 0xDFU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_32_dBm)
                return 0xE0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_31_dBm)
                return 0xE1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_30_dBm)
                return 0xE2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_29_dBm)
                return 0xE3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_28_dBm)
                return 0xE4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_27_dBm)
                return 0xE5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_26_dBm)
                return 0xE6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_25_dBm)
                return 0xE7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_24_dBm)
                return 0xE8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_23_dBm)
                return 0xE9U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_22_dBm)
                return 0xEAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_21_dBm)
                return 0xEBU;
            // -20 gives 256 - 20 = 236 = 0xEC. The matching positive member RSSI_20_dBm encodes as
            // 0x14, so sign and magnitude are not stored in separate bits.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_20_dBm)
                return 0xECU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_19_dBm)
                return 0xEDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_18_dBm)
                return 0xEEU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_17_dBm)
                return 0xEFU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_16_dBm)
                return 0xF0U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_15_dBm)
                return 0xF1U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_14_dBm)
                return 0xF2U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_13_dBm)
                return 0xF3U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_12_dBm)
                return 0xF4U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_11_dBm)
                return 0xF5U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_10_dBm)
                return 0xF6U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_9_dBm)
                return 0xF7U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_8_dBm)
                return 0xF8U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_7_dBm)
                return 0xF9U;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_6_dBm)
                return 0xFAU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_5_dBm)
                return 0xFBU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_4_dBm)
                return 0xFCU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_3_dBm)
                return 0xFDU;
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_2_dBm)
                return 0xFEU;
            // -1 gives 256 - 1 = 255 = 0xFF, the largest code a byte can hold.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_1_dBm)
                return 0xFFU;
            // 0xFFFFFFFF is returned for every member the chain does not list,
            // InvalidAdvertisingRssiValue included. It lies above 0xFF, so ValueToAdvertisingRssi
            // maps it straight back to the invalid member. Narrowed to a byte by an unchecked
            // cast, it keeps only its low eight bits, 0xFF, which is the same code as -1 dBm.
            // Compare against this value before narrowing.
            return 0xFFFFFFFFU;
        }

        /// <summary>
        /// <para>Converts AdvertisingRssiEnum value to a string.</para>
        /// </summary>
        public static string AdvertisingRssiToString(AdvertisingRssiEnum enumItem)
        {
            // Labels put the number and unit together with no space and no plus sign for positive
            // values: RSSI_0_dBm gives "0dBm". They match the right-hand side of the rows printed
            // by AdvertisingRssiToDescription.
            if (enumItem == AdvertisingRssiEnum.RSSI_0_dBm)
                return "0dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_1_dBm)
                return "1dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_2_dBm)
                return "2dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_3_dBm)
                return "3dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_4_dBm)
                return "4dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_5_dBm)
                return "5dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_6_dBm)
                return "6dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_7_dBm)
                return "7dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_8_dBm)
                return "8dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_9_dBm)
                return "9dBm";
            // RSSI_10_dBm is labelled "10dBm" in decimal, even though its code is 0xA. Labels
            // always show decimal strengths and never show codes.
            if (enumItem == AdvertisingRssiEnum.RSSI_10_dBm)
                return "10dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_11_dBm)
                return "11dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_12_dBm)
                return "12dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_13_dBm)
                return "13dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_14_dBm)
                return "14dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_15_dBm)
                return "15dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_16_dBm)
                return "16dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_17_dBm)
                return "17dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_18_dBm)
                return "18dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_19_dBm)
                return "19dBm";
            // "20dBm" is the highest positive label. No member has a label above it.
            if (enumItem == AdvertisingRssiEnum.RSSI_20_dBm)
                return "20dBm";
            // The reserved member gets a phrase, not a number. Because the member stands for the
            // whole 0x15 to 0x7E band, the label cannot say which code was received. Keep the
            // original UInt32 if that detail matters.
            if (enumItem == AdvertisingRssiEnum.Reserved_for_future_use)
                return "Reserved for future use";
            // The "not available" member gets a phrase as well, so the labels cannot be parsed
            // back into numbers as a group. The two phrase labels contain no "dBm".
            if (enumItem == AdvertisingRssiEnum.RSSI_is_not_available)
                return "RSSI is not available";
            // Negative labels begin with a hyphen: RSSI_MINUS_127_dBm gives "-127dBm". That
            // member's code is 0x81, so "-127dBm" is the label for 0x81.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_127_dBm)
                return "-127dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_126_dBm)
                return "-126dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_125_dBm)
                return "-125dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_124_dBm)
                return "-124dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_123_dBm)
                return "-123dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_122_dBm)
                return "-122dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_121_dBm)
                return "-121dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_120_dBm)
                return "-120dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_119_dBm)
                return "-119dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_118_dBm)
                return "-118dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_117_dBm)
                return "-117dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_116_dBm)
                return "-116dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_115_dBm)
                return "-115dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_114_dBm)
                return "-114dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_113_dBm)
                return "-113dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_112_dBm)
                return "-112dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_111_dBm)
                return "-111dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_110_dBm)
                return "-110dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_109_dBm)
                return "-109dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_108_dBm)
                return "-108dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_107_dBm)
                return "-107dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_106_dBm)
                return "-106dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_105_dBm)
                return "-105dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_104_dBm)
                return "-104dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_103_dBm)
                return "-103dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_102_dBm)
                return "-102dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_101_dBm)
                return "-101dBm";
            // "-100dBm" is the last negative label with three digits. Labels from -99 upward are
            // shorter, so fixed-width layouts built from these strings need to pad them.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_100_dBm)
                return "-100dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_99_dBm)
                return "-99dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_98_dBm)
                return "-98dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_97_dBm)
                return "-97dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_96_dBm)
                return "-96dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_95_dBm)
                return "-95dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_94_dBm)
                return "-94dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_93_dBm)
                return "-93dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_92_dBm)
                return "-92dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_91_dBm)
                return "-91dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_90_dBm)
                return "-90dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_89_dBm)
                return "-89dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_88_dBm)
                return "-88dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_87_dBm)
                return "-87dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_86_dBm)
                return "-86dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_85_dBm)
                return "-85dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_84_dBm)
                return "-84dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_83_dBm)
                return "-83dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_82_dBm)
                return "-82dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_81_dBm)
                return "-81dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_80_dBm)
                return "-80dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_79_dBm)
                return "-79dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_78_dBm)
                return "-78dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_77_dBm)
                return "-77dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_76_dBm)
                return "-76dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_75_dBm)
                return "-75dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_74_dBm)
                return "-74dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_73_dBm)
                return "-73dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_72_dBm)
                return "-72dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_71_dBm)
                return "-71dBm";
            // RSSI_MINUS_70_dBm, code 0xBA, is labelled "-70dBm". The label comes straight from
            // the member and not from the code.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_70_dBm)
                return "-70dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_69_dBm)
                return "-69dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_68_dBm)
                return "-68dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_67_dBm)
                return "-67dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_66_dBm)
                return "-66dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_65_dBm)
                return "-65dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_64_dBm)
                return "-64dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_63_dBm)
                return "-63dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_62_dBm)
                return "-62dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_61_dBm)
                return "-61dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_60_dBm)
                return "-60dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_59_dBm)
                return "-59dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_58_dBm)
                return "-58dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_57_dBm)
                return "-57dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_56_dBm)
                return "-56dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_55_dBm)
                return "-55dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_54_dBm)
                return "-54dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_53_dBm)
                return "-53dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_52_dBm)
                return "-52dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_51_dBm)
                return "-51dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_50_dBm)
                return "-50dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_49_dBm)
                return "-49dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_48_dBm)
                return "-48dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_47_dBm)
                return "-47dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_46_dBm)
                return "-46dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_45_dBm)
                return "-45dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_44_dBm)
                return "-44dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_43_dBm)
                return "-43dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_42_dBm)
                return "-42dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_41_dBm)
                return "-41dBm";
            // RSSI_MINUS_40_dBm gives "-40dBm". The strings follow the members one for one, in the
            // same order as the encoder.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_40_dBm)
                return "-40dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_39_dBm)
                return "-39dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_38_dBm)
                return "-38dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_37_dBm)
                return "-37dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_36_dBm)
                return "-36dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_35_dBm)
                return "-35dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_34_dBm)
                return "-34dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_33_dBm)
                return "-33dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_32_dBm)
                return "-32dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_31_dBm)
                return "-31dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_30_dBm)
                return "-30dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_29_dBm)
                return "-29dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_28_dBm)
                return "-28dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_27_dBm)
                return "-27dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_26_dBm)
                return "-26dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_25_dBm)
                return "-25dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_24_dBm)
                return "-24dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_23_dBm)
                return "-23dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_22_dBm)
                return "-22dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_21_dBm)
                return "-21dBm";
            // RSSI_MINUS_20_dBm gives "-20dBm". This is the negative twin of the "20dBm" label,
            // which belongs to a different member with a different code.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_20_dBm)
                return "-20dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_19_dBm)
                return "-19dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_18_dBm)
                return "-18dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_17_dBm)
                return "-17dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_16_dBm)
                return "-16dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_15_dBm)
                return "-15dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_14_dBm)
                return "-14dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_13_dBm)
                return "-13dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_12_dBm)
                return "-12dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_11_dBm)
                return "-11dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_10_dBm)
                return "-10dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_9_dBm)
                return "-9dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_8_dBm)
                return "-8dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_7_dBm)
                return "-7dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_6_dBm)
                return "-6dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_5_dBm)
                return "-5dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_4_dBm)
                return "-4dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_3_dBm)
                return "-3dBm";
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_2_dBm)
                return "-2dBm";
            // "-1dBm" is the last matched label. It belongs to code 0xFF.
            if (enumItem == AdvertisingRssiEnum.RSSI_MINUS_1_dBm)
                return "-1dBm";
            // Any member not matched above gets this text. That includes
            // InvalidAdvertisingRssiValue, so a raw 0x80 or 0x100 run through
            // ValueToAdvertisingRssi and then this method ends up here. Callers telling labels
            // apart by content should compare against this exact string.
            return "Invalid AdvertisingRssi Value";
        }

        /// <summary>
        /// <para>Returns a string representation of the `AdvertisingRssi` enumeration.</para>
        /// </summary>
        public static string AdvertisingRssiToDescription()
        {
            // A new StringBuilder is made on every call, so calls share no buffer and the full
            // text is rebuilt each time. AppendLine ends each row with Environment.NewLine, so the
            // result ends with a line break. Row endings therefore depend on the platform the code
            // runs on.
            var stringBuilder = new StringBuilder();
            // Each row has the form "code = label". The code is written in hex with no zero
            // padding (0x0, not 0x00), and the label matches AdvertisingRssiToString for the same
            // member.
            stringBuilder.AppendLine("0x0 = 0dBm");
            stringBuilder.AppendLine("0x1 = 1dBm");
            stringBuilder.AppendLine("0x2 = 2dBm");
            stringBuilder.AppendLine("0x3 = 3dBm");
            stringBuilder.AppendLine("0x4 = 4dBm");
            stringBuilder.AppendLine("0x5 = 5dBm");
            stringBuilder.AppendLine("0x6 = 6dBm");
            stringBuilder.AppendLine("0x7 = 7dBm");
            stringBuilder.AppendLine("0x8 = 8dBm");
            stringBuilder.AppendLine("0x9 = 9dBm");
            // Hex digits are uppercase and the strengths are decimal: 0xA is the row for 10dBm,
            // the same pair the decoder and encoder use.
            stringBuilder.AppendLine("0xA = 10dBm");
            stringBuilder.AppendLine("0xB = 11dBm");
            stringBuilder.AppendLine("0xC = 12dBm");
            stringBuilder.AppendLine("0xD = 13dBm");
            stringBuilder.AppendLine("0xE = 14dBm");
            stringBuilder.AppendLine("0xF = 15dBm");
            // 0x10 is the row for 16dBm, a reminder that the left column is hex and the right
            // column is decimal.
            stringBuilder.AppendLine("0x10 = 16dBm");
            stringBuilder.AppendLine("0x11 = 17dBm");
            stringBuilder.AppendLine("0x12 = 18dBm");
            stringBuilder.AppendLine("0x13 = 19dBm");
            // 0x14 = 20dBm is the last positive row. It is also the highest code the decoder tests
            // on its own before the reserved range.
            stringBuilder.AppendLine("0x14 = 20dBm");
            // One row spans the whole reserved band, written as the range 0x15-0x7E. This matches
            // the decoder's single inclusive range test. It is the only row with a range, so code
            // that parses these rows must handle both forms.
            stringBuilder.AppendLine("0x15-0x7E = Reserved for future use");
            // The "not available" row for 0x7F uses the same phrase as its string label.
            stringBuilder.AppendLine("0x7F = RSSI is not available");
            // The table skips from 0x7F to 0x81 with no row for 0x80, just as the decoder has no
            // member for it. 0x81 is 129, and 129 - 256 = -127, which gives the -127dBm shown.
            stringBuilder.AppendLine("0x81 = -127dBm");
            stringBuilder.AppendLine("0x82 = -126dBm");
            stringBuilder.AppendLine("0x83 = -125dBm");
            stringBuilder.AppendLine("0x84 = -124dBm");
            stringBuilder.AppendLine("0x85 = -123dBm");
            stringBuilder.AppendLine("0x86 = -122dBm");
            stringBuilder.AppendLine("0x87 = -121dBm");
            stringBuilder.AppendLine("0x88 = -120dBm");
            stringBuilder.AppendLine("0x89 = -119dBm");
            stringBuilder.AppendLine("0x8A = -118dBm");
            stringBuilder.AppendLine("0x8B = -117dBm");
            stringBuilder.AppendLine("0x8C = -116dBm");
            stringBuilder.AppendLine("0x8D = -115dBm");
            stringBuilder.AppendLine("0x8E = -114dBm");
            stringBuilder.AppendLine("0x8F = -113dBm");
            stringBuilder.AppendLine("0x90 = -112dBm");
            stringBuilder.AppendLine("0x91 = -111dBm");
            stringBuilder.AppendLine("0x92 = -110dBm");
            stringBuilder.AppendLine("0x93 = -109dBm");
            stringBuilder.AppendLine("0x94 = -108dBm");
            stringBuilder.AppendLine("0x95 = -107dBm");
            stringBuilder.AppendLine("0x96 = -106dBm");
            stringBuilder.AppendLine("0x97 = -105dBm");
            stringBuilder.AppendLine("0x98 = -104dBm");
            stringBuilder.AppendLine("0x99 = -103dBm");
            stringBuilder.AppendLine("0x9A = -102dBm");
            stringBuilder.AppendLine("0x9B = -101dBm");
            // 0x9C = -100dBm: 156 - 256 = -100, the last three-digit strength in the list.
            stringBuilder.AppendLine("0x9C = -100dBm");
            stringBuilder.AppendLine("0x9D = -99dBm");
            stringBuilder.AppendLine("0x9E = -98dBm");
            stringBuilder.AppendLine("0x9F = -97dBm");
            stringBuilder.AppendLine("0xA0 = -96dBm");
            stringBuilder.AppendLine("0xA1 = -95dBm");
            stringBuilder.AppendLine("0xA2 = -94dBm");
            stringBuilder.AppendLine("0xA3 = -93dBm");
            stringBuilder.AppendLine("0xA4 = -92dBm");
            stringBuilder.AppendLine("0xA5 = -91dBm");
            stringBuilder.AppendLine("0xA6 = -90dBm");
            stringBuilder.AppendLine("0xA7 = -89dBm");
            stringBuilder.AppendLine("0xA8 = -88dBm");
            stringBuilder.AppendLine("0xA9 = -87dBm");
            stringBuilder.AppendLine("0xAA = -86dBm");
            stringBuilder.AppendLine("0xAB = -85dBm");
            stringBuilder.AppendLine("0xAC = -84dBm");
            stringBuilder.AppendLine("0xAD = -83dBm");
            stringBuilder.AppendLine("0xAE = -82dBm");
            stringBuilder.AppendLine("0xAF = -81dBm");
            stringBuilder.AppendLine("0xB0 = -80dBm");
            stringBuilder.AppendLine("0xB1 = -79dBm");
            stringBuilder.AppendLine("0xB2 = -78dBm");
            stringBuilder.AppendLine("0xB3 = -77dBm");
            stringBuilder.AppendLine("0xB4 = -76dBm");
            stringBuilder.AppendLine("0xB5 = -75dBm");
            stringBuilder.AppendLine("0xB6 = -74dBm");
            stringBuilder.AppendLine("0xB7 = -73dBm");
            stringBuilder.AppendLine("0xB8 = -72dBm");
            stringBuilder.AppendLine("0xB9 = -71dBm");
            // 0xBA = -70dBm: 186 - 256 = -70, the same pair the encoder returns for
            // RSSI_MINUS_70_dBm.
            stringBuilder.AppendLine("0xBA = -70dBm");
            stringBuilder.AppendLine("0xBB = -69dBm");
            stringBuilder.AppendLine("0xBC = -68dBm");
            stringBuilder.AppendLine("0xBD = -67dBm");
            stringBuilder.AppendLine("0xBE = -66dBm");
            stringBuilder.AppendLine("0xBF = -65dBm");
            stringBuilder.AppendLine("0xC0 = -64dBm");
            stringBuilder.AppendLine("0xC1 = -63dBm");
            stringBuilder.AppendLine("0xC2 = -62dBm");
            stringBuilder.AppendLine("0xC3 = -61dBm");
            stringBuilder.AppendLine("0xC4 = -60dBm");
            stringBuilder.AppendLine("0xC5 = -59dBm");
            stringBuilder.AppendLine("0xC6 = -58dBm");
            stringBuilder.AppendLine("0xC7 = -57dBm");
            stringBuilder.AppendLine("0xC8 = -56dBm");
            stringBuilder.AppendLine("0xC9 = -55dBm");
            stringBuilder.AppendLine("0xCA = -54dBm");
            stringBuilder.AppendLine("0xCB = -53dBm");
            stringBuilder.AppendLine("0xCC = -52dBm");
            stringBuilder.AppendLine("0xCD = -51dBm");
            stringBuilder.AppendLine("0xCE = -50dBm");
            stringBuilder.AppendLine("0xCF = -49dBm");
            stringBuilder.AppendLine("0xD0 = -48dBm");
            stringBuilder.AppendLine("0xD1 = -47dBm");
            stringBuilder.AppendLine("0xD2 = -46dBm");
            stringBuilder.AppendLine("0xD3 = -45dBm");
            stringBuilder.AppendLine("0xD4 = -44dBm");
            stringBuilder.AppendLine("0xD5 = -43dBm");
            stringBuilder.AppendLine("0xD6 = -42dBm");
            stringBuilder.AppendLine("0xD7 = -41dBm");
            // 0xD8 = -40dBm: 216 - 256 = -40.
            stringBuilder.AppendLine("0xD8 = -40dBm");
            stringBuilder.AppendLine("0xD9 = -39dBm");
            stringBuilder.AppendLine("0xDA = -38dBm");
            stringBuilder.AppendLine("0xDB = -37dBm");
            stringBuilder.AppendLine("0xDC = -36dBm");
            stringBuilder.AppendLine("0xDD = -35dBm");
            stringBuilder.AppendLine("0xDE = -34dBm");
            stringBuilder.AppendLine("0xDF = -33dBm");
            stringBuilder.AppendLine("0xE0 = -32dBm");
            stringBuilder.AppendLine("0xE1 = -31dBm");
            stringBuilder.AppendLine("0xE2 = -30dBm");
            stringBuilder.AppendLine("0xE3 = -29dBm");
            stringBuilder.AppendLine("0xE4 = -28dBm");
            stringBuilder.AppendLine("0xE5 = -27dBm");
            stringBuilder.AppendLine("0xE6 = -26dBm");
            stringBuilder.AppendLine("0xE7 = -25dBm");
            stringBuilder.AppendLine("0xE8 = -24dBm");
            stringBuilder.AppendLine("0xE9 = -23dBm");
            stringBuilder.AppendLine("0xEA = -22dBm");
            stringBuilder.AppendLine("0xEB = -21dBm");
            // 0xEC = -20dBm: 236 - 256 = -20. Its positive twin is the 0x14 row near the top.
            stringBuilder.AppendLine("0xEC = -20dBm");
            stringBuilder.AppendLine("0xED = -19dBm");
            stringBuilder.AppendLine("0xEE = -18dBm");
            stringBuilder.AppendLine("0xEF = -17dBm");
            stringBuilder.AppendLine("0xF0 = -16dBm");
            stringBuilder.AppendLine("0xF1 = -15dBm");
            stringBuilder.AppendLine("0xF2 = -14dBm");
            stringBuilder.AppendLine("0xF3 = -13dBm");
            stringBuilder.AppendLine("0xF4 = -12dBm");
            stringBuilder.AppendLine("0xF5 = -11dBm");
            stringBuilder.AppendLine("0xF6 = -10dBm");
            stringBuilder.AppendLine("0xF7 = -9dBm");
            stringBuilder.AppendLine("0xF8 = -8dBm");
            stringBuilder.AppendLine("0xF9 = -7dBm");
            stringBuilder.AppendLine("0xFA = -6dBm");
            stringBuilder.AppendLine("0xFB = -5dBm");
            stringBuilder.AppendLine("0xFC = -4dBm");
            stringBuilder.AppendLine("0xFD = -3dBm");
            stringBuilder.AppendLine("0xFE = -2dBm");
            // 0xFF = -1dBm is the final row, so the codes listed run from 0x0 to 0xFF, with 0x80
            // missing.
            stringBuilder.AppendLine("0xFF = -1dBm");
            // Returns the joined table. Nothing is cached, so changing any row changes every later
            // call's output.
            return stringBuilder.ToString();
        }
    }
}
