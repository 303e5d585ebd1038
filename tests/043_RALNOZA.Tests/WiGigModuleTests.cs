using System;
using System.Reflection;
using QC.QMSLPhone;
using QrctModules.Tests;
using RALNOZA.QRCT.Technologies.WiGig;
using Xunit;

namespace WiGig.Tests
{
    /// <summary>
    /// The QRCT WiGig module: its registration as the QRCT application scans it, and below its
    /// (WPF) pages the device command layer they call, against the WiGig device of the phone stand-in.
    /// </summary>
    [Collection("phone")]
    public class WiGigModuleTests
    {
        static readonly Assembly Module = Assembly.Load("ModuleWiGig");
        readonly Phone phone = Phone.PhoneInstance;
        readonly WiGigBusinessLogic device = new WiGigBusinessLogic();

        public WiGigModuleTests()
        {
            phone.LoadUserDefinedTransportLibraryAndConnectDUT("127.0.0.1:12348", "QMSL_Wigig_Transport.dll");
            phone.WigigBoardFile = "Sparrow_M2 rev 0x1A";
        }

        [Fact]
        public void ModuleOffersTheWiGigMainPage()
        {
            var module = Kit.ScanModule(Module);
            Assert.Equal("WiGig", module.Item1);
            Assert.Equal(new[] { Tuple.Create("WiGig Main Page", "MainPage") }, module.Item2);
        }

        [Theory]
        [InlineData("Sparrow_M2 rev 0x1A", true)]
        [InlineData("NA", false)]
        public void StatusBarRefreshReadsTheDeviceAndTellsWhetherItHasABoard(string boardFile, bool board)
        {
            phone.WigigBoardFile = boardFile;
            bool brd;
            string[] status = device.Get_StatusBarRefresh(out brd);
            Assert.Equal(board, brd);
            Assert.Equal(new[] { "0x1", "4.1.2016", "7850", "RF_OK", "SPR-D0", "SPR-R" }, System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(status, 1), 6));
        }

        [Fact]
        public void PageSettingsReachTheDeviceAndAreReadBack()
        {
            // The RF page's lineup of sector 5 (Tx table, gain index 10, R-type 3) on RFIC 0, read back.
            // Each result is the line to log, then the device's status and data.
            Assert.Equal("0x1", device.RF_GainLinueupSet(0, 2, 10, 3, 5)[1]);
            Assert.Equal(new[] { "WDelegate-0|RF_GainLinueupGet|0,2,10", "0x1", "0", "2", "10", "3", "5" }, device.RF_GainLinueupGet("0", "2", "10"));
        }

        [Theory]
        [InlineData("4", "100", "0")]
        [InlineData("13", "0", "100")]
        public void LoopbackPacketsComeBackIntoTheRxStatistics(string mcs, string crcOk, string crcError)
        {
            // The BB page: loopback work mode, 100 packets of 4096 bytes at the MCS, then the RX
            // statistics refresh (after the log line and status: 7 counters since the last clear, 7 cumulative).
            device.BB_SetWorkMode("LPBK", "0");
            device.BB_ClearRxStatistics();
            device.BB_SendPacket("100", "5", "4096", mcs, "0", "0");
            string[] stats = device.BB_GetRxStatistics();
            Assert.Equal(16, stats.Length);
            Assert.Equal(new[] { "100", crcOk, crcError }, new[] { stats[2], stats[5], stats[6] });
        }

        [Fact]
        public void DeviceFailuresAndAMissingPhoneAreReportedInTheResult()
        {
            Assert.Equal("No Such Flow", device.RF_Get_Calib_lineupindex("7")[1]);
            phone.DisconnectServer();
            Assert.Equal(new[] { "No Phone Connected" }, device.BB_StatusReset());
        }
    }
}
