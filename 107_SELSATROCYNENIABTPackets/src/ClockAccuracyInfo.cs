/*
 * Converts a clock accuracy field between its raw 32-bit value, an enum of eight ppm grades, a
 * display string and a legend. Codes 0 to 7 each have a member, ordered from the loosest grade,
 * 500 ppm, to the tightest, 20 ppm. Codes 8 to 255 share one reserved member, and larger values
 * are invalid. Encoding mirrors decoding, while the string and legend give readable forms. None of
 * the methods keeps state.
 */
namespace SELSATRO.CYNENIA.BT.Packets
{
    public static class ClockAccuracyInfo
    {
        /// <summary>
        /// Computes ClockAccuracy for 32-bit value read from bitstream: [31:0]
        /// </summary>
        public static ClockAccuracyEnum ValueToClockAccuracy(uint value)
        {
            // A higher code means a smaller ppm figure, so code order runs opposite to ppm order.
            // For example, code 5 (50 ppm) is tighter than code 1 (250 ppm).
            if (value == 0) return ClockAccuracyEnum.Is_500_ppm;
            if (value == 1) return ClockAccuracyEnum.Is_250_ppm;
            if (value == 2) return ClockAccuracyEnum.Is_150_ppm;
            if (value == 3) return ClockAccuracyEnum.Is_100_ppm;
            if (value == 4) return ClockAccuracyEnum.Is_75_ppm;
            if (value == 5) return ClockAccuracyEnum.Is_50_ppm;
            if (value == 6) return ClockAccuracyEnum.Is_30_ppm;
            if (value == 7) return ClockAccuracyEnum.Is_20_ppm;
            // Any code from 8 to 255 collapses into the reserved member, so 12 and 200 decode
            // alike. A value of 256 or more gives the invalid member.
            if (value >= 8 && value <= 255) return ClockAccuracyEnum.RESERVED_FOR_FUTURE_USE;
            return ClockAccuracyEnum.InvalidClockAccuracyValue;
        }

        /// <summary>
        /// Computes 32-bit value, to be written to bitstream, from ClockAccuracy
        /// </summary>
        public static uint ClockAccuracyToValue(ClockAccuracyEnum enumItem)
        {
            if (enumItem == ClockAccuracyEnum.Is_500_ppm) return 0;
            if (enumItem == ClockAccuracyEnum.Is_250_ppm) return 1;
            if (enumItem == ClockAccuracyEnum.Is_150_ppm) return 2;
            if (enumItem == ClockAccuracyEnum.Is_100_ppm) return 3;
            if (enumItem == ClockAccuracyEnum.Is_75_ppm) return 4;
            if (enumItem == ClockAccuracyEnum.Is_50_ppm) return 5;
            if (enumItem == ClockAccuracyEnum.Is_30_ppm) return 6;
            if (enumItem == ClockAccuracyEnum.Is_20_ppm) return 7;
            // Reserved is written as 8, so 12 read and then written comes back as 8. The invalid
            // member falls through to 0xFFFFFFFF.
            if (enumItem == ClockAccuracyEnum.RESERVED_FOR_FUTURE_USE) return 8;
            return 0xFFFFFFFF;
        }

        /// <summary>
        /// Returns only the ppm figure and its unit, without the hex code. The legend method
        /// supplies the codes.
        /// </summary>
        public static string ClockAccuracyToString(ClockAccuracyEnum enumItem)
        {
            if (enumItem == ClockAccuracyEnum.Is_500_ppm) return "500 ppm";
            if (enumItem == ClockAccuracyEnum.Is_250_ppm) return "250 ppm";
            if (enumItem == ClockAccuracyEnum.Is_150_ppm) return "150 ppm";
            if (enumItem == ClockAccuracyEnum.Is_100_ppm) return "100 ppm";
            if (enumItem == ClockAccuracyEnum.Is_75_ppm) return "75 ppm";
            if (enumItem == ClockAccuracyEnum.Is_50_ppm) return "50 ppm";
            if (enumItem == ClockAccuracyEnum.Is_30_ppm) return "30 ppm";
            if (enumItem == ClockAccuracyEnum.Is_20_ppm) return "20 ppm";
            if (enumItem == ClockAccuracyEnum.RESERVED_FOR_FUTURE_USE) return "Reserved for future use";
            return "Invalid ClockAccuracy Value";
        }

        /// <summary>
        /// The legend repeats the string method's texts as literals with their hex codes, so
        /// editing one needs the same edit in the other.
        /// </summary>
        public static string ClockAccuracyToDescription() {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            builder.AppendLine("0x0 = 500 ppm");
            builder.AppendLine("0x1 = 250 ppm");
            builder.AppendLine("0x2 = 150 ppm");
            builder.AppendLine("0x3 = 100 ppm");
            builder.AppendLine("0x4 = 75 ppm");
            builder.AppendLine("0x5 = 50 ppm");
            builder.AppendLine("0x6 = 30 ppm");
            builder.AppendLine("0x7 = 20 ppm");
            builder.AppendLine("0x8-0xFF = Reserved for future use");
            return builder.ToString();
        }
    }
}
