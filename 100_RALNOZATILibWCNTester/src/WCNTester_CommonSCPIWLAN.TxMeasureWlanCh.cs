using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;


namespace RALNOZA.TILib.WCNTester
{
    #region WCNTester_CommonSCPIWLAN Class

    /// <summary>
    /// This class contains methods for Common SCPI WLAN WCN testers. The following methods are included:
    /// - User provided WLAN 802.11 TX measurement methods
    /// </summary>
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region public void TxMeasureWlanCh()

        /// <summary>
        /// This method configures the WLAN test mode and WLAN unit test parameters, starts the VSA measurement and fetches the results
        /// </summary>
        /// <param name="phyIdentifier">Index of the PHY whose configuration and measurement state is tracked</param>
        /// <param name="testSelection">WLAN TX Measurement test selection: WLAN_AVG_TX_PWR (power meter), WLAN_MASK_MARGIN (mask), WLAN_EVM (EVM)</param>
        /// <param name="dutPortMask">DUT RX Port mask for Tx test measurements</param>
        /// <param name="wlanStandard">WLAN Waveform standard: Use WLAN_STANDARD.LEGACY for single-channel waveforms or WLAN_STANDARD.CHANNEL_BONDING for multi-channel waveforms</param>
        /// <param name="channelBandwidthHz">Channel bandwidth, Hertz: valid values: 20e6, 40e6, 80e6, and 160e6</param>
        /// <param name="channelPortBonding">channelPortBonding[port] value corresponds to channel port bonding</param>
        /// <param name="channelModulationCodingScheme">channelModulationCodingScheme[port] value corresponds to channel MCS</param>
        /// <param name="channelStreamCount">channelStreamCount[port] value corresponds to number of space time streams</param>
        /// <param name="channelGuardIntervalUsec">Guard interval (in ns); -1 => not set; valid values: 800, 1600 and 3200</param>
        /// <param name="channelLongTrainingFieldType">channelLongTrainingFieldType[port] value corresponds to the Long Training Field Type</param>
        /// <param name="channelSpaceTimeBlockCoding">channelSpaceTimeBlockCoding[port] value corresponds to space time block coding</param>
        /// <param name="channelLinkDirection">channelLinkDirection[port] value corresponds to link direction</param> 
        /// <param name="channelPpduType">channelPpduType[port] value corresponds to channel PPDU Type </param> 
        /// <param name="channelForwardErrorCorrection">channelForwardErrorCorrection[port] value corresponds to channel FEC</param>
        /// <param name="channelDualCarrierModulation">channelDualCarrierModulation[port] value corresponds to channel DCM state</param>
        /// <param name="channelPeDisambiguity">channelPeDisambiguity[port] value corresponds to channel PE Disambiguity</param>
        /// <param name="ruPortMask">RU DUT RX Port Mask for OFDMA</param>
        /// <param name="ruChannelBandwidthHz">RU channel bandwidth in Hz. Valid values are 20e6, 40e6, 80e6, 160e6</param>
        /// <param name="ruTonePlan">String value that corresponds to the desired RU Tone Plan</param>    
        /// <param name="ruTxMacAddress">RU Transmitter MAC Address</param>   
        /// <param name="ruAssociationIdentifier">RU Association Identifier</param>
        /// <param name="ruSpatialStreamCount">RU number of space time streams</param>
        /// <param name="ruForwardErrorCorrection">RU forward error correction coding type</param>
        /// <param name="ruModulationCodingScheme">RU modulation and coding scheme</param>
        /// <param name="ruDualCarrierModulation">RU dual carrier modulation state</param>
        /// <param name="ruPowerBoostFactor">RU power boost factor</param>
        /// <param name="channelFreqHz">Array of frequencies (in Hz) for each port in the current test</param>
        /// <param name="channelPowerLevelDbm">Array of power levels (in dBm) for each port in the current test</param>
        /// <param name="vsaTriggerLevelOffsetDbr">Array of VSA Trigger level offsets</param>
        /// <param name="vsaAverages">Number of VSA averages to perform</param>
        /// <param name="channelEstimationMethod">Choice of Channel Estimation treatment method</param>
        /// <param name="cfoEstimationMethod">Choice of Carrier Frequency Error treatment method</param>
        /// <param name="channelEvmType">Chain or Stream</param>
        /// <param name="txPowerClass11p">Values of the 11P TX Power Class</param>
        /// <param name="maskLimitTableName">Names of the mask limit tables</param>
        /// <param name="chEvmDb">EVM measurement results for each port</param>
        /// <param name="chEvmMinDb">EVM measurement minimum values for each port</param>
        /// <param name="chEvmMaxDb">EVM measurement maximum values for each port</param>
        /// <param name="chEvmRateMbps">Raw data rate per spatial stream, R=MCS*NSS/T_symbol, Mbps - for each port</param>
        /// <param name="chAmpImbDb">Amplitude imbalance measurement results for each port</param>
        /// <param name="chPhaseImbDeg">Phase imbalance measurement results for each port</param>
        /// <param name="chCarrierFreqErrorPpm">CFO measurement results for each port</param>
        /// <param name="chSymbolClockErrorPpm">SCO measurement results for each port</param>
        /// <param name="chLoLeakageDbc">DC offset measurement results for each port</param>
        /// <param name="chAvgTxPowerDbm">TX power measurement results for each port</param>
        /// <param name="chAvgTxPowerMinDbm">TX power measurement minimum values for each port</param>
        /// <param name="chAvgTxPowerMaxDbm">TX power measurement maximum values for each port</param>
        /// <param name="chPeakTxPowerDbm">Peak power measurement results for each port</param>
        /// <param name="chPeakTxPowerMinDbm">Peak power measurement minimum values for each port</param>
        /// <param name="chPeakTxPowerMaxDbm">Peak power measurement maximum values for each port</param>
        /// <param name="chSpectralMaskMarginsViolationPct">MASK measurement results for each port (margin or % violation)</param>
        /// <param name="chSpectralFlatnessSubcarrierNumber">List of signed integers that correspond to the subcarrier index of the reported flatness value</param>
        /// <param name="chSpectralFlatnessDb">List of magnitudes (in dB) in ascending order by subcarrier index</param>
        /// <param name="errorQueue">Tester error queue entries collected before and after the test</param>
        public void TxMeasureWlanCh(
            int phyIdentifier,
            TxWlanMeasurement testSelection,
            UInt32 dutPortMask,
            WLAN_STANDARD[] wlanStandard, 
            double[] channelBandwidthHz, 
            UInt32[] channelPortBonding, 
            int[] channelModulationCodingScheme,
            int[] channelStreamCount,
            double[] channelGuardIntervalUsec, 
            int[] channelLongTrainingFieldType, 
            bool[] channelSpaceTimeBlockCoding,
            LINK_DIRECTION[] channelLinkDirection,
            PPDU_TYPE[] channelPpduType,
            FORWARD_ERROR_CORRECTION[] channelForwardErrorCorrection,
            bool[] channelDualCarrierModulation, 
            bool[] channelPeDisambiguity,
            UInt32 ruPortMask,
            double[] ruChannelBandwidthHz,
            string[] ruTonePlan,
            string[] ruTxMacAddress,
            UInt32[] ruAssociationIdentifier,
            int[] ruSpatialStreamCount,
            CodingType[] ruForwardErrorCorrection,
            int[] ruModulationCodingScheme,
            bool[] ruDualCarrierModulation,
            double[] ruPowerBoostFactor,
            double[] channelFreqHz,
            double[] channelPowerLevelDbm,
            double[] vsaTriggerLevelOffsetDbr,
            int[] vsaAverages,
            ChannelEstimationOption[] channelEstimationMethod,
            CfoEstimationOption[] cfoEstimationMethod,
            ChainOrStream[] channelEvmType,
            WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p,
            string[] maskLimitTableName,
            out double[] chEvmDb,
            out double[] chEvmMinDb,
            out double[] chEvmMaxDb,
            out double[] chEvmRateMbps,
            out double[] chAmpImbDb,
            out double[] chPhaseImbDeg,
            out double[] chCarrierFreqErrorPpm,
            out double[] chSymbolClockErrorPpm,
            out double[] chLoLeakageDbc,
            out double[] chAvgTxPowerDbm,
            out double[] chAvgTxPowerMinDbm,
            out double[] chAvgTxPowerMaxDbm,
            out double[] chPeakTxPowerDbm,
            out double[] chPeakTxPowerMinDbm,
            out double[] chPeakTxPowerMaxDbm,
            out double[] chSpectralMaskMarginsViolationPct,
            out int[] chSpectralFlatnessSubcarrierNumber,
            out double[] chSpectralFlatnessDb,
            out string[] errorQueue)
        {
            if (_scpiTraceEnabled) Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanCh(): called");

            if (testSelection == TxWlanMeasurement.none)
            {
                throw new WCNCustomException("TxMeasureWlanCh() failed: NO test selected");
            }
            // Both queues start empty rather than null so the catch block can read their Length
            // even when the failure happens before SetVsaPortMask fills the pre-test queue.
            string[] vsaErrorQueuePreTest = new string[] {};
            string[] vsaErrorQueuePostTest = new string[] { };

            #region Set default values to arrays with size = zero
            // Trigger method arrays are passed empty, leaving the trigger choice to the
            // configuration routine's defaults.
            int[] ruTriggerMethod = new int[] { };
            int[] chTriggerMethod = new int[] { };
            #endregion
            
            try
            {
                #region Validate initial input parameters
                // A zero mask selects no port, so nothing could be configured or fetched; rejected
                // before any instrument traffic.
                if (dutPortMask == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: No specified DUT TX ports, port mask = zero (0)");
                }
                if (wlanStandard == null || wlanStandard.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: wlanStandard array size = zero (0)");
                }
                if (channelPortBonding == null || channelPortBonding.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: channelPortBonding array size = zero (0)");
                }
                if (channelFreqHz == null || channelFreqHz.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: channelFreqHz array size = zero (0)");
                }
                if (channelEstimationMethod == null || channelEstimationMethod.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: channelEstimationMethod array size = zero (0)");
                }
                if (cfoEstimationMethod == null || cfoEstimationMethod.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: cfoEstimationMethod array size = zero (0)");
                }
                if (channelEvmType == null || channelEvmType.Length == 0)
                {
                    throw new WCNCustomException("TxMeasureWlanCh() failed: channelEvmType array size = zero (0)");
                }
                if (maskLimitTableName == null || maskLimitTableName.Length == 0)
                {
                    // A missing table list is normalised to an empty array so later calls that
                    // take it never see null.
                    maskLimitTableName = new string[] { };
                }

                #endregion
                //*************************************************************************************

                #region  Validate wlan standard across all ports
                int maskTotalCount = MaskTotalCount(dutPortMask);
                // Pads wlanStandard so it can be indexed up to maskTotalCount, letting a single
                // entry serve every enabled port before the bit loop reads wlanStandard[n].
                FillArrayElements(maskTotalCount, ref wlanStandard);

                // Both suffixes default to empty, so non-AX standards query the plain result
                // nodes; the pair is passed to every fetch call below.
                string[] thisStr = new string[2] { "", "" };
                // Only ports whose bit is set in dutPortMask are inspected; any one AX port
                // switches the whole measurement to the ":FBW"/":FBWidth" query suffixes, and it
                // stays switched even if later ports are non-AX.
                for (int n = 0; n < maskTotalCount; ++n)
                {
                    if ((dutPortMask >> n & 1) != 0)
                    {
                        string wlanStandardnamestring = wlanStandard[n].ToString();
                        if (wlanStandardnamestring.Contains("AX"))
                        {
                            thisStr = new string[2] { ":FBW", ":FBWidth" };
                        }
                    }
                }
                #endregion

                //*** Validate Input Parameters for Test Selection ***
                string testSelectionName = testSelection.ToString().ToUpper();

                // Build the MBA and Expected Test Methodology settings with respect to the selected test methodology
                StringBuilder testMethodologyConfigString = new StringBuilder();
                bool expectedTestEvm, expectedTestPower, expectedTestMask, expectedTestFlatness;
                GetTxMeasureWlanTestMethodologies(testSelection, out expectedTestEvm, out expectedTestPower, out expectedTestMask, out expectedTestFlatness);
                AppendWlanTestMethodologyConfiguration(testMethodologyConfigString, dutPortMask, expectedTestEvm, expectedTestPower, expectedTestMask, expectedTestFlatness, maskLimitTableName);

                //*** Configure Measurement Parameters ***
                StringBuilder estimationMethodsConfigString = new StringBuilder();
                // Estimation-method configuration is only built for EVM tests; for other
                // selections the string stays empty and the two method arrays are not padded.
                if (testSelectionName.Contains("EVM"))
                {
                    FillArrayElements(maskTotalCount, ref channelEstimationMethod);
                    FillArrayElements(maskTotalCount, ref cfoEstimationMethod);
                    AppendWlanAxEstimationMethodsConfiguration(estimationMethodsConfigString, dutPortMask, channelEstimationMethod, cfoEstimationMethod);
                }
                //*************************************************************************************

                //* Indicate that there is no valid configuration yet.
                WlanConfigurationParameters.validConfigurationTx[phyIdentifier] = false;
                // Both flags are cleared before touching the instrument, so if configuration or
                // the fetch throws, the PHY is left marked as having neither a valid configuration
                // nor a valid measurement.
                WlanConfigurationParameters.validMeasurementTx[phyIdentifier] = false;

                int[] chanSpatialMapping = new int[] { };
                int[] chanStreamCyclicDelay = new int[] { };
                int[] chanStreamLength = new int[] { };

                // Choose the port to be VSA
                SetVsaPortMask(dutPortMask, "TxMeasureWlanCh PRE-TEST", out vsaErrorQueuePreTest, ":WLAN");

                // Prepare VSA parameters and start measurement - Includes WARP & VSA configuration
                ConfigureVsaWlanOfdmaMeasurement(testMethodologyConfigString, estimationMethodsConfigString,
                                    dutPortMask, wlanStandard, channelBandwidthHz, channelPortBonding, channelModulationCodingScheme,
                                    channelStreamCount, channelGuardIntervalUsec, channelLongTrainingFieldType, channelSpaceTimeBlockCoding,
                                    channelLinkDirection, channelPpduType, channelForwardErrorCorrection, channelDualCarrierModulation, channelPeDisambiguity,
                                    chanSpatialMapping, chanStreamCyclicDelay, chanStreamLength,
                                    ruPortMask, ruTonePlan, ruTxMacAddress, ruAssociationIdentifier, ruSpatialStreamCount, 
                                    ruForwardErrorCorrection, ruModulationCodingScheme, ruDualCarrierModulation, ruPowerBoostFactor,
                                    chTriggerMethod, ruTriggerMethod, channelFreqHz, channelPowerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, 
                                    txPowerClass11p, new double[] { });

                //* Indicate that the configuration is valid.
                WlanConfigurationParameters.validConfigurationTx[phyIdentifier] = true;
                
                // The configuration flag is set before the fetch so a capture failure still
                // records that the instrument was configured while the measurement flag stays
                // false.
                InitiateFetchVsaData();

                //* Indicate that the measurement is valid.
                WlanConfigurationParameters.validMeasurementTx[phyIdentifier] = true;

                //*** Get OFDMA Measurements ***
                if (testSelectionName.Contains("EVM"))
                {
                    // EVM statistics also return average power, which is why the EVM path fills
                    // chAvgTxPowerDbm without a separate power fetch; the first port's standard is
                    // used for every port.
                    GetEvmPowerStatistics(channelEvmType, out chEvmDb, out chEvmMinDb, out chEvmMaxDb, out chEvmRateMbps, out chAvgTxPowerDbm,
                                    out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, thisStr, wlanStandard[0].ToString(), dutPortMask);
                    GetEvmTxQualityBitMask(out chCarrierFreqErrorPpm, out chSymbolClockErrorPpm, out chAmpImbDb,
                                    out chLoLeakageDbc, out chPhaseImbDeg, thisStr, wlanStandard[0].ToString(), dutPortMask, 0);
                    // Peak power is fetched with an empty sub-node and index 0 on both the EVM and
                    // POWER paths.
                    GetWlanPowerPeak(out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, thisStr, "", 0);
                }
                #region Power/Mask/Flatness Measurements
                else
                {
                    // Non-EVM selections still return empty, non-null arrays for every impairment
                    // output so callers can test Length without a null check.
                    chEvmDb = new double[] { };
                    chEvmMinDb = new double[] { };
                    chEvmMaxDb = new double[] { };
                    chEvmRateMbps = new double[] { };
                    chAmpImbDb = new double[] { };
                    chPhaseImbDeg = new double[] { };
                    chCarrierFreqErrorPpm = new double[] { };
                    chSymbolClockErrorPpm = new double[] { };
                    chLoLeakageDbc = new double[] { };

                    if (testSelectionName.Contains("POWER"))
                    {
                        GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, thisStr);
                        GetWlanPowerPeak(out chPeakTxPowerDbm, out chPeakTxPowerMinDbm, out chPeakTxPowerMaxDbm, thisStr, "", 0);
                    }
                    else
                    {
                        // Neither EVM nor POWER selected: power outputs are emptied here, and the
                        // 80p80 mask and flatness steps below rely on Length == 0 to detect this
                        // and fetch power themselves.
                        chAvgTxPowerDbm = new double[] {};
                        chAvgTxPowerMinDbm = new double[] { };
                        chAvgTxPowerMaxDbm = new double[] { };
                        chPeakTxPowerDbm = new double[] { };
                        chPeakTxPowerMinDbm = new double[] { };
                        chPeakTxPowerMaxDbm = new double[] { };
                    }
                }

                // Either word in the selection name enables the mask fetch, so any selection
                // naming MASK or MARGIN gets mask results whatever else it contains.
                if (testSelectionName.Contains("MASK") || testSelectionName.Contains("MARGIN"))
                {
                    // The RU-unit suffix check is made against thisStr[1], which this method only
                    // ever sets to "" or ":FBWidth", so as written the mask is always fetched
                    // here; the else branch is reached only if thisStr is assigned ":RUNit"
                    // elsewhere.
                    if (thisStr[1] != ":RUNit") //For details about this check, see B46244: WLAN WCN - Only VSA FW controlled RU measurements are tolerant to RU port changes per test
                    {
                        GetMaskMargins(out chSpectralMaskMarginsViolationPct, out double[][] lowerMask, out double[][] upperMask, out double[] subcarrierSpacing, out double[] datarate, thisStr, true, false);

                        // An 80p80 mask combine needs per-port average power; it is fetched here
                        // only when neither the EVM nor the POWER path already produced it.
                        if ((wlanStandard[0].ToString().ToUpper().Contains("80P80"))
                            && ((chAvgTxPowerDbm.Length == 0)))
                        {
                            GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, thisStr);
                        }

                        //For 80p80 mode, we need to integrate mask% & power across both segments
                        Combine80p80Masks(dutPortMask, wlanStandard, channelPortBonding, channelFreqHz, ref chAvgTxPowerDbm, ref chSpectralMaskMarginsViolationPct, ref lowerMask, ref upperMask);
                    }
                    else
                    {
                        chSpectralMaskMarginsViolationPct = new double[] { };
                    }
                }
                else
                {
                    chSpectralMaskMarginsViolationPct = new double[] { };
                }

