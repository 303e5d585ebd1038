/*
 * Builds a fixed text legend with one "hex code = meaning" line for each power-level code this
 * class handles. It takes no input and makes a new StringBuilder on every call, so no state is
 * shared and every call returns the same text. The hex codes are the numbers
 * ExtendedAdvertisingTxPowerToValue returns and ValueToExtendedAdvertisingTxPower accepts. The
 * text after "=" matches what ExtendedAdvertisingTxPowerToString returns for the same member.
 * Codes run from 0x0 to 0xFF with 0x80 left out, 255 lines in all.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System.Text;

    /// <summary>
    /// The ExtendedAdvertisingTxPowerInfo class.
    /// </summary>
    public static partial class ExtendedAdvertisingTxPowerInfo
    {
        /// <summary>
        /// ExtendedAdvertisingTxPowerToDescription
        /// </summary>
        public static string ExtendedAdvertisingTxPowerToDescription()
        {
            // The builder is local to the call, so concurrent calls never share it and nothing is
            // kept between calls.
            StringBuilder builder = new StringBuilder();

            // Lines are added in ascending code order. AppendLine ends each one with
            // Environment.NewLine, including the last, so splitting the result on line breaks
            // leaves an empty final piece. Hex digits are upper case and not zero-padded, so the
            // first code reads 0x0, not 0x00.
            builder.AppendLine("0x0 = 0dBm");
            builder.AppendLine("0x1 = 1dBm");
            builder.AppendLine("0x2 = 2dBm");
            builder.AppendLine("0x3 = 3dBm");
            builder.AppendLine("0x4 = 4dBm");
            builder.AppendLine("0x5 = 5dBm");
            builder.AppendLine("0x6 = 6dBm");
            // From 0x0 to 0x7E the dBm figure equals the code read as a plain number: 0x7 is 7 and
            // reads 7dBm.
            builder.AppendLine("0x7 = 7dBm");
            builder.AppendLine("0x8 = 8dBm");
            builder.AppendLine("0x9 = 9dBm");
            // Worked example: 0xA is 10, so the line reads 10dBm, and
            // ExtendedAdvertisingTxPowerToValue returns 10 for Tx_PWR_Level_10_dBm.
            builder.AppendLine("0xA = 10dBm");
            builder.AppendLine("0xB = 11dBm");
            builder.AppendLine("0xC = 12dBm");
            builder.AppendLine("0xD = 13dBm");
            builder.AppendLine("0xE = 14dBm");
            builder.AppendLine("0xF = 15dBm");
            // 0x10 is 16, the first code with two hex digits. The figure is still the code itself:
            // 1 × 16 + 0 = 16dBm.
            builder.AppendLine("0x10 = 16dBm");
            builder.AppendLine("0x11 = 17dBm");
            builder.AppendLine("0x12 = 18dBm");
            builder.AppendLine("0x13 = 19dBm");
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
            // 0x40 is 64, so the line reads 64dBm. Every code up to 0x7E has bit 7 clear, so
            // reading it as signed or unsigned gives the same number.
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
            // 0x7E = 126 is the highest positive level in the table. No line reads 127dBm, because
            // code 127 is used for the entry below.
            builder.AppendLine("0x7E = 126dBm");
            // 0x7F (127) is the only code with no dBm figure. ExtendedAdvertisingTxPowerToString
            // returns these same words for Host_has_no_preference, and ToValue returns 127 for
            // that member.
            builder.AppendLine("0x7F = Host has no preference");
            // The table jumps from 0x7F to 0x81, so 0x80 (128) has no line, and
            // ValueToExtendedAdvertisingTxPower maps 128 to the invalid member. From here on, the
            // figure is the code read as a two's-complement signed byte, which is the code minus
            // 256: 0x81 is 129, and 129 − 256 = −127, so the line reads −127dBm.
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
            // Worked example: 0x9D is 157, and 157 − 256 = −99, so the line reads −99dBm. ToValue
            // returns 157 for Tx_PWR_Level_MINUS_99_dBm.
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
            // 0xC0 is 192, and 192 − 256 = −64, so the line reads −64dBm.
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
            // 0xF0 is 240, and 240 − 256 = −16, so the line reads −16dBm.
            builder.AppendLine("0xF0 = -16dBm");
            builder.AppendLine("0xF1 = -15dBm");
            builder.AppendLine("0xF2 = -14dBm");
            builder.AppendLine("0xF3 = -13dBm");
            builder.AppendLine("0xF4 = -12dBm");
            builder.AppendLine("0xF5 = -11dBm");
            // 0xF6 is 246, and 246 − 256 = −10. This is the same byte ToValue returns for
            // Tx_PWR_Level_MINUS_10_dBm.
            builder.AppendLine("0xF6 = -10dBm");
            builder.AppendLine("0xF7 = -9dBm");
            builder.AppendLine("0xF8 = -8dBm");
            builder.AppendLine("0xF9 = -7dBm");
            builder.AppendLine("0xFA = -6dBm");
            builder.AppendLine("0xFB = -5dBm");
            builder.AppendLine("0xFC = -4dBm");
            builder.AppendLine("0xFD = -3dBm");
            builder.AppendLine("0xFE = -2dBm");
            // The last line is 0xFF = 255, which reads −1dBm because 255 − 256 = −1. No code above
            // 0xFF is listed, which matches the 0 to 255 range that
            // ValueToExtendedAdvertisingTxPower decodes.
            builder.AppendLine("0xFF = -1dBm");

            // The result is a new string each time and holds all 255 lines, each followed by a
            // line break.
            return builder.ToString();
        }
    }
}
