// Stand-in for NI's Bluetooth generation and analysis example programs
// (NationalInstruments.Examples.ni80211BTGeneration.MainForm, ni80211BTAnalysis.MainForm and the
// BTPacketType of ni80211WLANBTMeasure.MainForm; the members the NI Trident BT tester calls). The
// generation form keeps the packet, frequency, level and RF state it is given; the analysis form
// is cabled to its output and measures that signal on a channel (BR: 2402 + n MHz, LE: 2402 + 2n
// MHz) over the noise floor of a 1 MHz channel. Frequencies come in kHz, EVM in percent.
using System;

namespace NationalInstruments.Examples.ni80211WLANBTMeasure
{
    public partial class MainForm
    {
        /// <summary>The packet codes of the TILib BTPacketType (DH1 = 4, 2-DH1 = 0x24, ...).</summary>
        public enum BTPacketType { }
    }
}

namespace NationalInstruments.Examples.ni80211BTGeneration
{
    using BTPacketType = RALNOZA.TILib.WCNTester.BTPacketType;

    public class MainForm
    {
        internal static double FrequencyMHz, LevelDbm;
        internal static int Packet;
        internal static bool RfOn;
        private static int frames;

        public MainForm(ni80211WLANBTMeasure.MainForm.BTPacketType packetType)
        {
            Packet = (int)packetType;
        }

        /// <summary>EDR packets (2-DHx, 3-DHx) and BR packets send a 160 kHz GFSK header; others are LE (250 kHz).</summary>
        internal static double DeviationKHz
        {
            get { return Packet == 0x04 || Packet == 0x0B || Packet == 0x0F || (Packet >= 0x24 && Packet <= 0x2F) ? 160 : 250; }
        }

        public void VSGLoadWaveform(BTPacketType packetType)
        {
            Packet = (int)packetType;
        }

        public void VSGLoadWaveform(ni80211WLANBTMeasure.MainForm.BTPacketType packetType)
        {
            Packet = (int)packetType;
        }

        public void VSGSet(double frequencyMHz, double signalLeveldBm)
        {
            FrequencyMHz = frequencyMHz;
            LevelDbm = signalLeveldBm;
        }

        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous)
        {
            RfOn = enable;
            frames = numOfFramesZeroForContinuous;
        }

        /// <summary>A burst of frames is sent once started; a continuous signal never is.</summary>
        public bool VSGSentDone()
        {
            return RfOn && frames > 0;
        }

        public string GetVersion()
        {
            return "NI ni80211BTGeneration 3.0";
        }
    }
}

namespace NationalInstruments.Examples.ni80211BTAnalysis
{
    using BTPacketType = RALNOZA.TILib.WCNTester.BTPacketType;
    using Generator = ni80211BTGeneration.MainForm;

    public class MainForm
    {
        private const double NoiseFloorDbm = -174.0 + 12.0 + 60.0;   // thermal, noise figure, 1 MHz
        private const double GeneratorSnrLimitDb = 40.0;

        public MainForm(ni80211WLANBTMeasure.MainForm.BTPacketType packetType)
        {
        }

        private static double PowerOn(double channelMHz)
        {
            bool seen = Generator.RfOn && Math.Abs(Generator.FrequencyMHz - channelMHz) < 0.5;
            double signal = seen ? Math.Pow(10, Generator.LevelDbm / 10) : 0;
            return 10 * Math.Log10(signal + Math.Pow(10, NoiseFloorDbm / 10));
        }

        /// <summary>The generator's signal on the channel; a channel with no burst on it can't be demodulated.</summary>
        private static double Burst(double channelMHz)
        {
            double power = PowerOn(channelMHz);
            if (power < NoiseFloorDbm + 10)
            {
                throw new InvalidOperationException("No burst found at " + channelMHz + " MHz.");
            }
            return power;
        }

        private static double Br(int channel) { return 2402 + channel; }
        private static double Le(int channel) { return 2402 + 2 * channel; }

