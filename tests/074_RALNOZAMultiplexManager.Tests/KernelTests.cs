using System;
using System.IO;
using RALNOZA.MultiplexManager;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.VISA;
using Xunit;

namespace RALNOZAMultiplexManager.Tests
{
    // The manager's test classes as QTM's .NET kernel loads and runs them.
    public partial class KernelTests : IDisposable
    {
        private readonly string resource = "TCPIP0::127.0.0.1::" + Guid.NewGuid().ToString("N") + "::INSTR";
        private readonly string file = Path.Combine(Path.GetTempPath(), "mmk-" + Guid.NewGuid().ToString("N") + ".xml");
        private readonly DotNetKernel kernel = new DotNetKernel();
        private string tests = "";

        public KernelTests()
        {
            File.WriteAllText(file,
                "<root><MULTI_DUT_CONFIG><MULTIPLEXERS><MULTIPLEXER ID=\"1\">" +
                "<DRIVER_DLL>MCI_EVNEZO_SCPI.dll</DRIVER_DLL><BUS_CONFIG>" + resource + "</BUS_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"C0_GSM_TX0\" BANDS=\"GSM\" CALDB_TX_PATH_ID=\"3\" CALDB_RX_PATH_ID=\"4\">1:2;3:4</ROUTING_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"WLAN_ANT0\">5:6;7:8</ROUTING_CONFIG>" +
                "</MULTIPLEXER></MULTIPLEXERS><GROUPS><GROUP ID=\"3\">" +
                "<DUT ID=\"1\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1</MULTIPLEXER_PATHS></DUT>" +
                "<DUT ID=\"2\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>" +
                "</GROUP></GROUPS></MULTI_DUT_CONFIG></root>");
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(MultiplexManager).Assembly.Location, ref tests, false, ref hide));
        }

        public void Dispose()
        {
            File.Delete(file);
            File.Delete("C:\\talvavan\\mm.csv");
        }

        private object[,] Run(string test, params string[] nameValues)
        {
            object parameters = null;
            Assert.True(kernel.GetAllParamInfo(test, ref parameters));
            object[,] p = (object[,])parameters;
            for (int n = 0; n < nameValues.Length; n += 2)
                for (int i = 0; i < p.GetLength(1); i++)
                    if ((string)p[0, i] == nameValues[n])
                        p[3, i] = nameValues[n + 1];
            object results = null;
            Assert.Equal(DotNetKernel.iPassed, kernel.RunTest(test, ref parameters, ref results));
            return (object[,])results;
        }

        private static string Value(object[,] results, string name)
        {
            for (int i = 0; i < results.GetLength(1); i++)
                if ((string)results[0, i] == name)
                    return (string)results[3, i];
            return null;
        }

        [Fact]
        public void SwitchPathRunsFromTheTestTree()
        {
            Run("RALNOZA.MultiplexManager.MultiplexManager.SwitchPath", "Input_Parameter_Source", "TEST_TREE_INPUT_PARAMETERS",
                "Multiplex_Manager_Config_File", file, "DUT_Number", "2", "Requested_RF_Ports", "C0_GSM_TX0");

            Visa32 visa = new Visa32 { Resource = resource };
            visa.WriteString("QCOM:SENS:ROUT:PORT:CLOS?");
            Assert.Equal("(@3)\n", visa.ReadString());
            visa.Close();

            object[,] ids = Run("RALNOZA.MultiplexManager.MultiplexManager.GetDutAndGroupIDs", "Input_Parameter_Source", "TEST_TREE_INPUT_PARAMETERS",
                "Multiplex_Manager_Config_File", file);
            Assert.Equal("1,2", Value(ids, "Dut_IDs"));
            Assert.Equal("3,3", Value(ids, "Group_IDs"));
        }
    }
}
