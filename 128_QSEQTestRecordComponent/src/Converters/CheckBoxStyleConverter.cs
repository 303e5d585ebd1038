/*
 * Picks a checkbox Style from a multi-binding where values[0] is the current StyleEnum and
 * values[1] is the element used for resource lookup. Form style gets FormCheckBox, and every other
 * style falls back to GeneralCheckBox.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using QSEQCtrl.Enums;

namespace QSEQTestRecordComponent.Converters
{
    public class CheckBoxStyleConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            StyleEnum currentStyle = (StyleEnum)values[0];
            // FindResource searches upward from this element and throws if the key is not found
            // there.
            FrameworkElement view = (FrameworkElement)values[1];

            if (currentStyle == StyleEnum.Form)
            { 
                return view.FindResource("FormCheckBox") as Style;
            }
            else
            { 
                return view.FindResource("GeneralCheckBox") as Style;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