                // Flatness runs independently of the EVM/POWER branch; the power refetch inside
                // only happens when POWER was requested but the power outputs are still empty.
                if (testSelectionName.Contains("FLATNESS"))
                {
                    GetSpectralFlatness(out chSpectralFlatnessSubcarrierNumber, out chSpectralFlatnessDb, thisStr);

                    if (testSelectionName.Contains("POWER") && (chAvgTxPowerDbm.Length == 0))
                    {
                        GetWlanPowerAvg(out chAvgTxPowerDbm, out chAvgTxPowerMinDbm, out chAvgTxPowerMaxDbm, thisStr);
                    }
                }
                else
                {
                    chSpectralFlatnessDb = new double[] { };
                    chSpectralFlatnessSubcarrierNumber = new int[] { };
                }
                #endregion

                // Reads the tester error queue after all fetches, waiting up to 5000 for the
                // reply, so instrument errors raised by the measurement are reported with the
                // results.
                SendCommandGetErrorQueue(new StringBuilder(), "TxMeasureWlanCh POST-TEST", out vsaErrorQueuePostTest, 5000, ":WLAN");

                // The returned queue is the pre-test entries followed by the post-test entries;
                // e.g. 2 pre and 3 post give 5 entries with post-test starting at index 2.
                int sizeofErrorPreTest = vsaErrorQueuePreTest.Length;
                errorQueue = new string[sizeofErrorPreTest + vsaErrorQueuePostTest.Length];

