/*
 * Builds a horizontal header panel from a multi-binding whose values come in a fixed order: icon
 * image, label (converted with ToString), icon control and tooltip string; at least four values
 * are required.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Evnezo.CustomControls.WindowDock
{
    public class HeaderConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return HeaderHelper.GetPaneHeaderAsStackPanel(new TabHeader
            {
                Icon = values[0] as ImageSource,
                HeaderLabel = values[1]?.ToString(),
                IconAsPath = values[2] as System.Windows.Controls.UserControl,
                ToolTip = values[3] as string
            });
        }

        /// <summary>
        /// Conversion is one-way; no values are produced back.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
