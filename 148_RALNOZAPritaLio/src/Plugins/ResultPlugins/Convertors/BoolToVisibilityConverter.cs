#region using statements

using System;
using System.Windows;
using System.Windows.Data;

#endregion using statements

namespace RALNOZA.PritaLio.Plugins.ResultPlugins.Convertors
{
    /// <summary>
    /// Summary description for BoolToVisibilityConverter.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="converterValue">The value produced by the binding source.</param>        
        /// <param name="converterTargetType">The type to convert to.</param>
        /// <param name="converterParameter">When true, the result is inverted.</param>
        /// <param name="cultureInfo">The culture to use in the converter.</param>
        public object Convert(object converterValue, Type converterTargetType, object converterParameter, System.Globalization.CultureInfo cultureInfo)
        {
            // Any failure, including a value or parameter that Convert.ToBoolean cannot read,
            // surfaces as InvalidOperationException, and the inner exception is not attached.
            try
            {
                // A null value converts to false, so an unset source shows Collapsed unless it is
                // inverted.
                bool visibility = System.Convert.ToBoolean(converterValue, cultureInfo);
                // The parameter and InvertVisibility each flip the result, so together they
                // cancel: true with parameter "True" and InvertVisibility set gives Visible.
                if (converterParameter != null)
                {
                    bool invert = System.Convert.ToBoolean(converterParameter, cultureInfo);
                    if (invert)
                        visibility = !visibility;
                }
                if (InvertVisibility)
                    visibility = !visibility;
                // False maps to Collapsed, never Hidden, so the element also gives up its layout
                // space.
                if (visibility)
                    return Visibility.Visible;
                else
                    return Visibility.Collapsed;
            }
            catch
            {
                throw new InvalidOperationException("Error converting bool to visible");
            }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>        
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("There is no implementation for Convert back");
        }

        /// <summary>
        /// Applied after the binding parameter, so a converter resource can invert without every
        /// binding passing a parameter.
        /// </summary>
        public bool InvertVisibility { get; set; }

        #endregion
    }
}
