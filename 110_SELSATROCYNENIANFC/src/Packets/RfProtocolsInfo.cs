/*
 * Translates one-byte RF protocol codes to RfProtocolsEnum, back to a code, and to text. Decoding
 * gives codes 0x0 to 0x5 their own members, with 0x0 meaning UNKNOWN. It folds the remaining
 * one-byte codes into RFU or PROPRIETARY. Encoding returns one fixed code per member, and the four
 * methods hold no state and do not call each other.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    using System.Text;

    /// <summary>
    /// RF Protocols Info For NFC CLT
    /// </summary>
    public static class RfProtocolsInfo
    {
        /// <summary>
        /// value to enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static RfProtocolsEnum ValueToRfProtocols(uint value)
        {
            // Code 0x0 is a defined member, UNKNOWN, rather than an error; only values above 0xFF
            // produce InvalidRfProtocolsValue.
            if (value == 0x0)
                return RfProtocolsEnum.UNKNOWN;
            if (value == 0x1)
                return RfProtocolsEnum.PROTOCOL_T1T;
            if (value == 0x2)
                return RfProtocolsEnum.PROTOCOL_T2T;
            if (value == 0x3)
                return RfProtocolsEnum.PROTOCOL_T3T;
            if (value == 0x4)
                return RfProtocolsEnum.PROTOCOL_ISO_DEP;
            if (value == 0x5)
                return RfProtocolsEnum.PROTOCOL_NFC_DEP;
            // Codes 0x6 to 0x7F and 0xFF decode as RFU, and 0x80 to 0xFE decode as PROPRIETARY.
            if ((value >= 0x6) && (value <= 0x7F))
                return RfProtocolsEnum.RFU;
            if ((value >= 0x80) && (value <= 0xFE))
                return RfProtocolsEnum.PROPRIETARY;
            if (value == 0xFF)
                return RfProtocolsEnum.RFU;
            // For example, 0x100 fails every range test and ends here.
            return RfProtocolsEnum.InvalidRfProtocolsValue;
        }
        
        /// <summary>
        /// RF Protocols Description
        /// </summary>
        /// <returns></returns>
        public static string RfProtocolsToDescription()
        {
            // Same order and ranges as ValueToRfProtocols, so a change to either must be made in
            // both.
            StringBuilder sbDescription = new StringBuilder();
            sbDescription.AppendLine("0x0 = UNKNOWN");
            sbDescription.AppendLine("0x1 = PROTOCOL_T1T");
            sbDescription.AppendLine("0x2 = PROTOCOL_T2T");
            sbDescription.AppendLine("0x3 = PROTOCOL_T3T");
            sbDescription.AppendLine("0x4 = PROTOCOL_ISO_DEP");
            sbDescription.AppendLine("0x5 = PROTOCOL_NFC_DEP");
            sbDescription.AppendLine("0x6-0x7F = RFU");
            sbDescription.AppendLine("0x80-0xFE = PROPRIETARY");
            sbDescription.AppendLine("0xFF = RFU");
            return sbDescription.ToString();
        }

        /// <summary>
        /// enum to value
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static uint RfProtocolsToValue(RfProtocolsEnum enumItem)
        {
            // UNKNOWN encodes as 0x0, the same code that decodes back to it.
            if (enumItem == RfProtocolsEnum.UNKNOWN)
                return 0x0;
            if (enumItem == RfProtocolsEnum.PROTOCOL_T1T)
                return 0x1;
            if (enumItem == RfProtocolsEnum.PROTOCOL_T2T)
                return 0x2;
            if (enumItem == RfProtocolsEnum.PROTOCOL_T3T)
                return 0x3;
            if (enumItem == RfProtocolsEnum.PROTOCOL_ISO_DEP)
                return 0x4;
            if (enumItem == RfProtocolsEnum.PROTOCOL_NFC_DEP)
                return 0x5;
            // RFU encodes as 0x6, the first code of its lower range, so a decoded 0xFF comes back
            // as 0x6.
            if (enumItem == RfProtocolsEnum.RFU)
                return 0x6;
            if (enumItem == RfProtocolsEnum.PROPRIETARY)
                return 0x80;
            if (enumItem == RfProtocolsEnum.RFU)
                return 0xFF;
            // InvalidRfProtocolsValue and any member not matched above give 0xFFFFFFFF.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// RF Protocols To String
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string RfProtocolsToString(RfProtocolsEnum enumItem)
        {
            // Returns the member name, matching the description text.
            if (enumItem == RfProtocolsEnum.UNKNOWN)
                return "UNKNOWN";
            if (enumItem == RfProtocolsEnum.PROTOCOL_T1T)
                return "PROTOCOL_T1T";
            if (enumItem == RfProtocolsEnum.PROTOCOL_T2T)
                return "PROTOCOL_T2T";
            if (enumItem == RfProtocolsEnum.PROTOCOL_T3T)
                return "PROTOCOL_T3T";
            if (enumItem == RfProtocolsEnum.PROTOCOL_ISO_DEP)
                return "PROTOCOL_ISO_DEP";
            if (enumItem == RfProtocolsEnum.PROTOCOL_NFC_DEP)
                return "PROTOCOL_NFC_DEP";
            if (enumItem == RfProtocolsEnum.RFU)
                return "RFU";
            if (enumItem == RfProtocolsEnum.PROPRIETARY)
                return "PROPRIETARY";
            if (enumItem == RfProtocolsEnum.RFU)
                return "RFU";
            // Fallback for InvalidRfProtocolsValue or any unlisted member.
            return "Invalid RfProtocols Value";
        }
    }
}
