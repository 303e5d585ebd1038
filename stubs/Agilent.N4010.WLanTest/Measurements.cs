// Stand-in for the measurements of Agilent's N4010A WLAN test library
// (Agilent.N4010.WLanTest.Measurements): average power, and per standard (802.11a, b, n) the
// autorange, demodulation (EVM, frequency error, gated power), carrier leakage, spectral flatness
// and spectral mask. Initiate captures what the instrument's input sees at that moment (see
// Instrument): a demodulator finds a burst when the trigger fires, the input is not clipped, the
// burst is of its standard and within its lock range of the centre frequency.
using System;
using System.Linq;
using Agilent.N4010.WLanTest.Enums;

namespace Agilent.N4010.WLanTest.Measurements
{
    public abstract class Measurement
    {
        protected readonly Instrument Inst;

        protected Measurement(Instrument instrument)
        {
            this.Inst = instrument;
        }

        public bool Overloaded { get; private set; }

        public void Initiate()
        {
            this.Overloaded = this.Inst.Overloaded;
            this.Capture();
        }

        protected abstract void Capture();
    }

    public class AveragePowerMeasurement : Measurement
    {
        internal AveragePowerMeasurement(Instrument instrument) : base(instrument) { }

        public bool PeakPowerEnable { get; set; }
        public double Result { get; private set; }
        public double PeakPower { get; private set; }

        protected override void Capture()
        {
            this.Result = Instrument.PowerSum(this.Inst.SignalDbm, this.Inst.NoiseDbm(20e6));
            // Gaussian noise alone peaks about 10 dB over its average.
            this.PeakPower = this.PeakPowerEnable ? this.Result + (this.Inst.AWG.SourceActive ? this.Inst.AWG.CrestFactorDb : 10) : double.NaN;
        }
    }

    /// <summary>The measurements of one standard, and what a burst of it looks like.</summary>
    public abstract class Standard
    {
        internal readonly Instrument Inst;

        internal Standard(Instrument instrument)
        {
            this.Inst = instrument;
            this.Autorange = new Autorange(this);
        }

        public Autorange Autorange { get; private set; }

        internal abstract Modulation Modulation { get; }
        /// <summary>Bandwidth (Hz) the burst occupies: the chip rate, or the used subcarriers.</summary>
        internal abstract double OccupiedHz { get; }
        /// <summary>Largest carrier offset (Hz) the demodulator locks to: half a subcarrier, or the DSSS loop's pull-in.</summary>
        internal virtual double LockRangeHz { get { return 156.25e3; } }

        internal bool BurstFound
        {
            get
            {
                return this.Inst.AWG.SourceActive && !this.Inst.Overloaded && this.Inst.Triggered
                    && this.Inst.AWG.Modulation == this.Modulation && Math.Abs(this.Inst.FrequencyOffsetHz) <= this.LockRangeHz;
            }
        }

        /// <summary>Power (dBm) of the signal and the noise in the occupied bandwidth.</summary>
        internal double BurstPowerDbm
        {
            get { return Instrument.PowerSum(this.Inst.SignalDbm, this.Inst.NoiseDbm(this.OccupiedHz)); }
        }

        /// <summary>Carrier leakage (dB to the burst): an ideal source leaks none, so the centre subcarrier's bin holds noise.</summary>
        internal double LeakageDb
        {
            get { return this.Inst.NoiseDbm(312.5e3) - this.Inst.SignalDbm; }
        }

        /// <summary>The mask (dB to the in-band level) at an offset (Hz): corner points (MHz, dBr), straight lines between.</summary>
        internal abstract double[,] MaskCorners { get; }
        internal abstract double DefaultSpanHz { get; }

        internal double MaskDbr(double offsetHz)
        {
            double[,] c = this.MaskCorners;
            double mhz = Math.Abs(offsetHz) / 1e6;
            for (int i = 1; i < c.GetLength(0); i++)
            {
                if (mhz <= c[i, 0])
                {
                    return c[i - 1, 1] + (c[i, 1] - c[i - 1, 1]) * (mhz - c[i - 1, 0]) / (c[i, 0] - c[i - 1, 0]);
                }
            }
            return c[c.GetLength(0) - 1, 1];
        }
    }

    public class Autorange
    {
        private readonly Standard standard;

        internal Autorange(Standard standard)
        {
            this.standard = standard;
        }

        public double PowerRange { get; private set; }
        public double TriggerLevel { get; private set; }
        public double MaxPacketLength { get; private set; }
        public int MaxSymbolsUsed { get; private set; }

        /// <summary>Sets the range to the burst's peak, the trigger 10 dB under its average, and the packet length to its segment.</summary>
        public void Run()
        {
            Instrument inst = this.standard.Inst;
            if (!inst.AWG.SourceActive)
            {
                throw new InvalidOperationException("Autorange found no signal");
            }
            this.PowerRange = Math.Ceiling(inst.SignalDbm + inst.AWG.CrestFactorDb);
            this.TriggerLevel = Math.Sqrt(Math.Pow(10, (inst.SignalDbm - 10 - 30) / 10) * 50);
            this.MaxPacketLength = inst.AWG.SegmentSeconds;
            // 16 us of OFDM preamble and 4 us of SIGNAL field, then 4 us data symbols.
            this.MaxSymbolsUsed = Math.Max(0, (int)((this.MaxPacketLength - 20e-6) / 4e-6));
        }
    }

