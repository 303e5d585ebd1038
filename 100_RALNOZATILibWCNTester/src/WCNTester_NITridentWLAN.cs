/*
 * Adapts an NI WLAN signal generator (niVSG) and signal analyzer (niVSA) to the tester interfaces.
 * Generator calls pass the shared blockerMode flag through to niVSG. Measurement calls follow one
 * pattern: validate the chain mask against the blocker mask, push "chainMask" and "pathLoss"
 * settings into the analyzer, run an analyzer measurement, then reshape the per-chain results.
 * State outside the calls ties the methods together: static chain-mask claims guarded by a static
 * lock, lastChainMask (read by GetEVMTxQuality), and the traces that MeasureMask saves for
 * GetSpectrumTrace, so those readers depend on an earlier measurement.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Examples.ni80211WLANGeneration;
using NationalInstruments.Examples.ni80211WLANBTMeasure;

namespace RALNOZA.TILib.WCNTester
{
    #region NI Class Definition

    /// <summary>
    /// One generator and one analyzer object exist per instance. blockerMode and the two
    /// active-mask claims are static, so every instance in the process sees the same values.
    /// </summary>
    public class WCNTester_NITridentWLAN: WCNTester_NITridentCommon, IWCNTesterInterface_WLAN, IWCNTesterInterface_BT_WLAN, IWCNTester  
    {

         
        //
        // global NI instantiations.
        //        
        private NationalInstruments.Examples.ni80211WLANAnalysis.MainForm niVSA = new NationalInstruments.Examples.ni80211WLANAnalysis.MainForm(NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE.CCK_1mbps); 
        /// <summary>
        /// Both NI objects are built when the tester is constructed, each with the CCK_1mbps rate.
        /// Later calls reconfigure them through SetConfig and the Set/Measure methods.
        /// </summary>
        private NationalInstruments.Examples.ni80211WLANGeneration.MainForm niVSG = new NationalInstruments.Examples.ni80211WLANGeneration.MainForm(NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE.CCK_1mbps); 
	    /// <summary>
	    /// Fallback blocker mask that GetBlockerChainMask returns when neither BLOCKER_CHAINMASK
	    /// nor VST_IDENT is configured.
	    /// </summary>
	    private ChainMask DEFAULT_BLOCKER_CHAIN_MASK = ChainMask.Chain_1;

        // VSG Mutex, so only one instance of  application
        // executes this critical section in the code
        // at a time.
        private static readonly object _ni_VSG_acquisition = new object();
	
		/// <summary>
		/// Last rate handed to SetVSGModulation, stored before the chain mask is validated.
		/// </summary>
		private WLAN_RATE mRate;
	
	    /// <summary>
	    /// Chains claimed by the blocker generator. ValidateAndGetVSGResource writes it only under
	    /// _ni_VSG_acquisition and compares it against the general generator's claim.
	    /// </summary>
	    private static uint blockerActiveChainMask = 0;
	    /// <summary>
	    /// Chains claimed by the general (non-blocker) generator. ValidateAndGetVSGResource writes
	    /// it in the same way and checks blocker requests against it.
	    /// </summary>
	    private static uint generalVsgActiveChainMask = 0;

    	/// <summary>
    	/// Four-entry per-chain level buffer, reused by the single-level VSGSet overload.
    	/// </summary>
    	private double[] RfsgPowerLvls = new double[4];

	    /// <summary>
	    /// Shared by all instances. It decides which claim mask ValidateAndGetVSGResource checks,
	    /// is forwarded to every niVSG call, and makes GetValidatedChainMask return the raw mask
	    /// instead of the widened one.
	    /// </summary>
	    private static bool blockerMode=false;
	    /// <summary>
	    /// Guards InitializeConfigMap so it runs only once. A second run would throw
	    /// ArgumentException, because Dictionary.Add rejects duplicate keys.
	    /// </summary>
	    private static bool configMapInitialized = false;

        // Used to store configuration information of order required
        // to update NI hardware with IQ Tester platform's mcs_index concept.
        private Dictionary<WLAN_RATE, CustomConfigMCSIndex> configMap = new Dictionary<WLAN_RATE, CustomConfigMCSIndex>();

         /// <summary>
         /// Written by AssignChainMaskFromEnum each time a mask is widened. GetEVMTxQuality reads
         /// it, so quality results follow the chains of the last measurement or generator setup.
         /// </summary>
         ChainMask lastChainMask = ChainMask.Chain_1;
	
        // Need to store VSA results of this type for later retrieval. 
        private double[][] saved_spectrumTrace    = null;
        /// <summary>
        /// The analyzer's MeasureMask fills these saved trace fields. They stay null until
        /// MeasureMask has run once.
        /// </summary>
        private int        saved_spectrumTraceSize;
        /// <summary>
        /// GetSpectrumTrace reads element 0 of this array and of saved_frequencyList, so
        /// MeasureMask must have filled them before that call.
        /// </summary>
        private double[][] saved_spectralMaskTrace   = null;
	    private double[][] saved_frequencyList       = null;
	    /// <summary>
	    /// Written by SetDsssPeakEvmMeaurementMethod, with Standard2007 as its default.
	    /// </summary>
	    private DsssEvmMeasurementMethod txq_dsss_measurement_method = DsssEvmMeasurementMethod.Standard2007;
	
        /// <summary>
        /// For NI Trident, user settings for RATE CustomConfigMCSIndex
        /// must be decoded into RATE settings before the NI code
        /// adds additional decodes.  This function is only for WLAN rates.
        /// </summary>
        private void InitializeConfigMap()
        {
		    // Stream 0 EVM Rates
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS0,	new CustomConfigMCSIndex((uint)0, 20000000, 4) );
		    // Each entry keys a rate to its MCS number, a value that follows the rate's 20/40/80
		    // label (20000000 here), and a third constructor argument.
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS1,   new CustomConfigMCSIndex((uint)1, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS2,   new CustomConfigMCSIndex((uint)2, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS3,   new CustomConfigMCSIndex((uint)3, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS4,   new CustomConfigMCSIndex((uint)4, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS5,   new CustomConfigMCSIndex((uint)5, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS6,   new CustomConfigMCSIndex((uint)6, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT20_MCS7,   new CustomConfigMCSIndex((uint)7, 20000000, 4) );
		    // The HT40 rows use 40000000 and a third argument of 3, where the HT20 rows use 4.
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS0,   new CustomConfigMCSIndex((uint)0, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS1,   new CustomConfigMCSIndex((uint)1, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS2,   new CustomConfigMCSIndex((uint)2, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS3,   new CustomConfigMCSIndex((uint)3, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS4,   new CustomConfigMCSIndex((uint)4, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS5,   new CustomConfigMCSIndex((uint)5, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS6,   new CustomConfigMCSIndex((uint)6, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11N_HT40_MCS7,   new CustomConfigMCSIndex((uint)7, 40000000, 3) );
		
		    // Stream 1 EVM Rates
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS0, new CustomConfigMCSIndex((uint)0, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS1, new CustomConfigMCSIndex((uint)1, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS2, new CustomConfigMCSIndex((uint)2, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS3, new CustomConfigMCSIndex((uint)3, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS4, new CustomConfigMCSIndex((uint)4, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS5, new CustomConfigMCSIndex((uint)5, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS6, new CustomConfigMCSIndex((uint)6, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS7, new CustomConfigMCSIndex((uint)7, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS8, new CustomConfigMCSIndex((uint)8, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT20_MCS9, new CustomConfigMCSIndex((uint)9, 20000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS0, new CustomConfigMCSIndex((uint)0, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS1, new CustomConfigMCSIndex((uint)1, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS2, new CustomConfigMCSIndex((uint)2, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS3, new CustomConfigMCSIndex((uint)3, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS4, new CustomConfigMCSIndex((uint)4, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS5, new CustomConfigMCSIndex((uint)5, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS6, new CustomConfigMCSIndex((uint)6, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS7, new CustomConfigMCSIndex((uint)7, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS8, new CustomConfigMCSIndex((uint)8, 40000000, 3) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT40_MCS9, new CustomConfigMCSIndex((uint)9, 40000000, 3) );
		
		    // Stream 3 EVM Rates
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS0, new CustomConfigMCSIndex((uint)0, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS1, new CustomConfigMCSIndex((uint)1, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS2, new CustomConfigMCSIndex((uint)2, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS3, new CustomConfigMCSIndex((uint)3, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS4, new CustomConfigMCSIndex((uint)4, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS5, new CustomConfigMCSIndex((uint)5, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS6, new CustomConfigMCSIndex((uint)6, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS7, new CustomConfigMCSIndex((uint)7, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS8, new CustomConfigMCSIndex((uint)8, 80000000, 4) );
		    configMap.Add( WLAN_RATE.RATE_11AC_HT80_MCS9, new CustomConfigMCSIndex((uint)9, 80000000, 4) );
	    }
	
	
	    #region IWCNTesterInterface Members

        /// <summary>
        /// Single-level form: the same dBm value is written into all four per-chain slots before
        /// forwarding. For example, -60 gives {-60, -60, -60, -60}.
        /// </summary>
        public void VSGSet(
            double frequencyMHz,
            double signalLeveldBm)
        {
		    RfsgPowerLvls[0] = signalLeveldBm;
   		    RfsgPowerLvls[1] = signalLeveldBm;
   		    RfsgPowerLvls[2] = signalLeveldBm;
   		    RfsgPowerLvls[3] = signalLeveldBm;
		
		    // blockerMode is passed along so the NI generator can tell a blocker setup from a
		    // general one.
		    niVSG.VSGSet(blockerMode,frequencyMHz,RfsgPowerLvls);
        }
        /// <summary>
        /// Per-chain form: the caller's array goes straight to the generator, so its length and
        /// order are the caller's responsibility.
        /// </summary>
        public void VSGSet(
		    double chFreqMHz,
		    double[] signalLeveldBm)
        {
		    niVSG.VSGSet(blockerMode,chFreqMHz,signalLeveldBm);
        }

        /// <summary>
        /// Any failure from the generator is rethrown as WCNCustomException carrying the full text
        /// of the original exception.
        /// </summary>
        public void VSGEnableRF(
                bool rfEnable,
                int numOfFramesZeroForContinuous)
        {
            try
            {
                niVSG.VSGEnableRF(blockerMode,rfEnable, numOfFramesZeroForContinuous);
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("VSG EnableRF() Failed :" + ex.ToString());
            }
        }
        /// <summary>
        /// Returns the generator's own done flag. Exceptions are wrapped the same way as in
        /// VSGEnableRF.
        /// </summary>
        public bool VSGSentDone()
        {
            bool sentDone = false ;
            try
            {
                sentDone = niVSG.VSGSentDone();
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("VSG VSGSentDone() Failed :" + ex.ToString());
            }
            return sentDone ;
            
        }
        /// <summary>
        /// Always reports BCC, whatever FECCodingType was last passed to SetVSGModulationMode.
        /// </summary>
        public void GetSignalCodingType(out CodingType codingType)
        {
		    codingType = CodingType.BCC;
        }
		
        /// <summary>
        /// Order matters: validate the mask, claim the chains, convert the rate, then configure the
        /// generator. A mask failing the blocker check throws from outside the try, so that
        /// exception is not rewrapped. The "VSG not available" exception is thrown inside the try
        /// and is rewrapped with the SetVSGModulation_NxN prefix.
        /// </summary>
        public void SetVSGModulation(
                WLAN_RATE rate,
                ChainMask chainMask
                )
        {
		    mRate = rate;
		    // Outside blocker mode the mask comes back widened (for example Chains_2_4 becomes
		    // 15), and that widened value is what gets claimed and sent to the generator.
		    int theChainMask = GetValidatedChainMask(chainMask);
            try
            {
			    // A false return means another generator role already holds one of these chains.
			    bool flag = ValidateAndGetVSGResource((uint)theChainMask);
			    if (!flag) {
				    throw new WCNCustomException("VSG not available");
			    }
			    // Converts the tester's rate enum to the NI library's own WLAN_RATE before
			    // configuring the generator.
			    NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE ni_Rate  = niRateEnum(rate);
                niVSG.SetVSGModulation(blockerMode,ni_Rate, theChainMask);
                              
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("VSG SetVSGModulation_NxN() Failed :" + ex.ToString());
            }

		
        }
		
        /// <summary>
        /// Both settings travel as strings: FECCodingType as "true" or "false", and STBC as the
        /// enum member's name from ToString().
        /// </summary>
        public void SetVSGModulationMode(
                bool FECCodingType,
                STBC_Enable STBC
                )
        {
            try
            {
                if (FECCodingType == true)
                {
                    niVSG.SetConfig("FECCodingType", "true");
                }
                else
                {
                    niVSG.SetConfig("FECCodingType", "false");
                }

                niVSG.SetConfig("STBC", STBC.ToString());
                
            }
            catch (Exception ex)
            {
                throw new WCNCustomException("VSG SetVSGModulationMode_NxN() Failed :" + ex.ToString());
            }
        }
		
		/// <summary>
		/// These two methods flip the static flag, so the change affects every instance and every
		/// later generator and validation call.
		/// </summary>
		public void BlockerModeOn()
        {
            blockerMode = true ;
        }
        public void BlockerModeOff()
        {
            blockerMode = false;
        }

		/// <summary>
		/// Claims chainMask for the current role only if it shares no bit with the other role's
		/// claim. Example: in blocker mode with a general claim of 3, a request of 4 gives
		/// 3&amp;4=0, so the blocker claim becomes 4 and true is returned. A request of 2 gives
		/// 3&amp;2=2, so false is returned and nothing changes.
		/// </summary>
		public bool ValidateAndGetVSGResource(uint chainMask)
        {
			// The static lock makes the check and the update one step across all instances and
			// threads.
			lock (_ni_VSG_acquisition) {
				bool allocatable = false;
				if (((blockerMode ? generalVsgActiveChainMask : blockerActiveChainMask) & chainMask) == 0)
				{
					if (blockerMode) {
						// The claim is overwritten, not OR-ed, so a new claim replaces this role's
						// earlier chains.
						blockerActiveChainMask = chainMask;
					}
					else {
						generalVsgActiveChainMask = chainMask;
					}
					allocatable = true;
				}
				return allocatable;
			}
	    }
        public ChainMask GetBlockerChainMask()
        {
		    ChainMask chainMask;
			// Precedence is BLOCKER_CHAINMASK as a raw number, then VST_IDENT vst1 to vst5, then
			// the Chain_1 default. Any other VST_IDENT value throws.
			string chMask = GetConfigOptionString("BLOCKER_CHAINMASK");
			// The raw value goes through Convert.ToUInt32, which throws on non-numeric text. The
			// result is cast to ChainMask without checking it against the enum's members.
			if (chMask != null) {
				chainMask = (ChainMask)Convert.ToUInt32(chMask);
			}
			else {
				string ident = GetConfigOptionString("VST_IDENT");
			    if (ident != null) {
				    // Lower-casing the value lets "VST3" and "vst3" select the same chain.
				    ident=ident.ToLower();
				    switch (ident)  {
				        case "vst1":
					        chainMask = ChainMask.Chain_1;
					        break;
				        case "vst2":
					        chainMask = ChainMask.Chain_2;
					        break;
				        case "vst3":
					        chainMask = ChainMask.Chain_3;
					        break;
				        case "vst4":
					        chainMask = ChainMask.Chain_4;
					        break;
				        case "vst5":
					        chainMask = ChainMask.Chain_5;
					        break;
				        default:
					        throw new WCNCustomException("Illegal blocker generator specification.");
				    }
				}
			    else {
				    chainMask = DEFAULT_BLOCKER_CHAIN_MASK;
                }
		    }
            return chainMask;

        }
		
        /// <summary>
        /// Besides returning the version text, the first call fills configMap, so code that needs
        /// the map depends on this having been called.
        /// </summary>
        public string GetTesterVersion()
        {
		    if (!(configMapInitialized)) { 
			    InitializeConfigMap();
			    configMapInitialized = true;
		    }
		
		    return " Version Number for NI Trident WLAN is : CompatibilityVersion030000" ;
        }
		
        public void MeasureEVM(
                WLAN_RATE rate,
                double chFreqMHz,
                double powerLevelDBm,
                ChainMask chainMask,
                double[] pathLossDB,
                double[] vsaTriggerLevelDB,
                ChannelEstimationOption chEstimationMethod,
                bool shortGuardInterval,
                ChainOrStream channelEVM,
                out double[] evm,
                out double evmDataMb,
                out double[] avgTxPower

                )
        {
		    // The same requested power is given to all four chains as the expected level.
		    double[] sga_power = new double[]{powerLevelDBm,
				  							  powerLevelDBm,
											  powerLevelDBm,
											  powerLevelDBm};
		    // Validation throws before the try block, so a blocker-mask conflict surfaces
		    // unwrapped.
		    int niChainMask = GetValidatedChainMask(chainMask);
	        // Converts to the NI rate enum. The local variable shadows the WLAN_RATE type name
	        // inside this method.
	        NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE WLAN_RATE = niRateEnum(rate);
            
			try {
                // These two values need to be set very prior to a call
                // the VSA's MeasureEVM() because MeasureEVM() sets some parameters
                // and then calls VSACapture() which will overwrite any settings
                // the user has put in their HCF, so the HCF value must already
                // be set. Messy.
                if( chEstimationMethod == ChannelEstimationOption.preambleOnly)
                { niVSA.SetConfig("preambleOnly", "true");}
                else
                { niVSA.SetConfig("preambleOnly", "false");}
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
                // Only pathLossDB[0] is used, for every chain. An empty array throws
                // IndexOutOfRangeException, which the catch wraps.
                niVSA.SetConfig("pathLoss", System.Convert.ToString(System.Convert.ToString(pathLossDB[0])));								

				// Convert.ToBoolean maps the ChainOrStream value numerically: zero gives false and
				// any other value gives true.
				niVSA.MeasureEVM(niChainMask,
                WLAN_RATE,
                chFreqMHz,
                sga_power,					
                vsaTriggerLevelDB,
                System.Convert.ToBoolean(channelEVM),
                out evm,
                out evmDataMb);
                
                // The path loss is written again before the power read, so GetRMSPower sees the
                // same setting as the EVM capture.
                niVSA.SetConfig("pathLoss", System.Convert.ToString(System.Convert.ToString(pathLossDB[0])));																				
				// avgTxPower comes from a separate RMS read on the analyzer after the EVM
				// measurement, not from MeasureEVM's outputs.
				niVSA.GetRMSPower(niChainMask ,out avgTxPower);
				
                // The chain mask is written back once the measurement is done, leaving the
                // analyzer configured with it for any later read.
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
				
			}
			catch (Exception ex) {
				throw new WCNCustomException(" Measure EVM failed : " + ex.ToString());
			}
        }
		
	    /// <summary>
	    /// Reads results from the analyzer's last capture, using the chains recorded in
	    /// lastChainMask. It therefore assumes a measurement such as MeasureEVM ran just before.
	    /// </summary>
	    public void GetEVMTxQuality(out double[] freqErrorPPM,
							out double[] phaseNoise,
							out double[] clockErrPPM,
							out double[] ampErrDb,
							out double[] loLeakage,
							out double[] phaseImbDeg)
        {
		    // Outside blocker mode this call rewrites lastChainMask with the same value it just
		    // read.
		    int niChainMask = GetValidatedChainMask(lastChainMask);
		    // Each output is pre-filled with four -999 entries. The analyzer's out arguments
		    // replace these arrays when its calls return.
		    freqErrorPPM = new double[4] { -999,
					   					   -999,
					   					   -999,
					   					   -999};
		    phaseNoise = new double[4] { -999, 
					   					-999,
					   					-999,
					   					-999};
		    clockErrPPM = new double[4] { -999,
					   					 -999,
					   					 -999,
					   					 -999};
		    ampErrDb = new double[4] { -999,
					   					-999,
					   					-999,
					   					-999};
		    loLeakage  = new double[4] { -999,
					   					 -999,
					   					 -999,
					   					 -999};
		    phaseImbDeg = new double[4] { -999,
					   					  -999,
					   					  -999,
					   					  -999};
		    try {
				// Outputs are bound by position: GetFreqErr's second out argument is what this
				// method hands back as phaseImbDeg.
				niVSA.GetFreqErr(niChainMask,
							  out freqErrorPPM,
							  out phaseImbDeg,
							  out clockErrPPM,
							  out ampErrDb);

                niVSA.GetPhaseNoiseRMS(niChainMask,out phaseNoise);
                niVSA.GetLoLeakage(niChainMask,out loLeakage);
				
		    }
		    catch (Exception ex) {
			    throw new WCNCustomException(" Measure GetEVMTxQuality_NxN failed : " + ex.ToString());
		    }
	    }
        /// <summary>
        /// Returns the 1-based position of the highest set bit among bits 0 to 7, or 0 for an empty
        /// mask. Example: 10 (binary 1010) stops at n=3 and returns 4. A mask with only bits above
        /// 7 ends the loop at n=-1 and also returns 0.
        /// </summary>
        private uint GetHighestChainNumber(uint chainMask)
        {
		    uint highestChainNumber = 0;
		    if (chainMask != 0) {
			    int n;
			    for ( n = 7; n >= 0; n-- ) {
				    if (( chainMask & ((uint)0x1 << n)) != 0) break;
			    }
			    highestChainNumber = (uint) (n + 1);
		    }
	
            return highestChainNumber;
        
        }
        /// <summary>
        /// Output arrays are sized by the highest selected chain, not by the number of selected
        /// chains. For a mask of 5 (bits 0 and 2), both outputs have three entries.
        /// </summary>
        public void MeasurePower(
            WLAN_RATE rate,
            double chFreqMHz,
            double powerLevelDBm,
            ChainMask chainMask,
            TriggerType triggerType,
            double[] pathLossDB,
            double[] vsaTriggerLevelDB,
            bool shortGuardInterval,
            out double[] powerAvEachBurst,
            out double[] powerPkEachBurst)
        {
		    // First, allocate HRF chain power arrays based upon the chain mask setting.
		    uint highestChainNumber = GetHighestChainNumber((uint)chainMask);
	
		    // Allocate a temporary array for storing the packet power of all HRF chains.
            double[][] packetPower = new double[highestChainNumber][];
            // All outputs start at -999 so a chain the analyzer skips still has a defined value.
            powerAvEachBurst = new double[highestChainNumber];
            powerPkEachBurst = new double[highestChainNumber];
            int isHitLimitMeasureTimeOut = new int();
		    double[] sga_power = new double[highestChainNumber];
		    for ( int i = 0; i < highestChainNumber; i++) { 
			    powerAvEachBurst[i] = powerPkEachBurst[i] = -999;
			    sga_power[i] = powerLevelDBm;
		    }
            // The widened mask goes into the analyzer config and the CW path, while the burst path
            // below passes the raw mask.
            int niChainMask = GetValidatedChainMask(chainMask);
            NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE WLAN_RATE = niRateEnum(rate);
            
            try
            {
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
                niVSA.SetConfig("pathLoss", System.Convert.ToString(System.Convert.ToString(pathLossDB[0])));
                
                // Make sure MeasureCWPower() is only called when triggerType is TriggerType.Edge and trigger level is -1000dBm
                if (triggerType == TriggerType.Edge && vsaTriggerLevelDB[0]== -1000)
                {
                    niVSA.MeasureCWPower(
                    niChainMask,
                    chFreqMHz,
                    powerLevelDBm,
                    out powerAvEachBurst);
                }
                else
                {
                    // The raw enum value is passed here, unlike the widened niChainMask used in
                    // the config and the CW path.
                    niVSA.MeasurePower(
                    (int) chainMask,
                    WLAN_RATE,
                    chFreqMHz,
                    sga_power,
                    vsaTriggerLevelDB,
                    out powerAvEachBurst,
                    out powerPkEachBurst,
                    out packetPower,
                    out isHitLimitMeasureTimeOut);
           		
                    // Measured values are handed out in order to the chains set in the
                    // chain mask; chains not set were not tested and get -999.9.
                    double[] saveAvg_power = new double[highestChainNumber];
                    double[] savePk_power  = new double[highestChainNumber];
		            // The measured values are copied first because the remap below overwrites
		            // powerAvEachBurst in place. The copy reads highestChainNumber entries, so the
		            // analyzer must return at least that many.
		            for (uint i = 0; i < highestChainNumber; i++ ) {
    		            saveAvg_power[i] = powerAvEachBurst[i];
    		            savePk_power[i] = powerPkEachBurst[i];
    		        }
                    uint j = 0;
		            // Example with mask 5 and measured [a, b, c]: i=0 is set and gets a, i=1 is
		            // not set and gets -999.9, i=2 is set and gets b.
		            for (uint i = 0; i < highestChainNumber; i++) {
				        // 2^i, cast to uint, is the single bit for chain i.
				        double chain = Math.Pow(2,i);
				        if (((uint)chainMask & (uint)chain) > 0) {
					        powerAvEachBurst[i] = saveAvg_power[j];
					        powerPkEachBurst[i] = savePk_power[j];
					        j++;
				        }
				        else {
					        powerAvEachBurst[i] = -999.9;
					        powerPkEachBurst[i] = -999.9;
				        }
			        }
                }
			}
		    catch (Exception ex) {
			    throw new WCNCustomException(" Measure Power failed : " + ex.ToString());
		    }
		 }
		
		 /// <summary>
		 /// Only stores the selection. Nothing else in this class reads
		 /// txq_dsss_measurement_method.
		 /// </summary>
		 public void SetDsssPeakEvmMeaurementMethod(
		 										    DsssEvmMeasurementMethod method)
	     {
	        txq_dsss_measurement_method = method;
	     }

         /// <summary>
         /// Hands out the arrays saved by the last MeasureMask by reference, not as copies. Only
         /// chain 0's frequency list and mask trace are returned, while spectrumTrace carries every
         /// chain.
         /// </summary>
         public void GetSpectrumTrace(
                out double[][] spectrumTrace,
                out double[] frequencyList,
                out double[] spectralMaskTrace)
         {
                spectrumTrace      = saved_spectrumTrace;
                frequencyList      = saved_frequencyList[0] ;
                spectralMaskTrace  = saved_spectralMaskTrace[0];
         }

        public void MeasureMask(
            WLAN_RATE rate,
            double chFreqMHz,
            double powerLevelDBm,
            ChainMask chainMask,
            double[] pathLossDB,
            double[] vsaTriggerLevelDB,
            bool shortGuardInterval,
            out double[] violationPct,
            out double[] avgTxPower,
            out double[][] margins,
            out double[][] frequencies)
        {
            int niChainMask = GetValidatedChainMask(chainMask);
            NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE WLAN_RATE = niRateEnum(rate);
            // Unlike the other measurements, the expected level is per entry of pathLossDB and
            // already has the loss subtracted. Power 10 dBm with losses [2, 3] gives [8, 7].
            double[] sga_power = new double[pathLossDB.Length];
            for (int i = 0; i < pathLossDB.Length; i++)
            {
                sga_power[i] = powerLevelDBm - pathLossDB[i];
            }
            bool status;
            violationPct = new double[] { -999, -999, -999, -999 };
            margins = new double[4][];
            frequencies = new double[4][];
            int[][] carrierNumber = new int[4][];
            double[][] flatnessMargin = new double[4][];
            double[] loLeakage = new double[4];
            int stbcExpansionEnable;
            double combinedMaskLimit = 30000;
            try
            {
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
                // Path loss is set to 0 because it was already removed from sga_power above.
                niVSA.SetConfig("pathLoss", System.Convert.ToString(0.0));

                // Spectral mask measurement is captured by spectrum measurement
                niVSA.SetConfig("spectrumTraceEnabled", "true");
                // Runs with spectrumTraceEnabled as the capture for the mask measurement. Its
                // avgTxPower is returned, while its carrier, flatness and LO-leakage outputs are
                // discarded.
                niVSA.MeasureSpectrum(
                    niChainMask,
                    WLAN_RATE,
                    chFreqMHz,
                    sga_power,
                    vsaTriggerLevelDB,
                    out avgTxPower,
                    out carrierNumber,
                    out flatnessMargin,
                    out loLeakage
                );

                // Besides per-chain results, this call refills the saved_* fields that
                // GetSpectrumTrace later returns.
                niVSA.MeasureMask(
                niChainMask,
                WLAN_RATE,
                chFreqMHz,
                combinedMaskLimit,
                sga_power,
                vsaTriggerLevelDB,
                out status,
                out violationPct,
                out margins,
                out frequencies,
                out stbcExpansionEnable,
                out saved_spectrumTrace,
                out saved_spectrumTraceSize,
                out saved_spectralMaskTrace,
                out saved_frequencyList);

                // Per chain, entries are compacted in order and frequencies become offsets from
                // the carrier in Hz. Example: carrier 2412 MHz and frequency 2.422e9 give 10e6.
                // frequencies[i] must be at least as long as margins[i].
                for (int i=0; i < margins.Length; i++)
                {
                    double[] marginSave = new double[margins[i].Length];
                    double[] freqSave   = new double[margins[i].Length]; 

                    int index1 = 0;
                    int index2 = 0;
                    for (int j = 0; j < margins[i].Length; j++)
                    {                         
                        // Zero value for margins and -999 value for frequencies is a clear indication 
                        // that it is an invalid value and was not udpated while SA capture.
                        // This data will be filtered out of the data array that is returned to caller.

                        if (( margins[i][j] != 0 ) && ( margins[i][j] != -999 ))
                        {
                            marginSave[index1] = margins[i][j];
                            freqSave[index1++] = frequencies[i][j]- (chFreqMHz * 1e6);
                        }
                        else
                         index2++;
                    }

                    // The kept count equals the original length minus the dropped count index2.
                    // Example: 5 entries with 2 dropped copies the first 3 compacted values.
                    double[] masksave = new double[marginSave.Length - index2];
                    double[] freqsav = new double[freqSave.Length - index2];

                    Array.Copy(marginSave, masksave, masksave.Length);
                    Array.Copy(freqSave, freqsav, freqsav.Length);

                    margins[i] = masksave;
                    frequencies[i] = freqsav;
                }

                // The chain mask is written back after the mask measurement, as in the other
                // measurements.
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));

            }
            catch (Exception ex)
            {
                throw new WCNCustomException(" Measure Mask failed : " + ex.ToString());
            }
        }

        public void MeasureSpectrum(
            WLAN_RATE rate,
            double chFreqMHz,
            double powerLevelDBm,
            ChainMask chainMask,
            double[] pathLossDB,
            double[] vsaTriggerLevelDB,
            bool shortGuardInterval,
            out double[] spectrumPower,
            out int[] carrierNumber,
            out double[] flatnessMargin,
            out double[] loLeakage)

        {
            // The widened mask is written to the analyzer config, while MeasureSpectrum below
            // receives the raw enum value.
            int niChainMask = GetValidatedChainMask(chainMask);           
            NationalInstruments.Examples.ni80211WLANBTMeasure.MainForm.WLAN_RATE WLAN_RATE = niRateEnum(rate);
            int[][] carrierNumberList;
            double[][] flatnessTrace;
            double[] sga_power = new double[4] { powerLevelDBm,
                                                powerLevelDBm,
                                                powerLevelDBm,
                                                powerLevelDBm };

            // These four-entry defaults are replaced by the analyzer's outputs, and flatnessMargin
            // and carrierNumber are resized to the number of flatness traces.
            spectrumPower = new double[4] { -999, -999, -999, -999 };
            carrierNumber = new int[4];
            flatnessMargin = new double[4];
            loLeakage = new double[4] { -999, -999, -999, -999 };

            try
            {

                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
                niVSA.SetConfig("pathLoss", System.Convert.ToString(System.Convert.ToString(pathLossDB[0])));
                // user must set spectrumTraceEnabled whether SpectrumTrace measurement is enabled.
                niVSA.SetConfig("spectrumTraceEnabled", "true");

                niVSA.MeasureSpectrum(
                   (int)chainMask,
                    WLAN_RATE,
                    chFreqMHz,
                    sga_power,
                    vsaTriggerLevelDB,
                    out spectrumPower,
                    out carrierNumberList,
                    out flatnessTrace,
                    out loLeakage
               );

                // Fetch carrrier number(frequency bin) and minimum flatness margin corresponding to per-chain.
                flatnessMargin = new double[flatnessTrace.Length];
                carrierNumber = new int[flatnessTrace.Length];
                for (int i = 0; i < flatnessMargin.Length; i++)
                {
                    flatnessMargin[i] = -999;
                    carrierNumber[i] = 0;
                }
                // For each chain, picks the lowest flatness value and the carrier number at the
                // same index. For flatness [3.1, -0.5, 2.0] the result is -0.5 and
                // carrierNumberList[chain][1]. Strict < keeps the first of equal minimums. Null or
                // empty traces leave -999 and 0.
                for (int chain = 0; chain < flatnessTrace.Length; chain++)
                {
                    double[] mask = flatnessTrace[chain];
                    if (mask != null && mask.Length > 0)
                    {
                        double min = mask[0];
                        int pos = 0;
                        for (int i = 0; i < mask.Length; i++)
                        {
                            if (mask[i] < min)
                            {
                                min = mask[i];
                                pos = i;
                            }
                        }
                        flatnessMargin[chain] = min;
                        carrierNumber[chain] = carrierNumberList[chain][pos];
                    }
                }

                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));

            }
            catch (Exception ex)
            {
                throw new WCNCustomException(" Measure Spectrum failed : " + ex.ToString());
            }
        }

		/// <summary>
		/// Accepts only single-chain masks 1, 2 or 4. It bypasses GetValidatedChainMask, so there
		/// is no blocker-mask check, and blocker mode does not switch it to the raw mask.
		/// </summary>
		public bool MeasureCWFreqErr(double chFreqMHz,
								   double powerLevelDBm,
						           double[] pathLossDB,
						           uint chainMask,
						           out double FreqErrHz)
		{
		    // Runs before the try and before the SISO check. An unlisted mask throws unwrapped
		    // from here, and any mask reaching this line is recorded in lastChainMask first.
		    int niChainMask = AssignChainMaskFromEnum((ChainMask) chainMask);
		    double[] FreqErrHzArray = new double[4] { -999, -999, -999, -999 };
		    FreqErrHz = 0;
			
			try {
                if (chainMask != 0x1 && 
					chainMask != 0x2 && 
					chainMask != 0x4)   
				{
					// This throw sits inside the try, so the catch wraps it once more with the
					// MeasureCWFreqErr prefix.
					throw new WCNCustomException(" MeasureCWFreqErr: only for SISO chainMask, invalid chainMask: " + chainMask);
				}
                niVSA.SetConfig("chainMask", System.Convert.ToString(niChainMask));
                niVSA.SetConfig("pathLoss", System.Convert.ToString(System.Convert.ToString(pathLossDB[0])));
                niVSA.MeasureCWFreqErr((int)chainMask,
					  chFreqMHz,
					  powerLevelDBm,
					  out  FreqErrHzArray);
                // Only the analyzer's first entry is reported. The method returns true on success
                // and throws on any failure.
                FreqErrHz = FreqErrHzArray[0];
			}
			catch (Exception ex) {
				throw new WCNCustomException(" MeasureCWFreqErr : " + ex.ToString());
			}
			return true;
		} 
		
		/// <summary>
		/// Maps a mask to a contiguous mask covering chain 1 up to its highest chain. Example:
		/// Chains_2_4 gives 15 (chains 1 to 4). It also records the mask so GetEVMTxQuality reads from
		/// the chains last used here.
		/// </summary>
		private int AssignChainMaskFromEnum(ChainMask chainMask) {
		    // Recorded before the switch, so even a mask that then throws as unknown becomes
		    // lastChainMask.
		    this.lastChainMask = chainMask;
		    switch (chainMask) {
		        case ChainMask.Chain_1 : return 1;
		        case ChainMask.Chain_2 : 
		        case ChainMask.Chains_1_2: return 3;
		        case ChainMask.Chain_3: 
		        case ChainMask.Chains_1_3:
		        case ChainMask.Chains_2_3:
		        case ChainMask.Chains_1_2_3:	 return 7;
		        case ChainMask.Chain_4:
		        case ChainMask.Chains_1_4:
		        case ChainMask.Chains_2_4:
		        case ChainMask.Chains_1_2_4:
		        case ChainMask.Chains_3_4:
		        case ChainMask.Chains_1_3_4:
		        case ChainMask.Chains_2_3_4:
		        case ChainMask.Chains_1_2_3_4:	 return 15;
		    }
		    // Any value without a case, zero included, ends here.
		    throw new WCNCustomException("Unknown chain mask value: " + chainMask.ToString());

        }
		
		private int GetValidatedChainMask(ChainMask chainMask) {
	    // Reads the blocker mask from configuration on every call, so changes to BLOCKER_CHAINMASK
	    // or VST_IDENT take effect at once.
	    int blockerMask = (int) GetBlockerChainMask();
		// The enum is treated as a bit field: each value's bits are the chains it selects.
		if ((blockerMask & (uint)chainMask) == 0) {
			// The requested mask must share at least one bit with the blocker mask. With a blocker
			// mask of 1, a request of 6 throws and a request of 3 passes.
			throw new WCNCustomException("Conflicting chain mask between VSGs and Blocker");
		}
		// In blocker mode the raw mask is returned and lastChainMask is not updated. Otherwise it
		// is widened and recorded.
		if ( blockerMode)
			return (int) chainMask;
		else
			return (int) AssignChainMaskFromEnum(chainMask);
	    }

	/// <summary>
	/// Obtains WLAN Rate and bandwidth
	/// </summary>
	/// <param name="rate"></param>
	/// <param name="guardInterval"></param>
	/// <param name="evmDataMb"></param>
	private void GetRate(
  					   WLAN_RATE rate,
  					   double    guardInterval,
					   out double evmDataMb)
	{
		// Rates without a case, and HT20 MCS9, leave the -999 default.
		evmDataMb = -999;
		switch (rate) {
		    case WLAN_RATE.RATE_11B_LONG_1_MBPS: evmDataMb  = 1;
		        break;
		    case WLAN_RATE.RATE_11B_LONG_2_MBPS:
		    case WLAN_RATE.RATE_11B_SHORT_2_MBPS: evmDataMb  = 2;
		        break;
		    case WLAN_RATE.RATE_11B_LONG_5_5_MBPS:
		    case WLAN_RATE.RATE_11B_SHORT_5_5_MBPS: evmDataMb  = 5.5;
		        break;
		    case WLAN_RATE.RATE_11B_LONG_11_MBPS:
		    case WLAN_RATE.RATE_11B_SHORT_11_MBPS: evmDataMb  = 11;
		        break;
		    case WLAN_RATE.RATE_11A_6_MBPS: evmDataMb  = 6;
		        break;
		    case WLAN_RATE.RATE_11A_9_MBPS: evmDataMb  = 9;
		        break;
		    case WLAN_RATE.RATE_11A_12_MBPS: evmDataMb  = 12;
		        break;
		    case WLAN_RATE.RATE_11A_18_MBPS: evmDataMb  = 18;
		        break;
		    case WLAN_RATE.RATE_11A_24_MBPS: evmDataMb  = 24;
		        break;
		    case WLAN_RATE.RATE_11A_36_MBPS: evmDataMb  = 36;
		        break;
		    case WLAN_RATE.RATE_11A_48_MBPS: evmDataMb  = 48;
		        break;
		    case WLAN_RATE.RATE_11A_54_MBPS: evmDataMb  = 54;
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS0:
		    case WLAN_RATE.RATE_11AC_HT20_MCS0:
		        // guardInterval must equal the double 800e-9 exactly to pick the first value. Any
		        // other value, 400e-9 included, picks the second. For HT20 MCS0 that gives 6.5 or
		        // 7.2.
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 6.5;
		        }
		        else {
		            evmDataMb  = 7.2;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS1:
		    case WLAN_RATE.RATE_11AC_HT20_MCS1:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 13;
		        }
		        else {
		            evmDataMb  = 14.4;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS2:
		    case WLAN_RATE.RATE_11AC_HT20_MCS2:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 19.5;
		        }
		        else {
		            evmDataMb  = 21.7;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS3:
		    case WLAN_RATE.RATE_11AC_HT20_MCS3:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 26;
		        }
		        else {
		            evmDataMb  = 28.9;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS4:
		    case WLAN_RATE.RATE_11AC_HT20_MCS4:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 39;
		        }
		        else {
		            evmDataMb  = 43.3;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS5:
		    case WLAN_RATE.RATE_11AC_HT20_MCS5:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 52;
		        }
		        else {
		            evmDataMb  = 57.8;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS6:
		    case WLAN_RATE.RATE_11AC_HT20_MCS6:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 58.5;
		        }
		        else {
		            evmDataMb  = 65;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT20_MCS7:
		    case WLAN_RATE.RATE_11AC_HT20_MCS7:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 65;
		        }
		        else {
		            evmDataMb  = 72.2;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT20_MCS8:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 78;
		        }
		        else {
		            evmDataMb  = 86.7;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT20_MCS9:
		        evmDataMb  = -999;
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS0:
		    case WLAN_RATE.RATE_11AC_HT40_MCS0:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 13.5;
		        }
		        else {
		            evmDataMb  = 15.0;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS1:
		    case WLAN_RATE.RATE_11AC_HT40_MCS1:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 27;
		        }
		        else {
		            evmDataMb  = 30;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS2:
		    case WLAN_RATE.RATE_11AC_HT40_MCS2:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 40.5;
		        }
		        else {
		            evmDataMb  = 45;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS3:
		    case WLAN_RATE.RATE_11AC_HT40_MCS3:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 54;
		        }
		        else {
		            evmDataMb  = 60;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS4:
		    case WLAN_RATE.RATE_11AC_HT40_MCS4:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 81;
		        }
		        else {
		            evmDataMb  = 90;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS5:
		    case WLAN_RATE.RATE_11AC_HT40_MCS5:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 108;
		        }
		        else {
		            evmDataMb  = 120;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS6:
		    case WLAN_RATE.RATE_11AC_HT40_MCS6:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 121.5;
		        }
		        else {
		            evmDataMb  = 135;
		        }
		        break;
		    case WLAN_RATE.RATE_11N_HT40_MCS7:
		    case WLAN_RATE.RATE_11AC_HT40_MCS7:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 135;
		        }
		        else {
		            evmDataMb  = 150;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT40_MCS8:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 162;
		        }
		        else {
		            evmDataMb  = 180;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT40_MCS9:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 180;
		        }
		        else {
		            evmDataMb  = 200;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS0:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 29.3;
		        }
		        else {
		            evmDataMb  = 32.5;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS1:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 58.5;
		        }
		        else {
		            evmDataMb  = 65;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS2:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 87.8;
		        }
		        else {
		            evmDataMb  = 97.5;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS3:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 117;
		        }
		        else {
		            evmDataMb  = 130;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS4:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 175.5;
		        }
		        else {
		            evmDataMb  = 195;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS5:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 234;
		        }
		        else {
		            evmDataMb  = 260;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS6:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 263.3;
		        }
		        else {
		            evmDataMb  = 292.5;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS7:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 292.5;
		        }
		        else {
		            evmDataMb  = 325;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS8:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 351;
		        }
		        else {
		            evmDataMb  = 390;
		        }
		        break;
		    case WLAN_RATE.RATE_11AC_HT80_MCS9:
		        if (guardInterval == 800e-9) {
		            evmDataMb  = 390;
		        }
		        else {
		            evmDataMb  = 433.3;
		        }
		        break;
		}
	}
        /// <summary>
        /// Each of the first six bytes becomes one char with the same code (0 to 255). The null
        /// starting value concatenates as an empty string. An array shorter than six throws
        /// IndexOutOfRangeException, unwrapped, and the method otherwise always returns true.
        /// </summary>
        public bool SetMacAddress1(byte[] macAddr)
        {
            string newMacAddress = null;
            for (int i = 0; i < 6; i++)
            {
                newMacAddress = newMacAddress + (char)macAddr[i];
            }
            
            niVSG.SetConfig("MAC_ADDRESS_1", newMacAddress);
            return true;
        }
        
        /// <summary>
        /// mimo is set only when MIMO_CONFIG is present and is neither "1x1" nor "1X1". If
        /// MIMO_CONFIG is missing, mimo stays as Capabilities constructs it.
        /// </summary>
        public Capabilities getCapabilities() {
	        Capabilities c = new Capabilities();
	        c.macAddressOverrideSupported = true;
		    string mimoStr = GetConfigOptionString("MIMO_CONFIG");
		    if (mimoStr != null) {
			    if (!mimoStr.Equals("1x1") && !mimoStr.Equals("1X1")) {
				    c.mimo = true;
			    }
		    }
		    return c;
	    }

        public void SetRFPortRouting(RFPortRouting routingOption)
        {
            //not implemented for this test instrument.
        }

        // The port-mask forms: the NI generator takes its chains from SetVSGModulation's mask,
        // so the port mask is passed there and the other calls act on those chains.
        public void SetVsgModulationPortMask(uint dutPortMask, WLAN_RATE rate)
        {
            // The port mask is cast directly to ChainMask, so it goes through the same blocker
            // validation and chain claim as SetVSGModulation.
            SetVSGModulation(rate, (ChainMask)dutPortMask);
        }

        public void SetVsgModulationModePortMask(uint dutPortMask, bool FECCodingType, STBC_Enable STBC)
        {
            // dutPortMask is not used, and the settings apply to whatever chains the generator
            // already has.
            SetVSGModulationMode(FECCodingType, STBC);
        }

        public void VsgEnableRfPortMask(uint dutPortMask, bool rfEnable, int numOfFramesZeroForContinuous)
        {
            VSGEnableRF(rfEnable, numOfFramesZeroForContinuous);
        }

        public void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        public void VsgSetPortMask(uint dutPortMask, double frequencyMHz, double[] signalLeveldBm)
        {
            VSGSet(frequencyMHz, signalLeveldBm);
        }

        // The NI generator sets one frequency for all its chains.
        public void VsgSetPortMask(uint dutPortMask, double[] frequencyMHz, double[] signalLeveldBm)
        {
            throw new NotSupportedException();
        }

        public void MeasureMask(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, ChainMask chainMask, double[] pathLossDB,
            double[] vsaTriggerLevelDB, bool shortGuardInterval, WLAN_P_TRANSMIT_POWER_CLASS txPowerClass11p,
            out double[] violationPct, out double[] avgTxPower, out double[][] margins, out double[][] frequencies)
        {
            // txPowerClass11p is dropped, and the call is the plain MeasureMask with no
            // power-class handling.
            MeasureMask(rate, chFreqMHz, powerLevelDBm, chainMask, pathLossDB, vsaTriggerLevelDB, shortGuardInterval,
                out violationPct, out avgTxPower, out margins, out frequencies);
        }

        public void GetNPacketEVMTxPower(WLAN_RATE rate, double chFreqMHz, ChainMask txChainMask, double[] pathLossDB,
            ChannelEstimationOption chEstimationMethod, out double[][] powerPeakArray, out double[][] powerAvgArray,
            out double[][] evmAvgArray, out double[] evmRateMbArray)
        {
            // This and the two capture-setup calls below always throw NotSupportedException, so
            // callers must not rely on them with this tester.
            throw new NotSupportedException();
        }

        public void SetupVSAForDelayedCapture(WLAN_RATE rate, double chFreqMHz, double powerLevelDBm, double[] pathLossDB,
            double[] vsaTriggerLevelDB, ChainMask chainMask, double captureTimeSecs, double offsetSec, double timeoutSec)
        {
            throw new NotSupportedException();
        }

        public void VSASetCaptureTime(double captureTime)
        {
            throw new NotSupportedException();
        }
	    #endregion  // Interface
    }
   #endregion
}
