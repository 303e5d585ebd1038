// Stand-in for NI's 802.11 WLAN/BT measurement example programs
// (NationalInstruments.Examples.ni80211WLANAnalysis.MainForm and the WLAN_RATE of
// ni80211WLANBTMeasure.MainForm; the members SA_NI5665 calls). The analysis form measures spurs
// on an NI-RFSA analyzer: its settings are kept by key as SetConfig gives them, and a sweep sees
// the tones of the NI-RFSG stand-in's generators that are on (the analyzer is cabled to the same
// chassis) over thermal noise in the resolution bandwidth, raised by the analyzer's noise figure
// and RF attenuation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.ModularInstruments.Interop;

namespace NationalInstruments.Examples.ni80211WLANBTMeasure
{
    public partial class MainForm
    {
        public enum WLAN_RATE
        {
            NI5665_BT_1MBPS,
            CCKRate11M,
            CCKRate5_5M,
            CCKShortRate11M,
            CCKShortRate5_5M,
            CCK_1mbps,
            DSSSRate1M,
            DSSSRate2M,
            DSSSShortRate2M,
            HT20MCS0,
            HT20MCS1,
            HT20MCS10,
            HT20MCS11,
            HT20MCS12,
            HT20MCS13,
            HT20MCS14,
            HT20MCS15,
            HT20MCS16,
            HT20MCS17,
            HT20MCS18,
            HT20MCS19,
            HT20MCS2,
            HT20MCS20,
            HT20MCS21,
            HT20MCS22,
            HT20MCS23,
            HT20MCS3,
            HT20MCS4,
            HT20MCS5,
            HT20MCS6,
            HT20MCS7,
            HT20MCS8,
            HT20MCS9,
            HT40MCS0,
            HT40MCS1,
            HT40MCS10,
            HT40MCS11,
            HT40MCS12,
            HT40MCS13,
            HT40MCS14,
            HT40MCS15,
            HT40MCS16,
            HT40MCS17,
            HT40MCS18,
            HT40MCS19,
            HT40MCS2,
            HT40MCS20,
            HT40MCS21,
            HT40MCS22,
            HT40MCS23,
            HT40MCS3,
            HT40MCS4,
            HT40MCS5,
            HT40MCS6,
            HT40MCS7,
            HT40MCS8,
            HT40MCS9,
            OFDMRate12M,
            OFDMRate18M,
            OFDMRate24M,
            OFDMRate36M,
            OFDMRate48M,
            OFDMRate54M,
            OFDMRate6M,
            OFDMRate9M,
            VHT160Nss1MCS0,
            VHT160Nss1MCS1,
            VHT160Nss1MCS2,
            VHT160Nss1MCS3,
            VHT160Nss1MCS4,
            VHT160Nss1MCS5,
            VHT160Nss1MCS6,
            VHT160Nss1MCS7,
            VHT160Nss1MCS8,
            VHT160Nss1MCS9,
            VHT160Nss2MCS0,
            VHT160Nss2MCS1,
            VHT160Nss2MCS2,
            VHT160Nss2MCS3,
            VHT160Nss2MCS4,
            VHT160Nss2MCS5,
            VHT160Nss2MCS6,
            VHT160Nss2MCS7,
            VHT160Nss2MCS8,
            VHT160Nss2MCS9,
            VHT160Nss3MCS0,
            VHT160Nss3MCS1,
            VHT160Nss3MCS2,
            VHT160Nss3MCS3,
            VHT160Nss3MCS4,
            VHT160Nss3MCS5,
            VHT160Nss3MCS6,
            VHT160Nss3MCS7,
            VHT160Nss3MCS8,
            VHT160Nss3MCS9,
            VHT20Nss1MCS0,
            VHT20Nss1MCS1,
            VHT20Nss1MCS2,
            VHT20Nss1MCS3,
            VHT20Nss1MCS4,
            VHT20Nss1MCS5,
            VHT20Nss1MCS6,
            VHT20Nss1MCS7,
            VHT20Nss1MCS8,
            VHT20Nss2MCS0,
            VHT20Nss2MCS1,
            VHT20Nss2MCS2,
            VHT20Nss2MCS3,
            VHT20Nss2MCS4,
            VHT20Nss2MCS5,
            VHT20Nss2MCS6,
            VHT20Nss2MCS7,
            VHT20Nss2MCS8,
            VHT20Nss3MCS0,
            VHT20Nss3MCS1,
            VHT20Nss3MCS2,
            VHT20Nss3MCS3,
            VHT20Nss3MCS4,
            VHT20Nss3MCS5,
            VHT20Nss3MCS6,
            VHT20Nss3MCS7,
            VHT20Nss3MCS8,
            VHT20Nss3MCS9,
            VHT40Nss1MCS0,
            VHT40Nss1MCS1,
            VHT40Nss1MCS2,
            VHT40Nss1MCS3,
            VHT40Nss1MCS4,
            VHT40Nss1MCS5,
            VHT40Nss1MCS6,
            VHT40Nss1MCS7,
            VHT40Nss1MCS8,
            VHT40Nss1MCS9,
            VHT40Nss2MCS0,
            VHT40Nss2MCS1,
            VHT40Nss2MCS2,
            VHT40Nss2MCS3,
            VHT40Nss2MCS4,
            VHT40Nss2MCS5,
            VHT40Nss2MCS6,
            VHT40Nss2MCS7,
            VHT40Nss2MCS8,
            VHT40Nss2MCS9,
            VHT40Nss3MCS0,
            VHT40Nss3MCS1,
            VHT40Nss3MCS2,
            VHT40Nss3MCS3,
            VHT40Nss3MCS4,
            VHT40Nss3MCS5,
            VHT40Nss3MCS6,
            VHT40Nss3MCS7,
            VHT40Nss3MCS8,
            VHT40Nss3MCS9,
            VHT80Nss1MCS0,
            VHT80Nss1MCS1,
            VHT80Nss1MCS2,
            VHT80Nss1MCS3,
            VHT80Nss1MCS4,
            VHT80Nss1MCS5,
            VHT80Nss1MCS6,
            VHT80Nss1MCS7,
            VHT80Nss1MCS8,
            VHT80Nss1MCS9,
            VHT80Nss2MCS0,
            VHT80Nss2MCS1,
            VHT80Nss2MCS2,
            VHT80Nss2MCS3,
            VHT80Nss2MCS4,
            VHT80Nss2MCS5,
            VHT80Nss2MCS6,
            VHT80Nss2MCS7,
            VHT80Nss2MCS8,
            VHT80Nss2MCS9,
            VHT80Nss3MCS0,
            VHT80Nss3MCS1,
            VHT80Nss3MCS2,
            VHT80Nss3MCS3,
            VHT80Nss3MCS4,
            VHT80Nss3MCS5,
            VHT80Nss3MCS7,
            VHT80Nss3MCS8,
            VHT80Nss3MCS9
        }
    }
}

