/*
 * Turns the chart's item collections and layout size into calibration constants and passes the
 * next step on through the communicator. The constructor subscribes Calculate to RequestCalculate
 * and HeatHashCalculate to GetCurrentChartModel. Calculate computes the axis range and constants,
 * then broadcasts RequestDraw for most graph types, or SetCurrentChartModel for heat maps.
 * HeatHashCalculate receives a HeatMapModel, builds the heat brush map, stores it on the constants
 * and broadcasts RequestDraw. The chartConstants field is shared between the two handlers, so a
 * heat map is drawn only after Calculate has produced constants.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Enums;
    using EVNEZO.CustomControls.QChart.Interface;
    using EVNEZO.CustomControls.QChart.Utility;
    using EVNEZO.CustomControls.QCommunicator;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Chart Calculations class
    /// </summary>
    public class ChartCalculations : IChartCalculations
    {
        private IChartInfrastructure chartInfra;
        private IChartLayout chartLayout;
        /// <summary>
        /// This is written by Calculate and read by HeatHashCalculate. It stays null until a
        /// calculation yields a two-entry range.
        /// </summary>
        private IChartCalibrationConstants chartConstants;
        private QCommunicatorBase communicator;

        /// <summary>
        /// Each handler has its own lock, so each one is serialised only against itself and not
        /// against the other.
        /// </summary>
        private readonly object calculatelock = new object();
        private readonly object heatCalculatelock = new object();

        public ChartCalculations(QCommunicatorBase communicator, IChartInfrastructure chartInfra, IChartLayout chartLayout)
        {
            this.communicator = communicator;
            this.chartInfra = chartInfra;
            this.chartLayout = chartLayout;
            // From here on, broadcasts of these two messages call into this instance.
            this.communicator.Subscribe(BroadCastMessage.RequestCalculate, this.Calculate);
            this.communicator.Subscribe(BroadCastMessage.GetCurrentChartModel, this.HeatHashCalculate);
        }

        /// <summary>
        /// Request Calculate
        /// </summary>
        public void Calculate(object parameter)
        {
            lock (this.calculatelock)
            {
                var range = this.GetRange();

                // Any other count, including the empty range returned when no collection has
                // points, leaves the constants unchanged and broadcasts nothing.
                if (range.Count == 2)
                {
                    // The plot area is the layout size less fixed margins of 83 across and 38
                    // down. For example, a 483 by 238 layout gives a 400 by 200 area.
                    this.chartConstants = ConstantsCalculationUtility.GetAllConstants(range, this.chartLayout.Width - 83D, this.chartLayout.Height - 38D, this.chartInfra.GraphType);

                    if (this.chartInfra.GraphType.Equals(ChartType.HeatMap))
                    {
                        // A heat map needs its brush map before drawing, so no RequestDraw is sent
                        // here. That draw comes from HeatHashCalculate.
                        this.communicator.Broadcast(BroadCastMessage.SetCurrentChartModel, null);
                    }
                    else
                    {
                        this.communicator.Broadcast(BroadCastMessage.RequestDraw, this.chartConstants);
                    }
                }

                return;
            }
        }

        /// <summary>
        /// Appends one extra point to each heat-map collection that has points and is not yet
        /// calibrated. The point sits one step beyond the largest X and the largest Y, and MaxHeat
        /// + 1 is its third value. The IsPointsCaliberated flag stops it being appended again on
        /// later calculations.
        /// </summary>
        private void CaliberatePoints()
        {
            foreach (QChartCollection item in this.chartInfra.ItemsSource)
            {
                if (item.IsPointsCaliberated || !item.Points.Any())
                {
                    continue;
                }

                double xmaxdiff = 1;
                double ymaxdiff = 1;
                List<QChartPointData> allPoints = item.Points.ToList();
                List<double> xpoints = allPoints
                    .Select(a => a.X)
                    .Distinct()
                    .OrderBy(d => d)
                    .ToList();
                List<double> ypoints = allPoints
                    .Select(a => a.Y)
                    .Distinct()
                    .OrderBy(d => d)
                    .ToList();

                if (xpoints.Count >= 2)
                {
                    // This is the gap between the two smallest distinct values, not the largest
                    // gap. For X values 0, 2 and 4 it is 2, so the extra point's X is 6. With
                    // fewer than two distinct values the step stays 1.
                    xmaxdiff = xpoints[1] - xpoints[0];
                }

                if (ypoints.Count >= 2)
                {
                    ymaxdiff = ypoints[1] - ypoints[0];
                }

                // Max throws on an empty collection, so collections whose points are empty are
                // skipped above.
                QChartPointData invisiblePoint = new QChartPointData((double)allPoints.Max(a => a.X) + xmaxdiff, (double)allPoints.Max(a => a.Y) + ymaxdiff, this.chartInfra.MaxHeat + 1);
                allPoints.Add(invisiblePoint);

                // Points is replaced by a new list that holds the original points plus the extra
                // one.
                item.Points = allPoints;
                item.IsPointsCaliberated = true;
            }
        }

        /// <summary>
        /// Does nothing unless the parameter is a HeatMapModel and the graph is a heat map. The
        /// colour hash is built only from the first collection's points; a null ItemsSource or an
        /// empty one passes null.
        /// </summary>
        private void HeatHashCalculate(object parameter)
        {
            lock (this.heatCalculatelock)
            {
                HeatMapModel model = parameter as HeatMapModel;
                if (model != null && this.chartInfra.GraphType.Equals(ChartType.HeatMap))
                {
                    model.ConversionUtility
                        .CreateColorHash(this.chartInfra.ItemsSource?.FirstOrDefault()?.Points, this.chartInfra.MinHeat, this.chartInfra.MaxHeat, this.chartInfra.MinColor, this.chartInfra.MaxColor);
                    // Before any successful Calculate there are no constants, so the brush map is
                    // built but nothing is drawn.
                    if (this.chartConstants != null)
                    {
                        this.chartConstants.HeatIndexBrushMap = model.ConversionUtility.HeatIndexBrushMap;
                        this.communicator.Broadcast(BroadCastMessage.RequestDraw, this.chartConstants);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty dictionary when ItemsSource is null or every collection has zero
        /// points. Otherwise it first calibrates heat-map points, so the appended point is included
        /// in the range, and then takes the range from RangeCalculationUtility.
        /// </summary>
        private Dictionary<Axis, AxisData> GetRange()
        {
            Dictionary<Axis, AxisData> range = new Dictionary<Axis, AxisData>();

            // Check for atleast one point should present or not
            bool isCollectionsAvailable = false;
            if (this.chartInfra.ItemsSource != null)
            {
                // All returns true on an empty ItemsSource, so an empty source is treated the same
                // as no points.
                isCollectionsAvailable = !this.chartInfra.ItemsSource.All(item => item.Points.Count() == 0);

                if (isCollectionsAvailable && this.chartInfra.GraphType.Equals(ChartType.HeatMap))
                {
                    foreach (QChartCollection item in this.chartInfra.ItemsSource)
                    {
                        // One uncalibrated collection with points triggers CaliberatePoints, which
                        // skips collections already done.
                        if (item.Points.Any() && !item.IsPointsCaliberated)
                        {
                            this.CaliberatePoints();
                        }
                    }
                }
            }

            if (isCollectionsAvailable)
            {
                range = RangeCalculationUtility.CalculateRange(this.chartInfra.ItemsSource, this.chartInfra.AutoGridInterval);
            }

            return range;
        }
    }
}
