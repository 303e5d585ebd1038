using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Drawing.Charts;
using DocumentFormat.OpenXml.Packaging;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary;
using RALNOZA.ELNEVIK.Libraries.OpenXMLLibrary.Charts;
using Xunit;

namespace OpenXMLLibrary.Tests
{
    public class ChartTests : IDisposable
    {
        private readonly string path = Path.Combine(Path.GetTempPath(), "oxc_" + Guid.NewGuid().ToString("N") + ".xlsx");

        public void Dispose()
        {
            File.Delete(path);
        }

        private static OXCategoryAxis XAxis()
        {
            return new OXCategoryAxis { PrimaryXAxisTitle = "Bin", xaxisValues = new List<string> { "1", "2" }, CategoryAxisDataSource = "'Data'!$A$2:$A$3" };
        }

        private static T Series<T>(OXSeriesTypes type) where T : OXChartSeries, new()
        {
            return new T { SeriesType = type, SeriesTextReference = "'Data'!$B$1", ValueAxisReference = "'Data'!$B$2:$B$3" };
        }

        private PlotArea SaveAndReadPlotArea(OXChart chart)
        {
            var book = new ExcelWorkBook(path, "Data");
            book.WriteToCell("Data", "1", 2, 1, null, true);
            book.InsertChartToWorksheet(chart, "Data");
            book.SaveExcelWorkBook();
            using (SpreadsheetDocument document = SpreadsheetDocument.Open(path, false))
            {
                return (PlotArea)document.WorkbookPart.WorksheetParts.Single().DrawingsPart.ChartParts.Single().ChartSpace.Descendants<PlotArea>().Single().CloneNode(true);
            }
        }

        [Fact]
        public void ComboBarsWithoutSeriesTypeTakeTheClusteredColumnStyle()
        {
            var chart = new OXComboChart(new OXChartPosition(), "Combo")
            {
                ChartXAxis = XAxis(),
                PrimaryYAxis = new OXValueAxis { PrimaryYAxisTitle = "Value" },
                ChartSeriesList = new List<OXChartSeries> { Series<OXBarChartSeries>(OXSeriesTypes.Primary), Series<OXLineChartSeries>(OXSeriesTypes.Primary) }
            };

            BarChart bars = SaveAndReadPlotArea(chart).Elements<BarChart>().Single();
            Assert.Equal(BarDirectionValues.Column, bars.BarDirection.Val.Value);
            Assert.Equal(BarGroupingValues.Clustered, bars.BarGrouping.Val.Value);
        }

        [Fact]
        public void HistogramPrimaryLinesAreWrittenOnAxesThatExist()
        {
            var chart = new OxHistogramChart("Histogram");
            chart.CreateHistogramChart(OXHistogramChartStyles.StandardNormalDistribution, new OXChartPosition(), chart);
            chart.ChartXAxis = XAxis();
            chart.PrimaryYAxis = new OXValueAxis { PrimaryYAxisTitle = "Count" };
            chart.BarChartSeriesList = new List<OXBarChartSeries> { Series<OXBarChartSeries>(OXSeriesTypes.Primary) };
            chart.LineChartSeriesList = new List<OXLineChartSeries> { Series<OXLineChartSeries>(OXSeriesTypes.Primary) };

            PlotArea plot = SaveAndReadPlotArea(chart);
            LineChart line = plot.Elements<LineChart>().Single();
            Assert.Single(line.Elements<LineChartSeries>());
            var written = plot.Elements<CategoryAxis>().Select(a => a.AxisId.Val.Value).Concat(plot.Elements<ValueAxis>().Select(a => a.AxisId.Val.Value));
            Assert.All(line.Elements<AxisId>(), id => Assert.Contains(id.Val.Value, written));
        }
    }
}
