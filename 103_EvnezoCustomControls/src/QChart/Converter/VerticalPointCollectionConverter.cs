/*
 * Builds the vertical grid lines of the chart from the chart settings and calibration constants
 * bindings, as QLine items in canvas coordinates. Convert checks both values and the ShowXAxisGrid
 * flag; Calibrate then spaces lines evenly across the X range and maps each end point through
 * (value - correction offset) * scaling factor, the formula CoordinateConverter applies to data
 * lines. Missing input or a hidden grid gives an empty list.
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
    public class VerticalPointCollectionConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var verticalSubdivisions = new List<QLine>();
            IChartCalibrationConstants calibrationConstants = null;
            IChartInfrastructure chartInfra = null;
            // Unresolved bindings arrive as DependencyProperty.UnsetValue rather than null, hence
            // the double check before each cast.
            if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
            {
                chartInfra = values[0] as IChartInfrastructure;
                if (chartInfra != null && chartInfra.ShowXAxisGrid)
                {
                    if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                    {
                        calibrationConstants = values[1] as IChartCalibrationConstants;
                    }
                    if (calibrationConstants != null && chartInfra != null)
                    {
                        verticalSubdivisions = Calibrate(calibrationConstants, chartInfra);
                    }
                }
            }
            return verticalSubdivisions;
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
            // Range and spacing stay in data units; scaling happens only when each end point is
            // mapped.
            var rangeX = maxX - minX; // visible resolution of measurement data
            // AutoGridInterval picks the computed X axis interval; otherwise the XAxisGridInterval
            // setting, default 5, sets the line count.
            var interval = chartInfra.AutoGridInterval ? chartConstants.CalculatedAxisData[Axis.X].Interval : chartInfra.XAxisGridInterval;
            var spacing = rangeX / interval; // interval between successive values
            var verticalSubdivisions = new List<QLine>();
            // The loop skips minX, the left edge, and ends on maxX; for minX 10, maxX 60 and
            // interval 5, spacing is 10 and lines stand at 20, 30, 40, 50 and 60, each running
            // from minY to maxY.
            for (var index = 1; index <= interval; index++)
            {
                var x = minX + (spacing * index);
                var XStart = (x - xcorrectionoffset) * xScalingFactor;
                var YStart = (minY - ycorrectionoffset) * yScalingFactor;
                var XEnd = (x - xcorrectionoffset) * xScalingFactor;
                var YEnd = (maxY - ycorrectionoffset) * yScalingFactor;
                verticalSubdivisions.Add(new QLine(XStart, YStart, XEnd, YEnd));
            }
            return verticalSubdivisions;
        }
    }
}
