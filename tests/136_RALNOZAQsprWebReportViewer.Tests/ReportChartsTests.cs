using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure;
using RALNOZA.ELNEVIK.DM.DataStructures.OutputDataStructure;
using RALNOZA.QsprWebReportViewer;
using DisplayAxis = RALNOZA.ELNEVIK.DM.DataStructures.FormatDescriptorStructure.Axis;
using Xunit;

// The forms and charts of both test classes one at a time: Mono's drawing library is not thread-safe.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ReportChartsTests
{
    // DMReportControl is internal and nothing in the first commit creates it: made as its host
    // would, on the host's TabControl.
    private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
    private readonly object report;
    private static readonly Type ReportType = typeof(ReportSettings).Assembly.GetType("RALNOZA.QsprWebReportViewer.DMReportControl");

    public ReportChartsTests()
    {
        report = Activator.CreateInstance(ReportType, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { tabs }, null);
    }

    private void Visualize(bool live, params OutputGroupSet[] sets)
    {
        DescriptorAppliedData data = new DescriptorAppliedData();
        data.OutputGroupSetList.AddRange(sets);
        ReportType.GetMethod("VisualizeData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, new object[] { data, live });
    }

    private static OutputGroupSet Set(string name, uint width, OuputGraphDisplayProperties display, params OutputData[] data)
    {
        OutputGroup group = new OutputGroup { Name = "G", DisplayProp = display };
        group.OutputDataList.AddRange(data);
        OutputGroupSet set = new OutputGroupSet { Name = name, Width = width };
        set.OutputGroupList.Add(group);
        return set;
    }

    private static LinearData Linear(string name, params ChartSeries[] series)
    {
        return new LinearData { Name = name, XAxisTitle = "Channel", PrimaryYAxisTitle = "dBm", SecondaryYAxisTitle = "dB",
            AutoMinYAxis = -10, AutoMaxYAxis = 30, AutoMinSecYAxis = 0, AutoMaxSecYAxis = 5, ChartSeriesList = series.ToList() };
    }

    // Points as X, Y pairs.
    private static ChartSeries Series(string name, bool connected, string color, string type, params string[] xy)
    {
        return new ChartSeries { SeriesName = name, AreDataPointsConnected = connected, SeriesColor = color, SeriesType = type,
            IncludeInLegend = true, MarkerShape = "Circle",
            DataPoints = Enumerable.Range(0, xy.Length / 2).Select(i => new SeriesDataPoints { XValue = xy[2 * i], YValue = xy[2 * i + 1] }).ToList() };
    }

    private Chart ChartOf(int tab)
    {
        return (Chart)tabs.TabPages[tab].Controls[0].Controls[0];
    }

    // The report's output group set shows as a tab holding a chart of its linear data: title, axes
    // from the display properties (an unparsable limit takes the automatic one), legend where
    // asked, a line series and a point series on the secondary axis, drawn in their colours.
    [Fact]
    public void ReportDataShowsAsChartsOnATab()
    {
        OuputGraphDisplayProperties display = new OuputGraphDisplayProperties { legendPosition = 2 };
        display.YAxis.Add(new DisplayAxis { min = "0", max = "abc" });
        display.YAxis.Add(new DisplayAxis { min = "1", max = "4" });
        using (Form form = new Form { Size = new Size(800, 700) })
        {
            form.Controls.Add(tabs);
            form.Show();
            Visualize(false, Set("Tx", 2, display, new SummaryData { Name = "Table" },
                Linear("Power", Series("Measured", true, "#FF0000", "Primary", "1", "10", "2", "20", "3", "n/a"),
                    Series("Gain", false, "#0000FF", "Secondary", "1", "2", "2", "3"))));

            Assert.Equal("Tx", tabs.TabPages.Cast<TabPage>().Single().Text);
            Assert.Single(tabs.TabPages[0].Controls[0].Controls);
            Assert.Equal(2, ((TableLayoutPanel)tabs.TabPages[0].Controls[0]).ColumnCount);
            Chart chart = ChartOf(0);
            Assert.Equal("Power", chart.Titles.Single().Text);
            ChartArea area = chart.ChartAreas.Single();
            Assert.Equal(new[] { 0d, 30, 1, 4 }, new[] { area.AxisY.Minimum, area.AxisY.Maximum, area.AxisY2.Minimum, area.AxisY2.Maximum });
            Assert.Equal(Docking.Bottom, chart.Legends.Single().Docking);
            Assert.Equal(new[] { "1", "2" }, chart.Series["Measured"].Points.Select(p => p.AxisLabel));
            Assert.Equal(SeriesChartType.Line, chart.Series["Measured"].ChartType);
            Assert.Equal(SeriesChartType.Point, chart.Series["Gain"].ChartType);
            Assert.Equal(AxisType.Secondary, chart.Series["Gain"].YAxisType);

            using (Bitmap bitmap = new Bitmap(chart.Width, chart.Height))
            {
                chart.DrawToBitmap(bitmap, new Rectangle(0, 0, chart.Width, chart.Height));
                Color[] pixels = Enumerable.Range(0, bitmap.Width / 2).SelectMany(x => Enumerable.Range(0, bitmap.Height / 2)
                    .Select(y => bitmap.GetPixel(2 * x, 2 * y))).ToArray();
                Assert.Contains(Color.Red.ToArgb(), pixels.Select(c => c.ToArgb()));
                Assert.Contains(Color.Blue.ToArgb(), pixels.Select(c => c.ToArgb()));
            }
        }
    }

    // Another call for a known group set merges into its tab and chart: a repeated X value adds
    // its new Y value to that point, new series are added; in live mode only Min/Max series take
    // their colour. A set with no linear data gets no tab; Clear forgets the tabs.
    [Fact]
    public void LaterDataMergesIntoTheSameChart()
    {
        Visualize(false, Set("Tx", 0, null, Linear("Power", Series("Measured", true, "", "Primary", "1", "10"))));
        Assert.Equal(1, ((TableLayoutPanel)tabs.TabPages[0].Controls[0]).ColumnCount);
        Assert.Equal(new[] { -10d, 30 }, new[] { ChartOf(0).ChartAreas[0].AxisY.Minimum, ChartOf(0).ChartAreas[0].AxisY.Maximum });

        Visualize(true, Set("Tx", 0, null, Linear("Power", Series("Measured", true, "", "Primary", "1", "12", "1", "10", "4", "7"),
            Series("Live", true, "#00FF00", "Primary", "1", "1"), Series("Limit Max", true, "#00FF00", "Primary", "1", "40"))),
            Set("Summary", 0, null, new SummaryData { Name = "Table" }));
        Chart chart = ChartOf(0);
        Assert.Equal(1, tabs.TabPages.Count);
        Assert.Same(chart, tabs.TabPages[0].Controls[0].Controls.Cast<Control>().Single());
        Assert.Equal(new[] { new[] { 10d, 12 }, new[] { 7d } }, chart.Series["Measured"].Points.Select(p => p.YValues));
        Assert.True(chart.Series["Live"].Color.IsEmpty);
        Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), chart.Series["Limit Max"].Color.ToArgb());

        ReportType.GetMethod("Clear", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(report, null);
        Assert.Empty(tabs.TabPages);
        Visualize(false, Set("Tx", 0, null, Linear("Power", Series("Measured", true, "", "Primary", "1", "10"))));
        Assert.NotSame(chart, ChartOf(0));
    }

    // Legend positions 1 to 4 dock the legend, any other removes it; in live mode a limit the
    // display properties leave empty stays unset (the chart scales itself) instead of automatic.
    [Theory]
    [InlineData(3, false, -10d)]
    [InlineData(0, true, double.NaN)]
    public void LegendPositionAndLiveModeAxisLimits(int legendPosition, bool live, double yMin)
    {
        OuputGraphDisplayProperties display = new OuputGraphDisplayProperties { legendPosition = legendPosition };
        display.YAxis.Add(new DisplayAxis { min = "", max = "25" });
        Visualize(live, Set("Tx", 1, display, Linear("Power", Series("Measured", true, "", "Primary", "1", "10"))));
        Chart chart = ChartOf(0);
        Assert.Equal(legendPosition == 3 ? new[] { Docking.Left } : new Docking[0], chart.Legends.Select(l => l.Docking).ToArray());
        Assert.Equal(yMin, chart.ChartAreas[0].AxisY.Minimum);
        Assert.Equal(25, chart.ChartAreas[0].AxisY.Maximum);
    }
}
