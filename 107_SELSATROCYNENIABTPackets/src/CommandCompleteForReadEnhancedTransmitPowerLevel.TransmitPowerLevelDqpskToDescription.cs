/*
 * Produces a fixed, human-readable legend that pairs each listed raw byte value of the DQPSK
 * transmit power level field with its power in dBm. The single static method builds the text from
 * scratch on every call with a local StringBuilder, so it keeps no shared state and needs no call
 * order. Callers simply take the returned string, for example to show what the field's possible
 * values mean.
 */
using System.Text;

using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public partial class CommandCompleteForReadEnhancedTransmitPowerLevel : PacketBase
    {
        public partial class UserFieldsWrapper
        {
            public static partial class TransmitPowerLevelDqpskInfo
            {
                /// <summary>
                /// Takes no arguments and reads no packet data, so the result is always the same
                /// 121-line text. It describes the field's encoding as a whole rather than any
                /// received value.
                /// </summary>
                public static string TransmitPowerLevelDqpskToDescription()
                {
                    // A new builder on each call means concurrent callers never share a buffer.
                    // AppendLine ends each entry with Environment.NewLine, so line breaks follow
                    // the host platform.
                    StringBuilder sb = new StringBuilder();

                    // First block covers bytes 0x0 through 0x14, read as non-negative dBm equal to
                    // the byte itself; for example 0x7 is 7 dBm and 0xA is 10 dBm. Hex is written
                    // without zero padding.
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
                    sb.AppendLine("0xA = 10dBm");
                    sb.AppendLine("0xB = 11dBm");
                    sb.AppendLine("0xC = 12dBm");
                    sb.AppendLine("0xD = 13dBm");
                    sb.AppendLine("0xE = 14dBm");
                    sb.AppendLine("0xF = 15dBm");
                    // From 0x10 the hex digits and the decimal dBm figure no longer look alike:
                    // 0x10 is 16, and 0x14 = 20 dBm is the highest positive entry.
                    sb.AppendLine("0x10 = 16dBm");
                    sb.AppendLine("0x11 = 17dBm");
                    sb.AppendLine("0x12 = 18dBm");
                    sb.AppendLine("0x13 = 19dBm");
                    sb.AppendLine("0x14 = 20dBm");
                    // Second block reads the byte as a signed two's-complement value, that is, the
                    // byte minus 256. For example 0x9C is 156 - 256 = -100 dBm and 0xC8 is 200 -
                    // 256 = -56 dBm. Bytes 0x15 through 0x9B get no line in the text, so the
                    // listing jumps straight from 20 dBm to -100 dBm.
                    sb.AppendLine("0x9C = -100dBm");
                    sb.AppendLine("0x9D = -99dBm");
                    sb.AppendLine("0x9E = -98dBm");
                    sb.AppendLine("0x9F = -97dBm");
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
                    // Last entry: 0xFF is 255 - 256 = -1 dBm, which in signed order sits just
                    // below 0x0 = 0 dBm, closing the range from -100 to 20 dBm.
                    sb.AppendLine("0xFF = -1dBm");

                    // The returned string ends with a trailing newline from the final AppendLine.
                    // Callers that place it in a single-line label or compare it exactly must
                    // allow for that.
                    return sb.ToString();
                }
            }
        }
    }
}
