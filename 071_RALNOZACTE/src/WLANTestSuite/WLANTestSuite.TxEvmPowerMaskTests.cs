using System;
using System.IO;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WLANTestSuite;

namespace RALNOZA.CTE.WLANTestSuite
{
    public partial class WLANTestSuite
    {
       /// <summary>
       /// Wlan Tx EVM Power Test
       /// This test verifies that Tx packets, transmitted by QPSK, QAM16, and QAM64 modulations, with signal bandwidth standards with DSSS, OFDM, and non-OFDM have
       /// average input power below the required QUIET settings and within the EVM specifications. 
       /// </summary>
       /// <param name="wlanRate">rate enum WLAN_RATE</param>
       /// <param name="portBonding">Port bonding setting for given antenna paths. Range 0 to 255</param>
       /// <param name="channelFreqMhz">Freqency in MHz</param>
       /// <param name="powerLevelDbm">Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.</param>
       /// <param name="vsaTriggerLevelOffsetDbr">This is the relative offset from the power level (dBm) programmed into the NS at which the VSA will trigger</param>
       /// <param name="vsaNumAverages">This is the number of averages the VSA will measure for the transmit measurement. This should be >50.</param>
       /// <param name="chEstimationMethod">This is the channel estimation options applicable for 11b, 11ag and 11n</param>
       /// <param name="txChainMask">QMSL Chain mask</param>
       /// <param name="channelEVM">This is the chain or Stream.When Chain enum is selected the output array length is 1 or 2. When Stream enum is selected the output array length 1.</param>
       /// <param name="evmDb">OUTPUT: EVM channel-corrected power in dB</param>
       /// <param name="ampImbDb">OUTPUT: Amplitude imbalance</param>
       /// <param name="phaseImbDeg">OUTPUT: Phase imbalance</param>
       /// <param name="carrierFreqErrorPpm">OUTPUT: Carrier frequency error in PPM</param>
       /// <param name="symbolClockErrorPpm">OUTPUT: Symbol clock frequency error in PPM</param>
       /// <param name="loLeakageDbc">OUTPUT: LO leakage in dBm</param>
       /// <param name="avgTxPowerDbm">OUTPUT: Measured TX power for averaged measurements</param>
       /// <param name="avgTxPowerMinDbm">OUTPUT: Measured TX power for averaged measurements - Min power</param>
       /// <param name="avgTxPowerMaxDbm">OUTPUT: Measured TX power for averaged measurements - Max power</param>
       /// <param name="avgTxPowerDeltaDb">OUTPUT: Measured TX power delta dB from input power</param>
       /// <returns>true is success</returns>
       [ArgDescription("This test measures the average EVM, average transmit power and for the C54, other receiver characteristics – including frequency error, symbol clock error, spectral flatness, I/Q offset and amplitude and phase imbalance, based on the modulation scheme, the data rate and the channel frequency. The location of the peak transmit power is controlled by the external trigger, which is a combination of SoftMAC (firmware) and hardware trigger, VSA trigger offset level (amplitude of input signal to trigger the peak transmit power), relative to the peak signal amplitude and the time in microseconds relative to the start of the signal (TRIGGER_OFFSET), which is OFFSET in the input qmslParams (not part of the qmslParams string but handled separately).")]
       [return: ArgDescription("Return true if the test is PASSED")]
       [ArgInfo("UseAsSwitch", "EVM - NonHT20 54Mbps QAM64 ")]
       public bool TxWlanEvmPowerTest_(WLAN_RATE wlanRate,
           [ArgDescription("Port bonding setting for given antenna paths. Range 0 to 255")] uint[] portBonding,
           [ArgDescription("(MHz) [CT=wLANChannelFreq]: Center frequency")] double[] channelFreqMhz,
           [ArgDescription("(dBm) [CT=wLANPowerLevel]: Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.")] double[] powerLevelDbm,
           [ArgDescription("Relative trigger level from peak amplitude to trigger the measurement.")] double[] vsaTriggerLevelOffsetDbr,
           [ArgDescription("Number of averages to calculate EVM. Typically 50-100.")] int[] vsaNumAverages,
           [ArgDescription("Channel estimation options")] ChannelEstimationOption chEstimationMethod,
           ChainOrStream channelEVM,
           out double[] evmDb,
           out double[] evmMinDb,
           out double[] evmMaxDb,
           out double[] evmRateMbps,
           out double[] ampImbDb,
           out double[] phaseImbDeg,
           out double[] carrierFreqErrorPpm,
           out double[] symbolClockErrorPpm,
           out double[] loLeakageDbc,
           out double[] avgTxPowerDbm,
           out double[] avgTxPowerMinDbm,
           out double[] avgTxPowerMaxDbm,
           out double[] avgTxPowerDeltaDb,
           QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask
           )
       {
           // The out parameters are set to empty arrays first, so every early return hands back
           // non-null arrays. The assignment chain shares a single empty instance among them.
           evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
           ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
           avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
           ErrorMessage = " ";

           try
           {
               // This fetches the tester and must come before the null check. All later calls cast
               // it to the SCPI interface, so a tester without SCPI is rejected before any
               // measurement.
               getWLANTestBox(); 
               if (WLANTestBox == null)
               {
                   LogError("TxWlanEvmPowerTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }            
               // The measurement methods are only reached through the SCPI interface. Without SCPI
               // the method returns false before any instrument settings are touched.
               if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
               {
                   LogError("TxWlanEvmPowerTest() failed: Test requires SCPI communications to run.\n");
                   return false;
               }

               // The tester API takes arrays, so the single rate, estimation method and
               // chain/stream choice are each wrapped as one-element lists.
               WLAN_RATE[] wlanTestRateList = { wlanRate };
               ChannelEstimationOption[] chEstimationMethodList = {chEstimationMethod};
               ChainOrStream[] channelEVMList = { channelEVM };

               // Convert MHz to Hz
               int numberOfChannels = channelFreqMhz.Length;
               double[] channelFreqHz = new double[numberOfChannels];
               for (int i = 0; i < numberOfChannels; i++)
               {
                   // The tester expects Hz, so 2412 MHz becomes 2.412e9 Hz. An empty channel list
                   // passes an empty array through unchanged.
                   channelFreqHz[i] = channelFreqMhz[i] * 1e6;
               }

               // 0x2: Bonding on port 2 only
               // 0x1: Bonding on port 1 only
               // 0x3: Bonding on both port 1 and 2
               uint multiPortBonding = (uint)txChainMask;

               // If we have more configured paths than we are testing with, ignore them.
               // For example, if testing with only path 1 active, port 2 needs to have
               // the QUIET settings or the test will not operate correctly.

               // Determine the total number of port bonding configured (in the qmslParams)
               int totalPortBonding = MaskTotalCount(multiPortBonding);
               // Fill the array with what was supplied. Fill the other elements with last element supplied.
               FillArrayElements(totalPortBonding, ref powerLevelDbm);

               int channelEVMListLength = channelEVMList.Length;
               RALNOZA.TILib.WCNTester.ChainOrStream[] chainOrStreamInputArray = new RALNOZA.TILib.WCNTester.ChainOrStream[channelEVMListLength];

               // This maps the suite's ChainOrStream onto the tester's enum; any value other than
               // Chain is sent as Stream.
               for (int i = 0; i < channelEVMListLength; i++)
               {
                   if (channelEVMList[i] == ChainOrStream.Chain)
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Chain;
                   }
                   else
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Stream;
                   }
               }
               ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureEvmPower(multiPortBonding,
                                                    wlanTestRateList,
                                                    portBonding,
                                                    channelFreqHz, powerLevelDbm, vsaTriggerLevelOffsetDbr, vsaNumAverages, chEstimationMethodList, chainOrStreamInputArray,
                                                    out evmDb, out evmMinDb, out evmMaxDb, out evmRateMbps, out avgTxPowerDbm, out avgTxPowerMinDbm, out avgTxPowerMaxDbm,
                                                    out ampImbDb, out phaseImbDeg, out carrierFreqErrorPpm, out symbolClockErrorPpm, out loLeakageDbc
                                                );


               // calculate the TX power delta
               if ((avgTxPowerDbm.Length != 0) && (channelEVM != ChainOrStream.Chain))
               {
                   int powerlength = avgTxPowerDbm.Length;
                   avgTxPowerDeltaDb = new double[powerlength];
                   for (int i = 0; i < powerlength; i++)
                   {
                       // Bit i of the chain mask decides each entry. For a clear bit the
                       // unused-port indicator is stored instead of a delta. For a set bit, the
                       // delta is measured minus expected: 17.5 dBm measured against 18 dBm
                       // expected gives -0.5 dB. powerLevelDbm was padded above so that it covers
                       // every bonded port.
                       avgTxPowerDeltaDb[i] = ((multiPortBonding >> i) & 0x1) == 0x0 ? _qsprUnUsedPortIndicator : avgTxPowerDbm[i] - powerLevelDbm[i];
                   }
               }
               else
               {
                   avgTxPowerDeltaDb = new double[0];
               }
           }
           catch (Exception e)
           {
               // Every output is reset to empty on an exception, so callers never see partial
               // results from a failed measurement, and the method returns false.
               evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
               ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
               avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
               LogError("TxWlanEvmPowerTest() failed: " + e.Message);
               return false;
           }

           return true;
       }


