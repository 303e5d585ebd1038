// Stand-in for the per-standard measurement groups of Agilent's N4010A WLAN test library
// (Instrument.IEEE802_11a, IEEE802_11b, IEEE802_11n): what a burst of each standard occupies, its
// spectral mask (IEEE 802.11 corner points), and the measurements the driver calls.
using System;
using Agilent.N4010.WLanTest.Enums;

namespace Agilent.N4010.WLanTest.Measurements
{
    /// <summary>Carrier leakage (center frequency leakage, carrier suppression) in dB to the burst.</summary>
    public class LeakageMeasurement : Measurement
    {
        private readonly Standard standard;

        internal LeakageMeasurement(Standard standard) : base(standard.Inst)
        {
            this.standard = standard;
        }

        public double Result { get; private set; }

        protected override void Capture()
        {
            this.Result = this.standard.BurstFound ? this.standard.LeakageDb : double.NaN;
        }
    }

    public class Ieee80211a : Standard
    {
        internal Ieee80211a(Instrument instrument) : base(instrument)
        {
            this.Demod = new Demod11a(this);
            this.CFL = new LeakageMeasurement(this);
            this.SpectralFlatness = new SpectralFlatness11a(this);
            this.SpectralMask = new SpectralMaskMeasurement(this);
        }

        public Demod11a Demod { get; private set; }
        public LeakageMeasurement CFL { get; private set; }
        public SpectralFlatness11a SpectralFlatness { get; private set; }
        public SpectralMaskMeasurement SpectralMask { get; private set; }

        internal override Modulation Modulation { get { return Modulation.Ofdm; } }
        internal override double OccupiedHz { get { return 52 * 312.5e3; } }
        internal override double DefaultSpanHz { get { return 60e6; } }
        internal override double[,] MaskCorners { get { return new double[,] { { 0, 0 }, { 9, 0 }, { 11, -20 }, { 20, -28 }, { 30, -40 } }; } }

        public class Demod11a : LegacyDemodulation
        {
            internal Demod11a(Standard standard) : base(standard) { }

            /// <summary>I/Q gain imbalance (dB): the player's I and Q paths are matched.</summary>
            public double IQGainImbalance { get { return this.BurstGood ? 0 : double.NaN; } }
        }

        public class SpectralFlatness11a : Measurement
        {
            private readonly Standard standard;
            private double[] deviations = new double[0];

            internal SpectralFlatness11a(Standard standard) : base(standard.Inst)
            {
                this.standard = standard;
            }

            public int NumResults { get { return this.deviations.Length; } }
            public double Margin { get; private set; }
            public double Amplitude(int index) { return this.deviations[index]; }

            protected override void Capture()
            {
                this.deviations = Flatness.Of(52, this.standard.BurstFound);
                this.Margin = Flatness.Margin(this.deviations);
            }
        }
    }

    public class Ieee80211b : Standard
    {
        internal Ieee80211b(Instrument instrument) : base(instrument)
        {
            this.Demod = new Demod11b(this);
            this.CarrierSuppression = new LeakageMeasurement(this);
            this.SpectralMask = new SpectralMaskMeasurement(this);
        }

        public Demod11b Demod { get; private set; }
        public LeakageMeasurement CarrierSuppression { get; private set; }
        public SpectralMaskMeasurement SpectralMask { get; private set; }

        internal override Modulation Modulation { get { return Modulation.Dsss; } }
        internal override double OccupiedHz { get { return 22e6; } }
        internal override double LockRangeHz { get { return 50e3; } }
        internal override double DefaultSpanHz { get { return 44e6; } }
        internal override double[,] MaskCorners { get { return new double[,] { { 0, 0 }, { 11, 0 }, { 11.001, -30 }, { 22, -30 }, { 22.001, -50 } }; } }

        public class Demod11b : LegacyDemodulation
        {
            internal Demod11b(Standard standard) : base(standard) { }

            public ReferenceFilterTypeEnum ReferenceFilterType { get; set; }
            public double ChipClockFrequencyError { get { return this.SymbolClockFrequencyError; } }

            /// <summary>Peak EVM (%): the largest of the packet's chips, sqrt(2 ln N) times the RMS for N chips of noise.</summary>
            public double PeakEVM
            {
                get { return this.RmsEVM * Math.Sqrt(2 * Math.Log(Math.Max(2, this.Inst.MaxPacketLength * 11e6))); }
            }
        }
    }

    public class Ieee80211n : Standard
    {
        internal Ieee80211n(Instrument instrument) : base(instrument)
        {
            this.Demod = new Demod11n(this);
            this.SpectralMask = new SpectralMaskMeasurement(this);
        }

        /// <summary>The bandwidth the analyzer demodulates; the stand-in's 11n burst is taken to fill it.</summary>
        public ExpectedSignalBandwidthEnum ExpectedSignalBandwidth { get; set; }
        public Demod11n Demod { get; private set; }
        public SpectralMaskMeasurement SpectralMask { get; private set; }

        private bool Wide { get { return this.ExpectedSignalBandwidth == ExpectedSignalBandwidthEnum.ddEXPECTED_SIGNAL_BANDWIDTH_40_MHZ; } }
        internal int Subcarriers { get { return this.Wide ? 114 : 56; } }
        internal override Modulation Modulation { get { return Modulation.Ht; } }
        internal override double OccupiedHz { get { return this.Subcarriers * 312.5e3; } }
        internal override double DefaultSpanHz { get { return this.Wide ? 120e6 : 60e6; } }
        internal override double[,] MaskCorners
        {
            get
            {
                return this.Wide ? new double[,] { { 0, 0 }, { 19, 0 }, { 21, -20 }, { 40, -28 }, { 60, -45 } }
                                 : new double[,] { { 0, 0 }, { 9, 0 }, { 11, -20 }, { 20, -28 }, { 30, -45 } };
            }
        }

        public class Demod11n : Demodulation
        {
            private readonly Ieee80211n standard;

            internal Demod11n(Ieee80211n standard) : base(standard)
            {
                this.standard = standard;
                this.SpectralFlatness = new double[0];
            }

            public GuardIntervalEnum GuardInterval { get; set; }
            public int NumChannels { get; set; }
            /// <summary>The MCS in the HT-SIG field: the stand-in's segments carry no decodable header (-1).</summary>
            public int MCS { get { return -1; } }
            public double RmsEVMChannel1 { get { return this.RmsEvmPercent; } }
            public double BurstPowerChannel1 { get { return this.BurstPower; } }
            public double IQGainImbalanceChannel1 { get { return this.BurstGood ? 0 : double.NaN; } }
            public double IQOffsetChannel1 { get { return this.Leakage; } }
            public int NumSubcarriers { get { return this.SpectralFlatness.Length; } }
            public double[] SpectralFlatness { get; private set; }
            public double SpectralFlatnessMargin { get; private set; }

            protected override void Capture()
            {
                base.Capture();
                this.SpectralFlatness = Flatness.Of(this.standard.Subcarriers, this.BurstGood);
                this.SpectralFlatnessMargin = Flatness.Margin(this.SpectralFlatness);
            }
        }
    }
}
