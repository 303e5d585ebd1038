using System;
using NationalInstruments.ModularInstruments.Interop;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.Instrument;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// The drivers written against the older ISpectrumAnalyzer, created by the ResourceManager from
    /// their model: the Anritsu MT8820 call box and the FieldFox N9912A on stand-in VISA
    /// instruments, the NI 5665 on the NI analysis stand-in, fed by a stand-in NI-RFSG generator.
    /// </summary>
    public class OlderInterfaceDriverTests
    {
        private T Create<T>(string model)
        {
            Bench.Load(Bench.Visa32Instrument("SA", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            return (T)ResourceManager.GetAnInstrument("SA", this);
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
        public void MT8820SwitchesToWcdmaAndMeasuresTheOccupiedBandwidth()
        {
            var sa = Create<SA_MT8820>("MT8820");
            Write("STDSEL GSM");
            Write("OBW 4150000");
            Write("TXPWR -3.2");
            Write("ULEXTLOSS 1.5");

            Assert.StartsWith("Stand-in,VISA instrument", sa.Identify());
            sa.SetRadioStandard(RadioStandard.W3GPP);
            sa.WCDMAConfigOBW(new WCDMAOBWConfig { span = 5, averageNum = 20 });
            sa.SetConnectorConfiguration(ConnectionConfiguration.CICO);
            WCDMAOBWResults obw = sa.MeasureWCDMAOBW();
            sa.SetMeasOff();

            Assert.Equal("WCDMA", Query("STDSEL?"));
            Assert.Equal("20", Query("OBW_AVG?"));
            Assert.Equal("MAIN", Query("RFOUT?"));
            Assert.Equal(1.5, sa.GetRefLevelOffset());
            Assert.Equal(4.15, obw.occupiedBWMHz);
            Assert.Equal(-3.2, obw.totalPwr);
            Assert.Equal("OFF", Query("OBW_MEAS?"));
        }

        [Fact]
        public void MT8820SelectsNoStandardButWcdma()
        {
            var sa = Create<ISpectrumAnalyzer>("MT8820");
            Assert.Throws<ArgumentOutOfRangeException>(() => sa.SetRadioStandard(RadioStandard.GSM));
            Assert.Throws<NotImplementedException>(() => sa.SetSweepTimeMS(10));
        }

        [Fact]
        public void N9912AEntersSpectrumModeAndMeasuresChannelPower()
        {
            var sa = Create<SA_N9912A>("N9912A");
            Write("INST:SEL 'NA'");
            Write("CALC:MEAS:DATA -21.5,-84.3");

            sa.SetIntoCHPMode();
            sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);
            sa.SetPreAmplifire(true);
            sa.ConfigChPwr(new ChannelPowerParams { span = 40, integBW = 20, averageOn = true, averageNum = 10 });
            ChannelPowerResults result = sa.MeasureChPwr();

            Assert.Equal("'SA'", Query("INST:SEL?"));
            Assert.Equal("CHP", Query("SENS:MEAS:CHAN?"));
            Assert.Equal("2412000000", Query("FREQ:CENT?"));
            Assert.True(sa.GetPreAmplifire());
            Assert.Equal(-21.5, result.channelPower);
            Assert.Equal(-84.3, result.powerSpectralDensity);
        }

        [Theory]
        [InlineData("1", true)]
        [InlineData("ON", true)]
        [InlineData("0", false)]
        [InlineData("OFF", false)]
        public void N9912AReadsThePreamplifierState(string reply, bool on)
        {
            var sa = Create<ISpectrumAnalyzer>("N9912A");
            Write(":POW:GAIN " + reply);
            Assert.Equal(on, sa.GetPreAmplifire());
        }

        [Fact]
        public void NI5665FindsTheGeneratorsToneAndItsChannelPower()
        {
            Bench.Load(Bench.FacadeInstrument("SA", "NI5665", "096_ralnozatilibspectrumanalyzer.dll", ""));
            var sa = (ISpectrumAnalyzer_OneButtonMeasurement)ResourceManager.GetAnInstrument("SA", this);
            using (var generator = new niRFSG("PXI1Slot2", false, true))
            {
                generator.SetDouble(niRFSGProperties.Frequency, 2412e6);
                generator.SetDouble(niRFSGProperties.PowerLevel, -20);
                generator.ConfigureOutputEnabled(true);
                generator.Initiate();

                sa.SetResBW(100, SAFrequencyUnit.KHZ);
                sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);
                sa.ConfigureChannelPower(new ChannelPowerParams { averageOn = false, averageNum = 1 });
                sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 2412, SAFrequencyUnit.MHZ);
                sa.StartSweep();
                Assert.Equal(-20, sa.GetMarkerLevel());
                Assert.Equal(2412, sa.GetMarkerFreq());
                Assert.Throws<InstrumentException>(() => sa.GetMarkerLevel());
                Assert.Equal(-20, sa.GetChannelPower().channelPower, 2);

                sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NONE, 2420, SAFrequencyUnit.MHZ);
                sa.StartSweep();
                Assert.True(sa.GetMarkerLevel() < -100);
                generator.Abort();
            }
        }

        [Fact]
        public void MT8820ReportsTheWcdmaStandardItSelected()
        {
            var sa = Create<ISpectrumAnalyzer>("MT8820");
            Write("STDSEL GSM");

            sa.SetRadioStandard(RadioStandard.W3GPP);

            Assert.Equal(RadioStandard.W3GPP, sa.GetRadioStandard());
        }
    }
}
