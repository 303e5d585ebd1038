using System.Linq;
using RALNOZA.QTMDotNetKernel;
using Xunit;

namespace RALNOZA.CTE.WiGigTestSuite.Tests
{
    /// <summary>
    /// The 11ad and WiGig steps that measure on the spectrum analyzer (096's drivers on the Visa32
    /// stand-in, given the model's *IDN): what the analyzer "shows" is written to it beforehand.
    /// </summary>
    public partial class WiGigSuiteTests
    {
        private const string Sip = "RALNOZA.CTE.WLAN_11adTestSuite.SIP_Testing.";

        /// <summary>
        /// A station with the analyzer of that model as "SpecAn" (3 dB on the WIGIG_RF path). The suites keep
        /// the first analyzer they are given for the process, as a station runs one: each bench here is a new station.
        /// </summary>
        private string AnalyzerStation(string model, string idn, out string calFile)
        {
            foreach (System.Type suite in new[] { typeof(RALNOZA.CTE.WLAN_11adTestSuite.Common_Helper), typeof(WiGig_Common_Helper) })
                suite.GetField("spectrumAnalyzer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            string config = Station(out calFile, Instrument("SpecAn", model, "096_ralnozatilibspectrumanalyzer.dll"));
            Write("SpecAn", "*IDN " + idn);
            Write("SpecAn", "INST:SEL SA");
            Write("SpecAn", "SWE:TIME 0.025");
            return config;
        }

        /// <summary>The 11ad SIP steps on channel 2 (LO 7.56 GHz) with that analyzer.</summary>
        private void Wlan11adStation(string model, string idn)
        {
            string calFile, config = AnalyzerStation(model, idn, out calFile);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Wlan11ad + "ConnectDutUsingDutType", out results, "type", "WILSERVER",
                "resourceId", "127.0.0.1:12348", "useQPST", "False"));
            Assert.Equal(DotNetKernel.iPassed, Run(Sip + "InitializeWigigTester_SIP", out results, "testerConfigFileName", config,
                "stationCalFileName", calFile, "specAnResourceId", "SpecAn", "rfSwitchResourceId", "", "digitalMultiMeterResourceId", "",
                "digitalMultiMeter2ResourceId", "", "pathNameCalTxIf", "WIGIG_RF", "nameBatchFileRunWiloconfig", ""));
            Assert.Equal(DotNetKernel.iPassed, Run(Sip + "Initialize", out results, "channel", "2", "toneFreq", "0.1", "xifTest", "5", "xifDiversity", "5"));
        }

        [Theory]
        [InlineData("EXAN9010A", "Keysight Technologies,N9010A,1234,1.0", "-20.5", "-17.5")]
        [InlineData("RS_FSQ3", "Rohde&Schwarz,FSQ-3,1234,1.0", "-12.25", "-9.25")]
        public void Wlan11adPsatIsTheMarkerLevelAtTheToneOnTheAnalyzer(string model, string idn, string level, string psat)
        {
            Wlan11adStation(model, idn);
            object[,] results;
            Write("SpecAn", "CALC:MARK1:Y " + level);
            Assert.Equal(DotNetKernel.iPassed, Run(Sip + "TX_Psat", out results));
            Assert.Equal(psat, Get(results, "Tx_Psat"));
        }

        [Theory]
        [InlineData("7560010000", "1.323")]
        [InlineData("7559990000", "-1.323")]
        public void Wlan11adLoPpmIsTheFsqCounterOffTheLo(string counter, string ppm)
        {
            Wlan11adStation("RS_FSQ3", "Rohde&Schwarz,FSQ-3,1234,1.0");
            object[,] results;
            // The LO at -19 dBm + 3 dB lies in the target window, so the calibration loop ends at its first pass;
            // the FSQ's marker counter 10 kHz off the 7.56 GHz LO: 10e3 / 7.56e9 * 1e6 ppm.
            Write("SpecAn", "CALC:MARK1:Y -19");
            Write("SpecAn", "CALC:MARK:COUN:FREQ " + counter);
            Assert.Equal(DotNetKernel.iPassed, Run(Sip + "TX_LO", out results, "targetLOpower", "-18,-16.5,-15"));
            Assert.Equal(ppm, Get(results, "LO_PPM"));
        }

        [Theory]
        [InlineData("EXAN9010A", "Keysight Technologies,N9010A,1234,1.0", "7560010000", "1.323")]
        [InlineData("MXAN9020A", "Keysight Technologies,N9020A,1234,1.0", "7559990000", "-1.323")]
        public void WiGigLoPpmIsTheMarkerFrequencyOffTheLo(string model, string idn, string marker, string ppm)
        {
            ConnectDut();
            LoadBasebandOtpMap(new string[0], ",,,,,4,PPM Min range [ppm],-5", ",,,,,4,PPM Max range [ppm],5");
            string calFile, config = AnalyzerStation(model, idn, out calFile);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "InitializeSpectrumAnalyzer", out results, "testerConfigFileName", config,
                "stationCalFileName", calFile, "specAnResourceId", "SpecAn", "pathNameCalTxIf", "WIGIG_RF"));
            // The LO (7.56 GHz) 10 kHz off: 10e3 / 7.56e9 * 1e6 ppm.
            Write("SpecAn", "CALC:MARK1:X " + marker);
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "TX_LO_PPM_SA", out results, "BurnValues", "No"));
            Assert.Equal(ppm, Get(results, "LO_PPM"));
        }

        [Theory]
        [InlineData("MXAN9020A", "Keysight Technologies,N9020A,1234,1.0", "READ:CHP -20.5,-80", "CHP:BAND:INT?", "-17.5")]
        [InlineData("RS_FSV30", "Rohde&Schwarz,FSV-30,1234,1.0", "CALC:MARK:FUNC:POW:RES CPOW,-15.25", "POW:ACH:BAND?", "-12.25")]
        public void WiGigXifPsatIsTheChannelPowerOverTheChannel(string model, string idn, string channelPower, string integrationBandwidth, string psat)
        {
            ConnectDut();
            string calFile, config = AnalyzerStation(model, idn, out calFile);
            object[,] results;
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "UpdateTypeBB", out results, "dutType", "Sparrow"));
            Assert.Equal(DotNetKernel.iPassed, Run(Common + "InitializeSpectrumAnalyzer", out results, "testerConfigFileName", config,
                "stationCalFileName", calFile, "specAnResourceId", "SpecAn", "pathNameCalTxIf", "WIGIG_RF"));
            Write("SpecAn", channelPower);
            Assert.Equal(DotNetKernel.iPassed, Run(BB + "TX_Xif_Connectivity_SA_BandPwr", out results, "StatePath", ""));
            Assert.Equal(string.Join(",", Enumerable.Repeat(psat, 8)), Get(results, "Tx_Psat_power"));
            // Integrated over the 1760 MHz channel the TX_Power set-up names.
            Assert.Equal("1760000000", Query("SpecAn", integrationBandwidth));
        }
    }
}
