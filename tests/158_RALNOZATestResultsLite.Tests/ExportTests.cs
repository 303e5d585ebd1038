using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using RALNOZA.QTMInterface;
using RALNOZA.TestResultsLite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestResultsLiteTests
{
    public class ExportTests
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "trl-" + Guid.NewGuid().ToString("N"));

        public ExportTests()
        {
            // QTM sets its folders before it loads the result plug-ins.
            GlobalInformation.RunTimeConfig = new RunTimeConfigInfo { logDirectory = "Logs", xlTemplatesDirectory = "Templates" };
        }

        // The grid table of one unit's results, as the viewer's CreateGridTable lays it out.
        private static DataTable Results(string serial, params object[][] rows)
        {
            DataTable table = new DataTable();
            table.Columns.Add("UUT_SN");
            foreach (string name in new[] { "TestName", "ParameterName", "ScnValue", "LowerLimit" }) table.Columns.Add(name);
            table.Columns.Add("NumValue", typeof(double));
            foreach (string name in new[] { "UpperLimit", "CharValue", "UOM", "TestResult", "ParamResult" }) table.Columns.Add(name);
            table.Columns.Add("SessionDataRID", typeof(int));
            foreach (object[] row in rows)
                table.Rows.Add(serial, row[0], row[1], row[2], row[3], row[4], row[5], null, "dBm", row[6], row[6], 0);
            return table;
        }

        private SerialConfig Config(SerialConfig.ViewTypes view)
        {
            return new SerialConfig { ViewType = view, FileLocation = folder, OutputFile = Path.Combine(folder, "all.xlsx"),
                ExcelFileName = Path.Combine(folder, "one.xlsx"), OpenExcelAfterTestRun = false, GroupName = "Run" };
        }

        [Fact]
        public void SingleUnitViewWritesConfigAboveTheUnitsResults()
        {
            ArrayList configs = new ArrayList { new TesterConfigurationInfo("UUT_SN", ""), new TesterConfigurationInfo("Station", "ST7") };
            DataTable results = Results("SN1",
                new object[] { "TxPower", "Power", "Band__B1_ _Temp__25", "10", 12.5, "20", "Passed" },
                new object[] { "TxPower", "Power", "Band__B3_ _Temp__25", "10", 25.0, "20", "Failed" });

            string file;
            using (ExportToExcel export = new ExportToExcel(results, configs, Config(SerialConfig.ViewTypes.SingleUnitView), "SN1"))
            {
                file = export.FileCreated;
                Assert.Equal("", export.ErrorMessage.ToString());
            }

            Assert.StartsWith("SN1_", Path.GetFileName(file));
            using (XLWorkbook book = new XLWorkbook(file))
            {
                IXLWorksheet sheet = book.Worksheet(Path.GetFileNameWithoutExtension(file));
                Assert.Equal(new[] { "UUT_SN", "Station", "SN1", "ST7" },
                    new[] { sheet.Cell(1, 1), sheet.Cell(1, 2), sheet.Cell(2, 1), sheet.Cell(2, 2) }.Select(c => c.GetString()));
                // Loop conditions become columns after the test and parameter names.
                Assert.Equal(new[] { "TestName", "ParameterName", "Band", "Temp", "LowerLimit", "NumValue" },
                    Enumerable.Range(1, 6).Select(c => sheet.Cell(4, c).GetString()));
                Assert.Equal("B3", sheet.Cell(6, 3).GetString());
                Assert.Equal(25.0, sheet.Cell(6, 6).GetDouble());
            }
        }

        [Fact]
        public void AllUnitsInOneSheetAppendsTheNextUnitBelowTheFirst()
        {
            SerialConfig config = Config(SerialConfig.ViewTypes.AllUnitsInOneSheet);
            config.AllUnitsFormatOption = SerialConfig.AllUnitsFormatOptions.LongFormat;
            config.PromptInvalidGroupName = false;
            foreach (string serial in new[] { "SN1", "SN2" })
            {
                ArrayList configs = new ArrayList { new TesterConfigurationInfo("UUT_SN", "") };
                using (new ExportToExcel(Results(serial, new object[] { "Rx", "Rssi", "", "-90", -95.0, "-60", "Failed" }), configs, config, serial)) { }
            }

            using (XLWorkbook book = new XLWorkbook(config.OutputFile))
            {
                IXLWorksheet sheet = book.Worksheet("Run");
                Assert.Equal("UUT_SN", sheet.Cell(3, 1).GetString());
                Assert.Equal(new[] { "SN1", "SN2" }, new[] { sheet.Cell(4, 1).GetString(), sheet.Cell(5, 1).GetString() });
                Assert.True(sheet.Cell(6, 1).IsEmpty());
                // The value below its lower limit on a failed row is coloured by a rule.
                Assert.NotEmpty(sheet.ConditionalFormats);
            }
        }

        [Fact]
        public void AnEmptyTableIsRefused()
        {
            DataTable empty = Results("SN1");
            Exception e = Assert.Throws<Exception>(() => new ExportToExcel(empty, new ArrayList(), Config(SerialConfig.ViewTypes.SingleUnitView), "SN1"));
            Assert.Equal("No data to export", e.Message);
        }

        [Fact]
        public void ExportToXmlWritesResultsAndTesterConfiguration()
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "unit.xml");
            new ConvertDataToFiles(Results("SN9", new object[] { "T", "P", "", "1", 2.0, "3", "Passed" }),
                new ArrayList { new TesterConfigurationInfo("Station", "ST1") }, file);

            DataSet read = new DataSet();
            read.ReadXml(file);
            Assert.Equal("SN9", read.Tables["Results"].Rows[0]["UUT_SN"]);
            Assert.Equal("ST1", read.Tables["TesterConfiguration"].Rows[0]["Value"]);
        }

        // A parameter's own result: a number against its limits, true/false against the
        // limit values, text passes when it equals both limits (or there are none).
        [Theory]
        [InlineData(DataType.Double, "15", "10", "20", "Passed")]
        [InlineData(DataType.Double, "25", "10", "20", "Failed")]
        [InlineData(DataType.Double, "5", "10", "", "Failed")]
        [InlineData(DataType.Boolean, "true", "true", "true", "Passed")]
        [InlineData(DataType.Boolean, "false", "true", "true", "Failed")]
        [InlineData(DataType.String, "ABC", "ABC", "ABC", "Passed")]
        [InlineData(DataType.String, "ABD", "ABC", "ABC", "Failed")]
        [InlineData(DataType.String, "ABD", "", "", "Passed")]
        public void AParametersResultFollowsItsLimits(DataType type, string value, string lower, string upper, string expected)
        {
            TestData.DataLoggingConfig = new SerialConfig();
            DataTable grid = Results("SN1");
            foreach (string column in new[] { "ArrayParamCharResult", "ArrayLowerLimit", "ArrayResult", "ArrayUpperLimit", "ArrayParamIndex", "Array Param Name" })
                grid.Columns.Add(column);
            ParamValue parameter = new ParamValue { ParamName = "P", Value = new ArrayList { value }, LL = new ArrayList { lower }, UL = new ArrayList { upper },
                dataType = type, EnabledDataLogging = new ArrayList { true } };
            MsgData message = new MsgData { TestFullPath = "T", SerialNumber = "SN1", Result = TestResult.Passed, ParamResult = new ArrayList { parameter } };
            string unit;

            TestData.GenerateData(message, grid, new ArrayList(), false, out unit);

            Assert.Equal(expected, grid.Rows[0]["ParamResult"]);
        }
    }
}
