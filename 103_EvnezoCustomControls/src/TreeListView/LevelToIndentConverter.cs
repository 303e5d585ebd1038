/*
 * Turns an integer nesting level into a left margin of 19 units per level for indenting tree rows;
 * converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Evnezo.CustomControls.TreeListView
{
    public class LevelToIndentConverter : IValueConverter
    {
        private const double IndentSize = 19.0;

        public object Convert(object obj, Type type, object parameter, CultureInfo culture)
        {
            // Example: level 2 gives Thickness(38,0,0,0); a null value gives zero on all sides.
            return obj != null ? new Thickness((int) obj * IndentSize, 0, 0, 0) : new Thickness();
        }

        public object ConvertBack(object obj, Type type, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
