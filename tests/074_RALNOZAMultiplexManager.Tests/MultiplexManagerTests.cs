using System;
using System.IO;
using RALNOZA.MultiplexManager;
using RALNOZA.VISA;
using Xunit;

namespace RALNOZAMultiplexManager.Tests
{
    public class MultiplexManagerTests : IDisposable
    {
        private const InputParameterSource Params = InputParameterSource.TEST_TREE_INPUT_PARAMETERS;
        private readonly string resource = "TCPIP0::127.0.0.1::" + Guid.NewGuid().ToString("N") + "::INSTR";
        private readonly string file = Path.Combine(Path.GetTempPath(), "mm-" + Guid.NewGuid().ToString("N") + ".xml");
        // The test tree's class, as the host creates it.
        private readonly MultiplexManager mm = new MultiplexManager();

        public MultiplexManagerTests()
        {
            WriteConfig("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"2\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>");
        }

        public void Dispose()
        {
            File.Delete(file);
        }

        private void WriteConfig(string driver, string secondDut)
        {
            File.WriteAllText(file,
                "<root><MULTI_DUT_CONFIG><MULTIPLEXERS><MULTIPLEXER ID=\"1\">" +
                "<DRIVER_DLL>" + driver + "</DRIVER_DLL><BUS_CONFIG>" + resource + "</BUS_CONFIG><SIMULATION_MODE>NO</SIMULATION_MODE>" +
                "<ROUTING_CONFIG PORTS=\"C0_LTE_TX0,C0_LTE_RX0,WWAN_ANT0\" BANDS=\"LTE_B1\" CALDB_TX_PATH_ID=\"11\" CALDB_RX_PATH_ID=\"12\">1:2;3:4</ROUTING_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"C0_LTE_TX0,C0_LTE_RX0\" BANDS=\"LTE_B3\">5:6;7:8</ROUTING_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"C0_GSM_TX0,WWAN_ANT1\" CALDB_TX_PATH_ID=\"31\" CALDB_RX_PATH_ID=\"32\">9:10;11:12</ROUTING_CONFIG>" +
                "<ROUTING_CONFIG PORTS=\"\">13:14;15:16</ROUTING_CONFIG>" +
                "</MULTIPLEXER></MULTIPLEXERS><GROUPS><GROUP ID=\"1\">" +
                "<DUT ID=\"1\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1</MULTIPLEXER_PATHS></DUT>" + secondDut +
                "</GROUP></GROUPS></MULTI_DUT_CONFIG></root>");
        }

        // The port lists the switch box now has closed, asked over a session of its own.
        private string Closed()
        {
            Visa32 visa = new Visa32 { Resource = resource };
            try
            {
                visa.WriteString("QCOM:SENS:ROUT:PORT:CLOS?");
                string analyzer = visa.ReadString().TrimEnd('\n');
                visa.WriteString("QCOM:SOUR:ROUT:PORT:CLOS?");
                return analyzer + " " + visa.ReadString().TrimEnd('\n');
            }
            finally
            {
                visa.Close();
            }
        }

        [Fact]
        public void SwitchPathLoadsTheNamedControllerAndSwitchesTheDutsPath()
        {
            Assert.True(mm.SwitchPath(Params, file, 2, "C0_LTE_TX0,C0_LTE_RX0", "LTE_B3"));

            Assert.Equal("(@7) (@8)", Closed());
            Assert.Equal("2:7:8", MultiplexManagerStatic.GetGlobalVariable("MCI_EQUIPMENT_DEVICE_RF_PORT_CONFIG_DUT2"));
        }

        [Theory]
        [InlineData("C0_LTE_TX0", "LTE_B1", "(@1) (@2)")]
        [InlineData("c0_lte_rx0", "", "(@1) (@2)")]
        [InlineData("C0_CDMA_TX0", "", "(@13) (@14)")]
        [InlineData("C0_GSM_TX0", "LTE_B7", "(@9) (@10)")]
        [InlineData("C0_LTE_TX0,C0_GSM_TX0", "", null)]
        [InlineData("C0_FOO_TX0", "", null)]
        [InlineData("C0_LTE_TX0", "LTE_B7", null)]
        public void SwitchPathPicksTheRouteByPortsAndBands(string ports, string bands, string closed)
        {
            Assert.Equal(closed != null, mm.SwitchPath(Params, file, 1, ports, bands));
            if (closed != null)
            {
                Assert.Equal(closed, Closed());
            }
        }

        [Fact]
        public void SwitchPathTakesFileAndDutFromGlobalVariables()
        {
            mm.SetMultiPortGlobalVariable(file, 2);

            Assert.True(mm.SwitchPath(InputParameterSource.QSPR_GLOBAL_VARIABLES, "", 0, "C0_GSM_TX0"));

            Assert.Equal("(@11) (@12)", Closed());
        }

        [Fact]
        public void SwitchPathByAntennaNumbersCombinesTheRoutesOfTheAntennas()
        {
            Assert.True(mm.SwitchPathByAntennaNumbers(Params, file, 1, "WWAN_ANT0,WWAN_ANT1", "WWAN_ANT1", ""));

            Assert.Equal("(@1,9) (@10)", Closed());
            Assert.Equal("11,31", MultiplexManagerStatic.GetGlobalVariable("MCI_TX_CAL_PATH_NUMBERS_DUT1"));
            Assert.Equal("32", MultiplexManagerStatic.GetGlobalVariable("MCI_RX_CAL_PATH_NUMBERS_DUT1"));
        }

        [Fact]
        public void SetPortsPathsGlobalVariablePublishesThePortsAndCalPathsOfEveryAntenna()
        {
            Assert.True(mm.SetPorsPathsGlobalVariable(Params, file, 1));

            Assert.Equal("1,9", MultiplexManagerStatic.GetGlobalVariable("MM_Ports_For_AntNumbers"));
            Assert.Equal("11,31:12,32", MultiplexManagerStatic.GetGlobalVariable("MM_Paths_For_AntNumbers"));
        }

        [Theory]
        [InlineData(2, "3,11")]   // DUT 2 on path 2: the second segment of each route
        [InlineData(3, "1,9")]    // DUT 3 on path 1
        public void SetPortsPathsGlobalVariablePublishesThePortsOfTheDutsPath(int dut, string ports)
        {
            WriteConfig("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"2\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>" +
                "<DUT ID=\"3\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1</MULTIPLEXER_PATHS></DUT>");

            Assert.True(mm.SetPorsPathsGlobalVariable(Params, file, dut));

            Assert.Equal(ports, MultiplexManagerStatic.GetGlobalVariable("MM_Ports_For_AntNumbers"));
        }

        [Fact]
        public void SwitchPathSwitchesEveryMultiplexerOfTheDut()
        {
            string second = "TCPIP0::127.0.0.1::" + Guid.NewGuid().ToString("N") + "::INSTR";
            string mux = "<DRIVER_DLL>MCI_EVNEZO_SCPI.dll</DRIVER_DLL><BUS_CONFIG>{0}</BUS_CONFIG><ROUTING_CONFIG PORTS=\"C0_GSM_TX0\">{1}</ROUTING_CONFIG>";
            File.WriteAllText(file, "<root><MULTI_DUT_CONFIG><MULTIPLEXERS>" +
                "<MULTIPLEXER ID=\"1\">" + string.Format(mux, resource, "1:2;3:4") + "</MULTIPLEXER>" +
                "<MULTIPLEXER ID=\"2\">" + string.Format(mux, second, "5:6;7:8") + "</MULTIPLEXER>" +
                "</MULTIPLEXERS><GROUPS><GROUP ID=\"1\">" +
                "<DUT ID=\"1\"><MULTIPLEXER_IDS>1,2</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1,2</MULTIPLEXER_PATHS></DUT>" +
                "</GROUP></GROUPS></MULTI_DUT_CONFIG></root>");

            Assert.True(mm.SwitchPath(Params, file, 1, "C0_GSM_TX0", ""));

            Assert.Equal("(@1) (@2)", Closed());
            Visa32 visa = new Visa32 { Resource = second };
            visa.WriteString("QCOM:SENS:ROUT:PORT:CLOS?");
            Assert.Equal("(@7)\n", visa.ReadString());
            visa.Close();
        }

        [Fact]
        public void GetDutAndGroupIDsListsTheConfiguration()
        {
            string duts, groups;
            Assert.True(mm.GetDutAndGroupIDs(Params, file, out duts, out groups));
            Assert.Equal("1,2", duts);
            Assert.Equal("1,1", groups);
        }

        [Theory]
        [InlineData("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"1\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>")]
        [InlineData("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"2\"><MULTIPLEXER_IDS>1,7</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>")]
        [InlineData("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"2\"><MULTIPLEXER_IDS>9</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>")]
        [InlineData("", "")]
        public void ABrokenConfigurationIsRefused(string driver, string secondDut)
        {
            WriteConfig(driver, secondDut);
            string duts, groups;
            Assert.False(mm.GetDutAndGroupIDs(Params, file, out duts, out groups));
            Assert.False(mm.SwitchPath(Params, file, 1, "C0_LTE_TX0", ""));
        }

        [Fact]
        public void ADutThatTimedOutWaitingLeavesTheQueue()
        {
            WriteConfig("MCI_EVNEZO_SCPI.dll", "<DUT ID=\"2\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>2</MULTIPLEXER_PATHS></DUT>" +
                "<DUT ID=\"3\"><MULTIPLEXER_IDS>1</MULTIPLEXER_IDS><MULTIPLEXER_PATHS>1</MULTIPLEXER_PATHS></DUT>");
            try
            {
                Assert.True(mm.LockResource(Params, file, 1, 5));
                Assert.False(mm.LockResource(Params, file, 2, 1));
                Assert.True(mm.UnlockResource(Params, file, 1));

                // DUT 2 gave up waiting, so it is not handed the lock: DUT 3 takes it at once.
                Assert.True(mm.LockResource(Params, file, 3, 1));
            }
            finally
            {
                mm.UnlockResource(Params, file, 3);
                mm.UnlockResource(Params, file, 2);
            }
        }

        [Fact]
        public void AMissingControllerFailsTheSwitch()
        {
            WriteConfig("MCI_NOWHERE.dll", "");
            Assert.False(mm.SwitchPath(Params, file, 1, "C0_LTE_TX0", ""));
        }

        [Fact]
        public void LockQueuesTheOtherDutOfTheGroupUntilUnlock()
        {
            Assert.True(mm.LockResource(Params, file, 1, 5));
            Assert.False(mm.LockResource(Params, file, 2, 1));

            Assert.True(mm.UnlockResource(Params, file, 1));

            Assert.True(mm.LockResource(Params, file, 2, 1));
            Assert.True(mm.UnlockResource(Params, file, 2));
        }
    }
}
