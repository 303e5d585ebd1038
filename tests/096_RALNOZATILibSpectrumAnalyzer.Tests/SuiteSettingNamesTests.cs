using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibSpectrumAnalyzer.Tests
{
    /// <summary>
    /// The settings the test suites hand an analyzer under this version's names (the BT suite's
    /// trace display, the station calibration's average type), taken by drivers written against
    /// other names for the same settings, as the ResourceManager creates them by model on a stand-in
    /// VISA instrument.
    /// </summary>
    public class SuiteSettingNamesTests
    {
        private ISpectrumAnalyzer Create(string model)
        {
            Bench.Load(Bench.Visa32Instrument("SA", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            return (ISpectrumAnalyzer)ResourceManager.GetAnInstrument("SA", this);
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("SA", query + "\n", this);
            return ResourceManager.ReadString("SA", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void E44xxBBlanksTraceOneAsTheBtPowerDensityStepAsks()
        {
            var sa = Create("HPE4402B");

            sa.SetDisplayType(DisplayOption.VIEW_A);
            sa.SetDisplayType(DisplayOption.BLANK1);

            Assert.Equal("BLAN", Query("TRAC1:MODE?"));
        }

        [Fact]
        public void R3273WritesThenMaxHoldsTraceAAsTheBtStepsAsk()
        {
            var sa = Create("MirodexR3273");

            sa.SetDisplayType(DisplayOption.WRITE_A);
            sa.SetDisplayType(DisplayOption.MAX_HOLD_A);

            // AW and AM (trace A write, max hold) take no argument: the stand-in answers each one's query empty once sent
            Assert.Equal("", Query("AW?"));
            Assert.Equal("", Query("AM?"));
        }

        [Fact]
        public void E44xxBTakesTheStationCalibrationsRmsAverage()
        {
            var sa = Create("HPE4402B");

            sa.SetAverageType(SAAverageType.RMS);

            Assert.Equal("RMS", Query("AVER:TYPE?"));
            Assert.Equal(SAAverageType.RMS, sa.GetAverageType());
        }
    }
}
