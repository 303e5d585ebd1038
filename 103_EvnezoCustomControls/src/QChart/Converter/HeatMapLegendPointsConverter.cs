/*
 * Produces the three heat values written beside the heat map legend: the largest key of a
 * value-to-brush dictionary, the midpoint, and the smallest key, in that top-to-bottom order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class HeatMapLegendPointsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Dictionary<double, Brush> colorPoints = value as Dictionary<double, Brush>;
            if (colorPoints != null && colorPoints.Any())
            {
                // Keys are the heat values; with keys 0, 40 and 100, min is 0, max is 100 and the
                // middle label is (100 + 0) / 2 = 50, whatever keys lie between.
                var min = colorPoints.Keys.Min();
                var max = colorPoints.Keys.Max();

                // we fill a collection of points corresponding to the (max, middle, min) triplet
                var legendableHeatPoints = new ObservableCollection<double>()
                {
                    max,
                    (max + min) / 2,
                    min,
                };

                return legendableHeatPoints;
            }

            // Null or empty input gives null.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
