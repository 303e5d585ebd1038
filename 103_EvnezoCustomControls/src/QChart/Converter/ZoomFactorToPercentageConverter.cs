using System;
using System.Windows.Data;
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Utility;

namespace EVNEZO.CustomControls.QChart.Converter
{
    /// <summary>
    /// ZoomFactorToPercentageConverter class
    /// </summary>
    public class ZoomFactorToPercentageConverter : IValueConverter
    {
        /// <summary>
        /// Convert method override
        /// </summary>
        /// <param name="value">Value passed as Input</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter passed for calculation</param>
        /// <param name="culture">Unused parameter</param>
        /// <returns>Object</returns>
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null input shows "0".
            var retValue = 0;
            if (value != null)
            {
                // The value must be a boxed int; any other type throws on this cast.
                retValue = ZoomFactorUtility.GetPercentage((int)value);
            }
            return retValue.ToString();
        }

        /// <summary>
        /// ConvertBack method override
        /// </summary>
        /// <param name="value">Value passed as Input</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter passed for calculation</param>
        /// <param name="culture">Unused parameter</param>
        /// <returns>Object</returns>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