    public abstract class Demodulation : Measurement
    {
        private readonly Standard standard;

        internal Demodulation(Standard standard) : base(standard.Inst)
        {
            this.standard = standard;
        }

        public EqualizationTypeEnum EqualizationType { get; set; }
        public bool TrackPhase { get; set; }
        public bool TrackAmplitude { get; set; }
        public bool TrackTiming { get; set; }
        public bool BurstGood { get; private set; }
        public double FrequencyError { get; private set; }
        /// <summary>Symbol (chip) clock error in ppm: source and analyzer run from the instrument's one reference.</summary>
        public double SymbolClockFrequencyError { get; private set; }
        protected double RmsEvmPercent { get; private set; }
        protected double BurstPower { get; private set; }
        protected double Leakage { get; private set; }

        protected override void Capture()
        {
            this.BurstGood = this.standard.BurstFound;
            this.FrequencyError = this.BurstGood ? this.Inst.FrequencyOffsetHz : double.NaN;
            this.SymbolClockFrequencyError = this.BurstGood ? 0 : double.NaN;
            this.RmsEvmPercent = this.BurstGood ? this.Inst.EvmPercent(this.standard.OccupiedHz) : double.NaN;
            this.BurstPower = this.BurstGood ? this.standard.BurstPowerDbm : double.NaN;
            this.Leakage = this.BurstGood ? this.standard.LeakageDb : double.NaN;
        }
    }

    /// <summary>Demodulation of a legacy (11a or 11b) burst, with its power gated over a time window.</summary>
    public abstract class LegacyDemodulation : Demodulation
    {
        internal LegacyDemodulation(Standard standard) : base(standard) { }

        public double LeftGatedPowerTime { get; set; }
        public double RightGatedPowerTime { get; set; }
        public bool MeasureGatedPower { get; set; }
        public double RmsEVM { get { return this.RmsEvmPercent; } }
        public double GatedPower { get { return this.MeasureGatedPower && this.RightGatedPowerTime > this.LeftGatedPowerTime ? this.BurstPower : double.NaN; } }
        /// <summary>The rate in the burst's header: the stand-in's segments carry no decodable header.</summary>
        public BitRateEnum BitRate { get { return BitRateEnum.Invalid; } }
    }

    /// <summary>Flatness of the subcarriers (dB to their mean) and its margin to the 802.11 limits (+-2 dB inside subcarrier 16, +2/-4 dB beyond).</summary>
    internal static class Flatness
    {
        internal static double[] Of(int subcarriers, bool burstGood)
        {
            // The loopback cable is flat, so each subcarrier sits at the mean.
            return Enumerable.Repeat(burstGood ? 0.0 : double.NaN, subcarriers).ToArray();
        }

        internal static double Margin(double[] deviations)
        {
            double margin = double.PositiveInfinity;
            int half = deviations.Length / 2;
            for (int i = 0; i < deviations.Length; i++)
            {
                int k = Math.Abs(i - half) + (i < half ? 0 : 1);
                double low = k <= 16 ? -2 : -4;
                margin = Math.Min(margin, Math.Min(2 - deviations[i], deviations[i] - low));
            }
            return margin;
        }
    }

    public class SpectralMaskMeasurement : Measurement
    {
        /// <summary>Resolution bandwidth of the trace.</summary>
        private const double RbwHz = 100e3;
        private const int Points = 601;
        private readonly Standard standard;
        private double[] amplitude = new double[0];
        private double[] frequency = new double[0];

        internal SpectralMaskMeasurement(Standard standard) : base(standard.Inst)
        {
            this.standard = standard;
            this.Span = standard.DefaultSpanHz;
        }

        public double Span { get; set; }
        /// <summary>Lowers the noise floor by 15 dB (a second pass at a lower range for the skirts).</summary>
        public bool IncreasedDynamicRange { get; set; }
        public double Margin { get; private set; }
        public int NumSpectrumPoints { get { return this.amplitude.Length; } }
        public double Amplitude(int index) { return this.amplitude[index]; }
        public double Frequency(int index) { return this.frequency[index]; }

        protected override void Capture()
        {
            double span = this.standard is Ieee80211b ? this.Span : this.standard.DefaultSpanHz;
            double noise = this.Inst.NoiseDbm(RbwHz) - (this.IncreasedDynamicRange ? 15 : 0);
            double inBand = this.Inst.SignalDbm - 10 * Math.Log10(this.standard.OccupiedHz / RbwHz);
            this.amplitude = new double[Points];
            this.frequency = new double[Points];
            this.Margin = double.PositiveInfinity;
            for (int i = 0; i < Points; i++)
            {
                double offset = -span / 2 + span * i / (Points - 1);
                bool occupied = Math.Abs(offset - this.Inst.FrequencyOffsetHz) <= this.standard.OccupiedHz / 2;
                this.frequency[i] = this.Inst.Frequency + offset;
                this.amplitude[i] = occupied ? Instrument.PowerSum(inBand, noise) : noise;
            }
            // The mask is relative to the trace's highest point.
            double reference = this.amplitude.Max();
            for (int i = 0; i < Points; i++)
            {
                this.Margin = Math.Min(this.Margin, reference + this.standard.MaskDbr(this.frequency[i] - this.Inst.Frequency) - this.amplitude[i]);
            }
        }
    }
}
