/*
 * WPF binding converter between booleans and Visibility. The converter parameter, given as a bool
 * or as a string such as "True", inverts the mapping. Convert and ConvertBack parse the parameter
 * the same way. Any value of an unexpected type gives Collapsed in one direction and false in the
 * other.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace RALNOZA.WPF.XamlConverters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool inverse = ParseBoolFromBooleanOrString(parameter);

            // A null value fails both type tests and so gives Collapsed. With inverse set to true,
            // false gives Visible and true gives Collapsed.
            if (value is bool || value is bool?)
            {
                // notice that I had to add the ? operator for when nullable booleans are used
                return (((bool?)value == true && !inverse) || ((bool?)value == false && inverse == true))
                    ? Visibility.Visible : Visibility.Collapsed; // Notice how I have placed the null checks in the bool? constrution
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool inverse = ParseBoolFromBooleanOrString(parameter);

            // Only Visible and Collapsed map back to true. Hidden returns false whether or not
            // inverse is set.
            if (value is Visibility)
            {
                return ((Visibility)value == Visibility.Visible && !inverse)
                    || ((Visibility)value == Visibility.Collapsed && inverse == true);
            }
            else
            {
                return false; // this converter currently handles only back to bool
            }
        }

        #endregion

        /// <summary>
        /// A null parameter, a parameter of another type, or a string that bool.TryParse rejects,
        /// such as "yes", all leave the result false, so nothing is inverted.
        /// </summary>
        private bool ParseBoolFromBooleanOrString(object parameter)
        {
            bool result = false;
            if (null != parameter)
            {
                if (parameter is bool || parameter is bool?)
                {
                    result = (bool)parameter;
                }
                else if (parameter is string)
                {
                    if (!bool.TryParse(parameter as string, out result))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }
    }
}
