/*
 * Translates one-byte bit-rate codes to and from BitRatesEnum members and to display text.
 * ValueToBitRates classifies a raw code by exact match or by range. BitRatesToValue returns one
 * fixed code per member, and BitRatesToString and BitRatesToDescription only format names. The
 * methods share no state and can be called in any order. Decoding followed by encoding returns the
 * original code only for 0x0 to 0x6, because whole ranges collapse into RFU or PROPRIETARY.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    using System.Text;
    
    /// <summary>
    /// Rf Bit Rates Info For NFC CLT
    /// </summary>
    public static class BitRatesInfo
    {
        /// <summary>
        /// value to enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static BitRatesEnum ValueToBitRates(uint value)
        {
            // Tests run top to bottom and the first match wins; codes 0x0 to 0x6 each get their
            // own member, so 0x3 gives NFC_BIT_RATE_848.
            if (value == 0x0)
                return BitRatesEnum.NFC_BIT_RATE_106;
            if (value == 0x1)
                return BitRatesEnum.NFC_BIT_RATE_212;
            if (value == 0x2)
                return BitRatesEnum.NFC_BIT_RATE_424;
            if (value == 0x3)
                return BitRatesEnum.NFC_BIT_RATE_848;
            if (value == 0x4)
                return BitRatesEnum.NFC_BIT_RATE_1695;
            if (value == 0x5)
                return BitRatesEnum.NFC_BIT_RATE_3390;
            if (value == 0x6)
                return BitRatesEnum.NFC_BIT_RATE_6780;
            // A whole range decodes to one member: 0x40 and 0x7F both give RFU, and 0xA0 gives
            // PROPRIETARY.
            if ((value >= 0x7) && (value <= 0x7F))
                return BitRatesEnum.RFU;
            if ((value >= 0x80) && (value <= 0xFE))
                return BitRatesEnum.PROPRIETARY;
            if (value == 0xFF)
                return BitRatesEnum.RFU;
            // Only values above 0xFF reach this line, such as 0x100, since the uint parameter can
            // carry more than one byte.
            return BitRatesEnum.InvalidBitRatesValue;
        }
        
        /// <summary>
        /// Bit Rates Description
        /// </summary>
        /// <returns></returns>
        public static string BitRatesToDescription()
        {
            // Each line pairs a code or range with a member name, in the same order and ranges
            // that ValueToBitRates tests, so the two change together.
            StringBuilder sbDescription = new StringBuilder();
            sbDescription.AppendLine("0x0 = NFC_BIT_RATE_106");
            sbDescription.AppendLine("0x1 = NFC_BIT_RATE_212");
            sbDescription.AppendLine("0x2 = NFC_BIT_RATE_424");
            sbDescription.AppendLine("0x3 = NFC_BIT_RATE_848");
            sbDescription.AppendLine("0x4 = NFC_BIT_RATE_1695");
            sbDescription.AppendLine("0x5 = NFC_BIT_RATE_3390");
            sbDescription.AppendLine("0x6 = NFC_BIT_RATE_6780");
            sbDescription.AppendLine("0x7-0x7F = RFU");
            sbDescription.AppendLine("0x80-0xFE = PROPRIETARY");
            sbDescription.AppendLine("0xFF = RFU");
            return sbDescription.ToString();
        }

        /// <summary>
        /// enum to value
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static uint BitRatesToValue(BitRatesEnum enumItem)
        {
            // A range member encodes as the lowest code of its range, so RFU gives 0x7 and
            // PROPRIETARY gives 0x80.
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_106)
                return 0x0;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_212)
                return 0x1;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_424)
                return 0x2;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_848)
                return 0x3;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_1695)
                return 0x4;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_3390)
                return 0x5;
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_6780)
                return 0x6;
            if (enumItem == BitRatesEnum.RFU)
                return 0x7;
            if (enumItem == BitRatesEnum.PROPRIETARY)
                return 0x80;
            if (enumItem == BitRatesEnum.RFU)
                return 0xFF;
            // Any member not matched above, such as InvalidBitRatesValue, gives 0xFFFFFFFF, which
            // lies outside the one-byte range that ValueToBitRates accepts.
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// bit rates to string
        /// </summary>
        /// <param name="enumItem"></param>
        /// <returns></returns>
        public static string BitRatesToString(BitRatesEnum enumItem)
        {
            // Each returned string is the member name as written in the description table.
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_106)
                return "NFC_BIT_RATE_106";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_212)
                return "NFC_BIT_RATE_212";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_424)
                return "NFC_BIT_RATE_424";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_848)
                return "NFC_BIT_RATE_848";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_1695)
                return "NFC_BIT_RATE_1695";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_3390)
                return "NFC_BIT_RATE_3390";
            if (enumItem == BitRatesEnum.NFC_BIT_RATE_6780)
                return "NFC_BIT_RATE_6780";
            if (enumItem == BitRatesEnum.RFU)
                return "RFU";
            if (enumItem == BitRatesEnum.PROPRIETARY)
                return "PROPRIETARY";
            if (enumItem == BitRatesEnum.RFU)
                return "RFU";
            // Fallback text for InvalidBitRatesValue or any member not tested above.
            return "Invalid BitRates Value";
        }
    }
}
