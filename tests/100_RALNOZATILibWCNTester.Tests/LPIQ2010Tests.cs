using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The LitePoint IQ2010 testers (BT, FM, 802.15.4) as the ResourceManager creates them from their
    /// model, on the IQmeasure stand-in, whose generator is looped to its analyzer.
    /// </summary>
    public class LPIQ2010Tests
    {
        private static readonly string Waveform = Path.Combine(Bench.Folder, "packet.mod");

        private T Create<T>(string model, string items)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            File.WriteAllText(Waveform, "waveform");
            Bench.Load(Bench.FacadeInstrument("WCN", model, "100_ralnozatilibwcntester.dll",
                "<OptionalConfigInfoList>" + items + "</OptionalConfigInfoList>"));
            return (T)ResourceManager.GetAnInstrument("WCN", this);
        }

        private static string Item(string name, string value)
        {
            return "<InfoItem Name=\"" + name + "\" Value=\"" + value + "\" />";
        }

        private static readonly string Tester = Item("IP_ADDRESS_0", "127.0.0.1") + Item("RFPort", "LEFT");

        [Fact]
        public void BTMeasuresThePowerAndFrequencyOfTheGeneratedPacket()
        {
            var tester = Create<WCNTester_LPIQ2010BT>("LPIQ2010BT", Tester + Item("EntireARBLocation_DH1", Waveform));
            double power, tolerance;

            tester.ConnectToTester();
            tester.VSGSet(2402.01, -30);
            tester.VSGModulationSet(BTPacketType.BT_DH1, true);
            tester.VSGEnableRF(true, 0);
            tester.SetBTVSA(2402, -20, 5, -25, 10e-6);
            tester.MeasurePowerAndInitialCarrierFrequencyTolerance(0, BTPacketType.BT_DH1, out power, out tolerance);

            Assert.StartsWith("IQmeasure stand-in; tester IQ2010 at 127.0.0.1", tester.GetTesterVersion());
            Assert.Equal(-25, power, 6);         // -30 dBm at the tester, 5 dB of path added back
            Assert.Equal(10000, tolerance, 3);   // the generator sits 10 kHz above the channel
        }

        [Fact]
        public void FMMeasuresTheCarrierAndItsDeviation()
        {
            var tester = Create<WCNTester_LPIQ2010FM>("LPIQ2010FM", Tester + Item("FmExpectedMaxTxPower", "0") + Item("FmVsaCaptureDuration", "100"));
            double level, plus, minus, average, rms, cfo;

            tester.ConnectToTester();
            tester.SetupMonoFmSignal(98100000, -40.5, 75000, FM_PREEMPHASIS.PRE_EMPHASIS_75US, 1000);
            tester.SetupFmVSA(98098000);
            tester.MeasureTxOutputPower(out level);
            tester.MeasureTxFmDeviation(out plus, out minus, out average, out rms, out cfo);

            Assert.Equal(-40.5, level);
            Assert.Equal(75000, plus);
            Assert.Equal(2000, cfo);
        }

        [Fact]
        public void WPANMeasuresThePowerAndFrequencyErrorOfThePacket()
        {
            var packet = WPAN_15p4_PacketType.WPAN_15p4_QPSK_PN9;
            var tester = Create<WCNTester_LPIQ2010WPAN15p4>("LPIQ2010WPAN15p4", Tester + Item(packet.ToString(), Waveform));
            double power, evm, evmPsdu, evmShr, offsetAll, offsetPsdu, offsetShr, freqError, clockError, leakage, lower, upper;

            tester.ConnectToTester();
            tester.VSGSet(2405.005, -42);
            tester.VSGModulationSet(packet);
            tester.SetVSA(2405, -40, 3, -25, 10e-6);   // turns the generator off: the DUT is the source
            tester.VSGEnableRF(true, 1);
            tester.MeasureTxPowerEVMFreqError(11, packet, 1, out power, out evm, out evmPsdu, out evmShr, out offsetAll, out offsetPsdu,
                out offsetShr, out freqError, out clockError, out leakage, out lower, out upper);

            Assert.Equal(-39, power, 6);        // -42 dBm at the tester, 3 dB of path added back
            Assert.Equal(5, freqError, 6);      // read in Hz, reported in kHz
            Assert.Equal(-999, evm);            // not read by this driver
            Assert.True(tester.VSGSentDone());  // a counted burst is done once sent
        }

        [Fact]
        public void WPANCaptureWithoutASignalFailsWithTheLibrarysReason()
        {
            var packet = WPAN_15p4_PacketType.WPAN_15p4_QPSK_PN9;
            var tester = Create<WCNTester_LPIQ2010WPAN15p4>("LPIQ2010WPAN15p4", Tester);
            double p, e1, e2, e3, o1, o2, o3, f, c, l, m1, m2;

            tester.ConnectToTester();
            tester.VSGSet(2405, -42);
            tester.SetVSA(2405, -40, 3, -25, 10e-6);

            var e = Assert.Throws<WCNCustomException>(() => tester.MeasureTxPowerEVMFreqError(11, packet, 1, out p, out e1, out e2, out e3,
                out o1, out o2, out o3, out f, out c, out l, out m1, out m2));
            Assert.Contains("LP_VsaDataCapture  failed: Capture timed out", e.Message);
        }

        [Theory]
        [InlineData("01,02,03,04,05,06", "060504030201", null)]
        [InlineData("BD,35,9C", null, typeof(WCNCustomException))]
        [InlineData("01,02,03,04,05,G6", null, typeof(FormatException))]
        public void BTReadsTheWaveformAddressInReverseOrder(string address, string expected, Type error)
        {
            var tester = Create<WCNTester_LPIQ2010BT>("LPIQ2010BT", Tester + Item("WaveformBluetoothAddress", address));

            if (error == null)
            {
                Assert.Equal(expected, BitConverter.ToString(tester.GetWaveformBluetoothAddress()).Replace("-", ""));
            }
            else
            {
                Assert.Throws(error, () => tester.GetWaveformBluetoothAddress());
            }
        }

        [Fact]
        public void BTRefusesAPacketWithoutWaveformAndAMissingFile()
        {
            var tester = Create<WCNTester_LPIQ2010BT>("LPIQ2010BT", Tester + Item("EntireARBLocation_DH5", Waveform + ".gone"));
            tester.ConnectToTester();

            Assert.Contains("unsupported packet type", Assert.Throws<WCNCustomException>(() => tester.VSGModulationSet(BTPacketType.BT_DH3, false)).Message);
            Assert.Contains("Cannot open the file", Assert.Throws<WCNCustomException>(() => tester.VSGModulationSet(BTPacketType.BT_DH5, false)).Message);
        }

        [Fact]
        public void FMMeasuresOnlyAfterItsSetUpAndGivesTheDistortionInPercent()
        {
            var tester = Create<WCNTester_LPIQ2010FM>("LPIQ2010FM", Tester + Item("FmExpectedMaxTxPower", "0") + Item("FmVsaCaptureDuration", "100")
                + Item("FmAudioWaveFilePath", Bench.Folder) + Item("FmAudioCaptureDuration", "500") + Item("FmAudioCaptureSampleRate", "48000"));
            double level, left, right;

            tester.ConnectToTester();
            Assert.Contains("before VSA was setup", Assert.Throws<WCNCustomException>(() => tester.MeasureTxOutputPower(out level)).Message);
            tester.SetupMonoFmWithAmDistortion(98100000, -40, 75000, FM_PREEMPHASIS.PRE_EMPHASIS_75US, 1000, 400, 10);
            Assert.Contains("Audio Analysis must preceed", Assert.Throws<WCNCustomException>(() => tester.GetRxStereoTHD(out left, out right)).Message);

            tester.SetupFmVSA(98100000);
            tester.MeasureRxStereoTHD("thd", out left, out right);

            Assert.Equal(10, left, 6);   // 10 % AM depth: -20 dB of distortion
        }

        [Fact]
        public void ConnectingNeedsTheTestersAddress()
        {
            var tester = Create<WCNTester_LPIQ2010FM>("LPIQ2010FM", Item("RFPort", "LEFT"));

            Assert.Contains("IP_ADDRESS_0", Assert.Throws<WCNCustomException>(() => tester.ConnectToTester()).Message);
        }
    }
}
