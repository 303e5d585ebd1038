/*
 * Builds the horizontal grid lines of the chart from two bindings, the chart settings and the
 * calibration constants, and returns them as QLine items in canvas coordinates. Convert checks
 * both bound values and the ShowYAxisGrid flag, then Calibrate spaces the lines evenly over the Y
 * range and maps each end through the same offset-and-scale formula that CoordinateConverter
 * applies to data lines. A missing value or a hidden grid gives an empty list, not null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Concrete;
using EVNEZO.CustomControls.QChart.Constants;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class HorizontalPointCollectionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var horizontalSubdivisions = new List<QLine>();
            IChartCalibrationConstants calibrationConstants = null;
            IChartInfrastructure chartInfra = null;
            // Bindings that have not resolved pass DependencyProperty.UnsetValue rather than null,
            // so both values are checked against it before casting.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                chartInfra = values[0] as IChartInfrastructure;
                if (chartInfra != null && chartInfra.ShowYAxisGrid)
                {
                    if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                    {
                        calibrationConstants = values[1] as IChartCalibrationConstants;
                    }
                    if (calibrationConstants != null && chartInfra != null)
                    {
                        horizontalSubdivisions = Calibrate(calibrationConstants, chartInfra);
                    }
                }
            }
            return horizontalSubdivisions;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        private List<QLine> Calibrate(IChartCalibrationConstants chartConstants, IChartInfrastructure chartInfra)
        {
            var xScalingFactor = chartConstants.XScalingFactor;
            var yScalingFactor = chartConstants.YScalingFactor;
            var xcorrectionoffset = chartConstants.XCorrectionOffset;
            var ycorrectionoffset = chartConstants.YCorrectionOffset;
            var maxY = chartConstants.CalculatedAxisData[Axis.Y].Max;
            var minY = chartConstants.CalculatedAxisData[Axis.Y].Min;
            var maxX = chartConstants.CalculatedAxisData[Axis.X].Max;
            var minX = chartConstants.CalculatedAxisData[Axis.X].Min;
            var rangeY = maxY - minY; // visible resolution of measurement data
            // With AutoGridInterval on, the line count comes from the computed Y axis data;
            // otherwise the YAxisGridInterval setting, default 5, is used.
            var interval = chartInfra.AutoGridInterval ? chartConstants.CalculatedAxisData[Axis.Y].Interval : chartInfra.YAxisGridInterval;
            var spacing = rangeY / interval; // interval between successive values
            var horizontalSubdivisions = new List<QLine>();
            // Starting at 1 skips a line at minY, the bottom edge, and ending at interval puts the
            // last line on maxY; for minY 0, maxY 100 and interval 5, spacing is 20 and lines sit
            // at 20, 40, 60, 80 and 100, each running from minX to maxX.
            for (var index = 1; index <= interval; index++)
            {
                var y = minY + (spacing * index);
                var XStart = (minX - xcorrectionoffset) * xScalingFactor;
                var YStart = (y - ycorrectionoffset) * yScalingFactor;
                var XEnd = (maxX - xcorrectionoffset) * xScalingFactor;
                var YEnd = (y - ycorrectionoffset) * yScalingFactor;
                horizontalSubdivisions.Add(new QLine(XStart, YStart, XEnd, YEnd));
            }
            return horizontalSubdivisions;
        }
    }
}
