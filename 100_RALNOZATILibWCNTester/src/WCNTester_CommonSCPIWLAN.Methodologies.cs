// The table of Tx test methodologies (TxMeasureWlanTestMethodologies, declared in
// SetGets.WLAN.yukonaic.cs) is filled in no part. It is filled here from the names of the selections,
// the way their callers read the four flags: EVM enables the modulation test, Power the spectral
// power, MaskMargins the spectral mask, SpectralFlatness the fourth (flatness) test. The selections
// of the interface's TxWlanMeasurement take the same rule. The rate tables declared beside it
// (WaveformParameters, CmwWaveformParameters: the tester's waveform name of each WLAN_RATE) are in no
// part either; they start empty, so a step that needs a rate stops at "invalid rate".
using System;
using System.Collections.Generic;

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
