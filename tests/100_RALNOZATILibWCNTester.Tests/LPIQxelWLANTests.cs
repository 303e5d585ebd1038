using System;
using System.IO;
using RALNOZA.CyroTix.WCNTester;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint IQxel WLAN tester as the ResourceManager creates it from its model, on the IQmeasure
    /// stand-in: its generators play the rate's waveform file to the DUT, which sends it back once the
    /// tester turns its generators off to capture.
    /// </summary>
    public class LPIQxelWLANTests
    {
        private static readonly double[] PathLoss = { 3, 5 }, Trigger = { -25, -25 };

        /// <summary>The tester with one waveform file (its signal named in it) under the rate's name.</summary>
        private WCNTester_LPIQxelWLAN Connect(WLAN_RATE rate, string signal, double frequencyMHz = 5180.0518, string mimo = "1x1")
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            File.WriteAllText(Path.Combine(Bench.Folder, rate + ".mod"), signal);
            Bench.Load(Bench.FacadeInstrument("WCN", "LPIQxelWLAN", "100_ralnozatilibwcntester.dll", "<OptionalConfigInfoList>"
                + "<InfoItem Name=\"IP_ADDRESS_0\" Value=\"127.0.0.1\" /><InfoItem Name=\"IP_ADDRESS_1\" Value=\"127.0.0.1\" />"
                + "<InfoItem Name=\"MIMO_CONFIG\" Value=\"" + mimo + "\" /><InfoItem Name=\"RFPort\" Value=\"LEFT\" />"
                + "<InfoItem Name=\"WaveFilePath\" Value=\"" + Bench.Folder + "\" /><InfoItem Name=\"" + rate + "\" Value=\"" + rate + ".mod\" />"
                + "</OptionalConfigInfoList>"));
            var tester = (WCNTester_LPIQxelWLAN)ResourceManager.GetAnInstrument("WCN", this);
            tester.ConnectToTester(true);
            tester.VSGSet(frequencyMHz, -30);
            tester.SetVSGModulation(rate, ChainMask.Chain_1);
            tester.VSGEnableRF(true, 0);
            return tester;
        }

        [Fact]
        public void PowerOfThePacketIsMeasuredAtTheDut()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_54_MBPS, "bw=20 rate=54");
            double[] average, peak;

            tester.MeasurePower(WLAN_RATE.RATE_11A_54_MBPS, 5180, -27, ChainMask.Chain_1, TriggerType.Edge, PathLoss, Trigger, false, out average, out peak);

            Assert.StartsWith("IQmeasure stand-in; tester", tester.GetTesterVersion());
            tester.DisconnectToTester();
            Assert.Equal(new[] { -27.0 }, average);   // -30 dBm at the tester, 3 dB of path added back
        }

        [Fact]
        public void TwoTestersMeasureEachChainOnItsOwnAnalyzerWithTheFirstAsMaster()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_54_MBPS, "bw=20 rate=54", mimo: "2x2");
            double[] average, peak;

            tester.MeasurePower(WLAN_RATE.RATE_11A_54_MBPS, 5180, -27, ChainMask.Chains_1_2, TriggerType.FreeRun, PathLoss, Trigger, false, out average, out peak);

            Assert.Equal(new[] { -27.0, -25.0 }, average);   // each chain's own path loss added back
            Assert.Contains("master VSA has to have signal", Assert.Throws<WCNCustomException>(() => tester.SetVSGModulation(WLAN_RATE.RATE_11A_54_MBPS, ChainMask.Chain_2)).Message);
        }

        [Fact]
        public void TwoTestersAnalyseEachStreamOfAMultiStreamRate()
        {
            var tester = Connect(WLAN_RATE.RATE_11N_HT20_MCS8, "bw=20 rate=13 streams=2", mimo: "2x2");
            double[] evm, power;
            double dataRate;

            tester.MeasureEVM(WLAN_RATE.RATE_11N_HT20_MCS8, 5180, -27, ChainMask.Chains_1_2, PathLoss, Trigger, ChannelEstimationOption.preambleOnly,
                false, ChainOrStream.Stream, out evm, out dataRate, out power);

            Assert.Equal(13, dataRate);
            Assert.Equal(-27, power[0], 6);
            Assert.Equal(-25, power[1], 6);
            Assert.All(evm, e => Assert.InRange(e, -45, -35));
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
            Assert.Equal(51793 / 5180.0, freqErrorPPM[0], 6);   // 51.8 kHz above 5180 MHz, the analyzer 7 Hz above it
        }

        [Theory]
        [InlineData(5180.0518, 0)]
        [InlineData(5195, 8.8125)]   // 15 MHz off the channel: over the mask from 9 MHz to the band's edge at 23.1 MHz (141 of 1600 bins)
        public void MaskViolationsAreTheShareOfTheSpectrumOverTheMask(double generatorMHz, double violationPct)
        {
            var tester = Connect(WLAN_RATE.RATE_11A_6_MBPS, "bw=20 rate=6", generatorMHz);
            double[] violation, power, trace, mask;
            double[][] margins, frequencies, traces;

            tester.MeasureMask(WLAN_RATE.RATE_11A_6_MBPS, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, false, WLAN_P_TRANSMIT_POWER_CLASS.CLASS_A,
                out violation, out power, out margins, out frequencies);
            tester.GetSpectrumTrace(out traces, out trace, out mask);

            Assert.Equal(violationPct, violation[0], 6);
            Assert.Equal(-27, power[0], 6);
            Assert.Equal(violationPct > 0, margins[0][4] > 0);   // the first segment above the band
            Assert.Equal(1600, traces[0].Length);
        }

        [Fact]
        public void SpectrumFlatnessAndLoLeakageOfAFlatChannel()
        {
            var tester = Connect(WLAN_RATE.RATE_11A_24_MBPS, "bw=20 rate=24");
            double[] power, flatness, loLeakage;
            int[] carrier;

            tester.MeasureSpectrum(WLAN_RATE.RATE_11A_24_MBPS, 5180, -27, ChainMask.Chain_1, PathLoss, Trigger, false, out power, out carrier, out flatness, out loLeakage);

            Assert.Equal(-30, power[0], 6);     // at the tester
            Assert.Equal(4, flatness[0], 6);    // every carrier on the average: 4 dB inside the +4 dB limit
            Assert.Equal(-26, carrier[0]);      // the lowest carrier
            Assert.Equal(-45, loLeakage[0], 6);
        }

        [Theory]
        [InlineData(WLAN_RATE.RATE_11B_LONG_11_MBPS, "bw=22 rate=11", 11, null)]
        [InlineData(WLAN_RATE.RATE_11N_HT40_MCS7, "bw=40 rate=135", 135, null)]
        [InlineData(WLAN_RATE.RATE_11AC_HT80_MCS9, "bw=80 rate=390", 390, null)]
        [InlineData(WLAN_RATE.RATE_11N_HT20_MCS8, "bw=20 rate=13 streams=2", 0, "multi-stream rate composite EVM not supported")]
        [InlineData(WLAN_RATE.RATE_11AC_HT160_MCS0, "bw=160 rate=58.5", 0, "WLAN RATE not supported")]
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
