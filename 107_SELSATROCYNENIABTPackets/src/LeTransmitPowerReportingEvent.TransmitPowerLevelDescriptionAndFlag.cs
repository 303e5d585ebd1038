/*
 * Static helpers that turn numeric codes from a transmit power reporting event into readable text,
 * and convert a two-valued flag between its raw number and an enum. They sit in nested static
 * classes inside the packet's partial wrapper and read no packet fields, so they keep no state and
 * can be called in any order. The power level side only builds a fixed legend listing a meaning
 * for each byte value. The flag side has four parts: raw value to enum, enum back to raw value,
 * enum to display text, and a legend. The enum-to-value and value-to-enum conversions invert each
 * other for the two known codes, and send anything else to an invalid marker.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    using System.Text;
    using SELSATRO.Framework;

    public partial class LeTransmitPowerReportingEvent : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            public static partial class TransmitPowerLevelInfo
            {
                /// <summary>
                /// Builds a text legend of every power level byte code and its meaning, one code
                /// per line, and takes no input, so each call returns the same text. The listing
                /// has exactly 256 entries, one for each byte value from 0x00 to 0xFF, and no value
                /// appears twice. Entries are ordered for reading rather than by numeric value: the
                /// two special codes come first, then the negative range, then zero and the
                /// positive range. If a line is added or removed here, that one-entry-per-byte
                /// coverage breaks, so changes should replace lines rather than insert them.
                /// </summary>
                public static string TransmitPowerLevelToDescription()
                {
                    // A StringBuilder collects the 256 appends in one buffer. AppendLine ends each
                    // entry with Environment.NewLine, so line endings follow the host platform and
                    // the returned text ends with a trailing newline after the last entry.
                    StringBuilder strToReturn = new StringBuilder();

                    // The two codes just below 0x80 carry fixed meanings instead of a power value.
                    // They are listed first so a reader sees them before the numeric range. The
                    // numeric run at the end stops at 0x7D so that these two codes are not listed
                    // twice.
                    strToReturn.AppendLine("0x7E = Remote device is not managing power levels on this PHY");
                    strToReturn.AppendLine("0x7F = Transmit power level is not available");
                    // From here to 0xFF the byte is read as a signed value, raw minus 256. For
                    // example, 0x80 is 128 - 256 = -128 and 0xF6 is 246 - 256 = -10. Each line
                    // steps up by one code and one unit, so the run ends at 0xFF = -1.
                    strToReturn.AppendLine("0x80 = -128dbm");
                    strToReturn.AppendLine("0x81 = -127dbm");
                    strToReturn.AppendLine("0x82 = -126dbm");
                    strToReturn.AppendLine("0x83 = -125dbm");
                    strToReturn.AppendLine("0x84 = -124dbm");
                    strToReturn.AppendLine("0x85 = -123dbm");
                    strToReturn.AppendLine("0x86 = -122dbm");
                    strToReturn.AppendLine("0x87 = -121dbm");
                    strToReturn.AppendLine("0x88 = -120dbm");
                    strToReturn.AppendLine("0x89 = -119dbm");
                    strToReturn.AppendLine("0x8A = -118dbm");
                    strToReturn.AppendLine("0x8B = -117dbm");
                    strToReturn.AppendLine("0x8C = -116dbm");
                    strToReturn.AppendLine("0x8D = -115dbm");
                    strToReturn.AppendLine("0x8E = -114dbm");
                    strToReturn.AppendLine("0x8F = -113dbm");
                    strToReturn.AppendLine("0x90 = -112dbm");
                    strToReturn.AppendLine("0x91 = -111dbm");
                    strToReturn.AppendLine("0x92 = -110dbm");
                    strToReturn.AppendLine("0x93 = -109dbm");
                    strToReturn.AppendLine("0x94 = -108dbm");
                    strToReturn.AppendLine("0x95 = -107dbm");
                    strToReturn.AppendLine("0x96 = -106dbm");
                    strToReturn.AppendLine("0x97 = -105dbm");
                    strToReturn.AppendLine("0x98 = -104dbm");
                    strToReturn.AppendLine("0x99 = -103dbm");
                    strToReturn.AppendLine("0x9A = -102dbm");
                    strToReturn.AppendLine("0x9B = -101dbm");
                    strToReturn.AppendLine("0x9C = -100dbm");
                    strToReturn.AppendLine("0x9D = -99dbm");
                    strToReturn.AppendLine("0x9E = -98dbm");
                    strToReturn.AppendLine("0x9F = -97dbm");
                    strToReturn.AppendLine("0xA0 = -96dbm");
                    strToReturn.AppendLine("0xA1 = -95dbm");
                    strToReturn.AppendLine("0xA2 = -94dbm");
                    strToReturn.AppendLine("0xA3 = -93dbm");
                    strToReturn.AppendLine("0xA4 = -92dbm");
                    strToReturn.AppendLine("0xA5 = -91dbm");
                    strToReturn.AppendLine("0xA6 = -90dbm");
                    strToReturn.AppendLine("0xA7 = -89dbm");
                    strToReturn.AppendLine("0xA8 = -88dbm");
                    strToReturn.AppendLine("0xA9 = -87dbm");
                    strToReturn.AppendLine("0xAA = -86dbm");
                    strToReturn.AppendLine("0xAB = -85dbm");
                    strToReturn.AppendLine("0xAC = -84dbm");
                    strToReturn.AppendLine("0xAD = -83dbm");
                    strToReturn.AppendLine("0xAE = -82dbm");
                    strToReturn.AppendLine("0xAF = -81dbm");
                    strToReturn.AppendLine("0xB0 = -80dbm");
                    strToReturn.AppendLine("0xB1 = -79dbm");
                    strToReturn.AppendLine("0xB2 = -78dbm");
                    strToReturn.AppendLine("0xB3 = -77dbm");
                    strToReturn.AppendLine("0xB4 = -76dbm");
                    strToReturn.AppendLine("0xB5 = -75dbm");
                    strToReturn.AppendLine("0xB6 = -74dbm");
                    strToReturn.AppendLine("0xB7 = -73dbm");
                    strToReturn.AppendLine("0xB8 = -72dbm");
                    strToReturn.AppendLine("0xB9 = -71dbm");
                    strToReturn.AppendLine("0xBA = -70dbm");
                    strToReturn.AppendLine("0xBB = -69dbm");
                    strToReturn.AppendLine("0xBC = -68dbm");
                    strToReturn.AppendLine("0xBD = -67dbm");
                    strToReturn.AppendLine("0xBE = -66dbm");
                    strToReturn.AppendLine("0xBF = -65dbm");
                    strToReturn.AppendLine("0xC0 = -64dbm");
                    strToReturn.AppendLine("0xC1 = -63dbm");
                    strToReturn.AppendLine("0xC2 = -62dbm");
                    strToReturn.AppendLine("0xC3 = -61dbm");
                    strToReturn.AppendLine("0xC4 = -60dbm");
                    strToReturn.AppendLine("0xC5 = -59dbm");
                    strToReturn.AppendLine("0xC6 = -58dbm");
                    strToReturn.AppendLine("0xC7 = -57dbm");
                    strToReturn.AppendLine("0xC8 = -56dbm");
                    strToReturn.AppendLine("0xC9 = -55dbm");
                    strToReturn.AppendLine("0xCA = -54dbm");
                    strToReturn.AppendLine("0xCB = -53dbm");
                    strToReturn.AppendLine("0xCC = -52dbm");
                    strToReturn.AppendLine("0xCD = -51dbm");
                    strToReturn.AppendLine("0xCE = -50dbm");
                    strToReturn.AppendLine("0xCF = -49dbm");
                    strToReturn.AppendLine("0xD0 = -48dbm");
                    strToReturn.AppendLine("0xD1 = -47dbm");
                    strToReturn.AppendLine("0xD2 = -46dbm");
                    strToReturn.AppendLine("0xD3 = -45dbm");
                    strToReturn.AppendLine("0xD4 = -44dbm");
                    strToReturn.AppendLine("0xD5 = -43dbm");
                    strToReturn.AppendLine("0xD6 = -42dbm");
                    strToReturn.AppendLine("0xD7 = -41dbm");
                    strToReturn.AppendLine("0xD8 = -40dbm");
                    strToReturn.AppendLine("0xD9 = -39dbm");
                    strToReturn.AppendLine("0xDA = -38dbm");
                    strToReturn.AppendLine("0xDB = -37dbm");
                    strToReturn.AppendLine("0xDC = -36dbm");
                    strToReturn.AppendLine("0xDD = -35dbm");
                    strToReturn.AppendLine("0xDE = -34dbm");
                    strToReturn.AppendLine("0xDF = -33dbm");
                    strToReturn.AppendLine("0xE0 = -32dbm");
                    strToReturn.AppendLine("0xE1 = -31dbm");
                    strToReturn.AppendLine("0xE2 = -30dbm");
                    strToReturn.AppendLine("0xE3 = -29dbm");
                    strToReturn.AppendLine("0xE4 = -28dbm");
                    strToReturn.AppendLine("0xE5 = -27dbm");
                    strToReturn.AppendLine("0xE6 = -26dbm");
                    strToReturn.AppendLine("0xE7 = -25dbm");
                    strToReturn.AppendLine("0xE8 = -24dbm");
                    strToReturn.AppendLine("0xE9 = -23dbm");
                    strToReturn.AppendLine("0xEA = -22dbm");
                    strToReturn.AppendLine("0xEB = -21dbm");
                    strToReturn.AppendLine("0xEC = -20dbm");
                    strToReturn.AppendLine("0xED = -19dbm");
                    strToReturn.AppendLine("0xEE = -18dbm");
                    strToReturn.AppendLine("0xEF = -17dbm");
                    strToReturn.AppendLine("0xF0 = -16dbm");
                    strToReturn.AppendLine("0xF1 = -15dbm");
                    strToReturn.AppendLine("0xF2 = -14dbm");
                    strToReturn.AppendLine("0xF3 = -13dbm");
                    strToReturn.AppendLine("0xF4 = -12dbm");
                    strToReturn.AppendLine("0xF5 = -11dbm");
                    strToReturn.AppendLine("0xF6 = -10dbm");
                    strToReturn.AppendLine("0xF7 = -9dbm");
                    strToReturn.AppendLine("0xF8 = -8dbm");
                    strToReturn.AppendLine("0xF9 = -7dbm");
                    strToReturn.AppendLine("0xFA = -6dbm");
                    strToReturn.AppendLine("0xFB = -5dbm");
                    strToReturn.AppendLine("0xFC = -4dbm");
                    strToReturn.AppendLine("0xFD = -3dbm");
                    strToReturn.AppendLine("0xFE = -2dbm");
                    strToReturn.AppendLine("0xFF = -1dbm");
                    // At zero the listing wraps around and positive values map straight to their
                    // number, so 0x14 = 20. Codes here are written in uppercase hex without zero
                    // padding, for example 0x0 and 0xA rather than 0x00 and 0x0A. Any code that
                    // parses or matches this text has to expect that form.
                    strToReturn.AppendLine("0x0 = 0dbm");
                    strToReturn.AppendLine("0x1 = 1dbm");
                    strToReturn.AppendLine("0x2 = 2dbm");
                    strToReturn.AppendLine("0x3 = 3dbm");
                    strToReturn.AppendLine("0x4 = 4dbm");
                    strToReturn.AppendLine("0x5 = 5dbm");
                    strToReturn.AppendLine("0x6 = 6dbm");
                    strToReturn.AppendLine("0x7 = 7dbm");
                    strToReturn.AppendLine("0x8 = 8dbm");
                    strToReturn.AppendLine("0x9 = 9dbm");
                    strToReturn.AppendLine("0xA = 10dbm");
                    strToReturn.AppendLine("0xB = 11dbm");
                    strToReturn.AppendLine("0xC = 12dbm");
                    strToReturn.AppendLine("0xD = 13dbm");
                    strToReturn.AppendLine("0xE = 14dbm");
                    strToReturn.AppendLine("0xF = 15dbm");
                    strToReturn.AppendLine("0x10 = 16dbm");
                    strToReturn.AppendLine("0x11 = 17dbm");
                    strToReturn.AppendLine("0x12 = 18dbm");
                    strToReturn.AppendLine("0x13 = 19dbm");
                    strToReturn.AppendLine("0x14 = 20dbm");
                    strToReturn.AppendLine("0x15 = 21dbm");
                    strToReturn.AppendLine("0x16 = 22dbm");
                    strToReturn.AppendLine("0x17 = 23dbm");
                    strToReturn.AppendLine("0x18 = 24dbm");
                    strToReturn.AppendLine("0x19 = 25dbm");
                    strToReturn.AppendLine("0x1A = 26dbm");
                    strToReturn.AppendLine("0x1B = 27dbm");
                    strToReturn.AppendLine("0x1C = 28dbm");
                    strToReturn.AppendLine("0x1D = 29dbm");
                    strToReturn.AppendLine("0x1E = 30dbm");
                    strToReturn.AppendLine("0x1F = 31dbm");
                    strToReturn.AppendLine("0x20 = 32dbm");
                    strToReturn.AppendLine("0x21 = 33dbm");
                    strToReturn.AppendLine("0x22 = 34dbm");
                    strToReturn.AppendLine("0x23 = 35dbm");
                    strToReturn.AppendLine("0x24 = 36dbm");
                    strToReturn.AppendLine("0x25 = 37dbm");
                    strToReturn.AppendLine("0x26 = 38dbm");
                    strToReturn.AppendLine("0x27 = 39dbm");
                    strToReturn.AppendLine("0x28 = 40dbm");
                    strToReturn.AppendLine("0x29 = 41dbm");
                    strToReturn.AppendLine("0x2A = 42dbm");
                    strToReturn.AppendLine("0x2B = 43dbm");
                    strToReturn.AppendLine("0x2C = 44dbm");
                    strToReturn.AppendLine("0x2D = 45dbm");
                    strToReturn.AppendLine("0x2E = 46dbm");
                    strToReturn.AppendLine("0x2F = 47dbm");
                    strToReturn.AppendLine("0x30 = 48dbm");
                    strToReturn.AppendLine("0x31 = 49dbm");
                    strToReturn.AppendLine("0x32 = 50dbm");
                    strToReturn.AppendLine("0x33 = 51dbm");
                    strToReturn.AppendLine("0x34 = 52dbm");
                    strToReturn.AppendLine("0x35 = 53dbm");
                    strToReturn.AppendLine("0x36 = 54dbm");
                    strToReturn.AppendLine("0x37 = 55dbm");
                    strToReturn.AppendLine("0x38 = 56dbm");
                    strToReturn.AppendLine("0x39 = 57dbm");
                    strToReturn.AppendLine("0x3A = 58dbm");
                    strToReturn.AppendLine("0x3B = 59dbm");
                    strToReturn.AppendLine("0x3C = 60dbm");
                    strToReturn.AppendLine("0x3D = 61dbm");
                    strToReturn.AppendLine("0x3E = 62dbm");
                    strToReturn.AppendLine("0x3F = 63dbm");
                    strToReturn.AppendLine("0x40 = 64dbm");
                    strToReturn.AppendLine("0x41 = 65dbm");
                    strToReturn.AppendLine("0x42 = 66dbm");
                    strToReturn.AppendLine("0x43 = 67dbm");
                    strToReturn.AppendLine("0x44 = 68dbm");
                    strToReturn.AppendLine("0x45 = 69dbm");
                    strToReturn.AppendLine("0x46 = 70dbm");
                    strToReturn.AppendLine("0x47 = 71dbm");
                    strToReturn.AppendLine("0x48 = 72dbm");
                    strToReturn.AppendLine("0x49 = 73dbm");
                    strToReturn.AppendLine("0x4A = 74dbm");
                    strToReturn.AppendLine("0x4B = 75dbm");
                    strToReturn.AppendLine("0x4C = 76dbm");
                    strToReturn.AppendLine("0x4D = 77dbm");
                    strToReturn.AppendLine("0x4E = 78dbm");
                    strToReturn.AppendLine("0x4F = 79dbm");
                    strToReturn.AppendLine("0x50 = 80dbm");
                    strToReturn.AppendLine("0x51 = 81dbm");
                    strToReturn.AppendLine("0x52 = 82dbm");
                    strToReturn.AppendLine("0x53 = 83dbm");
                    strToReturn.AppendLine("0x54 = 84dbm");
                    strToReturn.AppendLine("0x55 = 85dbm");
                    strToReturn.AppendLine("0x56 = 86dbm");
                    strToReturn.AppendLine("0x57 = 87dbm");
                    strToReturn.AppendLine("0x58 = 88dbm");
                    strToReturn.AppendLine("0x59 = 89dbm");
                    strToReturn.AppendLine("0x5A = 90dbm");
                    strToReturn.AppendLine("0x5B = 91dbm");
                    strToReturn.AppendLine("0x5C = 92dbm");
                    strToReturn.AppendLine("0x5D = 93dbm");
                    strToReturn.AppendLine("0x5E = 94dbm");
                    strToReturn.AppendLine("0x5F = 95dbm");
                    strToReturn.AppendLine("0x60 = 96dbm");
                    strToReturn.AppendLine("0x61 = 97dbm");
                    strToReturn.AppendLine("0x62 = 98dbm");
                    strToReturn.AppendLine("0x63 = 99dbm");
                    strToReturn.AppendLine("0x64 = 100dbm");
                    strToReturn.AppendLine("0x65 = 101dbm");
                    strToReturn.AppendLine("0x66 = 102dbm");
                    strToReturn.AppendLine("0x67 = 103dbm");
                    strToReturn.AppendLine("0x68 = 104dbm");
                    strToReturn.AppendLine("0x69 = 105dbm");
                    strToReturn.AppendLine("0x6A = 106dbm");
                    strToReturn.AppendLine("0x6B = 107dbm");
                    strToReturn.AppendLine("0x6C = 108dbm");
                    strToReturn.AppendLine("0x6D = 109dbm");
                    strToReturn.AppendLine("0x6E = 110dbm");
                    strToReturn.AppendLine("0x6F = 111dbm");
                    strToReturn.AppendLine("0x70 = 112dbm");
                    strToReturn.AppendLine("0x71 = 113dbm");
                    strToReturn.AppendLine("0x72 = 114dbm");
                    strToReturn.AppendLine("0x73 = 115dbm");
                    strToReturn.AppendLine("0x74 = 116dbm");
                    strToReturn.AppendLine("0x75 = 117dbm");
                    strToReturn.AppendLine("0x76 = 118dbm");
                    strToReturn.AppendLine("0x77 = 119dbm");
                    strToReturn.AppendLine("0x78 = 120dbm");
                    strToReturn.AppendLine("0x79 = 121dbm");
                    strToReturn.AppendLine("0x7A = 122dbm");
                    strToReturn.AppendLine("0x7B = 123dbm");
                    strToReturn.AppendLine("0x7C = 124dbm");
                    // 0x7D = 125 is the last numeric entry. The next two codes, 0x7E and 0x7F,
                    // were already listed at the top with their special meanings, which completes
                    // the 256-value coverage.
                    strToReturn.AppendLine("0x7D = 125dbm");

                    // Nothing is cached, so every call rebuilds the full string from scratch.
                    // Callers that need it often may want to hold on to the result.
                    return strToReturn.ToString();
                }
            }

            /// <summary>
            /// Conversions for the flag field. Only two codes are known, 0x1 for minimum level and
            /// 0x2 for maximum level. Unknown input goes to the InvalidTransmitPowerLevelFlagValue
            /// member in one direction and to uint.MaxValue in the other. A new flag code must be
            /// added to all four methods below, or they will disagree about which codes are valid.
            /// </summary>
            public static class TransmitPowerLevelFlagInfo
            {
                /// <summary>
                /// Maps a raw flag number to the enum by exact comparison. Only 1 and 2 are
                /// recognised. For example, 2 gives max_level, while 0, 3 or uint.MaxValue all fall
                /// through to InvalidTransmitPowerLevelFlagValue. The result is a marker value that
                /// callers should check for, not an exception.
                /// </summary>
                public static TransmitPowerLevelFlagEnum ValueToTransmitPowerLevelFlag(uint value)
                {
                	// The comparisons use the full uint, with no masking. A value carrying extra
                	// high bits, such as 0x101, therefore does not match 0x1 and is reported as
                	// invalid.
                	if(value == 0x1)
                	{
                		return TransmitPowerLevelFlagEnum.min_level;
                	}
                	else if(value == 0x2)
                	{
                		return TransmitPowerLevelFlagEnum.max_level;
                	}
                	else
                	{
                		return TransmitPowerLevelFlagEnum.InvalidTransmitPowerLevelFlagValue;
                	}
                }
                
                /// <summary>
                /// Reverse of ValueToTransmitPowerLevelFlag for the two known members. min_level
                /// gives 0x1 and max_level gives 0x2.
                /// </summary>
                public static uint TransmitPowerLevelFlagToValue(TransmitPowerLevelFlagEnum enumItem)
                {
            		switch (enumItem)
            		{
            			case TransmitPowerLevelFlagEnum.min_level:
            				return 0x1;
            			case TransmitPowerLevelFlagEnum.max_level:
            				return 0x2;
            			// The invalid member and any other enum value, including integers cast to
            			// the enum type, return uint.MaxValue. Passing uint.MaxValue back into
            			// ValueToTransmitPowerLevelFlag yields InvalidTransmitPowerLevelFlagValue,
            			// so an invalid flag stays invalid through a round trip instead of turning
            			// into a valid code.
            			default:
            				return uint.MaxValue;
            		}
				}
				
				/// <summary>
				/// Gives the display sentence for a flag. The two known texts are the same wording
				/// that TransmitPowerLevelFlagToDescription prints after each code. Editing one
				/// without the other makes the single-value text and the legend disagree.
				/// </summary>
				public static string TransmitPowerLevelFlagToString(TransmitPowerLevelFlagEnum enumItem)
                {
            		switch (enumItem)
            		{
            			case TransmitPowerLevelFlagEnum.min_level:
            				return "Transmit power level is at minimum level";
            			case TransmitPowerLevelFlagEnum.max_level:
            				return "Transmit power level is at maximum level";
            			// Reached for InvalidTransmitPowerLevelFlagValue and for any unnamed value
            			// cast to the enum. It returns a fixed message rather than throwing, so
            			// callers can always print something.
            			default:
            				return "Invalid TransmitPowerLevelFlag Value";
            		}
                }

                /// <summary>
                /// Builds a fixed legend of the known flag codes in the same "code = meaning" form
                /// as the power level legend, with one line per code and a trailing newline. It
                /// lists only 0x1 and 0x2 and has no entry for the invalid marker. That matches the
                /// fact that only these two raw values are accepted by
                /// ValueToTransmitPowerLevelFlag.
                /// </summary>
                public static string TransmitPowerLevelFlagToDescription()
                {
                    StringBuilder strToReturn = new StringBuilder();

                    strToReturn.AppendLine("0x1 = Transmit power level is at minimum level");
                    strToReturn.AppendLine("0x2 = Transmit power level is at maximum level");

                    return strToReturn.ToString();
                }
            }
        }
    }
}
