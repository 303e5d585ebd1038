using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>
    /// The WiGig suite's DUT connection and RF production file steps, run by the .NET kernel on the phone stand-in.
    /// </summary>
    public partial class WiGigSuiteTests
    {
        [Fact]
        public void DutConnectionByGlobalIdFailsWhenTheDutDoesNotConnect()
        {
            object[,] results;
            try
            {
                // Two ids: the one at indexId is connected to directly; without a transport library the connection fails.
                Assert.Equal(DotNetKernel.iFailed, Run(Common + "ConnectDutUsingGlobalId", out results, "type", "WILSERVER",
                    "resourcesId", "127.0.0.1:12348,127.0.0.1:12349", "useQPST", "False", "userDefinedTransportDll", "", "indexId", "0"));
            }
            finally
            {
                ConnectDut();
            }
        }

        [Fact]
        public void RfProductionFileOfTheNextDutDropsTheAntennaThresholdsOfTheLastOne()
        {
            object[,] results;
            LoadRfProductionFile(new string[0], new[] { ",,,4,-30,-5,-35,-1,0", ",,,5,-20,0,-25,5,0" }, new string[0]);
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "FixLimitsFromGlobalVar", out results, "No_Antenna", "5", "rfWorkMode", "TX"));
            // The next DUT's threshold table has no antenna 5, so it has no limits.
            LoadRfProductionFile(new string[0], new[] { ",,,4,-30,-5,-35,-1,0" }, new string[0]);
            Assert.Equal(DotNetKernel.iFailed, Run(RF + "FixLimitsFromGlobalVar", out results, "No_Antenna", "5", "rfWorkMode", "TX"));
        }
    }
}
