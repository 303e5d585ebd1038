/*
 * Builds Windows Forms DataVisualization charts from ChartData and turns them into frozen WPF
 * bitmaps. GetChart creates one chart area and adds one series per ChartSeries, mapping
 * ChartData.ChartType to the library's series type. It can optionally fix a symmetric X axis
 * around zero. GetChartImage renders a chart to a PNG at a fixed path, reads the bytes back, and
 * deletes the file before and after, so every call reuses that one file.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.IO;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.Controls.Charts
{
    public class ChartFactory
    {
        static string TEMP_IMAGE_PATH = @"c:\talvavan\elberia\temp\chartSummary.png";

        /// <summary>
        /// Returns a chart built from the given chart data
        /// </summary>
        /// <param name="chartData"></param>
        /// <param name="isSummaryChart"></param>
        /// <param name="forceAxis"></param>
        /// <returns></returns>
        public static Chart GetChart(ChartData chartData, bool isSummaryChart = false, bool forceAxis = false)
        {
            ChartArea chartArea = new ChartArea();
            // Summary charts hide X grid lines and the labels on both axes, and get no axis
            // titles, cursors or legends.
            if (isSummaryChart)
            {
                chartArea.AxisX.MajorGrid.LineWidth = 0;
                chartArea.AxisX.LabelStyle.Enabled = false;
                chartArea.AxisY.LabelStyle.Enabled = false;
            }
            else
            {
                chartArea.AxisX.Title = chartData.XAxisText;
                chartArea.AxisY.Title = chartData.YAxisText;

                // Enable X axis mark and select
                chartArea.CursorX.IsUserSelectionEnabled = true;
                // Enable Y axis mark and select
                chartArea.CursorY.IsUserSelectionEnabled = true;

                // Enable user selection for zooming
                chartArea.CursorX.IsUserEnabled = true;
                // Enable user selection for zooming
                chartArea.CursorY.IsUserEnabled = true;
            }
            Chart chart = new Chart();

            chart.ChartAreas.Add(chartArea);

            foreach (ChartSeries chartSeries in chartData.Serieses)
            {
                Series series = new Series();
                series.LegendText = chartSeries.LegendText;
                // A ChartType value outside these three cases leaves the series at the library's
                // default chart type.
                switch (chartData.Type)
                {
                    case ChartData.ChartType.Line:
                        series.ChartType = SeriesChartType.Line;
                        break;
                    case ChartData.ChartType.Bar:
                        series.ChartType = SeriesChartType.Bar;
                        break;
                    case ChartData.ChartType.Point:
                        series.ChartType = SeriesChartType.Point;
                        break;
                }
                // Despite their names, these track the smallest and largest X values, and only
                // when forceAxis is set. Starting at opposite extremes lets the first point set
                // both, and minY <= maxY afterwards only if the series had points.
                int minY = Int32.MaxValue;
                int maxY = Int32.MinValue;
                foreach (Point point in chartSeries.Points)
                {
                    series.Points.AddXY(point.X, point.Y);
                    if (forceAxis)
                    {
                        minY = Math.Min(minY, point.X);
                        maxY = Math.Max(maxY, point.X);
                    }
                }
                // When adding data to chart the chart can auto modify xAxis, workaround is to fix the X axis
                if (forceAxis && minY <= maxY)
                {
                    // Determine biggest axis
                    int centerAxis = 0;
                    // Rounds the largest absolute X up to its leading digit and spans twice that,
                    // centered on zero. For X values from -37 to 120: biggestAxis 120, log 2,
                    // reference 100, finalRef 200, maxCount 4, range 400, so the axis runs from
                    // -200 to 200 with interval 100. Math.Max with 1 keeps Log10 defined when
                    // every X is 0.
                    int biggestAxis = Math.Max(1, Math.Max(Math.Abs(minY), Math.Abs(maxY)));
                    int fitLargestAxis = (int)Math.Log10(biggestAxis);
                    double referencee = Math.Pow(10, fitLargestAxis);
                    int finalRef = (int)(Math.Ceiling(biggestAxis / referencee) * referencee);
                    double maxCount = ((double)finalRef / referencee) * 2;
                    int newLabelRange = finalRef * 2;
                    double newInterval = newLabelRange / maxCount;

                    int maxAxis = centerAxis + newLabelRange / 2;
                    int minAxis = centerAxis - newLabelRange / 2;

                    // The area is shared, so each non-empty series overwrites these limits and the
                    // last one wins.
                    chart.ChartAreas[0].AxisX.Minimum = centerAxis - newLabelRange/2;
                    chart.ChartAreas[0].AxisX.Maximum = centerAxis + newLabelRange/2;
                    chart.ChartAreas[0].AxisX.Interval = newInterval;
                }
                chart.Series.Add(series);
                // A new Legend is added inside the loop, so each series adds one more legend to
                // the chart.
                if (!isSummaryChart)
                {
                    Legend legend = new Legend();
                    chart.Legends.Add(legend);
                }
            }
            return chart;
        }

        public static BitmapImage GetChartImage(ChartData chartData, bool isSummaryChart = false)
        {
            Chart currChart = GetChart(chartData, isSummaryChart);
            return GetChartImage(currChart);
        }

        public static BitmapImage GetChartImage(Chart currChart)
        {
            // Deleting first clears any leftover file from an earlier call before SaveImage writes
            // the new PNG.
            DeleteTempImage();
            currChart.SaveImage(TEMP_IMAGE_PATH, ChartImageFormat.Png);
            BitmapImage img = GetBitmapFromImage(TEMP_IMAGE_PATH);
            DeleteTempImage();
            return img;
        }

        private static void DeleteTempImage()
        {
            if (File.Exists(TEMP_IMAGE_PATH))
            {
                File.Delete(TEMP_IMAGE_PATH);
            }
        }

        private static BitmapImage GetBitmapFromImage(String absoluteFilePath)
        {
            // The whole file is read into memory so the bitmap no longer depends on the file,
            // which is deleted right afterwards. Freeze then makes the image read-only and usable
            // from other threads.
            byte[] encodedGraphic = File.ReadAllBytes(absoluteFilePath);

            MemoryStream mem = new MemoryStream(encodedGraphic);

            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = mem;
            img.EndInit();

            img.Freeze();

            return img;
        }
    }
}
