using System;
using System.Windows.Data;
using System.Windows;

namespace RALNOZA.PritaLio.PritaLioInterface
{
    /// <summary>
    /// Converts Boolean to Visibility
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// This property is used to invert visibility
        /// set to true if you want to change inverted visibility
        /// Inverted visibilty is automatically set/unset based  
        /// on converter param convertionparameter parameter
        /// </summary>
        public bool InvertVisibility
        {
            get;
            set;
        }

        /// <summary>
        /// Converts Boolean to Visibility
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object converterValue, Type converterTargetType, object converterParameter, System.Globalization.CultureInfo cultureInfo)
        {
            try
            {
                // A null value converts to false and gives Collapsed. Strings must read "True" or
                // "False".
                bool visible = System.Convert.ToBoolean(converterValue, cultureInfo);
                //If there is a convert parameters then reverse
                if (null != converterParameter)
                {
                    // The parameter and InvertVisibility each flip the result, so setting both
                    // cancels out. For example, true with parameter "True" and InvertVisibility
                    // set gives Visible.
                    bool invert = System.Convert.ToBoolean(converterParameter, cultureInfo);
                    if (invert)
                    {
                        visible = !visible;
                    }
                }

                //If inveting visibility then reverse
                if (InvertVisibility)
                {
                    visible = !visible;
                }

                // False maps to Collapsed, not Hidden, so the element takes no layout space.
                return visible ? Visibility.Visible : Visibility.Collapsed;
            }
            catch
            {
                // Any conversion failure is replaced by this exception, and the original one is
                // lost.
                throw new InvalidOperationException("Error converting bool to visible");
            }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Use this converter only with one-way bindings.
            throw new NotImplementedException("There is no implementation for Convert back");
        }
        #endregion
    }
}
