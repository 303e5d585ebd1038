using System.Linq;
using QC.QMSLPhone;
using RALNOZA.QTMDotNetKernel;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;
using WlanDutWrapper = RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper;

namespace WlanDut.Tests
{
    /// <summary>
    /// A step of the WLAN test suite that needs an SCPI tester, on the LitePoint SCPI driver the
    /// resource manager creates from the model CommonSCPIWLAN (a stand-in VISA instrument).
    /// </summary>
    public class ScpiTesterStepTests
    {
        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void ConfigureTerminalXmlRoutesTheDutPortsToTheTesterTerminals()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WlanTestSuiteTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "CommonSCPIWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"MIMO_CONFIG\" Value=\"2x2\" /><InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"4\" /><InfoItem Name=\"DUT1_PORT2_VSA_TERM\" Value=\"5\" />"
                + "<InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"6\" /></OptionalConfigInfoList>"));
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeWLANTester(ResourceManager.ConfigFileName, "WCN"), suite.ErrorMessage);

            Assert.True(suite.ConfigureTerminalXml(true, 6000), suite.ErrorMessage);

            Assert.Equal("3,4,5", Query(":OBVIRO:WLAN:SENS:ROUT:PMAS1?"));   // DUT 1, ports 1 and 2 (mask 3)
            Assert.Equal("1,6", Query(":OBVIRO:WLAN:SOUR:ROUT:PMAS1?"));
            Assert.Equal("3", Query(":OBVIRO:WLAN:SENS:PMAS?"));
            Assert.Equal("1", Query(":OBVIRO:WLAN:SOUR:PMAS?"));
        }

        [Fact]
        public void InitializeWlanBlockerRoutesTheDutPortsDirectToTheTesterTerminals()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WlanTestSuiteTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "CommonSCPIWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"MIMO_CONFIG\" Value=\"2x2\" /><InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"4\" /><InfoItem Name=\"DUT1_PORT2_VSA_TERM\" Value=\"5\" />"
                + "<InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"6\" /></OptionalConfigInfoList>"));
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeWLANTester(ResourceManager.ConfigFileName, "WCN"), suite.ErrorMessage);
            Assert.True(suite.GetStationCalFile(0, WlanTestSuiteTests.CalFile(), "WCN", "WCD", "WCD"), suite.ErrorMessage);

            // No multiplex-manager file: the blocker set-up routes the ports of the tester's own configuration (RFPortRouting.Direct).
            Assert.True(suite.InitializeWlanBlocker(2, WlanTestSuiteTests.CalFile(), "WCD"), suite.ErrorMessage);

            Assert.Equal("3,4,5", Query(":OBVIRO:WLAN:SENS:ROUT:PMAS1?"));
            Assert.Equal("1,6", Query(":OBVIRO:WLAN:SOUR:ROUT:PMAS1?"));
        }

        /// <summary>The DUT on the phone stand-in, the SCPI tester on DUT 1's port 1 and the station's path WCD (3 dB).</summary>
        private WLANTestSuite SetUpStation()
        {
            Phone.PhoneInstance.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            Assert.True(new WlanDutWrapper().ConnectVirtualDut(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, 6180));
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WlanTestSuiteTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "CommonSCPIWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"MIMO_CONFIG\" Value=\"1x1\" /><InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"1\" /><InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"2\" /></OptionalConfigInfoList>"));
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeWLANTester(ResourceManager.ConfigFileName, "WCN"), suite.ErrorMessage);
            Assert.True(suite.GetStationCalFile(0, WlanTestSuiteTests.CalFile(), "WCN", "WCD", "WCD"), suite.ErrorMessage);
            return suite;
        }

        [Fact]
        public void ReceiveTestSendsTheRatesWaveformAndCountsWhatTheDutReceived()
        {
            WLANTestSuite suite = SetUpStation();
            Phone.PhoneInstance.WlanSignalMhz = 2412;
            Phone.PhoneInstance.WlanSignalDbm = -60;
            Phone.PhoneInstance.WlanSignalPackets = 100;

            uint received;
            Assert.True(suite.WlanReceiveTest_NxN(-60, 1, WLAN_RATE.RATE_11N_HT20_MCS7, Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ, 100,
                Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_0, false, false, 0, out received), suite.ErrorMessage);

            Assert.Equal(100u, received);
            Assert.Equal("1,'RATE_11N_HT20_MCS7',1", Query(":OBVIRO:WLAN:SOUR:ARB:LOAD?"));   // port 1 plays the rate's waveform, one stream
            Assert.Equal("1,-60", Query(":OBVIRO:WLAN:SOUR:POW?"));   // the cable's 3 dB is in the tester's correction table from the station cal
        }

        [Fact]
        public void TxVerifyPowerMeasuresTheRatesWaveformOnTheTester()
        {
            WLANTestSuite suite = SetUpStation();
            // what the tester measures on port 1 (error 0, port mask 1, the value): average and peak power with their extremes
            foreach (string result in new[] { "AVER 0,1,12.5", "AVER:MIN 0,1,12.25", "AVER:MAX 0,1,12.75", "PEAK 0,1,15.75", "PEAK:MIN 0,1,15.5", "PEAK:MAX 0,1,16" })
                ResourceManager.WriteString("WCN", ":QCOM:WLAN:CALC:POW:" + result + "\n", this);
            double[] avg, delta, max, min, peak, peakMax, peakMin, loss;
            Assert.True(suite.WlanTxVerifyPowerTest_NxN(Phone.WLAN_DataRate.OFDM_54Mb, 1, 12.0, Phone.WLAN_CHAIN_MASK.CBM_1, new[] { -10.0 }, 1,
                out avg, out delta, out max, out min, out peak, out peakMax, out peakMin, out loss), suite.ErrorMessage);
            Assert.Equal(new[] { 12.5 }, avg);
            Assert.Equal(new[] { 15.75 }, peak);
            Assert.Equal("1,'RATE_11A_54_MBPS',1", Query(":OBVIRO:WLAN:SENS:PAR?"));   // the analyzer set to the rate's waveform

            // the step as QTM runs it, with its default rate (RATE_11A_54_MBPS, a name of the tester's rate)
            ResourceManager.WriteString("WCN", ":OBVIRO:WLAN:SENS:PAR 1,'RATE_11B_LONG_1_MBPS',1\n", this);
            var results = WlanDutTests.RunStep(StationKernel(), Suite + "WlanTxVerifyPowerTest_NxN", "channel", "1", "powerLevel", "12.0", "chainMask", "CBM_1", "numAverages", "1");
            Assert.Equal("12.5", results["txPowerAvg"]);
            Assert.Equal("1,'RATE_11A_54_MBPS',1", Query(":OBVIRO:WLAN:SENS:PAR?"));
        }

        internal const string Suite = "RALNOZA.CTE.WLANTestSuite.WLANTestSuite.";

        /// <summary>The kernel with the WLAN suite loaded, its tester and station cal set up by its own steps.</summary>
        internal static DotNetKernel StationKernel()
        {
            DotNetKernel kernel = new DotNetKernel();
            string list = "";
            bool hide = false;
            Assert.True(kernel.LoadTestDLL(typeof(WLANTestSuite).Assembly.Location, ref list, false, ref hide));
            WlanDutTests.RunStep(kernel, Suite + "InitializeWLANTester", "testerConfigFileName", ResourceManager.ConfigFileName, "WlanTesterResourceID", "WCN");
            WlanDutTests.RunStep(kernel, Suite + "GetStationCalFile", "stationCalFileName", WlanTestSuiteTests.CalFile(), "WlanTesterResourceID", "WCN");
            return kernel;
        }

        /// <summary>What the tester measures of the DUT's burst on port 1 (error 0, port mask 1, the value).</summary>
        private void Measures(params string[] results)
        {
            foreach (string result in new[] { "QCOM:WLAN:CALC:EVM:CHA 0,1,-35.5", "QCOM:WLAN:CALC:POW:AVER 0,1,12.5", "QCOM:WLAN:CALC:RATE 0,1,54" }.Concat(results))
                ResourceManager.WriteString("WCN", ":" + result + "\n", this);
        }

        [Fact]
        public void EvmAndReceiveStepsRunAtTheDefaultsTheirDllWrites()
        {
            SetUpStation();
            DotNetKernel kernel = StationKernel();
            Measures("OBVIRO:WLAN:CALC:EAMP 0,1,0.1", "OBVIRO:WLAN:CALC:EPH 0,1,0.2", "OBVIRO:WLAN:CALC:ECL 0,1,0.3", "OBVIRO:WLAN:CALC:EFR 0,1,0.4", "OBVIRO:WLAN:CALC:LEAK 0,1,-40");
            // chainStreamSelection's default is written ChainOrStream.Stream (the 1x1 tester measures chain 0 only)
            Assert.Equal("-35.5", WlanDutTests.RunStep(kernel, Suite + "WlanTxEvmTest_NxN", "chainMask", "1")["evm"].Split(',')[0]);

            Phone.PhoneInstance.WlanSignalMhz = 2442;   // the default channel 7
            Phone.PhoneInstance.WlanSignalDbm = -60;
            Phone.PhoneInstance.WlanSignalPackets = 2000;
            // vsgOnePort has no attribute: it takes its C# default (false)
            Assert.Equal("2000", WlanDutTests.RunStep(kernel, Suite + "WlanReceiveTest_NxN", "power", "-60", "rxChainMask", "1")["numPacketReceived"]);
        }

        [Fact]
        public void EvmSweepWaitsForTheDutsDpdThenMeasuresEachPower()
        {
            SetUpStation();
            DotNetKernel kernel = StationKernel();
            Measures();
            var results = WlanDutTests.RunStep(kernel, Suite + "WlanTxEvmSweepTest_NxN", "chainMask", "1", "stopPower", "11");
            Assert.Equal("11", results["dutCommandedPower_Pass"]);   // an upward sweep measures its stop power too
            Assert.Equal("12.5", results["maxPowerOnSweepEvmCompliant"]);
        }

        [Fact]
        public void MaskSweepAtItsDefaultSettlingDelayWaitsForTheDutsDpdThenMeasuresEachPower()
        {
            SetUpStation();
            DotNetKernel kernel = StationKernel();
            // port 1's mask margins (4 values, no violation: 2 in-band values are dropped) and their end points, and its power
            Measures("OBVIRO:WLAN:CALC:SMAS:MARG 0,1,4,0,-30e6,10,-10e6,12,10e6,12,30e6,10", "OBVIRO:WLAN:CALC:SMAS:MARG:FREQ:ENDP 0,1,-30e6,30e6",
                "QCOM:WLAN:CALC:POW:AVER:MIN 0,1,12.25", "QCOM:WLAN:CALC:POW:AVER:MAX 0,1,12.75");
            var results = WlanDutTests.RunStep(kernel, Suite + "WlanTxMaskSweepTest_NxN", "chainMask", "CBM_1", "stopPower", "16");
            Assert.Equal("16", results["commandedTxPower"]);
        }

        [Fact]
        public void PerSearchUpwardThatPassesUpToItsStopPowerReportsTheLastPassingPower()
        {
            SetUpStation();
            DotNetKernel kernel = StationKernel();
            Phone.PhoneInstance.WlanSignalMhz = 2442;   // the default channel 7
            Phone.PhoneInstance.WlanSignalDbm = -60;
            Phone.PhoneInstance.WlanSignalPackets = 100;   // every packet received: each step passes
            // the PER limit the search reads from the plan (QTM sets the step's details)
            GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", new MsgData
            {
                ParamResult = new System.Collections.ArrayList { new ParamValue { ParamName = "PER", UL = new System.Collections.ArrayList { "10" } } }
            });
            try
            {
                var results = WlanDutTests.RunStep(kernel, Suite + "WlanPerTest_NxN", "startPower", "-70", "stopPower", "-66",
                    "coursePktCount", "100", "finePktCount", "100", "rxChainMask", "1");
                Assert.Equal("-66", results["PerPower"]);
            }
            finally
            {
                GlobalVariable.SetGlobalVariableObject("CurrentTestDetails", null);
            }
        }
    }
}
