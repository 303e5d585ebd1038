/*
 * Turns a bool binding value into a WPF brush. True gives light blue; false, or any value that is
 * not a bool, gives a transparent brush. Converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Drawing;

namespace RALNOZA.QTMApplication
{
    public class BooleanToBackColorConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Picks a System.Drawing color first, then copies its A, R, G and B bytes into a WPF
        /// color, because the two color types are separate.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Drawing.Color color = System.Drawing.Color.Transparent;

            if (value is bool)
            {
                bool booleanValue = (bool)value;

                if(booleanValue)
                    color = System.Drawing.Color.LightBlue;
                else
                    color = System.Drawing.Color.Transparent;
            }

            // This returns a WPF SolidColorBrush built from the chosen color.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(color.A, color.R, color.G, color.B));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
