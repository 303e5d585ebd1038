using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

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
    }
}
