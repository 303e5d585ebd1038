/*
 * Turns one-byte power readings in dBm into display text and named enum members for the user
 * fields nested in LlPowerControlReq. TxpowerToDescription builds a newline-separated table of 255
 * "hex = dBm" lines on each call. DeltaEnum and TxpowerEnum each hold the same 255 readings as
 * members whose integer equals the dBm plus 128, and each member carries a DescriptionAttribute
 * that matches one table line. LogIdEnum and OpcodeEnum list small sets of codes, and all four
 * enums end with an Invalid member placed one past their last real code. Every member here is
 * static or constant, so no state is shared and no call order is required.
 */
using System.ComponentModel;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class LlPowerControlReq : SELSATRO.Framework.PacketBase
    {
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// Translates the cell value to a meaningful string
            /// </summary>
            public static partial class TxpowerInfo
            {
                /// <summary>
                /// The stand alone value description
                /// </summary>
                /// <returns>Description</returns>
                public static string TxpowerToDescription()
                {
                    // Each call creates a new builder, so nothing is cached between calls and
                    // concurrent callers never share one. Every appended string is a literal, so
                    // every call returns identical text. The cost is rebuilding the same 255-line
                    // table each time the description is requested.
                    System.Text.StringBuilder description =
                                           new System.Text.StringBuilder();
        
                    // The table starts at the most negative reading, not at byte 0x00, so lines
                    // run in increasing dBm. The i-th line, counting from zero, therefore
                    // describes the DeltaEnum or TxpowerEnum member whose integer is i. Here i is
                    // 0, and minus_128_dBm = 0 in both enums carries exactly this text in its
                    // Description.
                    description.AppendLine("0x80 = -128dBm");
                    // Each hex code is the dBm written as a signed byte in two's complement. For
                    // -127 that is -127 + 256 = 129 = 0x81. The negative half of the table
                    // therefore climbs from 0x80 to 0xFF while the dBm climbs from -128 to -1.
                    description.AppendLine("0x81 = -127dBm");
                    description.AppendLine("0x82 = -126dBm");
                    description.AppendLine("0x83 = -125dBm");
                    description.AppendLine("0x84 = -124dBm");
                    description.AppendLine("0x85 = -123dBm");
                    description.AppendLine("0x86 = -122dBm");
                    description.AppendLine("0x87 = -121dBm");
                    description.AppendLine("0x88 = -120dBm");
                    // Trace for this line: 0x89 is 137, and 137 - 256 = -119. It is line index 9,
                    // the same as the integer of minus_119_dBm, because -119 + 128 = 9.
                    description.AppendLine("0x89 = -119dBm");
                    description.AppendLine("0x8A = -118dBm");
                    description.AppendLine("0x8B = -117dBm");
                    description.AppendLine("0x8C = -116dBm");
                    description.AppendLine("0x8D = -115dBm");
                    description.AppendLine("0x8E = -114dBm");
                    description.AppendLine("0x8F = -113dBm");
                    // The high hex digit moves from 8 to 9 here. Every 16 lines the high digit
                    // rises by one while the dBm rises by 16: 0x90 = 144, 144 - 256 = -112, and
                    // the index is -112 + 128 = 16.
                    description.AppendLine("0x90 = -112dBm");
                    description.AppendLine("0x91 = -111dBm");
                    description.AppendLine("0x92 = -110dBm");
                    description.AppendLine("0x93 = -109dBm");
                    description.AppendLine("0x94 = -108dBm");
                    description.AppendLine("0x95 = -107dBm");
                    description.AppendLine("0x96 = -106dBm");
                    description.AppendLine("0x97 = -105dBm");
                    description.AppendLine("0x98 = -104dBm");
                    description.AppendLine("0x99 = -103dBm");
                    // Hex digits above 9 are written in upper case throughout, as in 0x9A, 0xAF
                    // and 0xFE. Code that matches these lines by text has to use the same case.
                    // Here 0x9A = 154, 154 - 256 = -102, and the index is 26.
                    description.AppendLine("0x9A = -102dBm");
                    description.AppendLine("0x9B = -101dBm");
                    description.AppendLine("0x9C = -100dBm");
                    description.AppendLine("0x9D = -99dBm");
                    description.AppendLine("0x9E = -98dBm");
                    description.AppendLine("0x9F = -97dBm");
                    // 0xA0 = 160, and 160 - 256 = -96. The index is -96 + 128 = 32, which is the
                    // integer of minus_96_dBm in both power enums.
                    description.AppendLine("0xA0 = -96dBm");
                    description.AppendLine("0xA1 = -95dBm");
                    description.AppendLine("0xA2 = -94dBm");
                    description.AppendLine("0xA3 = -93dBm");
                    description.AppendLine("0xA4 = -92dBm");
                    description.AppendLine("0xA5 = -91dBm");
                    description.AppendLine("0xA6 = -90dBm");
                    description.AppendLine("0xA7 = -89dBm");
                    description.AppendLine("0xA8 = -88dBm");
                    description.AppendLine("0xA9 = -87dBm");
                    description.AppendLine("0xAA = -86dBm");
                    description.AppendLine("0xAB = -85dBm");
                    description.AppendLine("0xAC = -84dBm");
                    description.AppendLine("0xAD = -83dBm");
                    description.AppendLine("0xAE = -82dBm");
                    description.AppendLine("0xAF = -81dBm");
                    // 0xB0 = 176, and 176 - 256 = -80. The index is 48, and 48 lines of the table
                    // come before this one.
                    description.AppendLine("0xB0 = -80dBm");
                    description.AppendLine("0xB1 = -79dBm");
                    description.AppendLine("0xB2 = -78dBm");
                    description.AppendLine("0xB3 = -77dBm");
                    description.AppendLine("0xB4 = -76dBm");
                    description.AppendLine("0xB5 = -75dBm");
                    description.AppendLine("0xB6 = -74dBm");
                    description.AppendLine("0xB7 = -73dBm");
                    description.AppendLine("0xB8 = -72dBm");
                    description.AppendLine("0xB9 = -71dBm");
                    description.AppendLine("0xBA = -70dBm");
                    description.AppendLine("0xBB = -69dBm");
                    description.AppendLine("0xBC = -68dBm");
                    description.AppendLine("0xBD = -67dBm");
                    description.AppendLine("0xBE = -66dBm");
                    description.AppendLine("0xBF = -65dBm");
                    // Midpoint of the negative half: 64 lines come before it, and 64 more follow
                    // before 0dBm is reached. 0xC0 = 192, 192 - 256 = -64, and the index is -64 +
                    // 128 = 64.
                    description.AppendLine("0xC0 = -64dBm");
                    description.AppendLine("0xC1 = -63dBm");
                    description.AppendLine("0xC2 = -62dBm");
                    description.AppendLine("0xC3 = -61dBm");
                    description.AppendLine("0xC4 = -60dBm");
                    description.AppendLine("0xC5 = -59dBm");
                    description.AppendLine("0xC6 = -58dBm");
                    description.AppendLine("0xC7 = -57dBm");
                    description.AppendLine("0xC8 = -56dBm");
                    description.AppendLine("0xC9 = -55dBm");
                    description.AppendLine("0xCA = -54dBm");
                    description.AppendLine("0xCB = -53dBm");
                    description.AppendLine("0xCC = -52dBm");
                    description.AppendLine("0xCD = -51dBm");
                    description.AppendLine("0xCE = -50dBm");
                    description.AppendLine("0xCF = -49dBm");
                    // 0xD0 = 208, and 208 - 256 = -48, at index 80. From the first line to here
                    // the dBm rose 80 steps of one, matching the 80-line distance.
                    description.AppendLine("0xD0 = -48dBm");
                    description.AppendLine("0xD1 = -47dBm");
                    description.AppendLine("0xD2 = -46dBm");
                    description.AppendLine("0xD3 = -45dBm");
                    description.AppendLine("0xD4 = -44dBm");
                    description.AppendLine("0xD5 = -43dBm");
                    description.AppendLine("0xD6 = -42dBm");
                    description.AppendLine("0xD7 = -41dBm");
                    description.AppendLine("0xD8 = -40dBm");
                    description.AppendLine("0xD9 = -39dBm");
                    description.AppendLine("0xDA = -38dBm");
                    description.AppendLine("0xDB = -37dBm");
                    description.AppendLine("0xDC = -36dBm");
                    description.AppendLine("0xDD = -35dBm");
                    description.AppendLine("0xDE = -34dBm");
                    description.AppendLine("0xDF = -33dBm");
                    // 0xE0 = 224, and 224 - 256 = -32, at index 96. At this point a quarter of the
                    // dBm range below zero is left, since 32 of the 128 negative readings remain.
                    description.AppendLine("0xE0 = -32dBm");
                    description.AppendLine("0xE1 = -31dBm");
                    description.AppendLine("0xE2 = -30dBm");
                    description.AppendLine("0xE3 = -29dBm");
                    description.AppendLine("0xE4 = -28dBm");
                    description.AppendLine("0xE5 = -27dBm");
                    description.AppendLine("0xE6 = -26dBm");
                    description.AppendLine("0xE7 = -25dBm");
                    description.AppendLine("0xE8 = -24dBm");
                    description.AppendLine("0xE9 = -23dBm");
                    description.AppendLine("0xEA = -22dBm");
                    description.AppendLine("0xEB = -21dBm");
                    // 0xEC = 236, and 236 - 256 = -20, at index 108. This matches minus_20_dBm =
                    // 108 in both power enums.
                    description.AppendLine("0xEC = -20dBm");
                    description.AppendLine("0xED = -19dBm");
                    description.AppendLine("0xEE = -18dBm");
                    description.AppendLine("0xEF = -17dBm");
                    description.AppendLine("0xF0 = -16dBm");
                    description.AppendLine("0xF1 = -15dBm");
                    description.AppendLine("0xF2 = -14dBm");
                    description.AppendLine("0xF3 = -13dBm");
                    description.AppendLine("0xF4 = -12dBm");
                    description.AppendLine("0xF5 = -11dBm");
                    // 0xF6 = 246, and 246 - 256 = -10, at index 118. Ten negative readings remain,
                    // -10 through -1, ending at 0xFF.
                    description.AppendLine("0xF6 = -10dBm");
                    description.AppendLine("0xF7 = -9dBm");
                    description.AppendLine("0xF8 = -8dBm");
                    description.AppendLine("0xF9 = -7dBm");
                    description.AppendLine("0xFA = -6dBm");
                    description.AppendLine("0xFB = -5dBm");
                    description.AppendLine("0xFC = -4dBm");
                    description.AppendLine("0xFD = -3dBm");
                    description.AppendLine("0xFE = -2dBm");
                    // Last negative line. 0xFF is the all-ones byte: 255 - 256 = -1, at index 127.
                    // Right after it the byte value wraps to zero while the dBm simply continues
                    // upward.
                    description.AppendLine("0xFF = -1dBm");
                    // From this line on, the hex code equals the dBm itself, because non-negative
                    // numbers are unchanged in two's complement. Positive codes are not
                    // zero-padded, so this line reads 0x0 rather than 0x00, and codes up to 0xF
                    // have a single digit. The index is 0 + 128 = 128.
                    description.AppendLine("0x0 = 0dBm");
                    description.AppendLine("0x1 = 1dBm");
                    description.AppendLine("0x2 = 2dBm");
                    description.AppendLine("0x3 = 3dBm");
                    description.AppendLine("0x4 = 4dBm");
                    description.AppendLine("0x5 = 5dBm");
                    description.AppendLine("0x6 = 6dBm");
                    description.AppendLine("0x7 = 7dBm");
                    description.AppendLine("0x8 = 8dBm");
                    description.AppendLine("0x9 = 9dBm");
                    // Letter digits return in single-digit form for 10 through 15 (0xA to 0xF).
                    // The index is 10 + 128 = 138, the integer of plus_10_dBm.
                    description.AppendLine("0xA = 10dBm");
                    description.AppendLine("0xB = 11dBm");
                    description.AppendLine("0xC = 12dBm");
                    description.AppendLine("0xD = 13dBm");
                    description.AppendLine("0xE = 14dBm");
                    description.AppendLine("0xF = 15dBm");
                    // First two-digit positive code: 0x10 = 16, at index 16 + 128 = 144. Each code
                    // keeps its own width, so positive lines are either 3 or 4 characters before
                    // the " = ".
                    description.AppendLine("0x10 = 16dBm");
                    description.AppendLine("0x11 = 17dBm");
                    description.AppendLine("0x12 = 18dBm");
                    description.AppendLine("0x13 = 19dBm");
                    description.AppendLine("0x14 = 20dBm");
                    description.AppendLine("0x15 = 21dBm");
                    description.AppendLine("0x16 = 22dBm");
                    description.AppendLine("0x17 = 23dBm");
                    description.AppendLine("0x18 = 24dBm");
                    description.AppendLine("0x19 = 25dBm");
                    description.AppendLine("0x1A = 26dBm");
                    description.AppendLine("0x1B = 27dBm");
                    description.AppendLine("0x1C = 28dBm");
                    description.AppendLine("0x1D = 29dBm");
                    description.AppendLine("0x1E = 30dBm");
                    description.AppendLine("0x1F = 31dBm");
                    // 0x20 = 32, at index 160. The index stays the dBm plus 128 all the way to the
                    // end of the table.
                    description.AppendLine("0x20 = 32dBm");
                    description.AppendLine("0x21 = 33dBm");
                    description.AppendLine("0x22 = 34dBm");
                    description.AppendLine("0x23 = 35dBm");
                    description.AppendLine("0x24 = 36dBm");
                    description.AppendLine("0x25 = 37dBm");
                    description.AppendLine("0x26 = 38dBm");
                    description.AppendLine("0x27 = 39dBm");
                    description.AppendLine("0x28 = 40dBm");
                    description.AppendLine("0x29 = 41dBm");
                    description.AppendLine("0x2A = 42dBm");
                    description.AppendLine("0x2B = 43dBm");
                    description.AppendLine("0x2C = 44dBm");
                    description.AppendLine("0x2D = 45dBm");
                    description.AppendLine("0x2E = 46dBm");
                    description.AppendLine("0x2F = 47dBm");
                    // 0x30 = 48, at index 176. This matches plus_48_dBm = 176 in both power enums.
                    description.AppendLine("0x30 = 48dBm");
                    description.AppendLine("0x31 = 49dBm");
                    description.AppendLine("0x32 = 50dBm");
                    description.AppendLine("0x33 = 51dBm");
                    description.AppendLine("0x34 = 52dBm");
                    description.AppendLine("0x35 = 53dBm");
                    description.AppendLine("0x36 = 54dBm");
                    description.AppendLine("0x37 = 55dBm");
                    description.AppendLine("0x38 = 56dBm");
                    description.AppendLine("0x39 = 57dBm");
                    description.AppendLine("0x3A = 58dBm");
                    description.AppendLine("0x3B = 59dBm");
                    description.AppendLine("0x3C = 60dBm");
                    description.AppendLine("0x3D = 61dBm");
                    description.AppendLine("0x3E = 62dBm");
                    description.AppendLine("0x3F = 63dBm");
                    // Three quarters of the way through the 256-slot range: 192 lines come before
                    // this one. 0x40 = 64, and 64 + 128 = 192.
                    description.AppendLine("0x40 = 64dBm");
                    description.AppendLine("0x41 = 65dBm");
                    description.AppendLine("0x42 = 66dBm");
                    description.AppendLine("0x43 = 67dBm");
                    description.AppendLine("0x44 = 68dBm");
                    description.AppendLine("0x45 = 69dBm");
                    description.AppendLine("0x46 = 70dBm");
                    description.AppendLine("0x47 = 71dBm");
                    description.AppendLine("0x48 = 72dBm");
                    description.AppendLine("0x49 = 73dBm");
                    description.AppendLine("0x4A = 74dBm");
                    description.AppendLine("0x4B = 75dBm");
                    description.AppendLine("0x4C = 76dBm");
                    description.AppendLine("0x4D = 77dBm");
                    description.AppendLine("0x4E = 78dBm");
                    description.AppendLine("0x4F = 79dBm");
                    // 0x50 = 80, at index 208. The dBm read here equals the hex value, with no
                    // sign conversion, as for every line after 0x0.
                    description.AppendLine("0x50 = 80dBm");
                    description.AppendLine("0x51 = 81dBm");
                    description.AppendLine("0x52 = 82dBm");
                    description.AppendLine("0x53 = 83dBm");
                    description.AppendLine("0x54 = 84dBm");
                    description.AppendLine("0x55 = 85dBm");
                    description.AppendLine("0x56 = 86dBm");
                    description.AppendLine("0x57 = 87dBm");
                    description.AppendLine("0x58 = 88dBm");
                    description.AppendLine("0x59 = 89dBm");
                    description.AppendLine("0x5A = 90dBm");
                    description.AppendLine("0x5B = 91dBm");
                    description.AppendLine("0x5C = 92dBm");
                    description.AppendLine("0x5D = 93dBm");
                    description.AppendLine("0x5E = 94dBm");
                    description.AppendLine("0x5F = 95dBm");
                    // 0x60 = 96, at index 224. The remaining lines run up to 126 and stop.
                    description.AppendLine("0x60 = 96dBm");
                    description.AppendLine("0x61 = 97dBm");
                    description.AppendLine("0x62 = 98dBm");
                    description.AppendLine("0x63 = 99dBm");
                    description.AppendLine("0x64 = 100dBm");
                    description.AppendLine("0x65 = 101dBm");
                    description.AppendLine("0x66 = 102dBm");
                    description.AppendLine("0x67 = 103dBm");
                    description.AppendLine("0x68 = 104dBm");
                    description.AppendLine("0x69 = 105dBm");
                    description.AppendLine("0x6A = 106dBm");
                    description.AppendLine("0x6B = 107dBm");
                    description.AppendLine("0x6C = 108dBm");
                    description.AppendLine("0x6D = 109dBm");
                    description.AppendLine("0x6E = 110dBm");
                    description.AppendLine("0x6F = 111dBm");
                    // 0x70 = 112, at index 240. Fourteen lines remain, 0x71 through 0x7E.
                    description.AppendLine("0x70 = 112dBm");
                    description.AppendLine("0x71 = 113dBm");
                    description.AppendLine("0x72 = 114dBm");
                    description.AppendLine("0x73 = 115dBm");
                    description.AppendLine("0x74 = 116dBm");
                    description.AppendLine("0x75 = 117dBm");
                    description.AppendLine("0x76 = 118dBm");
                    description.AppendLine("0x77 = 119dBm");
                    description.AppendLine("0x78 = 120dBm");
                    description.AppendLine("0x79 = 121dBm");
                    description.AppendLine("0x7A = 122dBm");
                    description.AppendLine("0x7B = 123dBm");
                    description.AppendLine("0x7C = 124dBm");
                    description.AppendLine("0x7D = 125dBm");
                    // Last line of the table. Positive codes stop at 0x7E = 126, so 0x7F (127)
                    // never appears. The table holds 128 negative and 127 non-negative lines, 255
                    // in all, which matches the 255 described members of each power enum. The
                    // index is 254.
                    description.AppendLine("0x7E = 126dBm");
                    // Every line was added with AppendLine, so the returned text ends with a line
                    // terminator (Environment.NewLine). Splitting it on new lines therefore yields
                    // one empty final element unless empty entries are removed.
                    return description.ToString();
                }
            }

            /// <summary>
            /// Each member's integer equals its dBm plus 128, so the values 0 to 254 run in the
            /// same order as the table lines. The hex code in each description is that integer with
            /// its top bit flipped (value XOR 0x80). For example, plus_5_dBm = 133, and 133 XOR 128
            /// = 5 = 0x5. The value 255 belongs to InvalidDeltaValue, the one member without a
            /// Description. No underlying type is given, so it is int.
            /// </summary>
            public enum DeltaEnum
            {
                /// <summary>
                /// The DescriptionAttribute text repeats the matching table line word for word.
                /// Code that reads a member's description and code that scans TxpowerToDescription
                /// therefore get the same string for the same value, and editing one without the
                /// other makes them disagree. This member is 0, the default of the enum, so an
                /// unassigned DeltaEnum reads as -128dBm.
                /// </summary>
                [System.ComponentModel.Description("0x80 = -128dBm")]
                minus_128_dBm = 0,  //0x80 = -128dBm
                
                /// <summary>
                /// Trace: minus_127_dBm = 1, and 1 - 128 = -127. Also 1 XOR 0x80 = 129 = 0x81, the
                /// code shown in its description.
                /// </summary>
                [System.ComponentModel.Description("0x81 = -127dBm")]
                minus_127_dBm = 1,  //0x81 = -127dBm
                
                [System.ComponentModel.Description("0x82 = -126dBm")]
                minus_126_dBm = 2,  //0x82 = -126dBm
                
                [System.ComponentModel.Description("0x83 = -125dBm")]
                minus_125_dBm = 3,  //0x83 = -125dBm
                
                [System.ComponentModel.Description("0x84 = -124dBm")]
                minus_124_dBm = 4,  //0x84 = -124dBm
                
                [System.ComponentModel.Description("0x85 = -123dBm")]
                minus_123_dBm = 5,  //0x85 = -123dBm
                
                [System.ComponentModel.Description("0x86 = -122dBm")]
                minus_122_dBm = 6,  //0x86 = -122dBm
                
                [System.ComponentModel.Description("0x87 = -121dBm")]
                minus_121_dBm = 7,  //0x87 = -121dBm
                
                [System.ComponentModel.Description("0x88 = -120dBm")]
                minus_120_dBm = 8,  //0x88 = -120dBm
                
                [System.ComponentModel.Description("0x89 = -119dBm")]
                minus_119_dBm = 9,  //0x89 = -119dBm
                
                /// <summary>
                /// Trace: minus_118_dBm = 10, and 10 - 128 = -118. The code is 10 + 128 = 138 =
                /// 0x8A; below 128, adding 128 and flipping the top bit give the same result.
                /// </summary>
                [System.ComponentModel.Description("0x8A = -118dBm")]
                minus_118_dBm = 10,  //0x8A = -118dBm
                
                [System.ComponentModel.Description("0x8B = -117dBm")]
                minus_117_dBm = 11,  //0x8B = -117dBm
                
                [System.ComponentModel.Description("0x8C = -116dBm")]
                minus_116_dBm = 12,  //0x8C = -116dBm
                
                [System.ComponentModel.Description("0x8D = -115dBm")]
                minus_115_dBm = 13,  //0x8D = -115dBm
                
                [System.ComponentModel.Description("0x8E = -114dBm")]
                minus_114_dBm = 14,  //0x8E = -114dBm
                
                [System.ComponentModel.Description("0x8F = -113dBm")]
                minus_113_dBm = 15,  //0x8F = -113dBm
                
                [System.ComponentModel.Description("0x90 = -112dBm")]
                minus_112_dBm = 16,  //0x90 = -112dBm
                
                [System.ComponentModel.Description("0x91 = -111dBm")]
                minus_111_dBm = 17,  //0x91 = -111dBm
                
                [System.ComponentModel.Description("0x92 = -110dBm")]
                minus_110_dBm = 18,  //0x92 = -110dBm
                
                [System.ComponentModel.Description("0x93 = -109dBm")]
                minus_109_dBm = 19,  //0x93 = -109dBm
                
                [System.ComponentModel.Description("0x94 = -108dBm")]
                minus_108_dBm = 20,  //0x94 = -108dBm
                
                [System.ComponentModel.Description("0x95 = -107dBm")]
                minus_107_dBm = 21,  //0x95 = -107dBm
                
                [System.ComponentModel.Description("0x96 = -106dBm")]
                minus_106_dBm = 22,  //0x96 = -106dBm
                
                [System.ComponentModel.Description("0x97 = -105dBm")]
                minus_105_dBm = 23,  //0x97 = -105dBm
                
                [System.ComponentModel.Description("0x98 = -104dBm")]
                minus_104_dBm = 24,  //0x98 = -104dBm
                
                [System.ComponentModel.Description("0x99 = -103dBm")]
                minus_103_dBm = 25,  //0x99 = -103dBm
                
                [System.ComponentModel.Description("0x9A = -102dBm")]
                minus_102_dBm = 26,  //0x9A = -102dBm
                
                /// <summary>
                /// Trace: minus_101_dBm = 27, and 27 - 128 = -101. The code is 27 + 128 = 155 =
                /// 0x9B.
                /// </summary>
                [System.ComponentModel.Description("0x9B = -101dBm")]
                minus_101_dBm = 27,  //0x9B = -101dBm
                
                [System.ComponentModel.Description("0x9C = -100dBm")]
                minus_100_dBm = 28,  //0x9C = -100dBm
                
                [System.ComponentModel.Description("0x9D = -99dBm")]
                minus_99_dBm = 29,  //0x9D = -99dBm
                
                [System.ComponentModel.Description("0x9E = -98dBm")]
                minus_98_dBm = 30,  //0x9E = -98dBm
                
                [System.ComponentModel.Description("0x9F = -97dBm")]
                minus_97_dBm = 31,  //0x9F = -97dBm
                
                [System.ComponentModel.Description("0xA0 = -96dBm")]
                minus_96_dBm = 32,  //0xA0 = -96dBm
                
                [System.ComponentModel.Description("0xA1 = -95dBm")]
                minus_95_dBm = 33,  //0xA1 = -95dBm
                
                [System.ComponentModel.Description("0xA2 = -94dBm")]
                minus_94_dBm = 34,  //0xA2 = -94dBm
                
                [System.ComponentModel.Description("0xA3 = -93dBm")]
                minus_93_dBm = 35,  //0xA3 = -93dBm
                
                [System.ComponentModel.Description("0xA4 = -92dBm")]
                minus_92_dBm = 36,  //0xA4 = -92dBm
                
                [System.ComponentModel.Description("0xA5 = -91dBm")]
                minus_91_dBm = 37,  //0xA5 = -91dBm
                
                [System.ComponentModel.Description("0xA6 = -90dBm")]
                minus_90_dBm = 38,  //0xA6 = -90dBm
                
                [System.ComponentModel.Description("0xA7 = -89dBm")]
                minus_89_dBm = 39,  //0xA7 = -89dBm
                
                [System.ComponentModel.Description("0xA8 = -88dBm")]
                minus_88_dBm = 40,  //0xA8 = -88dBm
                
                [System.ComponentModel.Description("0xA9 = -87dBm")]
                minus_87_dBm = 41,  //0xA9 = -87dBm
                
                [System.ComponentModel.Description("0xAA = -86dBm")]
                minus_86_dBm = 42,  //0xAA = -86dBm
                
                [System.ComponentModel.Description("0xAB = -85dBm")]
                minus_85_dBm = 43,  //0xAB = -85dBm
                
                [System.ComponentModel.Description("0xAC = -84dBm")]
                minus_84_dBm = 44,  //0xAC = -84dBm
                
                [System.ComponentModel.Description("0xAD = -83dBm")]
                minus_83_dBm = 45,  //0xAD = -83dBm
                
                [System.ComponentModel.Description("0xAE = -82dBm")]
                minus_82_dBm = 46,  //0xAE = -82dBm
                
                [System.ComponentModel.Description("0xAF = -81dBm")]
                minus_81_dBm = 47,  //0xAF = -81dBm
                
                /// <summary>
                /// Trace: minus_80_dBm = 48, and 48 XOR 128 = 176 = 0xB0. The numeric gap between
                /// any two members equals their dBm gap: 48 - 10 = 30 = -80 - (-118).
                /// </summary>
                [System.ComponentModel.Description("0xB0 = -80dBm")]
                minus_80_dBm = 48,  //0xB0 = -80dBm
                
                [System.ComponentModel.Description("0xB1 = -79dBm")]
                minus_79_dBm = 49,  //0xB1 = -79dBm
                
                [System.ComponentModel.Description("0xB2 = -78dBm")]
                minus_78_dBm = 50,  //0xB2 = -78dBm
                
                [System.ComponentModel.Description("0xB3 = -77dBm")]
                minus_77_dBm = 51,  //0xB3 = -77dBm
                
                [System.ComponentModel.Description("0xB4 = -76dBm")]
                minus_76_dBm = 52,  //0xB4 = -76dBm
                
                [System.ComponentModel.Description("0xB5 = -75dBm")]
                minus_75_dBm = 53,  //0xB5 = -75dBm
                
                [System.ComponentModel.Description("0xB6 = -74dBm")]
                minus_74_dBm = 54,  //0xB6 = -74dBm
                
                [System.ComponentModel.Description("0xB7 = -73dBm")]
                minus_73_dBm = 55,  //0xB7 = -73dBm
                
                [System.ComponentModel.Description("0xB8 = -72dBm")]
                minus_72_dBm = 56,  //0xB8 = -72dBm
                
                [System.ComponentModel.Description("0xB9 = -71dBm")]
                minus_71_dBm = 57,  //0xB9 = -71dBm
                
                [System.ComponentModel.Description("0xBA = -70dBm")]
                minus_70_dBm = 58,  //0xBA = -70dBm
                
                [System.ComponentModel.Description("0xBB = -69dBm")]
                minus_69_dBm = 59,  //0xBB = -69dBm
                
                [System.ComponentModel.Description("0xBC = -68dBm")]
                minus_68_dBm = 60,  //0xBC = -68dBm
                
                [System.ComponentModel.Description("0xBD = -67dBm")]
                minus_67_dBm = 61,  //0xBD = -67dBm
                
                [System.ComponentModel.Description("0xBE = -66dBm")]
                minus_66_dBm = 62,  //0xBE = -66dBm
                
                [System.ComponentModel.Description("0xBF = -65dBm")]
                minus_65_dBm = 63,  //0xBF = -65dBm
                
                /// <summary>
                /// The negative readings split evenly here: 64 = -64 + 128, and 64 XOR 0x80 = 192 =
                /// 0xC0. Sixty-four members lie below this one and 63 lie above it before
                /// minus_1_dBm.
                /// </summary>
                [System.ComponentModel.Description("0xC0 = -64dBm")]
                minus_64_dBm = 64,  //0xC0 = -64dBm
                
                [System.ComponentModel.Description("0xC1 = -63dBm")]
                minus_63_dBm = 65,  //0xC1 = -63dBm
                
                [System.ComponentModel.Description("0xC2 = -62dBm")]
                minus_62_dBm = 66,  //0xC2 = -62dBm
                
                [System.ComponentModel.Description("0xC3 = -61dBm")]
                minus_61_dBm = 67,  //0xC3 = -61dBm
                
                [System.ComponentModel.Description("0xC4 = -60dBm")]
                minus_60_dBm = 68,  //0xC4 = -60dBm
                
                [System.ComponentModel.Description("0xC5 = -59dBm")]
                minus_59_dBm = 69,  //0xC5 = -59dBm
                
                [System.ComponentModel.Description("0xC6 = -58dBm")]
                minus_58_dBm = 70,  //0xC6 = -58dBm
                
                [System.ComponentModel.Description("0xC7 = -57dBm")]
                minus_57_dBm = 71,  //0xC7 = -57dBm
                
                [System.ComponentModel.Description("0xC8 = -56dBm")]
                minus_56_dBm = 72,  //0xC8 = -56dBm
                
                [System.ComponentModel.Description("0xC9 = -55dBm")]
                minus_55_dBm = 73,  //0xC9 = -55dBm
                
                [System.ComponentModel.Description("0xCA = -54dBm")]
                minus_54_dBm = 74,  //0xCA = -54dBm
                
                [System.ComponentModel.Description("0xCB = -53dBm")]
                minus_53_dBm = 75,  //0xCB = -53dBm
                
                [System.ComponentModel.Description("0xCC = -52dBm")]
                minus_52_dBm = 76,  //0xCC = -52dBm
                
                [System.ComponentModel.Description("0xCD = -51dBm")]
                minus_51_dBm = 77,  //0xCD = -51dBm
                
                [System.ComponentModel.Description("0xCE = -50dBm")]
                minus_50_dBm = 78,  //0xCE = -50dBm
                
                [System.ComponentModel.Description("0xCF = -49dBm")]
                minus_49_dBm = 79,  //0xCF = -49dBm
                
                [System.ComponentModel.Description("0xD0 = -48dBm")]
                minus_48_dBm = 80,  //0xD0 = -48dBm
                
                [System.ComponentModel.Description("0xD1 = -47dBm")]
                minus_47_dBm = 81,  //0xD1 = -47dBm
                
                [System.ComponentModel.Description("0xD2 = -46dBm")]
                minus_46_dBm = 82,  //0xD2 = -46dBm
                
                [System.ComponentModel.Description("0xD3 = -45dBm")]
                minus_45_dBm = 83,  //0xD3 = -45dBm
                
                [System.ComponentModel.Description("0xD4 = -44dBm")]
                minus_44_dBm = 84,  //0xD4 = -44dBm
                
                [System.ComponentModel.Description("0xD5 = -43dBm")]
                minus_43_dBm = 85,  //0xD5 = -43dBm
                
                [System.ComponentModel.Description("0xD6 = -42dBm")]
                minus_42_dBm = 86,  //0xD6 = -42dBm
                
                [System.ComponentModel.Description("0xD7 = -41dBm")]
                minus_41_dBm = 87,  //0xD7 = -41dBm
                
                [System.ComponentModel.Description("0xD8 = -40dBm")]
                minus_40_dBm = 88,  //0xD8 = -40dBm
                
                [System.ComponentModel.Description("0xD9 = -39dBm")]
                minus_39_dBm = 89,  //0xD9 = -39dBm
                
                [System.ComponentModel.Description("0xDA = -38dBm")]
                minus_38_dBm = 90,  //0xDA = -38dBm
                
                [System.ComponentModel.Description("0xDB = -37dBm")]
                minus_37_dBm = 91,  //0xDB = -37dBm
                
                [System.ComponentModel.Description("0xDC = -36dBm")]
                minus_36_dBm = 92,  //0xDC = -36dBm
                
                [System.ComponentModel.Description("0xDD = -35dBm")]
                minus_35_dBm = 93,  //0xDD = -35dBm
                
                [System.ComponentModel.Description("0xDE = -34dBm")]
                minus_34_dBm = 94,  //0xDE = -34dBm
                
                [System.ComponentModel.Description("0xDF = -33dBm")]
                minus_33_dBm = 95,  //0xDF = -33dBm
                
                /// <summary>
                /// Trace: minus_32_dBm = 96, and 96 + 128 = 224 = 0xE0, which as a signed byte is
                /// 224 - 256 = -32.
                /// </summary>
                [System.ComponentModel.Description("0xE0 = -32dBm")]
                minus_32_dBm = 96,  //0xE0 = -32dBm
                
                [System.ComponentModel.Description("0xE1 = -31dBm")]
                minus_31_dBm = 97,  //0xE1 = -31dBm
                
                [System.ComponentModel.Description("0xE2 = -30dBm")]
                minus_30_dBm = 98,  //0xE2 = -30dBm
                
                [System.ComponentModel.Description("0xE3 = -29dBm")]
                minus_29_dBm = 99,  //0xE3 = -29dBm
                
                [System.ComponentModel.Description("0xE4 = -28dBm")]
                minus_28_dBm = 100,  //0xE4 = -28dBm
                
                [System.ComponentModel.Description("0xE5 = -27dBm")]
                minus_27_dBm = 101,  //0xE5 = -27dBm
                
                [System.ComponentModel.Description("0xE6 = -26dBm")]
                minus_26_dBm = 102,  //0xE6 = -26dBm
                
                [System.ComponentModel.Description("0xE7 = -25dBm")]
                minus_25_dBm = 103,  //0xE7 = -25dBm
                
                [System.ComponentModel.Description("0xE8 = -24dBm")]
                minus_24_dBm = 104,  //0xE8 = -24dBm
                
                [System.ComponentModel.Description("0xE9 = -23dBm")]
                minus_23_dBm = 105,  //0xE9 = -23dBm
                
                [System.ComponentModel.Description("0xEA = -22dBm")]
                minus_22_dBm = 106,  //0xEA = -22dBm
                
                [System.ComponentModel.Description("0xEB = -21dBm")]
                minus_21_dBm = 107,  //0xEB = -21dBm
                
                [System.ComponentModel.Description("0xEC = -20dBm")]
                minus_20_dBm = 108,  //0xEC = -20dBm
                
                [System.ComponentModel.Description("0xED = -19dBm")]
                minus_19_dBm = 109,  //0xED = -19dBm
                
                [System.ComponentModel.Description("0xEE = -18dBm")]
                minus_18_dBm = 110,  //0xEE = -18dBm
                
                [System.ComponentModel.Description("0xEF = -17dBm")]
                minus_17_dBm = 111,  //0xEF = -17dBm
                
                [System.ComponentModel.Description("0xF0 = -16dBm")]
                minus_16_dBm = 112,  //0xF0 = -16dBm
                
                [System.ComponentModel.Description("0xF1 = -15dBm")]
                minus_15_dBm = 113,  //0xF1 = -15dBm
                
                [System.ComponentModel.Description("0xF2 = -14dBm")]
                minus_14_dBm = 114,  //0xF2 = -14dBm
                
                [System.ComponentModel.Description("0xF3 = -13dBm")]
                minus_13_dBm = 115,  //0xF3 = -13dBm
                
                [System.ComponentModel.Description("0xF4 = -12dBm")]
                minus_12_dBm = 116,  //0xF4 = -12dBm
                
                [System.ComponentModel.Description("0xF5 = -11dBm")]
                minus_11_dBm = 117,  //0xF5 = -11dBm
                
                /// <summary>
                /// Trace: minus_10_dBm = 118, and 118 + 128 = 246 = 0xF6. Reading 246 as a signed
                /// byte gives -10, which agrees with 118 - 128.
                /// </summary>
                [System.ComponentModel.Description("0xF6 = -10dBm")]
                minus_10_dBm = 118,  //0xF6 = -10dBm
                
                [System.ComponentModel.Description("0xF7 = -9dBm")]
                minus_9_dBm = 119,  //0xF7 = -9dBm
                
                [System.ComponentModel.Description("0xF8 = -8dBm")]
                minus_8_dBm = 120,  //0xF8 = -8dBm
                
                [System.ComponentModel.Description("0xF9 = -7dBm")]
                minus_7_dBm = 121,  //0xF9 = -7dBm
                
                [System.ComponentModel.Description("0xFA = -6dBm")]
                minus_6_dBm = 122,  //0xFA = -6dBm
                
                [System.ComponentModel.Description("0xFB = -5dBm")]
                minus_5_dBm = 123,  //0xFB = -5dBm
                
                [System.ComponentModel.Description("0xFC = -4dBm")]
                minus_4_dBm = 124,  //0xFC = -4dBm
                
                [System.ComponentModel.Description("0xFD = -3dBm")]
                minus_3_dBm = 125,  //0xFD = -3dBm
                
                [System.ComponentModel.Description("0xFE = -2dBm")]
                minus_2_dBm = 126,  //0xFE = -2dBm
                
                /// <summary>
                /// Last negative member: 127 XOR 0x80 = 255 = 0xFF, the all-ones byte. One step up,
                /// the integer continues to 128 while the code wraps to 0x0.
                /// </summary>
                [System.ComponentModel.Description("0xFF = -1dBm")]
                minus_1_dBm = 127,  //0xFF = -1dBm
                
                /// <summary>
                /// Zero dBm sits at 128, not 0, because member values are shifted by 128 so that
                /// the lowest reading takes 0. Casting a member to int and subtracting 128 recovers
                /// the dBm in either half: 128 - 128 = 0.
                /// </summary>
                [System.ComponentModel.Description("0x0 = 0dBm")]
                plus_0_dBm = 128,  //0x0 = 0dBm
                
                /// <summary>
                /// Trace: plus_1_dBm = 129, and 129 XOR 0x80 = 1 = 0x1. From here up, the code is
                /// simply the value minus 128.
                /// </summary>
                [System.ComponentModel.Description("0x1 = 1dBm")]
                plus_1_dBm = 129,  //0x1 = 1dBm
                
                [System.ComponentModel.Description("0x2 = 2dBm")]
                plus_2_dBm = 130,  //0x2 = 2dBm
                
                [System.ComponentModel.Description("0x3 = 3dBm")]
                plus_3_dBm = 131,  //0x3 = 3dBm
                
                [System.ComponentModel.Description("0x4 = 4dBm")]
                plus_4_dBm = 132,  //0x4 = 4dBm
                
                [System.ComponentModel.Description("0x5 = 5dBm")]
                plus_5_dBm = 133,  //0x5 = 5dBm
                
                [System.ComponentModel.Description("0x6 = 6dBm")]
                plus_6_dBm = 134,  //0x6 = 6dBm
                
                [System.ComponentModel.Description("0x7 = 7dBm")]
                plus_7_dBm = 135,  //0x7 = 7dBm
                
                [System.ComponentModel.Description("0x8 = 8dBm")]
                plus_8_dBm = 136,  //0x8 = 8dBm
                
                [System.ComponentModel.Description("0x9 = 9dBm")]
                plus_9_dBm = 137,  //0x9 = 9dBm
                
                /// <summary>
                /// Trace: plus_10_dBm = 138, and 138 - 128 = 10 = 0xA. This is the first member
                /// whose code uses a letter digit in this half.
                /// </summary>
                [System.ComponentModel.Description("0xA = 10dBm")]
                plus_10_dBm = 138,  //0xA = 10dBm
                
                [System.ComponentModel.Description("0xB = 11dBm")]
                plus_11_dBm = 139,  //0xB = 11dBm
                
                [System.ComponentModel.Description("0xC = 12dBm")]
                plus_12_dBm = 140,  //0xC = 12dBm
                
                [System.ComponentModel.Description("0xD = 13dBm")]
                plus_13_dBm = 141,  //0xD = 13dBm
                
                [System.ComponentModel.Description("0xE = 14dBm")]
                plus_14_dBm = 142,  //0xE = 14dBm
                
                [System.ComponentModel.Description("0xF = 15dBm")]
                plus_15_dBm = 143,  //0xF = 15dBm
                
                [System.ComponentModel.Description("0x10 = 16dBm")]
                plus_16_dBm = 144,  //0x10 = 16dBm
                
                [System.ComponentModel.Description("0x11 = 17dBm")]
                plus_17_dBm = 145,  //0x11 = 17dBm
                
                [System.ComponentModel.Description("0x12 = 18dBm")]
                plus_18_dBm = 146,  //0x12 = 18dBm
                
                [System.ComponentModel.Description("0x13 = 19dBm")]
                plus_19_dBm = 147,  //0x13 = 19dBm
                
                [System.ComponentModel.Description("0x14 = 20dBm")]
                plus_20_dBm = 148,  //0x14 = 20dBm
                
                [System.ComponentModel.Description("0x15 = 21dBm")]
                plus_21_dBm = 149,  //0x15 = 21dBm
                
                [System.ComponentModel.Description("0x16 = 22dBm")]
                plus_22_dBm = 150,  //0x16 = 22dBm
                
                [System.ComponentModel.Description("0x17 = 23dBm")]
                plus_23_dBm = 151,  //0x17 = 23dBm
                
                [System.ComponentModel.Description("0x18 = 24dBm")]
                plus_24_dBm = 152,  //0x18 = 24dBm
                
                [System.ComponentModel.Description("0x19 = 25dBm")]
                plus_25_dBm = 153,  //0x19 = 25dBm
                
                [System.ComponentModel.Description("0x1A = 26dBm")]
                plus_26_dBm = 154,  //0x1A = 26dBm
                
                [System.ComponentModel.Description("0x1B = 27dBm")]
                plus_27_dBm = 155,  //0x1B = 27dBm
                
                [System.ComponentModel.Description("0x1C = 28dBm")]
                plus_28_dBm = 156,  //0x1C = 28dBm
                
                [System.ComponentModel.Description("0x1D = 29dBm")]
                plus_29_dBm = 157,  //0x1D = 29dBm
                
                [System.ComponentModel.Description("0x1E = 30dBm")]
                plus_30_dBm = 158,  //0x1E = 30dBm
                
                [System.ComponentModel.Description("0x1F = 31dBm")]
                plus_31_dBm = 159,  //0x1F = 31dBm
                
                /// <summary>
                /// Trace: plus_32_dBm = 160, and 160 - 128 = 32 = 0x20.
                /// </summary>
                [System.ComponentModel.Description("0x20 = 32dBm")]
                plus_32_dBm = 160,  //0x20 = 32dBm
                
                [System.ComponentModel.Description("0x21 = 33dBm")]
                plus_33_dBm = 161,  //0x21 = 33dBm
                
                [System.ComponentModel.Description("0x22 = 34dBm")]
                plus_34_dBm = 162,  //0x22 = 34dBm
                
                [System.ComponentModel.Description("0x23 = 35dBm")]
                plus_35_dBm = 163,  //0x23 = 35dBm
                
                [System.ComponentModel.Description("0x24 = 36dBm")]
                plus_36_dBm = 164,  //0x24 = 36dBm
                
                [System.ComponentModel.Description("0x25 = 37dBm")]
                plus_37_dBm = 165,  //0x25 = 37dBm
                
                [System.ComponentModel.Description("0x26 = 38dBm")]
                plus_38_dBm = 166,  //0x26 = 38dBm
                
                [System.ComponentModel.Description("0x27 = 39dBm")]
                plus_39_dBm = 167,  //0x27 = 39dBm
                
                [System.ComponentModel.Description("0x28 = 40dBm")]
                plus_40_dBm = 168,  //0x28 = 40dBm
                
                [System.ComponentModel.Description("0x29 = 41dBm")]
                plus_41_dBm = 169,  //0x29 = 41dBm
                
                [System.ComponentModel.Description("0x2A = 42dBm")]
                plus_42_dBm = 170,  //0x2A = 42dBm
                
                [System.ComponentModel.Description("0x2B = 43dBm")]
                plus_43_dBm = 171,  //0x2B = 43dBm
                
                [System.ComponentModel.Description("0x2C = 44dBm")]
                plus_44_dBm = 172,  //0x2C = 44dBm
                
                [System.ComponentModel.Description("0x2D = 45dBm")]
                plus_45_dBm = 173,  //0x2D = 45dBm
                
                [System.ComponentModel.Description("0x2E = 46dBm")]
                plus_46_dBm = 174,  //0x2E = 46dBm
                
                [System.ComponentModel.Description("0x2F = 47dBm")]
                plus_47_dBm = 175,  //0x2F = 47dBm
                
                [System.ComponentModel.Description("0x30 = 48dBm")]
                plus_48_dBm = 176,  //0x30 = 48dBm
                
                [System.ComponentModel.Description("0x31 = 49dBm")]
                plus_49_dBm = 177,  //0x31 = 49dBm
                
                [System.ComponentModel.Description("0x32 = 50dBm")]
                plus_50_dBm = 178,  //0x32 = 50dBm
                
                [System.ComponentModel.Description("0x33 = 51dBm")]
                plus_51_dBm = 179,  //0x33 = 51dBm
                
                [System.ComponentModel.Description("0x34 = 52dBm")]
                plus_52_dBm = 180,  //0x34 = 52dBm
                
                [System.ComponentModel.Description("0x35 = 53dBm")]
                plus_53_dBm = 181,  //0x35 = 53dBm
                
                [System.ComponentModel.Description("0x36 = 54dBm")]
                plus_54_dBm = 182,  //0x36 = 54dBm
                
                [System.ComponentModel.Description("0x37 = 55dBm")]
                plus_55_dBm = 183,  //0x37 = 55dBm
                
                [System.ComponentModel.Description("0x38 = 56dBm")]
                plus_56_dBm = 184,  //0x38 = 56dBm
                
                [System.ComponentModel.Description("0x39 = 57dBm")]
                plus_57_dBm = 185,  //0x39 = 57dBm
                
                [System.ComponentModel.Description("0x3A = 58dBm")]
                plus_58_dBm = 186,  //0x3A = 58dBm
                
                [System.ComponentModel.Description("0x3B = 59dBm")]
                plus_59_dBm = 187,  //0x3B = 59dBm
                
                [System.ComponentModel.Description("0x3C = 60dBm")]
                plus_60_dBm = 188,  //0x3C = 60dBm
                
                [System.ComponentModel.Description("0x3D = 61dBm")]
                plus_61_dBm = 189,  //0x3D = 61dBm
                
                [System.ComponentModel.Description("0x3E = 62dBm")]
                plus_62_dBm = 190,  //0x3E = 62dBm
                
                [System.ComponentModel.Description("0x3F = 63dBm")]
                plus_63_dBm = 191,  //0x3F = 63dBm
                
                /// <summary>
                /// Trace: plus_64_dBm = 192, and 192 XOR 128 = 64 = 0x40. Sixty-two described
                /// members follow it, up to 254.
                /// </summary>
                [System.ComponentModel.Description("0x40 = 64dBm")]
                plus_64_dBm = 192,  //0x40 = 64dBm
                
                [System.ComponentModel.Description("0x41 = 65dBm")]
                plus_65_dBm = 193,  //0x41 = 65dBm
                
                [System.ComponentModel.Description("0x42 = 66dBm")]
                plus_66_dBm = 194,  //0x42 = 66dBm
                
                [System.ComponentModel.Description("0x43 = 67dBm")]
                plus_67_dBm = 195,  //0x43 = 67dBm
                
                [System.ComponentModel.Description("0x44 = 68dBm")]
                plus_68_dBm = 196,  //0x44 = 68dBm
                
                [System.ComponentModel.Description("0x45 = 69dBm")]
                plus_69_dBm = 197,  //0x45 = 69dBm
                
                [System.ComponentModel.Description("0x46 = 70dBm")]
                plus_70_dBm = 198,  //0x46 = 70dBm
                
                [System.ComponentModel.Description("0x47 = 71dBm")]
                plus_71_dBm = 199,  //0x47 = 71dBm
                
                [System.ComponentModel.Description("0x48 = 72dBm")]
                plus_72_dBm = 200,  //0x48 = 72dBm
                
                [System.ComponentModel.Description("0x49 = 73dBm")]
                plus_73_dBm = 201,  //0x49 = 73dBm
                
                [System.ComponentModel.Description("0x4A = 74dBm")]
                plus_74_dBm = 202,  //0x4A = 74dBm
                
                [System.ComponentModel.Description("0x4B = 75dBm")]
                plus_75_dBm = 203,  //0x4B = 75dBm
                
                [System.ComponentModel.Description("0x4C = 76dBm")]
                plus_76_dBm = 204,  //0x4C = 76dBm
                
                [System.ComponentModel.Description("0x4D = 77dBm")]
                plus_77_dBm = 205,  //0x4D = 77dBm
                
                [System.ComponentModel.Description("0x4E = 78dBm")]
                plus_78_dBm = 206,  //0x4E = 78dBm
                
                [System.ComponentModel.Description("0x4F = 79dBm")]
                plus_79_dBm = 207,  //0x4F = 79dBm
                
                [System.ComponentModel.Description("0x50 = 80dBm")]
                plus_80_dBm = 208,  //0x50 = 80dBm
                
                [System.ComponentModel.Description("0x51 = 81dBm")]
                plus_81_dBm = 209,  //0x51 = 81dBm
                
                [System.ComponentModel.Description("0x52 = 82dBm")]
                plus_82_dBm = 210,  //0x52 = 82dBm
                
                [System.ComponentModel.Description("0x53 = 83dBm")]
                plus_83_dBm = 211,  //0x53 = 83dBm
                
                [System.ComponentModel.Description("0x54 = 84dBm")]
                plus_84_dBm = 212,  //0x54 = 84dBm
                
                [System.ComponentModel.Description("0x55 = 85dBm")]
                plus_85_dBm = 213,  //0x55 = 85dBm
                
                [System.ComponentModel.Description("0x56 = 86dBm")]
                plus_86_dBm = 214,  //0x56 = 86dBm
                
                [System.ComponentModel.Description("0x57 = 87dBm")]
                plus_87_dBm = 215,  //0x57 = 87dBm
                
                [System.ComponentModel.Description("0x58 = 88dBm")]
                plus_88_dBm = 216,  //0x58 = 88dBm
                
                [System.ComponentModel.Description("0x59 = 89dBm")]
                plus_89_dBm = 217,  //0x59 = 89dBm
                
                [System.ComponentModel.Description("0x5A = 90dBm")]
                plus_90_dBm = 218,  //0x5A = 90dBm
                
                [System.ComponentModel.Description("0x5B = 91dBm")]
                plus_91_dBm = 219,  //0x5B = 91dBm
                
                [System.ComponentModel.Description("0x5C = 92dBm")]
                plus_92_dBm = 220,  //0x5C = 92dBm
                
                [System.ComponentModel.Description("0x5D = 93dBm")]
                plus_93_dBm = 221,  //0x5D = 93dBm
                
                [System.ComponentModel.Description("0x5E = 94dBm")]
                plus_94_dBm = 222,  //0x5E = 94dBm
                
                [System.ComponentModel.Description("0x5F = 95dBm")]
                plus_95_dBm = 223,  //0x5F = 95dBm
                
                [System.ComponentModel.Description("0x60 = 96dBm")]
                plus_96_dBm = 224,  //0x60 = 96dBm
                
                [System.ComponentModel.Description("0x61 = 97dBm")]
                plus_97_dBm = 225,  //0x61 = 97dBm
                
                [System.ComponentModel.Description("0x62 = 98dBm")]
                plus_98_dBm = 226,  //0x62 = 98dBm
                
                [System.ComponentModel.Description("0x63 = 99dBm")]
                plus_99_dBm = 227,  //0x63 = 99dBm
                
                /// <summary>
                /// Trace: plus_100_dBm = 228, and 228 - 128 = 100 = 0x64. Names carry the dBm in
                /// decimal while descriptions show the code in hex, so the digits differ.
                /// </summary>
                [System.ComponentModel.Description("0x64 = 100dBm")]
                plus_100_dBm = 228,  //0x64 = 100dBm
                
                [System.ComponentModel.Description("0x65 = 101dBm")]
                plus_101_dBm = 229,  //0x65 = 101dBm
                
                [System.ComponentModel.Description("0x66 = 102dBm")]
                plus_102_dBm = 230,  //0x66 = 102dBm
                
                [System.ComponentModel.Description("0x67 = 103dBm")]
                plus_103_dBm = 231,  //0x67 = 103dBm
                
                [System.ComponentModel.Description("0x68 = 104dBm")]
                plus_104_dBm = 232,  //0x68 = 104dBm
                
                [System.ComponentModel.Description("0x69 = 105dBm")]
                plus_105_dBm = 233,  //0x69 = 105dBm
                
                [System.ComponentModel.Description("0x6A = 106dBm")]
                plus_106_dBm = 234,  //0x6A = 106dBm
                
                [System.ComponentModel.Description("0x6B = 107dBm")]
                plus_107_dBm = 235,  //0x6B = 107dBm
                
                [System.ComponentModel.Description("0x6C = 108dBm")]
                plus_108_dBm = 236,  //0x6C = 108dBm
                
                [System.ComponentModel.Description("0x6D = 109dBm")]
                plus_109_dBm = 237,  //0x6D = 109dBm
                
                [System.ComponentModel.Description("0x6E = 110dBm")]
                plus_110_dBm = 238,  //0x6E = 110dBm
                
                [System.ComponentModel.Description("0x6F = 111dBm")]
                plus_111_dBm = 239,  //0x6F = 111dBm
                
                [System.ComponentModel.Description("0x70 = 112dBm")]
                plus_112_dBm = 240,  //0x70 = 112dBm
                
                [System.ComponentModel.Description("0x71 = 113dBm")]
                plus_113_dBm = 241,  //0x71 = 113dBm
                
                [System.ComponentModel.Description("0x72 = 114dBm")]
                plus_114_dBm = 242,  //0x72 = 114dBm
                
                [System.ComponentModel.Description("0x73 = 115dBm")]
                plus_115_dBm = 243,  //0x73 = 115dBm
                
                [System.ComponentModel.Description("0x74 = 116dBm")]
                plus_116_dBm = 244,  //0x74 = 116dBm
                
                [System.ComponentModel.Description("0x75 = 117dBm")]
                plus_117_dBm = 245,  //0x75 = 117dBm
                
                [System.ComponentModel.Description("0x76 = 118dBm")]
                plus_118_dBm = 246,  //0x76 = 118dBm
                
                [System.ComponentModel.Description("0x77 = 119dBm")]
                plus_119_dBm = 247,  //0x77 = 119dBm
                
                [System.ComponentModel.Description("0x78 = 120dBm")]
                plus_120_dBm = 248,  //0x78 = 120dBm
                
                [System.ComponentModel.Description("0x79 = 121dBm")]
                plus_121_dBm = 249,  //0x79 = 121dBm
                
                [System.ComponentModel.Description("0x7A = 122dBm")]
                plus_122_dBm = 250,  //0x7A = 122dBm
                
                [System.ComponentModel.Description("0x7B = 123dBm")]
                plus_123_dBm = 251,  //0x7B = 123dBm
                
                [System.ComponentModel.Description("0x7C = 124dBm")]
                plus_124_dBm = 252,  //0x7C = 124dBm
                
                /// <summary>
                /// Trace: plus_125_dBm = 253, and 253 - 128 = 125 = 0x7D.
                /// </summary>
                [System.ComponentModel.Description("0x7D = 125dBm")]
                plus_125_dBm = 253,  //0x7D = 125dBm
                
                /// <summary>
                /// Highest described member: 254 - 128 = 126 = 0x7E. No member maps to dBm 127
                /// (code 0x7F); that integer, 255, belongs to InvalidDeltaValue instead.
                /// </summary>
                [System.ComponentModel.Description("0x7E = 126dBm")]
                plus_126_dBm = 254,  //0x7E = 126dBm
                

                /// <summary>
                /// InvalidDeltaValue = 255 is one past the last described member and the largest
                /// value a byte holds, so every member fits in one byte. It has no Description
                /// attribute, so a description lookup on it finds none. A cast of any other int,
                /// such as (DeltaEnum)300, compiles and runs without error but matches no member:
                /// Enum.IsDefined returns false for it and ToString gives the number.
                /// </summary>
                InvalidDeltaValue = 255
            }

            /// <summary>
            /// Holds two codes, 0 and 1, followed by InvalidLogIdValue = 2. The sentinel equals the
            /// count of real members, the same trailing pattern as the power enums.
            /// </summary>
            public enum LogIdEnum
            {
                /// <summary>
                /// Unlike the power enums, these Description attributes carry no text, so only the
                /// member name tells the codes apart when they are shown. This member is 0, the
                /// default of the enum, so an unassigned LogIdEnum reads as OTA_LE_CTRL_RX_PDU
                /// rather than as the invalid marker.
                /// </summary>
                [System.ComponentModel.Description("")]
                OTA_LE_CTRL_RX_PDU = 0,
                
                /// <summary>
                /// The last real code, one below the sentinel. Adding a code means placing it
                /// before InvalidLogIdValue and raising the sentinel to keep it one past the end.
                /// </summary>
                [System.ComponentModel.Description("")]
                OTA_LE_CTRL_TX_PDU = 1,
                

                /// <summary>
                /// InvalidLogIdValue has no Description attribute at all. That sets it apart from
                /// the real members, whose attribute is present but empty of text.
                /// </summary>
                InvalidLogIdValue = 2
            }

            /// <summary>
            /// Holds one real code at 0 and the sentinel at 1, which again equals the number of
            /// real members.
            /// </summary>
            public enum OpcodeEnum
            {
                /// <summary>
                /// LL_POWER_CONTROL_REQ = 0 is the default value of the enum, so an OpcodeEnum
                /// field or array element that is never assigned reads as this member, not as
                /// InvalidOpcodeValue. Its Description carries no text.
                /// </summary>
                [System.ComponentModel.Description("")]
                LL_POWER_CONTROL_REQ = 0,
                

                /// <summary>
                /// InvalidOpcodeValue = 1 has no Description attribute. Integers other than 0 and 1
                /// cast to OpcodeEnum match no member and print as plain numbers.
                /// </summary>
                InvalidOpcodeValue = 1
            }

            /// <summary>
            /// Has the same 256 members, names, values and description texts as DeltaEnum.
            /// Converting between the two through their integer therefore keeps the reading:
            /// (TxpowerEnum)(int)DeltaEnum.plus_5_dBm is TxpowerEnum.plus_5_dBm. Its descriptions
            /// also match the lines of TxpowerToDescription index for index.
            /// </summary>
            public enum TxpowerEnum
            {
                /// <summary>
                /// Lowest reading and the enum's default value: 0 - 128 = -128, and 0 XOR 0x80 =
                /// 0x80. A TxpowerEnum that is never assigned reads as this member rather than as
                /// InvalidTxpowerValue.
                /// </summary>
                [System.ComponentModel.Description("0x80 = -128dBm")]
                minus_128_dBm = 0,  //0x80 = -128dBm
                
                [System.ComponentModel.Description("0x81 = -127dBm")]
                minus_127_dBm = 1,  //0x81 = -127dBm
                
                [System.ComponentModel.Description("0x82 = -126dBm")]
                minus_126_dBm = 2,  //0x82 = -126dBm
                
                [System.ComponentModel.Description("0x83 = -125dBm")]
                minus_125_dBm = 3,  //0x83 = -125dBm
                
                [System.ComponentModel.Description("0x84 = -124dBm")]
                minus_124_dBm = 4,  //0x84 = -124dBm
                
                [System.ComponentModel.Description("0x85 = -123dBm")]
                minus_123_dBm = 5,  //0x85 = -123dBm
                
                [System.ComponentModel.Description("0x86 = -122dBm")]
                minus_122_dBm = 6,  //0x86 = -122dBm
                
                [System.ComponentModel.Description("0x87 = -121dBm")]
                minus_121_dBm = 7,  //0x87 = -121dBm
                
                [System.ComponentModel.Description("0x88 = -120dBm")]
                minus_120_dBm = 8,  //0x88 = -120dBm
                
                [System.ComponentModel.Description("0x89 = -119dBm")]
                minus_119_dBm = 9,  //0x89 = -119dBm
                
                [System.ComponentModel.Description("0x8A = -118dBm")]
                minus_118_dBm = 10,  //0x8A = -118dBm
                
                [System.ComponentModel.Description("0x8B = -117dBm")]
                minus_117_dBm = 11,  //0x8B = -117dBm
                
                [System.ComponentModel.Description("0x8C = -116dBm")]
                minus_116_dBm = 12,  //0x8C = -116dBm
                
                [System.ComponentModel.Description("0x8D = -115dBm")]
                minus_115_dBm = 13,  //0x8D = -115dBm
                
                [System.ComponentModel.Description("0x8E = -114dBm")]
                minus_114_dBm = 14,  //0x8E = -114dBm
                
                [System.ComponentModel.Description("0x8F = -113dBm")]
                minus_113_dBm = 15,  //0x8F = -113dBm
                
                [System.ComponentModel.Description("0x90 = -112dBm")]
                minus_112_dBm = 16,  //0x90 = -112dBm
                
                [System.ComponentModel.Description("0x91 = -111dBm")]
                minus_111_dBm = 17,  //0x91 = -111dBm
                
                [System.ComponentModel.Description("0x92 = -110dBm")]
                minus_110_dBm = 18,  //0x92 = -110dBm
                
                [System.ComponentModel.Description("0x93 = -109dBm")]
                minus_109_dBm = 19,  //0x93 = -109dBm
                
                [System.ComponentModel.Description("0x94 = -108dBm")]
                minus_108_dBm = 20,  //0x94 = -108dBm
                
                [System.ComponentModel.Description("0x95 = -107dBm")]
                minus_107_dBm = 21,  //0x95 = -107dBm
                
                [System.ComponentModel.Description("0x96 = -106dBm")]
                minus_106_dBm = 22,  //0x96 = -106dBm
                
                [System.ComponentModel.Description("0x97 = -105dBm")]
                minus_105_dBm = 23,  //0x97 = -105dBm
                
                [System.ComponentModel.Description("0x98 = -104dBm")]
                minus_104_dBm = 24,  //0x98 = -104dBm
                
                [System.ComponentModel.Description("0x99 = -103dBm")]
                minus_103_dBm = 25,  //0x99 = -103dBm
                
                [System.ComponentModel.Description("0x9A = -102dBm")]
                minus_102_dBm = 26,  //0x9A = -102dBm
                
                [System.ComponentModel.Description("0x9B = -101dBm")]
                minus_101_dBm = 27,  //0x9B = -101dBm
                
                /// <summary>
                /// Trace: minus_100_dBm = 28, and 28 + 128 = 156 = 0x9C. As a signed byte, 156 -
                /// 256 = -100.
                /// </summary>
                [System.ComponentModel.Description("0x9C = -100dBm")]
                minus_100_dBm = 28,  //0x9C = -100dBm
                
                [System.ComponentModel.Description("0x9D = -99dBm")]
                minus_99_dBm = 29,  //0x9D = -99dBm
                
                [System.ComponentModel.Description("0x9E = -98dBm")]
                minus_98_dBm = 30,  //0x9E = -98dBm
                
                [System.ComponentModel.Description("0x9F = -97dBm")]
                minus_97_dBm = 31,  //0x9F = -97dBm
                
                [System.ComponentModel.Description("0xA0 = -96dBm")]
                minus_96_dBm = 32,  //0xA0 = -96dBm
                
                [System.ComponentModel.Description("0xA1 = -95dBm")]
                minus_95_dBm = 33,  //0xA1 = -95dBm
                
                [System.ComponentModel.Description("0xA2 = -94dBm")]
                minus_94_dBm = 34,  //0xA2 = -94dBm
                
                [System.ComponentModel.Description("0xA3 = -93dBm")]
                minus_93_dBm = 35,  //0xA3 = -93dBm
                
                [System.ComponentModel.Description("0xA4 = -92dBm")]
                minus_92_dBm = 36,  //0xA4 = -92dBm
                
                [System.ComponentModel.Description("0xA5 = -91dBm")]
                minus_91_dBm = 37,  //0xA5 = -91dBm
                
                [System.ComponentModel.Description("0xA6 = -90dBm")]
                minus_90_dBm = 38,  //0xA6 = -90dBm
                
                [System.ComponentModel.Description("0xA7 = -89dBm")]
                minus_89_dBm = 39,  //0xA7 = -89dBm
                
                [System.ComponentModel.Description("0xA8 = -88dBm")]
                minus_88_dBm = 40,  //0xA8 = -88dBm
                
                [System.ComponentModel.Description("0xA9 = -87dBm")]
                minus_87_dBm = 41,  //0xA9 = -87dBm
                
                [System.ComponentModel.Description("0xAA = -86dBm")]
                minus_86_dBm = 42,  //0xAA = -86dBm
                
                [System.ComponentModel.Description("0xAB = -85dBm")]
                minus_85_dBm = 43,  //0xAB = -85dBm
                
                [System.ComponentModel.Description("0xAC = -84dBm")]
                minus_84_dBm = 44,  //0xAC = -84dBm
                
                [System.ComponentModel.Description("0xAD = -83dBm")]
                minus_83_dBm = 45,  //0xAD = -83dBm
                
                [System.ComponentModel.Description("0xAE = -82dBm")]
                minus_82_dBm = 46,  //0xAE = -82dBm
                
                [System.ComponentModel.Description("0xAF = -81dBm")]
                minus_81_dBm = 47,  //0xAF = -81dBm
                
                [System.ComponentModel.Description("0xB0 = -80dBm")]
                minus_80_dBm = 48,  //0xB0 = -80dBm
                
                [System.ComponentModel.Description("0xB1 = -79dBm")]
                minus_79_dBm = 49,  //0xB1 = -79dBm
                
                [System.ComponentModel.Description("0xB2 = -78dBm")]
                minus_78_dBm = 50,  //0xB2 = -78dBm
                
                [System.ComponentModel.Description("0xB3 = -77dBm")]
                minus_77_dBm = 51,  //0xB3 = -77dBm
                
                [System.ComponentModel.Description("0xB4 = -76dBm")]
                minus_76_dBm = 52,  //0xB4 = -76dBm
                
                [System.ComponentModel.Description("0xB5 = -75dBm")]
                minus_75_dBm = 53,  //0xB5 = -75dBm
                
                [System.ComponentModel.Description("0xB6 = -74dBm")]
                minus_74_dBm = 54,  //0xB6 = -74dBm
                
                [System.ComponentModel.Description("0xB7 = -73dBm")]
                minus_73_dBm = 55,  //0xB7 = -73dBm
                
                [System.ComponentModel.Description("0xB8 = -72dBm")]
                minus_72_dBm = 56,  //0xB8 = -72dBm
                
                [System.ComponentModel.Description("0xB9 = -71dBm")]
                minus_71_dBm = 57,  //0xB9 = -71dBm
                
                [System.ComponentModel.Description("0xBA = -70dBm")]
                minus_70_dBm = 58,  //0xBA = -70dBm
                
                [System.ComponentModel.Description("0xBB = -69dBm")]
                minus_69_dBm = 59,  //0xBB = -69dBm
                
                [System.ComponentModel.Description("0xBC = -68dBm")]
                minus_68_dBm = 60,  //0xBC = -68dBm
                
                [System.ComponentModel.Description("0xBD = -67dBm")]
                minus_67_dBm = 61,  //0xBD = -67dBm
                
                [System.ComponentModel.Description("0xBE = -66dBm")]
                minus_66_dBm = 62,  //0xBE = -66dBm
                
                [System.ComponentModel.Description("0xBF = -65dBm")]
                minus_65_dBm = 63,  //0xBF = -65dBm
                
                [System.ComponentModel.Description("0xC0 = -64dBm")]
                minus_64_dBm = 64,  //0xC0 = -64dBm
                
                [System.ComponentModel.Description("0xC1 = -63dBm")]
                minus_63_dBm = 65,  //0xC1 = -63dBm
                
                [System.ComponentModel.Description("0xC2 = -62dBm")]
                minus_62_dBm = 66,  //0xC2 = -62dBm
                
                [System.ComponentModel.Description("0xC3 = -61dBm")]
                minus_61_dBm = 67,  //0xC3 = -61dBm
                
                [System.ComponentModel.Description("0xC4 = -60dBm")]
                minus_60_dBm = 68,  //0xC4 = -60dBm
                
                [System.ComponentModel.Description("0xC5 = -59dBm")]
                minus_59_dBm = 69,  //0xC5 = -59dBm
                
                [System.ComponentModel.Description("0xC6 = -58dBm")]
                minus_58_dBm = 70,  //0xC6 = -58dBm
                
                [System.ComponentModel.Description("0xC7 = -57dBm")]
                minus_57_dBm = 71,  //0xC7 = -57dBm
                
                [System.ComponentModel.Description("0xC8 = -56dBm")]
                minus_56_dBm = 72,  //0xC8 = -56dBm
                
                [System.ComponentModel.Description("0xC9 = -55dBm")]
                minus_55_dBm = 73,  //0xC9 = -55dBm
                
                [System.ComponentModel.Description("0xCA = -54dBm")]
                minus_54_dBm = 74,  //0xCA = -54dBm
                
                [System.ComponentModel.Description("0xCB = -53dBm")]
                minus_53_dBm = 75,  //0xCB = -53dBm
                
                [System.ComponentModel.Description("0xCC = -52dBm")]
                minus_52_dBm = 76,  //0xCC = -52dBm
                
                [System.ComponentModel.Description("0xCD = -51dBm")]
                minus_51_dBm = 77,  //0xCD = -51dBm
                
                /// <summary>
                /// Trace: minus_50_dBm = 78, and 78 + 128 = 206 = 0xCE. Also 78 - 128 = -50, so
                /// both routes give the same reading.
                /// </summary>
                [System.ComponentModel.Description("0xCE = -50dBm")]
                minus_50_dBm = 78,  //0xCE = -50dBm
                
                [System.ComponentModel.Description("0xCF = -49dBm")]
                minus_49_dBm = 79,  //0xCF = -49dBm
                
                [System.ComponentModel.Description("0xD0 = -48dBm")]
                minus_48_dBm = 80,  //0xD0 = -48dBm
                
                [System.ComponentModel.Description("0xD1 = -47dBm")]
                minus_47_dBm = 81,  //0xD1 = -47dBm
                
                [System.ComponentModel.Description("0xD2 = -46dBm")]
                minus_46_dBm = 82,  //0xD2 = -46dBm
                
                [System.ComponentModel.Description("0xD3 = -45dBm")]
                minus_45_dBm = 83,  //0xD3 = -45dBm
                
                [System.ComponentModel.Description("0xD4 = -44dBm")]
                minus_44_dBm = 84,  //0xD4 = -44dBm
                
                [System.ComponentModel.Description("0xD5 = -43dBm")]
                minus_43_dBm = 85,  //0xD5 = -43dBm
                
                [System.ComponentModel.Description("0xD6 = -42dBm")]
                minus_42_dBm = 86,  //0xD6 = -42dBm
                
                [System.ComponentModel.Description("0xD7 = -41dBm")]
                minus_41_dBm = 87,  //0xD7 = -41dBm
                
                [System.ComponentModel.Description("0xD8 = -40dBm")]
                minus_40_dBm = 88,  //0xD8 = -40dBm
                
                [System.ComponentModel.Description("0xD9 = -39dBm")]
                minus_39_dBm = 89,  //0xD9 = -39dBm
                
                [System.ComponentModel.Description("0xDA = -38dBm")]
                minus_38_dBm = 90,  //0xDA = -38dBm
                
                [System.ComponentModel.Description("0xDB = -37dBm")]
                minus_37_dBm = 91,  //0xDB = -37dBm
                
                [System.ComponentModel.Description("0xDC = -36dBm")]
                minus_36_dBm = 92,  //0xDC = -36dBm
                
                [System.ComponentModel.Description("0xDD = -35dBm")]
                minus_35_dBm = 93,  //0xDD = -35dBm
                
                [System.ComponentModel.Description("0xDE = -34dBm")]
                minus_34_dBm = 94,  //0xDE = -34dBm
                
                [System.ComponentModel.Description("0xDF = -33dBm")]
                minus_33_dBm = 95,  //0xDF = -33dBm
                
                [System.ComponentModel.Description("0xE0 = -32dBm")]
                minus_32_dBm = 96,  //0xE0 = -32dBm
                
                [System.ComponentModel.Description("0xE1 = -31dBm")]
                minus_31_dBm = 97,  //0xE1 = -31dBm
                
                [System.ComponentModel.Description("0xE2 = -30dBm")]
                minus_30_dBm = 98,  //0xE2 = -30dBm
                
                [System.ComponentModel.Description("0xE3 = -29dBm")]
                minus_29_dBm = 99,  //0xE3 = -29dBm
                
                [System.ComponentModel.Description("0xE4 = -28dBm")]
                minus_28_dBm = 100,  //0xE4 = -28dBm
                
                [System.ComponentModel.Description("0xE5 = -27dBm")]
                minus_27_dBm = 101,  //0xE5 = -27dBm
                
                [System.ComponentModel.Description("0xE6 = -26dBm")]
                minus_26_dBm = 102,  //0xE6 = -26dBm
                
                [System.ComponentModel.Description("0xE7 = -25dBm")]
                minus_25_dBm = 103,  //0xE7 = -25dBm
                
                [System.ComponentModel.Description("0xE8 = -24dBm")]
                minus_24_dBm = 104,  //0xE8 = -24dBm
                
                [System.ComponentModel.Description("0xE9 = -23dBm")]
                minus_23_dBm = 105,  //0xE9 = -23dBm
                
                [System.ComponentModel.Description("0xEA = -22dBm")]
                minus_22_dBm = 106,  //0xEA = -22dBm
                
                [System.ComponentModel.Description("0xEB = -21dBm")]
                minus_21_dBm = 107,  //0xEB = -21dBm
                
                /// <summary>
                /// Trace: minus_20_dBm = 108, and 108 + 128 = 236 = 0xEC, which as a signed byte is
                /// -20.
                /// </summary>
                [System.ComponentModel.Description("0xEC = -20dBm")]
                minus_20_dBm = 108,  //0xEC = -20dBm
                
                [System.ComponentModel.Description("0xED = -19dBm")]
                minus_19_dBm = 109,  //0xED = -19dBm
                
                [System.ComponentModel.Description("0xEE = -18dBm")]
                minus_18_dBm = 110,  //0xEE = -18dBm
                
                [System.ComponentModel.Description("0xEF = -17dBm")]
                minus_17_dBm = 111,  //0xEF = -17dBm
                
                [System.ComponentModel.Description("0xF0 = -16dBm")]
                minus_16_dBm = 112,  //0xF0 = -16dBm
                
                [System.ComponentModel.Description("0xF1 = -15dBm")]
                minus_15_dBm = 113,  //0xF1 = -15dBm
                
                [System.ComponentModel.Description("0xF2 = -14dBm")]
                minus_14_dBm = 114,  //0xF2 = -14dBm
                
                [System.ComponentModel.Description("0xF3 = -13dBm")]
                minus_13_dBm = 115,  //0xF3 = -13dBm
                
                [System.ComponentModel.Description("0xF4 = -12dBm")]
                minus_12_dBm = 116,  //0xF4 = -12dBm
                
                [System.ComponentModel.Description("0xF5 = -11dBm")]
                minus_11_dBm = 117,  //0xF5 = -11dBm
                
                [System.ComponentModel.Description("0xF6 = -10dBm")]
                minus_10_dBm = 118,  //0xF6 = -10dBm
                
                [System.ComponentModel.Description("0xF7 = -9dBm")]
                minus_9_dBm = 119,  //0xF7 = -9dBm
                
                [System.ComponentModel.Description("0xF8 = -8dBm")]
                minus_8_dBm = 120,  //0xF8 = -8dBm
                
                [System.ComponentModel.Description("0xF9 = -7dBm")]
                minus_7_dBm = 121,  //0xF9 = -7dBm
                
                [System.ComponentModel.Description("0xFA = -6dBm")]
                minus_6_dBm = 122,  //0xFA = -6dBm
                
                [System.ComponentModel.Description("0xFB = -5dBm")]
                minus_5_dBm = 123,  //0xFB = -5dBm
                
                [System.ComponentModel.Description("0xFC = -4dBm")]
                minus_4_dBm = 124,  //0xFC = -4dBm
                
                [System.ComponentModel.Description("0xFD = -3dBm")]
                minus_3_dBm = 125,  //0xFD = -3dBm
                
                [System.ComponentModel.Description("0xFE = -2dBm")]
                minus_2_dBm = 126,  //0xFE = -2dBm
                
                /// <summary>
                /// The sign flips between this member and the next: value 127 gives code 0xFF (-1),
                /// and value 128 gives code 0x0. A sign test on the reading can compare the
                /// member's integer with 128, since any integer below 128 means a negative dBm.
                /// </summary>
                [System.ComponentModel.Description("0xFF = -1dBm")]
                minus_1_dBm = 127,  //0xFF = -1dBm
                
                /// <summary>
                /// Trace: plus_0_dBm = 128, and 128 XOR 0x80 = 0. It lies exactly halfway through
                /// the 256 integers the enum occupies.
                /// </summary>
                [System.ComponentModel.Description("0x0 = 0dBm")]
                plus_0_dBm = 128,  //0x0 = 0dBm
                
                [System.ComponentModel.Description("0x1 = 1dBm")]
                plus_1_dBm = 129,  //0x1 = 1dBm
                
                [System.ComponentModel.Description("0x2 = 2dBm")]
                plus_2_dBm = 130,  //0x2 = 2dBm
                
                [System.ComponentModel.Description("0x3 = 3dBm")]
                plus_3_dBm = 131,  //0x3 = 3dBm
                
                [System.ComponentModel.Description("0x4 = 4dBm")]
                plus_4_dBm = 132,  //0x4 = 4dBm
                
                [System.ComponentModel.Description("0x5 = 5dBm")]
                plus_5_dBm = 133,  //0x5 = 5dBm
                
                [System.ComponentModel.Description("0x6 = 6dBm")]
                plus_6_dBm = 134,  //0x6 = 6dBm
                
                [System.ComponentModel.Description("0x7 = 7dBm")]
                plus_7_dBm = 135,  //0x7 = 7dBm
                
                [System.ComponentModel.Description("0x8 = 8dBm")]
                plus_8_dBm = 136,  //0x8 = 8dBm
                
                [System.ComponentModel.Description("0x9 = 9dBm")]
                plus_9_dBm = 137,  //0x9 = 9dBm
                
                [System.ComponentModel.Description("0xA = 10dBm")]
                plus_10_dBm = 138,  //0xA = 10dBm
                
                [System.ComponentModel.Description("0xB = 11dBm")]
                plus_11_dBm = 139,  //0xB = 11dBm
                
                [System.ComponentModel.Description("0xC = 12dBm")]
                plus_12_dBm = 140,  //0xC = 12dBm
                
                [System.ComponentModel.Description("0xD = 13dBm")]
                plus_13_dBm = 141,  //0xD = 13dBm
                
                [System.ComponentModel.Description("0xE = 14dBm")]
                plus_14_dBm = 142,  //0xE = 14dBm
                
                /// <summary>
                /// Trace: plus_15_dBm = 143, and 143 - 128 = 15 = 0xF. This is the last
                /// single-digit hex code; the next member shows 0x10.
                /// </summary>
                [System.ComponentModel.Description("0xF = 15dBm")]
                plus_15_dBm = 143,  //0xF = 15dBm
                
                [System.ComponentModel.Description("0x10 = 16dBm")]
                plus_16_dBm = 144,  //0x10 = 16dBm
                
                [System.ComponentModel.Description("0x11 = 17dBm")]
                plus_17_dBm = 145,  //0x11 = 17dBm
                
                [System.ComponentModel.Description("0x12 = 18dBm")]
                plus_18_dBm = 146,  //0x12 = 18dBm
                
                [System.ComponentModel.Description("0x13 = 19dBm")]
                plus_19_dBm = 147,  //0x13 = 19dBm
                
                [System.ComponentModel.Description("0x14 = 20dBm")]
                plus_20_dBm = 148,  //0x14 = 20dBm
                
                [System.ComponentModel.Description("0x15 = 21dBm")]
                plus_21_dBm = 149,  //0x15 = 21dBm
                
                [System.ComponentModel.Description("0x16 = 22dBm")]
                plus_22_dBm = 150,  //0x16 = 22dBm
                
                [System.ComponentModel.Description("0x17 = 23dBm")]
                plus_23_dBm = 151,  //0x17 = 23dBm
                
                [System.ComponentModel.Description("0x18 = 24dBm")]
                plus_24_dBm = 152,  //0x18 = 24dBm
                
                [System.ComponentModel.Description("0x19 = 25dBm")]
                plus_25_dBm = 153,  //0x19 = 25dBm
                
                [System.ComponentModel.Description("0x1A = 26dBm")]
                plus_26_dBm = 154,  //0x1A = 26dBm
                
                [System.ComponentModel.Description("0x1B = 27dBm")]
                plus_27_dBm = 155,  //0x1B = 27dBm
                
                [System.ComponentModel.Description("0x1C = 28dBm")]
                plus_28_dBm = 156,  //0x1C = 28dBm
                
                [System.ComponentModel.Description("0x1D = 29dBm")]
                plus_29_dBm = 157,  //0x1D = 29dBm
                
                [System.ComponentModel.Description("0x1E = 30dBm")]
                plus_30_dBm = 158,  //0x1E = 30dBm
                
                [System.ComponentModel.Description("0x1F = 31dBm")]
                plus_31_dBm = 159,  //0x1F = 31dBm
                
                [System.ComponentModel.Description("0x20 = 32dBm")]
                plus_32_dBm = 160,  //0x20 = 32dBm
                
                [System.ComponentModel.Description("0x21 = 33dBm")]
                plus_33_dBm = 161,  //0x21 = 33dBm
                
                [System.ComponentModel.Description("0x22 = 34dBm")]
                plus_34_dBm = 162,  //0x22 = 34dBm
                
                [System.ComponentModel.Description("0x23 = 35dBm")]
                plus_35_dBm = 163,  //0x23 = 35dBm
                
                [System.ComponentModel.Description("0x24 = 36dBm")]
                plus_36_dBm = 164,  //0x24 = 36dBm
                
                [System.ComponentModel.Description("0x25 = 37dBm")]
                plus_37_dBm = 165,  //0x25 = 37dBm
                
                [System.ComponentModel.Description("0x26 = 38dBm")]
                plus_38_dBm = 166,  //0x26 = 38dBm
                
                [System.ComponentModel.Description("0x27 = 39dBm")]
                plus_39_dBm = 167,  //0x27 = 39dBm
                
                /// <summary>
                /// Trace: plus_40_dBm = 168, and 168 - 128 = 40 = 0x28.
                /// </summary>
                [System.ComponentModel.Description("0x28 = 40dBm")]
                plus_40_dBm = 168,  //0x28 = 40dBm
                
                [System.ComponentModel.Description("0x29 = 41dBm")]
                plus_41_dBm = 169,  //0x29 = 41dBm
                
                [System.ComponentModel.Description("0x2A = 42dBm")]
                plus_42_dBm = 170,  //0x2A = 42dBm
                
                [System.ComponentModel.Description("0x2B = 43dBm")]
                plus_43_dBm = 171,  //0x2B = 43dBm
                
                [System.ComponentModel.Description("0x2C = 44dBm")]
                plus_44_dBm = 172,  //0x2C = 44dBm
                
                [System.ComponentModel.Description("0x2D = 45dBm")]
                plus_45_dBm = 173,  //0x2D = 45dBm
                
                [System.ComponentModel.Description("0x2E = 46dBm")]
                plus_46_dBm = 174,  //0x2E = 46dBm
                
                [System.ComponentModel.Description("0x2F = 47dBm")]
                plus_47_dBm = 175,  //0x2F = 47dBm
                
                [System.ComponentModel.Description("0x30 = 48dBm")]
                plus_48_dBm = 176,  //0x30 = 48dBm
                
                [System.ComponentModel.Description("0x31 = 49dBm")]
                plus_49_dBm = 177,  //0x31 = 49dBm
                
                [System.ComponentModel.Description("0x32 = 50dBm")]
                plus_50_dBm = 178,  //0x32 = 50dBm
                
                [System.ComponentModel.Description("0x33 = 51dBm")]
                plus_51_dBm = 179,  //0x33 = 51dBm
                
                [System.ComponentModel.Description("0x34 = 52dBm")]
                plus_52_dBm = 180,  //0x34 = 52dBm
                
                [System.ComponentModel.Description("0x35 = 53dBm")]
                plus_53_dBm = 181,  //0x35 = 53dBm
                
                [System.ComponentModel.Description("0x36 = 54dBm")]
                plus_54_dBm = 182,  //0x36 = 54dBm
                
                [System.ComponentModel.Description("0x37 = 55dBm")]
                plus_55_dBm = 183,  //0x37 = 55dBm
                
                [System.ComponentModel.Description("0x38 = 56dBm")]
                plus_56_dBm = 184,  //0x38 = 56dBm
                
                [System.ComponentModel.Description("0x39 = 57dBm")]
                plus_57_dBm = 185,  //0x39 = 57dBm
                
                [System.ComponentModel.Description("0x3A = 58dBm")]
                plus_58_dBm = 186,  //0x3A = 58dBm
                
                [System.ComponentModel.Description("0x3B = 59dBm")]
                plus_59_dBm = 187,  //0x3B = 59dBm
                
                [System.ComponentModel.Description("0x3C = 60dBm")]
                plus_60_dBm = 188,  //0x3C = 60dBm
                
                [System.ComponentModel.Description("0x3D = 61dBm")]
                plus_61_dBm = 189,  //0x3D = 61dBm
                
                [System.ComponentModel.Description("0x3E = 62dBm")]
                plus_62_dBm = 190,  //0x3E = 62dBm
                
                [System.ComponentModel.Description("0x3F = 63dBm")]
                plus_63_dBm = 191,  //0x3F = 63dBm
                
                [System.ComponentModel.Description("0x40 = 64dBm")]
                plus_64_dBm = 192,  //0x40 = 64dBm
                
                [System.ComponentModel.Description("0x41 = 65dBm")]
                plus_65_dBm = 193,  //0x41 = 65dBm
                
                [System.ComponentModel.Description("0x42 = 66dBm")]
                plus_66_dBm = 194,  //0x42 = 66dBm
                
                [System.ComponentModel.Description("0x43 = 67dBm")]
                plus_67_dBm = 195,  //0x43 = 67dBm
                
                [System.ComponentModel.Description("0x44 = 68dBm")]
                plus_68_dBm = 196,  //0x44 = 68dBm
                
                [System.ComponentModel.Description("0x45 = 69dBm")]
                plus_69_dBm = 197,  //0x45 = 69dBm
                
                /// <summary>
                /// Trace: plus_70_dBm = 198, and 198 - 128 = 70 = 0x46.
                /// </summary>
                [System.ComponentModel.Description("0x46 = 70dBm")]
                plus_70_dBm = 198,  //0x46 = 70dBm
                
                [System.ComponentModel.Description("0x47 = 71dBm")]
                plus_71_dBm = 199,  //0x47 = 71dBm
                
                [System.ComponentModel.Description("0x48 = 72dBm")]
                plus_72_dBm = 200,  //0x48 = 72dBm
                
                [System.ComponentModel.Description("0x49 = 73dBm")]
                plus_73_dBm = 201,  //0x49 = 73dBm
                
                [System.ComponentModel.Description("0x4A = 74dBm")]
                plus_74_dBm = 202,  //0x4A = 74dBm
                
                [System.ComponentModel.Description("0x4B = 75dBm")]
                plus_75_dBm = 203,  //0x4B = 75dBm
                
                [System.ComponentModel.Description("0x4C = 76dBm")]
                plus_76_dBm = 204,  //0x4C = 76dBm
                
                [System.ComponentModel.Description("0x4D = 77dBm")]
                plus_77_dBm = 205,  //0x4D = 77dBm
                
                [System.ComponentModel.Description("0x4E = 78dBm")]
                plus_78_dBm = 206,  //0x4E = 78dBm
                
                [System.ComponentModel.Description("0x4F = 79dBm")]
                plus_79_dBm = 207,  //0x4F = 79dBm
                
                [System.ComponentModel.Description("0x50 = 80dBm")]
                plus_80_dBm = 208,  //0x50 = 80dBm
                
                [System.ComponentModel.Description("0x51 = 81dBm")]
                plus_81_dBm = 209,  //0x51 = 81dBm
                
                [System.ComponentModel.Description("0x52 = 82dBm")]
                plus_82_dBm = 210,  //0x52 = 82dBm
                
                [System.ComponentModel.Description("0x53 = 83dBm")]
                plus_83_dBm = 211,  //0x53 = 83dBm
                
                [System.ComponentModel.Description("0x54 = 84dBm")]
                plus_84_dBm = 212,  //0x54 = 84dBm
                
                [System.ComponentModel.Description("0x55 = 85dBm")]
                plus_85_dBm = 213,  //0x55 = 85dBm
                
                [System.ComponentModel.Description("0x56 = 86dBm")]
                plus_86_dBm = 214,  //0x56 = 86dBm
                
                [System.ComponentModel.Description("0x57 = 87dBm")]
                plus_87_dBm = 215,  //0x57 = 87dBm
                
                [System.ComponentModel.Description("0x58 = 88dBm")]
                plus_88_dBm = 216,  //0x58 = 88dBm
                
                [System.ComponentModel.Description("0x59 = 89dBm")]
                plus_89_dBm = 217,  //0x59 = 89dBm
                
                [System.ComponentModel.Description("0x5A = 90dBm")]
                plus_90_dBm = 218,  //0x5A = 90dBm
                
                [System.ComponentModel.Description("0x5B = 91dBm")]
                plus_91_dBm = 219,  //0x5B = 91dBm
                
                [System.ComponentModel.Description("0x5C = 92dBm")]
                plus_92_dBm = 220,  //0x5C = 92dBm
                
                [System.ComponentModel.Description("0x5D = 93dBm")]
                plus_93_dBm = 221,  //0x5D = 93dBm
                
                [System.ComponentModel.Description("0x5E = 94dBm")]
                plus_94_dBm = 222,  //0x5E = 94dBm
                
                [System.ComponentModel.Description("0x5F = 95dBm")]
                plus_95_dBm = 223,  //0x5F = 95dBm
                
                [System.ComponentModel.Description("0x60 = 96dBm")]
                plus_96_dBm = 224,  //0x60 = 96dBm
                
                [System.ComponentModel.Description("0x61 = 97dBm")]
                plus_97_dBm = 225,  //0x61 = 97dBm
                
                [System.ComponentModel.Description("0x62 = 98dBm")]
                plus_98_dBm = 226,  //0x62 = 98dBm
                
                [System.ComponentModel.Description("0x63 = 99dBm")]
                plus_99_dBm = 227,  //0x63 = 99dBm
                
                [System.ComponentModel.Description("0x64 = 100dBm")]
                plus_100_dBm = 228,  //0x64 = 100dBm
                
                [System.ComponentModel.Description("0x65 = 101dBm")]
                plus_101_dBm = 229,  //0x65 = 101dBm
                
                [System.ComponentModel.Description("0x66 = 102dBm")]
                plus_102_dBm = 230,  //0x66 = 102dBm
                
                [System.ComponentModel.Description("0x67 = 103dBm")]
                plus_103_dBm = 231,  //0x67 = 103dBm
                
                [System.ComponentModel.Description("0x68 = 104dBm")]
                plus_104_dBm = 232,  //0x68 = 104dBm
                
                [System.ComponentModel.Description("0x69 = 105dBm")]
                plus_105_dBm = 233,  //0x69 = 105dBm
                
                [System.ComponentModel.Description("0x6A = 106dBm")]
                plus_106_dBm = 234,  //0x6A = 106dBm
                
                [System.ComponentModel.Description("0x6B = 107dBm")]
                plus_107_dBm = 235,  //0x6B = 107dBm
                
                [System.ComponentModel.Description("0x6C = 108dBm")]
                plus_108_dBm = 236,  //0x6C = 108dBm
                
                [System.ComponentModel.Description("0x6D = 109dBm")]
                plus_109_dBm = 237,  //0x6D = 109dBm
                
                [System.ComponentModel.Description("0x6E = 110dBm")]
                plus_110_dBm = 238,  //0x6E = 110dBm
                
                [System.ComponentModel.Description("0x6F = 111dBm")]
                plus_111_dBm = 239,  //0x6F = 111dBm
                
                /// <summary>
                /// Trace: plus_112_dBm = 240, and 240 - 128 = 112 = 0x70. Fourteen described
                /// members remain above it.
                /// </summary>
                [System.ComponentModel.Description("0x70 = 112dBm")]
                plus_112_dBm = 240,  //0x70 = 112dBm
                
                [System.ComponentModel.Description("0x71 = 113dBm")]
                plus_113_dBm = 241,  //0x71 = 113dBm
                
                [System.ComponentModel.Description("0x72 = 114dBm")]
                plus_114_dBm = 242,  //0x72 = 114dBm
                
                [System.ComponentModel.Description("0x73 = 115dBm")]
                plus_115_dBm = 243,  //0x73 = 115dBm
                
                [System.ComponentModel.Description("0x74 = 116dBm")]
                plus_116_dBm = 244,  //0x74 = 116dBm
                
                [System.ComponentModel.Description("0x75 = 117dBm")]
                plus_117_dBm = 245,  //0x75 = 117dBm
                
                [System.ComponentModel.Description("0x76 = 118dBm")]
                plus_118_dBm = 246,  //0x76 = 118dBm
                
                [System.ComponentModel.Description("0x77 = 119dBm")]
                plus_119_dBm = 247,  //0x77 = 119dBm
                
                [System.ComponentModel.Description("0x78 = 120dBm")]
                plus_120_dBm = 248,  //0x78 = 120dBm
                
                [System.ComponentModel.Description("0x79 = 121dBm")]
                plus_121_dBm = 249,  //0x79 = 121dBm
                
                [System.ComponentModel.Description("0x7A = 122dBm")]
                plus_122_dBm = 250,  //0x7A = 122dBm
                
                [System.ComponentModel.Description("0x7B = 123dBm")]
                plus_123_dBm = 251,  //0x7B = 123dBm
                
                [System.ComponentModel.Description("0x7C = 124dBm")]
                plus_124_dBm = 252,  //0x7C = 124dBm
                
                [System.ComponentModel.Description("0x7D = 125dBm")]
                plus_125_dBm = 253,  //0x7D = 125dBm
                
                /// <summary>
                /// Highest described member: 254 - 128 = 126 = 0x7E. The dBm value 127 has no
                /// member here either, matching DeltaEnum and the description table.
                /// </summary>
                [System.ComponentModel.Description("0x7E = 126dBm")]
                plus_126_dBm = 254,  //0x7E = 126dBm
                

                /// <summary>
                /// InvalidTxpowerValue = 255 takes the one integer in 0..255 that no reading uses.
                /// It has no Description, so it is the only member whose description lookup finds
                /// nothing. Since it sits at the byte maximum, any further member would need a
                /// value above 255.
                /// </summary>
                InvalidTxpowerValue = 255
            }
        }
    }
}
