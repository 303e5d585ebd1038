using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZATILib.Tests;
using Xunit;

namespace WlanDut.Tests
{
    /// <summary>
    /// The suite's spur analyzer as its init step creates it: the resource manager gives the analyzer
    /// the configuration names (a driver of the spectrum analyzer library on the stand-in VISA
    /// instrument), and the step takes its one-button or its channel-power measurement.
    /// </summary>
    public class WlanSpectrumAnalyzerTests
    {
        [Theory]
        [InlineData("UXAN9040B", "")]                    // one-button measurement
        [InlineData("HPE4402B", "")]                     // channel power only
        [InlineData("RS_FSQ3", "one button measurement")] // neither
        public void SpurInitTakesAnAnalyzerThatMeasuresChannelPower(string model, string error)
        {
            Bench.Load(Bench.Visa32Instrument("SpurSpecAn", model, "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            WLANTestSuite suite = new WLANTestSuite();
            Assert.Equal(error == "", suite.InitializeSAForSpur(ResourceManager.ConfigFileName, "", "SpurSpecAn", "SA0"));
            Assert.Contains(error, suite.ErrorMessage);
        }
    }
}
