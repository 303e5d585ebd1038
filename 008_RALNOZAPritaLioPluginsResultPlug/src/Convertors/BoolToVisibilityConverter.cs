/*
 * Turns a bound value into a WPF Visibility. The value is read as a bool, flipped once if the
 * binding parameter converts to true, and flipped again if InvertVisibility is set. True then
 * gives Visible and false gives Collapsed; converting back is not supported.
 */
using System;
using System.Windows.Data;
using System.Windows;
using System.Globalization;

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.Convertors
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object converterValue, System.Type converterTargetType,
            object converterParameter, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                bool state = System.Convert.ToBoolean(converterValue, cultureInfo);

                if (converterParameter != null)
                {
                    bool invert = System.Convert.ToBoolean(converterParameter, cultureInfo);

                    if (invert)
                        state = !state;
                }

                // The two inversions stack, so a true parameter with InvertVisibility set flips
                // twice and a true input still yields Visible.
                if (InvertVisibility)
                {
                    state = !state;
                }

                if (state == true)
                    return Visibility.Visible;
                return Visibility.Collapsed;
            }
            catch
            {
                // A failure in either conversion, of the value or of the parameter, is rethrown as
                // this exception, and the original exception is not kept.
                throw new InvalidOperationException("Error converting bool to visible");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            throw new NotImplementedException("There is no implementation for Convert back");
        }

        public bool InvertVisibility
        { get;set; }

        #endregion
    }
}
