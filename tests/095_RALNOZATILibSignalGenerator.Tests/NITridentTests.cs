using System;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SignalGenerator;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSignalGenerator.Tests
{
    /// <summary>
    /// The NI Trident generator as the ResourceManager creates it: it loads the NI interop wrapper
    /// DLL its configuration names and drives the RFSG session through it (stand-in interop DLL).
    /// </summary>
    public class NITridentTests
    {
        private ISignalGenerator Create(string otherInstruments = "")
        {
            string options = "<OptionalConfigInfoList>"
                + "<InfoItem Name=\"NIWrapperDLLPath\" Value=\"" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\" />"
                + "<InfoItem Name=\"NIWrapperDLLName\" Value=\"NationalInstruments.Interop.dll\" /></OptionalConfigInfoList>";
            Bench.Load(Bench.FacadeInstrument("SG", "NITrident", "095_ralnozatilibsignalgenerator.dll", options) + otherInstruments);
            return (ISignalGenerator)ResourceManager.GetAnInstrument("SG", this);
        }

        [Fact]
        public void LoadsTheNIWrapperAndSetsFrequencyAndLevelOnTheRfsgSession()
        {
            var sg = Create();

            sg.SetFrequency(2.412, SGFrequencyUnits.GHz);
            sg.SetAmplitude(-40);
            sg.EnableRFOutput(true);

            var rfsg = new niRFSGWrapper("RIO0", false, false);
            Assert.Equal(2.412e9, rfsg.GetDouble(niRFSGPropertiesMirror.Frequency), 3);
            Assert.Equal(-40, rfsg.GetDouble(niRFSGPropertiesMirror.PowerLevel));
        }

        [Fact]
        public void TheNI5665AnalyzerOfTheChassisSeesTheGeneratorsTone()
        {
            var sg = Create(Bench.FacadeInstrument("SA", "NI5665", "096_ralnozatilibspectrumanalyzer.dll", ""));
            var sa = (ISpectrumAnalyzer_OneButtonMeasurement)ResourceManager.GetAnInstrument("SA", this);

            sg.SetFrequency(5.5, SGFrequencyUnits.GHz);
            sg.SetAmplitude(-30);
            sg.EnableRFOutput(true);
            sa.SetResBW(100, SAFrequencyUnit.KHZ);
            sa.SetCenterFreq(5500, SAFrequencyUnit.MHZ);
            sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 5500, SAFrequencyUnit.MHZ);
            sa.StartSweep();

            Assert.Equal(-30, sa.GetMarkerLevel());
        }

        [Theory]
        [InlineData(3.0, -40)]
        [InlineData(2.412, 11)]
        public void RefusesAFrequencyOutsideItsBandsOrALevelOutsideItsRange(double ghz, double dbm)
        {
            var sg = Create();

            Assert.Throws<ArgumentOutOfRangeException>(() => { sg.SetFrequency(ghz, SGFrequencyUnits.GHz); sg.SetAmplitude(dbm); });
        }
    }
}
