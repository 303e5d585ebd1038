using System;
using System.Globalization;
using System.Threading;
using RALNOZA.TILib.CustomException;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// The Keysight X-series analyzers (EXA, MXA, PXA, UXA) as the ResourceManager creates them by
    /// model, on a stand-in VISA instrument given the model's *IDN (so it answers its error queries as
    /// Keysight does, +0) and started in the swept SA mode; what an analyzer "measures" is put into its state beforehand.
    /// </summary>
    public class XSeriesTests
    {
        private T Create<T>(string model)
        {
            Bench.Load(Bench.Visa32Instrument("SA", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            var sa = (T)ResourceManager.GetAnInstrument("SA", this);
            Write("*IDN Keysight Technologies," + model.Substring(3) + ",1234,1.0");
            Write("INST:SEL SA");
            return sa;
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
        public void ExaSetsUpTheSweepAndReadsThePeakMarker()
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("CALC:MARK1:X 2412100000");
            Write("CALC:MARK1:Y -31.5");

            sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);
            sa.SetRefLevel(-10);
            sa.SetResBW(100, SAFrequencyUnit.KHZ);
            sa.SetMarker(SAAbsolutePosition.PEAK, SAPositionOffset.NEXT_PEAK, 0, SAFrequencyUnit.HZ);

            Assert.Equal("2412000000", Query("FREQ:CENT?"));
            Assert.Equal("-10", Query("DISP:WIND:TRAC:Y:RLEV?"));
            Assert.Equal("100000", Query("BAND:RES?"));
            Assert.Equal("ON", Query("CALC:MARK1:STAT?"));
            Assert.Equal(2412100000, sa.GetMarkerFreq());
            Assert.Equal(-31.5, sa.GetMarkerLevel());
        }

        [Fact]
        public void ExaMeasuresChannelPowerAndOccupiedBandwidth()
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("READ:CHP -20.5,-86.3");
            Write("READ:OBW 4150000,-12.5");

            sa.SetIntoCHPMode();
            sa.ConfigChPwr(new ChannelPowerParams { integBW = 3.84, span = 5, averageOn = true, averageNum = 10 });
            ChannelPowerResults chp = sa.MeasureChPwr();
            sa.SetIntoOBWMode();
            sa.ConfigOBW(new OccupiedBandwidthParams { span = 10, averageState = 0 });
            OccupiedBandwidthResults obw = sa.MeasureOBW();

            Assert.Equal("3840000", Query("CHP:BAND:INT?"));
            Assert.Equal("10", Query("CHP:AVER:COUN?"));
            Assert.Equal(-20.5, chp.channelPower);
            Assert.Equal(-86.3, chp.powerSpectralDensity);
            Assert.Equal("OFF", Query("OBW:AVER?"));
            Assert.Equal(4.15, obw.occupiedBandwidth);
            Assert.Equal(-12.5, obw.absoluteCarrierPower);
        }

        [Theory]
        [InlineData("\"SA\",\"WCDMA\"", null)]
        [InlineData("\"SA\",\"GSM\"", "WCDMA option is not available")]
        public void ExaSwitchesToWcdmaAndMeasuresTheAdjacentChannels(string catalog, string error)
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("INST:CAT " + catalog);
            Write("READ:ACP 0,-3.5,0,0," + string.Join(",", new[] { -40, -43.5, -41, -44.5, -50, -53.5, -51, -54.5, -60, -63.5, -61, -64.5, -70, -73.5, -71, -74.5, -80, -83.5, -81, -84.5 }));
            var config = new WCDMAACPConfig { averageNum = 5, intBW = 3.84, filterAlpha = 0.22, offsetFreq = new double[] { 5, 10, 15, 20, 25 },
                offsetOn = new[] { true, true, false, false, false }, offsetBW = new double[] { 3.84, 3.84, 3.84, 3.84, 3.84 } };

            if (error != null)
            {
                Assert.Contains(error, Assert.Throws<InstrumentException>(() => sa.WCDMAConfigACP(config)).Message);
                return;
            }
            sa.WCDMAConfigACP(config);
            SAACPResult acp = sa.MeasureWCDMAACP();

            Assert.Equal("WCDMA", Query("INST:SEL?"));
            Assert.Equal("MS", Query("RAD:DEV?"));
            Assert.Equal("1,1,0,0,0", Query("ACP:OFFS:LIST:STAT?"));
            Assert.Equal(-3.5, acp.mainChannelPower);
            Assert.Equal(-40, acp.negOffsetRefPwr[0]);
            Assert.Equal(-84.5, acp.posOffsetAbsPwr[4]);
        }

        [Fact]
        public void ExaReadsBackTheSweptAveragingItTurnedOn()
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("CHP:AVER OFF");

            sa.EnableAveraging(true);

            Assert.True(sa.IsAverageOn());
        }

        [Fact]
        public void ExaGoesBackToSaModeForTheReferenceLevelAfterWcdma()
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("INST:CAT \"SA\",\"WCDMA\"");
            sa.SetRefLevel(-10);
            sa.SetIntoWCDMAMode();

            sa.SetRefLevel(-20);

            Assert.Equal("SA", Query("INST:SEL?"));
            Assert.Equal("-20", Query("DISP:WIND:TRAC:Y:RLEV?"));
        }

        [Fact]
        public void ExaReportsTheInstrumentsErrorAndClearsTheQueue()
        {
            var sa = Create<SA_EXAN9010A>("EXAN9010A");
            Write("NOSUCH:HEADER?");   // the instrument queues -113, undefined header

            Assert.Contains("Undefined header", Assert.Throws<InstrumentException>(() => sa.ConfigureMeasureOffMarker()).Message);
            sa.ConfigureMeasureOffMarker();
        }

        [Theory]
        [InlineData("MXAN9020A")]
        [InlineData("UXAN9040B")]
        public void OneButtonChannelPowerIsConfiguredReadAndSwitchedOff(string model)
        {
            var sa = Create<ISpectrumAnalyzer_OneButtonMeasurement>(model);
            Write("READ:CHP -15.25,-81.1");

            sa.ConfigureChannelPower(new ChannelPowerParams { integBW = 20, span = 40, rrcFilterOn = true, filterAlpha = 0.22 });
            ChannelPowerResults chp = sa.GetChannelPower();
            sa.ConfigureMeasureOff();

            Assert.Equal("20000000", Query("CHP:BAND:INT?"));
            Assert.Equal("0.22", Query("CHP:FILT:ALPHA?"));
            Assert.Equal(-15.25, chp.channelPower);
            Assert.Equal(-81.1, chp.powerSpectralDensity);
        }

        [Theory]
        [InlineData(15, null)]
        [InlineData(14, "invalid analog metrics result")]
        public void MxaReadsTheFmMetricsOfFifteenFields(int fields, string error)
        {
            var sa = Create<SA_MXAN9020A>("MXAN9020A");
            var values = new string[fields];
            for (int i = 0; i < fields; i++) values[i] = (i * 1.5).ToString(System.Globalization.CultureInfo.InvariantCulture);
            Write("READ:FM1 " + string.Join(",", values));
            AnalogDemodMetrics metrics;

            sa.SetAnalogDemodMode(AnalogDemodModeType.FM, true);
            sa.EnableIntPreamp(true);
            Assert.Equal("ON", Query("POW:GAIN?"));
            if (error != null)
            {
                Assert.Contains(error, Assert.Throws<Exception>(() => sa.MeasureAnalogMetrics(AnalogDemodModeType.FM, out metrics)).Message);
                return;
            }
            sa.MeasureAnalogMetrics(AnalogDemodModeType.FM, out metrics);
            Assert.Equal(1.5, metrics.carrierPower);
            Assert.Equal(21, metrics.deviationMaxHoldRMS);
        }

        [Fact]
        public void PxaMeasuresThirdOrderIntercept()
        {
            var sa = Create<SA_PXAN9030A>("PXAN9030A");
            Write("FETC:TOI2 +2.41300000E+009,-62.5E+00,+2.5E+001,+2.41100000E+009,-10.0E+00,+2.41200000E+009,-10.5E+00,"
                + "+2.41000000E+009,-63.0E+00,+2.0E+001,+2.41300000E+009,-62.5E+00,+2.05E+001");
            double[] r = new double[13];

            sa.SetAttLevelAuto();
            sa.ToiConfigure();
            sa.ToiSetCenterFrequency(2412, SAFrequencyUnit.MHZ);
            sa.ToiMeasure(out r[0], out r[1], out r[2], out r[3], out r[4], out r[5], out r[6], out r[7], out r[8], out r[9], out r[10], out r[11], out r[12]);

            Assert.Equal("ON", Query("POW:RF:ATT:AUTO?"));
            Assert.Equal("2412000000", Query("FREQ:CENT?"));
            Assert.Equal(2413e6, r[0], 1.0);
            Assert.Equal(-62.5, r[1]);
            Assert.Equal(25, r[2]);
            Assert.Equal(2412e6, r[5], 1.0);
        }

        [Theory]
        [InlineData(3500, "OFF")]   // above 3.4 GHz the microwave preselector is bypassed
        [InlineData(2412, "ON")]
        public void UxaBypassesThePreselectorAbove3400MHz(double mhz, string preselector)
        {
            var sa = Create<SA_UXAN9040B>("UXAN9040B");
            Write("POW:MW:PRES ON");

            sa.SetCenterFreq(mhz, SAFrequencyUnit.MHZ);

            Assert.Equal((mhz * 1e6).ToString(System.Globalization.CultureInfo.InvariantCulture), Query("FREQ:CENT?"));
            Assert.Equal(preselector, Query("POW:MW:PRES?"));
        }

        [Fact]
        public void UxaSendsAFractionalCentreFrequencyWithAPointUnderACommaCulture()
        {
            var sa = Create<SA_UXAN9040B>("UXAN9040B");

            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                sa.SetCenterFreq(2412.5, SAFrequencyUnit.MHZ);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Assert.Equal("2412500000", Query("FREQ:CENT?"));
        }

        [Theory]
        [InlineData(DetectionTypeOption.NEG, "NEG")]
        [InlineData(DetectionTypeOption.SMP, "SAMP")]
        public void UxaSetsTheChannelPowerDetectorItIsGiven(DetectionTypeOption detector, string sent)
        {
            var sa = Create<SA_UXAN9040B>("UXAN9040B");

            sa.ConfigureChannelPowerDetectorTraceType(new ChannelPowerDTParams { detector = detector, trace = TraceTypeOption.AVER });

            Assert.Equal(sent, Query("CHP:DET?"));
        }

        [Fact]
        public void PxaMeasuresTheWorstCaseThirdOrderIntercept()
        {
            var sa = Create<SA_PXAN9030A>("PXAN9030A");
            Write("MEAS:TOI:IP3 +2.05E+001");
            double ip3;

            sa.ToiMeasureIP3(out ip3);

            Assert.Equal(20.5, ip3);
        }
    }
}
