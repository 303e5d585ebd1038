/*
 * Checks WLAN test parameters and converts between hex text and byte arrays. The two rate checks
 * inspect the enum name text and log every LDPC or STBC request made on an 802.11b or 802.11a
 * rate. The bandwidth check either returns quietly or throws. The converters parse a
 * dash-separated hex tone plan into bytes through a per-character helper, and format bytes back as
 * uppercase hex joined by dots or dashes. The methods share no state, and each works only on its
 * arguments apart from logging.
 */
using System;
using System.Management;
using System.Linq;
using System.Numerics;


using QC.QMSLPhone;

using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.TILib.InterfaceDefinitions;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
        /// <summary>
        /// Returns true when the rate cannot carry the requested coding or mode. Every check runs
        /// without returning early, so a rate given both LDPC and STBC logs two errors.
        /// </summary>
        private bool CheckRateParametersError(QC.QMSLPhone.Phone.WLAN_UniversalDataRate rate, bool ldpcRate, bool stbcMode)
        {
            bool err = false;
            String strRate = rate.ToString();

            // This is a substring test on the enum name, so only names containing "11B_" count as
            // 802.11b here.
            if (strRate.Contains("11B_"))
            {
                if (ldpcRate)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11B does not support LDPC");
                    err = true;
                }
                if (stbcMode)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11B does not support STBC");
                    err = true;
                }
                }

            // A name such as "11AC_..." or "11AX_..." does not contain "11A_", so those rates pass
            // this block.
            if (strRate.Equals("11A") || strRate.Contains("11A_"))
            {
                if (ldpcRate)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11A does not support LDPC");
                    err = true;
                }
                if (stbcMode)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11A does not support STBC");
                    err = true;
                }
            }

            return err;
        }


        /// <summary>
        /// This overload has the same logic as the QMSL overload but takes the WCNTester rate enum.
        /// Any change to the allowed combinations belongs in both.
        /// </summary>
        private bool CheckRateParametersError(RALNOZA.TILib.WCNTester.WLAN_RATE rate, bool ldpcRate, bool stbcMode)
        {
            bool err = false;
            String strRate = rate.ToString();

            if (strRate.Contains("11B_"))
            {
                if (ldpcRate)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11B does not support LDPC");
                    err = true;
                }
                if (stbcMode)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11B does not support STBC");
                    err = true;
                }
            }

            if (strRate.Equals("11A") || strRate.Contains("11A_"))
            {
                if (ldpcRate)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11A does not support LDPC");
                    err = true;
                }
                if (stbcMode)
                {
                    LogError("CheckRateParametersError() failed: IEEE 802.11A does not support STBC");
                    err = true;
                }
            }

            return err;
        }




        /// <summary>
        /// Each block returns only on an allowed value and otherwise falls through to the next
        /// block. A standard name that matches more than one substring therefore passes if any of
        /// its sets holds the bandwidth. Reaching the end throws a WCNCustomException with the
        /// value and the standard name.
        /// </summary>
        private void CheckWlanBandwidthError(RALNOZA.TILib.WCNTester.WLAN_STANDARD wlanStandard, Double channelBandwidthHz)
        {
            // The cast drops any fraction, so the values are compared as whole hertz. For example,
            // 20e6 matches 20000000, but 19999999.9 becomes 19999999 and matches no case.
            Int32 numChannelBandwidthHz = (Int32)channelBandwidthHz;
            String standard = wlanStandard.ToString();

            //IEEE 802.11a support only 5e6, 10e6, and 20e6 Hz
            if (standard.Contains("11A_"))
            {
                switch (numChannelBandwidthHz)
                {
                    case 5000000:
                    case 10000000:
                    case 20000000:
                        return;
                    default:
                        break;
                }
            }

            //IEEE 802.11b support only 20e6 and 22e6 Hz
            if (standard.Contains("11B"))
            {
                if (numChannelBandwidthHz == 22000000 || numChannelBandwidthHz == 20000000)
                {
                    return;
                }
            }

            //IEEE 802.11n support 5e6, 10e6, 20e6, and 40e6 Hz
            if (standard.Contains("11N"))
            {
                switch (numChannelBandwidthHz)
                {
                    case 5000000:
                    case 10000000:
                    case 20000000:
                    case 40000000:
                        return;
                    default:
                        break;
                }
            }

            //IEEE 802.11p support 5e6, 10e6, and 20e6 Hz
            if (standard.Contains("11P"))
            {
                switch (numChannelBandwidthHz)
                {
                    case 5000000:
                    case 10000000:
                    case 20000000:
                        return;
                    default:
                        break;
                }
            }

            //IEEE 802.11ac support  5e6, 10e6, 20e6, 40e6, 80e6, 160e6, and 165e6 Hz
            if (standard.Contains("11AC"))
            {
                switch (numChannelBandwidthHz)
                {
                    case 5000000:
                    case 10000000:
                    case 20000000:
                    case 40000000:
                    case 80000000:
                    case 160000000:
                    case 165000000:
                        return;
                    default:
                        break;
                }
            }

            //IEEE 802.11ax support  5e6, 10e6, 20e6, 40e6, 80e6, 160e6, and 165e6 Hz
            if (standard.Contains("11AX"))
            {
                switch (numChannelBandwidthHz)
                {
                    case 5000000:
                    case 10000000:
                    case 20000000:
                    case 40000000:
                    case 80000000:
                    case 160000000:
                    case 165000000:
                        return;
                    default:
                        break;
                }
            }

            //Continuous Wave support 0 because it is does NOT modulate
            if (standard.Contains("CW"))
            {
                // Only a bandwidth of exactly 0 passes for a name containing "CW".
                if (numChannelBandwidthHz == 0)
                {
                    return;
                }
            }

            //Throws exception if this function continued to this point
            throw new RALNOZA.TILib.WCNTester.WCNCustomException("CheckWlanBandwidthError() failed: The bandwidth Hz (" + channelBandwidthHz + ") does NOT match the WLAN standard (" + standard + ")");
        }


        /// <summary>
        /// Empty or null input gives an empty array. Dashes are removed, and an odd count gets a
        /// leading "0" so that every byte has two characters. Example: "1-2A-F" becomes "12AF",
        /// which gives two bytes, 0x12 and 0xAF. "ABC" becomes "0ABC", which gives 0x0A and 0xBC.
        /// </summary>
        private byte[] ConvertAsciiHexRuTonePlanToByteArray(System.String asciiHexTonePlan)
        {
            if (asciiHexTonePlan == null || asciiHexTonePlan.Length == 0)
            {
                return new byte[0];
            }

            //Removes dashes in string
            asciiHexTonePlan = asciiHexTonePlan.Replace("-", string.Empty);

            //Adds "0" to the beginning of the string if there were odd amount of characters (based on well-known bitwise function)
            if ((asciiHexTonePlan.Length & 1) != 0)
            {
                asciiHexTonePlan = "0" + asciiHexTonePlan;
            }

            byte[] retBytes = new byte[asciiHexTonePlan.Length >> 1]; //divide by 2 using well-known bitwise trick

            int inputIndex = 0;
            int outputIndex = 0;
            while (inputIndex < asciiHexTonePlan.Length)
            {
                // The pre-increment reads the second character of the pair as the low nibble. The
                // increment below then moves past it, so each pass uses exactly two characters.
                // The padding above keeps the index in range.
                retBytes[outputIndex] = (byte)((ConvertAsciiHexToInteger(asciiHexTonePlan[inputIndex]) << 4)
                    | ConvertAsciiHexToInteger(asciiHexTonePlan[++inputIndex]));
                inputIndex++;
                outputIndex++;
            }

            return retBytes;
        }

        private int ConvertAsciiHexToInteger(char asciiHexCharacter)
        {
            // The offsets rest on ASCII codes. Digits below 58 subtract 48, codes below 97 (such
            // as 'A'-'F') subtract 55, and lowercase letters subtract 87. For example, 'B' is 66 -
            // 55 = 11 and 'b' is 98 - 87 = 11. Any other character gives whatever the subtraction
            // yields.
            return asciiHexCharacter - (asciiHexCharacter < 58 ? 48 : (asciiHexCharacter < 97 ? 55 : 87));
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits and puts a dot between bytes. For example,
        /// {0x00, 0x1A, 0xFF} becomes "00.1A.FF". Null or empty input returns an empty string.
        /// </summary>
        private string ConvertByteArrayToAsciiHexMacAddress(byte[] hexBytes)
        {
            if (hexBytes == null || hexBytes.Length == 0)
            {
                return "";
            }

            string hexCharacters = "0123456789ABCDEF";
            // The size is two characters per byte plus one separator between each pair of bytes,
            // which is 3n - 1. For example, 6 bytes need 17 characters.
            char[] addressChars = new char[(hexBytes.Length << 1) + hexBytes.Length - 1];

            for (int inputIndex = 0, outputIndex = 0; inputIndex < hexBytes.Length; inputIndex++)
            {
                if (inputIndex != 0)
                {
                    addressChars[outputIndex++] = '.';
                }

                // The high nibble (shift right by 4) and the low nibble (mask with 15) each index
                // the digit table. For example, 0xAF gives 'A' and then 'F'.
                addressChars[outputIndex++] = hexCharacters[hexBytes[inputIndex] >> 4];
                addressChars[outputIndex++] = hexCharacters[hexBytes[inputIndex] & 15];
            }

            return new string(addressChars);
        }

        /// <summary>
        /// This uses the same layout as the dotted form but joins bytes with dashes. The tone-plan
        /// parser above strips dashes and accepts uppercase, so {0x12, 0xAF} becomes "12-AF" and
        /// parses back to the same two bytes.
        /// </summary>
        private string ConvertByteArrayToAsciiHexRuTonePlan(byte[] hexBytes)
        {
            if (hexBytes == null || hexBytes.Length == 0)
            {
                return "";
            }

            string hexCharacters = "0123456789ABCDEF";
            // The buffer holds 3n - 1 characters, sized exactly for n bytes of two digits each
            // plus n - 1 dashes.
            char[] addressChars = new char[(hexBytes.Length << 1) + hexBytes.Length - 1];

            for (int inputIndex = 0, outputIndex = 0; inputIndex < hexBytes.Length; inputIndex++)
            {
                if (inputIndex != 0)
                {
                    // No dash is written before the first byte. This keeps the string within the
                    // 3n - 1 buffer and leaves no leading or trailing separator.
                    addressChars[outputIndex++] = '-';
                }

                addressChars[outputIndex++] = hexCharacters[hexBytes[inputIndex] >> 4];
                addressChars[outputIndex++] = hexCharacters[hexBytes[inputIndex] & 15];
            }

            return new string(addressChars);
        }

    }
}
