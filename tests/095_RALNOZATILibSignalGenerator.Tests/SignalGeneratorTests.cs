using System;
using System.Globalization;
using System.Threading;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SignalGenerator;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSignalGenerator.Tests
{
    /// <summary>
    /// Signal generators as the ResourceManager creates them from a configuration, on a stand-in
    /// VISA instrument that keeps what the driver writes and answers queries from it.
    /// </summary>
    public class SignalGeneratorTests
    {
        private ISignalGenerator Create(string model, string options, bool gpib = false)
        {
            const string dll = "095_ralnozatilibsignalgenerator.dll";
            Bench.Load(gpib ? Bench.GpibInstrument("SG", model, dll) : Bench.Visa32Instrument("SG", model, dll, Bench.NewResource()));
            var sg = (ISignalGenerator)ResourceManager.GetAnInstrument("SG", this);
            Write("*ESR 0");
            Write(":DIAG:INF:OPT " + options);
            return sg;
        }

        private void Write(string command)
        {
            ResourceManager.WriteString("SG", command + "\n", this);
        }

        private string Query(string query)
        {
            Write(query);
            return ResourceManager.ReadString("SG", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void SetsFrequencyLevelAndOutputAndReadsTheFrequencyBack()
        {
            var sg = Create("AgilentN5182A", "503,UNT");
            sg.AmplitudeUnits = SGAmplitudeUnits.DBM;

            sg.SetFrequency(2.412, SGFrequencyUnits.GHz);
            sg.SetAmplitude(-25.5);
            sg.EnableRFOutput(true);

            Assert.IsType<SG_AgilentN5182A>(sg);
            Assert.Equal("2412000000", Query(":FREQ:FIX?"));
            Assert.Equal("-25.5", Query(":POW?"));
            Assert.Equal("ON", Query(":OUTP:STAT?"));
            Write(":FREQ:FIX 915000000");
            Assert.Equal(915, sg.GetFrequency(SGFrequencyUnits.MHz));
        }

        [Fact]
        public void SendsAFractionalFrequencyWithADecimalPointOnAHostThatWritesADecimalComma()
        {
            var sg = Create("AgilentN5182A", "503,UNT");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                sg.SetFrequency(2.4125, SGFrequencyUnits.GHz);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal("2412500000", Query(":FREQ:FIX?"));
        }

        [Fact]
        public void SetsAMillivoltLevelInVolts()
        {
            var sg = Create("AgilentN5182A", "503,UNT");
            sg.AmplitudeUnits = SGAmplitudeUnits.V;

            sg.SetAmplitude(0.004);

            Assert.Equal("0.004", Query(":POW?"));
        }

        [Fact]
        public void SMB100ASetsAStereoDifferenceModeAndReadsItBack()
        {
            var sg = (ISignalGenerator_FM)Create("RS_SMB100A", "");

            sg.FM_SetSTEReoMode(STEReoModeOption.LeftMinusRight);

            Assert.Equal(STEReoModeOption.LeftMinusRight, sg.FM_GetSTEReoMode());
        }

        [Fact]
        public void ModulatesOnlyWithTheModulationOption()
        {
            var sg = Create("AgilentN5182A", "503");
            Assert.Throws<InstrumentException>(() => sg.SetModulationType(SGModulationType.AM));

            Write(":DIAG:INF:OPT 503,UNT");
            sg.SetModulationType(SGModulationType.FM);
            Assert.Equal("ON", Query(":SOUR:FM:STAT?"));
        }

        [Theory]
        [InlineData("503", 3.5, false)]
        [InlineData("506", 3.5, true)]
        [InlineData("", 1.0, true)]
        [InlineData("506", 0.00009, false)]
        public void TakesOnlyAFrequencyInTheRangeItsOptionsGive(string options, double ghz, bool taken)
        {
            var sg = Create("AgilentN5182A", options);

            Exception e = Record.Exception(() => sg.SetFrequency(ghz, SGFrequencyUnits.GHz));

            if (taken) Assert.Null(e); else Assert.IsType<ArgumentOutOfRangeException>(e);
        }

        // Each answers in its own form: Marconi a node with the settings it holds (the carrier's step, the level's units, type
        // and step, as the instrument always holds them) and its on/off state, ":RFLV:UNITS DBM;TYPE PD;VALUE -10.5;INC 1;ON";
        // Keithley with no line feed and booleans as 1/0.
        [Theory]
        [InlineData("MARC2025", "IFR,2025,1234,1.0", "CFRQ:INC 25kHz;RFLV:UNITS DBM;RFLV:TYPE PD;RFLV:INC 1", false)]
        [InlineData("MARC2025", "IFR,2025,1234,1.0", "CFRQ:INC 25kHz;RFLV:UNITS DBM;RFLV:TYPE PD;RFLV:INC 1", true)]
        [InlineData("MARC2031", "MARCONI INSTRUMENTS,2031,1234,1.0", "CFRQ:INC 25kHz;RFLV:UNITS DBM;RFLV:INC 1", false)]
        [InlineData("Keithley2920", "KEITHLEY INSTRUMENTS INC.,MODEL 2920,1234,1.0", "", false)]
        public void SetsFrequencyLevelAndOutputAndReadsThemBack(string model, string idn, string settings, bool gpib)
        {
            var sg = Create(model, "", gpib);
            Write("*IDN " + idn);
            Write(settings);

            sg.SetFrequency(100, SGFrequencyUnits.MHz);
            sg.SetAmplitude(-10.5);
            sg.EnableRFOutput(true);

            Assert.Equal(100, sg.GetFrequency(SGFrequencyUnits.MHz));
            Assert.True(sg.IsRFOutputEnabled());
            SGAmplitudeUnits unit = SGAmplitudeUnits.DBM;
            double level, step;
            bool on;
            // the 2031 reads its level only with its other settings (its GetAmplitude is not written)
            if (sg is SG_MARC2031) ((SG_MARC2031)sg).GetRFLevelSettings(out unit, out on, out level, out step); else level = sg.GetAmplitude();
            Assert.Equal(-10.5, level);
            Assert.Equal(SGAmplitudeUnits.DBM, unit);
            sg.EnableRFOutput(false);
            Assert.False(sg.IsRFOutputEnabled());
        }

        // Pulse modulation is switched on and off by itself (PULSE:ON, PULSE:OFF), leaving the modulation mode and its state.
        [Theory]
        [InlineData("MARC2025", "IFR,2025,1234,1.0")]
        [InlineData("MARC2031", "MARCONI INSTRUMENTS,2031,1234,1.0")]
        public void SwitchesPulseModulationWithoutChangingTheModulationMode(string model, string idn)
        {
            var sg = Create(model, "");
            Write("*IDN " + idn);
            sg.SetModulationType(SGModulationType.FM);

            sg.EnablePulseModulation(true);
            Assert.Equal(SGModulationType.FM, sg.GetModulationType());
            Assert.Equal(":PULSE:ON", Query("PULSE?"));
            sg.EnablePulseModulation(false);
            Assert.Equal(":PULSE:OFF", Query("PULSE?"));
            Assert.True(sg.IsModulationEnabled());
        }

        [Fact]
        public void E8257DReadsItsOutputStateAsTheNumberTheInstrumentAnswers()
        {
            var sg = Create("AgilentE8257D", "");
            Write("*IDN Agilent Technologies,E8257D,1234,1.0");

            sg.EnableRFOutput(true);
            Assert.True(sg.IsRFOutputEnabled());
            sg.EnableRFOutput(false);
            Assert.False(sg.IsRFOutputEnabled());
        }

        // The E4438C, the MG3695C and the SFU answer their output state as 1 or 0; the stand-in answers what was written.
        [Theory]
        [InlineData("HPE4438C", ":OUTP:STAT 1")]
        [InlineData("AnritsuMG3695C", "OUTP 1")]
        [InlineData("RS_SFU", "OUTP 1")]
        public void ReadsTheOutputStateTheInstrumentAnswersAsANumber(string model, string state)
        {
            var sg = Create(model, "");
            Write(state);

            Assert.True(sg.IsRFOutputEnabled());
        }

        [Fact]
        public void ReportsAnErrorTheInstrumentFlagsInItsStatusRegister()
        {
            var sg = Create("AgilentN5182A", "503");
            Write("MMEM:DEL \"NOFILE\"");   // execution error: file name not found

            var e = Assert.Throws<InstrumentException>(() => sg.EnableRFOutput(false));
            Assert.Contains("0x10", e.Message);
        }
    }
}
