/*
 * Maps a bound value to a WPF Visibility. The value is read as a bool, flipped if the converter
 * parameter reads as true, and flipped again if InvertVisibility is set; true then yields Visible
 * and false yields Collapsed.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace RALNOZA.QTMApplication
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object converterValue, Type converterTargetType,
            object converterParameter, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                bool checkVisibility = System.Convert.ToBoolean(converterValue, cultureInfo);

                if (converterParameter != null)
                {
                    bool invert = System.Convert.ToBoolean(converterParameter, cultureInfo);
                    if (invert)
                    {
                        checkVisibility = !checkVisibility;
                    }
                }

                // The two flips stack, so a true parameter with InvertVisibility also set cancels
                // out, and a true value still shows as Visible.
                if (InvertVisibility == true)
                {
                    checkVisibility = !checkVisibility;
                }

                if (checkVisibility)
                    return Visibility.Visible;

                return Visibility.Collapsed;
            }
            catch
            {
                // Any failure to read the value or parameter as a bool, such as a non-boolean
                // string, surfaces as this exception.
                throw new InvalidOperationException("Error converting bool to visible");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return (bool)value ? Visibility.Visible : Visibility.Collapsed;
        }

        public bool InvertVisibility { get; set; }
    }
}
