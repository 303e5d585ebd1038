using System;
using System.Windows.Data;
using System.Windows.Media;

namespace RALNOZA.QTMApplication
{
    /// <summary>
    /// Turns a color string such as "Red" or "#FF0000" into a brush. Values that are not strings
    /// give black.
    /// </summary>
    public class StringToBrushConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Color color = Colors.Black;

            if (value is string)
            {
                // A string that is not a valid color, including an empty one, makes
                // ConvertFromString throw.
                color = (Color)ColorConverter.ConvertFromString(value.ToString());
            }

            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
