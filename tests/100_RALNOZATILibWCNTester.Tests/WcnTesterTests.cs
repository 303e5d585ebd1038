using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// A WCN tester as the ResourceManager creates it from a configuration, on a stand-in VISA
    /// instrument that keeps what the driver writes and answers queries from it.
    /// </summary>
    public class WcnTesterTests
    {
        static WcnTesterTests()
        {
            // The bench copies the 0nn_ driver assemblies only; this one is put beside them.
            File.Copy(typeof(WCNTester_CMW500WLAN).Assembly.Location, Path.Combine(Bench.Folder, "100_ralnozatilibwcntester.dll"), true);
        }

        private IWCNTesterInterface_WLAN Create(string extra = "")
        {
            Bench.Load(Bench.Visa32Instrument("WCN", "CMW500WLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(), extra));
            return (IWCNTesterInterface_WLAN)ResourceManager.GetAnInstrument("WCN", this);
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("WCN", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void ConnectsIdentifiesAndSetsTheGenerator()
        {
            var tester = (WCNTester_CMW500WLAN)Create();

            tester.ConnectToTester();
            tester.VSGSet(2412, -60.5);

            Assert.StartsWith("Stand-in,VISA instrument,", tester.GetTesterVersion());
            Assert.Equal("2412000000", Query("SOUR:GPRF:GEN:RFS:FREQ?"));
            Assert.Equal("-60.5", Query("SOUR:GPRF:GEN:RFS:LEV?"));
        }

        [Fact]
        public void RefusesAnExtraMarginThatIsNoNumber()
        {
            var tester = (WCNTester_CMW500WLAN)Create("<OptionalConfigInfoList><InfoItem Name=\"ExtraUserMargin\" Value=\"four\" /></OptionalConfigInfoList>");

            var e = Assert.Throws<RALNOZA.TILib.CustomException.InstrumentException>(() => tester.ConnectToTester());
            Assert.Contains("four", e.Message);
        }

        [Fact]
        public void ReportsACommandTheTesterRejects()
        {
            var tester = (WCNTester_CMW500WLAN)Create();
            Write("NOSUCH:HEADER?");   // the instrument queues -113, undefined header

            var e = Assert.Throws<WCNCustomException>(() => tester.VSGSet(2412, -60));
            Assert.Contains("Undefined header", e.Message, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void MeasuresPowerOnOneChainOnly()
        {
            var tester = Create();
            double[] average, peak;

            var e = Assert.Throws<WCNCustomException>(() => tester.MeasurePower(WLAN_RATE.RATE_11A_6_MBPS, 5180, 10, ChainMask.Chain_2,
                default(TriggerType), new double[] { 0 }, new double[] { 0 }, false, out average, out peak));
            Assert.Contains("MIMO", e.Message);
        }
    }
}
