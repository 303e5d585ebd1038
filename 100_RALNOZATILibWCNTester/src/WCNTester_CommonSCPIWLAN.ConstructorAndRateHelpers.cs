/*
 * Looks up per-rate waveform settings (stream count and rate string) and per-selection measurement
 * flags for WLAN transmit tests in keyed tables. An unknown key throws WCNCustomException instead
 * of returning a default. GetWaveformParameters prefers the CMW-specific table when _scpi2Cmw is
 * set and falls back to the general table.
 */
namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, 
        IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        private ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;

        public WCNTester_CommonSCPIWLAN()
        {
        }
        
        /// <summary>
        /// Reads only the general WaveformParameters table and ignores _scpi2Cmw.
        /// </summary>
        private int GetRateStreamCount(WLAN_RATE rate)
        {
            WaveformParameter result;
            if (WaveformParameters.TryGetValue(rate, out result))
                return result.StreamCount;
            throw new WCNCustomException("GetRateStreamCount() failed: invalid rate " + rate);
        }
        
        private string GetRateWifiString(WLAN_RATE rate)
        {
            WaveformParameter result;
            if (WaveformParameters.TryGetValue(rate, out result))
                return result.WifiRate;
            throw new WCNCustomException("GetRateWifiString() failed: invalid rate " + rate);
        }

        /// <summary>
        /// All four flags come from one table entry, so callers get a consistent set; an unknown
        /// selection throws before any flag is read.
        /// </summary>
        private void GetTxMeasureWlanTestMethodologies(TxWlanMeasure testSelection,
                                                       out bool modulationEnabled, out bool spectralPowerEnabled,
                                                       out bool spectralMaskEnabled, out bool errorFrequencyEnabled)
        {
            TxMeasureWlanTestMethodology testMethodology;
            if (TxMeasureWlanTestMethodologies.TryGetValue(testSelection, out testMethodology))
            {
                modulationEnabled = testMethodology.ModulationEnabled;
                spectralPowerEnabled = testMethodology.SpectralPowerEnabled;
                spectralMaskEnabled = testMethodology.SpectralMaskEnabled;
                errorFrequencyEnabled = testMethodology.ErrorFrequencyEnabled;
            }
            else
                throw new WCNCustomException("GetTxMeasureWlanTestMethodologies() failed: invalid rate " + testSelection);
        }

        /// <summary>
        /// Returns the rate string and sets the stream count from one table entry, so the two
        /// values always match.
        /// </summary>
        private string GetWaveformParameters(WLAN_RATE rate, out int streamCount)
        {
            WaveformParameter parameter;
            // The CMW table is consulted only when _scpi2Cmw is true; for example, with _scpi2Cmw
            // true and the rate missing from CmwWaveformParameters, the general table's entry is
            // returned.
            if (_scpi2Cmw && CmwWaveformParameters.TryGetValue(rate, out parameter))
            {
                streamCount = parameter.StreamCount;
                return parameter.WifiRate;
            }
            else if (WaveformParameters.TryGetValue(rate, out parameter))
            {
                streamCount = parameter.StreamCount;
                return parameter.WifiRate;
            }
            else
                throw new WCNCustomException("GetWaveformParameters() failed: invalid rate " + rate);
        }
    }
}
