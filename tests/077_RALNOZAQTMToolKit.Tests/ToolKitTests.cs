using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Xml.Serialization;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMToolKit.Network;
using RALNOZA.ZaldaLin.Libraries.QsprSchemaLibrary;
using Xunit;

// The kernel's global variables are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QTMToolKit.Tests
{
    /// <summary>
    /// The toolkit's steps run as a test tree runs them: loaded by the .NET kernel from the DLL.
    /// </summary>
    public class ToolKitTests
    {
        private readonly DotNetKernel kernel = new DotNetKernel();
        private readonly string folder = Path.Combine(Path.GetTempPath(), "toolkit_" + Guid.NewGuid().ToString("N"));

        public ToolKitTests()
        {
            Directory.CreateDirectory(folder);
            string tests = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "077_RALNOZAQTMToolKit.dll"), ref tests, false, ref hide));
        }

        private int Run(string test, out object[,] results, params string[] nameValues)
        {
            object info = null;
            Assert.True(kernel.GetAllParamInfo(test, ref info));
            object[,] parameters = (object[,])info;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < parameters.GetLength(1); i++)
                    if ((string)parameters[0, i] == nameValues[n])
                        parameters[3, i] = nameValues[n + 1];
            object output = null;
            int result = kernel.RunTest(test, ref info, ref output);
            results = (object[,])output;
            return result;
        }

        private static string Output(object[,] results, string name)
        {
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == name)
                    return Convert.ToString(results[3, i]);
            throw new ArgumentException(name);
        }

        [Fact]
        public void AGlobalVariableSetInOneStepIsReadInTheNext()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.QTMTools.SetGlobalVariable", out results, "Name", "BAND", "Value", "B7"));
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.QTMTools.GetGlobalVariable", out results, "Name", "BAND"));
            Assert.Equal("B7", Output(results, "CurrentValue"));
        }

        /// <summary>The serial number steps (static methods of their class) on the run's serial numbers of two units.</summary>
        [Fact]
        public void ASerialNumberSetInOneStepIsReadInTheNext()
        {
            object[,] results;
            Run("RALNOZA.QTMToolKit.Tools.QTMTools.SetGlobalVariable", out results, "Name", "SN", "Value", "A1%^&B2");
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.SerialNumber.SetCurrentSerialNumber", out results, "SerialNumber", "SN42"));
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.SerialNumber.GetCurrentSerialNumber", out results));
            Assert.Equal("SN42", Output(results, "SerialNumber"));
        }

        /// <summary>A step that returns a string: the value it returns is its output "ReturnValue".</summary>
        [Fact]
        public void AStepsReturnedValueIsItsOutput()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.StringManipulation.AddDateToString", out results, "String1", "LOG"));
            Assert.StartsWith("LOG_" + DateTime.Now.Month + "_", Output(results, "ReturnValue"));
        }

        [Theory]
        [InlineData("True", "0")]
        [InlineData("False", "-1")]     // culture order: lower case first
        public void CompareStringsTrimsAndFollowsIgnoreCase(string ignoreCase, string expected)
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.StringManipulation.CompareStrings", out results,
                "String1", " abc ", "String2", "ABC", "IgnoreCase", ignoreCase));
            Assert.Equal(expected, Output(results, "intResult"));
        }

        [Fact]
        public void ACellIsFoundByTheKeyInItsRow()
        {
            string csv = Path.Combine(folder, "limits.csv");
            File.WriteAllLines(csv, new[] { "Band,Low,High", "B1,10,20", "B7,12,22" });
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.CSVFileHandler.OpenCSVFile", out results, "CSVFileName", csv, "skipHeader", "False"));
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.CSVFileHandler.GetCellValueFromKey", out results,
                "CSVFileName", csv, "csvKeyColumnName", "Band", "csvKeyValue", "B7", "csvValueColumnName", "High"));
            Assert.Equal("22", Output(results, "cellValue"));
        }

        [Fact]
        public void AnEmptyCellKeepsTheCellsAfterItInTheirColumns()
        {
            string csv = Path.Combine(folder, "limits.csv");
            File.WriteAllLines(csv, new[] { "Band,Low,High", "B7,,22" });
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.CSVFileHandler.GetCellValueFromKey", out results,
                "CSVFileName", csv, "csvKeyColumnName", "Band", "csvKeyValue", "B7", "csvValueColumnName", "High"));
            Assert.Equal("22", Output(results, "cellValue"));
        }

        [Fact]
        public void AnEnvironmentVariableSetInOneStepIsReadInTheNext()
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.GetEnvironmentInfo.SetEnvironmentVariable", out results, "EnvironmentVariable", "TOOLKIT_TEST", "Value", "on"));
            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.GetEnvironmentInfo.GetEnvironmentVariable", out results, "EnvironmentVariable", "TOOLKIT_TEST"));
            Assert.Equal("on", Output(results, "ResultStr"));
        }

        [Fact]
        public void TheSuiteLogIsWrittenAsCsvTaggedWithTheResult()
        {
            source log = new source();
            log.AddConfiguration("SN9", "BENCH1", "0", new DateTime(2025, 3, 4, 10, 0, 0), new DateTime(2025, 3, 4, 10, 0, 30), "Passed", "WS1");
            log.AddTest("TxPower", "PASS");
            log.AddParameterToCurrentTest("Power", "21.5", "", "24", "20", "dBm");
            using (StreamWriter writer = new StreamWriter(Path.Combine(folder, "suite_SN9.xml")))
                new XmlSerializer(typeof(source)).Serialize(writer, log);
            File.WriteAllText(Path.Combine(folder, "loops.csv"), "");
            object[,] results;

            Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.QTMToolKit.Tools.DataFormatGenerator.GenerateSUITEDataInCSVFormat", out results,
                "SUITELogFolderPath", folder, "CSVFileFolderPath", folder, "SUITELoopConditonsFilePath", Path.Combine(folder, "loops.csv"),
                "SerialNumber", "SN9", "appendPassFailInfo", "True"));

            string[] lines = File.ReadAllLines(Path.Combine(folder, "suite_SN9_P.csv"));
            Assert.Equal(2, lines.Length);
            Assert.Contains("Power", lines[1]);
        }

        [Fact]
        public void BytesGoOutAndComeBackThroughTheSocket()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task<byte[]> device = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    byte[] received = new byte[2];
                    NetworkStream stream = client.GetStream();
                    stream.Read(received, 0, 2);
                    stream.Write(new byte[] { 0x05, 0xA6 }, 0, 2);
                    stream.Flush();
                    System.Threading.Thread.Sleep(500);
                    return received;
                }
            });
            SocketCommunicator socket = new SocketCommunicator();

            socket.CreateSocket(0, "127.0.0.1", port);
            socket.WriteBytesToCurrentSocket("01,A0", 5000);

            Assert.Equal("05,A6", socket.ReadFromCurrentSocket(2, 10000));
            Assert.Equal(new byte[] { 0x01, 0xA0 }, device.Result);
            socket.CloseCurrentSocket();
            listener.Stop();
        }
    }
}
