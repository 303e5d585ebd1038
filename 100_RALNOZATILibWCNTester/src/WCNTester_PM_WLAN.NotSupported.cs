using System;

namespace RALNOZA.TILib.WCNTester
{
    // The tester calls a power meter can't do: it has no generator, no blocker and no
    // demodulating analyzer, only a power reading (MeasurePower); there is no port routing.
    public partial class WCNTester_PM_HPE4418B_Common
    {
        public void SetRFPortRouting(RFPortRouting routingOption) { }
        public void VSGSet(double frequencyMHz, double signalLeveldBm) { throw new NotSupportedException(); }
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
    }

    public partial class WCNTester_PM_HPE4418B_WLAN
    {
        public void VSGSet(double channelFreqMhz, double[] signalLeveldBm) { throw new NotSupportedException(); }
        public bool VSGSentDone() { throw new NotSupportedException(); }
        public void SetVSGModulation(WLAN_RATE rate, ChainMask dutChainMask) { throw new NotSupportedException(); }
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC) { throw new NotSupportedException(); }
        public bool SetMacAddress1(byte[] macAddr) { throw new NotSupportedException(); }
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle) { throw new NotSupportedException(); }
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
        public bool WaveformGenerationStop(bool forceStop) { throw new NotSupportedException(); }
        public void BlockerModeOn() { throw new NotSupportedException(); }
        public void BlockerModeOff() { throw new NotSupportedException(); }
        public ChainMask GetBlockerChainMask() { throw new NotSupportedException(); }
        public void MeasureEVM(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmRateMb, out double[] avgTxPower) { throw new NotSupportedException(); }
        public void GetEVMTxQuality(out double[] carrierFreqErrorPpm, out double[] phaseNoiseDb, out double[] symbolClockErrorPpm, out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg) { throw new NotSupportedException(); }
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray) { throw new NotSupportedException(); }
        public void GetSignalCodingType(out CodingType codingType) { throw new NotSupportedException(); }
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method) { throw new NotSupportedException(); }
        public void MeasureMask(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies) { throw new NotSupportedException(); }
        public void MeasureSpectrum(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage) { throw new NotSupportedException(); }
        public void GetSpectrumTrace(out double[][] spectralPowerTraces, out double[] spectralFrequencyList, out double[] spectralMaskTrace) { throw new NotSupportedException(); }
        public bool MeasureCWFreqErr(double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, uint txChainMask, out double FreqErrHz) { throw new NotSupportedException(); }
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChainMask txChainMask, double captureTimeSecs, double offsetSec, double timeoutSec) { throw new NotSupportedException(); }
        public void VSASetCaptureTime(double captureTime) { throw new NotSupportedException(); }
    }

    public partial class WCNTester_PM_GIG8541C_Common
    {
        public void SetRFPortRouting(RFPortRouting routingOption) { }
        public void VSGSet(double frequencyMHz, double signalLeveldBm) { throw new NotSupportedException(); }
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
    }

    public partial class WCNTester_PM_GIG8541C_WLAN
    {
        public void VSGSet(double channelFreqMhz, double[] signalLeveldBm) { throw new NotSupportedException(); }
        public bool VSGSentDone() { throw new NotSupportedException(); }
        public void SetVSGModulation(WLAN_RATE rate, ChainMask dutChainMask) { throw new NotSupportedException(); }
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC) { throw new NotSupportedException(); }
        public bool SetMacAddress1(byte[] macAddr) { throw new NotSupportedException(); }
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle) { throw new NotSupportedException(); }
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
        public bool WaveformGenerationStop(bool forceStop) { throw new NotSupportedException(); }
        public void BlockerModeOn() { throw new NotSupportedException(); }
        public void BlockerModeOff() { throw new NotSupportedException(); }
        public ChainMask GetBlockerChainMask() { throw new NotSupportedException(); }
        public void MeasureEVM(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmRateMb, out double[] avgTxPower) { throw new NotSupportedException(); }
        public void GetEVMTxQuality(out double[] carrierFreqErrorPpm, out double[] phaseNoiseDb, out double[] symbolClockErrorPpm, out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg) { throw new NotSupportedException(); }
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray) { throw new NotSupportedException(); }
        public void GetSignalCodingType(out CodingType codingType) { throw new NotSupportedException(); }
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method) { throw new NotSupportedException(); }
        public void MeasureMask(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies) { throw new NotSupportedException(); }
        public void MeasureSpectrum(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage) { throw new NotSupportedException(); }
        public void GetSpectrumTrace(out double[][] spectralPowerTraces, out double[] spectralFrequencyList, out double[] spectralMaskTrace) { throw new NotSupportedException(); }
        public bool MeasureCWFreqErr(double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, uint txChainMask, out double FreqErrHz) { throw new NotSupportedException(); }
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChainMask txChainMask, double captureTimeSecs, double offsetSec, double timeoutSec) { throw new NotSupportedException(); }
        public void VSASetCaptureTime(double captureTime) { throw new NotSupportedException(); }
    }

    public partial class WCNTester_PM_RSNRPZ11_Common
    {
        public void SetRFPortRouting(RFPortRouting routingOption) { }
        public void VSGSet(double frequencyMHz, double signalLeveldBm) { throw new NotSupportedException(); }
        public void VSGEnableRF(bool enable, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
    }

    public partial class WCNTester_PM_RSNRPZ11_WLAN
    {
        public void VSGSet(double channelFreqMhz, double[] signalLeveldBm) { throw new NotSupportedException(); }
        public bool VSGSentDone() { throw new NotSupportedException(); }
        public void SetVSGModulation(WLAN_RATE rate, ChainMask dutChainMask) { throw new NotSupportedException(); }
        public void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC) { throw new NotSupportedException(); }
        public bool SetMacAddress1(byte[] macAddr) { throw new NotSupportedException(); }
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle) { throw new NotSupportedException(); }
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
        public bool WaveformGenerationStop(bool forceStop) { throw new NotSupportedException(); }
        public void BlockerModeOn() { throw new NotSupportedException(); }
        public void BlockerModeOff() { throw new NotSupportedException(); }
        public ChainMask GetBlockerChainMask() { throw new NotSupportedException(); }
        public void MeasureEVM(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmRateMb, out double[] avgTxPower) { throw new NotSupportedException(); }
        public void GetEVMTxQuality(out double[] carrierFreqErrorPpm, out double[] phaseNoiseDb, out double[] symbolClockErrorPpm, out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg) { throw new NotSupportedException(); }
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray) { throw new NotSupportedException(); }
        public void GetSignalCodingType(out CodingType codingType) { throw new NotSupportedException(); }
        public void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method) { throw new NotSupportedException(); }
        public void MeasureMask(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p, out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies) { throw new NotSupportedException(); }
        public void MeasureSpectrum(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, bool shortGuardInterval, out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage) { throw new NotSupportedException(); }
        public void GetSpectrumTrace(out double[][] spectralPowerTraces, out double[] spectralFrequencyList, out double[] spectralMaskTrace) { throw new NotSupportedException(); }
        public bool MeasureCWFreqErr(double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, uint txChainMask, out double FreqErrHz) { throw new NotSupportedException(); }
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChainMask txChainMask, double captureTimeSecs, double offsetSec, double timeoutSec) { throw new NotSupportedException(); }
        public void VSASetCaptureTime(double captureTime) { throw new NotSupportedException(); }
    }
}
