using System;
using System.Windows.Data;
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Utility;

namespace EVNEZO.CustomControls.QChart.Converter
{
    /// <summary>
    /// Zoom Factor to BoolConverter class
    /// </summary>
    public class ZoomFactorToBoolConverter : IValueConverter
    {
        /// <summary>
        /// Convert method override
        /// </summary>
        /// <param name="value">Value passed as Input</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter passed for calculation</param>
        /// <param name="culture">Unused parameter</param>
        /// <returns>Object</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter names the button, "ZoomOut" or "ZoomIn"; a null parameter throws, and
            // any other text disables the button.
            var isZoomEnabled = parameter as string;

            var zoomFactor = System.Convert.ToInt32(value);
            // The limits below are percentages, so the raw factor is converted before comparing.
            zoomFactor = ZoomFactorUtility.GetPercentage(zoomFactor);
            bool retValue = false;
            if (isZoomEnabled.Equals("ZoomOut", StringComparison.OrdinalIgnoreCase))
            {
                // Zoom out stays enabled only while above the minimum percentage, so at exactly 20
                // it is disabled.
                retValue = zoomFactor > ZoomConstants.ZoomMinimumLimit;
            }
            else if (isZoomEnabled.Equals("ZoomIn", StringComparison.OrdinalIgnoreCase))
            {
                // Zoom in stays enabled only while below the maximum percentage, so at exactly 300
                // it is disabled.
                retValue = zoomFactor < ZoomConstants.ZoomMaximumLimit;
            }

            return retValue;
        }

        /// <summary>
        /// ConvertBack method override
        /// </summary>
        /// <param name="value">Value passed as Input</param>
        /// <param name="targetType">Target type</param>
        /// <param name="parameter">Parameter passed for calculation</param>
        /// <param name="culture">Unused parameter</param>
        /// <returns>Object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
