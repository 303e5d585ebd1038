using System.Runtime.CompilerServices;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The R&amp;S CBT as the BT signaling suite gets it from the ResourceManager, on a GPIB instrument of the
    /// stand-in NI-488.2 assembly: it waits for each result by serial poll, which only GPIB has. The bench
    /// connects the DUT (SIGN:STAT) and writes what the CBT measures.
    /// </summary>
    public class RsCbtTests
    {
        private IWCNTesterInterface_BT_Signaling Create()
        {
            RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.GpibInstrument("CBT", "RSCBT", "100_ralnozatilibwcntester.dll"));
            var cbt = (IWCNTesterInterface_BT_Signaling)ResourceManager.GetAnInstrument("CBT", this);
            Write("2;SIGN:STAT CONN");   // the DUT is in test mode
            return cbt;
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("CBT", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("CBT", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void MeasuresTheOutputPowerOverGpib()
        {
            var cbt = Create();
            Write("2;FETC:POW:TIME 0,-12.5,-13.1,-11.9");   // the power-versus-time result: the driver reads the second field (the others picked)

            Assert.Equal(-12.5, cbt.MeasureOutputPower(39, 40, BTPacketType.BT_DH5, false, -10, 20, 1.5));
            Assert.Equal("39", Query("2;CONF:POW:TIME:MFR?"));
            Assert.Equal("40", Query("2;PROC:SSIG:LBT:FREQ? 39"));
            Assert.Equal("1.5", Query("2;SENS:CORR:LOSS?"));
            Assert.Equal("ADAP", Query("2;PROC:SSIG:PCTR?"));   // adaptive power control again
        }

        [Fact]
        public void ABitErrorRateThatIsNoNumberFailsTheMeasurement()
        {
            var cbt = Create();
            Write("2;FETC:RXQ:BER:STAT RDY");
            Write("2;FETC:RXQ:BER INV,INV,0");   // a bit error rate that is no number

            GFSKSensitivityResults result;
            Assert.Throws<WCNCustomException>(() => cbt.MeasureGFSK_BER_FER(-70, 100, out result));
        }

        [Fact]
        public void AMeasurementWithoutAResultFailsOnTheTestersError()
        {
            // The poll ends on any status bit: the error the unanswered query left ends it, and the error check
            // reports it instead of the poll waiting out its 600 s.
            var cbt = Create();

            var e = Assert.Throws<WCNCustomException>(() => cbt.MeasureOutputPower(39, 39, BTPacketType.BT_DH1, false, -10, 20, 1.5));
            Assert.Contains("Undefined header", e.Message);
        }
    }
}
