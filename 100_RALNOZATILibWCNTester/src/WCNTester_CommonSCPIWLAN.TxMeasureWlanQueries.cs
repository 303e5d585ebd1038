/*
 * Reads back the results of a WLAN transmit measurement from the tester over SCPI through three
 * query methods: whole-channel results, spectral mask margins and traces, and per-resource-unit
 * OFDMA results. Each method first checks per-PHY flags that a Tx configuration and a measurement
 * exist. It then reloads the stored Tx configuration, picks a SCPI suffix pair from the standards
 * on the enabled DUT ports, and sets the analyzer port mask. After that it runs only the queries
 * whose keyword appears in the upper-cased test selection name and returns empty arrays for the
 * rest. Error queue entries read after the port mask step and after the queries are joined into
 * errorQueue, on failure as well.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using RALNOZA.TILib.PowerMeter;

namespace RALNOZA.TILib.WCNTester
{
    public partial class WCNTester_CommonSCPIWLAN : WCNTester_CommonSCPICommon, IWCNTesterInterface_SCPI, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester
    {
        #region API: IWCNTesterInterface_SCPI
        /// <summary>
        /// Returns the stored channel configuration, from testSelection through channelEvmType,
        /// together with EVM, IQ impairment, frequency error, average and peak power, mask
        /// violation and spectral flatness results. The measured outputs are filled according to
        /// keywords in the selection name: EVM, otherwise POWER, then MASK or MARGIN, then
        /// FLATNESS. On a normal return every measured output is assigned, and an empty array marks
        /// a group that was not queried.
        /// </summary>
        public void TxMeasureWlanQueryChannels(int phyIdentifier, out TxWlanMeasurement testSelection,
                                               out uint dutPortMask, 
                                               out WLAN_STANDARD[] wlanStandard, 
                                               out double[] channelBandwidthHz, 
                                               out uint[] channelPortBonding, 
                                               out double[] channelFreqHz, 
                                               out double[] channelPowerLevelDbm,
                                               out ChainOrStream[] channelEvmType, 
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
            // The trace line is written only when both the class flag is on and the switch is at
            // Info level.
            if (_scpiTraceEnabled)
                 Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanQueryChannels(): called");

             // These guards run before the try block. Their exceptions therefore reach the caller
             // without the "failed: " wrapping, and errorQueue is left unassigned. Configuring a
             // PHY without running a measurement still fails at the second check.
             if ( ! WlanConfigurationParameters.validConfigurationTx[phyIdentifier]) 
                  throw new WCNCustomException("TxMeasureWlanQueryChannels() failed: NO configuration to query");

             if ( ! WlanConfigurationParameters.validMeasurementTx[phyIdentifier]) 
                  throw new WCNCustomException("TxMeasureWlanQueryChannels() failed: NO measurement to query");

             int stationId;
             int numPortsUsed;
             uint analyzerChannelMask;

             // The _Ignored locals only absorb outputs of GetStaticConfigurationParametersTx that
             // this query does not return. The out list must still be complete and in the callee's
             // order.
             int[] chTunerBand_Ignored;
             int[] operatingBandList;
             double[] frequencyMhzList_Ignored;
             int[] operatingChannelList;
             bool[] directConversion_Ignored;
             LINK_DIRECTION[] linkDirection_Ignored;
             PPDU_TYPE[] ppduType_Ignored;
             FORWARD_ERROR_CORRECTION[] fecCoding_Ignored;
             bool[] mapTxOnAnalyzer_Ignored;
             uint portBondingMask_Ignored;
             double[] relPowerLevelDb_Ignored;
             string[] waveformFileName_Ignored;
             string[] addWaveformFileName_Ignored;
             int[] reTones_Ignored;
             CodingType[] codingType_Ignored;
             int[] dataPpduLength_Ignored;
             bool[] cbwOnPrimary_Ignored;
             double[] cbwCenterOffsetMhz_Ignored;
             double[] preTimeDelayMax_Ignored;
             int[] inputPspduNss_Ignored;
             int[] inputPspduCbw_Ignored;
             ChannelEstimationOption[] chanEstimationOption_Ignored;
             CfoEstimationOption[] cfoEstimationOption_Ignored;
             WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p_Ignored;
             string[] maskLimitTableName_Ignored;

             // ---------------------------------------------------------------
             GetStaticConfigurationParametersTx(phyIdentifier, 
                                                out stationId, out numPortsUsed, 
                                                out analyzerChannelMask, 
                                                out testSelection,
                                                out dutPortMask, 
                                                out wlanStandard,
                                                out channelBandwidthHz, 
                                                out channelPortBonding,  
                                                out chTunerBand_Ignored,
                                                out operatingBandList,  
                                                out frequencyMhzList_Ignored,
                                                out operatingChannelList,
                                                out directConversion_Ignored,
                                                out linkDirection_Ignored,  
                                                out ppduType_Ignored,
                                                out fecCoding_Ignored,          
                                                out mapTxOnAnalyzer_Ignored,
                                                out portBondingMask_Ignored,                    
                                                out relPowerLevelDb_Ignored,
                                                out waveformFileName_Ignored,
                                                out addWaveformFileName_Ignored,
                                                out reTones_Ignored,   
                                                out codingType_Ignored,  
                                                out dataPpduLength_Ignored,
                                                out cbwOnPrimary_Ignored,
                                                out cbwCenterOffsetMhz_Ignored,
                                                out channelFreqHz,
                                                out channelPowerLevelDbm,
                                                out preTimeDelayMax_Ignored,
                                                out inputPspduNss_Ignored,
                                                out inputPspduCbw_Ignored,
                                                out chanEstimationOption_Ignored,
                                                out cfoEstimationOption_Ignored,
                                                out channelEvmType,
                                                out txPowerClass11p_Ignored,
                                                out maskLimitTableName_Ignored);

            // Both arrays start empty so the catch block can read errorBeforeMethod.Length even
            // when the failure comes before SetVsaPortMask assigns it. In that case errorQueue
            // ends up empty.
            var errorBeforeMethod = new string[] {};
            var errorAfterMethod  = new string[] {};
            int mySignalStandardCount;
            string myUpperSCPIStd;
            string[] mySCPIBand;
            int standardIndex;
            string myCurrentSignalStandard;
            // ---------------------------------------------------------------
            double[][] maskMarginsDbr = null;
            double[][] maskMarginsFreqHz = null;
            double[] maskMarginsStartFreq = null;
            double[] maskMarginsStopFreq = null;
            // ---------------------------------------------------------------
            try
            {
                // ----------------------------
                mySignalStandardCount = MaskTotalCount(dutPortMask);
                // Runs before wlanStandard is indexed by port position in the loop below, using
                // the count that MaskTotalCount derives from dutPortMask.
                FillArrayElements(mySignalStandardCount, ref wlanStandard);
                // ----------------------------
                mySCPIBand = new string[] { "", "" };
                // The suffix pair defaults to two empty strings and switches to the FBW forms when
                // an enabled position's standard name contains AX. The pair is then handed to
                // every query helper below. Only positions below mySignalStandardCount are
                // examined, and the loop stops at the first match.
                for (standardIndex = 0; standardIndex < mySignalStandardCount; standardIndex++)
                {
                     // Bit n of dutPortMask enables position n. For example, with mask 0b101 and a
                     // count of 3, positions 0 and 2 are checked and position 1 is skipped.
                     if ( ( (dutPortMask >> standardIndex) & 1u) != 0u) 
                     {
                          myCurrentSignalStandard = wlanStandard[standardIndex].ToString();
                          // This is a case-sensitive substring match on the enum member name, so
                          // any standard whose name contains AX selects the FBW pair.
                          if ( myCurrentSignalStandard.Contains("AX")) 
                          {
                               mySCPIBand = new string[] { ":FBW", ":FBWidth" }; 
                               break;
                          }
                     }
                } 
                // ----------------------------
                myUpperSCPIStd = testSelection.ToString().ToUpper();
                // ----------------------------
                SetVsaPortMask(dutPortMask, "TxMeasureWlanQueryChannels PRE-TEST", out errorBeforeMethod);
                // ----------------------------
                // EVM (rms and peak), params, carrier freq error, symbol clock error, power
                // ----------------------------
                if (myUpperSCPIStd.Contains("EVM"))
                {
                    // The EVM path reads average power together with the EVM statistics. Like the
                    // two calls after it, this overload also receives the name of wlanStandard[0]
                    // and the port mask, whatever bits dutPortMask has set; the POWER branch uses
                    // shorter overloads that take only the suffix pair.
                    GetEvmPowerStatistics(channelEvmType, 
                                          out chEvmDb, 
                                          out chEvmMinDb, 
                                          out chEvmMaxDb, 
                                          out chEvmRateMbps,
                                          out chAvgTxPowerDbm, 
                                          out chAvgTxPowerMinDbm, 
                                          out chAvgTxPowerMaxDbm, 
                                          mySCPIBand, 
                                          wlanStandard[0].ToString(), 
                                          dutPortMask);

                    // Carrier frequency error, symbol clock error, amplitude and phase imbalance,
                    // and LO leakage all come from this one call. Only channelFreqHz[0] is passed,
                    // so a single frequency serves every port.
                    GetEvmTxQualityBitMask(out chCarrierFreqErrorPpm, 
                                           out chSymbolClockErrorPpm,
                                           out chAmpImbDb, 
                                           out chLoLeakageDbc, 
                                           out chPhaseImbDeg, 
                                           mySCPIBand, 
                                           wlanStandard[0].ToString(), 
                                           dutPortMask, 
                                           channelFreqHz[0]);

                    // Peak power is also read in the EVM path, so an EVM selection returns both
                    // average and peak power even without POWER in the name.
                    GetWlanPowerPeak(out chPeakTxPowerDbm, 
                                     out chPeakTxPowerMinDbm, 
                                     out chPeakTxPowerMaxDbm, 
                                     mySCPIBand, 
                                     wlanStandard[0].ToString(), 
                                     dutPortMask);
                }
                else
                {
                    // Without EVM, the EVM and IQ quality outputs get empty arrays. C# requires
                    // every out parameter to be assigned before a normal return.
                    chEvmDb                   = new double[] {  }; 
                    chEvmMinDb                = new double[] {  }; 
                    chEvmMaxDb                = new double[] {  }; 
                    chEvmRateMbps             = new double[] {  }; 
                    chAmpImbDb                = new double[] {  }; 
                    chPhaseImbDeg             = new double[] {  }; 
                    chCarrierFreqErrorPpm     = new double[] {  }; 
                    chSymbolClockErrorPpm     = new double[] {  }; 
                    chLoLeakageDbc            = new double[] {  }; 

                    // POWER is tested only when EVM is absent, because the EVM path has already
                    // filled average and peak power.
                    if (myUpperSCPIStd.Contains("POWER")) 
                    {
                         // These power overloads take only the suffix pair, with no standard name
                         // or port mask.
                         GetWlanPowerAvg( out chAvgTxPowerDbm, 
                                          out chAvgTxPowerMinDbm, 
                                          out chAvgTxPowerMaxDbm, 
                                          mySCPIBand);

                         GetWlanPowerPeak(out chPeakTxPowerDbm, 
                                          out chPeakTxPowerMinDbm, 
                                          out chPeakTxPowerMaxDbm, 
                                          mySCPIBand);


                    }
                    else
	                {
                        // When neither EVM nor POWER is selected, the power outputs are empty. The
                        // 80p80 and flatness steps below detect this through Length == 0.
                        chAvgTxPowerDbm           = new double[] {  }; 
                        chAvgTxPowerMinDbm        = new double[] {  }; 
                        chAvgTxPowerMaxDbm        = new double[] {  }; 
                        chPeakTxPowerDbm          = new double[] {  }; 
                        chPeakTxPowerMinDbm       = new double[] {  }; 
                        chPeakTxPowerMaxDbm       = new double[] {  }; 
                    }
                }

                // ----------------------------
                // Mask Margins
                // ----------------------------
                if (myUpperSCPIStd.Contains("MASK") || myUpperSCPIStd.Contains("MARGIN")) 
                {
                    // Mask margins are read regardless of the EVM or POWER choice. The endpoint
                    // start and stop frequencies go only into locals here.
                    GetMaskMargins(out chSpectralMaskMarginsViolationPct,
                                    out maskMarginsDbr,
                                    out maskMarginsFreqHz,
                                    out maskMarginsStartFreq,
                                    out maskMarginsStopFreq,
                                    mySCPIBand);

                    // Combine80p80Masks takes average power by ref. So when the name of the first
                    // standard contains 80P80 (case-insensitive after ToUpper) and no earlier
                    // branch produced average power, it is read here. chAvgTxPowerDbm is assigned
                    // on every path above, so its Length can be read.
                    if ( ( wlanStandard[0].ToString().ToUpper().Contains("80P80") ) && ( chAvgTxPowerDbm.Length == 0 ) )
                    {
                        GetWlanPowerAvg(out chAvgTxPowerDbm,
                                        out chAvgTxPowerMinDbm,
                                        out chAvgTxPowerMaxDbm,
                                        mySCPIBand);
                    }

                    // Called for every mask query, whatever the standard. It takes the average
                    // power, violation percentage and margin arrays by ref, so it can replace them
                    // using the port mask, bonding and channel frequencies.
                    Combine80p80Masks(dutPortMask, 
                                    wlanStandard, 
                                    channelPortBonding, 
                                    channelFreqHz, 
                                    ref chAvgTxPowerDbm, 
                                    ref chSpectralMaskMarginsViolationPct, 
                                    ref maskMarginsDbr,
                                    ref maskMarginsFreqHz);
                }
                else
                {
                    // With no mask keyword, the mask output and locals are emptied so the out
                    // parameter is assigned.
                    chSpectralMaskMarginsViolationPct = new double[] { }; 
                    maskMarginsDbr = new double[][] { };
                    maskMarginsFreqHz = new double[][] { };
                    maskMarginsStartFreq = new double[] { };
                    maskMarginsStopFreq = new double[] { };
                }

                // ----------------------------
                // Spectral Flatness data
                // ----------------------------
                if (myUpperSCPIStd.Contains("FLATNESS"))
                {
                    // Subcarrier numbers and flatness values come from this one call using the
                    // same suffix pair.
                    GetSpectralFlatness(out chSpectralFlatnessSubcarrierNumber, 
                                        out chSpectralFlatnessDb,
                                        mySCPIBand); 

                    // Average power is read again only for POWER selections whose earlier reads
                    // left it empty. FLATNESS on its own never triggers a power query.
                    if ( (myUpperSCPIStd.Contains("POWER")) && (chAvgTxPowerDbm.Length == 0) )
                    {
                         GetWlanPowerAvg(out chAvgTxPowerDbm, 
                                         out chAvgTxPowerMinDbm, 
                                         out chAvgTxPowerMaxDbm,
                                         mySCPIBand);
                    }
                }
                else
                {
                    // Without FLATNESS, both flatness outputs are empty so callers see no stale
                    // data.
                    chSpectralFlatnessDb = new double[] { };
                    chSpectralFlatnessSubcarrierNumber = new int[] {  };
                }

                // ---------------------------------------------------------------
                // Read error queue
                // ---------------------------------------------------------------
                SendCommandGetErrorQueue(new StringBuilder(), "TxMeasureWlanQueryChannels POST-TEST", out errorAfterMethod);

                // ----------------------
                // Error Queue             
                // ----------------------
                var myBeforeErrorCount = errorBeforeMethod.Length;
                // Pre-test entries come first, then post-test ones. With 2 errors from
                // SetVsaPortMask and 1 from the final read, errorQueue has 3 entries and the
                // post-test one sits at index 2.
                errorQueue = new string[myBeforeErrorCount + errorAfterMethod.Length];
                System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                  , myBeforeErrorCount);
                // Array.Copy with a length of 0 copies nothing, so an empty pre-test or post-test
                // list needs no special case.
                System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount , errorAfterMethod.Length);
            }
            catch (Exception exp) 
            {
                // ----------------
                if (errorBeforeMethod.Length != 0)
                {
                    // On failure the pre-test errors are kept, and post-test errors are appended
                    // only if that read produced any. errorQueue is empty whenever
                    // errorBeforeMethod is empty. Out parameters alias the caller's variable, so
                    // this queue stays visible to the caller despite the throw that follows.
                    if ( (errorAfterMethod == null) || (errorAfterMethod.Length == 0) )
                         errorQueue = errorBeforeMethod;
                    else
                    {
                        var myBeforeErrorCount2 = errorBeforeMethod.Length;
                        errorQueue = new string[myBeforeErrorCount2 + errorAfterMethod.Length];
                        System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                   , myBeforeErrorCount2 );
                        System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount2 , errorAfterMethod.Length);
                    }
                }
                else
                {
                    // The original exception is then wrapped in a WCNCustomException whose message
                    // includes exp.ToString(), so the inner type, message and stack trace are
                    // carried along.
                    errorQueue = new string[] { };
                }

                // ----------------
                throw new WCNCustomException("TxMeasureWlanQueryChannels() failed: " + exp); 
            }
        }

        /// <summary>
        /// Returns the stored configuration, including the txPowerClass11p and maskLimitTableName
        /// values, together with average power, mask violation percentages, per-segment margins
        /// with endpoint frequencies, and optional mask traces. wlanRemoveInBandSegments is
        /// forwarded to GetMaskMargins. The selection name must contain MASK or MARGIN, or the
        /// method fails inside the try.
        /// </summary>
        public void TxMeasureWlanQueryMargins(int phyIdentifier, 
                                              out TxWlanMeasurement testSelection,
                                              out uint dutPortMask, 
                                              out WLAN_STANDARD[] wlanStandard, 
                                              out double[] channelBandwidthHz, 
                                              out uint[] channelPortBonding, 
                                              out double[] channelFreqHz, 
                                              out double[] channelPowerLevelDbm,
                                              out ChainOrStream[] channelEvmType,
                                              out WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p, 
                                              out string[] maskLimitTableName,
                                              out double[] chAvgTxPowerDbm, 
                                              out double[] chAvgTxPowerMinDbm, 
                                              out double[] chAvgTxPowerMaxDbm,
                                              out double[] chSpectralMaskMarginsViolationPct, 
                                              out double[][] chSpectralMaskMarginsDbr, 
                                              out double[][] chSpectralMaskMarginsFreqHz, 
                                              out double[] chSpectralMaskMarginsEndpointStartFreqHz, 
                                              out double[] chSpectralMaskMarginsEndpointStopFreqHz, 
                                              out double[][] chSpectralMaskTracePowerDbm, 
                                              out double[][] chSpectralMaskTraceFreqHz, 
                                              out double[][] chSpectralMaskTraceLimit, 
                                              out string[] errorQueue, 
                                              bool wlanRemoveInBandSegments = true)
        {
            // Uses the same trace gating as the other query methods: class flag plus Info level on
            // the switch.
            if (_scpiTraceEnabled)
                 Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanQueryMargins(): called");

             // These guards fail before the try. They leave every out parameter, errorQueue
             // included, unassigned, and their messages are not wrapped.
             if ( ! WlanConfigurationParameters.validConfigurationTx[phyIdentifier]) 
                 throw new WCNCustomException("TxMeasureWlanQueryMargins() failed: NO configuration to query");
             
             if ( ! WlanConfigurationParameters.validMeasurementTx[phyIdentifier]) 
                  throw new WCNCustomException("TxMeasureWlanQueryMargins() failed: NO measurement to query");

             int stationId;
             int numPortsUsed;
             uint analyzerChannelMask;

             // Here the _Ignored locals absorb only the settings this query does not return.
             // txPowerClass11p and maskLimitTableName go straight from the configuration reader to
             // the caller.
             int [] chTunerBand_Ignored;
             int [] operatingBandList;
             double [] frequencyMhzList_Ignored;
             int [] operatingChannelList;
             bool[] directConversion_Ignored;
             LINK_DIRECTION [] linkDirection_Ignored;
             PPDU_TYPE [] ppduType_Ignored;
             FORWARD_ERROR_CORRECTION[] fecCoding_Ignored;
             bool [] mapTxOnAnalyzer_Ignored;
             uint portBondingMask_Ignored;
             double [] relPowerLevelDb_Ignored;
             string [] waveformFileName_Ignored;
             string [] addWaveformFileName_Ignored;
             int [] reTones_Ignored;
             CodingType[] codingType_Ignored;
             int [] dataPpduLength_Ignored;
             bool[] cbwOnPrimary_Ignored;
             double[] cbwCenterOffsetMhz_Ignored;
             double[] preTimeDelayMax_Ignored;
             int[] inputPspduNss_Ignored;
             int[] inputPspduCbw_Ignored;
             ChannelEstimationOption[] chanEstimationOption_Ignored;
             CfoEstimationOption[] cfoEstimationOption_Ignored;


             // ---------------------------------------------------------------
             // Get static initial configurations
             // ---------------------------------------------------------------
             GetStaticConfigurationParametersTx( phyIdentifier,
                                                out stationId, out numPortsUsed, out analyzerChannelMask,
                                                out testSelection,
                                                out dutPortMask, out wlanStandard,
                                                out channelBandwidthHz, out channelPortBonding,  
                                                out chTunerBand_Ignored, 
                                                out operatingBandList,  
                                                out frequencyMhzList_Ignored,
                                                out operatingChannelList,
                                                out directConversion_Ignored,
                                                out linkDirection_Ignored,  
                                                out ppduType_Ignored,
                                                out fecCoding_Ignored,          
                                                out mapTxOnAnalyzer_Ignored,
                                                out portBondingMask_Ignored,                    
                                                out relPowerLevelDb_Ignored,
                                                out waveformFileName_Ignored,
                                                out addWaveformFileName_Ignored,
                                                out reTones_Ignored,   
                                                out codingType_Ignored,  
                                                out dataPpduLength_Ignored,
                                                out cbwOnPrimary_Ignored,
                                                out cbwCenterOffsetMhz_Ignored,
                                                out channelFreqHz,
                                                out channelPowerLevelDbm,
                                                out preTimeDelayMax_Ignored,
                                                out inputPspduNss_Ignored,
                                                out inputPspduCbw_Ignored,
                                                out chanEstimationOption_Ignored,
                                                out cfoEstimationOption_Ignored,
                                                out channelEvmType,
                                                out txPowerClass11p,
                                                out maskLimitTableName);

             // Initialised empty so the catch block can size the queue when the failure happens
             // before SetVsaPortMask, as with the missing-keyword check.
             var errorBeforeMethod = new string[] {};
             var errorAfterMethod  = new string[] {};
             string myUpperSCPIStd;
             int mySignalStandardCount;
             int standardIndex;
             string myCurrentSignalStandard;
             string[] mySCPIBand;
            // ---------------------------------------------------------------
            try
            {
                // ---------------------------------------------------------------
                myUpperSCPIStd = testSelection.ToString().ToUpper();
                // ---------------------------------------------------------------
                if ( (! myUpperSCPIStd.Contains("MASK")) && (! myUpperSCPIStd.Contains("MARGIN")) )
                       throw new WCNCustomException("TxMeasureWlanQueryMargins() failed: Mask tests not selected in the configuration");
                // ---------------------------------------------------------------
                mySignalStandardCount = MaskTotalCount(dutPortMask);
                // Reached only after the MASK/MARGIN keyword check. That check throws inside the
                // try, so its exception is caught, errorQueue is set to empty, and the error is
                // rethrown inside a second WCNCustomException.
                FillArrayElements(mySignalStandardCount, ref wlanStandard);
                // ----------------------------
                mySCPIBand = new string[] { "", "" };
                // Uses the same suffix rule as the channel query: FBW forms for the first enabled
                // position whose standard name contains AX, otherwise two empty strings.
                for (standardIndex = 0; standardIndex < mySignalStandardCount; standardIndex++)
                {
                     if ( ( (dutPortMask >> standardIndex) & 1u) != 0u) 
                     {
                          myCurrentSignalStandard = wlanStandard[standardIndex].ToString();
                          if ( myCurrentSignalStandard.Contains("AX")) 
                          {
                               mySCPIBand = new string[] { ":FBW", ":FBWidth" }; 
                               break;
                          }
                     }
                } 
                // ----------------------------
                SetVsaPortMask(dutPortMask, "TxMeasureWlanQueryMargins PRE-TEST", out errorBeforeMethod);
                // ----------------------------
                // Average and Peak powers 
                // Mask Margins
                // ----------------------------
                if (myUpperSCPIStd.Contains("MASK") || myUpperSCPIStd.Contains("MARGIN")) 
                {
                    // Average power is always read in this method because Combine80p80Masks
                    // adjusts it by ref alongside the margins.
                    GetWlanPowerAvg( out chAvgTxPowerDbm, 
                                     out chAvgTxPowerMinDbm, 
                                     out chAvgTxPowerMaxDbm, 
                                     mySCPIBand);

                    // Unlike the channel query, this call passes wlanRemoveInBandSegments and a
                    // fixed false, and it returns the endpoint start and stop frequencies to the
                    // caller.
                    GetMaskMargins( out chSpectralMaskMarginsViolationPct,
                                    out chSpectralMaskMarginsDbr,
                                    out chSpectralMaskMarginsFreqHz,
                                    out chSpectralMaskMarginsEndpointStartFreqHz,
                                    out chSpectralMaskMarginsEndpointStopFreqHz,
                                    mySCPIBand, wlanRemoveInBandSegments, false);

                    // The combination step runs after both power and margins have been read and
                    // before traces are fetched, so the caller gets the combined margins.
                    Combine80p80Masks(dutPortMask, wlanStandard, channelPortBonding, channelFreqHz, 
                                      ref chAvgTxPowerDbm, ref chSpectralMaskMarginsViolationPct, 
                                      ref chSpectralMaskMarginsDbr, ref chSpectralMaskMarginsFreqHz);

                    // Traces are read only when the selection name also contains TRACE. They are
                    // requested per dutPortMask rather than with the suffix pair.
                    if (myUpperSCPIStd.Contains("TRACE")) 
                    {
                        GetSpectralMaskTraces(dutPortMask,  
                                              out chSpectralMaskTracePowerDbm, out chSpectralMaskTraceFreqHz, 
                                              out chSpectralMaskTraceLimit);
                    }
                    else
                    {
                        // Without TRACE, the three trace outputs are empty jagged arrays.
                        chSpectralMaskTracePowerDbm = new double[][] { }; 
                        chSpectralMaskTraceFreqHz   = new double[][] { }; 
                        chSpectralMaskTraceLimit    = new double[][] { }; 
                    }
                }
                else
                {
                    chAvgTxPowerDbm       = new double[] { }; 
                    chAvgTxPowerMinDbm    = new double[] { }; 
                    chAvgTxPowerMaxDbm    = new double[] { }; 

                    chSpectralMaskMarginsViolationPct        = new double[] { }; 
                    chSpectralMaskMarginsDbr                 = new double[][] { }; chSpectralMaskMarginsFreqHz = new double[][] { };
                    chSpectralMaskMarginsEndpointStartFreqHz = new double[] { }; chSpectralMaskMarginsEndpointStopFreqHz  = new double[] { };
                    chSpectralMaskTracePowerDbm              = new double[][] { }; 
                    chSpectralMaskTraceFreqHz                = new double[][] { }; 
                    chSpectralMaskTraceLimit                 = new double[][] { }; 
                }
                // ---------------------------------------------------------------
                // Read error queue
                // ---------------------------------------------------------------
                SendCommandGetErrorQueue(new StringBuilder(), "TxMeasureWlanQueryMargins POST-TEST", out errorAfterMethod);

                // ----------------------
                // Error Queue             
                // ----------------------
                var myBeforeErrorCount = errorBeforeMethod.Length;
                // Concatenation works as in the channel query. With no pre-test errors and 1
                // post-test error, the queue holds just that entry at index 0.
                errorQueue = new string[myBeforeErrorCount + errorAfterMethod.Length];
                System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                  , myBeforeErrorCount);
                System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount , errorAfterMethod.Length);
            }
             catch (Exception exp) 
             {
                // ----------------
              if (errorBeforeMethod.Length != 0)
                {
                    // Pre-test errors are kept, and post-test errors are added only when that read
                    // returned some; otherwise the queue is empty.
                    if ( (errorAfterMethod == null) || (errorAfterMethod.Length == 0) )
                         errorQueue = errorBeforeMethod;
                    else
                    {
                        var myBeforeErrorCount2 = errorBeforeMethod.Length;
                        errorQueue = new string[myBeforeErrorCount2 + errorAfterMethod.Length];
                        System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                   , myBeforeErrorCount2 );
                        System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount2 , errorAfterMethod.Length);
                    }
                }
                else
                {
                    // The rethrow that follows embeds exp.ToString(). An inner WCNCustomException,
                    // such as the missing-keyword one, therefore appears nested inside the new
                    // message.
                    errorQueue = new string[] { };
                }

                // ----------------
                throw new WCNCustomException("TxMeasureWlanQueryMargins() failed: " + exp); 
            }
        }

        /// <summary>
        /// Returns per-resource-unit OFDMA results: the RU tone plan, EVM statistics, amplitude and
        /// phase imbalance, and average power with its offset from the configured level. The first
        /// enabled position whose standard matches OFDMA or AX must be an OFDMA one, or the method
        /// fails inside the try. The tone plan comes from GetWlanRuTonePlan once that check has
        /// passed.
        /// </summary>
        public void TxMeasureWlanQueryResourceUnits(int phyIdentifier, 
                                                    out string[] ruAllocationTP,
                                                    out double[] ruEvmDb, 
                                                    out double[] ruEvmMinDb, 
                                                    out double[] ruEvmMaxDb, 
                                                    out double[] ruEvmRateMbps,
                                                    out double[] ruAmpImbDb, 
                                                    out double[] ruPhaseImbDeg, 
                                                    out double[] ruAvgTxPowerDbm,
                                                    out double[] ruAvgTxPowerDeltaDbm,
                                                    out double[] ruAvgTxPowerMinDbm, 
                                                    out double[] ruAvgTxPowerMaxDbm, 
                                                    out string[] errorQueue)
        {
            if (_scpiTraceEnabled)
                 Trace.WriteLineIf(_scpiTraceSwitch.TraceInfo, "[SCPI] TxMeasureWlanQueryResourceUnits(): called");

             // Same precondition guards as the other queries. Both run outside the try, so a
             // failure here leaves errorQueue unassigned.
             if ( ! WlanConfigurationParameters.validConfigurationTx[phyIdentifier]) 
                 throw new WCNCustomException("TxMeasureWlanQueryResourceUnits() failed: NO configuration to query");
             
             if ( ! WlanConfigurationParameters.validMeasurementTx[phyIdentifier]) 
                  throw new WCNCustomException("TxMeasureWlanQueryResourceUnits() failed: NO measurement to query");

             // All configuration values land in locals. Only testSelection, dutPortMask,
             // wlanStandard, channelPowerLevelDbm and channelEvmType are used below.
             int stationId;
             int numPortsUsed;
             uint analyzerChannelMask;
             TxWlanMeasurement testSelection;
             uint dutPortMask;
             WLAN_STANDARD[] wlanStandard;
             double[] channelBandwidthHz_Ignored;
             uint[] channelPortBonding_Ignored;
             int[] chTunerBand;
             int[] operatingBandList;
             double[] frequencyMhzList;
             int[] operatingChannelList;
             bool[] directConversion_Ignored;
             LINK_DIRECTION[] linkDirection_Ignored;
             PPDU_TYPE[] ppduType;
             FORWARD_ERROR_CORRECTION[] fecCoding;
             bool[] mapTxOnAnalyzer_Ignored;
             uint portBondingMask;
             double[] relPowerLevelDb;
             string[] waveformFileName;
             string[] addWaveformFileName;
             int[] reTones;
             CodingType[] codingType;
             int[] dataPpduLength;
             bool[] cbwOnPrimary_Ignored;
             double[] cbwCenterOffsetMhz_Ignored;
             double[] channelFreqHz_Ignored;
             double[] channelPowerLevelDbm;
             double[] preTimeDelayMax_Ignored;
             int[] inputPspduNss;
             int[] inputPspduCbw;
             ChannelEstimationOption[] chanEstimationOption;
             CfoEstimationOption[] cfoEstimationOption;
             ChainOrStream[] channelEvmType;
             WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11p;
             string[] maskLimitTableName;

             // ---------------------------------------------------------------
             // Get static initial configurations
             // ---------------------------------------------------------------
             GetStaticConfigurationParametersTx( phyIdentifier,
                                                out stationId, out numPortsUsed, out analyzerChannelMask,
                                                out testSelection,
                                                out dutPortMask, 
                                                out wlanStandard,
                                                out channelBandwidthHz_Ignored, 
                                                out channelPortBonding_Ignored,  
                                                out chTunerBand, 
                                                out operatingBandList,  
                                                out frequencyMhzList,
                                                out operatingChannelList,
                                                out directConversion_Ignored,
                                                out linkDirection_Ignored,  
                                                out ppduType,
                                                out fecCoding,          
                                                out mapTxOnAnalyzer_Ignored,
                                                out portBondingMask,                    
                                                out relPowerLevelDb,
                                                out waveformFileName,
                                                out addWaveformFileName,
                                                out reTones,   
                                                out codingType,  
                                                out dataPpduLength,
                                                out cbwOnPrimary_Ignored,
                                                out cbwCenterOffsetMhz_Ignored,
                                                out channelFreqHz_Ignored,
                                                out channelPowerLevelDbm,
                                                out preTimeDelayMax_Ignored,
                                                out inputPspduNss,
                                                out inputPspduCbw,
                                                out chanEstimationOption,
                                                out cfoEstimationOption,
                                                out channelEvmType,
                                                out txPowerClass11p,
                                                out maskLimitTableName);

             // Initialised empty so an early failure, such as the OFDMA check, yields an empty
             // errorQueue in the catch block.
             var errorBeforeMethod = new string[] {};
             var errorAfterMethod  = new string[] {};

             string  myUpperSCPIStd;
             string[] mySCPIBand;
             int mySignalStandardCount;
             int standardIndex;
             string myCurrentSignalStandard;
             // ---------------------------------------------------------------
            try
            {
                // ----------------------------
                mySignalStandardCount = MaskTotalCount(dutPortMask);
                // Runs before wlanStandard is indexed by port position, using the count derived
                // from dutPortMask.
                FillArrayElements(mySignalStandardCount, ref wlanStandard);
                // ----------------------------
                mySCPIBand = new string[] { "", "" };
                // At each position OFDMA is tested before AX, so a name containing both selects
                // the RU pair. The first enabled position containing either decides. If an AX-only
                // position comes before an OFDMA one, the loop stops with the FBW pair and the
                // check after the loop throws.
                for (standardIndex = 0; standardIndex < mySignalStandardCount; standardIndex++)
                {
                     if ( ( (dutPortMask >> standardIndex) & 1u) != 0u) 
                     {
                          myCurrentSignalStandard = wlanStandard[standardIndex].ToString();
                          // This is a case-sensitive substring test on the enum member name.
                          if (myCurrentSignalStandard.Contains("OFDMA"))
                          {
                              // The check after the loop looks for this pair by comparing its
                              // second element with ":RUNit", and the later branches compare
                              // against it the same way.
                              mySCPIBand = new string[] { ":RUN", ":RUNit" }; 
                              break;
                          }
                          if ( myCurrentSignalStandard.Contains("AX")) 
                          {
                               mySCPIBand = new string[] { ":FBW", ":FBWidth" }; 
                               break;
                          }
                     }
                } 
                // ----------------------------
                if ( mySCPIBand[1] != ":RUNit")
                   throw new WCNCustomException("TxMeasureWlanQueryResourceUnits() failed: OFDMA tests not selected in the configuration");
                // ---------------------------------------------------------------
                myUpperSCPIStd = testSelection.ToString().ToUpper();
                // ---------------------------------------------------------------
                SetVsaPortMask(dutPortMask, "TxMeasureWlanQueryResourceUnits PRE-TEST", out errorBeforeMethod);
                // ----------------------------
                ruAllocationTP = ((mySCPIBand[1] == ":RUNit")? GetWlanRuTonePlan() : new string[] {} );
                // ----------------------------
                // EVM statistics and evm params
                // ----------------------------
                if (myUpperSCPIStd.Contains("EVM"))
                {
                    if (mySCPIBand[1] == ":RUNit")
                    {
                        // One call returns EVM statistics and average power, driven by
                        // channelEvmType. Its power array is indexed the same way as the delta
                        // array built below.
                        GetEvmPowerStatisticsOfdma(channelEvmType, 
                                               out ruEvmDb, out ruEvmMinDb, out ruEvmMaxDb, out ruEvmRateMbps,
                                               out ruAvgTxPowerDbm, out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
                        // The delta array has the same length as the power array, so each entry
                        // lines up by index.
                        var powerDataLen = ruAvgTxPowerDbm.Length;
                        // Deltas are rounded to 4 decimal places, with midpoints rounded away from
                        // zero.
                        var powerDigs    = 4;
                        ruAvgTxPowerDeltaDbm = new double[ powerDataLen ];

                        // Preserve NaN = 999 to flag unknown tones where a value cannot be generated
                        for(int toneIdx = 0 ; toneIdx < powerDataLen ; toneIdx++) 
                        { 
                            // The raw power is copied first, so an entry whose power or reference
                            // is out of range keeps that raw value instead of a delta.
                            ruAvgTxPowerDeltaDbm[toneIdx] = ruAvgTxPowerDbm[toneIdx];
                            // Both magnitudes must be below 990, which keeps the 999 flag out of
                            // the arithmetic. channelPowerLevelDbm[0] is the reference for every
                            // entry. For example, power -12.34567 and level -15 give 2.65433,
                            // which rounds to 2.6543. A power of 999 stays 999, and a level of 999
                            // leaves every entry at its raw power.
                            if ((Math.Abs(ruAvgTxPowerDbm[toneIdx]) < 990) && (Math.Abs(channelPowerLevelDbm[0]) < 990))
                                ruAvgTxPowerDeltaDbm[toneIdx] = Math.Round(ruAvgTxPowerDbm[toneIdx] - channelPowerLevelDbm[0], powerDigs, MidpointRounding.AwayFromZero);
                        }

                        // Amplitude and phase imbalance are read after the power deltas. In the
                        // POWER-only branch these two outputs are empty instead.
                        GetEvmTxQualityOfdma(out ruAmpImbDb, out ruPhaseImbDeg);
                    }
                    else 
                    {
                        ruEvmDb                = new double[] {  }; 
                        ruEvmMinDb             = new double[] {  }; 
                        ruEvmMaxDb             = new double[] {  }; 
                        ruEvmRateMbps          = new double[] {  }; 
                        ruAmpImbDb             = new double[] {  }; 
                        ruPhaseImbDeg          = new double[] {  }; 
                        ruAvgTxPowerDbm        = new double[] {  };
                        ruAvgTxPowerDeltaDbm   = new double[] {  };
                        ruAvgTxPowerMinDbm     = new double[] {  }; 
                        ruAvgTxPowerMaxDbm     = new double[] {  }; 
                    }
                }
                else
                {
                    // Without EVM, the EVM and imbalance outputs are empty, and power is read only
                    // when POWER is selected.
                    ruEvmDb                = new double[] {  }; 
                    ruEvmMinDb             = new double[] {  }; 
                    ruEvmMaxDb             = new double[] {  }; 
                    ruEvmRateMbps          = new double[] {  }; 
                    ruAmpImbDb             = new double[] {  }; 
                    ruPhaseImbDeg          = new double[] {  }; 

                    if (myUpperSCPIStd.Contains("POWER"))
                    {
                        if (mySCPIBand[1] == ":RUNit")
                        {
                            // POWER without EVM uses the OFDMA average power overload, which takes
                            // no EVM type.
                            GetWlanPowerAvgOfdma(out ruAvgTxPowerDbm,
                                                out ruAvgTxPowerMinDbm, out ruAvgTxPowerMaxDbm);
                            // Applies the same delta rule as the EVM path, with the same 990 limit
                            // and 4-digit rounding against channelPowerLevelDbm[0].
                            var powerDataLen = ruAvgTxPowerDbm.Length;
                            var powerDigits  = 4;
                            ruAvgTxPowerDeltaDbm = new double[ powerDataLen ];

                            // Preserve NaN = 999 to flag unknown tones where a value cannot be generated
                            for(int toneIdx = 0 ; toneIdx < powerDataLen ; toneIdx++) 
                            { 
                                // The raw value is copied before the conditional delta, so
                                // 999-flagged entries pass through unchanged.
                                ruAvgTxPowerDeltaDbm[toneIdx] = ruAvgTxPowerDbm[toneIdx];
                                if ((Math.Abs(ruAvgTxPowerDbm[toneIdx]) < 990) && (Math.Abs(channelPowerLevelDbm[0]) < 990))
                                    ruAvgTxPowerDeltaDbm[toneIdx] = Math.Round(ruAvgTxPowerDbm[toneIdx] - channelPowerLevelDbm[0], powerDigits, MidpointRounding.AwayFromZero);
                            }
                        }
                        else
                        {
        
                            ruAvgTxPowerDbm            = new double[] {};
                            ruAvgTxPowerDeltaDbm       = new double[] {};
                            ruAvgTxPowerMinDbm         = new double[] {}; 
                            ruAvgTxPowerMaxDbm         = new double[] {}; 
                        }
                    }
                    else
                    {
                        // When neither EVM nor POWER is selected, all power outputs, including the
                        // delta, are empty arrays.
                        ruAvgTxPowerDbm            = new double[] {};
                        ruAvgTxPowerDeltaDbm       = new double[] {};
                        ruAvgTxPowerMinDbm         = new double[] {}; 
                        ruAvgTxPowerMaxDbm         = new double[] {}; 
                    }
                }

                // ---------------------------------------------------------------
                // Read error queue
                // ---------------------------------------------------------------
                SendCommandGetErrorQueue(new StringBuilder(), "TxMeasureWlanQueryResourceUnits POST-TEST", out errorAfterMethod);

                // ----------------------
                // Error Queue             
                // ----------------------
                var myBeforeErrorCount = errorBeforeMethod.Length;
                // Joins pre-test then post-test entries. With 1 and 2 entries, the result has 3
                // entries and the post-test ones start at index 1.
                errorQueue = new string[myBeforeErrorCount + errorAfterMethod.Length];
                System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                  , myBeforeErrorCount);
                System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount , errorAfterMethod.Length);
            }
            catch (Exception exp) 
            {
                // ----------------
                if (errorBeforeMethod.Length != 0)
                {
                    // Pre-test errors are kept and post-test ones appended when present. If
                    // errorBeforeMethod is empty, the queue is empty.
                    if ( (errorAfterMethod == null) || (errorAfterMethod.Length == 0) )
                         errorQueue = errorBeforeMethod;
                    else
                    {
                        var myBeforeErrorCount2 = errorBeforeMethod.Length;
                        errorQueue = new string[myBeforeErrorCount2 + errorAfterMethod.Length];
                        System.Array.Copy(errorBeforeMethod, 0, errorQueue, 0                   , myBeforeErrorCount2 );
                        System.Array.Copy(errorAfterMethod , 0, errorQueue, myBeforeErrorCount2 , errorAfterMethod.Length);
                    }
                }
                else
                {
                    // An OFDMA check failure ends up here, because SetVsaPortMask has not run yet.
                    // The wrapped message that follows then carries the inner exception's text.
                    errorQueue = new string[] { };
                }

                // ----------------
                throw new WCNCustomException("TxMeasureWlanQueryResourceUnits() failed: " + exp); 
            }
        }

        #endregion API: IWCNTesterInterface_SCPI
    }

}
