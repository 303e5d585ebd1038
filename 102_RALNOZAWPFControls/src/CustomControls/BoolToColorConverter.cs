/*
 * Multi-value converter in which values[0] is the current value and values[1] is a flag. When the
 * flag reads as true, the parameter names which fixed brush replaces the value; otherwise
 * values[0] passes through. Conversion back is refused.
 */
using System;
using System.Windows.Data;
using RALNOZA.WPF.Controls.Common.Helpers;
using System.Windows.Media;

namespace RALNOZA.WPF.Controls.CustomControls
{
    public class BoolToColorConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string targetProperty = parameter as string;

            object val = values[0];

            bool isEnabled = false;
            // Parses the flag's text, so a true bool or the text "True" or "true" enables it;
            // anything unparseable leaves it false.
            bool.TryParse(values[1].ToString(), out isEnabled);
            if (isEnabled)
            {
                // An unknown or null parameter falls to the default case and keeps values[0].
                switch (targetProperty)
                {
                    case "QImageFill":
                        val = ColorBrush.GetColor("#FFFFFF");
                        break;
                    case "QToolbarItemForeground":
                        val = ColorBrush.GetColor("#FFFFFF");
                        break;
                    case "QToolbarItemBackground":
                        val = Brushes.Transparent;
                        break;
                    case "QToolbarItemHover":
                        val = ColorBrush.GetColor("#2a2b2c");
                        break;
                    case "QToolbarItemPressed":
                        val = ColorBrush.GetColor("#000000");
                        break;
                    default:
                        break;
                }
            }

            return val;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throwing here limits the binding to one direction.
            throw new NotSupportedException();
        }
    }
}
