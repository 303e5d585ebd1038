using System;
using System.Text;

namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// PayloadPatternEnum Info
    /// </summary>
    public static class PayloadPatternInfo
    {
        /// <summary>
        /// PayloadPatternEnum value match.
        /// </summary>
        /// <param name="value">PayloadPattern value.</param>
        /// <returns>PayloadPatternEnum.</returns>
        public static PayloadPatternEnum ValueToPayloadPattern(uint value)
        {
            // Values 0 to 7 each have their own pattern; the order of these checks does not matter
            // because each tests one exact value.
            if (value == 0)
                 return PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_9;  //0x0 = PRBS9 sequence '11111111100000111101...'

            if (value == 1)
                 return PayloadPatternEnum.ALTERNATING_BITS_11110000;  //0x1 = Repeated '11110000'

            if (value == 2)
                 return PayloadPatternEnum.ALTERNATING_BITS_10101010;  //0x2 = Repeated '10101010'

            if (value == 3)
                 return PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_15;  //0x3 = Pseudo-random bit sequence 15

            if (value == 4)
                 return PayloadPatternEnum.ALL_ONE_BITS;  //0x4 = Repeated '11111111'

            if (value == 5)
                 return PayloadPatternEnum.ALL_ZERO_BITS;  //0x5 = Repeated '00000000'

            if (value == 6)
                 return PayloadPatternEnum.ALTERNATING_BITS_00001111;  //0x6 = Repeated '00001111'

            if (value == 7)
                 return PayloadPatternEnum.ALTERNATING_BITS_0101;  //0x7 = Repeated '01010101'

            // All of 8..255 collapse into the single RESERVED item, so the exact reserved code is
            // lost; for example 200 comes back as 8 from PayloadPatternToValue.
            if (value >= 8 && value <= 255)
                 return PayloadPatternEnum.RESERVED;  //0x8-0xFF = Reserved for future use

            // Only values above 255 reach here, so a pattern code is expected to fit in one byte.
            return PayloadPatternEnum.InvalidPayloadPatternValue;
        }

        /// <summary>
        /// PayloadPatternEnum as uint value.
        /// </summary>
        /// <param name="enumItem">PayloadPatternEnum item.</param>
        /// <returns>value.</returns>
        public static uint PayloadPatternToValue(PayloadPatternEnum enumItem)
        {
            if (enumItem == PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_9)
                return 0;  //0x0 = PRBS9 sequence '11111111100000111101...'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_11110000)
                return 1;  //0x1 = Repeated '11110000'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_10101010)
                return 2;  //0x2 = Repeated '10101010'

            if (enumItem == PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_15)
                return 3;  //0x3 = Pseudo-random bit sequence 15

            if (enumItem == PayloadPatternEnum.ALL_ONE_BITS)
                return 4;  //0x4 = Repeated '11111111'

            if (enumItem == PayloadPatternEnum.ALL_ZERO_BITS)
                return 5;  //0x5 = Repeated '00000000'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_00001111)
                return 6;  //0x6 = Repeated '00001111'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_0101)
                return 7;  //0x7 = Repeated '01010101'

            // RESERVED always maps to 8, the lowest reserved code, since the enum cannot carry
            // which reserved value was read.
            if (enumItem == PayloadPatternEnum.RESERVED)
                return 8;  //0x8-0xFF = Reserved for future use

            // UInt32.MaxValue means the item has no code; it lies outside the 0..255 range that
            // ValueToPayloadPattern accepts.
            return UInt32.MaxValue;
        }

        /// <summary>
        /// PayloadPatternEnum to string 
        /// </summary>
        /// <param name="enumItem">PayloadPatternEnum item.</param>
        /// <returns>string.</returns>
        public static string PayloadPatternToString(PayloadPatternEnum enumItem)
        {
            if (enumItem == PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_9)
                 return "PRBS9 sequence '11111111100000111101...'";  //0x0 = PRBS9 sequence '11111111100000111101...'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_11110000)
                 return "Repeated '11110000'";  //0x1 = Repeated '11110000'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_10101010)
                 return "Repeated '10101010'";  //0x2 = Repeated '10101010'

            // This label reads "PRBS15 sequence" while the inline comments say "Pseudo-random bit
            // sequence 15"; the table below uses the label text.
            if (enumItem == PayloadPatternEnum.PSEUDO_RANDOM_BIT_SEQUENCE_15)
                 return "PRBS15 sequence";  //0x3 = Pseudo-random bit sequence 15

            if (enumItem == PayloadPatternEnum.ALL_ONE_BITS)
                 return "Repeated '11111111'";  //0x4 = Repeated '11111111'

            if (enumItem == PayloadPatternEnum.ALL_ZERO_BITS)
                 return "Repeated '00000000'";  //0x5 = Repeated '00000000'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_00001111)
                 return "Repeated '00001111'";  //0x6 = Repeated '00001111'

            if (enumItem == PayloadPatternEnum.ALTERNATING_BITS_0101)
                 return "Repeated '01010101'";  //0x7 = Repeated '01010101'

            if (enumItem == PayloadPatternEnum.RESERVED)
                 return "Reserved for future use";  //0x8-0xFF = Reserved for future use

            return "Invalid PayloadPattern Value";
        }

        /// <summary>
        /// PayloadPatternEnum Descriptive strings.
        /// </summary>
        /// <returns>string.</returns>
        public static string PayloadPatternToDescription()
        {
            // The last line covers a whole range, matching the single RESERVED item rather than
            // one entry per code.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(@"0x0 = PRBS9 sequence '11111111100000111101...'");
            sb.AppendLine(@"0x1 = Repeated '11110000'");
            sb.AppendLine(@"0x2 = Repeated '10101010'");
            sb.AppendLine(@"0x3 = PRBS15 sequence");
            sb.AppendLine(@"0x4 = Repeated '11111111'");
            sb.AppendLine(@"0x5 = Repeated '00000000'");
            sb.AppendLine(@"0x6 = Repeated '00001111'");
            sb.AppendLine(@"0x7 = Repeated '01010101'");
            sb.AppendLine(@"0x8-0xFF = Reserved for future use");
            return sb.ToString();
        }
    }
}
