/*
 * Picks the Style for a close image from a multi-binding where values[0] is the current StyleEnum
 * and values[1] is the element that supplies resources. Form style maps to FormCloseImage, and
 * every other value maps to GeneralCloseImage.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using QSEQCtrl.Enums;

namespace QSEQTestRecordComponent.Converters
{
    public class CloseImageStyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            StyleEnum currentStyle = (StyleEnum)values[0];
            // The resource lookup starts at this element, so both style keys must be reachable
            // from it or FindResource throws.
            FrameworkElement view = (FrameworkElement)values[1];

            if (currentStyle == StyleEnum.Form)
            {
                return view.FindResource("FormCloseImage") as Style;
            }
            else
            {
                return view.FindResource("GeneralCloseImage") as Style;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
