using System;
using System.IO;
using System.Linq;
using RALNOZA.TILib.RFSwitch;
using RALNOZA.TILib.ResourceManager;
using Xunit;

// The ResourceManager and the station path list are one per process.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RALNOZA.StationAutoConfig.Tests
{
    /// <summary>
    /// The station auto-config: the station file's paths for each DUT chain, connected through the
    /// RF switch test DLL on a USB switch matrix (the Mini-Circuits stand-in).
    /// </summary>
    public class StationAutoConfigTests
    {
        private static readonly string Folder = CreateFolder();

        private static string CreateFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "station" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string dll in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "0*.dll"))
                File.Copy(dll, Path.Combine(folder, Path.GetFileName(dll).ToLowerInvariant()));
            return folder;
        }

        private static string Write(string name, string text)
        {
            string file = Path.Combine(Folder, Guid.NewGuid().ToString("N") + name);
            File.WriteAllText(file, text);
            return file;
        }

        /// <summary>A switch matrix "SW8" of its own serial number, and a station file with the given paths.</summary>
        private static StationAutoConfig LoadStation(string paths)
        {
            ResourceManager.ConfigFileName = Write(".xml", "<?xml version=\"1.0\"?><root><InstrumentConfList DriverPathName=\"" + Folder
                + "\" InterfacePathName=\"" + Folder + "\"><Instruments><Instrument><ResourceIDList><Item>SW8</Item></ResourceIDList>"
                + "<Model>RenvaTiaUsb8SpdtA18</Model><DriverDLL>094_ralnoza.dll</DriverDLL><HardwareInterface><InterfaceDLL>085_ralnoza.dll</InterfaceDLL>"
                + "<PartialClassName>SWFacade</PartialClassName><SWFacade><ConfigInfo /></SWFacade></HardwareInterface>"
                + "<OptionalConfigInfoList><InfoItem Name=\"SerialNumber\" Value=\"" + Guid.NewGuid().ToString("N") + "\" /></OptionalConfigInfoList>"
                + "</Instrument></Instruments></InstrumentConfList></root>");
            StationAutoConfig config = new StationAutoConfig();
            config.GetStationPathConfig(Write("station.xml", "<?xml version=\"1.0\"?><StationConfig>" + paths + "</StationConfig>"));
            return config;
        }

        private static string PathElement(string type, int dut, int chain, params int[] indexPosition)
        {
            string switches = "";
            for (int i = 0; i < indexPosition.Length; i += 2)
                switches += "<switch><name>SW8</name><index>" + indexPosition[i] + "</index><position>" + indexPosition[i + 1] + "</position></switch>";
            return "<path><type>" + type + "</type><dut>" + dut + "</dut><chain>" + chain + "</chain>" + switches + "</path>";
        }

        [Fact]
        public void ConnectsTheSwitchesOfTheDutChainPath()
        {
            StationAutoConfig config = LoadStation(PathElement("VSA", 0, 1, 3, 2, 5, 2) + PathElement("VSG", 0, 1, 3, 1));

            config.ConnectSingleDutChainPath(0, 1, "VSA");

            var matrix = (RFSW_RenvaTiaUsb8SpdtA18)ResourceManager.GetAnInstrument("SW8", this);
            Assert.Equal(new[] { 1, 2, 1, 2 }, new[] { 2, 3, 4, 5 }.Select(matrix.GetSwitchPosition));
        }

        [Theory]
        [InlineData(1, 1, "VSA")]   // another DUT
        [InlineData(0, 1, "vsa")]   // term type matched with its case
        [InlineData(0, 2, "VSG")]   // a path with no switches connects nothing
        public void RefusesAChainWithoutAMatchingPath(int dut, int chain, string termType)
        {
            StationAutoConfig config = LoadStation(PathElement("VSA", 0, 1, 3, 2) + PathElement("VSG", 0, 2));
            Assert.ThrowsAny<Exception>(() => config.ConnectSingleDutChainPath(dut, chain, termType));
        }

        /// <summary>Runs a step of the WLAN RF switch automation as the .NET kernel does, with the given inputs.</summary>
        private static void RunStep(bool passes, string step, params string[] values)
        {
            string test = "RALNOZA.CYSAVO.RFSwitchStationAutoConfig.WlanRFSwitchAutomation." + step;
            object info = null;
            Assert.True(Kernel.GetAllParamInfo(test, ref info));
            object[,] table = (object[,])info;
            for (int v = 0; v < values.Length; v += 2)
                for (int i = 0; i < table.GetLength(1); i++)
                    if ((string)table[0, i] == values[v]) table[3, i] = values[v + 1];
            object output = null;
            Assert.True(Kernel.RunTest(test, ref info, ref output) == (passes ? 1 : 0), step);
        }

        private static readonly RALNOZA.QTMDotNetKernel.DotNetKernel Kernel = LoadKernel();

        private static RALNOZA.QTMDotNetKernel.DotNetKernel LoadKernel()
        {
            var kernel = new RALNOZA.QTMDotNetKernel.DotNetKernel();
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "068_RALNOZA.dll"), ref list, false, ref hide));
            return kernel;
        }

        [Fact]
        public void ConnectDutChainPerIndexTakesTheChainCountedFromOne()
        {
            LoadStation(PathElement("VSA", 1, 0, 3, 2));   // the switch matrix
            string station = Write("station.xml", "<?xml version=\"1.0\"?><StationConfig>"
                + PathElement("VSA", 0, 0, 3, 2) + PathElement("VSA", 0, 1, 5, 2) + "</StationConfig>");
            var matrix = (RFSW_RenvaTiaUsb8SpdtA18)ResourceManager.GetAnInstrument("SW8", this);
            RunStep(true, "GetStationPathConfig", "stationConfigPathAndFileName", station);

            RunStep(true, "ConnectDutChainPerIndex", "dut", "0", "chainIndex", "1", "termType", "VSA");
            Assert.Equal(new[] { 2, 1 }, new[] { 3, 5 }.Select(matrix.GetSwitchPosition));   // the first chain's path
        }

        [Fact]
        public void TheSuiteStepsConnectTheChainsOfTheMaskAndTheDvtSwitches()
        {
            string paths = PathElement("VSA", 0, 0, 2, 2) + PathElement("VSA", 0, 1, 4, 2) + PathElement("VSG", 0, 0, 6, 2) + PathElement("VSG", 0, 1, 7, 2);
            LoadStation(PathElement("VSA", 1, 0, 3, 2));   // the switch matrix, and a station the step replaces
            string station = Write("station.xml", "<?xml version=\"1.0\"?><StationConfig>" + paths + "</StationConfig>");
            var matrix = (RFSW_RenvaTiaUsb8SpdtA18)ResourceManager.GetAnInstrument("SW8", this);
            RunStep(true, "GetStationPathConfig", "stationConfigPathAndFileName", station);
            RunStep(true, "ConnectDutChainsPaths", "dut", "0", "chainMask", "WLAN_CHAIN_0_1", "termType", "VSA");
            Assert.Equal(new[] { 2, 2 }, new[] { 2, 4 }.Select(matrix.GetSwitchPosition));
            RunStep(true, "ConnectAllDutChainsPaths", "dut", "0", "termType", "VSG");
            Assert.Equal(new[] { 2, 2 }, new[] { 6, 7 }.Select(matrix.GetSwitchPosition));
            RunStep(false, "ConnectDutChainPerIndex", "dut", "1", "chainIndex", "0", "termType", "VSA");

            RunStep(true, "ConnectDVTSwitches", "sw2599_1_name", "SW8", "sw2599_2_control_enable", "RELEASE_CONTROL",
                "sw2599_3_control_enable", "RELEASE_CONTROL", "sw2599_4_control_enable", "RELEASE_CONTROL");
            // The unit's two switches are the matrix's first two (the VSA path of chain 0 turned the second to 2)
            RunStep(true, "SetDVTSwitches", "sw2599_1_sw0position", "NO", "sw2599_1_sw1position", "NO");
            Assert.Equal(new[] { 1, 1 }, new[] { 1, 2 }.Select(matrix.GetSwitchPosition));
            RunStep(true, "DisconnectDVTSwitches");
        }
    }
}
