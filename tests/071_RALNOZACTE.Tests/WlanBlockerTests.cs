using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace WlanDut.Tests
{
    /// <summary>
    /// The blocker of the suite's receiver blocking steps: a second LitePoint SCPI tester (model
    /// CommonSCPIWLAN) the resource manager creates for the blocker resource, on a stand-in VISA instrument.
    /// </summary>
    public class WlanBlockerTests
    {
        private string Query(string query)
        {
            ResourceManager.WriteString("BLK", query + "\n", this);
            return ResourceManager.ReadString("BLK", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void InitializeBlockerSetsTheBlockerCorrectionTableAndLeavesItsOutputOff()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WlanTestSuiteTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "CMW500WLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource())
                + Bench.Visa32Instrument("BLK", "CommonSCPIWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                    "<OptionalConfigInfoList><InfoItem Name=\"MIMO_CONFIG\" Value=\"1x1\" /><InfoItem Name=\"DUT1_PORT1_VSA_TERM\" Value=\"1\" /><InfoItem Name=\"DUT1_PORT1_VSG_TERM\" Value=\"2\" /></OptionalConfigInfoList>"));
            ResourceManager.WriteString("BLK", ":OBVIRO:SYST:VERS WLAN,1.0\n", this);   // the tester's firmware versions
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeWLANTester(ResourceManager.ConfigFileName, "WCN"), suite.ErrorMessage);

            Assert.True(suite.InitializeBlocker(ResourceManager.ConfigFileName, "BLK", "BLKPATH"), suite.ErrorMessage);

            Assert.Equal("2400000000,0,6000000000,0", Query(":OBVIRO:WLAN:MMEM:ADD:CORR? 'BLK'"));   // no loss of its own
            Assert.Equal("0", Query(":OBVIRO:WLAN:SOUR:STAT:PMAS? 1"));                               // port 1 off
        }
    }
}
