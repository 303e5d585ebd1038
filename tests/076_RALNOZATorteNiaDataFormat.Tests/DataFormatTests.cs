using System;
using System.IO;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;
using Xunit;

// The kernel's global variables are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TorteNiaDataFormat.Tests
{
    /// <summary>
    /// The data format tests run as a test tree runs them: loaded by the .NET kernel from the DLL.
    /// </summary>
    public class DataFormatTests
    {
        private const string Class = "RALNOZA.TorteNia.DataFormat.DataFormatGenerator.";
        private readonly string folder = Path.Combine(Path.GetTempPath(), "tortenia_" + Guid.NewGuid().ToString("N"));

        public DataFormatTests()
        {
            Directory.CreateDirectory(folder);
            source log = new source();
            log.AddConfiguration("SN42", "BENCH1", "0", new DateTime(2025, 3, 4, 10, 0, 0), new DateTime(2025, 3, 4, 10, 0, 30), "Failed", "WS1");
            log.AddTest("TxPower", "Passed");
            log.AddParameterToCurrentTest("Power", "21.5", "", "24", "20", "dBm");
            log.AddTest("Rx", "Failed");
            log.AddParameterToCurrentTest("Sens", "-80", "", "-90", "-100", "dBm");
            using (StreamWriter writer = new StreamWriter(Path.Combine(folder, "log_SN42.xml")))
                new XmlSerializer(typeof(source)).Serialize(writer, log);
            File.WriteAllText(Path.Combine(folder, "loops.csv"), "");
        }

        private static object[,] Run(string test, params string[] nameValues)
        {
            DotNetKernel kernel = new DotNetKernel();
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "076_RALNOZATorteNiaDataFormat.dll"), ref tests, false, ref hide));
            object info = null;
            Assert.True(kernel.GetAllParamInfo(Class + test, ref info));
            object[,] parameters = (object[,])info;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == nameValues[n])
                        parameters[3, i] = nameValues[n + 1];
            object results = null;
            Assert.Equal(DotNetKernel.iPassed, kernel.RunTest(Class + test, ref info, ref results));
            return (object[,])results;
        }

        [Fact]
        public void TheReportIsWrittenFromTheQsprLogWithNewTestCodesMapped()
        {
            GlobalVariable.SetGlobalVariable("TREETYPE", "DVT");
            string mapping = Path.Combine(folder, "map.csv");
            File.WriteAllText(mapping, "TxPowerPower,0010\n");

            Run("GenerateDataFormat1", "QSPRLogFolderPath", folder, "TestMappingFilePath", mapping, "ReportFolderPath", folder,
                "QSPRLoopConditonsFilePath", Path.Combine(folder, "loops.csv"), "SerialNumber", "SN42", "TestFlag", "P",
                "TestBench", "BENCH1", "SlotNumber", "2", "ScenarioVersion", "V3", "TestSite", "LAB");

            string[] report = File.ReadAllLines(Path.Combine(folder, "P#SN42#BENCH1#20250304(100000)#2#V3.rpt"));
            Assert.Contains("Serial Number: SN42", report);
            Assert.Contains(" OK ", Array.Find(report, line => line.StartsWith("0010 TxPowerPower ")));
            Assert.Contains(" NOK ", Array.Find(report, line => line.StartsWith("0011 RxSens ")));
            Assert.Equal(new[] { "TxPowerPower,0010", "RxSens,0011" }, File.ReadAllLines(mapping));
        }

        [Fact]
        public void TheCsvIsWrittenFromTheQsprLogAndTaggedWithTheResult()
        {
            Run("GenerateDataInCSVFormat", "QSPRLogFolderPath", folder, "CSVFileFolderPath", folder,
                "QSPRLoopConditonsFilePath", Path.Combine(folder, "loops.csv"), "SerialNumber", "SN42", "appendPassFailInfo", "True");

            string[] lines = File.ReadAllLines(Path.Combine(folder, "log_SN42_F.csv"));
            Assert.Equal(3, lines.Length);
            Assert.Contains("ParameterName,", lines[0]);
            Assert.DoesNotContain("GlobalResult", lines[0]);
            Assert.Contains("Sens", lines[2]);
        }
    }
}
