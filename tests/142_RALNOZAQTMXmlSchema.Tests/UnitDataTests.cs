using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using RALNOZA.QTMXmlSchema;
using RALNOZA.TestDataConvertor;
using Xunit;

namespace QTMXmlSchema.Tests
{
    /// <summary>
    /// One unit's results in the QTM XML format: written, read back, converted.
    /// </summary>
    public class UnitDataTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "unitdata-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
            foreach (string file in Directory.GetFiles(Path.GetTempPath(), Path.GetFileName(folder) + "*"))
                File.Delete(file);
        }

        private static QTMFormatUnitData MakeUnit()
        {
            QTMFormatUnitData unit = new QTMFormatUnitData();
            unit.AddStandardConfig("SN123", QTMFormatUnitData.Result.Failed, "03/04/2025 10:00:00", "03/04/2025 10:05:00",
                "BENCH1", "77", "WS1", "MCN9", "night run", QTMFormatUnitData.ExtendedDataType.No, "E42");
            unit.AddTest("TxPower", QTMFormatUnitData.Result.Passed, "1", TimeSpan.FromSeconds(2), "");
            unit.AddLoopConditionsToCurrentTest("Band", "PCS");
            unit.AddParamToCurrentTest("Power", "dBm", 21.5, "24", "20");
            unit.AddTest("Rx", QTMFormatUnitData.Result.Failed, "2", TimeSpan.FromSeconds(1), "E42");
            unit.AddParamToCurrentTest("Mode", "", "GSM");
            return unit;
        }

        [Fact]
        public void WritesTheUnitAsXmlAndReadsItBack()
        {
            MakeUnit().WriteXml(folder, "unit1");

            // The writer joins folder and file with a backslash, as the reader is given it.
            ROOT root = ROOT.LoadFromFile(folder + "\\unit1.xml");
            QTMFormatUnitData unit = root.ConvertToQtmFormatUnitData();

            Assert.Equal("SN123", unit.Config.UUT_SN);
            Assert.Equal("Failed", unit.Config.Result);
            Assert.Equal("E42", unit.Config.ErrorCode);
            Assert.Equal(2, unit.Tests.Count);
            Test tx = (Test)unit.Tests[0];
            Assert.Equal("TxPower", tx.TestName);
            ParamResult power = (ParamResult)tx.ParamResults[0];
            Assert.Equal(21.5, power.Value);
            Assert.Equal("24", power.UpperLimit);
            Assert.Equal("20", power.LowerLimit);
        }

        [Fact]
        public void ALogIsReadWithADotOrThisMachinesDecimalSeparator()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // One log written where the decimal separator is a dot, one written on this
                // machine, whose separator is a comma.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                MakeUnit().WriteXml(folder, "dot");
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                MakeUnit().WriteXml(folder, "comma");

                foreach (string log in new[] { "dot", "comma" })
                {
                    Test tx = (Test)ROOT.LoadFromFile(folder + "\\" + log + ".xml").ConvertToQtmFormatUnitData().Tests[0];
                    Assert.Equal(21.5, ((ParamResult)tx.ParamResults[0]).Value);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void TableHasOneRowAParameter()
        {
            DataTable table = MakeUnit().ToTable();

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("SN123", table.Rows[0]["UUT_SN"]);
            Assert.Equal("E42", table.Rows[1]["ErrorCode"]);
        }

        private class RecordingConvertor : ITestDataConvertor
        {
            public List<string> Calls = new List<string>();
            public void InitializeGlobalVariables(Dictionary<string, string> globalVariables) { Calls.Add("globals " + globalVariables.Count); }
            public void StartConversion() { Calls.Add("start"); }
            public void WriteConfiguration(string serialNumber, string result, DateTime startTime, DateTime stopTime, string testerId,
                string treeId, string workStation, string mcn, string comments, string errorCode, string treeFileName, string treeType)
            { Calls.Add("config " + serialNumber + " " + result + " " + treeId); }
            public void WriteTest(string testName, string testResult, string errorCode, TimeSpan testDuration) { Calls.Add("test " + testName + " " + testResult); }
            public void WriteLoopInfo(string loopName, string loopValue) { Calls.Add("loop " + loopName + "=" + loopValue); }
            public void WritePrameter(string name, string unitOfMeasure, string charValue, double? lowerLimit, double? upperLimit, double? value)
            { Calls.Add("param " + name + " " + lowerLimit + ".." + upperLimit + " " + (value.HasValue ? value.ToString() : charValue)); }
            public void StopConversion() { Calls.Add("stop"); }
        }

        [Fact]
        public void DrivesAConvertorInOrder()
        {
            RecordingConvertor convertor = new RecordingConvertor();

            MakeUnit().ConvertTestData(convertor, new Dictionary<string, string> { { "SITE", "LAB" } });

            Assert.Equal(new List<string>
            {
                "globals 1", "start", "config SN123 Failed 77",
                "test TxPower Passed", "loop Band=PCS", "param Power 20..24 21.5",
                "test Rx Failed", "param Mode .. GSM", "stop",
            }, convertor.Calls);
        }
    }
}
