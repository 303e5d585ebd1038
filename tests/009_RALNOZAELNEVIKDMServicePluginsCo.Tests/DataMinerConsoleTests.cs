using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using RALNOZA.ELNEVIK.DM.ServicePlugins.CommandLineService;
using Tests.Shared;
using Xunit;

namespace DataMinerConsole.Tests
{
    /// <summary>
    /// Starts the console program as a user does, on test-result files of this folder: a report
    /// run in its own process (the program keeps its parsed command line in static fields, one run
    /// a process), the bare start through its Main.
    /// </summary>
    public class DataMinerConsoleTests : IDisposable
    {
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string workDir = Path.Combine(Path.GetTempPath(), "dm_" + Guid.NewGuid().ToString("N"));

        public DataMinerConsoleTests()
        {
            Directory.CreateDirectory(workDir);
        }

        public void Dispose()
        {
            Directory.Delete(workDir, true);
        }

        private static string Data(string name)
        {
            return Path.Combine(BaseDir, "Data", name);
        }

        private string OutDir
        {
            get { return Path.Combine(workDir, "out"); }
        }

        private (string Out, string Err) Run(params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(BaseDir, "009_RALNOZAELNEVIKDMServicePluginsCo.exe") + "\" " + string.Join(" ", args.Select(arg => "\"" + arg + "\"")))
            {
                WorkingDirectory = workDir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(info))
            {
                var err = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (output, err.Result);
            }
        }

        private string[] ReadCsv(string fileName)
        {
            return File.ReadAllLines(Path.Combine(OutDir, fileName));
        }

        [Fact]
        public void StartWithoutArgumentsPrintsVersionAndHelp()
        {
            var result = ProgramEntry.Run(typeof(DataminerConsole), null);

            Assert.Contains("Dataminer.net version: ", result.Output);
            Assert.Contains("USAGE:", result.Output);
        }

