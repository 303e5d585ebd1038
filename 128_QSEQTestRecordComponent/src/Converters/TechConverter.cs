/*
 * Builds a technology summary such as "<tech> - 2 UL 4 DL" from a TechName and uplink and downlink
 * counts. Counts that are not positive ints are dropped.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Data;
using QSEQ_TestRecord_Schema;

namespace QSEQTestRecordComponent.Converters
{
    [ExcludeFromCodeCoverage]
    public class TechConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string value = values[0] != null && values[0].GetType() == typeof(TechName) ? $"{values[0].ToString()} - " : "";

            string result = $"{value}{((values[1] != null && values[1].GetType() == typeof(int) && (int)values[1] > 0) ? $"{values[1]} UL " : "")}" +
                (values[2] != null && values[2].GetType() == typeof(int) && (int)values[2] > 0 ? $"{values[2]} DL" : "");

            // With no counts shown, "<tech> - " is trimmed to "<tech>". A lone UL count keeps its
            // trailing space, as in "<tech> - 2 UL ".
            if (result.Length > 3 && result.Substring(result.Length - 3, 3) == " - ")
            {
                result = result.Substring(0, result.Length - 3);
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
