using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint IQ2010 WLAN tester as the ResourceManager creates it from its model, on the
    /// IQmeasure stand-in: its generator plays the rate's waveform file into its analyzer.
    /// </summary>
    public class LPIQ2010WLANTests
    {
        private static readonly double[] PathLoss = { 3 }, Trigger = { -25 };

        /// <summary>The tester with one waveform file (its signal named in it) under the rate's name.</summary>
        private WCNTester_LPIQ2010WLAN Connect(WLAN_RATE rate, string signal, double frequencyMHz = 5180.0518)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            File.WriteAllText(Path.Combine(Bench.Folder, rate + ".mod"), signal);
            Bench.Load(Bench.FacadeInstrument("WCN", "LPIQ2010WLAN", "100_ralnozatilibwcntester.dll", "<OptionalConfigInfoList>"
                + "<InfoItem Name=\"IP_ADDRESS_0\" Value=\"127.0.0.1\" /><InfoItem Name=\"RFPort\" Value=\"LEFT\" />"
                + "<InfoItem Name=\"WaveFilePath\" Value=\"" + Bench.Folder + "\" /><InfoItem Name=\"" + rate + "\" Value=\"" + rate + ".mod\" />"
                + "</OptionalConfigInfoList>"));
            var tester = (WCNTester_LPIQ2010WLAN)ResourceManager.GetAnInstrument("WCN", this);
            tester.ConnectToTester(true);
            tester.VSGSet(frequencyMHz, -30);
            tester.SetVSGModulation(rate);
            tester.VSGEnableRF(true, 0);
            return tester;
        }

        [Fact]
        public void PowerOfThePacketIsMeasuredAtTheDutUntilTheTesterIsClosed()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_54_MBPS, "bw=20 rate=54");
            double[] average, peak;

            tester.MeasurePower(WLAN_RATE.RATE_11A_54_MBPS, 5180, -27, ChainMask.Chain_1, TriggerType.Edge, PathLoss, Trigger, false, out average, out peak);
            tester.DisconnectToTester();

            Assert.Equal(-27, average[0], 6);   // -30 dBm at the tester, 3 dB of path added back
            Assert.Equal(-999, average[1]);
            Assert.Throws<WCNCustomException>(() => tester.GetTesterVersion());
        }

        [Fact]
        public void EvmAndTxQualityComeFromTheAnalysedPacket()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_54_MBPS, "bw=20 rate=54");
            double[] evm, power, freqErrorPPM, phaseNoise, clockErr, ampErr, loLeakage, phaseImb;
            double dataRate;

            tester.MeasureEVM(WLAN_RATE.RATE_11A_54_MBPS, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, ChannelEstimationOption.preambleOnly,
                false, ChainOrStream.Chain, out evm, out dataRate, out power);
            tester.GetEVMTxQuality(out freqErrorPPM, out phaseNoise, out clockErr, out ampErr, out loLeakage, out phaseImb);

            Assert.Equal(54, dataRate);
            Assert.Equal(-27, power[0], 6);
            Assert.InRange(evm[0], -45, -35);
            Assert.Equal(10, freqErrorPPM[0], 6);   // 51.8 kHz above 5180 MHz
            Assert.Equal(-45, loLeakage[0], 6);     // the DC bin of the channel estimate against its 52 carriers
        }

        [Theory]
        [InlineData(5180.0518, 0)]
        [InlineData(5195, 17.75)]   // 15 MHz off the channel: from 9 MHz, where the mask falls, to the band's edge at 23.1 MHz (142 of 800 bins)
        public void MaskViolationsAreTheShareOfTheSpectrumOverTheMask(double generatorMHz, double violationPct)
        {
            var tester = Connect(WLAN_RATE.RATE_11A_6_MBPS, "bw=20 rate=6", generatorMHz);
            double[] violation, power;
            double[][] margins, frequencies;

            tester.MeasureMask(WLAN_RATE.RATE_11A_6_MBPS, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, false, WLAN_P_TRANSMIT_POWER_CLASS.CLASS_A,
                out violation, out power, out margins, out frequencies);

            Assert.Equal(violationPct, violation[0], 6);
            Assert.Equal(-27, power[0], 6);
        }

        [Fact]
        public void SpectrumFlatnessAndLoLeakageOfAFlatChannel()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_24_MBPS, "bw=20 rate=24");
            double[] power, flatness, loLeakage;
            int[] carrier;

            tester.MeasureSpectrum(WLAN_RATE.RATE_11A_24_MBPS, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, false, out power, out carrier, out flatness, out loLeakage);

            Assert.Equal(-27, power[0], 6);
            Assert.Equal(-2, flatness[0], 6);   // every carrier on the average: 2 dB inside the +-2 dB limit
            Assert.Equal(1, carrier[0]);
            Assert.Equal(-45, loLeakage[0], 6);
        }

        [Theory]
        [InlineData(WLAN_RATE.RATE_11B_LONG_11_MBPS, "bw=22 rate=11", 11, null)]
        [InlineData(WLAN_RATE.RATE_11P_BW10_27_MBPS, "bw=10 rate=27", 27, null)]
        [InlineData(WLAN_RATE.RATE_11N_HT20_MCS7, "bw=20 rate=65", 65, null)]
        [InlineData(WLAN_RATE.WIFI_N600_MCS8_40MHz_L20, "bw=5 rate=6", 6, null)]
        [InlineData(WLAN_RATE.RATE_11AC_HT20_MCS0, "bw=20 rate=6.5", 0, "WLAN RATE not supported")]
        public void EachRateIsAnalysedByItsStandard(WLAN_RATE rate, string signal, double dataRate, string error)
        {
            var tester = Connect(rate, signal, 5180);
            double[] evm, power;
            double measuredRate = 0;

            Action measure = () => tester.MeasureEVM(rate, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, ChannelEstimationOption.preambleOnly,
                false, ChainOrStream.Chain, out evm, out measuredRate, out power);

            if (error == null)
            {
                measure();
                Assert.Equal(dataRate, measuredRate);
            }
            else
            {
                Assert.Contains(error, Assert.Throws<WCNCustomException>(measure).Message);
            }
        }
    }
}
