using QC.QMSLPhone;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.SpectrumAnalyzer;
using RALNOZATILib.Tests;
using Xunit;
using WlanDutWrapper = RALNOZA.CTE.WlanDutWrapper.WlanDutWrapper;

namespace WlanDut.Tests
{
    /// <summary>
    /// The suite's spur steps on the analyzer its init step takes from the resource manager (an Agilent
    /// E4402B on the stand-in VISA instrument): the analyzer's peak marker is its signal, put into the
    /// instrument's state beforehand.
    /// </summary>
    public class WlanSpurTests
    {
        [Fact]
        public void SaEmissionsReportTheSpurPeakWithThePathLossAtItsFrequency()
        {
            Phone.PhoneInstance.ConnectToServer(1, Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, Phone.DiagType.QLIB_DIAG_TYPE_STANDARD);
            Assert.True(new WlanDutWrapper().ConnectVirtualDut(Phone.TargetType.QLIB_TARGET_TYPE_MSM_MDM, 6180));
            Bench.Load(Bench.Visa32Instrument("SpurSA", "HPE4402B", "096_ralnozatilibspectrumanalyzer.dll", Bench.NewResource()));
            WLANTestSuite suite = new WLANTestSuite();
            Assert.True(suite.InitializeSAForSpur(ResourceManager.ConfigFileName, WlanTestSuiteTests.CalFile(), "SpurSA", "WCD"), suite.ErrorMessage);
            ResourceManager.WriteString("SpurSA", "CALC:MARK1:X 2490000000\n", this);   // the highest peak of the trace
            ResourceManager.WriteString("SpurSA", "CALC:MARK1:Y -45.25\n", this);

            double[] dutTxPower, dutPeak, spurPeak, spurFreq;
            // The step looks the channel's path loss up at channel itself, so the channel is given in MHz.
            Assert.True(suite.WlanGenericSAEmissions_NxN(2412, Phone.WLAN_DataRate.OFDM_1Mb, Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_0, 15, 15, 1,
                new[] { 2483.5 }, new[] { 2500.0 }, -30, false, 100000, 300000, DetectionTypeOption.POS, TraceTypeOption.MAXH,
                false, 100, 100, false, 10, 0, 10, 0, false, 10, 10, 10, 1000, 3000, DetectionTypeOption.POS, TraceTypeOption.AVER,
                0, "", out dutTxPower, out dutPeak, out spurPeak, out spurFreq), suite.ErrorMessage);

            Assert.Equal(new[] { 2490.0 }, spurFreq);
            Assert.Equal(new[] { -42.25 }, spurPeak);   // 3 dB of cable added back
            Assert.Equal(new[] { 15.0 }, dutTxPower);
        }
    }
}
