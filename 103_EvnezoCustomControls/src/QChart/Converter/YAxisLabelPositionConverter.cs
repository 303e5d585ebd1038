/*
 * Computes a canvas coordinate for the Y axis title, picked by the parameter: "X" places it left
 * of the scaled minimum X, past the interval labels, and "Y" centres it over the scaled Y range.
 * Other parameters or input give 0.
 */
using EVNEZO.CustomControls.QChart.Constants;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using System;
using System.Windows.Data;

namespace EVNEZO.CustomControls.QChart.Converter
{
    public class YAxisLabelPositionConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double position = 0;
            var actualAxis = parameter as string;
            var calibrationConstants = value as IChartCalibrationConstants;
            if (calibrationConstants != null && actualAxis != null)
            {
                if (actualAxis.Equals("X", StringComparison.OrdinalIgnoreCase))
                {
                    // For "X" the position is the scaled minimum X less YAxisIntervalLabelsXMargin
                    // (60) and 12; a scaled minimum of 80 gives 80 - 60 - 12 = 8.
                    var minX = calibrationConstants.CalculatedAxisData[Axis.X].Min;
                    var XcorrectionOffset = calibrationConstants.XCorrectionOffset;

                    // as centre is being aligned, adjust the offset by subtracting by half the height
                    position = ((minX - XcorrectionOffset) * calibrationConstants.XScalingFactor) - (ChartLayoutConstants.YAxisIntervalLabelsXMargin)
                        - 12;
                }
                else if (actualAxis.Equals("Y", StringComparison.OrdinalIgnoreCase))
                {
                    // Both ends are mapped to canvas units before averaging, which equals mapping
                    // the data midpoint because the mapping is linear.
                    var minY = (calibrationConstants.CalculatedAxisData[Axis.Y].Min - calibrationConstants.YCorrectionOffset) * calibrationConstants.YScalingFactor;
                    var maxY = (calibrationConstants.CalculatedAxisData[Axis.Y].Max - calibrationConstants.YCorrectionOffset) * calibrationConstants.YScalingFactor;

                    // The midpoint of the scaled Y ends less 32; with scaled ends 300 and 20 the
                    // result is 160 - 32 = 128.
                    position = ((minY + maxY) / 2) - 32;
                }
            }

            return position;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
