/*
 * Exposes WLAN test steps to the QTM framework, marked by the QTMTest and QTMParameter attributes.
 * They cover ADC I/Q capture, receive-spectrum retrieval, DAC waveform playback, and ADC and event
 * capture setup on the device under test. Each public method forwards its arguments to the shared
 * dut field of this partial class inside a try block. Any exception is logged through
 * QTALogMgr.Error with only its message, and the method returns false; otherwise it returns true.
 * The two chain-mask methods pack a low and a high 4-bit mask into one value first, and only the
 * capture method handles the returned data, optionally writing it as comma-separated text.
 */
using System;
using System.IO;
using QC.QMSLPhone;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.TestResource;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        [QTMTest()]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "iqFile", DefaultValue = "C:\\log\\iqFile.txt", Description = "Filename for IQ output", DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE)]
        [QTMParameter("I_CH0", "", " ", " ", "", "I values for chain 0")]
        [QTMParameter("I_CH1", "", " ", " ", "", "I values for chain 1")]
        [QTMParameter("I_CH2", "", " ", " ", "", "I values for chain 2")]
        [QTMParameter("I_CH3", "", " ", " ", "", "I values for chain 3")]
        [QTMParameter("I_CH4", "", " ", " ", "", "I values for chain 4")]
        [QTMParameter("I_CH5", "", " ", " ", "", "I values for chain 5")]
        [QTMParameter("I_CH6", "", " ", " ", "", "I values for chain 6")]
        [QTMParameter("I_CH7", "", " ", " ", "", "I values for chain 7")]
        [QTMParameter("Q_CH0", "", " ", " ", "", "Q values for chain 0")]
        [QTMParameter("Q_CH1", "", " ", " ", "", "Q values for chain 1")]
        [QTMParameter("Q_CH2", "", " ", " ", "", "Q values for chain 2")]
        [QTMParameter("Q_CH3", "", " ", " ", "", "Q values for chain 3")]
        [QTMParameter("Q_CH4", "", " ", " ", "", "Q values for chain 4")]
        [QTMParameter("Q_CH5", "", " ", " ", "", "Q values for chain 5")]
        [QTMParameter("Q_CH6", "", " ", " ", "", "Q values for chain 6")]
        [QTMParameter("Q_CH7", "", " ", " ", "", "Q values for chain 7")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("chainMask", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("chainMaskH", "1", " ", " ", "", "ChainMask to turn on")]
        [QTMParameter("captureMode", "0", " ", " ", "", "ADC data capture mode")]
        [QTMParameter("trigMode", "1", " ", " ", "", "Trigger mode")]
        [QTMParameter("dumpOpt", "2", " ", " ", "", "ADC data dump option")]
        public bool WlanAdcCapture2(PhyID phyId,
                                    Phone.WLAN_CHAIN_MASK2 chainMask,
                                    Phone.WLAN_CHAIN_MASK2 chainMaskH,
                                    CaptureMode captureMode,
                                    TriggerMode trigMode,
                                    out int[] I_CH0, out int[] Q_CH0,
                                    out int[] I_CH1, out int[] Q_CH1,
                                    out int[] I_CH2, out int[] Q_CH2,
                                    out int[] I_CH3, out int[] Q_CH3,
                                    out int[] I_CH4, out int[] Q_CH4,
                                    out int[] I_CH5, out int[] Q_CH5,
                                    out int[] I_CH6, out int[] Q_CH6,
                                    out int[] I_CH7, out int[] Q_CH7,
                                    DumpOption dumpOption,
                                    string iqFile)
        {
            // The low mask fills bits 0 to 3 and the high mask is shifted into bits 4 to 7. For
            // example, chainMask 3 and chainMaskH 1 give 0x03 | 0x10 = 0x13 (19). Any bit of
            // chainMask at position 4 or above is ORed into the high mask's range instead of being
            // rejected.
            uint bitMask = ((uint)chainMask | ((uint)chainMaskH << 4));

            // Every out parameter must be definitely assigned before the method can return. If
            // AdcCapture2 throws, the catch block returns false, so these one-element arrays are
            // what the caller receives in that case.
            I_CH0 = new int[1]; Q_CH0 = new int[1];
            I_CH1 = new int[1]; Q_CH1 = new int[1];
            I_CH2 = new int[1]; Q_CH2 = new int[1];
            I_CH3 = new int[1]; Q_CH3 = new int[1];
            I_CH4 = new int[1]; Q_CH4 = new int[1];
            I_CH5 = new int[1]; Q_CH5 = new int[1];
            I_CH6 = new int[1]; Q_CH6 = new int[1];
            I_CH7 = new int[1]; Q_CH7 = new int[1];
            
            // One try block covers both the capture and the file write, so a failure in either is
            // reported the same way: a logged error and false.
            try
            {
                // The capture replaces all sixteen arrays. Their lengths decide which chains the
                // file below includes and how many rows it gets.
                dut.AdcCapture2(phyId, bitMask, captureMode, trigMode, out I_CH0, out Q_CH0, out I_CH1, out Q_CH1, out I_CH2, out Q_CH2,
                    out I_CH3, out Q_CH3, out I_CH4, out Q_CH4, out I_CH5, out Q_CH5, out I_CH6, out Q_CH6, out I_CH7, out Q_CH7, dumpOption);

                // An empty path means no file is wanted; the captured arrays are still returned
                // through the out parameters. A null path is not caught here: reading its Length
                // throws, and the catch turns that into false even though the capture succeeded.
                if (0 == iqFile.Length)
                {
                    return true;
                }

                // Opening the StreamWriter with a path creates the file or overwrites an existing
                // one. The text goes out in the writer's default encoding.
                StreamWriter fFile = new StreamWriter(iqFile);
                // string.Format with no placeholders returns the text unchanged, so this writes
                // the literal header. Chain 0's columns are always first.
                fFile.Write(string.Format("I_CH0,Q_CH0"));
                // Each optional chain adds its column pair in chain order. The test is the same
                // one the row loop applies, so header names and data columns stay aligned.
                if (I_CH1.Length > 1) fFile.Write(string.Format(",I_CH1,Q_CH1"));
                if (I_CH2.Length > 1) fFile.Write(string.Format(",I_CH2,Q_CH2"));
                if (I_CH3.Length > 1) fFile.Write(string.Format(",I_CH3,Q_CH3"));
                if (I_CH4.Length > 1) fFile.Write(string.Format(",I_CH4,Q_CH4"));
                if (I_CH5.Length > 1) fFile.Write(string.Format(",I_CH5,Q_CH5"));
                if (I_CH6.Length > 1) fFile.Write(string.Format(",I_CH6,Q_CH6"));
                if (I_CH7.Length > 1) fFile.Write(string.Format(",I_CH7,Q_CH7"));
                // Ends the header line using the writer's default newline.
                fFile.WriteLine("");

                int i;
                for (i = 0; i < I_CH0.Length; i++ ) 
                { 
                    // "{0,5}" right-aligns each value in a field at least five characters wide.
                    // For example, -12 becomes "  -12". Longer numbers such as -2048 or 123456 are
                    // written in full, so columns widen rather than truncate.
                    fFile.Write(string.Format("{0,5}", I_CH0[i].ToString()));
                    // Each later value gets a leading comma, so a row has no trailing separator
                    // and its fields line up with the header names.
                    fFile.Write(string.Format(",{0,5}", Q_CH0[i].ToString()));

                    // The condition is evaluated again for every row, though the array lengths do
                    // not change inside the loop.
                    if (I_CH1.Length > 1) { 
                        fFile.Write(string.Format(",{0,5}", I_CH1[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH1[i].ToString()));
                    }
                    if (I_CH2.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH2[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH2[i].ToString()));
                    }
                    if (I_CH3.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH3[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH3[i].ToString()));
                    }
                    if (I_CH4.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH4[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH4[i].ToString()));
                    }
                    if (I_CH5.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH5[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH5[i].ToString()));
                    }
                    if (I_CH6.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH6[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH6[i].ToString()));
                    }
                    if (I_CH7.Length > 1) {
                        fFile.Write(string.Format(",{0,5}", I_CH7[i].ToString()));
                        fFile.Write(string.Format(",{0,5}", Q_CH7[i].ToString()));
                    }
                    // Ends the current sample row. After the last row the file ends with a
                    // newline.
                    fFile.WriteLine("");
                }

                // Close flushes the buffered text to disk and releases the file. Without it, the
                // tail of the data could be lost and the file could stay locked.
                fFile.Close();
            }
            catch (Exception e)
            {
                // Only the exception message is logged, not its type or stack. The caller sees
                // just the false result.
                QTALogMgr.Error("ADC Capture2 failed: " + e.Message);
                return false;
            }

            // Reached after a successful capture and a completed file write. The empty-path case
            // returns earlier.
            return true;
        }

        /// <summary>
        /// Passes the per-chain noise-floor values and the output path to the device layer, which
        /// produces the spectrum. The attribute declares eight noise-floor elements, but this
        /// method neither checks the array length nor reads the file. It reports only whether the
        /// call threw.
        /// </summary>
        [QTMTest()]
        [QTMParameter(ArgumentName = "noiseFloor", DefaultValue = "0", NumberOfElements = 8, Description = "Noise Floor in dBm for leveling")]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "fftFilePath", DefaultValue = "C:\\log\\fftData.txt", Description = "Filename for FFT output", DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE)]
        public bool GetRxSpectrum(double[] noiseFloor, string fftFilePath)
        {
            try
            {
                // Both arguments are passed as given. Any validation of the array or the path
                // happens inside getRxSpectrum or not at all.
                dut.getRxSpectrum(noiseFloor, fftFilePath);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("GetRxSpectrum() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts DAC playback of a waveform file on the chosen phy and transmit chains. It first
        /// selects the phy, then plays back, and each step has its own error message so the log
        /// shows which stage failed. The radar on/off lengths and the playback count are passed
        /// through unchanged.
        /// </summary>
        [QTMTest()]
        [QTMParameter("txChainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("playbackMode", "1", " ", " ", "", "Dac playback mode")]
        [QTMParameter("playbackOption", "1", " ", " ", "", "Playback option")]
        [QTMParameter("waveformFile", "", " ", " ", "", "Playback waveform file name")]
        [QTMParameter("radarOnLen", "0", " ", " ", "", "Radar On Length")]
        [QTMParameter("radarOffLen", "0", " ", " ", "", "Radar Off Length")]
        [QTMParameter("playbackCount", "0", " ", " ", "", "Playback Count")]
        [QTMParameter("txChainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]

        public bool WlanDacPlayback(PhyID phyId, 
                                    Phone.WLAN_CHAIN_MASK2 txChainMask, 
                                    PlaybackMode playbackMode, 
                                    PlaybackOptions playbackOption,
                                    string waveformFile,
                                    uint radarOnLen, uint radarOffLen,
                                    uint playbackCount,
                                    Phone.WLAN_CHAIN_MASK2 txChainMaskH)
        {
            // The same packing as the capture method: txChainMask in bits 0 to 3 and txChainMaskH
            // in bits 4 to 7. With the declared defaults of 1 and 0 the result is 0x01, which
            // enables only the lowest transmit chain.
            uint bitMask = ((uint)txChainMask | ((uint)txChainMaskH << 4));

            try
            {
                // The phy is selected on the device before playback. phyId is also passed to
                // DacPlayback itself, so both calls receive the same value.
                dut.SetPhyId(phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }

            // This block runs only if SetPhyId succeeded, because a failure above returns false.
            // Playback is therefore never attempted on an unselected phy.
            try
            {
                // The packed mask replaces the two separate masks. The waveform file name goes
                // through unchanged and is not opened or checked here.
                dut.DacPlayback(phyId, bitMask, playbackMode, playbackOption, waveformFile, radarOnLen, radarOffLen, playbackCount);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("DAC Playback failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the ADC capture register settings and the per-module control arrays to the device
        /// in one call. Nothing is computed or checked here: the scalar fields and the fifteen
        /// module arrays go through unchanged. The attributes declare ten elements per module
        /// array, but this method does not enforce that length.
        /// </summary>
        [QTMTest()]
        [QTMParameter("csr_capture_bank", "", " ", " ", "", "csr_capture_bank")]
        [QTMParameter("csr_tracer_capture", "", " ", " ", "", "csr_tracer_capture")]
        [QTMParameter("csr_capture_trig_cond", "", " ", " ", "", "csr_capture_trig_cond")]
        [QTMParameter("csr_capture_trig_mask_hi", "", " ", " ", "", "csr_capture_trig_mask_hi")]
        [QTMParameter("csr_capture_trig_pattern_hi", "0", " ", " ", "", "csr_capture_trig_pattern_hi")]
        [QTMParameter("csr_capture_trig_mask_lo", "", " ", " ", "", "csr_capture_trig_mask_lo")]
        [QTMParameter("csr_capture_trig_pattern_lo", "0", " ", " ", "", "csr_capture_trig_pattern_lo")]
        [QTMParameter("csr_capture_stopontrig", "0", " ", " ", "", "csr_capture_stopontrig")]
        [QTMParameter("csr_adc_iq_selective", "0", " ", " ", "", "csr_adc_iq_selective")]
        [QTMParameter("csr_adc_sideband", "0", " ", " ", "", "csr_adc_sideband")]
        [QTMParameter("csr_adc_chain_mask", "0", " ", " ", "", "csr_adc_chain_mask")]
        [QTMParameter("csr_capture_pretrig", "0", " ", " ", "", "csr_capture_pretrig")]
        [QTMParameter("csr_phydbg_spares", "0", " ", " ", "", "csr_phydbg_spares")]
        [QTMParameter("module_wsi_ctrl", "0", " ", " ", " ", "module_wsi_ctrl", NumberOfElements = 10)]      
        [QTMParameter("module_rfcntl_ctrl", "0", " ", " ", " ", "module_rfcntl_ctrl", NumberOfElements = 10)] 
        [QTMParameter("module_tpc_ctrl", "0", " ", " ", " ", "module_tpc_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_cal_ctrl", "0", " ", " ", " ", "module_cal_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_impcorr_ctrl", "0", " ", " ", " ", "module_impcorr_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_mpi_ctrl", "0", " ", " ", " ", "module_mpi_ctrl", NumberOfElements = 10)]   
        [QTMParameter("module_fft_ctrl", "0", " ", " ", " ", "module_fft_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_txtd_ctrl", "0", " ", " ", " ", "module_txtd_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_pmi_ctrl", "0", " ", " ", " ", "module_pmi_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_rxtd_ctrl", "0", " ", " ", " ", "module_rxtd_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_demfront_ctrl", "0", " ", " ", " ", "module_demfront_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_pcss_ctrl", "0", " ", " ", " ", "module_pcss_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_txfd_ctrl", "0", " ", " ", " ", "module_txfd_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_robe_ctrl", "0", " ", " ", " ", "module_robe_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_phynoc_ctrl", "0", " ", " ", " ", "module_phynoc_ctrl", NumberOfElements = 10)]

        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]

        public bool AdcCaptureConfig(PhyID phyId,
                                    UInt32 csr_capture_bank,                            
                                    UInt32 csr_tracer_capture,                          
                                    UInt32 csr_capture_trig_cond,                       
                                    UInt32 csr_capture_trig_mask_hi,                    
                                    UInt32 csr_capture_trig_pattern_hi,                 
                                    UInt32 csr_capture_trig_mask_lo,                    
                                    UInt32 csr_capture_trig_pattern_lo,                 
                                    UInt32 csr_capture_stopontrig,                      
                                    UInt32 csr_adc_iq_selective,                        
                                    UInt32 csr_adc_sideband,                            
                                    UInt32 csr_adc_chain_mask,                          
                                    UInt32 csr_capture_pretrig,                         
                                    UInt32 csr_phydbg_spares,                           
                                    UInt32[] module_wsi_ctrl,                      
                                    UInt32[] module_rfcntl_ctrl,                   
                                    UInt32[] module_tpc_ctrl,                      
                                    UInt32[] module_cal_ctrl,                      
                                    UInt32[] module_impcorr_ctrl,                  
                                    UInt32[] module_mpi_ctrl,                      
                                    UInt32[] module_fft_ctrl,                      
                                    UInt32[] module_txtd_ctrl,                     
                                    UInt32[] module_pmi_ctrl,                      
                                    UInt32[] module_rxtd_ctrl,                     
                                    UInt32[] module_demfront_ctrl,                 
                                    UInt32[] module_pcss_ctrl,                     
                                    UInt32[] module_txfd_ctrl,                     
                                    UInt32[] module_robe_ctrl,                     
                                    UInt32[] module_phynoc_ctrl)
        {
            try
            {
                // The argument order must match dut.AdcCaptureConfig exactly. Every scalar is a
                // UInt32, so swapping two of them would still compile and would send the values to
                // the wrong settings.
                dut.AdcCaptureConfig(phyId,
                csr_capture_bank,                   
                csr_tracer_capture,                 
                csr_capture_trig_cond,              
                csr_capture_trig_mask_hi,           
                csr_capture_trig_pattern_hi,        
                csr_capture_trig_mask_lo,           
                csr_capture_trig_pattern_lo,        
                csr_capture_stopontrig,             
                csr_adc_iq_selective,               
                csr_adc_sideband,                   
                csr_adc_chain_mask,                 
                csr_capture_pretrig,                
                csr_phydbg_spares,                  
                module_wsi_ctrl,             
                module_rfcntl_ctrl,          
                module_tpc_ctrl,             
                module_cal_ctrl,             
                module_impcorr_ctrl,         
                module_mpi_ctrl,             
                module_fft_ctrl,             
                module_txtd_ctrl,            
                module_pmi_ctrl,             
                module_rxtd_ctrl,            
                module_demfront_ctrl,        
                module_pcss_ctrl,            
                module_txfd_ctrl,            
                module_robe_ctrl,            
                module_phynoc_ctrl);
            }
            catch (Exception e)
            {
                // The method name is included so this failure can be told apart from the
                // event-capture and playback failures in the log.
                QTALogMgr.Error("AdcCaptureConfig() failed: " + e.Message);
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Sends event capture settings to the device. It has the same shape as AdcCaptureConfig:
        /// it adds clear_bank, the event mask, timestamp-reordering bypass and two-bank options,
        /// and drops the ADC-specific IQ, sideband, chain-mask and spare fields. The fifteen module
        /// control arrays are identical in name and order to the ADC version and are passed through
        /// without any length check.
        /// </summary>
        [QTMTest()]
        [QTMParameter("clear_bank", "", " ", " ", "", "clear_bank")]
        [QTMParameter("csr_capture_bank", "", " ", " ", "", "csr_capture_bank")]
        [QTMParameter("csr_tracer_capture", "", " ", " ", "", "csr_tracer_capture")]
        [QTMParameter("csr_capture_trig_cond", "", " ", " ", "", "csr_capture_trig_cond")]
        [QTMParameter("csr_capture_trig_mask_hi", "", " ", " ", "", "csr_capture_trig_mask_hi")]
        [QTMParameter("csr_capture_trig_pattern_hi", "0", " ", " ", "", "csr_capture_trig_pattern_hi")]
        [QTMParameter("csr_capture_trig_mask_lo", "", " ", " ", "", "csr_capture_trig_mask_lo")]
        [QTMParameter("csr_capture_trig_pattern_lo", "0", " ", " ", "", "csr_capture_trig_pattern_lo")]
        [QTMParameter("csr_capture_stopontrig", "0", " ", " ", "", "csr_capture_stopontrig")]
        [QTMParameter("csr_capture_event_mask", "0", " ", " ", "", "csr_capture_event_mask")]
        [QTMParameter("csr_capture_bypass_ts_reordering", "0", " ", " ", "", "csr_capture_bypass_ts_reordering")]
        [QTMParameter("csr_capture_events_2banks", "0", " ", " ", "", "csr_capture_events_2banks")]
        [QTMParameter("csr_capture_pretrig", "0", " ", " ", "", "csr_capture_pretrig")]
        [QTMParameter("module_wsi_ctrl", "0", " ", " ", " ", "module_wsi_ctrl", NumberOfElements = 10)]      
        [QTMParameter("module_rfcntl_ctrl", "0", " ", " ", " ", "module_rfcntl_ctrl", NumberOfElements = 10)] 
        [QTMParameter("module_tpc_ctrl", "0", " ", " ", " ", "module_tpc_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_cal_ctrl", "0", " ", " ", " ", "module_cal_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_impcorr_ctrl", "0", " ", " ", " ", "module_impcorr_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_mpi_ctrl", "0", " ", " ", " ", "module_mpi_ctrl", NumberOfElements = 10)]   
        [QTMParameter("module_fft_ctrl", "0", " ", " ", " ", "module_fft_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_txtd_ctrl", "0", " ", " ", " ", "module_txtd_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_pmi_ctrl", "0", " ", " ", " ", "module_pmi_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_rxtd_ctrl", "0", " ", " ", " ", "module_rxtd_ctrl", NumberOfElements = 10)]    
        [QTMParameter("module_demfront_ctrl", "0", " ", " ", " ", "module_demfront_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_pcss_ctrl", "0", " ", " ", " ", "module_pcss_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_txfd_ctrl", "0", " ", " ", " ", "module_txfd_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_robe_ctrl", "0", " ", " ", " ", "module_robe_ctrl", NumberOfElements = 10)]     
        [QTMParameter("module_phynoc_ctrl", "0", " ", " ", " ", "module_phynoc_ctrl", NumberOfElements = 10)]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        
        public bool EventCaptureConfig(PhyID phyId,
                            UInt32 clear_bank,
                            UInt32 csr_capture_bank,                          
                            UInt32 csr_tracer_capture,                        
                            UInt32 csr_capture_trig_cond,                     
                            UInt32 csr_capture_trig_mask_hi,                  
                            UInt32 csr_capture_trig_pattern_hi,               
                            UInt32 csr_capture_trig_mask_lo,                  
                            UInt32 csr_capture_trig_pattern_lo,               
                            UInt32 csr_capture_stopontrig,                    
                            UInt32 csr_capture_event_mask,                    
                            UInt32 csr_capture_bypass_ts_reordering,          
                            UInt32 csr_capture_events_2banks,                 
                            UInt32 csr_capture_pretrig,                       
                            UInt32[] module_wsi_ctrl,                    
                            UInt32[] module_rfcntl_ctrl,                 
                            UInt32[] module_tpc_ctrl,                    
                            UInt32[] module_cal_ctrl,                    
                            UInt32[] module_impcorr_ctrl,                
                            UInt32[] module_mpi_ctrl,                    
                            UInt32[] module_fft_ctrl,                    
                            UInt32[] module_txtd_ctrl,                   
                            UInt32[] module_pmi_ctrl,                    
                            UInt32[] module_rxtd_ctrl,                   
                            UInt32[] module_demfront_ctrl,               
                            UInt32[] module_pcss_ctrl,                   
                            UInt32[] module_txfd_ctrl,                   
                            UInt32[] module_robe_ctrl,                   
                            UInt32[] module_phynoc_ctrl)
        {

            try
            {
                // Arguments are passed positionally and all share the UInt32 type, so the order
                // here must track the device method's parameter list one for one.
                dut.EventCaptureConfig(phyId,
                clear_bank,                               
                csr_capture_bank,                         
                csr_tracer_capture,                       
                csr_capture_trig_cond,                    
                csr_capture_trig_mask_hi,                 
                csr_capture_trig_pattern_hi,              
                csr_capture_trig_mask_lo,                 
                csr_capture_trig_pattern_lo,              
                csr_capture_stopontrig,                   
                csr_capture_event_mask,                   
                csr_capture_bypass_ts_reordering,         
                csr_capture_events_2banks,                
                csr_capture_pretrig,                      
                module_wsi_ctrl,             
                module_rfcntl_ctrl,          
                module_tpc_ctrl,             
                module_cal_ctrl,             
                module_impcorr_ctrl,         
                module_mpi_ctrl,             
                module_fft_ctrl,             
                module_txtd_ctrl,            
                module_pmi_ctrl,             
                module_rxtd_ctrl,            
                module_demfront_ctrl,        
                module_pcss_ctrl,            
                module_txfd_ctrl,            
                module_robe_ctrl,            
                module_phynoc_ctrl);
            }
            catch (Exception e)
            {
                // As in the other wrappers, the exception is logged by message and becomes a false
                // result rather than being rethrown.
                QTALogMgr.Error("EventCaptureConfig() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts DAC playback from an I/Q input file using explicit playback register values and
        /// per-packet timing arrays. Unlike the capture method, this one does not open or write
        /// iqFile itself; the path goes to the device layer unchanged. The two timing arrays are
        /// declared with ten elements each, and numberOfPlaybackPackets is passed alongside them
        /// without being checked against their length.
        /// </summary>
        [QTMTest()]
        [QTMDotNetKernelInterface.QTMParameter(ArgumentName = "iqFile", DefaultValue = "C:\\log\\iqFile.txt", Description = "Filename with path for IQ input", DisplayHint = QTMDotNetKernelInterface.DisplayHints.FILE)]
        [QTMParameter("playback_enable", "1", " ", " ", "", "playback_enable")]
        [QTMParameter("csr_playback_bank", "1", " ", " ", "", "csr_playback_bank")]
        [QTMParameter("csr_playback_on_both_split_phys", "1", " ", " ", "", "csr_playback_on_both_split_phys")]
        [QTMParameter("csr_playback_fifo_th", "", " ", " ", "", "csr_playback_fifo_th")]
        [QTMParameter("csr_playback_loop_count", "0", " ", " ", "", "csr_playback_loop_count")]
        [QTMParameter("csr_playback_mem_depth", "0", " ", " ", "", "csr_playback_mem_depth")]
        [QTMParameter("csr_playback_count_a", "0", " ", " ", "", "csr_playback_count_a")]
        [QTMParameter("isSysSimPlayback", "0", " ", " ", "", "isSysSimPlayback")]
        [QTMParameter("isPhydbgBankLoaded", "0", " ", " ", "", "isPhydbgBankLoaded")]
        [QTMParameter("playbackChMask", "0", " ", " ", "", "playbackChMask")]
        [QTMParameter("txGainIndex", "0", " ", " ", "", "txGainIndex")]
        [QTMParameter("numberOfPlaybackPackets", "0", " ", " ", "", "numberOfPlaybackPackets")]
        [QTMParameter("playbackPacketDuration", "0", " ", " ", " ", "module_robe_ctrl", NumberOfElements = 10)]
        [QTMParameter("playbackPacketStartDelay", "0", " ", " ", " ", "module_phynoc_ctrl", NumberOfElements = 10)]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]

        public bool DacPlayback2(PhyID phyId,
                                    UInt32 playback_enable,
                                    UInt32 csr_playback_bank,
                                    UInt32 csr_playback_on_both_split_phys,
                                    UInt32 csr_playback_fifo_th,
                                    UInt32 csr_playback_loop_count,
                                    UInt32 csr_playback_mem_depth,
                                    UInt32 csr_playback_count_a,
                                    UInt32 isSysSimPlayback,
                                    UInt32 isPhydbgBankLoaded,
                                    UInt32 playbackChMask,
                                    UInt32 txGainIndex,
                                    UInt32 numberOfPlaybackPackets,
                                    UInt32[] playbackPacketDuration,
                                    UInt32[] playbackPacketStartDelay,
                                    string iqFile)
        {
            try
            {
                // Phy selection here is left to dut.DacPlayback2 through its phyId argument. This
                // wrapper does not call SetPhyId the way WlanDacPlayback does.
                dut.DacPlayback2(phyId,
                    playback_enable,
                    csr_playback_bank,
                    csr_playback_on_both_split_phys,
                    csr_playback_fifo_th,
                    csr_playback_loop_count,
                    csr_playback_mem_depth,
                    csr_playback_count_a,
                    isSysSimPlayback,
                    isPhydbgBankLoaded,
                    playbackChMask,
                    txGainIndex,
                    numberOfPlaybackPackets,
                    playbackPacketDuration,
                    playbackPacketStartDelay,
                    iqFile);
            }
            catch (Exception e)
            {
                // Any failure in the device call, including one caused by the input file, is
                // reported only as this logged message and a false return.
                QTALogMgr.Error("DACPlayback2 failed: " + e.Message);
                return false;
            }

            return true;
        }
    }
}