        /// <summary>
        /// For an ACLR test where the transmitter power level and other mask related performance are measured for a specific 
        /// transmission rate: modulation scheme, coding and the channel bandwidth.
        /// </summary>
       /// <param name="wlanRate">rate enum WLAN_RATE</param>
       /// <param name="portBonding">Port bonding setting for given antenna paths. Range 0 to 255</param>
       /// <param name="channelFreqMhz">Freqency in MHz</param>
       /// <param name="powerLevelDbm">Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.</param>
       /// <param name="vsaTriggerLevelOffsetDbr">This is the relative offset from the power level (dBm) programmed into the NS at which the VSA will trigger</param>
       /// <param name="vsaNumAverages">This is the number of averages the VSA will measure for the transmit measurement. This should be >50.</param>
       /// <param name="chEstimationMethod">This is the channel estimation options applicable for 11b, 11ag and 11n</param>
       /// <param name="channelEVM">This defines whether the TX power is measured for chain or stream for 11n modulation.</param>
       /// <param name="txPowerClass11p">This is a TX parameter used when 11p technology is active. It could be HIGH, NORMAL and USER_DEFINED.</param>
       /// <param name="maskLimitTableName">Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.</param>
       /// <param name="evmDb">OUTPUT: EVM channel-corrected power in dB</param>
       /// <param name="ampImbDb">OUTPUT: Amplitude imbalance</param>
       /// <param name="phaseImbDeg">OUTPUT: Phase imbalance</param>
       /// <param name="carrierFreqErrorPpm">OUTPUT: Carrier frequency error in PPM</param>
       /// <param name="symbolClockErrorPpm">OUTPUT: Symbol clock frequency error in PPM</param>
       /// <param name="loLeakageDbc">OUTPUT: LO leakage in dBm</param>
       /// <param name="avgTxPowerDbm">OUTPUT: Measured TX power for averaged measurements</param>
       /// <param name="avgTxPowerMinDbm">OUTPUT: Measured TX power for averaged measurements - Min power</param>
       /// <param name="avgTxPowerMaxDbm">OUTPUT: Measured TX power for averaged measurements - Max power</param>
       /// <param name="avgTxPowerDeltaDb">OUTPUT: Measured TX power delta dB from input power</param>
       /// <param name="pkTxPowerDbm">OUTPUT: Measured TX power for peak measurements</param>
       /// <param name="pkTxPowerMinDbm">OUTPUT: Measured TX power for peak measurements - Min power</param>
       /// <param name="pkTxPowerMaxDbm">OUTPUT: Measured TX power for peak measurements - Max power</param>
       /// <param name="marginsPass">OUTPUT: Overall mask margin pass status</param>
       /// <param name="marginsViolationPct">OUTPUT: OUTPUT: Percent of frequency mask violated</param>
       /// <param name="margins1Dbr">OUTPUT: Margin for mask segment 0 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins1FreqHz">OUTPUT: Frequency of the maximum violations for segment 0</param>
       /// <param name="margins2Dbr">OUTPUT: Margin for mask segment 1 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins2FreqHz">OUTPUT: Frequency of the maximum violations for segment 1</param>
       /// <param name="margins3Dbr">OUTPUT: Margin for mask segment 2 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins3FreqHz">OUTPUT: Frequency of the maximum violations for segment 2</param>
       /// <param name="margins4Dbr">OUTPUT: Margin for mask segment 3 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins4FreqHz">OUTPUT: Frequency of the maximum violations for segment 3</param>
       /// <returns>true if success </returns>
       [ArgDescription("For an ACLR test where the transmitter power level and other mask related performance are measured for a specific transmission rate: modulation scheme, coding and the channel bandwidth.")]
       [return: ArgDescription("Return true if the test is PASSED")]
       [ArgInfo("UseAsSwitch", "EVM - NonHT20 54Mbps QAM64 ")]
       public bool TxWlanEvmPowerMaskTest_(RALNOZA.TILib.WCNTester.WLAN_RATE wlanRate,
           [ArgDescription("Port bonding setting for given antenna paths. Range 0 to 255")] uint[] portBonding,
           [ArgDescription("(MHz) [CT=wLANChannelFreq]: Center frequency")] double[] channelFreqMhz,
           [ArgDescription("(dBm) [CT=wLANPowerLevel]: Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.")] double[] powerLevelDbm,
           [ArgDescription("Relative trigger level from peak amplitude to trigger the measurement.")] double[] vsaTriggerLevelOffsetDbr,
           [ArgDescription("Number of averages to calculate EVM. Typically 50-100.")] int[] vsaNumAverages,
           [ArgDescription("Channel estimation options")] RALNOZA.TILib.WCNTester.ChannelEstimationOption chEstimationMethod,
           ChainOrStream channelEVM,
           RALNOZA.TILib.WCNTester.WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
           [ArgDescription("Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.")] String[] maskLimitTableName,
           out double[] evmDb,
           out double[] evmMinDb,
           out double[] evmMaxDb,
           out double[] evmRateMbps,
           out double[] ampImbDb,
           out double[] phaseImbDeg,
           out double[] carrierFreqErrorPpm,
           out double[] symbolClockErrorPpm,
           out double[] loLeakageDbc,
           out double[] avgTxPowerDbm,
           out double[] avgTxPowerMinDbm,
           out double[] avgTxPowerMaxDbm,
           out double[] avgTxPowerDeltaDb,
           out double[] pkTxPowerDbm,
           out double[] pkTxPowerMinDbm,
           out double[] pkTxPowerMaxDbm,
           out bool marginsPass,
           out double[] marginsViolationPct,
           out double[] margins1Dbr,
           out double[] margins1FreqHz,
           out double[] margins2Dbr,
           out double[] margins2FreqHz,
           out double[] margins3Dbr,
           out double[] margins3FreqHz,
           out double[] margins4Dbr,
           out double[] margins4FreqHz,
           QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask,
            [ArgDescription("[CT=wLANCCKRemoveInBandSegments]: This parameter controls whether spectral mask segments completely within any 20 MHz band are to be removed when 11b CCK waveforms are being measured."),
            ArgInfo("DisplayName", "Remove 11b CCK in-band segments"),
            ArgInfo("DefaultValue", false)
            ]bool cckRemoveInBandSegments = false
           )
       {
           // marginsPass starts false and the outputs start empty, so the early returns for a
           // missing tester or missing SCPI report a failed mask with non-null arrays.
           marginsPass = false;
           evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
           ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
           avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
           pkTxPowerDbm = pkTxPowerMinDbm = pkTxPowerMaxDbm = new double[0];
           marginsViolationPct = new double[0];
           margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox(); 
               if (WLANTestBox == null)
               {
                   LogError("TxWlanEvmPowerMaskTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }
               if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
               {
                   LogError("TxWlanEvmPowerMaskTest() failed: Test requires SCPI communications to run.\n");
                   return false;
               }

               WLAN_RATE[] wlanTestRateList = { wlanRate };
               ChannelEstimationOption[] chEstimationMethodList = { chEstimationMethod };
               ChainOrStream[] channelEVMList = { channelEVM };
               WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11pList = new WLAN_P_TRANSMIT_POWER_CLASS[] { txPowerClass11p };

               // Convert MHz to Hz
               int numberOfChannels = channelFreqMhz.Length;
               double[] channelFreqHz = new double[numberOfChannels];
               for (int i = 0; i < numberOfChannels; i++)
               {
                   channelFreqHz[i] = channelFreqMhz[i] * 1e6;
               }

               // 0x2: Bonding on port 2 only
               // 0x1: Bonding on port 1 only
               // 0x3: Bonding on both port 1 and 2
               uint multiPortBonding = (uint)txChainMask;

               // If we have more configured paths than we are testing with, ignore them.
               // For example, if testing with only path 1 active, port 2 needs to have
               // the QUIET settings or the test will not operate correctly.

               // Determine the total number of port bonding configured (in the qmslParams)
               int totalPortBonding = MaskTotalCount(multiPortBonding);
               // Fill the array with what was supplied. Fill the other elements with last element supplied.
               FillArrayElements(totalPortBonding, ref powerLevelDbm);

               int channelEVMListLength = channelEVMList.Length;
               RALNOZA.TILib.WCNTester.ChainOrStream[] chainOrStreamInputArray = new RALNOZA.TILib.WCNTester.ChainOrStream[channelEVMListLength];
               for (int i = 0; i < channelEVMListLength; i++)
               {
                   if (channelEVMList[i] == ChainOrStream.Chain)
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Chain;
                   }
                   else
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Stream;
                   }
               }
               double[][] marginsDbr;
               double[][] marginsFreq;
               ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureEvmPowerMask(multiPortBonding,
                                                 wlanTestRateList,
                                                 portBonding,
                                                 channelFreqHz,
                                                 powerLevelDbm,
                                                 vsaTriggerLevelOffsetDbr,
                                                 vsaNumAverages,
                                                 chEstimationMethodList,
                                                 chainOrStreamInputArray,
                                                 txPowerClass11pList,
                                                 maskLimitTableName,
                                                 out evmDb,
                                                 out evmMinDb,
                                                 out evmMaxDb,
                                                 out evmRateMbps,
                                                 out avgTxPowerDbm,
                                                 out avgTxPowerMinDbm,
                                                 out avgTxPowerMaxDbm,
                                                 out pkTxPowerDbm,
                                                 out pkTxPowerMinDbm,
                                                 out pkTxPowerMaxDbm,
                                                 out ampImbDb,
                                                 out phaseImbDeg,
                                                 out carrierFreqErrorPpm,
                                                 out symbolClockErrorPpm,
                                                 out loLeakageDbc,
                                                 out marginsViolationPct,
                                                 out marginsDbr,
                                                 out marginsFreq,
                                                 cckRemoveInBandSegments);

               // Populate the test suite background with empty values in case it holds one.
               // Then copy the data that is there.
               margins1Dbr = new double[0];
               // The outputs are reset after the call, so any chain the tester did not report
               // stays empty rather than keeping earlier data.
               margins2Dbr = new double[0];
               margins3Dbr = new double[0];
               margins4Dbr = new double[0];
               margins1FreqHz = new double[0];
               margins2FreqHz = new double[0];
               margins3FreqHz = new double[0];
               margins4FreqHz = new double[0];

               // Copy the retrieved data to the background.
               if (marginsDbr.Length != 0)
               {
                   marginsPass = true;

                   // This length comes from the tester's output, so it can differ from the number
                   // of bonded ports.
                   int chains = marginsDbr.Length; // at most 4

                   for (int x = 0; x < chains; x++)
                   {
                       // A chain fails the mask only if its bit is set in the chain mask and its
                       // violation percentage is nonzero; chains whose bit is clear are ignored
                       // even when they report a violation. marginsViolationPct is indexed by
                       // chain here, so it must have at least as many entries as marginsDbr.
                       if (((multiPortBonding >> x) & 0x1) == 1 && marginsViolationPct[x] != 0)
                       {
                           marginsPass = false;
                       }
                       // Only the first four chains map onto the margin outputs; any further chain
                       // still counts toward marginsPass but its data is dropped.
                       switch (x)
                       {
                           case 0:
                               margins1Dbr = marginsDbr[0];
                               margins1FreqHz = marginsFreq[0];
                               break;
                           case 1:
                               margins2Dbr = marginsDbr[1];
                               margins2FreqHz = marginsFreq[1];
                               break;
                           case 2:
                               margins3Dbr = marginsDbr[2];
                               margins3FreqHz = marginsFreq[2];
                               break;
                           case 3:
                               margins4Dbr = marginsDbr[3];
                               margins4FreqHz = marginsFreq[3];
                               break;
                           default:
                               break;
                       }
                   }
               }
               else
               {
                   marginsPass = false;
               }

               // calculate the TX power delta
               if ((avgTxPowerDbm.Length != 0) && (channelEVM != ChainOrStream.Chain))
               {
                   int powerlength = avgTxPowerDbm.Length;
                   avgTxPowerDeltaDb = new double[powerlength];
                   for (int i = 0; i < powerlength; i++)
                   {
                       // Clear mask bits get the unused-port indicator, and set bits get measured
                       // minus expected power. For example, 16.2 - 16.0 = 0.2 dB. Padding
                       // powerLevelDbm earlier keeps the index in range for bonded ports.
                       avgTxPowerDeltaDb[i] = ((multiPortBonding >> i) & 0x1) == 0x0 ? _qsprUnUsedPortIndicator : avgTxPowerDbm[i] - powerLevelDbm[i];
                   }
               }
               else
               {
                   avgTxPowerDeltaDb = new double[0];
               }

           }
           catch (Exception e)
           {
               // All outputs are reset on an exception, marginsPass included, so partial tester
               // results are never reported.
               marginsPass = false;
               evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
               ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
               avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
               pkTxPowerDbm = pkTxPowerMinDbm = pkTxPowerMaxDbm = new double[0];
               marginsViolationPct = new double[0];
               margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
               LogError("TxWlanEvmPowerMaskTest() failed: " + e.Message);
               return false;
           }