                Array.Copy(vsaErrorQueuePreTest, 0, errorQueue, 0, sizeofErrorPreTest);
                Array.Copy(vsaErrorQueuePostTest, 0, errorQueue, sizeofErrorPreTest, vsaErrorQueuePostTest.Length);

                //* Configuration Parameters which do NOT change from one band to another and can be read back after
                //* disconnecting from the tester.
                int[] slot = new int[1];

                // The used settings are stored only after a full successful run, so a failed call
                // leaves the previously stored configuration for this PHY unchanged.
                SetStaticConfigurationParametersTx(phyIdentifier, testSelection, dutPortMask, wlanStandard, channelBandwidthHz,
                            channelPortBonding, channelModulationCodingScheme, channelStreamCount, channelGuardIntervalUsec,
                            channelLongTrainingFieldType, channelSpaceTimeBlockCoding, channelLinkDirection, channelPpduType,
                            channelForwardErrorCorrection, channelDualCarrierModulation,
                            ruPortMask, ruChannelBandwidthHz, ruTonePlan, ruTxMacAddress, ruSpatialStreamCount,
                            ruForwardErrorCorrection, ruModulationCodingScheme, ruDualCarrierModulation, ruPowerBoostFactor,
                            channelFreqHz, channelPowerLevelDbm, vsaTriggerLevelOffsetDbr, vsaAverages, slot, channelEstimationMethod,
                            cfoEstimationMethod, channelEvmType, txPowerClass11p, maskLimitTableName);
            }
            catch (Exception ex)
            {
                // This function tries to gather as much debugging information as it can before throwing the exception (as opposed to throwing the exception at the first error possible)
                // Consequently this section needs to be able to devine the state of the return data parameters
                if (vsaErrorQueuePreTest.Length > 0)
                {
                    // If the failure came before the post-test read, only the pre-test entries are
                    // returned; both are merged otherwise, in the same order as the success path.
                    if (vsaErrorQueuePostTest == null || vsaErrorQueuePostTest.Length == 0)
                    {
                        errorQueue = vsaErrorQueuePreTest;
                    }
                    else
                    {
                        int sizeofErrorPreTest = vsaErrorQueuePreTest.Length;
                        errorQueue = new string[sizeofErrorPreTest + vsaErrorQueuePostTest.Length];

                        Array.Copy(vsaErrorQueuePreTest, 0, errorQueue, 0, sizeofErrorPreTest);
                        Array.Copy(vsaErrorQueuePostTest, 0, errorQueue, sizeofErrorPreTest, vsaErrorQueuePostTest.Length);
                    }
                }
                else
                {
                    // With no pre-test entries any post-test entries are dropped and an empty
                    // queue is returned.
                    errorQueue = new string[0] {};
                }
                
                // The original exception text, including its stack, is embedded in the message;
                // the other out parameters are not assigned on this path because the method always
                // rethrows.
                throw new WCNCustomException("TxMeasureWlanCh() failed: " + ex);
            }
        }
        #endregion 

    }
    #endregion
}
