/*
 * Works out the width left for the scroll viewer: the first bound value is the available width and
 * the second is legend visibility; a visible legend takes LegendWidthIncludingMargin (110) off, so
 * 600 becomes 490.
 */
using System;
using System.Windows.Data;
using System.Windows;
using EVNEZO.CustomControls.QChart.Constants;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class ScrollViewerWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double retValue = 0;
            // If either binding is unset the result is 0; otherwise values go through
            // System.Convert, so a null width counts as 0.
            if (values[0] != DependencyProperty.UnsetValue
                && values[1] != DependencyProperty.UnsetValue)
            {
                retValue = System.Convert.ToDouble(values[0]);
                bool isLegendVisible = System.Convert.ToBoolean(values[1]);

                if (isLegendVisible)
                {
                    retValue = retValue - (ChartLayoutConstants.LegendWidthIncludingMargin);
                }
            }
            return retValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
