/*
 * Converts a legend-visibility flag into a grid row or column size: 20 pixels when the flag is
 * true or null, and 0 pixels when it is false, which collapses that row or column.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class BoolToGridHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            GridLength gridLength = new GridLength(20);
            if (value != null)
            {
                bool isLegendVisible = (bool)value;
                if (!isLegendVisible)
                {
                    gridLength = new GridLength(0);
                }
            }
            return gridLength;
        }

        /// <summary>
        /// Conversion runs one way only; a binding that writes back through this converter throws
        /// NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