        [Fact]
        public void CsvJobWritesScatterAndHistogramOfTheFormatDescriptor()
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            string[] scatter = ReadCsv("Tx_0_0_0.csv");
            Assert.Equal(",10,20.5,10,19.5", scatter[4]);
            Assert.Equal(",20,21,20,22.5", scatter[5]);
            string[] histogram = ReadCsv("Tx_0_1_0.csv");
            Assert.Equal("Column1,Power,Power_Dist", histogram[0]);
            Assert.Equal(4, histogram.Skip(1).Sum(line => int.Parse(line.Split(',')[1])));
        }

        [Fact]
        public void AutoDescriptorAndPreTransformShapeGroupedData()
        {
            // The auto descriptor plug-in reads its fixed Windows path. Under Mono that is a file of
            // that very name in the working directory (made by cp, which MONO_IOMAP does not remap);
            // with MONO_IOMAP, Mono checks that name but opens c:/Talvavan/Pritalio/... instead
            string fdPath = Path.Combine(workDir, "fd_delta.xml");
            File.Copy(Data("fd_delta.xml"), fdPath);
            string mappedFolder = Directory.CreateDirectory(Path.Combine(workDir, "c:", "Talvavan", "Pritalio")).FullName;
            File.WriteAllText(Path.Combine(mappedFolder, "AutoDescriptor.config"),
                "<AutoDescriptorConfig><AutoDescriptorConfigItem><DllName>RF_CAL.dll</DllName><Technology>WCDMA</Technology>" +
                "<FormatDescriptorPath>" + fdPath + "</FormatDescriptorPath></AutoDescriptorConfigItem></AutoDescriptorConfig>");
            var copy = new ProcessStartInfo("cp", @"c:/Talvavan/Pritalio/AutoDescriptor.config 'c:\Talvavan\Pritalio\AutoDescriptor.config'") { WorkingDirectory = workDir, UseShellExecute = false };
            using (Process process = Process.Start(copy))
                process.WaitForExit();

            Run("-autoFD", "-expr", "A,B,-", "-g", "A", Data("unit1.xml"), "-g", "B", Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog");

            string[] delta = ReadCsv("Delta_0_0_0.csv");
            Assert.Equal("Name,Power_A 0,,Power_B 1,,Power_Delta_B 1,", delta[1]);
            Assert.Equal(",10,20.5,10,19.5,10,1", delta[4]);
            Assert.Equal(",20,21,20,22.5,20,-1.5", delta[5]);
        }

        [Fact]
        public void SourcesOnBothSidesOfAnOptionAreAllReported()
        {
            Run(Data("unit1.xml"), "-nolog", Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "CSVFormatter", "-f", Data("fd.xml"));

            Assert.Equal(",10,20.5,10,19.5", ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData("Channel", 2, ",10,20.5,10,19.5")]
        [InlineData("Channel:=20", 1, ",20,21,20,22.5")]
        [InlineData("Channel<20", 1, ",10,20.5,10,19.5")]
        public void ChartDiscriminatorSplitsAndFiltersCharts(string discriminator, int charts, string firstRow)
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-cd", discriminator, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Equal(charts, Directory.GetFiles(OutDir, "Tx_0_0_*.csv").Length);
            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(";", ";10;20.5;10;19.5")]
        [InlineData("\\t", "\t10\t20.5\t10\t19.5")]
        public void DelimiterOptionSeparatesTheCsvValues(string delimiter, string firstRow)
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-delimiter", delimiter, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(new string[0], ",20,21")]
        [InlineData(new[] { "-inv" }, ",10,20.5")]
        public void ResultsMarkedInvalidAreLeftOutUnlessIncluded(string[] options, string firstRow)
        {
            Run(new[] { Data("unit_invalid.xml") }.Concat(options).Concat(new[] { "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml") }).ToArray());

            Assert.Equal(firstRow, ReadCsv("Tx_0_0_0.csv")[4]);
        }

        [Theory]
        [InlineData(false, "Name,Power 0,")]
        [InlineData(true, "Name,Power 0,,Power 1,")]
        public void FolderSourceTakesSubfoldersOnlyWhenRecursive(bool recursive, string seriesRow)
        {
            string dataFolder = Path.Combine(workDir, "data");
            Directory.CreateDirectory(Path.Combine(dataFolder, "sub"));
            File.Copy(Data("unit1.xml"), Path.Combine(dataFolder, "unit1.xml"));
            File.Copy(Data("unit2.xml"), Path.Combine(dataFolder, "sub", "unit2.xml"));

            Run((recursive ? new[] { "-r" } : new string[0]).Concat(new[] { dataFolder, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml") }).ToArray());

            Assert.Equal(seriesRow, ReadCsv("Tx_0_0_0.csv")[1]);
        }

        [Fact]
        public void PluginFolderOptionReplacesTheProgramsPluginsFolder()
        {
            string emptyFolder = Directory.CreateDirectory(Path.Combine(workDir, "noplugins")).FullName;

            var result = Run(Data("unit1.xml"), "-pluginfolderpath", emptyFolder, "-o", OutDir, "-outputPlugin", "CSVFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Contains("Using custom plugin folder path = " + emptyFolder, result.Out);
            Assert.Contains("Output plugin CSVFormatter not found", result.Err);
        }

        [Fact]
        public void UnknownOutputPluginIsReportedAndNothingWritten()
        {
            var result = Run(Data("unit1.xml"), "-o", OutDir, "-outputPlugin", "NoSuchFormatter", "-nolog", "-f", Data("fd.xml"));

            Assert.Contains("Output plugin NoSuchFormatter not found", result.Err);
            Assert.False(Directory.Exists(OutDir));
        }

        private static string CellText(WorksheetPart sheet, string reference)
        {
            // A cell written again stands after the first one: the last one holds
            return sheet.Worksheet.Descendants<Cell>().Last(cell => cell.CellReference == reference).CellValue.Text;
        }

        [Fact]
        public void ExcelJobIsTheDefaultAndWritesSheetsTablesAndCharts()
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-nolog", "-f", Data("fd.xml"));

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(OutDir + ".xlsx", false))
            {
                var sheets = workbook.WorkbookPart.Workbook.Descendants<Sheet>().ToList();
                Assert.Equal(new[] { "TestRunInfo", "FD", "Tx" }, sheets.Select(sheet => sheet.Name.Value));
                var info = (WorksheetPart)workbook.WorkbookPart.GetPartById(sheets[0].Id);
                Assert.Equal("SN001", CellText(info, "B2"));
                var tx = (WorksheetPart)workbook.WorkbookPart.GetPartById(sheets[2].Id);
                Assert.Equal(new[] { "10", "20.5", "10", "19.5" }, new[] { "B11", "C11", "D11", "E11" }.Select(cell => CellText(tx, cell)));
                Assert.Equal("22.5", CellText(tx, "E12"));
                Assert.Equal(2, tx.DrawingsPart.ChartParts.Count());
            }
        }

        [Fact]
        public void HistogramOverlayTakesEachBinsShareOfTheNormalDistribution()
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-nolog", "-f", Data("fd.xml"));

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(OutDir + ".xlsx", false))
            {
                var tx = workbook.WorkbookPart.WorksheetParts.Single(part => part.DrawingsPart != null);
                Func<string, string> formula = reference => tx.Worksheet.Descendants<Cell>().Last(cell => cell.CellReference == reference).CellFormula.Text;
                // Mean in B21, StdDev in B22; bins from row 27 to row 39 (the last one "More")
                Assert.Equal("20.875", CellText(tx, "B21"));
                Assert.Equal("NORMDIST(A27,B21,B22,TRUE)", formula("C27"));
                Assert.Equal("NORMDIST(A28,B21,B22,TRUE)-NORMDIST(A27,B21,B22,TRUE)", formula("C28"));
                Assert.Equal("1-NORMDIST(A38,B21,B22,TRUE)", formula("C39"));
            }
        }

        [Theory]
        [InlineData("report", "report.xlsx")]
        [InlineData("report.xls", "report.xls")]
        public void ExcelJobKeepsAGivenExtension(string given, string written)
        {
            Run(Data("unit1.xml"), "-o", Path.Combine(workDir, given), "-nolog", "-f", Data("fd.xml"));

            Assert.Equal(new[] { written }, Directory.GetFiles(workDir).Select(Path.GetFileName));
        }

        [Fact]
        public void JsonJobWritesTheChartSeries()
        {
            // The JSON formatter draws with Windows Forms charts: it needs a display (Xvfb)
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "JSONFormatter", "-so", "-nolog", "-f", Data("fd.xml"));

            string json = File.ReadAllText(OutDir + "0.json");
            Assert.Contains("\"SeriesName\":\"Power 1\"", json);
            Assert.Contains("\"XValue\":\"20\",\"YValue\":\"22.5\"", json);
        }

        [Fact]
        public void JsonJobOverlaysEachHistogramBinsShareOfTheNormalDistribution()
        {
            Run(Data("unit1.xml"), Data("unit2.xml"), "-o", OutDir, "-outputPlugin", "JSONFormatter", "-nolog", "-f", Data("fd.xml"));

            // mean 20.875, standard deviation 1.25: the first bin (19) holds all below it, P(z < -1.5); the next (19.4) the share up to it
            string json = File.ReadAllText(OutDir + "0.json");
            Assert.Contains("\"SeriesName\":\"Power_Dist\"", json);
            Assert.Contains("\"XValue\":\"19\",\"YValue\":\"0.0668072", json);
            Assert.Contains("\"XValue\":\"19.4\",\"YValue\":\"0.0521929", json);
        }
        [Theory]
        [InlineData(0, 28575, false)]
        [InlineData(2, 20000, true)]
        public void SeriesWeightSetsTheScatterLine(int weight, int width, bool drawn)
        {
            string fd = Path.Combine(workDir, "fd.xml");
            File.WriteAllText(fd, File.ReadAllText(Data("fd.xml")).Replace("<DepVar id=\"Power\" />",
                "<DepVar id=\"Power\" /><DisplayProperties weight=\"" + weight + "\" axisIndex=\"1\" />"));

            Run(Data("unit1.xml"), "-o", OutDir, "-nolog", "-f", fd);

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(OutDir + ".xlsx", false))
            {
                var chart = workbook.WorkbookPart.WorksheetParts.Single(part => part.DrawingsPart != null).DrawingsPart.ChartParts
                    .Single(part => part.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ScatterChartSeries>().Any());
                var line = chart.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.ScatterChartSeries>().First()
                    .ChartShapeProperties.GetFirstChild<DocumentFormat.OpenXml.Drawing.Outline>();
                Assert.Equal(width, line.Width.Value);
                Assert.Equal(drawn, line.GetFirstChild<DocumentFormat.OpenXml.Drawing.SolidFill>() != null);
                Assert.Equal(!drawn, line.GetFirstChild<DocumentFormat.OpenXml.Drawing.NoFill>() != null);
            }
        }
        [Theory]
        [InlineData(new string[0], 1)]
        [InlineData(new[] { "-lup" }, 3)]
        public void LimitUnitsOptionAddsTheLimitBarsToTheHistogram(string[] options, int barSeries)
        {
            Run(new[] { Data("unit1.xml"), Data("unit2.xml") }.Concat(options).Concat(new[] { "-o", OutDir, "-nolog", "-f", Data("fd.xml") }).ToArray());

            using (SpreadsheetDocument workbook = SpreadsheetDocument.Open(OutDir + ".xlsx", false))
            {
                var charts = workbook.WorkbookPart.WorksheetParts.Single(part => part.DrawingsPart != null).DrawingsPart.ChartParts;
                Assert.Equal(barSeries, charts.Sum(part => part.ChartSpace.Descendants<DocumentFormat.OpenXml.Drawing.Charts.BarChartSeries>().Count()));
            }
        }
    }
}
