/*
 * Translates between the values 0 to 3 and the four logical transport kinds of
 * LogicalTransportTypeEnum, and provides a display string and a fixed description table. Decoding
 * and encoding are mirrored exact-match chains, so 0 to 3 round-trip. Anything else becomes
 * InvalidLogicalTransportTypeValue, which encodes to uint.MaxValue.
 */
using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class LogicalTransportTypeInfo
    {
        /// <summary>
        /// Converts UInt32 to LogicalTransportTypeEnum
        /// </summary>
        /// <param name="value">UInt32 representation of LogicalTransportTypeEnum</param>
        /// <returns>LogicalTransportTypeEnum</returns>
        public static LogicalTransportTypeEnum ValueToLogicalTransportType(uint value)
        {
            // Values are compared as plain integers, not bit masks. For example, 2 decodes to
            // LE_CIS, and 4 or larger falls through to the sentinel.
            if (value == 0)
            {
                return LogicalTransportTypeEnum.BR_EDR_ACL;
            }
            else if (value == 1)
            {
                return LogicalTransportTypeEnum.XSCO;
            }
            else if (value == 2)
            {
                return LogicalTransportTypeEnum.LE_CIS;
            }
            else if (value == 3)
            {
                return LogicalTransportTypeEnum.LE_BIS;
            }
            else
            {
                return LogicalTransportTypeEnum.InvalidLogicalTransportTypeValue;
            }
        }

        /// <summary>
        /// Converts LogicalTransportTypeEnum to UInt32
        /// </summary>
        /// <param name="enumItem">LogicalTransportTypeEnum</param>
        /// <returns>UInt32 representation of LogicalTransportTypeEnum</returns>
        public static uint LogicalTransportTypeToValue(LogicalTransportTypeEnum enumItem)
        {
            // Reverses the decoder's table. The sentinel and any undefined enum value give
            // uint.MaxValue, which no valid input to ValueToLogicalTransportType produces.
            if (enumItem == LogicalTransportTypeEnum.BR_EDR_ACL)
            {
                return 0;
            }
            else if (enumItem == LogicalTransportTypeEnum.XSCO)
            {
                return 1;
            }
            else if (enumItem == LogicalTransportTypeEnum.LE_CIS)
            {
                return 2;
            }
            else if (enumItem == LogicalTransportTypeEnum.LE_BIS)
            {
                return 3;
            }
            else
            {
                return uint.MaxValue;
            }
        }

        /// <summary>
        /// Converts LogicalTransportTypeEnum to string
        /// </summary>
        /// <param name="enumItem">LogicalTransportTypeEnum</param>
        /// <returns>String representation of LogicalTransportTypeEnum</returns>
        public static string LogicalTransportTypeToString(LogicalTransportTypeEnum enumItem)
        {
            // Unlike EnhancedlogidInfo, these strings are readable labels rather than member
            // names, and XSCO covers both SCO and eSCO.
            if (enumItem == LogicalTransportTypeEnum.BR_EDR_ACL)
            {
                return "BR/EDR ACL";
            }
            else if (enumItem == LogicalTransportTypeEnum.XSCO)
            {
                return "BR/EDR SCO or eSCO";
            }
            else if (enumItem == LogicalTransportTypeEnum.LE_CIS)
            {
                return "LE CIS";
            }
            else if (enumItem == LogicalTransportTypeEnum.LE_BIS)
            {
                return "LE BIS";
            }
            else
            {
                return "Invalid LogicalTransportType Value";
            }
        }

        /// <summary>
        /// Prints the values in hex, 0x0 to 0x3, although the decoder compares decimal literals;
        /// the numbers are the same.
        /// </summary>
        public static string LogicalTransportTypeToDescription()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("0x0 = BR/EDR ACL");
            sb.AppendLine("0x1 = BR/EDR SCO or eSCO");
            sb.AppendLine("0x2 = LE CIS");
            sb.AppendLine("0x3 = LE BIS");
            return sb.ToString();
        }
    }
}
