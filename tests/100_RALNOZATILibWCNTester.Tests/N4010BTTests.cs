using System;
using System.IO;
using RALNOZA.TILib.ResourceManager;
using RALNOZA.TILib.WCNTester;
using RALNOZATILib.Tests;
using Xunit;

namespace RALNOZATILibWCNTester.Tests
{
    /// <summary>
    /// The Agilent N4010A BT tester as the ResourceManager creates it by model, on a stand-in VISA
    /// instrument given its *IDN (so it answers its error queries as Keysight does, +0) and whose analyzer
    /// hears its own ARB source: the driver plays a burst written here and measures it.
    /// </summary>
    public class N4010BTTests
    {
        private const double Level = -10, Loss = 2;

        /// <summary>
        /// A burst at 80 MS/s between 20 us of silence: the basic-rate part as 1 Msymbol/s FSK (1010...,
        /// +-160 kHz, 8 kHz higher from bit 200), then, for EDR, 5 us of carrier and DPSK symbols
        /// 1 dB stronger whose phase steps miss their pi/4 points by +-0.05 rad.
        /// </summary>
        private static string Burst(string name, int bits, int dpskSymbols)
        {
            string file = Path.Combine(Bench.Folder, name);
            int perUs = 80, burst = bits + (dpskSymbols > 0 ? 5 + dpskSymbols : 0), us = 20 + burst + 20;
            var data = new byte[us * perUs * 4];
            double phase = 0;
            for (int n = 0; n < us * perUs; n++)
            {
                int t = n / perUs - 20, s = t - bits - 5;
                double amplitude = t < 0 || t >= burst ? 0 : s >= 0 ? 30000 : 26000;
                if (s >= 0 && n % perUs == 0)
                {
                    phase += (2 * (s * 7 % 4) + 1) * Math.PI / 4 + (s % 2 == 0 ? 0.05 : -0.05);
                }
                short i = (short)(amplitude * Math.Cos(phase)), q = (short)(amplitude * Math.Sin(phase));
                if (t >= 0 && t < bits)
                {
                    phase += 2 * Math.PI * ((t % 2 == 0 ? 160e3 : -160e3) + (t >= 200 ? 8e3 : 0)) / 80e6;
                }
                data[4 * n] = (byte)(i >> 8); data[4 * n + 1] = (byte)i; data[4 * n + 2] = (byte)(q >> 8); data[4 * n + 3] = (byte)q;
            }
            File.WriteAllBytes(file, data);
            return file;
        }

        private WCNTester_AgilentN4010ABT Create(BTPacketType packet, string option, string waveform, bool rfOn = true)
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "AgilentN4010ABT", "100_ralnozatilibwcntester.dll", Bench.NewResource(),
                "<OptionalConfigInfoList><InfoItem Name=\"" + option + "\" Value=\"" + waveform + "\" /></OptionalConfigInfoList>"));
            var tester = (WCNTester_AgilentN4010ABT)ResourceManager.GetAnInstrument("WCN", this);
            ResourceManager.WriteString("WCN", "*IDN Agilent Technologies,N4010A,1234,1.0\n", this);
            tester.ConnectToTester();
            tester.VSGModulationSet(packet, true);
            tester.VSGSet(2402.015, Level);
            tester.VSGEnableRF(rfOn, 0);
            tester.SetBTVSA(2402, Level, Loss, -30, 0);
            return tester;
        }

        private string Query(string query)
        {
            ResourceManager.WriteString("WCN", query + "\n", this);
            return ResourceManager.ReadString("WCN", 0, this).TrimEnd('\n');
        }

        [Fact]
        public void PlaysABasicRateBurstAndMeasuresItsPowerOffsetDeviationAndDrift()
        {
            var tester = Create(BTPacketType.BT_DH1, "EntireARBLocation_DH1", Burst("dh1.wfm", 366, 0));

            Assert.Contains("\"dh1.wfm,BIN,129920\"", Query("MMEM:CAT? \"WFM1\""));
            Assert.Equal(Level + 10 * Math.Log10(406.0 / 366) + Loss, tester.MeasureOutputPower(0, BTPacketType.BT_DH1), 0.01);
            Assert.Equal(15000, tester.MeasureInitialCarrierFrequencyTolerance(0, BTPacketType.BT_DH1), 10.0);
            Assert.Equal(160000, tester.MeasureDeltaF1Average(0, BTPacketType.BT_DH1), 100.0);
            Assert.Equal(160000, tester.MeasureDeltaF2Max(0, BTPacketType.BT_DH1), 100.0);
            Assert.Equal(8000, tester.MeasureGFSKCarrierDrift(0, BTPacketType.BT_DH1), 20.0);
        }

        [Fact]
        public void MeasuresTheDpskPartOfAnEdrBurst()
        {
            var tester = Create(BTPacketType.BT_2_DH5, "EntireARBLocation_2DH5", Burst("2dh5.wfm", 126, 200));
            double peak, average;

            // the file's mean power is the source level: the DPSK part is 30000^2 against the whole burst
            double mean = (131 * 26000.0 * 26000 + 200 * 30000.0 * 30000) / 371;
            Assert.Equal(Level + 10 * Math.Log10(30000.0 * 30000 / mean) + Loss, tester.MeasureOutputPower(0, BTPacketType.BT_2_DH5), 0.01);
            tester.MeasureEDRDEVM(BTPacketType.BT_2_DH5, out peak, out average);
            Assert.Equal(0.05, average, 0.002);
            Assert.Equal(0.05, peak, 0.002);
        }

        [Theory]
        [InlineData(false, 2402)]   // the source is off: no burst to trigger on
        [InlineData(true, 2405)]    // the analyzer tuned 3 MHz away, outside its 1.3 MHz bandwidth
        public void ThrowsWhenNoBurstIsCaptured(bool rfOn, double analyzerMHz)
        {
            var tester = Create(BTPacketType.BT_DH1, "EntireARBLocation_DH1", Burst("dh1.wfm", 366, 0), rfOn);
            tester.SetBTVSA(analyzerMHz, Level, Loss, -30, 0);

            var e = Assert.Throws<WCNCustomException>(() => tester.MeasureOutputPower(0, BTPacketType.BT_DH1));
            Assert.Contains("Data corrupt or stale", e.Message);
        }

        [Fact]
        public void PassesItsErrorChecksOnOneBenchWithAnAnritsuMT8870A()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(WcnTesterTests).TypeHandle);
            Bench.Load(Bench.Visa32Instrument("WCN", "AgilentN4010ABT", "100_ralnozatilibwcntester.dll", Bench.NewResource())
                + Bench.Visa32Instrument("MT", "AnritsuMT8870ABT", "100_ralnozatilibwcntester.dll", Bench.NewResource()));
            var n4010 = (WCNTester_AgilentN4010ABT)ResourceManager.GetAnInstrument("WCN", this);
            var mt8870 = (WCNTester_AnritsuMT8870ABT)ResourceManager.GetAnInstrument("MT", this);
            ResourceManager.WriteString("WCN", "*IDN Agilent Technologies,N4010A,1234,1.0\n", this);
            ResourceManager.WriteString("MT", "*IDN ANRITSU,MT8870A,1234,1.0\n", this);

            mt8870.ConnectToTester();
            n4010.SetBTVSA(2480, Level, Loss, -30, 0);

            Assert.Equal("2480000000", Query("DIAG:HW:FEA:FREQ?"));
        }
    }
}
