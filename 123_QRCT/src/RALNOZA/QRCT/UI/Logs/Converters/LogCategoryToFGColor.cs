/*
 * Picks a text brush for a log row from its category and the current theme. Under the light theme,
 * warnings and errors get their own colors and any other category gets black. Under any other
 * theme they get brighter colors and the rest get white.
 */
using RALNOZA.WPF.Controls.CustomControls;
using System;
using System.Windows.Data;
using System.Windows.Media;
using LogCategory = RALNOZA.QRCT.ModuleLib.Logs.LogCategory;

namespace RALNOZA.QRCT.UI.Logs.Converters
{
    public class LogCategoryToFGColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The as cast gives null for null or for a value that is not a LogCategory, and that
            // case falls to the last branch and returns white, whatever the theme.
            LogCategory logCategory = value as LogCategory;

            if (logCategory != null)
            {
                // Only ThemeName.Light is tested, so every other theme uses the palette in the
                // else branches.
                if (ThemeManager.Instance.CurrentTheme == ThemeName.Light)
                {
                    if (logCategory == LogCategory.Warning)
                        return new BrushConverter().ConvertFrom("#F5A623") as SolidColorBrush;
                    else if (logCategory == LogCategory.Error)
                        return new BrushConverter().ConvertFrom("#FC6A19") as SolidColorBrush;
                    else
                        return new BrushConverter().ConvertFrom("#000000") as SolidColorBrush;
                }
                else if (logCategory == LogCategory.Warning)
                    return new BrushConverter().ConvertFrom("#F7F09A") as SolidColorBrush;
                else if (logCategory == LogCategory.Error)
                    return new BrushConverter().ConvertFrom("#FFBB01") as SolidColorBrush;
                else
                    return new BrushConverter().ConvertFrom("#FFFFFF") as SolidColorBrush;
            }
            else
                return new BrushConverter().ConvertFrom("#FFFFFF") as SolidColorBrush;
        }

        /// <summary>
        /// Conversion is one way only, and a binding that writes back through this converter gets
        /// NotImplementedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
