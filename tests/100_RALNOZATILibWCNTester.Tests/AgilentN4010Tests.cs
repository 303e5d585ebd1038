using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The Agilent N4010A WLAN tester as the ResourceManager creates it by model, on the stand-in
    /// WLanTest library (the analyzer input is cabled back to the instrument's own waveform player).
    /// </summary>
    public class AgilentN4010Tests
    {
        private WCNTester_AgilentN4010AWLAN Create()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            string waves = Path.Combine(Bench.Folder, "waves");
            Directory.CreateDirectory(waves);
            File.WriteAllBytes(Path.Combine(waves, "OFDM54.WF1"), new byte[40000]);
            Bench.Load(Bench.Visa32Instrument("WCN", "AgilentN4010AWLAN", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"InstrumentVisaString\" Value=\"TCPIP0::localhost::inst0::INSTR\" />"
                + "<InfoItem Name=\"WaveFilePath\" Value=\"" + waves + "\" /><InfoItem Name=\"RATE_11A_54_MBPS\" Value=\"ofdm54.wf1\" />"
                + "</OptionalConfigInfoList>"));
            var tester = (WCNTester_AgilentN4010AWLAN)ResourceManager.GetAnInstrument("WCN", this);
            tester.ConnectToTester(true);
            tester.VSGSet(5180, -20);
            tester.SetVSGModulation(WLAN_RATE.RATE_11A_54_MBPS, ChainMask.Chain_1);
            tester.VSGEnableRF(true, 0);
            return tester;
        }

        [Fact]
        public void PlaysAn11aBurstAndMeasuresItsEvmPowerAndMask()
        {
            var tester = Create();
            double[] evm, power, violation, peak;
            double evmDataMb;
            double[][] margins, frequencies;

            Assert.StartsWith("Agilent Technologies, N4010A", tester.GetTesterVersion());
            tester.MeasureEVM(WLAN_RATE.RATE_11A_54_MBPS, 5180, -17, ChainMask.Chain_1, new double[] { 3 }, new double[] { -30 },
                ChannelEstimationOption.preambleOnly, false, ChainOrStream.Chain, out evm, out evmDataMb, out power);
            Assert.InRange(evm[0], -40, -39);         // the loopback's residual EVM over the analyzer's noise
            Assert.Equal(-17, power[0], 2);           // -20 dBm at the input, referred back over the 3 dB path
            tester.MeasureMask(WLAN_RATE.RATE_11A_54_MBPS, 5180, -17, ChainMask.Chain_1, new double[] { 3 }, new double[] { -30 },
                false, default(WLAN_P_TRANSMIT_POWER_CLASS), out violation, out power, out margins, out frequencies);
            Assert.Equal(0, violation[0]);
            tester.VSGEnableRF(false, 0);
            Assert.True(tester.VSGSentDone());
        }

        [Theory]
        [InlineData(5200, -17, "BurstGood=false")]   // analyzer tuned 20 MHz away from the burst
        [InlineData(5180, -40, "overload")]          // the range set for a burst 23 dB weaker clips
        public void ThrowsWhenTheAnalyzerCannotDemodulateTheBurst(double measureMHz, double expectedDbm, string fault)
        {
            var tester = Create();
            double[] evm, power;
            double evmDataMb;

            var e = Assert.Throws<WCNCustomException>(() => tester.MeasureEVM(WLAN_RATE.RATE_11A_54_MBPS, measureMHz, expectedDbm, ChainMask.Chain_1,
                new double[] { 3 }, new double[] { -30 }, ChannelEstimationOption.preambleOnly, false, ChainOrStream.Chain, out evm, out evmDataMb, out power));
            Assert.Contains(fault, e.Message);
        }

        private WCNTester_AgilentN4010ABT CreateBT(string resource, string address)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "AgilentN4010ABT", "100_ralnozatilibwcntester.dll", resource,
                "<OptionalConfigInfoList><InfoItem Name=\"WaveformBluetoothAddress\" Value=\"" + address + "\" /></OptionalConfigInfoList>"));
            return (WCNTester_AgilentN4010ABT)ResourceManager.GetAnInstrument("WCN", this);
        }

        [Fact]
        public void BTTesterConnectsIdentifiesAndGivesTheWaveformAddressLeastSignificantByteFirst()
        {
            string resource = Bench.NewResource();
            var tester = CreateBT(resource, "BD,35,9C,01,02,0A");

            tester.ConnectToTester();
            Assert.Contains(resource, tester.GetTesterVersion());
            Assert.Equal(new byte[] { 0x0A, 0x02, 0x01, 0x9C, 0x35, 0xBD }, tester.GetWaveformBluetoothAddress());
            var e = Assert.Throws<WCNCustomException>(() => CreateBT(Bench.NewResource(), "BD,35,9C").GetWaveformBluetoothAddress());
            Assert.Contains("not in correct format", e.Message);
        }
    }
}
