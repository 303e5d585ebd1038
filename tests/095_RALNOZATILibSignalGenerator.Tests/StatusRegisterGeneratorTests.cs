using System;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SignalGenerator;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSignalGenerator.Tests
{
    /// <summary>
    /// Generators that check the instrument's event status register (*ESR?) after their commands,
    /// as the ResourceManager creates them by model on a stand-in VISA instrument: settings read
    /// back, and waveforms copied from the non-volatile store into play memory.
    /// </summary>
    public class StatusRegisterGeneratorTests
    {
        private void Write(string command)
        {
            ResourceManager.WriteString("SG", command + "\n", this);
        }

        [Theory]
        [InlineData("RS_SFU")]
        [InlineData("HPE4438C")]
        public void SetsFrequencyLevelAndOutputAndReadsThemBack(string model)
        {
            Bench.Load(Bench.Visa32Instrument("SG", model, "095_ralnozatilibsignalgenerator.dll", Bench.NewResource()));
            var sg = (ISignalGenerator)ResourceManager.GetAnInstrument("SG", this);
            sg.AmplitudeUnits = SGAmplitudeUnits.DBM;

            sg.SetFrequency(2.412, SGFrequencyUnits.GHz);
            sg.SetAmplitude(-20.5);
            sg.EnableRFOutput(true);

            Assert.Equal(2412, sg.GetFrequency(SGFrequencyUnits.MHz));
            Assert.Equal(-20.5, sg.GetAmplitude());
            Assert.True(sg.IsRFOutputEnabled());
        }

        [Fact]
        public void HPE4438CSetsTheArbSampleRateInTheUnitGiven()
        {
            Bench.Load(Bench.Visa32Instrument("SG", "HPE4438C", "095_ralnozatilibsignalgenerator.dll", Bench.NewResource()));
            var sg = (ISignalGenerator_arb)ResourceManager.GetAnInstrument("SG", this);

            sg.SetSampleRate(10e6, SGFrequencyUnits.Hz);

            Write(":SOUR:RAD:ARB:CLOC:SRAT?");
            Assert.Equal("10000000", ResourceManager.ReadString("SG", 0, this).TrimEnd('\n'));
        }

        [Theory]
        [InlineData("AgilentN5182A", "TONE.WFM", null)]
        [InlineData("HPE4438C", "TONE.WFM", null)]
        [InlineData("HPE4438C", "NONE.WFM", "The File doesnt exist in NVWFM")]
        public void CopiesAStoredWaveformIntoPlayMemoryInPlaceOfWhatWasThere(string model, string file, string error)
        {
            Bench.Load(Bench.Visa32Instrument("SG", model, "095_ralnozatilibsignalgenerator.dll", Bench.NewResource()));
            var sg = (ISignalGenerator_arb)ResourceManager.GetAnInstrument("SG", this);
            Write("MMEM:DATA \"NVWFM:TONE.WFM\",#18IIQQIIQQ");
            Write("MMEM:DATA \"WFM1:OLD.WFM\",#14IIQQ");

            Exception e = Record.Exception(() => sg.LoadWaveformToMemory(file));

            Assert.Equal(error, e?.Message);
            Assert.Equal(error == null, sg.IsFileLoaded("TONE.WFM", "WFM1"));
            Assert.Equal(error != null, sg.IsFileLoaded("OLD.WFM", "WFM1"));
        }
    }
}
