// The table of Tx test methodologies (TxMeasureWlanTestMethodologies, declared in
// SetGets.WLAN.yukonaic.cs) is filled in no part. It is filled here from the names of the selections,
// the way their callers read the four flags: EVM enables the modulation test, Power the spectral
// power, MaskMargins the spectral mask, SpectralFlatness the fourth (flatness) test. The selections
// of the interface's TxWlanMeasurement take the same rule. The rate tables declared beside it
// (WaveformParameters, CmwWaveformParameters: each WLAN_RATE's stream count and the tester's waveform
// name) are in no part either; they are filled here for the 802.11 rates and CW of WLAN_RATE. No part
// shows the testers' waveform names: the LitePoint name is the rate's own name (picked, as the SCPI
// BT tester's waveforms are the names of its Waveform_parameter enum); the CMW name (picked) says what
// ConfigureVsa reads from it: WLAN_B for 11b, BW<n> for the bandwidth (HT20 is BW20), else the rate's
// name. The stream count follows the MCS index as the other drivers count it: eight to a stream for
// 11n (LPIQ2010's getMimoStream), ten for 11ac (LPIQxel's GetStreamNum), one for 11a/b/g/p, 11ax and CW.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN
    {
        static WCNTester_CommonSCPIWLAN()
        {
            TxMeasureWlanTestMethodologies = new Dictionary<TxWlanMeasure, TxMeasureWlanTestMethodology>();
            foreach (TxWlanMeasure selection in Enum.GetValues(typeof(TxWlanMeasure)))
            {
                if (selection != TxWlanMeasure.none)
                    TxMeasureWlanTestMethodologies[selection] = TestMethodology(selection.ToString());
            }
            WaveformParameters = new Dictionary<WLAN_RATE, WaveformParameter>();
            CmwWaveformParameters = new Dictionary<WLAN_RATE, WaveformParameter>();
            foreach (string name in Enum.GetNames(typeof(WLAN_RATE)))
            {
                Match rate = Regex.Match(name, @"^RATE_(CW$|11([A-Z]+)(_.*?)?(MCS(\d+))?$)");
                if (!rate.Success)
                    continue;
                int mcs = rate.Groups[5].Success ? int.Parse(rate.Groups[5].Value) : 0;
                int streams = rate.Groups[2].Value == "N" ? mcs / 8 + 1 : rate.Groups[2].Value == "AC" ? mcs / 10 + 1 : 1;
                WLAN_RATE key = (WLAN_RATE)Enum.Parse(typeof(WLAN_RATE), name);
                WaveformParameters[key] = new WaveformParameter { StreamCount = streams, WifiRate = name };
                string cmwName = name.Replace("RATE_11B", "WLAN_B").Replace("_HT", "_BW");
                if (cmwName != name)
                    CmwWaveformParameters[key] = new WaveformParameter { StreamCount = streams, WifiRate = cmwName };
            }
        }

        private static TxMeasureWlanTestMethodology TestMethodology(string selection)
        {
            string[] tests = selection.Split('_');
            return new TxMeasureWlanTestMethodology
            {
                ModulationEnabled = Array.IndexOf(tests, "EVM") >= 0,
                SpectralPowerEnabled = Array.IndexOf(tests, "Power") >= 0,
                SpectralMaskEnabled = Array.IndexOf(tests, "MaskMargins") >= 0,
                ErrorFrequencyEnabled = Array.IndexOf(tests, "SpectralFlatness") >= 0
            };
        }

        private void GetTxMeasureWlanTestMethodologies(TxWlanMeasurement testSelection,
                                                       out bool modulationEnabled, out bool spectralPowerEnabled,
                                                       out bool spectralMaskEnabled, out bool errorFrequencyEnabled)
        {
            if (testSelection == TxWlanMeasurement.none)
                throw new WCNCustomException("GetTxMeasureWlanTestMethodologies() failed: invalid rate " + testSelection);
            TxMeasureWlanTestMethodology testMethodology = TestMethodology(testSelection.ToString());
            modulationEnabled = testMethodology.ModulationEnabled;
            spectralPowerEnabled = testMethodology.SpectralPowerEnabled;
            spectralMaskEnabled = testMethodology.SpectralMaskEnabled;
            errorFrequencyEnabled = testMethodology.ErrorFrequencyEnabled;
        }
    }
}
