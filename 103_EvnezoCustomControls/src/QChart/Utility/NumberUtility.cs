/*
 * Numeric helpers for axis labels: rounding values for display and counting their digits.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;

    public class NumberUtility
    {
        /// <summary>
        /// Counts the digits of the integer part, then one more for each fractional digit peeled
        /// off by multiplying by 10. Example: 12.25 gives 2 + 2 = 4. Zero gives 0, and the sign is
        /// ignored.
        /// </summary>
        public static int GetDigitCount(double number)
        {
            var count = 0;

            double numberToCheck = Math.Abs(number);

            if (numberToCheck.Equals(0))
            {
                count = 0;
            }
            else
            {
                count = ((int)numberToCheck).ToString().Length;
            }

            var floor = Math.Floor(numberToCheck);
            var diff = numberToCheck - floor;

            while (diff > 0)
            {
                diff *= 10;
                diff = diff - Math.Floor(diff);
                count++;
            }

            return count;
        }

        public static double FormatNumber(double value, int digits)
        {
            var initialValue = Math.Abs(value);
            var returnValue = value;

            // For magnitudes below 1, leading zeros are shifted out first, so rounding applies
            // after the first significant digit. Example: 0.0456789 becomes 4.56789, rounds to
            // 4.57 and scales back to 0.0457, and Math.Sign restores the sign. Other values, zero
            // included, round to the given number of decimals.
            if (initialValue > 0 && initialValue < 1)
            {
                var results = GetFirstNonZeroIndexAndDigitAfterDecimal(value);
                var index = results.Item1;
                var secondValue = results.Item2;

                returnValue = Math.Sign(value) * Math.Round(secondValue, digits) * Math.Pow(10, -index);
            }
            else
            {
                returnValue = Math.Round(returnValue, digits);
            }

            return returnValue;
        }

        /// <summary>
        /// Drops the sign and the integer part. Returns how many times the fraction was multiplied
        /// by 10 to reach 1 or more, together with that scaled value; whole numbers give (0, 0).
        /// </summary>
        public static Tuple<int, double> GetFirstNonZeroIndexAndDigitAfterDecimal(double value)
        {
            var index = 0;
            var number = Math.Abs(value);
            var floor = Math.Floor(number);
            var diff = number - floor;

            while (diff > 0 && Math.Floor(diff).Equals(0))
            {
                diff *= 10;
                index++;
            }

            return new Tuple<int, double>(index, diff);
        }
    }
}
