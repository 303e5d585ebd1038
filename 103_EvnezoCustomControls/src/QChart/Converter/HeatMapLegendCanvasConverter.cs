/*
 * Supplies the heat map legend with the brushes of a value-to-brush dictionary, reversed, so the
 * first brush the legend shows is the last one the dictionary enumerates.
 */
using EVNEZO.CustomControls.QChart.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class HeatMapLegendCanvasConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Dictionary<double, Brush> colorPoints = value as Dictionary<double, Brush>;
            if (colorPoints != null && colorPoints.Any())
            {
                // we want the list of brushes in an reversed order
                return colorPoints.Values.Reverse();
            }

            // A null or empty dictionary yields null rather than an empty sequence, which leaves
            // the bound target with no items.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
