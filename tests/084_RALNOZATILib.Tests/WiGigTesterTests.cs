using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WiGigTester;
using Xunit;

namespace RALNOZATILib.Tests
{
    /// <summary>
    /// The WiGig tester as the ResourceManager creates it from a configuration, on a stand-in GPIB
    /// instrument that keeps what its commands set and answers its queries from it.
    /// </summary>
    public class WiGigTesterTests
    {
        private IWiGigTester Create()
        {
            Bench.Load(Bench.GpibInstrument("INSTR", "WiGig_EVNEZO_SCPI", "099_ralnozatilibwigigtester.dll"));
            var wigig = (IWiGigTester)ResourceManager.GetAnInstrument("INSTR", this);
            Write("QCOM:WIG:ERR 0,No error");
            return wigig;
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("INSTR", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("INSTR", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void SingleSweepReadsItsCompletionSoTheNextQueryGetsItsOwnAnswer()
        {
            var wigig = Create();

            wigig.SetSingleSweep();
            wigig.VsgSetFreqLevel(60.48, -10);

            Assert.Equal("OFF", Query("INIT:CONT?"));
            Assert.Equal("-10", Query("QCOM:WIG:SOUR:POW:LEV? 1"));
        }

        [Fact]
        public void CorrectionTableIsSentWithPointsUnderACommaCulture()
        {
            var wigig = Create();

            DriverTests.UnderACommaCulture(() =>
                wigig.CreatePathLossCorrectionTable("60G", new[] { 60.48e9, 62.64e9 }, new[] { 1.5, 2.25 }));

            Assert.Equal("60480000000, 1.5, 62640000000, 2.25", Query("QCOM:WIGIG:MMEM:ADD:CORR? '60G'"));
        }
    }
}
