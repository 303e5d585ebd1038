/*
 * Builds a fixed, human-readable legend that pairs each single-byte hexadecimal code with a power
 * level in dBm, returned as one multi-line string. The mapping reads the byte as a signed
 * two's-complement value, so codes 0x80 through 0xFF stand for -128 to -1 dBm and codes 0x00
 * through 0x7E stand for 0 to 126 dBm. The only method takes no input and touches no shared state;
 * it rebuilds the same text from literals on every call. The rows are ordered by dBm value rather
 * than by byte value, so the table reads from the most negative level upward.
 */
using System;
using System.Text;
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// Contains the LL PowerChange Indication packet
    /// </summary>
    public partial class LlPowerChangeInd : PacketBase
    {
        #region UserFieldsWrapper

        /// <summary>
        /// Class that represents the UserField of the packet
        /// </summary>
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// Return the decoded Delta by descibed value
            /// </summary>
            public static partial class DeltaInfo
            {
                /// <summary>
                /// Opcode value to delta
                /// </summary>
                /// <returns>Full desctiption of opcode value to delta</returns>
                public static String DeltaToDescription()
                {
                    // A new builder is created on every call and nothing is cached, so each call
                    // allocates and returns a separate string with identical contents. AppendLine
                    // ends every row with Environment.NewLine, so the separator is "\r\n" or "\n"
                    // depending on the platform the code runs on.
                    StringBuilder sb = new StringBuilder();
                    // The first row is the lowest level. The rule for every row below is signed =
                    // byte - 256 when the byte is 0x80 or higher, and signed = byte otherwise.
                    // Here 0x80 is 128, and 128 - 256 = -128, giving "-128dBm". Each following row
                    // adds one to both the code and the dBm value, which keeps the table sorted by
                    // level.
                    sb.AppendLine("0x80 = -128dBm");
                    sb.AppendLine("0x81 = -127dBm");
                    sb.AppendLine("0x82 = -126dBm");
                    sb.AppendLine("0x83 = -125dBm");
                    sb.AppendLine("0x84 = -124dBm");
                    sb.AppendLine("0x85 = -123dBm");
                    sb.AppendLine("0x86 = -122dBm");
                    sb.AppendLine("0x87 = -121dBm");
                    sb.AppendLine("0x88 = -120dBm");
                    sb.AppendLine("0x89 = -119dBm");
                    sb.AppendLine("0x8A = -118dBm");
                    sb.AppendLine("0x8B = -117dBm");
                    sb.AppendLine("0x8C = -116dBm");
                    sb.AppendLine("0x8D = -115dBm");
                    sb.AppendLine("0x8E = -114dBm");
                    sb.AppendLine("0x8F = -113dBm");
                    // Worked check of the negative half: 0x90 is 144, and 144 - 256 = -112, which
                    // matches the text of this row. Any row added or edited in this half should
                    // satisfy the same subtraction.
                    sb.AppendLine("0x90 = -112dBm");
                    sb.AppendLine("0x91 = -111dBm");
                    sb.AppendLine("0x92 = -110dBm");
                    sb.AppendLine("0x93 = -109dBm");
                    sb.AppendLine("0x94 = -108dBm");
                    sb.AppendLine("0x95 = -107dBm");
                    sb.AppendLine("0x96 = -106dBm");
                    sb.AppendLine("0x97 = -105dBm");
                    sb.AppendLine("0x98 = -104dBm");
                    sb.AppendLine("0x99 = -103dBm");
                    sb.AppendLine("0x9A = -102dBm");
                    sb.AppendLine("0x9B = -101dBm");
                    sb.AppendLine("0x9C = -100dBm");
                    sb.AppendLine("0x9D = -99dBm");
                    sb.AppendLine("0x9E = -98dBm");
                    sb.AppendLine("0x9F = -97dBm");
                    // 0xA0 is 160, and 160 - 256 = -96. The codes in the negative half are always
                    // written with two uppercase hex digits, because every value from 0x80 to 0xFF
                    // needs two.
                    sb.AppendLine("0xA0 = -96dBm");
                    sb.AppendLine("0xA1 = -95dBm");
                    sb.AppendLine("0xA2 = -94dBm");
                    sb.AppendLine("0xA3 = -93dBm");
                    sb.AppendLine("0xA4 = -92dBm");
                    sb.AppendLine("0xA5 = -91dBm");
                    sb.AppendLine("0xA6 = -90dBm");
                    sb.AppendLine("0xA7 = -89dBm");
                    sb.AppendLine("0xA8 = -88dBm");
                    sb.AppendLine("0xA9 = -87dBm");
                    sb.AppendLine("0xAA = -86dBm");
                    sb.AppendLine("0xAB = -85dBm");
                    sb.AppendLine("0xAC = -84dBm");
                    sb.AppendLine("0xAD = -83dBm");
                    sb.AppendLine("0xAE = -82dBm");
                    sb.AppendLine("0xAF = -81dBm");
                    sb.AppendLine("0xB0 = -80dBm");
                    sb.AppendLine("0xB1 = -79dBm");
                    sb.AppendLine("0xB2 = -78dBm");
                    sb.AppendLine("0xB3 = -77dBm");
                    sb.AppendLine("0xB4 = -76dBm");
                    sb.AppendLine("0xB5 = -75dBm");
                    sb.AppendLine("0xB6 = -74dBm");
                    sb.AppendLine("0xB7 = -73dBm");
                    sb.AppendLine("0xB8 = -72dBm");
                    sb.AppendLine("0xB9 = -71dBm");
                    sb.AppendLine("0xBA = -70dBm");
                    sb.AppendLine("0xBB = -69dBm");
                    sb.AppendLine("0xBC = -68dBm");
                    sb.AppendLine("0xBD = -67dBm");
                    sb.AppendLine("0xBE = -66dBm");
                    sb.AppendLine("0xBF = -65dBm");
                    // Midpoint of the negative half: 0xC0 is 192, and 192 - 256 = -64, which is
                    // half of -128.
                    sb.AppendLine("0xC0 = -64dBm");
                    sb.AppendLine("0xC1 = -63dBm");
                    sb.AppendLine("0xC2 = -62dBm");
                    sb.AppendLine("0xC3 = -61dBm");
                    sb.AppendLine("0xC4 = -60dBm");
                    sb.AppendLine("0xC5 = -59dBm");
                    sb.AppendLine("0xC6 = -58dBm");
                    sb.AppendLine("0xC7 = -57dBm");
                    sb.AppendLine("0xC8 = -56dBm");
                    sb.AppendLine("0xC9 = -55dBm");
                    sb.AppendLine("0xCA = -54dBm");
                    sb.AppendLine("0xCB = -53dBm");
                    sb.AppendLine("0xCC = -52dBm");
                    sb.AppendLine("0xCD = -51dBm");
                    sb.AppendLine("0xCE = -50dBm");
                    sb.AppendLine("0xCF = -49dBm");
                    sb.AppendLine("0xD0 = -48dBm");
                    sb.AppendLine("0xD1 = -47dBm");
                    sb.AppendLine("0xD2 = -46dBm");
                    sb.AppendLine("0xD3 = -45dBm");
                    sb.AppendLine("0xD4 = -44dBm");
                    sb.AppendLine("0xD5 = -43dBm");
                    sb.AppendLine("0xD6 = -42dBm");
                    sb.AppendLine("0xD7 = -41dBm");
                    sb.AppendLine("0xD8 = -40dBm");
                    sb.AppendLine("0xD9 = -39dBm");
                    sb.AppendLine("0xDA = -38dBm");
                    sb.AppendLine("0xDB = -37dBm");
                    sb.AppendLine("0xDC = -36dBm");
                    sb.AppendLine("0xDD = -35dBm");
                    sb.AppendLine("0xDE = -34dBm");
                    sb.AppendLine("0xDF = -33dBm");
                    sb.AppendLine("0xE0 = -32dBm");
                    sb.AppendLine("0xE1 = -31dBm");
                    sb.AppendLine("0xE2 = -30dBm");
                    sb.AppendLine("0xE3 = -29dBm");
                    sb.AppendLine("0xE4 = -28dBm");
                    sb.AppendLine("0xE5 = -27dBm");
                    sb.AppendLine("0xE6 = -26dBm");
                    sb.AppendLine("0xE7 = -25dBm");
                    sb.AppendLine("0xE8 = -24dBm");
                    sb.AppendLine("0xE9 = -23dBm");
                    sb.AppendLine("0xEA = -22dBm");
                    sb.AppendLine("0xEB = -21dBm");
                    sb.AppendLine("0xEC = -20dBm");
                    sb.AppendLine("0xED = -19dBm");
                    sb.AppendLine("0xEE = -18dBm");
                    sb.AppendLine("0xEF = -17dBm");
                    // 0xF0 is 240, and 240 - 256 = -16. Sixteen rows remain before the sign
                    // changes.
                    sb.AppendLine("0xF0 = -16dBm");
                    sb.AppendLine("0xF1 = -15dBm");
                    sb.AppendLine("0xF2 = -14dBm");
                    sb.AppendLine("0xF3 = -13dBm");
                    sb.AppendLine("0xF4 = -12dBm");
                    sb.AppendLine("0xF5 = -11dBm");
                    sb.AppendLine("0xF6 = -10dBm");
                    sb.AppendLine("0xF7 = -9dBm");
                    sb.AppendLine("0xF8 = -8dBm");
                    sb.AppendLine("0xF9 = -7dBm");
                    sb.AppendLine("0xFA = -6dBm");
                    sb.AppendLine("0xFB = -5dBm");
                    sb.AppendLine("0xFC = -4dBm");
                    sb.AppendLine("0xFD = -3dBm");
                    sb.AppendLine("0xFE = -2dBm");
                    // 0xFF is 255, and 255 - 256 = -1. This is the last negative row. In two's
                    // complement the byte after 0xFF wraps to 0x00, so the table continues at zero
                    // in the next row, and the dBm ordering is kept without any gap.
                    sb.AppendLine("0xFF = -1dBm");
                    // From here on the byte value is used as is, because codes below 0x80 have the
                    // sign bit clear. The hex text is written without a leading zero, so the codes
                    // 0 to 15 appear as "0x0" through "0xF" instead of "0x00" through "0x0F". Text
                    // that parses or compares these codes has to allow both one- and two-digit
                    // forms.
                    sb.AppendLine("0x0 = 0dBm");
                    sb.AppendLine("0x1 = 1dBm");
                    sb.AppendLine("0x2 = 2dBm");
                    sb.AppendLine("0x3 = 3dBm");
                    sb.AppendLine("0x4 = 4dBm");
                    sb.AppendLine("0x5 = 5dBm");
                    sb.AppendLine("0x6 = 6dBm");
                    sb.AppendLine("0x7 = 7dBm");
                    sb.AppendLine("0x8 = 8dBm");
                    sb.AppendLine("0x9 = 9dBm");
                    // Hex letters are uppercase throughout, in both halves, for example 0xA for 10
                    // here and 0xAA for -86 earlier. Keep the same case when adding rows, so the
                    // text stays uniform.
                    sb.AppendLine("0xA = 10dBm");
                    sb.AppendLine("0xB = 11dBm");
                    sb.AppendLine("0xC = 12dBm");
                    sb.AppendLine("0xD = 13dBm");
                    sb.AppendLine("0xE = 14dBm");
                    sb.AppendLine("0xF = 15dBm");
                    // First positive code with two hex digits: 0x10 is 16. From this row to the
                    // end, each code has exactly two digits.
                    sb.AppendLine("0x10 = 16dBm");
                    sb.AppendLine("0x11 = 17dBm");
                    sb.AppendLine("0x12 = 18dBm");
                    sb.AppendLine("0x13 = 19dBm");
                    sb.AppendLine("0x14 = 20dBm");
                    sb.AppendLine("0x15 = 21dBm");
                    sb.AppendLine("0x16 = 22dBm");
                    sb.AppendLine("0x17 = 23dBm");
                    sb.AppendLine("0x18 = 24dBm");
                    sb.AppendLine("0x19 = 25dBm");
                    sb.AppendLine("0x1A = 26dBm");
                    sb.AppendLine("0x1B = 27dBm");
                    sb.AppendLine("0x1C = 28dBm");
                    sb.AppendLine("0x1D = 29dBm");
                    sb.AppendLine("0x1E = 30dBm");
                    sb.AppendLine("0x1F = 31dBm");
                    sb.AppendLine("0x20 = 32dBm");
                    sb.AppendLine("0x21 = 33dBm");
                    sb.AppendLine("0x22 = 34dBm");
                    sb.AppendLine("0x23 = 35dBm");
                    sb.AppendLine("0x24 = 36dBm");
                    sb.AppendLine("0x25 = 37dBm");
                    sb.AppendLine("0x26 = 38dBm");
                    sb.AppendLine("0x27 = 39dBm");
                    sb.AppendLine("0x28 = 40dBm");
                    sb.AppendLine("0x29 = 41dBm");
                    sb.AppendLine("0x2A = 42dBm");
                    sb.AppendLine("0x2B = 43dBm");
                    sb.AppendLine("0x2C = 44dBm");
                    sb.AppendLine("0x2D = 45dBm");
                    sb.AppendLine("0x2E = 46dBm");
                    sb.AppendLine("0x2F = 47dBm");
                    // Worked check of the positive half: 0x30 is 48, and the row shows 48dBm
                    // unchanged, because no subtraction applies below 0x80.
                    sb.AppendLine("0x30 = 48dBm");
                    sb.AppendLine("0x31 = 49dBm");
                    sb.AppendLine("0x32 = 50dBm");
                    sb.AppendLine("0x33 = 51dBm");
                    sb.AppendLine("0x34 = 52dBm");
                    sb.AppendLine("0x35 = 53dBm");
                    sb.AppendLine("0x36 = 54dBm");
                    sb.AppendLine("0x37 = 55dBm");
                    sb.AppendLine("0x38 = 56dBm");
                    sb.AppendLine("0x39 = 57dBm");
                    sb.AppendLine("0x3A = 58dBm");
                    sb.AppendLine("0x3B = 59dBm");
                    sb.AppendLine("0x3C = 60dBm");
                    sb.AppendLine("0x3D = 61dBm");
                    sb.AppendLine("0x3E = 62dBm");
                    sb.AppendLine("0x3F = 63dBm");
                    sb.AppendLine("0x40 = 64dBm");
                    sb.AppendLine("0x41 = 65dBm");
                    sb.AppendLine("0x42 = 66dBm");
                    sb.AppendLine("0x43 = 67dBm");
                    sb.AppendLine("0x44 = 68dBm");
                    sb.AppendLine("0x45 = 69dBm");
                    sb.AppendLine("0x46 = 70dBm");
                    sb.AppendLine("0x47 = 71dBm");
                    sb.AppendLine("0x48 = 72dBm");
                    sb.AppendLine("0x49 = 73dBm");
                    sb.AppendLine("0x4A = 74dBm");
                    sb.AppendLine("0x4B = 75dBm");
                    sb.AppendLine("0x4C = 76dBm");
                    sb.AppendLine("0x4D = 77dBm");
                    sb.AppendLine("0x4E = 78dBm");
                    sb.AppendLine("0x4F = 79dBm");
                    // 0x50 is 80, so the row reads 80dBm. The code and the level stay equal in
                    // decimal up to the last row.
                    sb.AppendLine("0x50 = 80dBm");
                    sb.AppendLine("0x51 = 81dBm");
                    sb.AppendLine("0x52 = 82dBm");
                    sb.AppendLine("0x53 = 83dBm");
                    sb.AppendLine("0x54 = 84dBm");
                    sb.AppendLine("0x55 = 85dBm");
                    sb.AppendLine("0x56 = 86dBm");
                    sb.AppendLine("0x57 = 87dBm");
                    sb.AppendLine("0x58 = 88dBm");
                    sb.AppendLine("0x59 = 89dBm");
                    sb.AppendLine("0x5A = 90dBm");
                    sb.AppendLine("0x5B = 91dBm");
                    sb.AppendLine("0x5C = 92dBm");
                    sb.AppendLine("0x5D = 93dBm");
                    sb.AppendLine("0x5E = 94dBm");
                    sb.AppendLine("0x5F = 95dBm");
                    // 0x60 is 96, the positive mirror of the 0xA0 = -96dBm row. The two values
                    // differ in byte value by 64, not 128, because of the wrap at 0xFF.
                    sb.AppendLine("0x60 = 96dBm");
                    sb.AppendLine("0x61 = 97dBm");
                    sb.AppendLine("0x62 = 98dBm");
                    sb.AppendLine("0x63 = 99dBm");
                    sb.AppendLine("0x64 = 100dBm");
                    sb.AppendLine("0x65 = 101dBm");
                    sb.AppendLine("0x66 = 102dBm");
                    sb.AppendLine("0x67 = 103dBm");
                    sb.AppendLine("0x68 = 104dBm");
                    sb.AppendLine("0x69 = 105dBm");
                    sb.AppendLine("0x6A = 106dBm");
                    sb.AppendLine("0x6B = 107dBm");
                    sb.AppendLine("0x6C = 108dBm");
                    sb.AppendLine("0x6D = 109dBm");
                    sb.AppendLine("0x6E = 110dBm");
                    sb.AppendLine("0x6F = 111dBm");
                    sb.AppendLine("0x70 = 112dBm");
                    sb.AppendLine("0x71 = 113dBm");
                    sb.AppendLine("0x72 = 114dBm");
                    sb.AppendLine("0x73 = 115dBm");
                    sb.AppendLine("0x74 = 116dBm");
                    sb.AppendLine("0x75 = 117dBm");
                    sb.AppendLine("0x76 = 118dBm");
                    sb.AppendLine("0x77 = 119dBm");
                    sb.AppendLine("0x78 = 120dBm");
                    sb.AppendLine("0x79 = 121dBm");
                    sb.AppendLine("0x7A = 122dBm");
                    sb.AppendLine("0x7B = 123dBm");
                    sb.AppendLine("0x7C = 124dBm");
                    sb.AppendLine("0x7D = 125dBm");
                    // Last row of the table: 0x7E is 126. The listing stops here, so across both
                    // halves the table holds 255 rows covering -128 to 126 dBm, and the code 0x7F
                    // has no row in this text. Because rows are written one by one rather than in
                    // a loop, any change to the range has to add or remove whole rows by hand.
                    sb.AppendLine("0x7E = 126dBm");
                    // The returned text holds all rows in the order they were appended and ends
                    // with a newline after the 0x7E row. As a result, splitting it on the line
                    // separator with String.Split yields a trailing empty element unless empty
                    // entries are removed.
                    return sb.ToString();

                }
            }
        }
        #endregion
    }
}
