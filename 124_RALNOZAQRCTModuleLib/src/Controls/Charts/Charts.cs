using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms.Integration;
using System.Windows.Media.Imaging;

namespace RALNOZA.QRCT.ModuleLib.Controls.Charts
{
    /// <summary>One named series of points.</summary>
    public class ChartSeries
    {
        public ChartSeries(Color? color, string name)
        {
            Color = color;
            Name = name;
        }

        public Color? Color { get; }
        public string Name { get; }
        public List<Point> Points { get; } = new List<Point>();
    }

    /// <summary>A chart's kind, axis titles and series.</summary>
    public class ChartData
    {
        public enum ChartType { Line, LOGAXIS }

        public ChartData(string title, ChartType type, string xAxisTitle, string yAxisTitle)
        {
            Title = title;
            Type = type;
            XAxisTitle = xAxisTitle;
            YAxisTitle = yAxisTitle;
        }

        public string Title { get; }
        public ChartType Type { get; }
        public string XAxisTitle { get; }
        public string YAxisTitle { get; }
        public List<ChartSeries> Serieses { get; } = new List<ChartSeries>();
    }

    /// <summary>Builds Windows Forms charts, or their images, from ChartData.</summary>
    public static class ChartFactory
    {
        public static Chart GetChart(ChartData data, bool showLegend)
        {
            Chart chart = new Chart();
            ChartArea area = new ChartArea();
            area.AxisX.Title = data.XAxisTitle;
            area.AxisY.Title = data.YAxisTitle;
            area.AxisX.IsLogarithmic = data.Type == ChartData.ChartType.LOGAXIS;
            chart.ChartAreas.Add(area);
            if (data.Title != null)
                chart.Titles.Add(data.Title);
            if (showLegend)
                chart.Legends.Add(new Legend());
            foreach (ChartSeries series in data.Serieses)
            {
                Series chartSeries = new Series(series.Name) { ChartType = SeriesChartType.Line };
                if (series.Color.HasValue)
                    chartSeries.Color = series.Color.Value;
                foreach (Point point in series.Points)
                    chartSeries.Points.AddXY(point.X, point.Y);
                chart.Series.Add(chartSeries);
            }
            return chart;
        }

        public static BitmapImage GetChartImage(ChartData data, bool showLegend)
        {
            using (Chart chart = GetChart(data, showLegend))
            {
                MemoryStream stream = new MemoryStream();
                chart.SaveImage(stream, ChartImageFormat.Png);
                stream.Position = 0;
                BitmapImage image = new BitmapImage();
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                return image;
            }
        }
    }

    /// <summary>WPF host of the chart its ChartData describes.</summary>
    public class ChartControl : WindowsFormsHost
    {
        private ChartData chartData;

        public ChartData ChartData
        {
            get { return chartData; }
            set
            {
                chartData = value;
                Child = ChartFactory.GetChart(value, true);
            }
        }
    }
}
