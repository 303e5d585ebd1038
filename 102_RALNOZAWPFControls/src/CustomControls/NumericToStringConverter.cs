/*
 * Shows a number as text and parses edited text back into a float or an int, chosen by the
 * converter parameter.
 */
using System;
using System.Windows.Data;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class NumericToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string strVal = value.ToString();

            // Only the exact parameter "IsFloatType" picks float; anything else, including null,
            // parses as int, so "1.5" fails there.
            if ((string)parameter == "IsFloatType")
            {
                float floatValue;
                if (float.TryParse(strVal, out floatValue))
                {
                    return floatValue;
                }
            }
            else
            {
                int intValue;
                if (int.TryParse(strVal, out intValue))
                {
                    return intValue;
                }
            }

            // Unparseable text such as "12a" leaves the source value unchanged.
            return Binding.DoNothing;
        }
    }
}
