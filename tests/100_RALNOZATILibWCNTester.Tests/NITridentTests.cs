using System;
using Microsoft.Win32;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;
using NIRate = NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The NI Trident WLAN tester as the ResourceManager creates it, on the stand-in NI generation
    /// and analysis forms (the analyzer chains see the generator chains).
    /// </summary>
    public class NITridentTests
    {
        private const string ScpiKey = @"SOFTWARE\Talvavan\Scpi2Dll";

        private WCNTester_NITridentWLAN Create(bool scpiProtocol)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ScpiKey))
            {
                if (scpiProtocol) key.SetValue("1040", 1); else key.DeleteValue("1040", false);
            }
            Bench.Load(Bench.Visa32Instrument("WCN", "NITridentWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource()));
            return (WCNTester_NITridentWLAN)ResourceManager.GetAnInstrument("WCN", this);
        }

        [Fact]
        public void GeneratesOnChainOneAndMeasuresItsPower()
        {
            var tester = Create(true);
            double[] average, peak;

            tester.ConnectToTester(true);
            tester.BlockerModeOff();
            tester.VSGSet(2412, -20);
            tester.SetVSGModulation(WLAN_RATE.RATE_11B_LONG_11_MBPS, ChainMask.Chain_1);
            tester.VSGEnableRF(true, 0);
            tester.MeasurePower(WLAN_RATE.RATE_11B_LONG_11_MBPS, 2412, -20, ChainMask.Chains_1_3, TriggerType.FreeRun,
                new double[] { 3 }, new double[] { -30 }, false, out average, out peak);

            Assert.Equal(-23, average[0], 2);
            Assert.Equal(-20, peak[0], 2);      // a CCK burst peaks 3 dB over its average
            Assert.Equal(-999.9, average[1]);    // chain 2 is not in the mask
            Assert.True(average[2] < -80);       // chain 3 sees only the noise floor
            Assert.False(tester.VSGSentDone());  // a continuous signal is never done
        }

        [Fact]
        public void RefusesTheTesterOutsideTheScpiProtocolAndAChainTheBlockerDoesNotShare()
        {
            var e = Assert.Throws<RALNOZA.TILib.CustomException.DriverNotFoundException>(() => Create(false));
            Assert.Contains("SCPI", e.Message);

            var tester = Create(true);
            var c = Assert.Throws<WCNCustomException>(() => tester.SetVSGModulation(WLAN_RATE.RATE_11A_6_MBPS, ChainMask.Chain_2));
            Assert.Contains("Conflicting chain mask", c.Message);
        }

        [Fact]
        public void RefusesABlockerOnTheMainSignalsChain()
        {
            var tester = Create(true);
            tester.ConnectToTester(true);
            tester.BlockerModeOff();
            tester.SetVSGModulation(WLAN_RATE.RATE_11A_6_MBPS, ChainMask.Chain_1);

            tester.BlockerModeOn();
            try
            {
                var e = Assert.Throws<WCNCustomException>(() => tester.SetVSGModulation(WLAN_RATE.RATE_11A_6_MBPS, ChainMask.Chain_1));
                Assert.Contains("VSG not available", e.Message);
            }
            finally
            {
                tester.BlockerModeOff();
            }
        }

        [Theory]
        [InlineData(WLAN_RATE.RATE_11B_SHORT_5_5_MBPS, NIRate.CCKShortRate5_5M)]
        [InlineData(WLAN_RATE.RATE_11A_24_MBPS, NIRate.OFDMRate24M)]
        [InlineData(WLAN_RATE.RATE_11N_HT40_MCS7, NIRate.HT40MCS7)]
        [InlineData(WLAN_RATE.RATE_11AC_HT40_MCS13, NIRate.VHT40Nss2MCS3)]
        [InlineData(WLAN_RATE.RATE_11AC_HT160_MCS29, NIRate.VHT160Nss3MCS9)]
        [InlineData(WLAN_RATE.RATE_11AX_BW20_MCS0, NIRate.OFDMRate12M)]
        public void MapsTheLibraryRateToTheTestersRate(WLAN_RATE rate, NIRate expected)
        {
            Assert.Equal(expected, Create(true).niRateEnum(rate));
        }

        [Fact]
        public void MapsTheReceiveRateHt20Mcs1ToTheTestersHt20Mcs1()
        {
            Assert.Equal(NIRate.HT20MCS1, Create(true).niRxRateEnum(WLAN_RATE.RATE_11N_HT20_MCS1));
        }

        private WCNTester_NITridentBT CreateBT(string address = "")
        {
            Bench.Load(Bench.Visa32Instrument("WCN", "NITridentBT", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"WaveformBluetoothAddress\" Value=\"" + address + "\" /></OptionalConfigInfoList>"));
            return (WCNTester_NITridentBT)ResourceManager.GetAnInstrument("WCN", this);
        }

        [Fact]
        public void BTGeneratesAPacketAndMeasuresItOnTheChannelSetForTheAnalyzer()
        {
            var tester = CreateBT();
            double power, offset, peak, average;

            tester.ConnectToTester();
            tester.VSGModulationSet(BTPacketType.BT_2_DH5, true);
            tester.VSGSet(2441.01, -40);
            tester.VSGEnableRF(true, 0);
            tester.SetBTVSA(2441, -40, 3, -20, 0);
            tester.MeasurePowerAndInitialCarrierFrequencyTolerance(39, BTPacketType.BT_2_DH5, out power, out offset);
            tester.MeasureEDRDEVM(BTPacketType.BT_2_DH5, out peak, out average);

            Assert.Equal(-37, power, 3);                     // the analyzer's reading plus the 3 dB path loss
            Assert.Equal(10, offset, 6);                     // kHz
            Assert.Equal(0.01, average, 6);                  // 1 %, the generator's own EVM, as a fraction
            Assert.Equal(-37, tester.MeasureOutputPower(39, BTPacketType.BT_2_DH5), 3);   // with the path loss too
            Assert.Throws<InvalidOperationException>(() => tester.MeasureDeltaF1Average(20, BTPacketType.BT_2_DH5));
        }

        [Theory]
        [InlineData("BD,35,9C,01,02,0A", new byte[] { 0x0A, 0x02, 0x01, 0x9C, 0x35, 0xBD })]
        [InlineData("BD,35,9C", null)]
        public void ReadsTheWaveformAddressOfSixOctetsInReverse(string address, byte[] expected)
        {
            var tester = CreateBT(address);
            if (expected == null)
            {
                Assert.Throws<WCNCustomException>(() => tester.GetWaveformBluetoothAddress());
            }
            else
            {
                Assert.Equal(expected, tester.GetWaveformBluetoothAddress());
            }
        }
    }
}
