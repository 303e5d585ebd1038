/*
 * Converts data points into RectangleCollection entries in plot coordinates. Each value maps as
 * (value - offset) * scale. There are three overloads: bars, line and scatter points, and heat-map
 * cells. ChartCalibrator picks one by graph type and keeps one entry per point in input order,
 * except for heat-map points without a brush, which are skipped.
 */
namespace EVNEZO.CustomControls.QChart.Model.Concrete
{
    using EVNEZO.CustomControls.QChart.Enums;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Media;

    /// <summary>
    /// Concrete Point Calibrator
    /// </summary>
    public class PointCalibrator
    {
        /// <summary>
        /// This is for Bar Chart
        /// </summary>
        public static ObservableCollection<RectangleCollection> BuildPointCollection(double xscalingfactor, double yscalingfactor, double xoffset, double yoffset, double yMin, IEnumerable<QChartPointData> pointCollection, Brush brush)
        {
            ObservableCollection<RectangleCollection> pointitems = new ObservableCollection<RectangleCollection>();
            foreach (var pointCoordinates in pointCollection)
            {
                // Each bar's top is the scaled baseline yMin, and its height is the scaled
                // distance from yMin to the point. For example, yMin 0, yoffset -5, scale 2 and Y
                // = 10 give top 10 and height 20.
                double left = (pointCoordinates.X - xoffset) * xscalingfactor;

                // Height
                double top = (yMin - yoffset) * yscalingfactor;
                // A point below yMin gives a negative height.
                double height = (pointCoordinates.Y - yMin) * yscalingfactor;

                pointitems.Add(new RectangleCollection(left, top, height, 0, brush));
            }

            return pointitems;
        }

        /// <summary>
        /// Line and scatter points carry only a position, with zero width and height. Empty input
        /// gives an empty collection.
        /// </summary>
        public static ObservableCollection<RectangleCollection> BuildPointCollection(double xscalingfactor, double yscalingfactor, double xoffset, double yoffset, IEnumerable<QChartPointData> pointCollection, Brush brush)
        {
            ObservableCollection<RectangleCollection> pointitems = new ObservableCollection<RectangleCollection>();
            foreach (var pointCoordinates in pointCollection)
            {
                double x = (pointCoordinates.X - xoffset) * xscalingfactor;
                double y = (pointCoordinates.Y - yoffset) * yscalingfactor;

                pointitems.Add(new RectangleCollection(x, y, 0, 0, brush));
            }

            return pointitems;
        }

        /// <summary>
        /// Every heat-map cell has the same size, taken from the smallest gap between distinct
        /// values. The cell width comes from the Y step and its height from the X step.
        /// </summary>
        public static ObservableCollection<RectangleCollection> BuildPointCollection(double xscalingfactor, double yscalingfactor, double xoffset, double yoffset, IEnumerable<QChartPointData> pointCollection, Dictionary<double, Brush> heatBrushMap)
        {
            double divFactorX = 1, divFactorY = 1;
            // The input is turned into an array once, so that the three passes below enumerate it
            // only a single time.
            QChartPointData[] pointCollectionArray = pointCollection as QChartPointData[] ?? pointCollection.ToArray();

            List<double> xsortedSet = pointCollectionArray
                .Select(a => a.X)
                .Distinct()
                .OrderBy(d => d)
                .ToList();
            List<double> ysortedSet = pointCollectionArray
                .Select(a => a.Y)
                .Distinct()
                .OrderBy(d => d)
                .ToList();

            if (xsortedSet.Count >= 2)
            {
                // For X values 0, 5 and 10 the step is 5, and with xscalingfactor 3 every cell
                // height is 15. With fewer than two distinct values the step stays 1.
                divFactorX = xsortedSet[1] - xsortedSet[0];
            }

            if (ysortedSet.Count >= 2)
            {
                divFactorY = ysortedSet[1] - ysortedSet[0];
            }

            ObservableCollection<RectangleCollection> pointitems = new ObservableCollection<RectangleCollection>();
            foreach (var pointData in pointCollectionArray)
            {
                // Points whose Index has no brush are left out. heatBrushMap must not be null, or
                // ContainsKey throws.
                if (!heatBrushMap.ContainsKey(pointData.Index))
                {
                    continue;
                }

                double width = yscalingfactor * divFactorY;
                double height = xscalingfactor * divFactorX;
                double x = (pointData.X - xoffset) * xscalingfactor;
                double y = (pointData.Y - yoffset) * yscalingfactor;

                pointitems.Add(new RectangleCollection(x, y, width, height, heatBrushMap[pointData.Index]));
            }

            return pointitems;
        }

        /// <summary>
        /// Moves x and y back by half the width and half the height, which turns a centre point
        /// into a top-left corner.
        /// </summary>
        private static void DrawHeatMapPixelFromCenter(double width, double height, ref double x, ref double y)
        {
            x = x - (width / 2);
            y = y - (height / 2);
        }
    }
}
