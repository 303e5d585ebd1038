/*
 * Computes the tick labels for the X and Y axes. Each axis range is split into a number of
 * intervals: the calculated Interval when AutoGridInterval is on, otherwise the user's grid
 * interval. Each tick value maps to the screen as (value - correction offset) * scaling factor and
 * is placed along the other axis's minimum, nudged by fixed pixel offsets. For heat maps, the
 * upper end of each axis is the second-largest distinct coordinate of the first series.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Enums;
    using Interface;
    using Model.Concrete;

    public class LabelTextUtility
    {
        public static List<QInterval> GenerateXAxisIntervalLabels(IChartCalibrationConstants chartConstants, IChartInfrastructure chartInfra)
        {
            var xScalingFactor = chartConstants.XScalingFactor;
            var yScalingFactor = chartConstants.YScalingFactor;
            var xCorrectionOffset = chartConstants.XCorrectionOffset;
            var yCorrectionOffset = chartConstants.YCorrectionOffset;
            var yMin = chartConstants.CalculatedAxisData[Axis.Y].Min;

            var xmax = GetXMax(chartConstants, chartInfra);
            var xmin = chartConstants.CalculatedAxisData[Axis.X].Min;
            double totalXLength = xmax - xmin;

            var xIntervalCount = chartInfra.AutoGridInterval ? chartConstants.CalculatedAxisData[Axis.X].Interval : chartInfra.XAxisGridInterval;
            var xInterval = totalXLength / xIntervalCount;

            var xInervalLabels = new List<QInterval>();

            // The loop runs interval count + 1 times, so both ends get a label. Example: xmin 0,
            // xmax 10 and 5 intervals give xInterval 2 and labels 0, 2, 4, 6, 8 and 10. With
            // offset 0 and scaling 30, the value 4 maps to x 120 and its label starts at 97.
            for (var counter = 0; counter <= xIntervalCount; counter++)
            {
                var xvalue = xmin + xInterval * counter;
                var xScreen = (xvalue - xCorrectionOffset) * xScalingFactor;
                // yScreen comes from the Y minimum, so every X label shares one row.
                var yScreen = (yMin - yCorrectionOffset) * yScalingFactor;

                string numberText = GetLabelText(xvalue);

                xInervalLabels.Add(new QInterval(xScreen - 23, yScreen - 23, numberText));
            }

            return xInervalLabels;
        }

        public static List<QInterval> GenerateYAxisIntervalLabels(IChartCalibrationConstants chartConstants, IChartInfrastructure chartInfra)
        {
            var xScalingFactor = chartConstants.XScalingFactor;
            var yScalingFactor = chartConstants.YScalingFactor;
            var xCorrectionOffset = chartConstants.XCorrectionOffset;
            var yCorrectionOffset = chartConstants.YCorrectionOffset;
            var ymax = GetYMax(chartConstants, chartInfra);
            var ymin = chartConstants.CalculatedAxisData[Axis.Y].Min;
            var xMin = chartConstants.CalculatedAxisData[Axis.X].Min;
            double totalYLength = ymax - ymin;

            var yIntervalCount = chartInfra.AutoGridInterval ? chartConstants.CalculatedAxisData[Axis.Y].Interval : chartInfra.YAxisGridInterval;
            double yInterval = totalYLength / yIntervalCount;

            var yIntervalLabels = new List<QInterval>();

            for (var counter = 0; counter <= yIntervalCount; counter++)
            {
                var yvalue = ymin + yInterval * counter;
                var xscreen = (xMin - xCorrectionOffset) * xScalingFactor;
                var yscreen = (yvalue - yCorrectionOffset) * yScalingFactor;

                string numberText = GetLabelText(yvalue);

                yIntervalLabels.Add(new QInterval(xscreen - 60, yscreen - 15, numberText));
            }

            return yIntervalLabels;
        }

        /// <summary>
        /// Values up to 9999 in magnitude go through NumberUtility.FormatNumber with 2 digits and
        /// current-culture text, so 0.012345 rounds to 0.0123 and 123.456 to 123.46. Larger values
        /// use invariant exponential form: 12345 gives 1.2E+004.
        /// </summary>
        private static string GetLabelText(double number)
        {
            var numberText = string.Empty;
            if (Math.Abs(number) <= 9999)
            {
                numberText = NumberUtility.FormatNumber(number, 2).ToString();
            }
            else
            {
                numberText = number.ToString("E1", CultureInfo.InvariantCulture);
            }

            return numberText;
        }

        /// <summary>
        /// For heat maps, orders the first series' distinct X values descending and returns the
        /// second; X values 0, 1, 2, 3 give 2, and a single distinct X gives 0. A null first series
        /// or any exception, such as First on an empty ItemsSource, falls back to the calculated
        /// maximum.
        /// </summary>
        private static double GetXMax(IChartCalibrationConstants chartConstants, IChartInfrastructure chartInfra)
        {
            try
            {
                if (chartInfra.GraphType == ChartType.HeatMap)
                {
                    var chartCollection = chartInfra.ItemsSource.First();
                    if (chartCollection != null)
                    {
                        var uniqueXPoints =
                            (from a in chartCollection.Points
                             select a.X).Distinct().OrderByDescending(x => x);

                        return uniqueXPoints.Skip(1).FirstOrDefault();
                    }
                }
            }
            catch { }

            return chartConstants.CalculatedAxisData[Axis.X].Max;
        }

        /// <summary>
        /// Same rule as GetXMax, applied to Y values.
        /// </summary>
        private static double GetYMax(IChartCalibrationConstants chartConstants, IChartInfrastructure chartInfra)
        {
            try
            {
                if (chartInfra.GraphType == ChartType.HeatMap)
                {
                    var chartCollection = chartInfra.ItemsSource.First();

                    if (chartCollection != null)
                    {
                        var uniqueYPoints =
                            (from a in chartCollection.Points
                             select a.Y).Distinct().OrderByDescending(y => y);

                        return uniqueYPoints.Skip(1).FirstOrDefault();
                    }
                }
            }
            catch { }

            return chartConstants.CalculatedAxisData[Axis.Y].Max;
        }
    }
}
