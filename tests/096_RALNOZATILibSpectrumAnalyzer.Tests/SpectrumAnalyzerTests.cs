using System;
using System.Linq;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// A spectrum analyzer as the ResourceManager creates it from a configuration, on a stand-in
    /// VISA instrument; what the analyzer "measures" is put into the instrument's state beforehand.
    /// </summary>
    public class SpectrumAnalyzerTests
    {
        private ISpectrumAnalyzer Create(string model = "RS_FSQ26")
        {
            Bench.Load(Bench.Visa32Instrument("SA", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            return (ISpectrumAnalyzer)ResourceManager.GetAnInstrument("SA", this);
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("SA", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("SA", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void CapturesIqDataAsTheAnalyzerHoldsIt()
        {
            var sa = (ISpectrumAnalyzer_IqCapture)Create();
            // what the analyzer captured: two samples as I, Q pairs (the IQP form the driver selects), 32-bit floats
            // (bytes under 0x80, as a string carries them)
            byte[] capture = new[] { 0.5f, 0.75f, 2f, 3f }.SelectMany(BitConverter.GetBytes).ToArray();
            Write("TRAC:IQ:DATA:MEM #216" + new string(capture.Select(b => (char)b).ToArray()));
            double[] i, q;

            sa.SetIqCaptureTriggerMode(SA_IQ_CAPTURE_TRIGGER_MODE.Immediate);
            sa.GetIqCaptureData(10e6, 2, false, 10, -5, out i, out q);

            Assert.Equal(new[] { 0.5, 2 }, i);
            Assert.Equal(new[] { 0.75, 3 }, q);
        }

        [Fact]
        public void ConfiguresTheSweepAndReadsThePeakMarker()
        {
            var sa = Create();
            Write("CALC:MARK1:X 2412100000");
            Write("CALC:MARK1:Y -31.5");

            sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);
            sa.SetRefLevel(-10);
            sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NEXT_PEAK, 0, SAFrequencyUnit.HZ);

            Assert.IsType<SA_RS_FSQ26>(sa);
            Assert.Equal("2412000000", Query("FREQ:CENT?"));
            Assert.Equal("-10", Query("DISP:TRAC:Y:RLEV?"));
            Assert.Equal("ON", Query("CALC:MARK:MAX:AUTO?"));
            Assert.Equal(2412100000, sa.GetMarkerFreq());
            Assert.Equal(-31.5, sa.GetMarkerLevel());
        }

        [Fact]
        public void Fsq3SearchesTheMaximumForThePeakAndTheMinimumForTheMinimum()
        {
            var sa = Create("RS_FSQ3");
            sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 2412, SAFrequencyUnit.MHZ);   // as 067's analyzer cal finds the generator
            Assert.Equal("ON", Query("CALC:MARK:MAX:AUTO?"));
            Write("CALC:MARK:MAX:AUTO OFF");

            sa.SetMarker(SAAbsolutePosition.MIN, SAPositionOffset.NONE, 0, SAFrequencyUnit.HZ);
            Assert.Equal("ON", Query("CALC:MARK:MIN:AUTO?"));
            Assert.Equal("OFF", Query("CALC:MARK:MAX:AUTO?"));
        }

        [Fact]
        public void RefusesAMarkerOffsetItCannotSearch()
        {
            var sa = Create();
            Assert.Throws<ArgumentOutOfRangeException>(() => sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.HalfSpan, 0, SAFrequencyUnit.HZ));
        }

        [Fact]
        public void ReportsAnErrorFromTheInstrumentQueue()
        {
            var sa = (ISpectrumAnalyzer_OneButtonMeasurement)Create();
            Write("NOSUCH:HEADER?");   // the instrument queues -113, undefined header

            var e = Assert.Throws<InstrumentException>(() => sa.ConfigureMeasureOff());
            Assert.Contains("-113", e.Message);
        }

        [Fact]
        public void E4443AConfiguresTheOccupiedBandwidthWithTheFftWindowAndTriggerAskedFor()
        {
            var sa = (ISpectrumAnalyzer_OneButtonMeasurement)Create("HPE4443A");

            sa.ConfigureOccupiedBandwidth(new OccupiedBandwidthParams { fftWindow = ObFFTWindow.HANNING,
                triggerSource = TriggerSource.IMMEDIATE, span = 5, resolutionBandwidth = 30, averageCount = 10 });

            Assert.Equal("HANN", Query("OBW:FFT:WIND?"));
            Assert.Equal("IMM", Query("OBW:TRIG:SOUR?"));
        }

        [Fact]
        public void Keithley28xxSetsTheOfdmBandByTheCodeItReportsItIn()
        {
            var sa = (ISpectrumAnalyzer_WLAN)Create("Keithley2810");

            sa.Band = SignalType.OFDM;

            Assert.Equal("AG", Query(":WLAN:SIGNAL?"));
        }

        [Fact]
        public void Keithley28xxReadsTheBandAndWlanResultsItIsSent()
        {
            var sa = (ISpectrumAnalyzer_WLAN)Create("Keithley2810");
            Write(":CALC:WLAN:SIGNAL J");
            Write(":CALC:WLAN:CONSTELLATION QAM64");
            Write(":CALC:WLAN:DRATE 54");

            sa.Band = SignalType.NDSSS;

            Assert.Equal(SignalType.NDSSS, sa.Band);
            Assert.Equal(SignalType.J, sa.MeasureSignalType());
            Assert.Equal(OFDMType.QAM64, sa.MeasureOFDMType());
            Assert.Equal(54, sa.MeasureDataRate());
        }

        [Theory]
        [InlineData("RS_FSQ3")]
        [InlineData("RS_FSQ26")]
        public void ReadsBackTheSweepTimeInTheMillisecondsItSet(string model)
        {
            var sa = Create(model);

            sa.SetSweepTimeMS(50);   // 062's BT steps then wait GetSweepTimeMS() * 1.2 ms for the sweep

            Assert.Equal(50, sa.GetSweepTimeMS(), 6);
        }
    }
}
