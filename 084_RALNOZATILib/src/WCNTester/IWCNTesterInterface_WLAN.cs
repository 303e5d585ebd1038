using System;

namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// Interface for WCN Tester Systems supporting token named firmware commands (BT &amp; WLAN).
    /// </summary>
    public interface IWCNTesterInterface_WLAN : IWCNTesterInterface_BT_WLAN
    {
        /// <summary>
        /// Level measurements disable Transmit Blocker Filter
        /// </summary>
        void BlockerModeOff();

        /// <summary>
        /// Level measurements enable Transmit Blocker Filter
        /// </summary>
        void BlockerModeOn();

        /// <summary>
        /// Get the capabilities of the universal test platform.
        /// </summary>
        /// <returns>Capabilities struct containing capabilities of the tester</returns>
        Capabilities getCapabilities();

        /// <summary>
        /// Get the blocker chain mask.
        /// </summary>
        /// <returns>chain mask</returns>
        ChainMask GetBlockerChainMask();

        /// <summary>
        /// Calculate TX quality metrics using the 11b OFDM waveform
        /// </summary>
        /// <param name="carrierFreqErrorPpm">Carrier frequency error PPM</param>
        /// <param name="phaseNoiseDb">Phase noise</param>
        /// <param name="symbolClockErrorPpm">Symbol clock error</param>
        /// <param name="ampImbDb">Amplitude imbalance</param>
        /// <param name="loLeakageDbc">LO leakage</param>
        /// <param name="phaseImbDeg">Phase imbalance</param>
        void GetEVMTxQuality(out double[] carrierFreqErrorPpm, out double[] phaseNoiseDb, out double[] symbolClockErrorPpm, out double[] ampImbDb, out double[] loLeakageDbc, out double[] phaseImbDeg);

        /// <summary>
        /// Reads back per-chain results from an N-packet capture at one rate and channel. The outer
        /// index of each jagged power and EVM array is the chain, and the inner index is the
        /// packet. pathLossDB holds one loss per chain in the mask. evmRateMbArray is a flat array,
        /// so it carries one value per chain and not one per packet.
        /// </summary>
        void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB, ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray, out double[][] evmAvgArray, out double[] evmRateMbArray);

        /// <summary>
        /// get signal coding information
        /// </summary>
        /// <param name="codingType">outputs true if using LDPC codes, outputs false if using BCC codes</param>

        void GetSignalCodingType(out CodingType codingType);

        /// <summary>
        /// Measure Spectrum and Return Power
        /// </summary>
        /// <param name="spectralPowerTraces">IEEE_80211.CHAINS=chain0, .STREAMS = stream0, .ANTENNAS = antenna0</param>
        /// <param name="spectralFrequencyList">Frequency List</param>
        /// <param name="spectralMaskTrace">Mask trace</param>
        void GetSpectrumTrace(out double[][] spectralPowerTraces, out double[] spectralFrequencyList, out double[] spectralMaskTrace);
        /// <summary>
        /// Measures the frequency error from a CW idle waveform.
        /// </summary>
        /// <param name="channelFreqMhz">Channel frequency in MHz</param>
        /// <param name="powerLevelDBm">Power level in DBm</param>
        /// <param name="pathLossDB">Path loss in DB</param>
        /// <param name="txChainMask">Chain1 or Chain2 or Chain(1,2)</param>
        bool MeasureCWFreqErr(double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, uint txChainMask, out double FreqErrHz);


        /// <summary>
        /// Measures the Tx packet.
        /// </summary>
        /// <param name="rate">Modulation Rate</param>
        /// <param name="channelFreqMhz">Channel frequency in MHz</param>
        /// <param name="powerLevelDBm">Power level in DBm</param>
        /// <param name="txChainMask">txChainMask</param>
        /// <param name="pathLossDB">Path loss in DB</param>
        /// <param name="vsaTriggerLevelOffsetDbr">VSA Trigger Level Offset</param>
        /// <param name="chEstimationMethod">Channel Estimation Method</param>
        /// <param name="shortGuardInterval">Short Guard Interval. Used only for 11n or 11ac Rates</param>
        /// <param name="channelEVM">Indicates whether EVM is measured in terms of chain or stream</param>
        /// <param name="evm">One EVM per chain/stream.  If further multi-chain support is added null could be used</param>
        /// <param name="evmRateMb">Dedicated Return Value for WLAN 11B Rates</param>
        /// <param name="avgTxPower">Avg Tx Power</param>
        /// 
        ///Concurrent Chain measurement Where there are two tx chains, this test is done with both tx chains active simultaneously and EVM measured for each chain. 
        ///Chain1_evm = EVM from the lower UUT connector when two tx chains are enabled. If 1 tx chain is enabled, EVM is from the single enabled tx chain.
        ///Chain2_evm = EVM from the higher UUT connector when two tx chains are enabled. If 1 tx chain is enabled, EVM is expected to be EndOfMeasurement.
        void MeasureEVM(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr, ChannelEstimationOption chEstimationMethod, bool shortGuardInterval, ChainOrStream channelEVM, out double[] evm, out double evmRateMb, out double[] avgTxPower);

        /// <summary>
        /// Measures the spectrum mask at the given rate. violationPct and avgTxPower hold one value
        /// per chain. In margins and frequencies, each chain has a row, and the nth margin pairs
        /// with the nth frequency in that chain's row. txPowerClass11p only matters for 11p rates.
        /// </summary>
        void MeasureMask(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies);

        /// <summary>
        /// Measures the Integrated and Peak power for four packets of the input rate.
        /// This function is Deprecated and is for Legacy Support only.
        /// </summary>
        /// <param name="rate">Modulation Rate</param>
        /// <param name="channelFreqMhz">Channel frequency in MHz</param>
        /// <param name="powerLevelDBm">Power level in DBm</param>
        /// <param name="pathLossDB">Path loss in DB</param>
        /// <param name="vsaTriggerLevelOffsetDbr">VSA Trigger Level Offset</param>
        /// <param name="shortGuardInterval">Short Guard Interval. Used only for 11n or 11ac Rates</param>
        /// <param name="triggerType">VSA Trigger Type</param>
        /// <param name="chainMask">whether to make measurements from the chain (default) or the stream</param>
        /// <param name="powerAvEachBurst">out: 4 average power values</param>
        /// <param name="powerPkEachBurst">out: 4 peak power values</param>
        void MeasurePower(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask chainMask, TriggerType triggerType, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            out double[] powerAvEachBurst, out double[] powerPkEachBurst);

        /// <summary>
        /// Measures spectral flatness and LO leakage. The arrays come back per chain, and
        /// carrierNumber is an int array, so it indexes subcarriers rather than giving frequencies.
        /// flatnessMargin lines up with spectrumPower entry by entry.
        /// </summary>
        void MeasureSpectrum(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, ChainMask txChainMask, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr,
            bool shortGuardInterval,
            out double[] spectrumPower, out int[] carrierNumber, out double[] flatnessMargin, out double[] loLeakage);

        /// <summary>
        /// Use this function to select methodology for peak Evm measurement, it applies only if WLAN mode of operation is b
        /// </summary>
        /// <param name="method">input methodology that MIMO capable inputs</param>
        void SetDsssPeakEvmMeaurementMethod(DsssEvmMeasurementMethod method);

        /// <summary>
        /// Returns a bool rather than throwing, so callers must check the result before they rely
        /// on the address being set.
        /// </summary>
        bool SetMacAddress1(byte[] macAddr);

        /// <summary>
        /// Arms the VSA to capture after a delay instead of at once. offsetSec and captureTimeSecs
        /// set the window, and timeoutSec limits how long the wait lasts. Call this before starting
        /// the DUT transmission, or the burst can be missed.
        /// </summary>
        void SetupVSAForDelayedCapture(WLAN_RATE rate, double channelFreqMhz, double powerLevelDBm, double[] pathLossDB, double[] vsaTriggerLevelOffsetDbr,
             ChainMask txChainMask,
             double captureTimeSecs,
             double offsetSec,
             double timeoutSec);

        /// <summary>
        /// Sets the VSG waveform for the rate over the chains in dutChainMask. The PortMask
        /// variants below do the same with a raw uint port mask in place of ChainMask.
        /// </summary>
        void SetVSGModulation(WLAN_RATE rate, ChainMask dutChainMask);

        /// <summary>
        /// FECCodingType is a bool where true selects one FEC code and false the other. Set it
        /// together with STBC so that both stay consistent with the rate chosen in
        /// SetVSGModulation.
        /// </summary>
        void SetVSGModulationMode(bool FECCodingType, STBC_Enable STBC);
        /// <summary>
        /// This does the same as SetVSGModulationMode, but only for the ports set in dutPortMask.
        /// </summary>
        void SetVsgModulationModePortMask(uint dutPortMask, bool FECCodingType, STBC_Enable STBC);
        /// <summary>
        /// Note that the argument order is the port mask first and then the rate, which is the
        /// reverse of SetVSGModulation.
        /// </summary>
        void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate);

        /// <summary>
        /// captureTime is a bare double with no unit suffix. SetupVSAForDelayedCapture gives its
        /// times in seconds.
        /// </summary>
        void VSASetCaptureTime(double captureTime);

        /// <summary>
        /// Control for the VSG to enables/disables/fires transmission for the specified VSGs.
        /// </summary>
        /// <param name="dutPortMask">specific VSGs in free run</param>
        /// <param name="rfEnable">Specifies to turn on or off the transmissions.</param>
        /// <param name="numOfFramesZeroForContinuous">either a) set to 0 for continuous mode and will continue to transmit until rfEnable is set to false
        /// or b) set to 1 to 2147483647 once the VSG has transmitted the packets specified.</param>
        void VsgEnableRfPortMask(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous);

        /// <summary>
        /// Takes one signal level per chain in signalLeveldBm at a single channel frequency.
        /// </summary>
        void VSGSet(double channelFreqMhz, double[] signalLeveldBm);

        /// <summary>
        ///  Configures the Vector Signal Generator based on the Tester's configuration files for the specified chain mask
        /// </summary>
        /// <param name="dutPortMask"> </param>
        /// <param name="frequencyMHz">must be the same for the specified chain mask.</param>
        /// <param name="signalLeveldBm">The power level of the signal (terminal losses subtracted)</param>
        void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double signalLeveldBm);

        /// <summary>
        ///  Configures the Vector Signal Generator based on the Tester's configuration files for the specified chain mask
        /// </summary>
        /// <param name="dutPortMask"> </param>
        /// <param name="frequencyMHz">must be the same for the specified chain mask.</param>
        /// <param name="signalLeveldBm">The power level of the signal (terminal losses subtracted)</param>
        void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double[] signalLeveldBm);

        /// <summary>
        ///  Configures the Vector Signal Generator based on the Tester's configuration files for the specified chain mask
        /// </summary>
        /// <param name="dutPortMask"> </param>
        /// <param name="frequencyMHz">must be the same for the specified chain mask.</param>
        /// <param name="signalLeveldBm">The power level of the signal (terminal losses subtracted)</param>
        void VsgSetPortMask(uint dutPortMask, double[] frequencyMHz, double[] signalLeveldBm);
    }

}
