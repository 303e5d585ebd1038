using System;
using System.Linq;
using System.Windows.Data;
using System.Windows;
using EVNEZO.CustomControls.QChart.Constants;

namespace EVNEZO.CustomControls.QChart.Converter
{
    /// <summary>
    /// Gives the legend panel its width only while the legend is visible, and 0 otherwise, so the
    /// panel takes no space when hidden.
    /// </summary>
    public class LegendPanelWidthConverter : IValueConverter
    {
        #region Convert Methods
        /// <summary>
        /// Conversion from legend visibility to legend panel width
        /// </summary>
        /// <param name="value">value passed</param>
        /// <param name="targetType">TargetType</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">unused parameter</param>
        /// <returns>Returns an object of double</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Uses the width without margin; the scroll area subtracts the width with margin.
            return System.Convert.ToBoolean(value) ? (double)ChartLayoutConstants.LegendWidth : 0d;
        }

        /// <summary>
        /// ConvertBack Method override
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">unused parameter</param>
        /// <returns>Returns object</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
