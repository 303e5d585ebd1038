/*
 * Declares a contract, extending IWCNTesterInterface_WLAN, for measurements and signal-generator
 * setup whose per-element inputs and results are arrays rather than scalars. Measurement calls
 * report through a bool return and out parameters, while the setup calls return nothing.
 */
namespace RALNOZA.TILib.WCNTester
{
    public interface IWCNTesterInterface_WLAN_MIMO : IWCNTesterInterface_WLAN
    {
        bool MeasureEVM_NxN(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, uint chainMask, double[] pathLossDB, double[] vsaTriggerLevelDBm, ChannelEstimationOption chEstimationMethod, bool channelEVM, out double[] evm, out double evmDataMb, out double[] powerDb);
        /// <summary>
        /// This method takes no inputs at all, so whatever it reports must come from state held by
        /// the implementation rather than from its arguments.
        /// </summary>
        bool GetEVMTxQuality_NxN(out double[] freqErrorPPM, out double[] phaseNoise, out double[] clockErrPPM, out double[] ampImbDb, out double[] loLeakage, out double[] phaseImbDeg);
        /// <summary>
        /// Traces come back as a jagged array, yet only one size value is returned for all of them.
        /// </summary>
        bool MeasurePower_NxN(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, uint chainMask, double[] pathLossDB, double[] vsaTriggerLevelDBm, out double[] powerAvEachBurst, out double[] powerPkEachBurst, out double[][] PvTTrace, out int PvTTraceSize);
        bool MeasureSpectrum_NxN(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, uint chainMask, double[] pathLossDB, double[] vsaTriggerLevelDBm, out double[] spectrumPower, out int[][] carrierNumber, out double[][] flatnessMargin, out double[] loLeakage);
        /// <summary>
        /// This is the only measurement here that also takes a resolution bandwidth.
        /// </summary>
        bool MeasureMask_NxN(WLAN_RATE rate, double chFreqMHz, double resbwHz, double powerLevelDBm, uint chainMask, double[] pathLossDB, double[] vsaTriggerLevelDBm, out bool[] maskPass, out double[] violationPct, out double[] freq_at_margin_positive, out double[] freq_at_margin_negative, out double[] margin_db_positive, out double[] margin_db_negative, out double[][] spectrumTrace, out double[][] spectralMaskTrace, out double[][] frequencyList);


        /// <summary>
        /// The setup calls are void, so a failure cannot be reported through a return value.
        /// </summary>
        void SetVSGModulationMode_NxN(bool FECCodingType, int STBC);
        void SetVSGModulation_NxN(WLAN_RATE rate, int CHAIN_MASK, bool BlockerEnabled);
        void VSGSet_NxN(double frequencyMHz, double[] signalLeveldBm, bool BlockerEnabled, double BlockerSignalLevel);
    }
}
