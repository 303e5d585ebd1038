/*
 * Derives axis bounds and tick counts from every point in a set of series. GetAxisRange gathers
 * the raw minimum and maximum per axis. When auto intervals are requested, CalculateAutoRange then
 * pads each axis so that a rounded step from CalculateInterval, times the tick count, covers the
 * data. The tick count starts at 7 and drops toward 2 while a padded bound lies more than one step
 * from the data.
 */
namespace EVNEZO.CustomControls.QChart.Utility
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using EVNEZO.CustomControls.QChart.Model.Concrete;
    using EVNEZO.CustomControls.QChart.Enums;

    /// <summary>
    /// Calculates Maximum and Minimum range after getting points
    /// </summary>
    public class RangeCalculationUtility
    {
        /// <summary>
        /// The range lock
        /// </summary>
        private static readonly object rangeLock = new object();

        /// <summary>
        /// Calculates Min and Max for chart using points data
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="autoIntervalNeeded">if set to <c>true</c> [automatic interval needed].</param>
        /// <returns></returns>
        public static Dictionary<Axis, AxisData> CalculateRange(ObservableCollection<QChartCollection> items, bool autoIntervalNeeded)
        {
            Dictionary<Axis, AxisData> calculatedAxisData = new Dictionary<Axis, AxisData>();
            Dictionary<Axis, AxisData> axisData = GetAxisRange(items);
            if (autoIntervalNeeded)
            {
                // X and Y are sized independently. Seven is the starting tick count and two is the
                // lowest it may fall to.
                AxisData xData = CalculateAutoRange(axisData[Axis.X].Max, axisData[Axis.X].Min, 7, 2);
                AxisData yData = CalculateAutoRange(axisData[Axis.Y].Max, axisData[Axis.Y].Min, 7, 2);
                calculatedAxisData.Add(Axis.X, xData);
                calculatedAxisData.Add(Axis.Y, yData);
            }
            else
            {
                // Without auto intervals, the raw bounds are returned with the Interval of -1 set
                // by GetAxisRange.
                calculatedAxisData = axisData;
            }

            return calculatedAxisData;
        }

        /// <summary>
        /// Calculates the automatic range.
        /// </summary>
        /// <param name="max">The maximum.</param>
        /// <param name="min">The minimum.</param>
        /// <param name="axisMaxInterval">The axis maximum interval.</param>
        /// <param name="axisMinInterval">The axis minimum interval.</param>
        /// <returns></returns>
        private static AxisData CalculateAutoRange(double max, double min, int axisMaxInterval, int axisMinInterval)
        {
            double axisMax = 0;
            double axisMin = 0;
            int axisInterval = axisMaxInterval;
            double range = Math.Abs(max - min);
            double remainder = range % axisInterval;
            remainder = Equals(remainder, 0.0) ? 1.0 : remainder;
            if (!Equals(remainder, 0.0))
            {
                bool isNotComplete = false;
                do
                {
                    // Worked example for min 0 and max 100. With 7 ticks, 100/7 ≈ 14.29 rounds to
                    // a step of 20, and the correction is 140 - 100 = 40. That gives bounds
                    // -20..140, and 140 is 40 from the data, which is more than one step. With 6
                    // ticks the step is still 20 and the correction 20, giving bounds -20..120.
                    // Both are within one step, so the loop stops with 6 ticks.
                    double interval = CalculateInterval(range / axisInterval);
                    double correctionOffset = (interval * axisInterval) - range;
                    // A zero minimum puts the axis one step below zero and adds all the padding at
                    // the top.
                    if (Equals(min, 0.0))
                    {
                        axisMin = 0 - interval;                        
                        axisMax = max + correctionOffset;
                    }
                    else if (min > 0.0)
                    {
                        // For a positive minimum the padding is split evenly. If the lower half
                        // would cross zero, the bottom is clamped at 0 and the excess moves to the
                        // top.
                        double corrMin = min - (correctionOffset / 2.0);
                        if (corrMin < 0)
                        {
                            axisMin = 0;                            
                            axisMax = max + (correctionOffset / 2.0) + Math.Abs(corrMin);
                        }
                        else
                        {
                            axisMin = corrMin;                                                       
                            axisMax = max + (correctionOffset / 2.0);
                        }
                    }
                    else if (min < 0.0)
                    {
                        if (max >= 0.0)
                        {
                            // For data that straddles zero, the padding is split evenly on both
                            // sides.
                            axisMin = min - (correctionOffset / 2.0);
                            
                            axisMax = max + (correctionOffset / 2.0);
                        }
                        else if (max < 0.0)
                        {
                            // For data that is all negative, the rule mirrors the positive case:
                            // the top is clamped at 0 and the excess is pushed to the bottom.
                            double corrMax = max + (correctionOffset / 2.0);
                            if (corrMax > 0)
                            {
                                axisMax = 0;                                
                                axisMin = min - (correctionOffset / 2.0) - corrMax;
                            }
                            else
                            {
                                axisMax = corrMax;                                
                                axisMin = min - (correctionOffset / 2.0);
                            }
                        }
                    }

                    // The loop ends when both padded bounds are within one step of the data.
                    // Otherwise it retries with one fewer tick, and at the minimum tick count the
                    // current bounds are accepted.
                    isNotComplete = (Math.Abs(axisMax - max) > interval)                        
                        || (Math.Abs(axisMin - min) > interval);

                    if (isNotComplete)
                    {
                        if (axisInterval == axisMinInterval)
                        {
                            isNotComplete = false;
                        }
                        else
                        {
                            axisInterval--;
                        }
                    }
                }
                while (isNotComplete);
            }
            else
            {
                axisMax = max;
                axisMin = min;
            }

            // Interval holds the tick count from the last pass, not the step size.
            AxisData axisData = new AxisData(axisMin, axisMax, axisInterval);
            return axisData;
        }

        /// <summary>
        /// Calculates the interval.
        /// </summary>
        /// <param name="interval">The interval.</param>
        /// <returns></returns>
        private static double CalculateInterval(double interval)
        {
            double input = 0.0;
            double whole = Math.Floor(interval);
            if (whole > 0)
            {
                int wholeDigits = ((int)interval).ToString().Length;
                // Takes the leading digit plus one, scaled to the magnitude of the whole part. For
                // example, 14.29 gives (1+1)×10 = 20, and an exact 20 still becomes 30.
                input = (interval.ToString()[0] - '0' + 1) * Math.Pow(10, wholeDigits - 1);
            }
            else
            {
                double deci = interval - whole;
                int noOfDigits = 0;
                // Shifts the fraction left until a non-zero digit leads. For example, 0.034
                // becomes 3.4 after two shifts, giving (3+1)×10^-2 = 0.04. A zero input skips the
                // loop and yields 1.
                while (deci > 0 && Math.Floor(deci).Equals(0.0))
                {
                    deci *= 10;
                    noOfDigits++;
                }

                input = (Math.Floor(deci) + 1) * Math.Pow(10, (0 - noOfDigits));
            }

            return input;
        }

        /// <summary>
        /// Gets the axis range.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        private static Dictionary<Axis, AxisData> GetAxisRange(ObservableCollection<QChartCollection> items)
        {
            Dictionary<Axis, AxisData> axisSize = new Dictionary<Axis, AxisData>();
            List<QChartPointData> allPoints = new List<QChartPointData>();
            // The static lock serializes point gathering across all callers.
            lock (rangeLock)
            {
                foreach (QChartCollection item in items)
                {
                    allPoints.AddRange(item.Points);
                }

                // At least one point is needed in total, because Enumerable.Max throws
                // InvalidOperationException on an empty sequence.
                double maxX = allPoints.Max(p => p.X);
                double maxY = allPoints.Max(p => p.Y);
                double minX = allPoints.Min(p => p.X);
                double minY = allPoints.Min(p => p.Y);
                // No tick count is computed here, so -1 is stored as the interval.
                axisSize.Add(Axis.X, new AxisData(minX, maxX, -1));
                axisSize.Add(Axis.Y, new AxisData(minY, maxY, -1));
            }

            return axisSize;
        }
    }
}
