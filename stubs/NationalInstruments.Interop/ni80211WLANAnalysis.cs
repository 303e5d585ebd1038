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
            NI5665_BT_1MBPS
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
    }
}
