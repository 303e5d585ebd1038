/*
 * WPF binding converter that returns true only for a value whose text is "1", and false for
 * anything else, including null.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    public class StrToBoolIsEnabledConverter : IValueConverter
    {
        public object Convert(object value,
            Type targetType, object parameter,
            CultureInfo culture)
        {
            // Convert.ToString turns null into an empty string and the integer 1 into "1", so both
            // the string and the number enable.
            if (System.Convert.ToString(value) == "1")
                return true;
            return false;
        }

        public object ConvertBack(object value,
            Type targetType, object parameter,
            CultureInfo culture)
        {
            // Always throws, so the binding must be one-way.
            throw new InvalidOperationException("Converter cannot convert back.");
        }
    }
}
