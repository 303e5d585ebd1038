using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// The analyzers' waits on the event status register (*OPC, *ESR?), the measurement they report
    /// (CONF?) and the results file the PXA stores and reads back, as the ResourceManager creates
    /// them by model on a stand-in VISA instrument.
    /// </summary>
    public class StatusAndResultsTests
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

        [Theory]
        [InlineData("EXAN9010A")]
        [InlineData("PXAN9030A")]
        [InlineData("RS_FSQ26")]
        [InlineData("RS_FSQ3")]
        [InlineData("RS_FSV30")]
        [InlineData("HPE4406A")]
        public void WaitsForTheSweepItStartedAndNotForOneItDidNot(string model)
        {
            var sa = Create<ISpectrumAnalyzer>(model);

            sa.StartSweep();
            sa.WaitCommandComplete(1000);

            // reading the register cleared the operation-complete bit: no sweep is pending now
            Assert.Equal("Command not completed.", Assert.Throws<Exception>(() => sa.WaitCommandComplete(5)).Message);
        }

        [Fact]
        public void E44xxBArmsTheCompleteBitItselfBeforeWaiting()
        {
            var sa = Create<ISpectrumAnalyzer>("HPE4402B");
            sa.WaitCommandComplete(5);
        }

        [Theory]
        [InlineData("RS_FSV30")]
        [InlineData("HPE4402B")]
        public void MeasurementOffReturnsToTheSweptAnalyzer(string model)
        {
            var sa = Create<ISpectrumAnalyzer>(model);
            Write("CONF:CHP");

            sa.SetMeasOff();

            Assert.Equal("SAN", Query("CONF?"));
        }

        [Theory]
        [InlineData("HPE4406A")]
        [InlineData("HPE4402B")]
        [InlineData("RS_FSV30")]
        public void EntersChannelPowerFromTheMeasurementItReportsAndMeasures(string model)
        {
            var sa = Create<ISpectrumAnalyzer_ChannelPowerMeasurement>(model);
            Write("CONF:SAN");
            Write("READ:CHP -20.5,-86.3");

            sa.SetIntoCHPMode();
            sa.ConfigChPwr(new ChannelPowerParams { integBW = 3.84, span = 5, averageOn = true, averageNum = 10 });
            ChannelPowerResults chp = sa.MeasureChPwr();

            Assert.Equal("CHP", Query("CONF?"));
            Assert.Equal("3840000", Query("CHP:BAND:INT?"));
            Assert.Equal(-20.5, chp.channelPower);
            Assert.Equal(-86.3, chp.powerSpectralDensity);
        }

        [Fact]
        public void R3273SetsAndReadsTheCentreFrequencyCheckingItsStatusAfterEachCommand()
        {
            var sa = Create<ISpectrumAnalyzer>("MirodexR3273");

            sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);

            Assert.Equal(2412, sa.GetCenterFreq());
        }

        [Theory]
        [InlineData(AnalogDemodModeType.AM, true)]
        [InlineData(AnalogDemodModeType.PM, false)]
        public void MxaReportsTheDemodulationItWasSetTo(AnalogDemodModeType mode, bool preset)
        {
            var sa = Create<SA_MXAN9020A>("MXAN9020A");
            AnalogDemodModeType reported;

            sa.SetAnalogDemodMode(mode, preset);
            sa.GetAnalogDemodMode(out reported);

            Assert.Equal(mode, reported);
        }

        [Fact]
        public void PxaReadsBackThePeakTableItStoresInItsResultsFolder()
        {
            var sa = Create<SA_PXAN9030A>("PXAN9030A");
            Write("TRAC:DATA TRACE1,-80,-30.5,-75,-70,-20,-72,-80");   // the trace the analyzer measured
            double[] freqs, levels;

            sa.SetCenterFreq(2412, SAFrequencyUnit.MHZ);
            sa.SetFreqSpan(12, SAFrequencyUnit.MHZ);
            sa.EnablePeakTable(true);
            sa.GetPeakTable(out freqs, out levels);

            Assert.Equal(new[] { 2408e6, 2414e6 }, freqs);
            Assert.Equal(new[] { -30.5, -20 }, levels);
            Assert.Equal(@"'D:\Users\Instrument\Documents\SA\data\SAN'", Query("MMEM:CDIR?"));
        }

        [Theory]
        [InlineData("RS_FSV30")]
        [InlineData("HPE4402B")]
        public void SavesATraceTheAnalyzerStoredToAFileOnThePc(string model)
        {
            var sa = Create<ISpectrumAnalyzer>(model);
            Write("TRAC:DATA TRACE2,-50.5,-20,-60");   // the trace the analyzer measured
            string file = Path.Combine(Bench.Folder, model);

            sa.SetNumberPoints(3);
            sa.SaveTraceToCsvFile(file, 2);

            Assert.Equal("TRACE2,-50.5,-20,-60", File.ReadAllText(file + ".txt"));
            Assert.DoesNotContain("TRACE.CSV", Query(@"MMEM:CAT? ""C:\"""));
        }

        // The settings the test suites hand an analyzer under this version's names (the BT suite's trace
        // display, the station calibration's average type), taken by drivers written against other names.
        [Fact]
        public void E44xxBBlanksTraceOneAsTheBtPowerDensityStepAsks()
        {
            var sa = Create<ISpectrumAnalyzer>("HPE4402B");

            sa.SetDisplayType(DisplayOption.VIEW_A);
            sa.SetDisplayType(DisplayOption.BLANK1);

            Assert.Equal("BLAN", Query("TRAC1:MODE?"));
        }

        [Fact]
        public void R3273WritesThenMaxHoldsTraceAAsTheBtStepsAsk()
        {
            var sa = Create<ISpectrumAnalyzer>("MirodexR3273");

            sa.SetDisplayType(DisplayOption.WRITE_A);
            sa.SetDisplayType(DisplayOption.MAX_HOLD_A);

            // AW and AM (trace A write, max hold) take no argument: the stand-in answers each one's query empty once sent
            Assert.Equal("", Query("AW?"));
            Assert.Equal("", Query("AM?"));
        }

        [Fact]
        public void E44xxBTakesTheStationCalibrationsRmsAverage()
        {
            var sa = Create<ISpectrumAnalyzer>("HPE4402B");

            sa.SetAverageType(SAAverageType.RMS);

            Assert.Equal("RMS", Query("AVER:TYPE?"));
            Assert.Equal(SAAverageType.RMS, sa.GetAverageType());
        }

        [Fact]
        public void E4406AKeepsTheBaseStationDeviceChosenForGsm()
        {
            var sa = Create<SA_HPE4406A>("HPE4406A");
            Write("INST:CAT SA,GSM");
            Write("INST:SEL SA");

            sa.SetIntoGSMMode();
            sa.ConfigGSMMode_Device(SA_GSM_DEVICE_TYPE.BaseStation_Normal);
            sa.GSMConfigORFS(new GSMORFSConfig { averageBurstNum = 20, averageOn = true });
            sa.SetRefLevel(10);

            Assert.Equal("BTS", Query("RAD:DEV?"));
        }

        [Theory]
        [InlineData("PXAN9030A")]
        [InlineData("RS_FSV30")]
        [InlineData("HPE4443A")]
        public void WaitsOutTheAdjacentChannelSweepsInSecondsBeforeReadingThem(string model)
        {
            var sa = Create<ISpectrumAnalyzer_OneButtonMeasurement>(model);
            Write("SWE:TIME 0.5");   // the analyzer answers its sweep time in seconds
            Write("ACP:AVER 0");
            Write("ACP:AVER:COUN 10");
            Write("READ:ACP -3.5,-40,-43.5");
            SAACPResult acp;

            var watch = System.Diagnostics.Stopwatch.StartNew();
            sa.GetOneButtonACP(out acp);

            // averaging off: two sweeps of 0.5 s, 1 s, before the reply is read
            Assert.True(watch.ElapsedMilliseconds >= 1000, watch.ElapsedMilliseconds + " ms");
            Assert.Equal(-3.5, acp.mainChannelPower);
        }
    }
}