           return true;
       }


        /// <summary>
        /// For an ACLR test where the transmitter power level, spectral flatness, I/Q offset and amplitude and phase imbalance along with other mask 
        /// related performances are measured for a specific transmission rate: modulation scheme, coding and the channel bandwidth.
        /// </summary>
       /// <param name="wlanRate">rate enum WLAN_RATE</param>
       /// <param name="portBonding">Port bonding setting for given antenna paths. Range 0 to 255</param>
       /// <param name="channelFreqMhz">Freqency in MHz</param>
       /// <param name="powerLevelDbm">Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.</param>
       /// <param name="vsaTriggerLevelOffsetDbr">This is the relative offset from the power level (dBm) programmed into the NS at which the VSA will trigger</param>
       /// <param name="vsaNumAverages">This is the number of averages the VSA will measure for the transmit measurement. This should be >50.</param>
       /// <param name="chEstimationMethod">This is the channel estimation options applicable for 11b, 11ag and 11n</param>
       /// <param name="channelEVM">This defines whether the TX power is measured for chain or stream for 11n modulation.</param>
       /// <param name="txPowerClass11p">This is a TX parameter used when 11p technology is active. It could be HIGH, NORMAL and USER_DEFINED.</param>
       /// <param name="maskLimitTableName">Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.</param>
       /// <param name="evmDb">OUTPUT: EVM channel-corrected power in dB</param>
       /// <param name="ampImbDb">OUTPUT: Amplitude imbalance</param>
       /// <param name="phaseImbDeg">OUTPUT: Phase imbalance</param>
       /// <param name="carrierFreqErrorPpm">OUTPUT: Carrier frequency error in PPM</param>
       /// <param name="symbolClockErrorPpm">OUTPUT: Symbol clock frequency error in PPM</param>
       /// <param name="loLeakageDbc">OUTPUT: LO leakage in dBm</param>
       /// <param name="avgTxPowerDbm">OUTPUT: Measured TX power for averaged measurements</param>
       /// <param name="avgTxPowerMinDbm">OUTPUT: Measured TX power for averaged measurements - Min power</param>
       /// <param name="avgTxPowerMaxDbm">OUTPUT: Measured TX power for averaged measurements - Max power</param>
       /// <param name="avgTxPowerDeltaDb">OUTPUT: Measured TX power delta dB from input power</param>
       /// <param name="pkTxPowerDbm">OUTPUT: Measured TX power for peak measurements</param>
       /// <param name="pkTxPowerMinDbm">OUTPUT: Measured TX power for peak measurements - Min power</param>
       /// <param name="pkTxPowerMaxDbm">OUTPUT: Measured TX power for peak measurements - Max power</param>
       /// <param name="marginsPass">OUTPUT: Overall mask margin pass status</param>
       /// <param name="marginsViolationPct">OUTPUT: OUTPUT: Percent of frequency mask violated</param>
       /// <param name="margins1Dbr">OUTPUT: Margin for mask segment 0 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins1FreqHz">OUTPUT: Frequency of the maximum violations for segment 0</param>
       /// <param name="margins2Dbr">OUTPUT: Margin for mask segment 1 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins2FreqHz">OUTPUT: Frequency of the maximum violations for segment 1</param>
       /// <param name="margins3Dbr">OUTPUT: Margin for mask segment 2 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins3FreqHz">OUTPUT: Frequency of the maximum violations for segment 2</param>
       /// <param name="margins4Dbr">OUTPUT: Margin for mask segment 3 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins4FreqHz">OUTPUT: Frequency of the maximum violations for segment 3</param>
       /// <param name="spectralFlatnessSubcarrierNumber">OUTPUT: Subcarrier numbers used by Spectral Flatness. Duplicate sub-carriers are ignored.</param>
       /// <param name="spectralFlatnessDb">OUTPUT: Subcarrier spectral flatness in dB/Stream. If both rx1 rx2 stream are enabled (two values reported per sub-carrier value reported), otherwise MIN value. Ordered same as sfSubcarrierNumber.</param>
        /// <returns></returns>
       [ArgDescription("For an ACLR test where the transmitter power level, spectral flatness, I/Q offset and amplitude and phase imbalance along with other mask related performances are measured for a specific transmission rate: modulation scheme, coding and the channel bandwidth.")]
       [return: ArgDescription("Return true if the test is PASSED")]
       [ArgInfo("UseAsSwitch", "EVM - NonHT20 54Mbps QAM64 ")]
       public bool TxWlanEvmPowerMaskFlatnessTest_(RALNOZA.TILib.WCNTester.WLAN_RATE wlanRate,
           [ArgDescription("Port bonding setting for given antenna paths. Range 0 to 255")] uint[] portBonding,
           [ArgDescription("(MHz) [CT=wLANChannelFreq]: Center frequency")] double[] channelFreqMhz,
           [ArgDescription("(dBm) [CT=wLANPowerLevel]: Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.")] double[] powerLevelDbm,
           [ArgDescription("Relative trigger level from peak amplitude to trigger the measurement.")] double[] vsaTriggerLevelOffsetDbr,
           [ArgDescription("Number of averages to calculate EVM. Typically 50-100.")] int[] vsaNumAverages,
           [ArgDescription("Channel estimation options")] RALNOZA.TILib.WCNTester.ChannelEstimationOption chEstimationMethod,
           ChainOrStream channelEVM,
           RALNOZA.TILib.WCNTester.WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
           [ArgDescription("Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.")] String[] maskLimitTableName,
           out double[] evmDb,
           out double[] evmMinDb,
           out double[] evmMaxDb,
           out double[] evmRateMbps,
           out double[] ampImbDb,
           out double[] phaseImbDeg,
           out double[] carrierFreqErrorPpm,
           out double[] symbolClockErrorPpm,
           out double[] loLeakageDbc,
           out double[] avgTxPowerDbm,
           out double[] avgTxPowerMinDbm,
           out double[] avgTxPowerMaxDbm,
           out double[] avgTxPowerDeltaDb,
           out double[] pkTxPowerDbm,
           out double[] pkTxPowerMinDbm,
           out double[] pkTxPowerMaxDbm,
           out bool marginsPass,
           out double[] marginsViolationPct,
           out double[] margins1Dbr,
           out double[] margins1FreqHz,
           out double[] margins2Dbr,
           out double[] margins2FreqHz,
           out double[] margins3Dbr,
           out double[] margins3FreqHz,
           out double[] margins4Dbr,
           out double[] margins4FreqHz,
           out int[] spectralFlatnessSubcarrierNumber,
           out double[] spectralFlatnessDb,
           QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask
           )
       {
           // The outputs start empty, so the early returns leave non-null arrays. loLeakageDbc is
           // assigned again here alongside the flatness output.
           marginsPass = false;
           evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
           ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
           avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
           pkTxPowerDbm = pkTxPowerMinDbm = pkTxPowerMaxDbm = new double[0];
           marginsViolationPct = new double[0];
           margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
           spectralFlatnessDb = loLeakageDbc = new double[0];
           spectralFlatnessSubcarrierNumber = new int[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox(); 
               if (WLANTestBox == null)
               {
                   LogError("TxWlanEvmPowerMaskFlatnessTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }
               if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
               {
                   LogError("TxWlanEvmPowerMaskFlatnessTest() failed: Test requires SCPI communications to run.\n");
                   return false;
               }
               WLAN_RATE[] wlanTestRateList = { wlanRate };
               ChannelEstimationOption[] chEstimationMethodList = { chEstimationMethod };
               ChainOrStream[] channelEVMList = { channelEVM };
               WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11pList = new WLAN_P_TRANSMIT_POWER_CLASS[] { txPowerClass11p };

               // Convert MHz to Hz
               int numberOfChannels = channelFreqMhz.Length;
               double[] channelFreqHz = new double[numberOfChannels];
               for (int i = 0; i < numberOfChannels; i++)
               {
                   channelFreqHz[i] = channelFreqMhz[i] * 1e6;
               }

               // 0x2: Bonding on port 2 only
               // 0x1: Bonding on port 1 only
               // 0x3: Bonding on both port 1 and 2
               uint multiPortBonding = (uint)txChainMask;

               // If we have more configured paths than we are testing with, ignore them.
               // For example, if testing with only path 1 active, port 2 needs to have
               // the QUIET settings or the test will not operate correctly.

               // Determine the total number of port bonding configured (in the qmslParams)
               int totalPortBonding = MaskTotalCount(multiPortBonding);
               // Fill the array with what was supplied. Fill the other elements with last element supplied.
               FillArrayElements(totalPortBonding, ref powerLevelDbm);

               int channelEVMListLength = channelEVMList.Length;
               RALNOZA.TILib.WCNTester.ChainOrStream[] chainOrStreamInputArray = new RALNOZA.TILib.WCNTester.ChainOrStream[channelEVMListLength];
               for (int i = 0; i < channelEVMListLength; i++)
               {
                   if (channelEVMList[i] == ChainOrStream.Chain)
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Chain;
                   }
                   else
                   {
                       chainOrStreamInputArray[i] = RALNOZA.TILib.WCNTester.ChainOrStream.Stream;
                   }
               }

               // These arrays are sized by the bonded-port count, but the tester's out parameter
               // replaces them, so the chain count used below comes from the tester.
               double[][] marginsDbr = new double[totalPortBonding][];
               double[][] marginsFreq = new double[totalPortBonding][];

               ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureEvmPowerMaskFlatness(multiPortBonding,
                                                         wlanTestRateList,
                                                         portBonding,
                                                         channelFreqHz,
                                                         powerLevelDbm,
                                                         vsaTriggerLevelOffsetDbr,
                                                         vsaNumAverages,
                                                         chEstimationMethodList,
                                                         chainOrStreamInputArray,
                                                         txPowerClass11pList,
                                                         maskLimitTableName,
                                                         out evmDb,
                                                         out evmMinDb,
                                                         out evmMaxDb,
                                                         out evmRateMbps,
                                                         out avgTxPowerDbm,
                                                         out avgTxPowerMinDbm,
                                                         out avgTxPowerMaxDbm,
                                                         out pkTxPowerDbm,
                                                         out pkTxPowerMinDbm,
                                                         out pkTxPowerMaxDbm,
                                                         out ampImbDb,
                                                         out phaseImbDeg,
                                                         out carrierFreqErrorPpm,
                                                         out symbolClockErrorPpm,
                                                         out loLeakageDbc,
                                                         out marginsViolationPct,
                                                         out marginsDbr,
                                                         out marginsFreq,
                                                         out spectralFlatnessSubcarrierNumber,
                                                         out spectralFlatnessDb,
                                                         false);

               // Populate the test suite background with empty values in case it holds one
               // Then copy the data that is there.
               margins1Dbr = new double[0];
               // The outputs are reset after the call, so any chain the tester did not report
               // stays empty rather than keeping earlier data.
               margins2Dbr = new double[0];
               margins3Dbr = new double[0];
               margins4Dbr = new double[0];
               margins1FreqHz = new double[0];
               margins2FreqHz = new double[0];
               margins3FreqHz = new double[0];
               margins4FreqHz = new double[0];

               // With no margin data, marginsPass stays false while the method still returns true.
               // The return value shows only that no exception or setup error occurred.
               if (marginsDbr.Length != 0)
               {
                   marginsPass = true;

                   int chains = marginsDbr.Length; // at most 4

                   for (int x = 0; x < chains; x++)
                   {
                       // A chain fails the mask only if its bit is set in the chain mask and its
                       // violation percentage is nonzero; chains whose bit is clear are ignored.
                       // marginsViolationPct must have at least as many entries as marginsDbr or
                       // this indexing throws and the test returns false.
                       if (((multiPortBonding >> x) & 0x1) == 1 && marginsViolationPct[x] != 0)
                       {
                           marginsPass = false;
                       }
                       // Only the first four chains map onto the margin outputs; any further chain
                       // still counts toward marginsPass but its data is dropped.
                       switch (x)
                       {
                           case 0:
                               margins1Dbr = marginsDbr[0];
                               margins1FreqHz = marginsFreq[0];
                               break;
                           case 1:
                               margins2Dbr = marginsDbr[1];
                               margins2FreqHz = marginsFreq[1];
                               break;
                           case 2:
                               margins3Dbr = marginsDbr[2];
                               margins3FreqHz = marginsFreq[2];
                               break;
                           case 3:
                               margins4Dbr = marginsDbr[3];
                               margins4FreqHz = marginsFreq[3];
                               break;
                           default:
                               break;
                       }
                   }
               }
               else
               {
                   marginsPass = false;
               }

               // calculate the TX power delta
               if ((avgTxPowerDbm.Length != 0) && (channelEVM != ChainOrStream.Chain))
               {
                   int powerlength = avgTxPowerDbm.Length;
                   avgTxPowerDeltaDb = new double[powerlength];
                   for (int i = 0; i < powerlength; i++)
                   {
                       // Clear mask bits get the unused-port indicator, and set bits get measured
                       // minus expected power. This relies on powerLevelDbm having been padded to
                       // the bonded-port count before the measurement.
                       avgTxPowerDeltaDb[i] = ((multiPortBonding >> i) & 0x1) == 0x0 ? _qsprUnUsedPortIndicator : avgTxPowerDbm[i] - powerLevelDbm[i];
                   }
               }
               else
               {
                   avgTxPowerDeltaDb = new double[0];
               }
           }
           catch (Exception e)
           {
               // All outputs are reset on an exception, including the flatness arrays, so partial
               // results are never reported.
               marginsPass = false;
               evmDb = evmMinDb = evmMaxDb = evmRateMbps = new double[0];
               ampImbDb = phaseImbDeg = carrierFreqErrorPpm = symbolClockErrorPpm = loLeakageDbc = new double[0];
               avgTxPowerDbm = avgTxPowerMinDbm = avgTxPowerMaxDbm = avgTxPowerDeltaDb = new double[0];
               pkTxPowerDbm = pkTxPowerMinDbm = pkTxPowerMaxDbm = new double[0];
               marginsViolationPct = new double[0];
               margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
               spectralFlatnessDb = loLeakageDbc = new double[0];
               spectralFlatnessSubcarrierNumber = new int[0];
               LogError("TxWlanEvmPowerMaskFlatnessTest() failed: " + e.Message);
               return false;
           }

           return true;
       }

        /// <summary>
        /// An ACLR test where the transmitter power level and other mask related performances are measured for a specific transmission rate: 
        /// modulation scheme, coding and the channel bandwidth. In addition, this test fill out the rest of values such as mask margin data.
        /// </summary>
       /// <param name="wlanRate">rate enum WLAN_RATE</param>
       /// <param name="portBonding">Port bonding setting for given antenna paths. Range 0 to 255</param>
       /// <param name="channelFreqMhz">Freqency in MHz</param>
       /// <param name="powerLevelDbm">Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.</param>
       /// <param name="vsaTriggerLevelOffsetDbr">This is the relative offset from the power level (dBm) programmed into the NS at which the VSA will trigger</param>
       /// <param name="vsaNumAverages">This is the number of averages the VSA will measure for the transmit measurement. This should be >50.</param>
       /// <param name="txPowerClass11p">This is a TX parameter used when 11p technology is active. It could be HIGH, NORMAL and USER_DEFINED.</param>
       /// <param name="maskLimitTableName">Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.</param>
       /// <param name="avgTxPowerDbm">OUTPUT: Measured TX power in dBm for averaged measurements</param>
       /// <param name="marginsPass">OUTPUT: Overall mask margin pass status</param>
       /// <param name="marginsViolationPct">OUTPUT: OUTPUT: Percent of frequency mask violated</param>
       /// <param name="margins1Dbr">OUTPUT: Margin for mask segment 0 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins1FreqHz">OUTPUT: Frequency of the maximum violations for segment 0</param>
       /// <param name="margins2Dbr">OUTPUT: Margin for mask segment 1 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins2FreqHz">OUTPUT: Frequency of the maximum violations for segment 1</param>
       /// <param name="margins3Dbr">OUTPUT: Margin for mask segment 2 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins3FreqHz">OUTPUT: Frequency of the maximum violations for segment 2</param>
       /// <param name="margins4Dbr">OUTPUT: Margin for mask segment 3 - power in dB below limit, calculated as negative of violation power. If violation is 0 dBr then margin = -1e9</param>
       /// <param name="margins4FreqHz">OUTPUT: Frequency of the maximum violations for segment 3</param>
       /// <returns></returns>
       [ArgDescription("A Spectral Mask Margin test is a transmitter power level and other mask related performance measurement that captures spectral mask margin data over at least a 90MHz span around the channel center frequency for a specific transmission rate.")]
       [return: ArgDescription("Return true if the test is PASSED")]
       [ArgInfo("UseAsSwitch", "MaskMargin - NonHT20 54Mbps QAM64 ")]
       public bool TxWlanMaskMarginTest_(RALNOZA.TILib.WCNTester.WLAN_RATE wlanRate,
           [ArgDescription("Port bonding setting for given antenna paths. Range 0 to 255")] uint[] portBonding,
           [ArgDescription("(MHz) [CT=wLANChannelFreq]: Center frequency")] double[] channelFreqMhz,
           [ArgDescription("(dBm) [CT=wLANPowerLevel]: Expected power levels in dBm. Input array length can be 1 or 2 depending on number of ports selected in the portBonding parameter.")] double[] powerLevelDbm,
           [ArgDescription("Relative trigger level from peak amplitude to trigger the measurement.")] double[] vsaTriggerLevelOffsetDbr,
           [ArgDescription("Number of averages to calculate EVM. Typically 50-100.")] int[] vsaNumAverages,
           RALNOZA.TILib.WCNTester.WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
           [ArgDescription("Array of names of files containing the spectral mask limit table are specified here. This parameter should be non-NULL when the cckRemoveInBandSegments is true.")] String[] maskLimitTableName,
           out double[] avgTxPowerDbm,           
           out bool marginsPass,
           out double[] marginsViolationPct,
           out double[] margins1Dbr,
           out double[] margins1FreqHz,
           out double[] margins2Dbr,
           out double[] margins2FreqHz,
           out double[] margins3Dbr,
           out double[] margins3FreqHz,
           out double[] margins4Dbr,
           out double[] margins4FreqHz,
           QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask
           )
       {
           // The outputs start empty and marginsPass starts false before any tester access, so
           // every return path has defined outputs.
           marginsPass = false;
           avgTxPowerDbm = marginsViolationPct = new double[0];
           margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
           ErrorMessage = " ";

           try
           {
               getWLANTestBox(); 
               if (WLANTestBox == null)
               {
                   LogError("TxWlanMaskMarginTest() failed: WLANTestBox is null. Please run InitializeWLANTester.\n");
                   return false;
               }
               if (((IWCNTesterInterface_SCPI)WLANTestBox).ScpiProtocolEnabled() == false)
               {
                   LogError("TxWlanMaskMarginTest() failed: Test requires SCPI communications to run.\n");
                   return false;
               }

               // Rate enum values 0 through 6 are treated as the non-OFDM rates; any value below 0
               // or above 6 counts as OFDM. The flag goes to the tester so it can pick the mask
               // handling for the rate type, so reordering WLAN_RATE would change which rates take
               // which path.
               bool isOfdmRate = (((int)wlanRate < 0) || ((int)wlanRate > 6)) ? true : false;
               WLAN_RATE[] wlanTestRateList = { wlanRate };
               WLAN_P_TRANSMIT_POWER_CLASS[] txPowerClass11pList = new WLAN_P_TRANSMIT_POWER_CLASS[] { txPowerClass11p };
               // Convert MHz to Hz
               int numberOfChannels = channelFreqMhz.Length;
               double[] channelFreqHz = new double[numberOfChannels];
               for (int i = 0; i < numberOfChannels; i++)
               {
                   channelFreqHz[i] = channelFreqMhz[i] * 1e6;
               }

               // 0x2: Bonding on port 2 only
               // 0x1: Bonding on port 1 only
               // 0x3: Bonding on both port 1 and 2
               uint multiPortBonding = (uint)txChainMask;

               // Determine the total number of port bonding configured (in the qmslParams)
               int totalPortBonding = MaskTotalCount(multiPortBonding);

               // Need to allocate. This function will assign values if need be
               double[][] marginsDbr = new double[totalPortBonding][];
               double[][] marginsFreq = new double[totalPortBonding][];

               ((IWCNTesterInterface_SCPI)WLANTestBox).TxMeasureMaskMargins(multiPortBonding,
                                                wlanTestRateList,
                                                portBonding,
                                                channelFreqHz,
                                                powerLevelDbm,
                                                vsaTriggerLevelOffsetDbr,
                                                vsaNumAverages,                                               
                                                txPowerClass11pList,
                                                maskLimitTableName,
                                                out avgTxPowerDbm,
                                                out marginsViolationPct,
                                                out marginsDbr,
                                                out marginsFreq,
                                                isOfdmRate,
                                                false);

               // Populate the test suite background with empty values in case it holds one
               // Then copy the data that is there.
               margins1Dbr = new double[0];
               // The outputs are reset after the call, so any chain the tester did not report
               // stays empty rather than keeping earlier data.
               margins2Dbr = new double[0];
               margins3Dbr = new double[0];
               margins4Dbr = new double[0];
               margins1FreqHz = new double[0];
               margins2FreqHz = new double[0];
               margins3FreqHz = new double[0];
               margins4FreqHz = new double[0];

               // With no margin data, marginsPass stays false while the method still returns true.
               // The return value shows only that no exception or setup error occurred.
               if (marginsDbr.Length != 0)
               {
                   marginsPass = true;

                   int chains = marginsDbr.Length; // at most 4

                   for (int x = 0; x < chains; x++)
                   {
                       // A chain fails the mask only if its bit is set in the chain mask and its
                       // violation percentage is nonzero. For mask 0x2, only x = 1 can clear
                       // marginsPass; a violation reported on chain 0 is ignored.
                       if (((multiPortBonding >> x) & 0x1) == 1 && marginsViolationPct[x] != 0)
                       {
                           marginsPass = false;
                       }
                       // Only the first four chains map onto the margin outputs; any further chain
                       // still counts toward marginsPass but its data is dropped.
                       switch (x)
                       {
                           case 0:
                               margins1Dbr = marginsDbr[0];
                               margins1FreqHz = marginsFreq[0];
                               break;
                           case 1:
                               margins2Dbr = marginsDbr[1];
                               margins2FreqHz = marginsFreq[1];
                               break;
                           case 2:
                               margins3Dbr = marginsDbr[2];
                               margins3FreqHz = marginsFreq[2];
                               break;
                           case 3:
                               margins4Dbr = marginsDbr[3];
                               margins4FreqHz = marginsFreq[3];
                               break;
                           default:
                               break;
                       }
                   }
               }
               else
               {                   
                   marginsPass = false;
               }
           }
           catch (Exception e)
           {
               // All outputs are reset on an exception, so a failed call reports an empty result
               // and a mask failure.
               marginsPass = false;
               avgTxPowerDbm = marginsViolationPct = new double[0];
               margins1Dbr = margins2Dbr = margins3Dbr = margins4Dbr = margins1FreqHz = margins2FreqHz = margins3FreqHz = margins4FreqHz = new double[0];
               LogError("TxWlanMaskMarginTest() failed: " + e.Message);
               return false;
           }

           return true;
       }
    }

}
