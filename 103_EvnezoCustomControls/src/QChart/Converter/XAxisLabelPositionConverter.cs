/*
 * Computes a canvas coordinate for the X axis title, chosen by the parameter: "X" centres it over
 * the scaled X range and "Y" places it below the scaled minimum Y. Any other parameter, or a value
 * that is not calibration constants, gives 0.
 */
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using System;
using System.Windows.Data;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class XAxisLabelPositionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double position = 0;
            var actualAxis = parameter as string;
            var calibrationConstants = value as IChartCalibrationConstants;
            if (calibrationConstants != null && actualAxis != null)
            {
                if (actualAxis.Equals("X", StringComparison.OrdinalIgnoreCase))
                {
                    // Both ends go through (value - XCorrectionOffset) * XScalingFactor, the same
                    // mapping the grid lines use.
                    var minX = (calibrationConstants.CalculatedAxisData[Axis.X].Min - calibrationConstants.XCorrectionOffset) * calibrationConstants.XScalingFactor;
                    var maxX = (calibrationConstants.CalculatedAxisData[Axis.X].Max - calibrationConstants.XCorrectionOffset) * calibrationConstants.XScalingFactor;

                    // Centre of the scaled X range less 32; for scaled ends 0 and 400 the position
                    // is 200 - 32 = 168.
                    position = ((minX + maxX) / 2) - 32;
                }
                else if (actualAxis.Equals("Y", StringComparison.OrdinalIgnoreCase))
                {
                    // as centre is being aligned, adjust the offset by subtracting by half the height
                    position = ((calibrationConstants.CalculatedAxisData[Axis.Y].Min - calibrationConstants.YCorrectionOffset) * calibrationConstants.YScalingFactor)
                        - (ChartLayoutConstants.XAxisIntervalLabelsYMargin) - 12;
                }
            }

            // For "Y" the result is the scaled minimum Y less XAxisIntervalLabelsYMargin (23) and
            // 12, so a scaled minimum of 300 gives 265.
            return position;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