        private static double OffsetKHz(double channelMHz)
        {
            Burst(channelMHz);
            return (Generator.FrequencyMHz - channelMHz) * 1000;
        }

        /// <summary>Over a 10101010 pattern the Gaussian filter leaves 90% of the 11110000 deviation.</summary>
        private static double DeltaF2KHz(double channelMHz)
        {
            Burst(channelMHz);
            return 0.9 * Generator.DeviationKHz;
        }

        private static double DevmPct(double channelMHz)
        {
            double snr = Math.Min(Burst(channelMHz) - NoiseFloorDbm, GeneratorSnrLimitDb);
            return 100 * Math.Pow(10, -snr / 20);
        }

        public double MeasureOutputPower(int txChannel, BTPacketType packetType) { return PowerOn(Br(txChannel)); }
        public double MeasureDeltaF1Average(int txChannel, BTPacketType packetType) { Burst(Br(txChannel)); return Generator.DeviationKHz; }
        public double MeasureDeltaF2Max(int txChannel, BTPacketType packetType) { return DeltaF2KHz(Br(txChannel)); }
        public double MeasureInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType) { return OffsetKHz(Br(txChannel)); }

        /// <summary>The generator holds its frequency over the packet: no drift.</summary>
        public double MeasureGFSKCarrierDrift(int txChannel, BTPacketType packetType) { Burst(Br(txChannel)); return 0; }

        public void MeasureGFSKDeltaF2AndCarrierDrift(int txChannel, BTPacketType packetType, out double deltaF2, out double carrierDrift)
        {
            deltaF2 = DeltaF2KHz(Br(txChannel));
            carrierDrift = 0;
        }

        public void MeasurePowerAndInitialCarrierFrequencyTolerance(int txChannel, BTPacketType packetType, out double powerDbm, out double frequencyTolerance)
        {
            frequencyTolerance = OffsetKHz(Br(txChannel));
            powerDbm = PowerOn(Br(txChannel));
        }

        public double MeasureEDRAverageDEVM(int txChannel, BTPacketType packetType) { return DevmPct(Br(txChannel)); }

        /// <summary>Noise-limited: the peak DEVM of a symbol is about three times the RMS.</summary>
        public double MeasureEDRPeakDEVM(int txChannel, BTPacketType packetType) { return 3 * DevmPct(Br(txChannel)); }

        public void MeasureEDRDEVM(int txChannel, BTPacketType packetType, out double peakDevm, out double averageDevm)
        {
            averageDevm = DevmPct(Br(txChannel));
            peakDevm = 3 * averageDevm;
        }

        public double LE_MeasureOutputPower(int txChannel) { return PowerOn(Le(txChannel)); }
        public double LE_MeasureDeltaF1Avg(int txChannel) { Burst(Le(txChannel)); return Generator.DeviationKHz; }
        public double LE_MeasureDeltaF2Max(int txChannel) { return DeltaF2KHz(Le(txChannel)); }

        public void LE_MeasureCarrierFrequencyAndDrift(int txChannel, out double frequencyOffsetKHz, out double driftFnMaxKHz,
            out double driftF0FnMaxKHz, out double driftF1F0MaxKHz, out double driftF1Fn5KHz)
        {
            frequencyOffsetKHz = OffsetKHz(Le(txChannel));
            driftFnMaxKHz = driftF0FnMaxKHz = driftF1F0MaxKHz = driftF1Fn5KHz = 0;
        }

        public void LE_MeasureDeltaF2CarrierFrequencyAndDrift(int txChannel, out double deltaF2, out double frequencyOffset,
            out double frequencyDrift, out double maxDriftRate)
        {
            deltaF2 = DeltaF2KHz(Le(txChannel));
            frequencyOffset = OffsetKHz(Le(txChannel));
            frequencyDrift = maxDriftRate = 0;
        }
    }
}
