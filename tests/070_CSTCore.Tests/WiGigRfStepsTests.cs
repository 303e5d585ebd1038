using System;
using System.Collections.Generic;
using System.Linq;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>
    /// The Sparrow RF steps of the WiGig suite, run by the .NET kernel on the phone stand-in's WiGig device
    /// (and the WiGig tester on the Visa32 stand-in): set-up, gain-index search, antenna connectivity, limits.
    /// </summary>
    public partial class WiGigSuiteTests
    {
        /// <summary>The RF production file: config rows (section, item, value), antenna threshold rows, sector table rows.</summary>
        private void LoadRfProductionFile(string[] config, string[] antennaThresholds, string[] sectors)
        {
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "RF_LoadProductionFile", out results,
                "RfConfig_CSVPath", config.Length == 0 ? "" : Csv("rfconfig", "RF config", config),
                "RfAntennaThTable_CSVPath", antennaThresholds.Length == 0 ? "" : Csv("rfant", "Antenna thresholds\nx\nx\nx\nx\nAnt,TxLL,TxUL,RxLL,RxUL", antennaThresholds),
                "RfSectorTable_CSVPath", sectors.Length == 0 ? "" : Csv("rfsector", "Sectors\nx\nx\nSector,Chain,Edge,Phase,Dist,x8,x16", sectors),
                "RfOTP_CSVPath", ""));
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "UpdateTypeRF", out results, "dutType", "Sparrow"));
        }

        private void InitializeWiGigTester()
        {
            string calFile, config = Station(out calFile);
            Write("WIGIGTester", "QCOM:SYST:VERS WIGIG,2.0");
            Write("WIGIGTester", "QCOM:SYST:VERS 3.1");
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "WiGigInitializeTester", out results, "testerConfigFileName", config, "stationCalFileName", calFile,
                "WigigTesterResourceID", "WIGIGTester", "TxStationCalPathName", "WIGIG_RF", "RxStationCalPathName", "WIGIG_RF"));
        }

        [Fact]
        public void RfSetUpTurnsOnTheSectorOfTheProductionFile()
        {
            ConnectDut();
            LoadRfProductionFile(new string[0], new string[0], new[] { "3_TX_9,0,4,1,2,0,0", ",1,5,2,3,0,0", "3_RX_9,0,7,7,7,0,0" });
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "BuildBestSectorFromPCF", out results, "channel", "3", "sector", "9", "gainIndex", "6", "rfWorkMode", "TX"));

            short sector = 0, gain = 0;
            uint mask = 0;
            phone.FTM_WIGIG_GetRfSectorGain(ref sector, ref gain, ref mask);
            Assert.Equal(new[] { 9, 6, 2, 3 }, new[] { (int)sector, gain, (int)mask, (int)phone.FTM_WIGIG_GetChannel() });
            // The last chain the device was given: RF 0, sector 9, TX, chain 1 (edge 5, phase 2, dist 3), gain 6.
            Assert.EndsWith("|0x1,0,9,TX,1,5,2,3,6", phone.FTM_WIGIG_FlowCommand("WDelegate-0|RF_SectorChainGet"));
            // A sector the table lacks fails.
            Assert.Equal(DotNetKernel.iFailed, Run(RF + "BuildBestSectorFromPCF", out results, "channel", "2", "sector", "9", "gainIndex", "6", "rfWorkMode", "TX"));
        }

        [Fact]
        public void TxEvmSearchFindsTheGainIndexWithTheBestEvmAboveTheEirpLimit()
        {
            ConnectDut();
            InitializeWiGigTester();
            LoadRfProductionFile(new[] { ",,,,,3.3.3,EVM high limit [dB],-18", ",,,,,3.3.3,EIRP low limit [dBm],15" }, new string[0], new string[0]);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "UpdateGlobalsVar", out results));
            // The bench: the EVM is best at gain index 8 (-28 dB, 2 dB worse a step away), the power 8 dBm above the index.
            phone.WigigRfBench = (mode, sector, gain) =>
            {
                Write("WIGIGTester", "QCOM:WIG:CALC:EVM 0,1," + (-28 + 2 * Math.Abs(gain - 8)));
                Write("WIGIGTester", "QCOM:WIG:CALC:POW:AVER 0,1," + (8 + gain));
                Write("WIGIGTester", "QCOM:WIG:SENS:POW:SNR 0,1,20");
            };
            try
            {
                Assert.Equal(DotNetKernel.iPassed, Run(RF + "RF_DUT_Initialize", out results, "channel", "2", "toneFreq", "0.1",
                    "rfID", "0", "sector", "7", "gainIndex", "5", "rfWorkMode", "TX"));
                Assert.Equal(DotNetKernel.iPassed, Run(RF + "Tx_Sector_EVM_Measurement", out results, "inputPower", "-30", "mcs", "12"));
            }
            finally
            {
                phone.WigigRfBench = null;
            }
            Assert.Equal(new[] { "-28", "16", "8" }, new[] { "evm", "EIRP_EVM_TxPower", "gainIndex" }.Select(n => Get(results, n)));
        }

        [Fact]
        public void AntennaConnectivityMeasuresTheAntennasSectorOnTheTester()
        {
            ConnectDut();
            InitializeWiGigTester();
            object[,] results;
            Run(RF + "UpdateTypeRF", out results, "dutType", "Sparrow");
            // The bench: each antenna reaches the tester 10 dB below its number, at 60.58 GHz.
            phone.WigigRfBench = (mode, sector, gain) =>
            {
                Write("WIGIGTester", "QCOM:WIG:SENS:SPEC:MARK:Y 0,1," + (-10 - sector));
                Write("WIGIGTester", "QCOM:WIG:SENS:SPEC:MARK:X 0,1,60580000000");
            };
            try
            {
                Assert.Equal(DotNetKernel.iPassed, Run(RF + "Antennas_connectivity", out results, "inputPower", "-15", "toneFreq", "0.1",
                    "numAntenna", "5", "gainIndex", "3", "rfWorkMode", "TX"));
            }
            finally
            {
                phone.WigigRfBench = null;
            }
            Assert.Equal(new[] { "-15", "60580000000" }, new[] { "antennaPower", "measFreq" }.Select(n => Get(results, n)));
            Assert.Equal(DotNetKernel.iFailed, Run(RF + "Antennas_connectivity", out results, "numAntenna", "5", "rfWorkMode", "Idle"));
        }

        [Fact]
        public void Wlan11adRxGainStepReadsTheTestersPeakAtEachSectorGain()
        {
            ConnectDut();
            string calFile, config = Station(out calFile);
            InitializeTester(config, calFile);
            object[,] results;
            // The bench: the DUT's RX output reaches the tester's peak 40 dB below its sector gain.
            phone.WigigRfBench = (mode, sector, gain) => Write("WIGIGTester", "QCOM:WIG:SENS:SPEC:MARK:Y 0,1," + (gain - 40));
            try
            {
                Assert.Equal(DotNetKernel.iPassed, Run("RALNOZA.CTE.WLAN_11adTestSuite.RF_Testing.Rx_GainSectorStep", out results,
                    "inputPower", "-50", "toneFreq", "0.1"));
            }
            finally
            {
                phone.WigigRfBench = null;
            }
            Assert.Equal(string.Join(",", Enumerable.Range(0, 16).Select(gain => gain - 40)), Get(results, "Rx_GainSectorStep"));
            Assert.Equal("1", Query("WIGIGTester", "QCOM:WIG:SENS:SPEC:MARK:PEAK?"));   // the marker searched the peak of port 1
        }

        [Theory]
        [InlineData("TX", "-20", "0")]
        [InlineData("RX", "-25", "5")]
        public void AntennaLimitsComeFromTheThresholdTableIntoGlobalVariables(string mode, string low, string high)
        {
            LoadRfProductionFile(new string[0], new[] { ",,,4,-30,-5,-35,-1,0", ",,,5,-20,0,-25,5,0" }, new string[0]);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(RF + "FixLimitsFromGlobalVar", out results, "No_Antenna", "5", "rfWorkMode", mode));
            string value;
            Assert.True(RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("Antenna_TH_LL", out value));
            Assert.Equal(low, value);
            Assert.True(RALNOZA.QTMDotNetKernelInterface.GlobalVariable.GetGlobalVariable("Antenna_TH_UL", out value));
            Assert.Equal(high, value);
        }
    }
}
