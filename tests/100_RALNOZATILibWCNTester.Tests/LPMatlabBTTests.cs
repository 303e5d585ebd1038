using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint tester with Matlab's LE high-speed analysis, created by the ResourceManager from
    /// its model on the stand-in VISA instrument: dirty LE high-speed packets drive its generator directly.
    /// </summary>
    public class LPMatlabBTTests
    {
        private WCNTester_LPMatlabBT Connect(LePhyTypeOptions phyType)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "LPMatlabBT", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"DUT_PORT1_VSA_TERM\" Value=\"2\" /><InfoItem Name=\"DUT_PORT1_VSG_TERM\" Value=\"2\" /></OptionalConfigInfoList>"));
            var tester = (WCNTester_LPMatlabBT)ResourceManager.GetAnInstrument("WCN", this);
            bool isQtiScpi;
            uint vsaMask, vsgMask;
            tester.ConnectToTester();
            tester.RouteTerminalsXml(out vsaMask, out vsgMask);
            tester.SetLEPhyMode(phyType);
            tester.SetLEDirtyOrClean(true, out isQtiScpi);
            return tester;
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Theory]
        [InlineData(LePhyTypeOptions.LE_HS_2M, "FREQ:CENT?", "2402000000")]
        [InlineData(LePhyTypeOptions.LE_HS_CS, "POW:LEV?", "-70.5")]
        [InlineData(LePhyTypeOptions.LE_1M_PHY, ":OBVIRO:BT:SOUR:FREQ:PMAS?", "1,2402000000")]   // not high speed: the SCPI BT tester's own
        public void TheGeneratorIsSetForTheDirtyPacketsPhyType(LePhyTypeOptions phyType, string query, string expected)
        {
            var tester = Connect(phyType);

            tester.VSGSet(2402, -70.5);

            Assert.Equal(expected, Query(query));
        }

        [Fact]
        public void DirtyHighSpeedPacketsPlayUntilTheGeneratorHasSentThem()
        {
            var tester = Connect(LePhyTypeOptions.LE_HS_1M);
            ResourceManager.WriteString("WCN", "WAVE:EXEC:RCO 0\n", this);   // the generator's count of repetitions left

            tester.VSGEnableRF(true, 0);

            Assert.Equal("67108863", Query("WLIST:COUN?"));   // zero frames: as many as the list takes
            Assert.Equal("RF1B,VSG12", Query("PORT:RES?"));    // the DUT's generator terminal 2
            Assert.Equal("ON", Query("POW:STAT?"));
        }
    }
}
