using System;
using System.IO;
using QC.QMSLPhone;
using RALNOZA.CalManager;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;
using WlanDutWrapper = RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper;

namespace WlanDut.Tests
{
    /// <summary>
    /// The WLAN test suite as the QTM kernel runs it: the DUT from the wrapper, the WLAN tester from
    /// the resource manager (a CMW500 on the stand-in VISA instrument), the station path loss from
    /// the station cal file, then a test item that measures and reports.
    /// </summary>
    public class WlanTestSuiteTests
    {
        private readonly Phone phone = Phone.PhoneInstance;

        static WlanTestSuiteTests()
        {
            File.Copy(typeof(WCNTester_CMW500WLAN).Assembly.Location, System.IO.Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
        }

        /// <summary>Station cal file with path WCD: 3.0 dB across 2.4 to 2.5 GHz.</summary>
        internal static string CalFile()
        {
            PathList list = new PathList();
            RALNOZA.CalManager.Path path = new RALNOZA.CalManager.Path { NAME = "WCD", ID = 1 };
            path.DList.Data.Add(new Data { Frequency = 2400, LossValue = 3.0 });
            path.DList.Data.Add(new Data { Frequency = 2500, LossValue = 3.0 });
            list.XmlPath.Add(path);
            string file = System.IO.Path.Combine(Bench.Folder, Guid.NewGuid().ToString("N") + "_cal.xml");
            new CalData { Type = CalData.CalDataType.QTACalData }.saveCalData(file, list);
            return file;
        }

        private WLANTestSuite SetUpStation()
        {
            phone.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            Assert.True(new WlanDutWrapper().ConnectVirtualDut(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, 6180));
            Bench.Load(Bench.Visa32Instrument("WCN", "CMW500WLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"RATE_11A_6_MBPS\" Value=\"11a_6M.wv\" /><InfoItem Name=\"WaveFilePath\" Value=\"D:/Waveforms\" /></OptionalConfigInfoList>"));
            ResourceManager.WriteString("WCN", "SOUR:GPRF:GEN:ARB:FILE:DATE 2026,1,1\n", this);   // the waveform is on the tester
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeWLANTester(ResourceManager.ConfigFileName, "WCN"), suite.ErrorMessage);
            Assert.True(suite.GetStationCalFile(0, CalFile(), "WCN", "WCD", "WCD"), suite.ErrorMessage);
            return suite;
        }

        [Fact]
        public void RssiTestSendsThroughThePathLossAndReportsTheDutRssi()
        {
            WLANTestSuite suite = SetUpStation();
            phone.WlanSignalMhz = 2412;     // what reaches the DUT's antenna
            phone.WlanSignalDbm = -62.0;
            phone.WlanSignalPackets = 100;

            ResourceManager.WriteString("WCN", "SOUR:GPRF:GEN:ARB:SCO 0,99\n", this);   // the generator's (zero-based) counter after a burst of 100

            double rssi;
            Assert.True(suite.WlanRssiTest(-62.0, 100, 2412, Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_0, WLAN_RATE.RATE_11A_6_MBPS,
                Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ, WLANTestSuite.measType.Mean, 2, out rssi), suite.ErrorMessage);

            Assert.Equal(-62.0, rssi);
            ResourceManager.WriteString("WCN", "SOUR:GPRF:GEN:RFS:LEV?\n", this);
            Assert.Equal("-59", ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n'));   // -62 dBm at the DUT plus 3 dB of cable
        }

        [Fact]
        public void TxVerifyPowerNxNReportsTheTestersMeasuredBurstPower()
        {
            SetUpStation();
            // what the tester measures of the DUT's 11b burst: reliability 0, average power 12.5 dBm; its power-vs-time trace
            ResourceManager.WriteString("WCN", "FETC:WLAN:MEAS:MEV:MOD:DSSS:AVER 0,11,LONG,-10.0,12.5,3.2,2.1,0,0,-35.0\n", this);
            ResourceManager.WriteString("WCN", "FETC:WLAN:MEAS:MEV:TRAC:PVT:AVER 0,3.5,15.75,12.5\n", this);
            var results = WlanDutTests.RunStep(ScpiTesterStepTests.StationKernel(), ScpiTesterStepTests.Suite + "WlanTxVerifyPowerTest_NxN", "rate", "DSSSCCK_11Mb", "channel", "1",
                "powerLevel", "12.0", "chainMask", "CBM_1", "numAverages", "2");
            Assert.Equal("12.5", results["txPowerAvg"]);
            Assert.Equal("0.5", results["txPowerAvgDelta"]);   // over the 12 dBm programmed
            Assert.Equal("15.75", results["txPowerPeak"]);     // the trace's highest sample
            Assert.Equal("3", results["cableLoss"]);
        }

        [Theory]
        [InlineData(1000u, 1000u, 0.0)]
        [InlineData(900u, 1000u, 10.0)]
        [InlineData(0u, 1000u, 100.0)]
        public void PerIsThePartOfThePacketsNotReceived(uint received, uint expected, double per)
        {
            double result;
            Assert.True(new WLANTestSuite().WlanCalcPer(received, expected, out result));
            Assert.Equal(per, result, 6);
        }
    }
}
