// Stand-in for Agilent.N4010.WLanTest.Instrument, the N4010A session of Agilent's WLAN test
// library: the analyzer settings the driver sets (frequency, power range, trigger, packet length)
// and the 802.11a/b/n measurements. Its RF input is cabled back to its own waveform player through
// LoopbackLossDb: each measurement is computed from what the player sends (level, frequency,
// standard) as the analyzer is set to see it, over the analyzer's noise floor.
using System;
using Agilent.N4010.WLanTest.AWG;
using Agilent.N4010.WLanTest.Measurements;

namespace Agilent.N4010.WLanTest
{
    public class Instrument : IDisposable
    {
        /// <summary>Thermal noise in 1 Hz (dBm) plus the analyzer's noise figure.</summary>
        private const double NoiseDensityDbmHz = -174 + 15;
        /// <summary>Range of the digitizer below the power range (top of the ADC) to its noise.</summary>
        private const double DigitizerDynamicRangeDb = 60;
        /// <summary>Headroom of the input over the power range before it clips.</summary>
        private const double OverloadHeadroomDb = 3;
        /// <summary>The EVM of source and analyzer back to back (dB), with no noise.</summary>
        private const double ResidualEvmDb = -40;

        /// <summary>Loss (dB) of the cable from the RF output back to the RF input.</summary>
        private const double LoopbackLossDb = 0;

        private readonly string resource;

        public Instrument(string resourceName, bool idQuery, bool reset, bool simulate, bool lockSession, bool waitForIdle)
        {
            if (string.IsNullOrEmpty(resourceName))
            {
                throw new ArgumentException("No VISA resource name for the N4010A.", "resourceName");
            }
            this.resource = resourceName;
            this.AWG = new WaveformPlayer(this);
            this.AveragePower = new AveragePowerMeasurement(this);
            this.IEEE802_11a = new Ieee80211a(this);
            this.IEEE802_11b = new Ieee80211b(this);
            this.IEEE802_11n = new Ieee80211n(this);
            if (reset)
            {
                this.Preset();
            }
        }

        public string InstrumentManufacturer { get { return "Agilent Technologies"; } }
        public string InstrumentModel { get { return "N4010A"; } }
        public string InstrumentSerialNumber { get { return this.resource; } }
        public string InstrumentFirmwareRevision { get { return "A.01.00"; } }

        public bool WlanMode { get; private set; }

        public WaveformPlayer AWG { get; private set; }
        public AveragePowerMeasurement AveragePower { get; private set; }
        public Ieee80211a IEEE802_11a { get; private set; }
        public Ieee80211b IEEE802_11b { get; private set; }
        public Ieee80211n IEEE802_11n { get; private set; }

        public double Frequency { get; set; }
        public double PowerRange { get; set; }
        public double TriggerLevel { get; set; }
        public TriggerStyle TriggerStyle { get; set; }
        public double TriggerDelay { get; set; }
        public double TriggerHoldoff { get; set; }
        public double MaxPacketLength { get; set; }
        public int MaxSymbolsUsed { get; set; }
        public double MeasurementTimeout { get; set; }

        /// <summary>Measurements run to their end inside Initiate.</summary>
        public bool MeasurementRunning { get { return false; } }
        public bool AutorangeRunning { get { return false; } }

        public void Preset()
        {
            this.AWG.Stop();
            this.Frequency = 2412e6;
            this.PowerRange = 10;
            this.TriggerLevel = 0.02;
            this.TriggerStyle = TriggerStyle.Level;
            this.TriggerDelay = 0;
            this.TriggerHoldoff = 0;
            this.MaxPacketLength = 1e-3;
            this.MaxSymbolsUsed = 16;
            this.MeasurementTimeout = 10;
            this.WlanMode = false;
        }

        public void SetWlanMode()
        {
            this.WlanMode = true;
        }

        public void Dispose()
        {
            this.AWG.Stop();
        }

        /// <summary>Average power (dBm) at the input: the player's level less the loopback, or none.</summary>
        internal double SignalDbm
        {
            get { return this.AWG.SourceActive ? this.AWG.Level - LoopbackLossDb : double.NegativeInfinity; }
        }

        /// <summary>The signal's offset (Hz) from the analyzer's centre frequency.</summary>
        internal double FrequencyOffsetHz
        {
            get { return this.AWG.SourceActive ? this.AWG.Frequency - this.Frequency : 0; }
        }

        /// <summary>Noise power (dBm) of the analyzer in a bandwidth, at the present power range.</summary>
        internal double NoiseDbm(double bandwidthHz)
        {
            double thermal = NoiseDensityDbmHz + 10 * Math.Log10(bandwidthHz);
            double digitizer = this.PowerRange - DigitizerDynamicRangeDb + 10 * Math.Log10(bandwidthHz / 20e6);
            return PowerSum(thermal, digitizer);
        }

        internal static double PowerSum(double aDbm, double bDbm)
        {
            return 10 * Math.Log10(Math.Pow(10, aDbm / 10) + Math.Pow(10, bDbm / 10));
        }

        /// <summary>The input clips when the signal's peak passes the power range's headroom.</summary>
        internal bool Overloaded
        {
            get { return this.SignalDbm + this.AWG.CrestFactorDb > this.PowerRange + OverloadHeadroomDb; }
        }

        /// <summary>A level trigger fires when the burst's peak voltage into 50 ohms reaches the trigger level.</summary>
        internal bool Triggered
        {
            get
            {
                double peakDbm = this.SignalDbm + this.AWG.CrestFactorDb;
                return this.TriggerStyle == TriggerStyle.Level && !double.IsInfinity(peakDbm)
                    && Math.Sqrt(Math.Pow(10, (peakDbm - 30) / 10) * 50) >= this.TriggerLevel;
            }
        }

        /// <summary>The RMS EVM (%) of a burst of the given bandwidth: its noise and the residual.</summary>
        internal double EvmPercent(double bandwidthHz)
        {
            double snrDb = this.SignalDbm - this.NoiseDbm(bandwidthHz);
            return 100 * Math.Sqrt(Math.Pow(10, -snrDb / 10) + Math.Pow(10, ResidualEvmDb / 10));
        }
    }
}
