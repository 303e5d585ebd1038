using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using EVNEZO.CustomControls.QChart.Enums;
using EVNEZO.CustomControls.QChart.Interface;
using EVNEZO.CustomControls.QChart.Model.Concrete;

namespace EVNEZO.CustomControls.QChart.Converter
{
    /// <summary>
    /// Converts real time data to calibrated form for chart rendering
    /// </summary>
    public class CoordinateConverter : IMultiValueConverter
    {
        /// <summary>
        /// Convert Method override
        /// </summary>
        /// <param name="values">values passed as parameter</param>
        /// <param name="targetType">target type</param>
        /// <param name="parameter">extra parameter passed</param>
        /// <param name="culture">unused parameter</param>
        /// <returns>Returns object</returns>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            List<QLine> lines = null;
            List<QLine> calibratedLines = null;
            IChartCalibrationConstants chartConstants = null;
            // Only a binding with exactly two values is handled: the lines first, then the
            // calibration constants; any other count returns null.
            if (values.Length == 2)
            {
                // UnsetValue arrives while a source binding has not resolved yet, so it is treated
                // like a missing value.
                if (values[0] != null && values[0] != DependencyProperty.UnsetValue)
                {
                    lines = values[0] as List<QLine>;
                }

                if (values[1] != null && values[1] != DependencyProperty.UnsetValue)
                {
                    chartConstants = values[1] as IChartCalibrationConstants;
                }

                // Both inputs must be present; otherwise null is returned and nothing is drawn.
                if (lines != null && chartConstants != null)
                {
                    calibratedLines = Calibrate(lines,
                        chartConstants.XScalingFactor, chartConstants.YScalingFactor,
                        chartConstants.XCorrectionOffset, chartConstants.YCorrectionOffset);
                }
            }

            return calibratedLines;
        }

        /// <summary>
        /// ConvertBack Method override
        /// </summary>
        /// <param name="value">value</param>
        /// <param name="targetTypes">target type</param>
        /// <param name="parameter">parameter</param>
        /// <param name="culture">unused parameter</param>
        /// <returns>Returns object array</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calibrates all the points of the lines
        /// </summary>
        /// <param name="lines">the line object whose points require calibration</param>
        /// <param name="xScalingFactor">scaling factor of x axis</param>
        /// <param name="yScalingFactor">scaling factor of y axis</param>
        /// <param name="xcorrectionoffset">correction offset for x axis</param>
        /// <param name="ycorrectionoffset">correction offset for y axis</param>
        /// <returns>returns the calibrated lines object</returns>
        private List<QLine> Calibrate(List<QLine> lines,
            double xScalingFactor, double yScalingFactor,
            double xcorrectionoffset, double ycorrectionoffset)
        {
            var calibratedList = new List<QLine>();
            foreach (var line in lines)
            {
                var XStart = (line.Start.X - xcorrectionoffset) * xScalingFactor;
                var YStart = (line.Start.Y - ycorrectionoffset) * yScalingFactor;
                var XEnd = (line.End.X - xcorrectionoffset) * xScalingFactor;
                var YEnd = (line.End.Y - ycorrectionoffset) * yScalingFactor;
                calibratedList.Add(new QLine(XStart, YStart, XEnd, YEnd));
            }
            return calibratedList;
        }
    }
}
