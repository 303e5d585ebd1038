/*
 * Builds a fixed, human-readable legend that pairs every raw byte value of a current transmit
 * power level field with its meaning, one "hex = text" entry per line. The nested static method
 * takes no input and keeps no state: each call creates a new StringBuilder, appends the same
 * sequence of lines in the same order, and returns the joined text, so it can be called at any
 * time and from any caller without setup. Each byte is read as a signed two's-complement number of
 * dBm, except 0x7F, which stands for an unavailable level instead. Taken together, the entries
 * cover all 256 byte values exactly once: one unavailable marker, 128 negative levels and 127
 * zero-or-positive levels.
 */
using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// The Command Complete on HCI_LE_Enhanced_Read_Transmit_Power_Level command
    /// </summary>
    public partial class CommandCompleteForLeEnhancedReadTransmitPowerLevel : PacketBase			
    {           

        #region User Fields

        /// <summary>
        /// A nested class that holds the user fields
        /// </summary>
        public partial class UserFieldsWrapper
        {
            /// <summary>
            /// Current Transmit Power Level Info
            /// </summary>
            public static partial class CurrentTransmitPowerLevelInfo
            {
                /// <summary>
                /// description Current_Transmit_Power_Level
                /// </summary>            
                public static string CurrentTransmitPowerLevelToDescription()
                {
                    // A new builder is made on every call and the result is not cached, so all 256
                    // lines are rebuilt each time; callers that need the legend often can hold on
                    // to the returned string themselves, since the text never changes between
                    // calls.
                    System.Text.StringBuilder b = new System.Text.StringBuilder();
                    // The unavailable marker is listed first and kept apart from the numeric run
                    // below it. Read as a signed byte, 0x7F would be 127, but here it carries the
                    // unavailable meaning, so the legend has no 127dbm entry. Putting it first
                    // also leaves the numeric entries in one unbroken ascending run from -128 up
                    // to 126.
                    b.AppendLine("0x7F = Current transmit power level is unavailable");
                    // The negative half begins here. Bytes 0x80 through 0xFF are read as signed
                    // values, that is the unsigned value minus 256: 0x80 is 128, and 128 - 256
                    // gives -128. From here on, each line raises both the byte and the dBm figure
                    // by exactly one.
                    b.AppendLine("0x80 = -128dbm");
                    b.AppendLine("0x81 = -127dbm");
                    b.AppendLine("0x82 = -126dbm");
                    b.AppendLine("0x83 = -125dbm");
                    b.AppendLine("0x84 = -124dbm");
                    b.AppendLine("0x85 = -123dbm");
                    b.AppendLine("0x86 = -122dbm");
                    b.AppendLine("0x87 = -121dbm");
                    b.AppendLine("0x88 = -120dbm");
                    b.AppendLine("0x89 = -119dbm");
                    b.AppendLine("0x8A = -118dbm");
                    b.AppendLine("0x8B = -117dbm");
                    b.AppendLine("0x8C = -116dbm");
                    b.AppendLine("0x8D = -115dbm");
                    b.AppendLine("0x8E = -114dbm");
                    b.AppendLine("0x8F = -113dbm");
                    b.AppendLine("0x90 = -112dbm");
                    b.AppendLine("0x91 = -111dbm");
                    b.AppendLine("0x92 = -110dbm");
                    b.AppendLine("0x93 = -109dbm");
                    b.AppendLine("0x94 = -108dbm");
                    b.AppendLine("0x95 = -107dbm");
                    b.AppendLine("0x96 = -106dbm");
                    b.AppendLine("0x97 = -105dbm");
                    b.AppendLine("0x98 = -104dbm");
                    b.AppendLine("0x99 = -103dbm");
                    b.AppendLine("0x9A = -102dbm");
                    b.AppendLine("0x9B = -101dbm");
                    // Entries are not padded to a common width. The dBm text shrinks from three
                    // digits to two after this line, so a consumer that parses the legend should
                    // split each line on " = " rather than rely on fixed columns.
                    b.AppendLine("0x9C = -100dbm");
                    b.AppendLine("0x9D = -99dbm");
                    b.AppendLine("0x9E = -98dbm");
                    b.AppendLine("0x9F = -97dbm");
                    b.AppendLine("0xA0 = -96dbm");
                    b.AppendLine("0xA1 = -95dbm");
                    b.AppendLine("0xA2 = -94dbm");
                    b.AppendLine("0xA3 = -93dbm");
                    b.AppendLine("0xA4 = -92dbm");
                    b.AppendLine("0xA5 = -91dbm");
                    b.AppendLine("0xA6 = -90dbm");
                    b.AppendLine("0xA7 = -89dbm");
                    b.AppendLine("0xA8 = -88dbm");
                    b.AppendLine("0xA9 = -87dbm");
                    b.AppendLine("0xAA = -86dbm");
                    b.AppendLine("0xAB = -85dbm");
                    b.AppendLine("0xAC = -84dbm");
                    b.AppendLine("0xAD = -83dbm");
                    b.AppendLine("0xAE = -82dbm");
                    b.AppendLine("0xAF = -81dbm");
                    b.AppendLine("0xB0 = -80dbm");
                    b.AppendLine("0xB1 = -79dbm");
                    b.AppendLine("0xB2 = -78dbm");
                    b.AppendLine("0xB3 = -77dbm");
                    b.AppendLine("0xB4 = -76dbm");
                    b.AppendLine("0xB5 = -75dbm");
                    b.AppendLine("0xB6 = -74dbm");
                    b.AppendLine("0xB7 = -73dbm");
                    b.AppendLine("0xB8 = -72dbm");
                    b.AppendLine("0xB9 = -71dbm");
                    b.AppendLine("0xBA = -70dbm");
                    b.AppendLine("0xBB = -69dbm");
                    b.AppendLine("0xBC = -68dbm");
                    b.AppendLine("0xBD = -67dbm");
                    b.AppendLine("0xBE = -66dbm");
                    b.AppendLine("0xBF = -65dbm");
                    b.AppendLine("0xC0 = -64dbm");
                    b.AppendLine("0xC1 = -63dbm");
                    b.AppendLine("0xC2 = -62dbm");
                    b.AppendLine("0xC3 = -61dbm");
                    b.AppendLine("0xC4 = -60dbm");
                    b.AppendLine("0xC5 = -59dbm");
                    b.AppendLine("0xC6 = -58dbm");
                    b.AppendLine("0xC7 = -57dbm");
                    b.AppendLine("0xC8 = -56dbm");
                    b.AppendLine("0xC9 = -55dbm");
                    b.AppendLine("0xCA = -54dbm");
                    b.AppendLine("0xCB = -53dbm");
                    b.AppendLine("0xCC = -52dbm");
                    b.AppendLine("0xCD = -51dbm");
                    b.AppendLine("0xCE = -50dbm");
                    b.AppendLine("0xCF = -49dbm");
                    b.AppendLine("0xD0 = -48dbm");
                    b.AppendLine("0xD1 = -47dbm");
                    b.AppendLine("0xD2 = -46dbm");
                    b.AppendLine("0xD3 = -45dbm");
                    b.AppendLine("0xD4 = -44dbm");
                    b.AppendLine("0xD5 = -43dbm");
                    b.AppendLine("0xD6 = -42dbm");
                    b.AppendLine("0xD7 = -41dbm");
                    b.AppendLine("0xD8 = -40dbm");
                    b.AppendLine("0xD9 = -39dbm");
                    b.AppendLine("0xDA = -38dbm");
                    b.AppendLine("0xDB = -37dbm");
                    b.AppendLine("0xDC = -36dbm");
                    b.AppendLine("0xDD = -35dbm");
                    b.AppendLine("0xDE = -34dbm");
                    b.AppendLine("0xDF = -33dbm");
                    b.AppendLine("0xE0 = -32dbm");
                    b.AppendLine("0xE1 = -31dbm");
                    b.AppendLine("0xE2 = -30dbm");
                    b.AppendLine("0xE3 = -29dbm");
                    b.AppendLine("0xE4 = -28dbm");
                    b.AppendLine("0xE5 = -27dbm");
                    b.AppendLine("0xE6 = -26dbm");
                    b.AppendLine("0xE7 = -25dbm");
                    b.AppendLine("0xE8 = -24dbm");
                    b.AppendLine("0xE9 = -23dbm");
                    b.AppendLine("0xEA = -22dbm");
                    b.AppendLine("0xEB = -21dbm");
                    b.AppendLine("0xEC = -20dbm");
                    b.AppendLine("0xED = -19dbm");
                    b.AppendLine("0xEE = -18dbm");
                    b.AppendLine("0xEF = -17dbm");
                    b.AppendLine("0xF0 = -16dbm");
                    b.AppendLine("0xF1 = -15dbm");
                    b.AppendLine("0xF2 = -14dbm");
                    b.AppendLine("0xF3 = -13dbm");
                    b.AppendLine("0xF4 = -12dbm");
                    b.AppendLine("0xF5 = -11dbm");
                    // Worked example of the negative mapping: 0xF6 is 246 unsigned, and 246 - 256
                    // gives -10, matching the text on this line.
                    b.AppendLine("0xF6 = -10dbm");
                    b.AppendLine("0xF7 = -9dbm");
                    b.AppendLine("0xF8 = -8dbm");
                    b.AppendLine("0xF9 = -7dbm");
                    b.AppendLine("0xFA = -6dbm");
                    b.AppendLine("0xFB = -5dbm");
                    b.AppendLine("0xFC = -4dbm");
                    b.AppendLine("0xFD = -3dbm");
                    b.AppendLine("0xFE = -2dbm");
                    // 0xFF is 255 unsigned, and 255 - 256 gives -1. This is the last negative
                    // entry; the next byte value in signed order wraps round to zero.
                    b.AppendLine("0xFF = -1dbm");
                    // The non-negative half starts here, where byte and dBm are the same number.
                    // Hex is written without a leading zero, as "0x0" rather than "0x00", so
                    // values below 0x10 show one hex digit while all others show two; any lookup
                    // that matches a formatted byte against these lines must use the same style.
                    b.AppendLine("0x0 = 0dbm");
                    b.AppendLine("0x1 = 1dbm");
                    b.AppendLine("0x2 = 2dbm");
                    b.AppendLine("0x3 = 3dbm");
                    b.AppendLine("0x4 = 4dbm");
                    b.AppendLine("0x5 = 5dbm");
                    b.AppendLine("0x6 = 6dbm");
                    b.AppendLine("0x7 = 7dbm");
                    b.AppendLine("0x8 = 8dbm");
                    b.AppendLine("0x9 = 9dbm");
                    // For bytes 0x00 through 0x7E the decimal dBm equals the byte value directly,
                    // with no subtraction: 0xA is 10, so the text reads 10dbm.
                    b.AppendLine("0xA = 10dbm");
                    b.AppendLine("0xB = 11dbm");
                    b.AppendLine("0xC = 12dbm");
                    b.AppendLine("0xD = 13dbm");
                    b.AppendLine("0xE = 14dbm");
                    b.AppendLine("0xF = 15dbm");
                    // First two-digit hex value in the non-negative half; 0x10 is 16, and from
                    // here to the end every hex entry again has two digits, as in the negative
                    // half.
                    b.AppendLine("0x10 = 16dbm");
                    b.AppendLine("0x11 = 17dbm");
                    b.AppendLine("0x12 = 18dbm");
                    b.AppendLine("0x13 = 19dbm");
                    b.AppendLine("0x14 = 20dbm");
                    b.AppendLine("0x15 = 21dbm");
                    b.AppendLine("0x16 = 22dbm");
                    b.AppendLine("0x17 = 23dbm");
                    b.AppendLine("0x18 = 24dbm");
                    b.AppendLine("0x19 = 25dbm");
                    b.AppendLine("0x1A = 26dbm");
                    b.AppendLine("0x1B = 27dbm");
                    b.AppendLine("0x1C = 28dbm");
                    b.AppendLine("0x1D = 29dbm");
                    b.AppendLine("0x1E = 30dbm");
                    b.AppendLine("0x1F = 31dbm");
                    b.AppendLine("0x20 = 32dbm");
                    b.AppendLine("0x21 = 33dbm");
                    b.AppendLine("0x22 = 34dbm");
                    b.AppendLine("0x23 = 35dbm");
                    b.AppendLine("0x24 = 36dbm");
                    b.AppendLine("0x25 = 37dbm");
                    b.AppendLine("0x26 = 38dbm");
                    b.AppendLine("0x27 = 39dbm");
                    b.AppendLine("0x28 = 40dbm");
                    b.AppendLine("0x29 = 41dbm");
                    b.AppendLine("0x2A = 42dbm");
                    b.AppendLine("0x2B = 43dbm");
                    b.AppendLine("0x2C = 44dbm");
                    b.AppendLine("0x2D = 45dbm");
                    b.AppendLine("0x2E = 46dbm");
                    b.AppendLine("0x2F = 47dbm");
                    b.AppendLine("0x30 = 48dbm");
                    b.AppendLine("0x31 = 49dbm");
                    b.AppendLine("0x32 = 50dbm");
                    b.AppendLine("0x33 = 51dbm");
                    b.AppendLine("0x34 = 52dbm");
                    b.AppendLine("0x35 = 53dbm");
                    b.AppendLine("0x36 = 54dbm");
                    b.AppendLine("0x37 = 55dbm");
                    b.AppendLine("0x38 = 56dbm");
                    b.AppendLine("0x39 = 57dbm");
                    b.AppendLine("0x3A = 58dbm");
                    b.AppendLine("0x3B = 59dbm");
                    b.AppendLine("0x3C = 60dbm");
                    b.AppendLine("0x3D = 61dbm");
                    b.AppendLine("0x3E = 62dbm");
                    b.AppendLine("0x3F = 63dbm");
                    b.AppendLine("0x40 = 64dbm");
                    b.AppendLine("0x41 = 65dbm");
                    b.AppendLine("0x42 = 66dbm");
                    b.AppendLine("0x43 = 67dbm");
                    b.AppendLine("0x44 = 68dbm");
                    b.AppendLine("0x45 = 69dbm");
                    b.AppendLine("0x46 = 70dbm");
                    b.AppendLine("0x47 = 71dbm");
                    b.AppendLine("0x48 = 72dbm");
                    b.AppendLine("0x49 = 73dbm");
                    b.AppendLine("0x4A = 74dbm");
                    b.AppendLine("0x4B = 75dbm");
                    b.AppendLine("0x4C = 76dbm");
                    b.AppendLine("0x4D = 77dbm");
                    b.AppendLine("0x4E = 78dbm");
                    b.AppendLine("0x4F = 79dbm");
                    b.AppendLine("0x50 = 80dbm");
                    b.AppendLine("0x51 = 81dbm");
                    b.AppendLine("0x52 = 82dbm");
                    b.AppendLine("0x53 = 83dbm");
                    b.AppendLine("0x54 = 84dbm");
                    b.AppendLine("0x55 = 85dbm");
                    b.AppendLine("0x56 = 86dbm");
                    b.AppendLine("0x57 = 87dbm");
                    b.AppendLine("0x58 = 88dbm");
                    b.AppendLine("0x59 = 89dbm");
                    b.AppendLine("0x5A = 90dbm");
                    b.AppendLine("0x5B = 91dbm");
                    b.AppendLine("0x5C = 92dbm");
                    b.AppendLine("0x5D = 93dbm");
                    b.AppendLine("0x5E = 94dbm");
                    b.AppendLine("0x5F = 95dbm");
                    b.AppendLine("0x60 = 96dbm");
                    b.AppendLine("0x61 = 97dbm");
                    b.AppendLine("0x62 = 98dbm");
                    b.AppendLine("0x63 = 99dbm");
                    // The dBm text grows to three digits from here: 0x64 is 100. As above, the
                    // varying width means the lines do not line up in columns.
                    b.AppendLine("0x64 = 100dbm");
                    b.AppendLine("0x65 = 101dbm");
                    b.AppendLine("0x66 = 102dbm");
                    b.AppendLine("0x67 = 103dbm");
                    b.AppendLine("0x68 = 104dbm");
                    b.AppendLine("0x69 = 105dbm");
                    b.AppendLine("0x6A = 106dbm");
                    b.AppendLine("0x6B = 107dbm");
                    b.AppendLine("0x6C = 108dbm");
                    b.AppendLine("0x6D = 109dbm");
                    b.AppendLine("0x6E = 110dbm");
                    b.AppendLine("0x6F = 111dbm");
                    b.AppendLine("0x70 = 112dbm");
                    b.AppendLine("0x71 = 113dbm");
                    b.AppendLine("0x72 = 114dbm");
                    b.AppendLine("0x73 = 115dbm");
                    b.AppendLine("0x74 = 116dbm");
                    b.AppendLine("0x75 = 117dbm");
                    b.AppendLine("0x76 = 118dbm");
                    b.AppendLine("0x77 = 119dbm");
                    b.AppendLine("0x78 = 120dbm");
                    b.AppendLine("0x79 = 121dbm");
                    b.AppendLine("0x7A = 122dbm");
                    b.AppendLine("0x7B = 123dbm");
                    b.AppendLine("0x7C = 124dbm");
                    b.AppendLine("0x7D = 125dbm");
                    // 0x7E, which is 126, is the highest numeric level in the legend. The sequence
                    // stops here because the next byte, 0x7F, was already listed at the top with
                    // its unavailable meaning, which closes the full set of 256 values.
                    b.AppendLine("0x7E = 126dbm");
                    // ToString joins all appended lines into one string. AppendLine ends each line
                    // with Environment.NewLine, so the separator depends on the platform the
                    // program runs on, and the text ends with a trailing line break after the last
                    // entry; splitting the result on line breaks therefore yields an empty final
                    // element, which callers counting or indexing entries must skip.
                    return b.ToString();
                }                                 
            }
        }

        #endregion           
    }
}
