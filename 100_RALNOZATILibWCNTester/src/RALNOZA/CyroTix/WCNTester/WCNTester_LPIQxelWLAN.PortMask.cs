using System;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CyroTix.WCNTester
{
    // The members of the current WLAN interface in this driver's own terms: the port-mask forms set
    // the generators as the chain-mask forms do (the IQxel routes its ports from the RFPort entry), the
    // 11p power class selects nothing (the driver has one 11p mask), and the capture time is the
    // driver's own. What the IQxel driver has no call for (arbitrary waveforms, delayed or
    // N-packet captures, a generator frequency per port) is not supported.
    public partial class WCNTester_LPIQxelWLAN
    {
        public void SetRFPortRouting(RFPortRouting routingOption) { }

        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB, double[] vsaTriggerLevelDB,
            bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies)
        {
            MeasureMask(rate, chFreqMHz, powerLevelDBm, chainMask, pathLossDB, vsaTriggerLevelDB, shortGuardInterval, out violationPct, out avgTxPower, out margins, out frequencies);
        }

        public void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate)
        {
            SetVSGModulation(rate, (ChainMask)dutPortMask);
        }

        public void SetVsgModulationModePortMask(uint dutPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            SetVSGModulationMode(FECCodingType, STBC);
        }

        public void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        public void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        public void VsgEnableRfPortMask(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        /// <summary>
        /// In milliseconds, as the driver's captures take it (acquireVSADataFreeRun captures this long).
        /// </summary>
        public void VSASetCaptureTime(double captureTime)
        {
            wlanTimeOfCapture = captureTime;
        }

        public void VsgSetPortMask(uint dutPortMask, double[] frequencyMHz, double[] signalLeveldBm) { throw new NotSupportedException(); }
        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChainMask txChainMask, double captureTimeSecs, double offsetSec, double timeoutSec) { throw new NotSupportedException(); }
        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray) { throw new NotSupportedException(); }
        public void LoadArbWaveformFile(WLAN_RATE rate, string waveFileNamePath, double samplingRateHz, double percentageOfFullScale, out string wavefileMemoryHandle) { throw new NotSupportedException(); }
        public void WaveformGenerationStart(string wavefileMemoryHandle, int CHAIN_MASK, double signalLeveldBm, double frequencyHz, int numOfFramesZeroForContinuous) { throw new NotSupportedException(); }
        public bool WaveformGenerationStop(bool forceStop) { throw new NotSupportedException(); }
    }
}