namespace NationalInstruments.Examples.ni80211WLANAnalysis
{
    public class MainForm
    {
        private const double ThermalNoiseDbmPerHz = -174.0;
        private const double NoiseFigureDb = 12.0;

        private readonly Dictionary<string, string> config = new Dictionary<string, string>();

        public MainForm(ni80211WLANBTMeasure.MainForm.WLAN_RATE rate)
        {
            Rate = rate;
        }

        public ni80211WLANBTMeasure.MainForm.WLAN_RATE Rate { get; private set; }

        public void SetConfig(string key, string keyValue)
        {
            config[key] = keyValue;
        }

        private double Setting(string key, double defaultValue)
        {
            string value;
            return config.TryGetValue(key, out value) ? double.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        /// <summary>
        /// Sweeps startFreq..stopFreq (MHz) on the configured RFSA resource: the numberOfSpurs
        /// strongest tones in it (level in dBm, frequency in MHz; the noise floor at the centre
        /// where fewer tones are there) and, when asked, the power in the whole window (dBm).
        /// </summary>
        public void MeasureSpur(double channelFreq, int numberOfSpurs, double startFreq, double stopFreq,
            ref double[] peakPower, ref double[] peakPowerFreq, bool chPowerRequest, ref double[] chPowerInBand)
        {
            if (!config.ContainsKey("SpurRfsaResourceName"))
            {
                throw new InvalidOperationException("No RFSA resource configured (SpurRfsaResourceName).");
            }
            double rbwHz = Setting("SPUR_RBW", 100e3);
            double floorPerHz = ThermalNoiseDbmPerHz + NoiseFigureDb + Setting("RFAtt", 0);
            double floor = floorPerHz + 10 * Math.Log10(rbwHz);

            List<KeyValuePair<double, double>> inWindow = niRFSG.Tones()
                .Select(t => new KeyValuePair<double, double>(t.Key / 1e6, t.Value))
                .Where(t => t.Key >= Math.Min(startFreq, stopFreq) && t.Key <= Math.Max(startFreq, stopFreq))
                .OrderByDescending(t => t.Value).ToList();

            peakPower = new double[numberOfSpurs];
            peakPowerFreq = new double[numberOfSpurs];
            for (int i = 0; i < numberOfSpurs; i++)
            {
                bool tone = i < inWindow.Count && inWindow[i].Value > floor;
                peakPower[i] = tone ? inWindow[i].Value : floor;
                peakPowerFreq[i] = tone ? inWindow[i].Key : (startFreq + stopFreq) / 2;
            }

            double noiseMw = Math.Pow(10, (floorPerHz + 10 * Math.Log10(Math.Max(Math.Abs(stopFreq - startFreq) * 1e6, rbwHz))) / 10);
            double totalMw = noiseMw + inWindow.Sum(t => Math.Pow(10, t.Value / 10));
            chPowerInBand = new double[] { chPowerRequest ? 10 * Math.Log10(totalMw) : double.NaN };
        }

        // 802.11 measurements on the four analyzer chains, cabled to the outputs of the
        // ni80211WLANGeneration form: a chain sees the main signal where that chain is generating
        // on the channel, less the path loss set by SetConfig("pathLoss"), over the noise floor of
        // the channel bandwidth. Results come packed, in order of the chains set in the mask,
        // in an array of the four chains (-999 past the last).
        private const double GeneratorSnrLimitDb = 45.0;
        private readonly double[] lastPower = new double[4];
        private double lastFreqMHz;

        private static double BandwidthMHz(ni80211WLANBTMeasure.MainForm.WLAN_RATE rate)
        {
            string name = rate.ToString();
            return name.Contains("160") ? 160 : name.Contains("80") ? 80 : name.Contains("40") ? 40 : 20;
        }

        private double Floor(double bandwidthMHz)
        {
            return ThermalNoiseDbmPerHz + NoiseFigureDb + 10 * Math.Log10(bandwidthMHz * 1e6);
        }

        private static int[] Chains(int chainMask)
        {
            return Enumerable.Range(0, 4).Where(c => (chainMask & (1 << c)) != 0).ToArray();
        }

        private double ChainPower(int chain, double chFreqMHz, double bandwidthMHz)
        {
            var g = ni80211WLANGeneration.MainForm.Main;
            double floor = Floor(bandwidthMHz);
            bool seen = g.RfOn && (g.ChainMask & (1 << chain)) != 0 && Math.Abs(g.FrequencyMHz - chFreqMHz) < bandwidthMHz / 2;
            double level = seen ? g.LevelsDbm[chain] - Setting("pathLoss", 0) : double.NegativeInfinity;
            return 10 * Math.Log10(Math.Pow(10, level / 10) + Math.Pow(10, floor / 10));
        }

        private double[] Measure(int chainMask, double chFreqMHz, double bandwidthMHz)
        {
            lastFreqMHz = chFreqMHz;
            int[] chains = Chains(chainMask);
            double[] result = Enumerable.Repeat(-999.0, 4).ToArray();
            for (int i = 0; i < chains.Length; i++)
            {
                result[i] = lastPower[chains[i]] = ChainPower(chains[i], chFreqMHz, bandwidthMHz);
            }
            return result;
        }

        /// <summary>Signal over noise (dB) of a chain at its last measured power.</summary>
        private double Snr(int chain, double bandwidthMHz)
        {
            return Math.Min(lastPower[chain] - Floor(bandwidthMHz), GeneratorSnrLimitDb);
        }

        public void MeasurePower(int chainMask, ni80211WLANBTMeasure.MainForm.WLAN_RATE rate, double chFreqMHz, double[] sgaPower,
            double[] triggerLevelDb, out double[] powerAv, out double[] powerPk, out double[][] packetPower, out int hitTimeout)
        {
            powerAv = Measure(chainMask, chFreqMHz, BandwidthMHz(rate));
            // OFDM peaks sit about 10 dB above the average, single-carrier ones about 3 dB.
            double crest = rate.ToString().StartsWith("DSSS") || rate.ToString().StartsWith("CCK") ? 3 : 10;
            powerPk = powerAv.Select(p => p + crest).ToArray();
            packetPower = powerAv.Select(p => new[] { p }).ToArray();
            hitTimeout = 0;
        }

        public void MeasureCWPower(int chainMask, double chFreqMHz, double powerLevelDbm, out double[] power)
        {
            power = Measure(chainMask, chFreqMHz, Setting("SPUR_RBW", 100e3) / 1e6);
        }

        public void MeasureEVM(int chainMask, ni80211WLANBTMeasure.MainForm.WLAN_RATE rate, double chFreqMHz, double[] sgaPower,
            double[] triggerLevelDb, bool channelEvm, out double[] evm, out double evmDataMb)
        {
            double bw = BandwidthMHz(rate);
            int[] chains = Chains(chainMask);
            Measure(chainMask, chFreqMHz, bw);
            evm = chains.Select(c => -Snr(c, bw)).ToArray();
            evmDataMb = evm.Length > 0 ? evm.Max() : double.NaN;
        }

        public void GetRMSPower(int chainMask, out double[] avgTxPower)
        {
            avgTxPower = Chains(chainMask).Select(c => lastPower[c]).ToArray();
        }

        /// <summary>Analyzer and generator share the chassis reference clock: no frequency or clock error.</summary>
        public void GetFreqErr(int chainMask, out double[] freqErrorPpm, out double[] phaseImbDeg, out double[] clockErrPpm, out double[] ampErrDb)
        {
            double offsetPpm = (ni80211WLANGeneration.MainForm.Main.FrequencyMHz - lastFreqMHz) / lastFreqMHz * 1e6;
            int n = Chains(chainMask).Length;
            freqErrorPpm = Enumerable.Repeat(offsetPpm, n).ToArray();
            clockErrPpm = Enumerable.Repeat(0.0, n).ToArray();
            phaseImbDeg = Enumerable.Repeat(0.0, n).ToArray();
            ampErrDb = Enumerable.Repeat(0.0, n).ToArray();
        }

        /// <summary>RMS phase noise (degrees) that leaves the chain's signal-to-noise ratio.</summary>
        public void GetPhaseNoiseRMS(int chainMask, out double[] phaseNoise)
        {
            phaseNoise = Chains(chainMask).Select(c => Math.Pow(10, -Snr(c, 20) / 20) * 180 / Math.PI).ToArray();
        }

        /// <summary>LO leakage (dBc): the noise in one carrier spacing next to the signal.</summary>
        public void GetLoLeakage(int chainMask, out double[] loLeakage)
        {
            loLeakage = Chains(chainMask).Select(c => -Snr(c, 0.3125) - 10 * Math.Log10(64)).ToArray();
        }

        public void MeasureCWFreqErr(int chainMask, double chFreqMHz, double powerLevelDbm, out double[] freqErrHz)
        {
            Measure(chainMask, chFreqMHz, 1);
            double offset = (ni80211WLANGeneration.MainForm.Main.FrequencyMHz - chFreqMHz) * 1e6;
            freqErrHz = Chains(chainMask).Select(c => lastPower[c] > Floor(1) + 3 ? offset : double.NaN).ToArray();
        }

        /// <summary>Per-carrier flatness: the signal is flat, so each margin is the limit (2 dB) less the noise ripple.</summary>
        public void MeasureSpectrum(int chainMask, ni80211WLANBTMeasure.MainForm.WLAN_RATE rate, double chFreqMHz, double[] sgaPower,
            double[] triggerLevelDb, out double[] avgTxPower, out int[][] carrierNumber, out double[][] flatness, out double[] loLeakage)
        {
            double bw = BandwidthMHz(rate);
            int[] chains = Chains(chainMask);
            avgTxPower = Measure(chainMask, chFreqMHz, bw);
            int carriers = (int)(bw / 0.3125) * 7 / 8;
            int[] numbers = Enumerable.Range(-carriers / 2, carriers + 1).Where(k => k != 0).ToArray();
            carrierNumber = chains.Select(c => numbers).ToArray();
            flatness = chains.Select(c => numbers.Select(k => 2 - 20 * Math.Log10(1 + Math.Pow(10, -Snr(c, bw) / 20))).ToArray()).ToArray();
            GetLoLeakage(chainMask, out loLeakage);
        }

        /// <summary>
        /// The 802.11 transmit mask in 1 MHz bins over twice the channel: 0 dBr across the
        /// channel, -20 dBr at 1.1x half the bandwidth, -28 at 2x, -40 at 3x. Margins are mask less
        /// trace, per chain of the mask; other chains get -999 (no data).
        /// </summary>
        public void MeasureMask(int chainMask, ni80211WLANBTMeasure.MainForm.WLAN_RATE rate, double chFreqMHz, double combinedMaskLimit,
            double[] sgaPower, double[] triggerLevelDb, out bool status, out double[] violationPct, out double[][] margins,
            out double[][] frequencies, out int stbcExpansionEnable, out double[][] spectrumTrace, out int spectrumTraceSize,
            out double[][] maskTrace, out double[][] frequencyList)
        {
            double bw = BandwidthMHz(rate), half = bw / 2;
            Measure(chainMask, chFreqMHz, bw);
            double[] offsets = Enumerable.Range(0, (int)(4 * half) + 1).Select(i => i - 2 * half).ToArray();
            Func<double, double> maskDbr = o => Math.Abs(o) <= half ? 0 : Math.Abs(o) <= 1.1 * half ? -20
                : Math.Abs(o) <= 2 * half ? -28 : -40;
            margins = new double[4][]; frequencies = new double[4][]; spectrumTrace = new double[4][];
            maskTrace = new double[4][]; frequencyList = new double[4][];
            violationPct = new double[4];
            for (int c = 0; c < 4; c++)
            {
                bool on = (chainMask & (1 << c)) != 0;
                double inBandPerMHz = lastPower[c] - 10 * Math.Log10(bw), floorPerMHz = Floor(1);
                frequencyList[c] = offsets.Select(o => (chFreqMHz + o) * 1e6).ToArray();
                spectrumTrace[c] = offsets.Select(o => Math.Abs(o) <= half ? Math.Max(inBandPerMHz, floorPerMHz) : floorPerMHz).ToArray();
                maskTrace[c] = offsets.Select(o => inBandPerMHz + maskDbr(o)).ToArray();
                double[] trace = spectrumTrace[c], mask = maskTrace[c], freqs = frequencyList[c];
                margins[c] = offsets.Select((o, i) => on && Math.Abs(o) > half ? mask[i] - trace[i] : -999).ToArray();
                frequencies[c] = offsets.Select((o, i) => on && Math.Abs(o) > half ? freqs[i] : -999).ToArray();
                double[] outside = margins[c].Where(m => m != -999).ToArray();
                violationPct[c] = on ? 100.0 * outside.Count(m => m < 0) / outside.Length : -999;
            }
            status = violationPct.All(v => v <= 0);
            stbcExpansionEnable = 0;
            spectrumTraceSize = offsets.Length;
        }
    }
}
