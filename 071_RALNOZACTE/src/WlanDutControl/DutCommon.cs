using System;
using System.Collections.Generic;
using System.Text;
using QC.QMSLPhone;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// What every WLAN DUT shares: the phone link, the settings of the last TX/RX set-up, the
    /// callbacks the suite sets, and the TLV response parameters of the last command. A call that
    /// a chip does not override is not supported by that chip and throws.
    /// </summary>
    public abstract partial class DutCommon
    {
        protected Phone phone = Phone.PhoneInstance;
        protected uint m_rate;
        protected int m_calPoints;
        protected uint m_txChainMask;
        protected uint m_phyId;
        protected LogMessageDelegate logDelegate;

        protected Exception NotSupported(string call)
        {
            return new NotSupportedException(call + " is not supported by " + GetType().Name);
        }

        protected void logMessage(string msg)
        {
            if (logDelegate != null) logDelegate(msg);
        }

        /// <summary>Channel number to centre frequency: 2.4 GHz channels 1-13 and 14, 5 GHz from channel 36 on.</summary>
        protected double getChanFreqMhz(uint channel)
        {
            if (channel == 14) return 2484;
            if (channel < 14) return 2407 + 5 * channel;
            return 5000 + 5 * channel;
        }

        public virtual void SetPhyId(uint phyId)
        {
            m_phyId = phyId;
        }

        public virtual void SetDelegate(LogMessageDelegate logMessageDelegate)
        {
            logDelegate = logMessageDelegate;
        }

        // ---- TLV command ids of the DUT firmware ----

        protected enum e_Tcmd_Req_Msg_Type
        {
            TCMD_REQ_REG_READ,
            TCMD_REQ_GEN6_QUARTZ_REG_READ,
            TCMD_REQ_REG_WRITE,
            TCMD_REQ_GEN6_QUARTZ_REG_WRITE,
            TCMD_REQ_CONT_TX,
            TCMD_REQ_RECV_STATS,
            TCMD_REQ_RESET_RX_CNT,
            TCMD_REQ_CAPTURE_TX_STATS,
            TCMD_REQ_WLAN_CAL_INIT,
            TCMD_REQ_POWER_CAL_DONE,
            TCMD_REQ_POWER_CAL,
            TCMD_REQ_NV_MEM,
            TCMD_REQ_RESET,
            TCMD_REQ_QUARTZ_NV_MEM
        }

        protected enum TLV2_CMD_Q5
        {
            WLAN_FTM_CLR_CFG_PARM_CMD,
            WLAN_FTM_DCM,
            WLAN_FTM_DFS,
            WLAN_FTM_EVENT_CAPTURE_CMD,
            WLAN_FTM_FIXRXGAIN_CMD,
            WLAN_FTM_GEN_HDLR_CMD,
            WLAN_FTM_INIT_CHAN_MEMO,
            WLAN_FTM_QUERY_CFG_PARM_CMD,
            WLAN_FTM_SET_CFG_PARM_CMD,
            WLAN_FTM_TLV_CAPTURE,
            WLAN_FTM_PROGADCOSR,
            WLAN_FTM_CFG_TESTSETUP
        }

        protected enum DATA_RATE
        {
            RATE_MCS_HT80C0_0,
            RATE_MCS_HT80C0_7,
            RATE_MCS_HT40C0_0,
            RATE_MCS_HT40C0_7,
            RATE_OFDM_12,
            RATE_OFDM_48,
            RATE_OFDM_24,
            RATE_OFDM_54,
            RATE_HT80C0,
            RATE_HT80,
            RATE_HT40
        }

        protected enum WLAN_Gen6_ChannelBandwidth
        {
            e_CHANNEL_BW_80_MHZ,
            e_CHANNEL_BW_40_MHZ
        }

        protected enum e_NvMemRequest
        {
            CUSTOM_OTP_WRITE,
            READ_MAC_ADDR,
            WRITE_MAC_ADDR,
            NV_MEM_WRITE,
            NV_MEM_READ
        }

        protected enum WLAN_FTM
        {
            WLAN_ATH_START_RX,
            WLAN_ATH_STOP_RX,
            WLAN_ATH_CAPTURE_ADC,
            WLAN_ATH_READ_ADC_DUMP,
            WLAN_ATH_SAVE_NFCAL
        }

        protected enum WLAN_TLV2_CID
        {
            WLAN_FTM_CID_EXEC_DIAG_MBEACON,
            WLAN_FTM_CID_EXEC_MAC_COEXCTRL,
            WLAN_FTM_CID_EXEC_MAC_TSKCTRL,
            WLAN_FTM_CID_EXEC_MAC_PHY_FTPGCTRL
        }

        protected enum WLAN_TPCM_TYPE
        {
            TPC_HOLD_MODE
        }

        protected const uint CMDID_LMTXINIT = 0x1;
        protected const uint CMDID_LMCHANNELLIST = 0x2;
        protected const uint FTM_WLAN_SETUP_TX = 0x3;

        /// <summary>The TLV opcode of a TX command id: TX commands sit above the 0x100 base.</summary>
        protected uint QCN_WLAN_TX_TLV_MAPPING(uint cmdId)
        {
            return 0x100 + cmdId;
        }

        // ---- Settings of the last TX/RX set-up ----

        protected uint m_rateBw;
        protected uint AIFSN;
        protected Phone.WLAN_CAL_SCHEME mCalScheme;
        protected uint rxFilterMode;
        protected uint m_antenna;
        protected uint m_wifiStandard;
        protected uint m_ppduType;
        protected uint m_nss;
        protected bool m_enANI;
        protected bool m_dcm;
        protected uint m_numPkts;
        protected int _wlanId;

        // ---- Callbacks the phone calls during calibration; they pass on to the suite's delegates ----

        protected GetPowerDelegate getPowerDelegate;
        protected GetPowerDelegate2 getPowerDelegate2;
        protected GetCWPowerDelegate getCWPowerDelegate;
        protected GetCWFreqErrDelegate getCWFreqErrDelegate;
        protected SigGenTransmitDelegate sigGenTransmitDelegate;
        protected SetRFSwitchDelegate setRFSwitchDelegate;
        protected Phone.asyncHandlerQmslMsgCallBack pAsyncQmslMsgHandlerCB;

        public virtual void SetDelegate(GetPowerDelegate d) { getPowerDelegate = d; }
        public virtual void SetDelegate(GetPowerDelegate2 d) { getPowerDelegate2 = d; }
        public virtual void SetDelegate(GetCWPowerDelegate d) { getCWPowerDelegate = d; }
        public virtual void SetDelegate(GetCWFreqErrDelegate d) { getCWFreqErrDelegate = d; }
        public virtual void SetDelegate(SigGenTransmitDelegate d) { sigGenTransmitDelegate = d; }
        public virtual void SetDelegate(SetRFSwitchDelegate d) { setRFSwitchDelegate = d; }

        private static T Needed<T>(T callback, string name) where T : class
        {
            if (callback == null) throw new InvalidOperationException("No " + name + " is set for the calibration callback");
            return callback;
        }

        protected double asyncPMCB(uint freqMhz, uint chain)
        {
            return Needed(getPowerDelegate, "power measurement")(freqMhz, (Phone.WLAN_DataRate)m_rate, chain);
        }

        protected double asyncPMCB2(uint freqMhz, uint chain, double expectedPowerDbm)
        {
            return Needed(getPowerDelegate2, "power measurement")(freqMhz, (Phone.WLAN_DataRate)m_rate, chain, expectedPowerDbm);
        }

        protected double asyncFreqErrCB(uint freqMhz, uint chain)
        {
            return Needed(getCWFreqErrDelegate, "frequency error measurement")(freqMhz, chain);
        }

        protected double asyncFreqErrCB2(uint freqMhz, uint chain, double expectedPowerDbm)
        {
            return Needed(getCWFreqErrDelegate, "frequency error measurement")(freqMhz, chain);
        }

        protected uint asyncSGCB(int powerDbm, uint freqMhz, uint rate, uint numPackets, uint chain)
        {
            return Needed(sigGenTransmitDelegate, "signal generator")(powerDbm, freqMhz, (Phone.WLAN_DataRate)rate, numPackets, chain);
        }

        protected void asyncRxGainCalDoneCB(uint chain)
        {
            logMessage("RX gain calibration done on chain " + chain);
        }

        protected void asyncSetChainCB(uint chainMask)
        {
            Needed(setRFSwitchDelegate, "RF switch")((Phone.WLAN_CHAIN_MASK)chainMask);
        }

        protected void asyncRFSCB(uint chainMask)
        {
            Needed(setRFSwitchDelegate, "RF switch")((Phone.WLAN_CHAIN_MASK)chainMask);
        }

        protected void asyncQmslMsgCB(string message) { logMessage(message); }

        protected void asyncDbgCB(string message) { logMessage(message); }

        // ---- Spectrum of an IQ capture ----

        /// <summary>The FFT length for a capture: the largest power of two not above the sample count.</summary>
        protected int FFTSize(int samples)
        {
            int size = 1;
            while (size * 2 <= samples) size *= 2;
            return size;
        }

        /// <summary>
        /// Power spectrum (dB) of the I/Q samples, FFT-shifted so that it runs from the lowest to the
        /// highest frequency; freq holds each bin's frequency in MHz around the centre.
        /// </summary>
        protected void getFFTvalues(double[] i, double[] q, int samples, double samplingFrequencyKHz, double centreMhz, out double[] fft, out double[] freq)
        {
            int n = FFTSize(samples);
            System.Numerics.Complex[] x = new System.Numerics.Complex[n];
            for (int k = 0; k < n; k++) x[k] = new System.Numerics.Complex(i[k], q[k]);
            for (int k = 1, j = 0; k < n; k++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (k < j) { System.Numerics.Complex t = x[k]; x[k] = x[j]; x[j] = t; }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                System.Numerics.Complex w = System.Numerics.Complex.FromPolarCoordinates(1, -2 * Math.PI / len);
                for (int s = 0; s < n; s += len)
                {
                    System.Numerics.Complex wk = 1;
                    for (int k = 0; k < len / 2; k++)
                    {
                        System.Numerics.Complex u = x[s + k], v = x[s + k + len / 2] * wk;
                        x[s + k] = u + v;
                        x[s + k + len / 2] = u - v;
                        wk *= w;
                    }
                }
            }
            fft = new double[n];
            freq = new double[n];
            for (int k = 0; k < n; k++)
            {
                int bin = (k + n / 2) % n;
                double magnitude = x[bin].Magnitude / n;
                fft[k] = 20 * Math.Log10(Math.Max(magnitude, 1e-12));
                freq[k] = centreMhz + (k - n / 2) * samplingFrequencyKHz / 1000.0 / n;
            }
        }

        // ---- TLV commands: parameters go out as ASCII text under their name; answers come back the same way ----

        private const int RspBufferSize = 4096;

        /// <summary>Adds a text parameter to the TLV command being built.</summary>
        public virtual void tlvAddRspParam(String key, String data)
        {
            phone.FTM_WLAN_TLV2_AddParam(Encoding.ASCII.GetBytes(key), Encoding.ASCII.GetBytes(data));
        }

        /// <summary>The response parameter as text; "0" where the response holds none (the firmware reports zero).</summary>
        public virtual String tlvGetRspParam(String key)
        {
            byte[] data = tlv2GetRspParamRaw(key);
            return data.Length == 0 ? "0" : Encoding.ASCII.GetString(data).TrimEnd('\0');
        }

        /// <summary>The response parameter as a hexadecimal number (with or without "0x"); 0 where none.</summary>
        public virtual uint tlvGetRspParamHexString(String key)
        {
            return HexString_UInt(tlvGetRspParam(key));
        }

        protected void tlv2AddRspParam(string key, string data) { tlvAddRspParam(key, data); }

        /// <summary>Adds a parameter given as raw bytes.</summary>
        protected void tlvAddRspParam(string key, byte[] data)
        {
            phone.FTM_WLAN_TLV2_AddParam(Encoding.ASCII.GetBytes(key), data);
        }

        /// <summary>Adds the first count elements of an array parameter as raw bytes.</summary>
        protected void tlv2AddRspParam(string key, Array data, int count)
        {
            Array part = Array.CreateInstance(data.GetType().GetElementType(), count);
            Array.Copy(data, part, count);
            phone.FTM_WLAN_TLV2_AddParam(Encoding.ASCII.GetBytes(key), part);
        }

        protected void tlv2AddRspParamQ5(string key, string data)
        {
            phone.FTM_WLAN_TLV2_AddParamQ5(Encoding.ASCII.GetBytes(key), Encoding.ASCII.GetBytes(data));
        }

        protected void tlv2AddRspParamQ5(string key, Array data, int count)
        {
            Array part = Array.CreateInstance(data.GetType().GetElementType(), count);
            Array.Copy(data, part, count);
            phone.FTM_WLAN_TLV2_AddParamQ5(Encoding.ASCII.GetBytes(key), part);
        }

        protected string tlv2GetRspParam(string key) { return tlvGetRspParam(key); }

        protected string tlv2GetRspParamQ5(string key)
        {
            byte[] buffer = new byte[RspBufferSize];
            int length = phone.FTM_WLAN_TLV2_GetRspParamQ5(Encoding.ASCII.GetBytes(key), buffer);
            return length == 0 ? "0" : Encoding.ASCII.GetString(buffer, 0, length).TrimEnd('\0');
        }

        /// <summary>The response parameter's bytes as the firmware sent them.</summary>
        protected byte[] tlv2GetRspParamRaw(string key)
        {
            byte[] buffer = new byte[RspBufferSize];
            int length = phone.FTM_WLAN_TLV2_GetRspParam(Encoding.ASCII.GetBytes(key), buffer);
            byte[] data = new byte[length];
            Array.Copy(buffer, data, length);
            return data;
        }

        protected uint tlv2GetRspParamHexString(string key) { return tlvGetRspParamHexString(key); }

        protected int tlv2GetRspParamHexStringSigned(string key) { return unchecked((int)tlvGetRspParamHexString(key)); }

        /// <summary>"0x1F", "1F" or "" (0) to a number.</summary>
        protected uint HexString_UInt(string hex)
        {
            hex = hex.Trim();
            if (hex.StartsWith("0x") || hex.StartsWith("0X")) hex = hex.Substring(2);
            return hex.Length == 0 ? 0 : Convert.ToUInt32(hex, 16);
        }

        public virtual void BtMacAddressNdXTALSet(byte[] aiBtMAC_Address, byte[] aiBtTrim)
        {
            throw NotSupported("BtMacAddressNdXTALSet");
        }

        public virtual void DoChipReset(uint channel, Phone.WLAN_CHAIN_MASK txChainMask)
        {
            throw NotSupported("DoChipReset");
        }

        public virtual void DoChipReset(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, WLANTestSuite.WLANTestSuiteCalibration.RESET_TYPE type)
        {
            throw NotSupported("DoChipReset");
        }

        public virtual void GetCalPoints(out int calPoints)
        {
            throw NotSupported("GetCalPoints");
        }

        public virtual void GetNoiseFloor(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, out int[] NoiseFloorValues)
        {
            throw NotSupported("GetNoiseFloor");
        }

        public virtual void McnNumberGet(out string mcn_number)
        {
            throw NotSupported("McnNumberGet");
        }

        public virtual void McnNumberSet(string mcn_number)
        {
            throw NotSupported("McnNumberSet");
        }

        public virtual void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode)
        {
            throw NotSupported("TxCalInit");
        }

        public virtual void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode, string FilePath, int calFlag)
        {
            throw NotSupported("TxCalInit");
        }

        public virtual void TxCalInit(byte[] DLLname, int calPoints, int calGainMode)
        {
            throw NotSupported("TxCalInit");
        }

        public virtual void TxSCPCCalibration(uint channel, uint channel2, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, out double power)
        {
            throw NotSupported("TxSCPCCalibration");
        }

        public virtual void TxSCPC_PSATADJUST(uint channel, uint channel2, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, out double power)
        {
            throw NotSupported("TxSCPC_PSATADJUST");
        }

        public virtual void RxCalibrationFWControlled2(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid)
        {
            throw NotSupported("RxCalibrationFWControlled2");
        }

        public virtual void RxCalibrationFWControlled2Details(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid, uint channToCalibrate, uint rate, uint BW, uint numPKTs, int refISS, out uint rxNFCalPowerDBr, out uint rxNFCalPowerDBm, out int rxTempMeas, out uint rxNFThermCalSlope, out uint minCcaThreshold)
        {
            throw NotSupported("RxCalibrationFWControlled2Details");
        }

        public virtual bool AdcCapture2(PhyID phyId, uint chainMask, CaptureMode captureMode, TriggerMode trigMode, out int[] I_CH0, out int[] Q_CH0, out int[] I_CH1, out int[] Q_CH1, out int[] I_CH2, out int[] Q_CH2, out int[] I_CH3, out int[] Q_CH3, out int[] I_CH4, out int[] Q_CH4, out int[] I_CH5, out int[] Q_CH5, out int[] I_CH6, out int[] Q_CH6, out int[] I_CH7, out int[] Q_CH7, DumpOption dumpOption)
        {
            throw NotSupported("AdcCapture2");
        }

        public virtual void AdcCaptureConfig(PhyID phyId, uint csr_capture_bank, uint csr_tracer_capture, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_stopontrig, uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask, uint csr_capture_pretrig, uint csr_phydbg_spares, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl)
        {
            throw NotSupported("AdcCaptureConfig");
        }

        public virtual void AveragePowResult(double[] resultArray, int averageTimes, out double averageResult)
        {
            throw NotSupported("AveragePowResult");
        }

        public virtual void CallRfSwitch(int qcmbrPort, uint freq, uint chainMask)
        {
            throw NotSupported("CallRfSwitch");
        }

        public virtual void CallRfSwitchIfAvailble(int qcmbrPort, uint freq, uint chainMask)
        {
            throw NotSupported("CallRfSwitchIfAvailble");
        }

        public virtual void ConfigureNEnableSpectralScan(PhyID phyId, uint freq, uint freq2, Phone.WLAN_Gen6_Bandwidth bandwidth, uint chain8Mask, uint ScanCount, uint ScanPeriod, uint ScanPriority, uint ScanFFTSize, uint ScanGCEna, uint ScanRestartEna, uint ScanInitDelay, uint ScanNBToneThr, uint ScanStrBinThr, uint ScanWBRptMode, uint ScanRssiRptMode, uint ScanPwrFormat, uint ScanRptMode, uint ScanBinScale, uint ScandBmAdj, uint ScanChnMask, int ScanRssiThr, int ScanNoiseFloorRef, out uint fftreportsize)
        {
            throw NotSupported("ConfigureNEnableSpectralScan");
        }

        public virtual void Connect(Phone.TargetType type, string comPort, bool UseQpst, Phone.DiagType dtype)
        {
            throw NotSupported("Connect");
        }

        public virtual void ConnectNORTENIX(Phone.TargetType type, string comPort, out string resourceId)
        {
            throw NotSupported("ConnectNORTENIX");
        }

        public virtual void ConnectUserTransportDLL(string resourceId, string userTransPortDll)
        {
            throw NotSupported("ConnectUserTransportDLL");
        }

        public virtual void DacPlayback2(PhyID phyId, uint playback_enable, uint csr_playback_bank, uint csr_playback_on_both_split_phys, uint csr_playback_fifo_th, uint csr_playback_loop_count, uint csr_playback_mem_depth, uint csr_playback_count_a, uint isSysSimPlayback, uint isPhydbgBankLoaded, uint playbackChMask, uint txGainIndex, uint numberOfPlaybackPackets, uint[] playbackPacketDuration, uint[] playbackPacketStartDelay, string iqFile)
        {
            throw NotSupported("DacPlayback2");
        }

        public virtual void DetectRadar(PhyID phyId, uint freq, uint freq2, Phone.WLAN_Gen6_Bandwidth bandwidth, uint regDmn, uint duration, out uint numRadarEvents)
        {
            throw NotSupported("DetectRadar");
        }

        public virtual bool DisableTpcPreMeasure()
        {
            throw NotSupported("DisableTpcPreMeasure");
        }

        public virtual bool EnableTpcPreMeasure(string ipPort)
        {
            throw NotSupported("EnableTpcPreMeasure");
        }

        public virtual void EventCaptureConfig(PhyID phyId, uint clear_bank, uint csr_capture_bank, uint csr_tracer_capture, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_stopontrig, uint csr_capture_event_mask, uint csr_capture_bypass_ts_reordering, uint csr_capture_events_2banks, uint csr_capture_pretrig, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl)
        {
            throw NotSupported("EventCaptureConfig");
        }

        public virtual bool GetBDFVersion(BDFVerInfoTYPE BDFVerType, out string Version)
        {
            throw NotSupported("GetBDFVersion");
        }

        public virtual void GetRxFullReport(out int totalPackets, out int goodPackets, out int otherError, out int crcPackets, out int decrypErrors, out int rateBit, out int rssi, out int[] rssic, out int[] rssie, out int[] evm, out int badrssi, out int[] badrssic, out int[] badrssie, out int[] badevm, out int[] noisefloor, out int[] pilotevm, out int tput)
        {
            throw NotSupported("GetRxFullReport");
        }

        public virtual void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int[] evms, out int[] pilotevms, out uint chainMask, out uint bandwidth, out uint num20MHz, out uint numChain, out int[] rssiPerChain20Mhz, out int tput)
        {
            throw NotSupported("GetRxReport");
        }

        public virtual void GetRxReportBF(int rxChain, out uint totalPktCount, out uint TxOtherError, out double rssiDbm)
        {
            throw NotSupported("GetRxReportBF");
        }

        public virtual void GetTgtPwr2(uint phyId, uint freq, uint rate, uint rateBw, uint nss, uint ppduType, out uint tgtPwr)
        {
            throw NotSupported("GetTgtPwr2");
        }

        public virtual void GetTgtPwr2PerChain(uint phyId, uint freq, uint rate, uint rateBw, uint nss, uint ppduType, out double[] tgtPwr)
        {
            throw NotSupported("GetTgtPwr2PerChain");
        }

        public virtual double GetTxPower()
        {
            throw NotSupported("GetTxPower");
        }

        public virtual void GetTxReportBF(int txChain, out uint TxRGdPkt, out uint TxOtherError, out double rssiDbm)
        {
            throw NotSupported("GetTxReportBF");
        }

        public virtual void NfCal2(PhyID phyId, uint chain, ushort freq, out uint[] nfcal_values)
        {
            throw NotSupported("NfCal2");
        }

        public virtual void NfCalSave(PhyID phyId, ushort[] freq, ushort[,] NFdB2_Value)
        {
            throw NotSupported("NfCalSave");
        }

        public virtual void NfGetMasks(out double mask, out double divisor)
        {
            throw NotSupported("NfGetMasks");
        }

        public virtual void OfdmaGetDlRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out double rssiDbm)
        {
            throw NotSupported("OfdmaGetDlRxReport");
        }

        public virtual void OfdmaLoadTonePlan(int phyId)
        {
            throw NotSupported("OfdmaLoadTonePlan");
        }

        public virtual void OfdmaSetUpTxDetail(uint wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, Phone.WLAN_UniversalGuardInterval guardInterval, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, uint chainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool ldpcRate, bool bSTBCmode, uint ppduType, uint linkDirection, bool dualCarrierModulation, uint preFecPad, uint ldpcExtraSymbol, uint packetExtension, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, uint nPacket, bool broadcastMode, uint iAIFSN, bool scramblerDisable, bool ackRequest, out double[] txPower )
        {
            throw NotSupported("OfdmaSetUpTxDetail");
        }

        public virtual void OfdmaUlTxInfo(out uint numOfHeLtf, out uint ldpcExtraSymbol, out uint aFactor, out uint peDisambiguity, out uint packetExt)
        {
            throw NotSupported("OfdmaUlTxInfo");
        }

        public virtual void PhyDbgDump2(PhyID phyId, uint capture_bank, DumpOption dumpOption, string iqFile)
        {
            throw NotSupported("PhyDbgDump2");
        }

        public virtual void ResetRxPacketCounts2(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, int rxChain, int noisefloor)
        {
            throw NotSupported("ResetRxPacketCounts2");
        }

        public virtual void ResetRxPacketCountsBF(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain, BF_Mode bfMode, BF_GROUP bfGroup, BF_CODEBOOK bfCodebook)
        {
            throw NotSupported("ResetRxPacketCountsBF");
        }

        public virtual void RetriveDutRxMacAddressBssid(out byte[] mac_addr, out byte[] bssid)
        {
            throw NotSupported("RetriveDutRxMacAddressBssid");
        }

        public virtual void RetriveDutTxMacAddressBssid(out byte[] rxStation_addr, out byte[] txStation_addr, out byte[] bssid)
        {
            throw NotSupported("RetriveDutTxMacAddressBssid");
        }

        public virtual void SetAifsn(uint value)
        {
            throw NotSupported("SetAifsn");
        }

        public virtual bool SetBDFVersion(BDFVerInfoTYPE BDFVerType, byte MajorSWBranch, byte MinorSWBranch, ushort MetaVersion)
        {
            throw NotSupported("SetBDFVersion");
        }

        public virtual void SetBoardMcn(string BoardMcn)
        {
            throw NotSupported("SetBoardMcn");
        }

        public virtual void SetLocalMac(byte[] byteAddr)
        {
            throw NotSupported("SetLocalMac");
        }

        /// <summary>Packets the receive report counts against (kept for the next RX set-up).</summary>
        public virtual void SetNumPkts(uint numPkts)
        {
            m_numPkts = numPkts;
        }

        public virtual void SetQcmbrPort(string qIpPort)
        {
            throw NotSupported("SetQcmbrPort");
        }

        /// <summary>The antenna of the next TX/RX set-up; a DUT whose commands name no antenna keeps it only.</summary>
        public virtual void SetUpAntenna(AntennaSetting antenna)
        {
            m_antenna = (uint)antenna;
        }

        public virtual void SetUpAntenna(uint antenna)
        {
            m_antenna = antenna;
        }

        /// <summary>The rate of the next receive set-up (ResetRxPacketCounts sends m_rate).</summary>
        public virtual void SetUpRate(uint rate)
        {
            m_rate = rate;
        }

        public virtual void SetUpRate2(uint wifiStandard, uint phyId, uint rate, uint rateBw, uint nss, uint ppduType, bool dualCarrierModulation, bool enANI)
        {
            throw NotSupported("SetUpRate2");
        }

        /// <summary>
        /// Receive filter of the next RX set-up: rxMode 0 takes every packet (promiscuous, or
        /// filtering off), rxMode 1 only those to the MAC address given (hex, e.g. 010000C0FFEE),
        /// which the RX set-up sends as station address and BSSID.
        /// </summary>
        public virtual void SetUpRxFilterMode(Phone.WLAN_Action mode, string mac)
        {
            bool promiscuous = mode == Phone.WLAN_Action.WLAN_PROMISCOUS_MODE || mode == Phone.WLAN_Action.DISABLE
                || mode == Phone.WLAN_Action.WLAN_DISABLE || mode == Phone.WLAN_Action.DEACTIVATE;
            rxFilterMode = promiscuous ? 0u : 1u;
            if (!promiscuous)
            {
                byte[] address = new byte[mac.Length / 2];
                for (int i = 0; i < address.Length; i++)
                {
                    address[i] = Convert.ToByte(mac.Substring(2 * i, 2), 16);
                }
                RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_rx_mac_addr = address;
                RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_bssid = address;
            }
        }

        public virtual void SetUpTxDefault(uint centFreqMHz, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable)
        {
            m_rate = (uint)rate;
            m_txChainMask = (uint)txChainMask;
            AIFSN = iAIFSN;
            m_numPkts = nPacket;
            TxParams(centFreqMHz, channel2, cbState, rate, txMode, txChainMask, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode,
                aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
            TxParam("hcEnable", HC_Enable);
        }

        /// <summary>The universal (11ax) TX settings added to the TX command being built.</summary>
        protected void SetUpTxDefault2(uint wifiStandard, uint phyId, uint freqMhz, uint freq2Mhz, Phone.WLAN_Gen6_ChannelBondingState cbState,
            Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, uint nss, Phone.WLAN_TX_Mode txMode, uint txChainMask,
            uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, int ifs,
            uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable,
            bool ackRequest, Phone.WLAN_UniversalGuardInterval guardInterval)
        {
            m_wifiStandard = wifiStandard;
            m_rateBw = (uint)rateBw;
            m_nss = nss;
            TxParam("wifiStandard", wifiStandard);
            TxParam("phyId", phyId);
            TxParam("rateBw", rateBw);
            TxParam("nss", nss);
            TxParam("gi", guardInterval);
            TxParam("ackRequest", ackRequest);
            TxParams(freqMhz, freq2Mhz, cbState, rate, txMode, txChainMask, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode,
                aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
        }

        /// <summary>The TX settings of the legacy and 11n/ac rates added to the TX command being built.</summary>
        protected void SetUpTxDefault2(uint freqMhz, uint freq2Mhz, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
            Phone.WLAN_TX_Mode txMode, object txChainMask, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode,
            uint aggregation, DPDSetting dpdMode, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode,
            uint nPacket, uint iAIFSN, bool scramblerDisable, bool ackRequest)
        {
            TxParam("ackRequest", ackRequest);
            TxParams(freqMhz, freq2Mhz, cbState, rate, txMode, txChainMask, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode,
                aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
        }

        private void TxParams(uint freqMhz, uint freq2Mhz, object cbState, object rate, object txMode, object txChainMask,
            uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, object dpdMode, int ifs,
            uint dutyCycle, object nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable)
        {
            TxParam("freq", freqMhz);
            TxParam("freq2", freq2Mhz);
            TxParam("cbState", cbState);
            TxParam("rate", rate);
            TxParam("txMode", txMode);
            TxParam("txchmask", txChainMask);
            TxParam("pktLen0", payLoadSize);
            TxParam("shortGuard", short11b_nGuard);
            TxParam("ldpc", ldpcRate);
            TxParam("stbc", bSTBCmode);
            TxParam("aggregation", aggregation);
            TxParam("dpd", dpdMode);
            TxParam("ifs", ifs);
            TxParam("dutyCycle", dutyCycle);
            TxParam("pattern", nPattern);
            if (pattern != null) tlvAddRspParam("dataPattern", pattern);
            TxParam("broadcast", broadcastMode);
            TxParam("numPackets", nPacket);
            TxParam("aifsn", iAIFSN);
            TxParam("scramblerOff", scramblerDisable);
        }

        /// <summary>A number, flag or enum setting as its decimal value.</summary>
        private void TxParam(string name, object value)
        {
            tlv2AddRspParam(name, Convert.ToString(Convert.ToInt64(value)));
        }

        /// <summary>
        /// The TLV rate index of a rate (its place in the phone's rate list) and the test-command mode
        /// it is sent in: HT20 for the MCS rates, 11a for the legacy rates.
        /// </summary>
        protected Phone.WLAN_tlvDataRate getTLVdataRate(Phone.WLAN_DataRate rate, bool listMode, out Phone.TCMD_WLAN_MODE mode)
        {
            mode = rate.ToString().Contains("MCS") ? Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT20 : Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11A;
            return (Phone.WLAN_tlvDataRate)Array.IndexOf(Enum.GetValues(typeof(Phone.WLAN_DataRate)), rate);
        }

        protected double asyncGenMeasureCB(uint measureType, uint freqMhz, uint bw, int dataRate)
        {
            return dataRate < 0
                ? Needed(getCWPowerDelegate, "CW power measurement")(freqMhz, m_txChainMask)
                : Needed(getPowerDelegate, "power measurement")(freqMhz, (Phone.WLAN_DataRate)dataRate, m_txChainMask);
        }

        public virtual void SetUpTxDetail2(uint wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, uint chainMask, double powerLevel, uint gain, int digitalGain, uint PAcfg, uint payLoadSize, bool ldpcRate, bool stbcMode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, uint nPacket, bool broadcastMode, uint AIFSN, bool scramblerDisable, bool ackRequest, Phone.WLAN_UniversalGuardInterval guardInterval, uint ppduType, bool dualCarrierModulation, out double[] txPower )
        {
            throw NotSupported("SetUpTxDetail2");
        }

        public virtual void SetUpTxDetailBF(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, out double txPower, BF_Mode bfMode, BF_Duration bfDuration)
        {
            throw NotSupported("SetUpTxDetailBF");
        }

        public virtual void SetUpTxPowerSourceOption(WCN3660TxPowerSource txPwrSrc)
        {
            throw NotSupported("SetUpTxPowerSourceOption");
        }

        public virtual bool StoreDutRxMacAddressBssid(byte[] mac_addr, byte[] bssid)
        {
            throw NotSupported("StoreDutRxMacAddressBssid");
        }

        public virtual bool StoreDutTxMacAddressBssid(byte[] rxStation, byte[] txStation, byte[] bssid)
        {
            throw NotSupported("StoreDutTxMacAddressBssid");
        }

        public virtual bool Xtal_Cal_FC(uint cVal, double freqErr)
        {
            throw NotSupported("Xtal_Cal_FC");
        }

        public virtual bool Xtal_Cal_Post(bool bDescending)
        {
            throw NotSupported("Xtal_Cal_Post");
        }

        public virtual void Xtal_Cal_Pre()
        {
            throw NotSupported("Xtal_Cal_Pre");
        }

        public virtual bool bdGetIBFCalInfo(PhyID phyId, out byte channNums, out byte chainNums, out uint channOffsets, out uint IBFcalDataOffsets)
        {
            throw NotSupported("bdGetIBFCalInfo");
        }

        public virtual bool bdWrite(uint offset, uint size, byte[] data)
        {
            throw NotSupported("bdWrite");
        }

        public virtual void dfsRead(PhyID phyId, uint numRadarEvents, out uint[] detectionMode, out uint[] chan_freq, out uint[] radar_freq, out uint[] chan_width, out uint[] detector_id, out uint[] timestamp, out uint[] segment_id, out uint[] is_chirp, out int[] freq_offset, out int[] sidx)
        {
            throw NotSupported("dfsRead");
        }

        public virtual void eepromGetSize(out string eepromCalDataSize)
        {
            throw NotSupported("eepromGetSize");
        }

        public virtual void eepromRead(uint eepromCalDataSize, uint offset, uint size, out byte[] data)
        {
            throw NotSupported("eepromRead");
        }

        public virtual bool eepromWrite(uint offset, uint size, byte[] data)
        {
            throw NotSupported("eepromWrite");
        }

        public virtual void fftRead(PhyID phyId, uint fftreportsize, uint offset, uint size, out byte[] data, out uint status)
        {
            throw NotSupported("fftRead");
        }

        public virtual POWER_MEAS_TYPE getPowerType()
        {
            throw NotSupported("getPowerType");
        }

        public virtual void getRxSpectrum(double[] noiseFloor, string fftFilePath)
        {
            throw NotSupported("getRxSpectrum");
        }

        public virtual void xLNAcal(uint channel, out byte lna, out byte gm)
        {
            throw NotSupported("xLNAcal");
        }

        public virtual bool NVCompare(string fileName1, string fileName2, out string difference)
        {
            throw NotSupported("NVCompare");
        }

        public virtual void NVGetDevCfg(string DevConfigName, out string DevConfigValue)
        {
            throw NotSupported("NVGetDevCfg");
        }

        public virtual void NVPull(RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION iMemOption, string dstFileName)
        {
            throw NotSupported("NVPull");
        }

        public virtual void NVPush(RALNOZA.CTE.WLANTestSuite.WLANTestSuiteCalibration.NVMEM_OPTION iMemOption, string srcFileName)
        {
            throw NotSupported("NVPush");
        }

        public virtual void NVSetDevCfg(string DevConfigName, string DevConfigValue)
        {
            throw NotSupported("NVSetDevCfg");
        }

        public virtual bool q5_macRx(byte phyid, byte rxmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2, byte bandwidth, byte antenna, byte enani, byte ack, byte broadcast, byte lpl, byte antswitch1, byte antswitch2, ushort spectralscan, ushort noisefloor, ushort[] regdmn, uint expectedpkts, uint otpwriteflag, uint flags, uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, byte[] bssid, byte[] txstation, byte[] rxstation, ushort numpkts, uint nss, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint rxtime, uint macidmask, uint packettypemask, uint wifistandard, ushort ratebitindex, byte synth, byte nodeid, out byte status, out byte rxmodeRet, out byte nodeidRet, out ushort numpktsRet, out ushort freqRet, out byte phymode, out byte opmode, out byte enablepauseunpause, out byte userparm14, out uint rssiindbm1, out uint crcpackets, out uint secerrpkt, out uint[] ratemaskRet, out uint[] ratemask11acRet, out uint ratemaskac160Ret, out uint[] ratecnt, out uint[] ratecnt11ac, out uint[] rateshortg, out uint[] rateshortg11ac, out uint startdelayRet, out uint exitdelayRet, out uint diagtimerintervalRet, out uint diagmaskRet, out uint rxtimeRet, out uint macidmaskRet, out uint packettypemaskRet, out uint chanmaxregpower, out uint chanantennamax, out uint chanflags, out uint flagsRet, out ushort band_center_freq2Ret)
        {
            throw NotSupported("q5_macRx");
        }

        public virtual bool q5_macTx(byte phyid, byte txmode, byte chainmask, byte wlanmode, ushort freq, ushort band_center_freq2,byte bandwidth, byte gi, byte antenna, byte enani, byte scrambleroff, byte aifsn, byte broadcast, byte agc, byte shortguard, byte dutycycle, byte npattern, byte phymode, uint flags, uint ir, uint pktsz, ushort numpkts, ushort txpattern, byte clpcmode, byte gainidx, sbyte dacgain, sbyte dacgainend, sbyte dacgainstep, byte paconfig, byte paconfigend, byte paconfigstep, byte dtim, byte dpdmode, byte lotype, byte dynprichan, uint[] ratemask, uint[] ratemask11ac, uint ratemaskac160, int[] pwrgainstart, int[] pwrgainend, int[] pwrgainstep, int[] pwrgainstart11ac, int[] pwrgainend11ac, int[] pwrgainstep11ac, byte[] bssid, byte[] txstation, byte[] rxstation, ushort txpower, uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask,uint npackets, uint txtime, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minpacketdatalen, uint maxpacketdatalen, uint ipchecksum, uint ipttl, byte nodeid, byte rate, byte forcecal, byte version, uint wifistandard, uint nss, uint userentries, uint[] datarates, uint[] powerdbm, uint[] fec, uint[] dcm, uint phyresetctrl, ushort ratebitindex, byte[] datapattern, out byte status)
        {
            throw NotSupported("q5_macTx");
        }

        public virtual bool q5_macWlanGlobal(uint ratecode, uint mcs, uint nss, uint sifsburstenable, uint keyid, uint keytype, uint packettype, uint mediumtype, uint guardtypemask, uint txchainmask, uint rxchainmask, uint ng, uint codebook, uint nr, uint swpacketcsummode, uint rxpcuecodisablemacidmask, uint txpcuecodisablemacidmask, uint pktextension, uint wlanglobalenable, byte bandwidth, byte bwcode, out uint result)
        {
            throw NotSupported("q5_macWlanGlobal");
        }

        public virtual bool q5_macWlanCtrl(uint macidmask, uint nodeidmask, uint peeridmask, uint queueidmask, uint cmembufferbaseaddress, uint cmembuffersize, byte nmac, byte wlanconfigonhost, byte wlanconfigontarget, byte ppdupostmode, byte coldboot, byte issbsmode, out uint result)
        {
            throw NotSupported("q5_macWlanCtrl");
        }

        public virtual bool q5_ping( UInt32 ping, byte uvar8, byte[] uarray8, UInt16 uvar16, UInt16[] uarray16, UInt32 uvar32, UInt32[] uarray32, sbyte var8, sbyte[] array8, Int16 var16, Int16[] array16, Int32 var32, Int32[] array32, byte[] data256, byte[] data512, out UInt32 result, out byte uvar8Ret, out byte[] uarray8Ret, out UInt16 uvar16Ret, out UInt16[] uarray16Ret, out UInt32 uvar32Ret, out UInt32[] uarray32Ret, out sbyte var8Ret, out sbyte[] array8Ret, out Int16 var16Ret, out Int16[] array16Ret, out Int32 var32Ret, out Int32[] array32Ret, out byte[] data256Ret, out byte[] data512Ret)
        {
            throw NotSupported("q5_ping");
        }

        public virtual bool q5_rssiDbToDbmOffset( byte phyid, sbyte rssidbtodbmoffset, out byte status )
        {
            throw NotSupported("q5_rssiDbToDbmOffset");
        }

        public virtual bool q5_ping2( UInt32 ping, UInt32 ping2, UInt32[] ping2_data_req, out UInt32 result, out UInt32[] ping2_data_rsp )
        {
            throw NotSupported("q5_ping2");
        }

        public virtual bool q5_loadM3( byte phyid, out byte status )
        {
            throw NotSupported("q5_loadM3");
        }

        public virtual bool q5_pdcCal( byte phyid, byte bandcode, byte bwcode, byte p1nstep, byte p1nmax, byte p2nmax, byte calchmask, byte calcmdid, byte caltxgain, byte calrxgain, byte calcurvefitblocks1, byte calcurvefitblocks2, UInt16 numofblocks1, UInt16 numofblocks2, UInt32 fixedgain, UInt32 pdcdelay1, UInt32 pdcdelay2, UInt32 pdcdelay3, UInt32 calstepsize1, UInt32 calstepsize2, UInt32 rxgainsettlingtime, UInt32 txgainsettlingtime, UInt32 txshiftsettlingtime, UInt32 calmodesettlingtime, UInt32 loopbacksettlingtime, UInt32 txresiduesettlingtime, out byte status)
        {
            throw NotSupported("q5_pdcCal");
        }

        public virtual bool q5_rdBench( UInt16 cmd, UInt16 freq, UInt32 pwr, out byte status, out byte measuretype, out UInt16 freqRet )
        {
            throw NotSupported("q5_rdBench");
        }

        public virtual bool q5_ibfCal( byte phyid, byte bandcode, byte bwcode, byte concmode, byte txchmask, byte rxchmask, UInt16 freq, UInt32 userparm1, UInt32 userparm2, UInt32 cur_tbl_idx, UInt32 force_gain_enable, UInt32 mcs, UInt32 nss, UInt16 mpdulen, UInt16 ftpgcount, byte pkttype, byte ldpc, byte stbc, byte gi, byte ampdubit, byte chainmask, byte paprdchmask, sbyte dacgain, byte gainidx, byte rand, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte payloadsel, byte pktbwcode, byte tpc_glut_idx, byte paprd_type, byte seed, out byte status)
        {
            throw NotSupported("q5_ibfCal");
        }

        public virtual bool q5_genError( UInt32 errorcode, UInt32 errordata1, UInt32 errordata2, UInt32 errordata3, out byte status )
        {
            throw NotSupported("q5_genError");
        }

        public virtual bool q5_psMask( UInt32 psmask, out UInt32 result )
        {
            throw NotSupported("q5_psMask");
        }

        public virtual bool q5_clpc( byte phyid, byte bwcode, byte txchmask, byte rxchmask, byte lgenable, byte clpcmode, byte cfgrevert, out byte status )
        {
            throw NotSupported("q5_clpc");
        }

        public virtual bool q5_phyDACCal( byte phyid, byte bwcode, byte txchmask, byte rxchmask, byte calcmdid, out byte status )
        {
            throw NotSupported("q5_phyDACCal");
        }

        public virtual bool AdcCapture(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, CaptureMode captureMode, TriggerMode trigMode, out int[] I_CH0, out int[] I_CH1, out int[] Q_CH0, out int[] Q_CH1, DumpOption dumpOption)
        {
            throw NotSupported("AdcCapture");
        }

        public virtual bool CombinedCal(PhyID phyId, uint cbGroup, BAND_CODE bandCode, uint freq, uint dynBw, uint chain, uint nPlaybackTone, uint lenPlaybackTone, uint playbackToneIdx, uint playbackToneLen, byte[] playbackTones, ushort[] calToneList, uint initCal, uint iteration, uint clLoc, uint isRunCalTx, uint combine, uint homeChan, uint synth, uint verbose, uint maxOffset, uint dbs, uint iqIter, uint clIter, uint numGains, uint dbStep, uint calMode, uint havePreResult, uint[] preResultMagTx, uint[] preResultMagRx, uint[] preResultPhaseTx, uint[] preResultPhaseRx, uint[] clOffset, short[] clCorr_R, short[] clCorr_I, short[] txCorr_R, short[] txCorr_I, short[] rxCorr_R, short[] rxCorr_I, out short[] oclCorr_R, out short[] oclCorr_I, out short[] otxCorr_R, out short[] otxCorr_I, out short[] orxCorr_R, out short[] orxCorr_I, out uint[] otxGainIdx, out uint[] otxDacGain, out uint[] orxGainIdx, out uint[] opreResultMagTx, out uint[] opreResultMagRx, out uint[] opreResultPhaseTx, out uint[] opreResultPhaseRx)
        {
            throw NotSupported("CombinedCal");
        }

        public virtual void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results)
        {
            throw NotSupported("CompareOTPAgainstFile");
        }

        public virtual void CustOtpRead(out string custData)
        {
            throw NotSupported("CustOtpRead");
        }

        public virtual void CustOtpSize(out uint otpSize)
        {
            throw NotSupported("CustOtpSize");
        }

        public virtual bool CustOtpWrite(uint offsetAddr, string custData, uint custDataSize)
        {
            throw NotSupported("CustOtpWrite");
        }

        public virtual bool DacPlayback(PhyID phyId, uint chainMask, PlaybackMode playbackMode, PlaybackOptions playbackOption, string waveformFile, uint radarOnLen, uint radarOffLen, uint playbackCount)
        {
            throw NotSupported("DacPlayback");
        }

        public virtual void DumpOtpToFile(string filename)
        {
            throw NotSupported("DumpOtpToFile");
        }

        public virtual void EfuseRead(string offset, int numbytes, out string status, out byte[] efusedata)
        {
            throw NotSupported("EfuseRead");
        }

        public virtual void EfuseWrite(string offset, int numbytes, string[] efusedata, out string status)
        {
            throw NotSupported("EfuseWrite");
        }

        public virtual void GET_RSSI_CW(PhyID phyId, uint chain, out string rssi_cw)
        {
            throw NotSupported("GET_RSSI_CW");
        }

        public virtual void GenericUtfCmd(uint phyId, uint utfCmd, MEASURETYPE measurementCallbackType, uint[] inParams, out uint[] outParams, out int status)
        {
            throw NotSupported("GenericUtfCmd");
        }

        public virtual bool GetFwVersion(out string fwVersion)
        {
            throw NotSupported("GetFwVersion");
        }

        public virtual void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tput)
        {
            throw NotSupported("GetRxReport");
        }

        public virtual void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int[] evms, out int tPut)
        {
            throw NotSupported("GetRxReport");
        }

        public virtual void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int[] evms, out int[] pilotevms, out int tPut)
        {
            throw NotSupported("GetRxReport");
        }

        public virtual void GetTgtPwr(uint freq, uint rateBitIdx, uint userMode, PhyID phyId, out uint tgtPwr)
        {
            throw NotSupported("GetTgtPwr");
        }

        public virtual void GetTxReport(int txChain, out uint TxRGdPkt, out int[] TxRTemp, out uint TxRput, out double rssiDbm, out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint[] TxRpdadc, out uint[] TxRlatestMeasPwrOut)
        {
            throw NotSupported("GetTxReport");
        }

        public virtual void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm, out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
            throw NotSupported("GetTxReport");
        }

        public virtual void HwsRdBench(uint measureType, uint freq, uint bw, int dataRate, out uint oFreq, out double oPower)
        {
            throw NotSupported("HwsRdBench");
        }

        public virtual void InvalidateCaldataOTPSection(PhyID phyId, uint sectionID, out uint status)
        {
            throw NotSupported("InvalidateCaldataOTPSection");
        }

        public virtual void ListModeGo(int measurementOffsetMsec, int measurementDurationMsec, int segmentDurationMsec)
        {
            throw NotSupported("ListModeGo");
        }

        public virtual void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            throw NotSupported("LoadDUT");
        }

        public virtual void LowPower(uint lowPowerMode, PhyIDMask phyIdMask, uint lowPowerFeatureMask, uint HDLlpFeatureMask, uint lpFeature, out uint status)
        {
            throw NotSupported("LowPower");
        }

        public virtual void ModifyBdfOtpFlags(uint modifyBdfOtpFlags, out uint status)
        {
            throw NotSupported("ModifyBdfOtpFlags");
        }

        public virtual void NFE_CAL(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, uint freq, out int[] nfcal_values)
        {
            throw NotSupported("NFE_CAL");
        }

        public virtual void NF_Read(PhyID phyId, Phone.WLAN_CHAIN_MASK chainMask, uint freq, NoiseFloorRead nfRead, out int[] nfcal_values)
        {
            throw NotSupported("NF_Read");
        }

        public virtual bool NfCal(PhyID phyId, uint dcoGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint[] correctVal, out uint[] correctValo)
        {
            throw NotSupported("NfCal");
        }

        public virtual void PcieConfigWrite(uint pcieAddr, uint pcieValue, uint operation, uint size)
        {
            throw NotSupported("PcieConfigWrite");
        }

        public virtual bool PhyDbgDump(uint phyId, string fileName)
        {
            throw NotSupported("PhyDbgDump");
        }

        public virtual void ResumeDutTx()
        {
            throw NotSupported("ResumeDutTx");
        }

        public virtual void RssiSelfTest(uint channel, uint calTxGain, uint forcedRXIdx, int dacGain, Phone.WLAN_RST_TYPE rstDir, out double rssiDbm)
        {
            throw NotSupported("RssiSelfTest");
        }

        public virtual bool RxDco(PhyID phyId, uint dcoGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint bbDcoRange, uint rfDcoRange, uint initLut, uint rfFirst, uint numGain, uint loopbackMode, uint bbDcoRangeI, uint bbDcoRangeQ, uint rfDcoRangeI, uint rfDcoRangeQ, uint bbOvrdI, uint bbOvrdQ, uint rfOvrdI, uint rfOvrdQ, uint bbDcoRange0I, uint bbDcoRange0Q, uint rfDcoRange0I, uint rfDcoRange0Q, uint depth, uint rfBit, uint homeChan, ushort[] correctionRfLutI, ushort[] correctionRfLutQ, ushort[] correctionBbLutI, ushort[] correctionBbLutQ, out ushort[] correctionRfLutIo, out ushort[] correctionRfLutQo, out ushort[] correctionBbLutIo, out ushort[] correctionBbLutoQ)
        {
            throw NotSupported("RxDco");
        }

        public virtual bool RxGainCtrl(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, uint gainIdx)
        {
            throw NotSupported("RxGainCtrl");
        }

        public virtual void SetInstance(uint instance)
        {
            throw NotSupported("SetInstance");
        }

        public virtual void SetNFECAL(bool NFCal, bool DTIM)
        {
            throw NotSupported("SetNFECAL");
        }

        public virtual void SetPhyId(PhyID phyId)
        {
            throw NotSupported("SetPhyId");
        }

        public virtual bool SetPhyRFMode(uint phyId, RFMode mode)
        {
            throw NotSupported("SetPhyRFMode");
        }

        public virtual bool SetRxSynthesizer(SYNTH_MODE synth)
        {
            throw NotSupported("SetRxSynthesizer");
        }

        public virtual void SetTesterUnitsPerPacket(uint units)
        {
            throw NotSupported("SetTesterUnitsPerPacket");
        }

        public virtual int SetUpListMode()
        {
            throw NotSupported("SetUpListMode");
        }

        public virtual void SetUpListModeOPC()
        {
            throw NotSupported("SetUpListModeOPC");
        }

        public virtual void SetUpTxDetail(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable, out double txPower )
        {
            throw NotSupported("SetUpTxDetail");
        }

        public virtual void StopDutTx()
        {
            throw NotSupported("StopDutTx");
        }

        public virtual bool WlanWriteCalDataToOTP2(Phone.WLAN_UniversalPhyID phyId)
        {
            throw NotSupported("WlanWriteCalDataToOTP2");
        }

        public virtual bool WriteOtpStream(uint otpValue)
        {
            throw NotSupported("WriteOtpStream");
        }

        public virtual void bdDelPhone(string BDFNamePathPhone)
        {
            throw NotSupported("bdDelPhone");
        }

        public virtual void bdGetSize(out string bdsize)
        {
            throw NotSupported("bdGetSize");
        }

        public virtual void bdRead(uint bdsize, uint offset, uint size, out byte[] data)
        {
            throw NotSupported("bdRead");
        }

        public virtual void bdWritePhone(string BDFNamePathPhone, string BDFNamePathELBERIA)
        {
            throw NotSupported("bdWritePhone");
        }

        public virtual void coexReq(string weight_idx0, string weight_idx1, string weight_idx2, string weight_idx3, string weight_idx4, string weight_idx5, string weight_idx6, string weight_idx7, string weight_idx8, string weight_idx9, string weight_idx10, uint sharechainmask, bool enabledynamicaggr, bool enableconcurrenttxchain0, bool btrxallowwlantxunshared, bool bttxallowwlantxshared, bool wlantxallowbtrxshared, bool wlanrxallowbttxshared, bool concurrenttxenable, bool btrxallowwlanunsharedtx, bool wlan1srxbttx, bool enable_bt_cont_info, bool enable_bt_sched_info, bool enable_bt_lna_info, out uint status, out uint reason)
        {
            throw NotSupported("coexReq");
        }

        public virtual void dpdComplete(out uint dpdStatus)
        {
            throw NotSupported("dpdComplete");
        }

        public virtual void dpdtune_AGC2PWR(out int dpd_agc2_outputpower, out uint status)
        {
            throw NotSupported("dpdtune_AGC2PWR");
        }

        public virtual void dpdtune_TrainingQuality(out uint dpd_training_quality, out uint status)
        {
            throw NotSupported("dpdtune_TrainingQuality");
        }

        public virtual void dpdtune_loopbackatten(int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            throw NotSupported("dpdtune_loopbackatten");
        }

        public virtual void dpdtune_loopbacktiming(uint dpd_loopback_timing_idx, int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            throw NotSupported("dpdtune_loopbacktiming");
        }

        public virtual bool q5_AdcCaptinMem(byte phyid, byte testcase, byte txchmask, byte rxchmask, byte ddr, byte phydbgmode, byte capturemode, byte triggermode, out byte status)
        {
            throw NotSupported("q5_AdcCaptinMem");
        }

        public virtual bool q5_RxIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_RxIqCal");
        }

        public virtual bool q5_TpcCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, byte calpts, sbyte pdetattn, byte calmode, byte clpcmode, byte glutupdate, byte plutupdate, byte nummeasuredpwr, int tempcomp, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, short[] measuredpwr, out byte status, out byte miscflags, out byte numchain, out byte[] caldata2g, out ushort caldata2goffset, out ushort caldata2glength, out byte[] caldata5g, out ushort caldata5goffset, out ushort caldata5glength, out byte[] caldata2g_clpc, out ushort caldata2goffset_clpc, out ushort caldata2glength_clpc, out byte[] caldata5g_clpc, out ushort caldata5goffset_clpc, out ushort caldata5glength_clpc, out byte numfreq2g, out byte[] freq2g, out byte numfreq5g, out byte[] freq5g, out byte[] chainmasks, out byte numcalpt2g, out byte numcalpt5g, out short[] tgtpwr2g, out byte[] calpt2g, out byte[] txgains2g, out byte[] dacgains2g, out byte[] pacfg2g, out short[] tgtpwr5g, out byte[] calpt5g, out byte[] txgains5g, out byte[] dacgains5g, out byte[] pacfg5g)
        {
            throw NotSupported("q5_TpcCal");
        }

        public virtual bool q5_alutReadWrite(byte phyid, byte[] targetpowerdbm, byte[] lutgaindig, byte numentries, byte chainindex, byte channelindex, out byte status)
        {
            throw NotSupported("q5_alutReadWrite");
        }

        public virtual bool q5_bootSeq(byte phyid, byte bandcodephya0, byte bandcodephya1, byte bandcodephyb, byte typephya0, byte typephya1, byte typephyb, sbyte rssidbtodbmoffset, uint boardid, uint flags, out byte status)
        {
            throw NotSupported("q5_bootSeq");
        }

        public virtual bool q5_calInfoDump(byte phyid, byte chainmask, byte bwcode, out uint[] calinfomeml32, out uint[] calinfomemu32, out byte num_engines)
        {
            throw NotSupported("q5_calInfoDump");
        }

        public virtual bool q5_cfgTestSetup(uint clientcfg, uint server2fwcfg, uint maccfg, uint hwaccesscfg, uint userparm1, uint userparm2, out byte status)
        {
            throw NotSupported("q5_cfgTestSetup");
        }

        public virtual bool q5_channelSwitch(byte phyid, byte bandcode, byte bwcode, byte phymode, ushort mhz, ushort band_center_freq1, ushort band_center_freq2, ushort calmask, byte txchmask, byte rxchmask, byte concmode, byte dynprichan, byte homech, byte pwrmask, byte extlna, byte extpa, byte issbsmode, byte lotype, byte dpdmode, byte loadinimask, sbyte rssidbtodbmoffset, out byte status)
        {
            throw NotSupported("q5_channelSwitch");
        }

        public virtual bool q5_clkSwitch(byte phyid, uint boardid, uint pllmode, uint testctrl, uint gpio2grst, uint gpio5grst, uint gpiomuxsel, byte bandcode, out byte phybplllocked, out byte clkswitchstatus)
        {
            throw NotSupported("q5_clkSwitch");
        }

        public virtual bool q5_clrCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset)
        {
            throw NotSupported("q5_clrCfgParm");
        }

        public virtual bool q5_combCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chcal, byte toneidx, byte homechain, byte dtim, byte clloc, byte combine, byte plybcktoneidx, byte iteration, ushort isruncaltx, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint[] plybcktones, uint lenplybcktones, int[] prevresults_magtx, int[] prevresults_magrx, int[] prevresults_phasetx, int[] prevresults_phaserx, uint[] cloffset, uint max_offset, uint numtxgains, short[] caltonelist, short[] playbacktones, byte initcal, byte haveprevresults, byte verbose, byte dbs, byte iqiter, byte cliter, byte playbacklen, byte dbstep, byte calmode, out int[] clcorr_real, out int[] clcorr_imag, out int[] txiqcorr_real, out int[] txiqcorr_imag, out int[] rxiqcorr_real, out int[] rxiqcorr_imag, out int[] trxgainpair_txgainidx, out int[] trxgainpair_txdacgain, out int[] trxgainpair_rxgainidx, out int[] prevresults_magtxRet, out int[] prevresults_magrxRet, out int[] prevresults_phasetxRet, out int[] prevresults_phaserxRet, out byte status)
        {
            throw NotSupported("q5_combCal");
        }

        public virtual bool q5_combinedCal(byte phyid, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte drmimpair, byte phymode, byte dynprichan, byte homech, byte dtim, byte extlna, byte extpa, byte issbsmode, byte calchmask, byte calmode, byte calcmdid, byte combcaltype, uint[] blocksize, uint enginesharing, uint drivetxglutidx, uint enableblockaccavg, uint dcestwindowsize, uint numofblocks, uint rxgainsettlingtime, uint txgainsettlingtime, uint txshiftsettlingtime, uint calmodesettlingtime, uint loopbacksettlingtime, uint txresiduesettlingtime, uint[] numtaps, uint fixedgain, uint numiters, uint numtxgains, uint coarselocal, uint[] numsamplestoreadback, ushort freq, ushort mhz, out byte status)
        {
            throw NotSupported("q5_combinedCal");
        }

        public virtual bool q5_dbg(byte phyid, byte userparm14, byte userparm15, byte userparm16, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint userparm9, uint userparm10, uint userparm11, uint userparm12, uint userparm13, out byte status)
        {
            throw NotSupported("q5_dbg");
        }

        public virtual bool q5_dcm(byte dcmtesttype, byte ng2_use, byte ng2_en, byte ng2_zero, byte ng2_mode, byte ng2_type, byte ng2_gain_sign, byte ng2_gain_int, byte ng2_gain_float, byte ng2_freq_sign, byte ng2_freq_int, byte ng2_freq_float, ushort ng2_pulse_width, ushort ng2_pri, byte ng2_pulse_num, byte ng2_burst_num, byte ng2_chirp_bw_int, byte ng2_chirp_bw_float, byte ng0_en, byte ng0_gain_sign, byte ng0_gain_int, byte ng0_gain_float, uint dcmbase, uint dcmcmd, uint dcmmoduleidx, uint gainhi, uint gainlo, uint channeltype, uint ddrsignalstartaddr, uint ddrsignalstopaddr, uint ddrsignalrptcount, ushort freq, byte chainmask, out byte dcmtesttypeRet, out byte status)
        {
            throw NotSupported("q5_dcm");
        }

        public virtual bool q5_debugPhyRf(byte phyid, byte bandcode, byte bwcode, byte dbgctrl, byte txchmask, byte rxchmask, ushort freq, uint param1, uint param2, uint param3, out byte status)
        {
            throw NotSupported("q5_debugPhyRf");
        }

        public virtual bool q5_dfs(byte phyid, byte bwcode, ushort pulsecount, byte contigs80p80, byte pri80left, byte testparam1, byte testparam2, byte detid, out byte status)
        {
            throw NotSupported("q5_dfs");
        }

        public virtual bool q5_dpdCal(byte phyid, byte bandcode, byte bwcode, byte concmode, byte txchmask, byte rxchmask, ushort freq, uint userparm1, uint userparm2, uint cur_tbl_idx, uint force_gain_enable, uint mcs, uint nss, ushort mpdulen, ushort ftpgcount, byte pkttype, byte ldpc, byte stbc, byte gi, byte ampdubit, byte chainmask, byte paprdchmask, sbyte dacgain, byte gainidx, byte rand, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte payloadsel, byte pktbwcode, byte tpc_glut_idx, byte paprd_type, byte seed, out byte status)
        {
            throw NotSupported("q5_dpdCal");
        }

        public virtual bool q5_eventCapture(byte phyid, uint config_or_dump, uint bank_number, uint csr_phydbg_clockon, uint csr_tracer_capture, uint csr_capture_events_2banks, uint csr_capture_mode, uint csr_ftpg_bank, uint csr_playback_bank, uint csr_capture_bank, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_event_mask, uint csr_capture_bypass_ts_reordering, uint csr_capture_stopontrig, uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask, uint csr_capture_pretrig, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl, out uint[] phydbg_mem_l32, out uint[] phydbg_mem_u32)
        {
            throw NotSupported("q5_eventCapture");
        }

        public virtual bool q5_fixRxGain(byte phyid, ushort gain, ushort table, byte chainmask, byte fix_or_release, out byte status)
        {
            throw NotSupported("q5_fixRxGain");
        }

        public virtual bool q5_forceGainMode(byte phyid, byte forcetargetpower, sbyte forcedtargetpowerdbm4, byte forcedacgain, sbyte[] forceddacgaindb8, byte[] forcedtxgainidx, uint[] forcedglutidxvalues, uint forceglutidx, byte txchmask, byte forcetxgainidx, out byte status)
        {
            throw NotSupported("q5_forceGainMode");
        }

        public virtual bool q5_ftpgRx(byte phyid, byte rxchmask, byte bwcode, byte bandcode, ushort numpkts, ushort rxtimeoutsecs, uint mcs, uint nss, ushort freq, byte pkttype, byte pktbwcode, byte ftpgdatatype, byte enable, byte cbstate, byte rate, byte ratebw, byte[] chainmasks, byte wifi_standard, byte txchmask, out byte status, out byte rxchmaskRet, out byte bwcodeRet, out ushort crcchkcnt, out ushort crcpasscnt, out ushort numpktsRet, out ushort rxtimeoutsecsRet, out uint mcsRet, out ushort freqRet, out byte bandcodeRet, out byte pkttypeRet, out byte pktbwcodeRet)
        {
            throw NotSupported("q5_ftpgRx");
        }

        public virtual bool q5_ftpgTx(byte phyid, byte pkttype, byte pktsubtype, byte numusers, uint mcs, byte gi, byte bwcode, ushort mpdulen, uint nss, byte ldpc, byte stbc, byte ampdubit, byte rxchmask, byte paprdchmask, byte dpd_en, byte rand, byte seed, byte payloadword0, byte payloadword1, ushort ftpgcount, byte ftpgdatatype, byte payloadsel, ushort freq, byte pktbwcode, byte txchmask, byte pkterrtype, byte pkterrval, byte dynprichn, byte afactor, byte enable, byte cbstate, byte rate, byte ratebw, byte ibfcal_en, byte wifi_standard, byte[] chainmasks, uint schemecodeidxpri80, uint dummyruidxpri80, uint schemecodeidxsec80, uint dummyruidxsec80, uint tpcparamsi, uint txpwrshared, uint txpwrunshared, uint[] ftpggentlvparamidx, uint[] ftpggentlvparamval, ushort loglvlmask, out byte status)
        {
            throw NotSupported("q5_ftpgTx");
        }

        public virtual bool q5_generic1(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            throw NotSupported("q5_generic1");
        }

        public virtual bool q5_generic2(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            throw NotSupported("q5_generic2");
        }

        public virtual bool q5_generic3(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8)
        {
            throw NotSupported("q5_generic3");
        }

        public virtual bool q5_genericHdlr4(byte phyid, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, int tempcomp, uint userparm9, uint userparm10, uint userparm11, uint userparm12, uint userparm13, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte bandcode, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte femsetting, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte chanidxext, byte userparm14, byte userparm15, byte userparm16, out uint userrspparm1, out uint userrspparm2, out int userrspparm3, out byte status, out byte miscflags, out byte userrspparm4)
        {
            throw NotSupported("q5_genericHdlr4");
        }

        public virtual bool q5_getCfr(byte phyid, byte pkttype, out uint[] cfr_sample, out byte pktid, out byte status)
        {
            throw NotSupported("q5_getCfr");
        }

        public virtual bool q5_getCir(byte phyid, byte pkttype, out uint[] sample, out byte pktid, out byte status)
        {
            throw NotSupported("q5_getCir");
        }

        public virtual bool q5_getRtt(byte phyid, byte pkttype, out byte pktid, out byte bwcode, out byte gi, out uint mcs, out uint nss, out ushort rtt, out byte status)
        {
            throw NotSupported("q5_getRtt");
        }

        public virtual bool q5_glutReadWrite(byte phyid, short[] lutpowermeasured, byte[] luttxgainindex, sbyte[] lutmindacgaincal, sbyte[] lutclpcerror, byte numentries, byte chainindex, byte channelindex, out byte status)
        {
            throw NotSupported("q5_glutReadWrite");
        }

        public virtual bool q5_initChanMemo(byte phyid, out byte status)
        {
            throw NotSupported("q5_initChanMemo");
        }

        public virtual bool q5_initMac(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            throw NotSupported("q5_initMac");
        }

        public virtual bool q5_initMac2(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, byte txchmask, byte rxchmask, out byte status)
        {
            throw NotSupported("q5_initMac2");
        }

        public virtual bool q5_iterCalMultitone(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains, byte txchmask, byte rxchmask, byte use_cosim_setting, byte chain, byte homechain, byte verbose, byte dtim, byte dbs, byte combine, byte iqiter, byte cliter, byte clloc, ushort isruncaltx, short[] caltonelist, short[] playbacktones, byte playbacklen, byte dbstep, byte calmode, out byte status, out byte numgainscaled)
        {
            throw NotSupported("q5_iterCalMultitone");
        }

        public virtual bool q5_iterCombCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chcal, byte toneidx, byte cliter, byte iqiter, byte firstcaltone, byte homechain, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, uint numtxgains, ushort isruncaltx, short[] caltonelist, short[] playbacktones, byte dtim, byte chain, byte verbose, byte dbs, byte combine, byte clloc, byte playbacklen, byte dbstep, byte calmode, out int[] txiqcorr_real, out int[] txiqcorr_imag, out int[] rxiqcorr_real, out int[] rxiqcorr_imag, out int[] trxgainpair_txgainidx, out int[] trxgainpair_txdacgain, out int[] trxgainpair_rxgainidx, out int[] clcorr_real, out int[] clcorr_imag, out int[] prevresults_magtx, out int[] prevresults_magrx, out int[] prevresults_phasetx, out int[] prevresults_phaserx, out byte status)
        {
            throw NotSupported("q5_iterCombCal");
        }

        public virtual bool q5_loadBdf(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            throw NotSupported("q5_loadBdf");
        }

        public virtual bool q5_macBeacon(uint macidmask, uint nodeidmask, uint npackets, uint packettypemask, uint packettype, uint bcninterval, uint dtimperiod, uint bcnmissinterval, uint bcnlenmismatchinterval, uint bcnhashmismatchinterval, uint mgmtpackettypemask, uint mgmtpacketgentimerinterval, uint mgmtnodeidmask, uint mgmtmacidmask, uint mgmtqueueidmask, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result)
        {
            throw NotSupported("q5_macBeacon");
        }

        public virtual bool q5_macBufCfg(uint astentrysize, uint nastentries, uint packetbuffersize, uint nwbmidlepacketbuffers, uint linkbuffersize, uint nwbmidlelinkbuffers, uint msduextbuffersize, uint nwbmmsduextbuffers, uint packetswbuffersize, uint nwbmswpacketbuffers, uint initpacketbuffer, uint initpacketbufferpattern, out uint result)
        {
            throw NotSupported("q5_macBufCfg");
        }

        public virtual bool q5_macCoex(uint coextestid, uint macidmask, uint gpm_pkt_cnt, uint coexmode, byte coexenable, byte mci_dis, byte use_2x2_mode, byte wlan_weight_group, byte force_wait_ba, byte conc_tx, byte bt_shared_ant_mask, byte wl_tx_pri_allows_bt_tx_shared_ant, byte wl_tx_pri_allows_bt_rx_shared_ant, byte bt_tx_pri_allows_wl_tx_shared_ant, byte bt_rx_pri_allows_wl_tx_unshared_ant, byte cca_thresh_en_bt, byte cca_thresh_en_lte, byte inputmsgtype, ushort nlen, uint[] inputmsgbody, uint gpm_wait_timeout, uint disable_timestamp, uint coex_param1_pmh, uint coex_param1_lcmh, uint coex_param1_lmh, uint x_header, uint x_body, byte[] pta_mode, byte[] pta_en, byte low_pri_slice_enable, byte hi_pri_slice_enable, out uint result)
        {
            throw NotSupported("q5_macCoex");
        }

        public virtual bool q5_macCtrlMacCfg(byte tableidx, byte macid, byte setmacaddr, byte dlofdmaenable, byte[] bssid, byte bandcode, byte bandwidth, uint dlofdmarualloc020, uint dlofdmarualloc040band0, uint dlofdmarualloc040band1, uint dlofdmarualloc080band0, uint dlofdmarualloc080band1, uint dlofdmarualloc080band2, uint dlofdmarualloc080band3, uint dlofdmarualloc160band0, uint dlofdmarualloc160band1, uint dlofdmarualloc160band2, uint dlofdmarualloc160band3, uint dlofdmarualloc160band4, uint dlofdmarualloc160band5, uint dlofdmarualloc160band6, uint dlofdmarualloc160band7, ushort band_center_freq1, ushort band_center_freq2, uint phyresetctrl, byte dynprichan, byte ng2_burst_num, byte nppdupersifsburst, byte cts2selfenable, byte hesigbdcmenable, byte hesigbmcs, byte bw80centerruindication, byte rttenable, byte cirenable, byte cfrenable, byte suerppduenabled, byte hectrloverwrite, uint regulatorypmax, uint noisefloorbias, uint rssicomb, uint preamblepuncturepattern0, uint preamblepuncturepattern1, uint preamblepuncturepattern2, uint preamblepuncturepattern3, uint preamblepuncturepattern4, uint preamblepuncturepattern5, uint preamblepuncturepattern6, uint preamblepuncturepattern7, byte multitidmode, byte preamblepunctureenable, byte obsspdenable, byte bsscolor, uint txopduration, uint[] tidaggrmask, ushort obsstxpower, ushort obssalttxpower, uint obssaltrssi, uint obssprirssi, uint obsspdthreshold, uint obssemuphyrssi, uint lifetimeexpiry, uint lifetimeexpiryqueueidmask, uint lifetimeexprefclock, ushort noisefloor, byte mbssidenable, out uint result)
        {
            throw NotSupported("q5_macCtrlMacCfg");
        }

        public virtual bool q5_macCtrlTxControl(ushort txcontrolid, ushort nlen, uint txcontrolvalue, uint values, out uint result)
        {
            throw NotSupported("q5_macCtrlTxControl");
        }

        public virtual bool q5_macDiagCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint endonfatalerror, uint delayendonfatalerror, uint wlanstatsinterval, uint ministatsinterval, byte clearstats, byte monitorhwlpstate, out uint result)
        {
            throw NotSupported("q5_macDiagCtrl");
        }

        public virtual bool q5_macLowPwrSta(uint macidmask, uint npackets, uint packettypemask, uint packettype, byte subcase, byte ppdupostmode, byte method, byte socretflag, out uint result)
        {
            throw NotSupported("q5_macLowPwrSta");
        }

        public virtual bool q5_macNodeInfo(byte nnodes, byte nodeid, byte bssnodeid, byte nnodemacinfo, out uint result)
        {
            throw NotSupported("q5_macNodeInfo");
        }

        public virtual bool q5_macNodeMacInfo(byte nodeid, byte macid, byte isbss, byte bsscolor, uint ipv4addr, uint[] ipv6addr, uint ipport, byte[] bssid, byte tableidx, out uint result)
        {
            throw NotSupported("q5_macNodeMacInfo");
        }

        public virtual bool q5_macPeerAggr(uint ampdumaxsize, uint windowsize, byte nodeid, byte macid, byte enableampdu, byte enableamsdu, byte amsdumaxsize, out uint result)
        {
            throw NotSupported("q5_macPeerAggr");
        }

        public virtual bool q5_macPeerCbf(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            throw NotSupported("q5_macPeerCbf");
        }

        public virtual bool q5_macPeerCfg(byte nodeid, byte macid, byte peerseqnum, byte isbsspeer, uint packettype, uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, uint aid, uint queueidmask, byte groupid, byte userpos, byte ieee80211qpcp, byte responsetype, byte mediumprottype, byte enableampdu, byte amsdumaxsize, byte qosen, byte enableamsdu, byte bandwidth, byte noack, byte ldpc, uint ampdumaxsize, uint ratecode, uint txchainmask, uint windowsize, uint rcflags, uint nondatarc, uint ratecodebc, uint ratecodemc, uint bursttxoplimit, byte stbc, byte dcmtesttype, byte rxdecaptype, byte peerinfoidx, uint guardtypemask, uint ltfsize, uint pktextension, uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte peerinfonum, byte userparm15, ushort txpower, uint steering_mask, uint txbfofdma, uint multiprefetch, out uint result)
        {
            throw NotSupported("q5_macPeerCfg");
        }

        public virtual bool q5_macPeerCfgOne(uint queueidmask, uint ltfsize, byte nodeid, byte macid, byte isbsspeer, byte responsetype, byte mediumprottype, byte qosen, byte ieee80211qpcp, byte rxdecaptype, out uint result)
        {
            throw NotSupported("q5_macPeerCfgOne");
        }

        public virtual bool q5_macPeerLink(byte nodeid, byte macid, byte ldpc, byte stbc, byte dcmtesttype, out uint result)
        {
            throw NotSupported("q5_macPeerLink");
        }

        public virtual bool q5_macPeerMisc(byte nodeid, byte macid, byte qosen, byte noack, uint targetmpduqueuecount, byte rxdecaptype, byte dynprichan, byte ppdupostmode, out uint result)
        {
            throw NotSupported("q5_macPeerMisc");
        }

        public virtual bool q5_macPeerMu(byte nodeid, byte macid, byte muenable, byte groupid, byte userpos, out uint result)
        {
            throw NotSupported("q5_macPeerMu");
        }

        public virtual bool q5_macPeerPktType(uint packettype, uint guardtypemask, uint pktextension, byte nodeid, byte macid, byte packetintegritycheck, out uint result)
        {
            throw NotSupported("q5_macPeerPktType");
        }

        public virtual bool q5_macPeerRate(byte nodeid, byte macid, byte rate, byte mediumprottype, uint mcs, uint nss, out uint result)
        {
            throw NotSupported("q5_macPeerRate");
        }

        public virtual bool q5_macPeerRu(uint rupositionstart020, uint rupositionend020, uint rupositionstart040, uint rupositionend040, uint rupositionstart080, uint rupositionend080, uint rupositionstart160, uint rupositionend160, byte nodeid, byte macid, out uint result)
        {
            throw NotSupported("q5_macPeerRu");
        }

        public virtual bool q5_macPeerSecurity(uint keytype, uint keyid, uint keyval_31_0, uint keyval_63_32, uint keyval_95_64, uint keyval_127_96, uint keyval_159_128, uint keyval_191_160, uint keyval_223_192, uint keyval_255_224, uint mic_31_0, uint mic_63_32, uint mic_95_64, uint mic_127_96, byte nodeid, byte macid, out uint result)
        {
            throw NotSupported("q5_macPeerSecurity");
        }

        public virtual bool q5_macPeerSnr(byte nodeid, byte macid, ushort nlen, uint values, out uint result)
        {
            throw NotSupported("q5_macPeerSnr");
        }

        public virtual bool q5_macPeerSounding(byte nodeid, byte macid, byte soundingseqenable, byte ng2_burst_num, uint nr, uint ng, uint codebook, uint aid, out uint result)
        {
            throw NotSupported("q5_macPeerSounding");
        }

        public virtual bool q5_macPerfMode(uint txperformancemodemaxnumpackets, uint txperformancemodemaxpacketsize, byte txperformancemodeenable, byte rxperformancemodeenable, out uint result)
        {
            throw NotSupported("q5_macPerfMode");
        }

        public virtual bool q5_macPhyFtpg(byte phyid, uint requestid, uint sequencen, uint phytimerinterval, uint ftpgtestid, uint ftpgtesttime, uint npackets, uint macidmask, uint startdelay, uint ftpgctrl0, uint ftpgctrl1, uint testid, uint ftpgseqnum, uint mcs, uint nss, uint crccountm, uint tpcparamsi, uint txpwrshared, uint txpwrunshared, uint schemecodeidxpri80, uint dummyruidxpri80, uint schemecodeidxsec80, uint dummyruidxsec80, uint[] ftpggentlvparamidx, uint[] ftpggentlvparamval, uint drmgainctrl, uint dcmgainctrl, uint phycalmask, ushort mpdulen, ushort ftpgcount, ushort loglvlmask, ushort freq, ushort bandcenterfreqphya, ushort bandcenterfreqphyb, ushort trig2txdelay, byte coldboot, byte pdmemdump, byte eneventlog, byte setphybw, byte issbsmode, byte targetuser, byte pkttype, byte pktsubtype, byte numusers, byte dcm2, byte hesigbminmcs, byte bwcode, byte ldpc, byte stbc, byte gi, byte ampdubit, byte rxchmask, byte paprdchmask, byte dpd_en, byte payloadword0, byte payloadword1, byte ftpgdatatype, byte pktbwcode, byte txchmask, byte pkterrtype, byte pkterrval, byte dynprichn, byte afactor, byte enable, byte rand, byte seed, byte payloadsel, byte cbstate, byte rate, byte ratebw, byte ibfcal_en, byte wifi_standard, byte[] chainmasks, byte heuplinkuserrustartidx, byte heuplinkuserrusize, byte usecenterru, byte forcedmode, byte forceddacgainval, byte forcedtxgainidxval, byte forcedtargetpwrval_dbm4, byte phydbgmode, byte phymode, byte bandcode, byte txppm, byte puncpattern, out uint result)
        {
            throw NotSupported("q5_macPhyFtpg");
        }

        public virtual bool q5_macRunCtrl(uint testctrl, uint exitdelay, out uint result)
        {
            throw NotSupported("q5_macRunCtrl");
        }

        public virtual bool q5_macRxCtrl(uint startdelay, uint exitdelay, uint rxmonitortimerinterval, uint wlanmonitortimerinterval, uint rxtime, uint nodeidmask, uint macidmask, uint packettypemask, uint endonfatalerror, uint delayendonfatalerror, ushort numpkts, ushort loopbackrxpackets, byte packetgenontarget, byte packetgenonhost, byte loopbackrxpacketsmode, out uint result)
        {
            throw NotSupported("q5_macRxCtrl");
        }

        public virtual bool q5_macRxStats(byte phyid, byte nodeid, byte macid, out uint data_msdus_cnt, out uint data_mpdus_cnt, out uint uplink_data_msdus_cnt, out uint[] uplink_data_msdus_user_cnt, out uint uplink_qos_null_data_mpdus_cnt, out uint[] uplink_qos_null_data_mpdus_user_cnt, out uint uplink_mgmt_mpdus_cnt, out uint[] uplink_mgmt_mpdus_assoc_req_user_cnt, out uint non_data_msdus_cnt, out uint non_data_mpdus_cnt, out uint rx_ovfl_errs, out uint tkip_mic_errs, out uint decrypt_errs, out uint fcs_errs, out uint mpdu_errs, out uint[] preamble_type_stats, out uint rssicombppdu, out uint rssicomb, out uint rssicombreset, out uint mpdu_cnt, out uint ampdu_cnt, out uint filter_in_cnt, out uint filter_out_cnt, out uint overflow_cnt, out uint fcs_fail_cnt, out uint beacon_pkt_cnt, out uint ofdm_pkt_cnt, out uint cck_pkt_cnt, out uint sample_cnt, out uint cbf_received, out uint checksum_fail_cnt, out ushort msdu_length_rxstats, out byte status, out byte ast_index_not_found, out byte ast_index_timeout, out byte nsts_rxstats, out byte stbc_rxstats, out byte encrypted_rxstats, out byte ldpc_rxstats, out byte txbf_vht_rxstats, out byte txbf_he_rxstats, out byte control_packet, out uint[] mcs_rxstats, out uint[] encrypt_type_rxstats, out uint[] key_id_rxstats, out uint[] tid_rxstats, out uint[] bw_rxstats, out uint[] trigger_type, out uint[] pream_rxstats, out uint[] sgi_rxstats, out uint[] nss_rxstats, out byte classify_match)
        {
            throw NotSupported("q5_macRxStats");
        }

        public virtual bool q5_macTrigFrameMacCfg(byte tableidx, byte macid, byte ulofdmaenable, byte uoraenable, byte ulofdmaenableusermask, byte triggertype, byte cascadeindication, byte csreqd, uint ofdmatrigconfig0, uint ofdmatrigconfig1, uint uoraobocfg1, uint uoraobocfg2, uint ofdmabartype, ushort nlen, byte uplinkbw, byte giandltf, uint numofheltf, ushort aptxpower, byte mumimoltfmode, byte uplinkstbc, uint spatialreuse, uint hesigareserved, uint peduration, byte ldpcextrasymbol, byte pktextn, byte doppler, byte nuserconfig, out uint result)
        {
            throw NotSupported("q5_macTrigFrameMacCfg");
        }

        public virtual bool q5_macTrigFrameUsrCfg(byte nodeid, byte peerseqnum, byte enabletf, byte uplinkcodingtype, uint ruallocationnonprimary, uint ruallocation, uint uplinkmcs, uint ssallocation, uint rssiindbm1, uint mpdumuspacingfactor, uint tidaggrlimit, uint preferredac, uint psdulength, uint uoraaid, byte uplinkdcm, byte tableidx, out uint result)
        {
            throw NotSupported("q5_macTrigFrameUsrCfg");
        }

        public virtual bool q5_macTskCtrl(byte startval, byte stopval, byte quitval, byte exitval, out uint result)
        {
            throw NotSupported("q5_macTskCtrl");
        }

        public virtual bool q5_macTxCtrl(uint startdelay, uint exitdelay, uint diagtimerinterval, uint diagmask, uint txtime, uint nodeidmask, uint macidmask, uint peeridmask, uint queueidmask, uint packettypemask, uint packetgentimerinterval, uint packetposttimerinterval, uint npacketsperpeer, uint npacketsperqueue, uint posttoringmask, uint npacketpostloops, uint minidlebuffercountforpacketgen, uint naklimitforpacketgen, uint acktonakratiolimitforpacketgen, uint scheduledgenerateddelta, uint stopifnakackratio, uint stopifnumnak, uint endonfatalerror, uint delayendonfatalerror, uint minpacketdatalen, uint maxpacketdatalen, uint packetdatalenstep, uint ipchecksum, uint ipttl, uint enableswirqpostingformacidmask, uint nppduperisr, ushort numpkts, ushort txpattern, byte packetgenonhost, byte packetgenontarget, byte waitfornodeidmask, byte extendedperfmode, out uint result)
        {
            throw NotSupported("q5_macTxCtrl");
        }

        public virtual bool q5_macTxQueue(byte txqueuehwsch, byte txqueuetqm, byte txqueuetcl, out uint result)
        {
            throw NotSupported("q5_macTxQueue");
        }

        public virtual bool q5_macTxStats(byte phyid, byte nodeid, byte macid, out uint msdus_queued, out uint mpdus_queued, out uint ppdus_posted, out uint ppdus_reaped, out uint ppdus_tx_ok, out uint mpdus_tried, out uint mpdus_acked_removed, out uint msdus_acked_removed, out uint ppdu_resp_rx_tout, out uint prot_resp_rx_tout, out uint ack_rcvd, out uint ba_64_rcvd, out uint ba_256_rcvd, out uint cts_rcvd, out uint urun_bw_mpdu, out uint urun_within_mpdu, out uint sch_cmd_success, out uint sch_cmd_fail, out uint flush_rcvd, out uint excessive_reques, out uint cmd_ring_stalled, out uint sifs_burst, out uint sifs_burst_pause, out uint ndpa_posted, out uint ndp_posted, out uint ndp_acked, out uint ndp_error, out uint cbf_received, out uint checksum_fail_cnt, out uint rssiindbm1)
        {
            throw NotSupported("q5_macTxStats");
        }

        public virtual bool q5_macTxSweep(byte sweepmcslow, byte sweepmcs, byte sweepnsslow, byte sweepnss, byte sweepprotocollow, byte sweepprotocol, byte sweepbandwidthlow, byte sweepbandwidth, byte sweepampdulow, byte sweepampdu, byte sweepamsdulow, byte sweepamsdu, byte sweeppacketsperqueuelow, byte sweeppacketsperqueue, byte sweeppacketsizelow, byte sweeppacketsize, out uint result)
        {
            throw NotSupported("q5_macTxSweep");
        }

        public virtual bool q5_memDump(byte phyid, uint startaddr, uint stopaddr, out byte status)
        {
            throw NotSupported("q5_memDump");
        }

        public virtual bool q5_nfCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, int fixednfcalvalue, uint itercount, uint userparm1, uint userparm2, out uint nfcalresult_ch0_a, out uint nfcalresult_ch1_a, out uint nfcalresult_ch0_b, out uint nfcalresult_ch1_b, out byte status, out byte miscflags)
        {
            throw NotSupported("q5_nfCal");
        }

        public virtual bool q5_phyAdcCapture(byte phyid, byte adccompmode, ushort cap_poststore, byte chainmask, byte adctriggermode, byte chanmem, byte phydbg_mode, byte cap_fsmstate, byte cap_en_prestore, byte cap_eventnum, byte cap_stopontrig, out byte status, out ushort[] datai, out ushort[] dataq)
        {
            throw NotSupported("q5_phyAdcCapture");
        }

        public virtual bool q5_phyDbgDump(byte phyid, uint phydbgdumpoption, uint bank_number, byte burst_mode, byte mode, byte is_32_64_bit, out uint[] memdata, out byte status)
        {
            throw NotSupported("q5_phyDbgDump");
        }

        public virtual bool q5_pkDetCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_pkDetCal");
        }

        public virtual bool q5_plutReadWrite(byte phyid, byte numentries, byte chainindex, byte channelindex, byte[] lutgaindig, out byte status)
        {
            throw NotSupported("q5_plutReadWrite");
        }

        public virtual bool q5_progAdcOsr(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte concmode, out byte status)
        {
            throw NotSupported("q5_progAdcOsr");
        }

        public virtual bool q5_progAgc(byte phyid, byte bandcode, byte bwcode, byte chainmask, byte concmode, byte phymode, byte dynprichan, byte userparmagc1, ushort freq, ushort band_center_freq1, ushort band_center_freq2, ushort userparmagc2, out byte status, out byte miscflags, out byte userparmagc3)
        {
            throw NotSupported("q5_progAgc");
        }

        public virtual bool q5_progChMask(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_progChMask");
        }

        public virtual bool q5_progDacOsr(byte phyid, byte bandcode, ushort freq, byte bwcode, byte dacosridx, byte adcosridx, byte concmode, out byte status)
        {
            throw NotSupported("q5_progDacOsr");
        }

        public virtual bool q5_progDeltaSlope(byte phyid, byte bandcode, byte bwcode, byte concmode, ushort freq, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte phymode, byte chanidxext, byte txchmask, byte rxchmask, out byte status)
        {
            throw NotSupported("q5_progDeltaSlope");
        }

        public virtual bool q5_progFem(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, out byte status, out byte miscflags)
        {
            throw NotSupported("q5_progFem");
        }

        public virtual bool q5_progFreqDepIni(byte phyid, byte bandcode, ushort freq, uint userparm1, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte femsetting, byte initblidx, byte col, byte numcol, out byte status, out byte miscflags)
        {
            throw NotSupported("q5_progFreqDepIni");
        }

        public virtual bool q5_progIni(byte phyid, byte chainmask, ushort freq, uint[] ratemask, uint[] ratemask11ac, byte wlanmode, byte bandwidth, byte antenna, out byte status)
        {
            throw NotSupported("q5_progIni");
        }

        public virtual bool q5_progRfa(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status)
        {
            throw NotSupported("q5_progRfa");
        }

        public virtual bool q5_progXBar(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status)
        {
            throw NotSupported("q5_progXBar");
        }

        public virtual bool q5_q5RegRead(uint regaddr, uint[] regaddrarray, uint regsize, uint regflags, out uint[] regdata, out byte status)
        {
            throw NotSupported("q5_q5RegRead");
        }

        public virtual bool q5_q5RegWrite(uint regaddr, uint regsize, uint regflags, uint[] regdata, out byte status)
        {
            throw NotSupported("q5_q5RegWrite");
        }

        public virtual bool q5_queryCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4, out uint cfgset, out uint valRet)
        {
            throw NotSupported("q5_queryCfgParm");
        }

        public virtual bool q5_reset(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, byte chanidx, byte dynprichan, uint boardid, uint userparm1, uint userparm2, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte femsetting, int tempcomp, uint phyresetctrl, ushort band_center_freq1, ushort band_center_freq2, byte rxfemsetting, byte phymode, byte chanidxext, byte homech, byte pwrmask, byte dpdmode, byte lotype, byte phydfsenmask, sbyte rssidbtodbmoffset, byte issbsmode, ushort adfssynthfreq, out byte status, out byte miscflags)
        {
            throw NotSupported("q5_reset");
        }

        public virtual bool q5_resetHw(byte phyid, byte bandcode, ushort freq, byte bwcode, byte concmode, out byte status)
        {
            throw NotSupported("q5_resetHw");
        }

        public virtual bool q5_rxDCOCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte cal_mode, byte homech, byte dtim, byte extlna, byte extpa, byte phymode, byte calcmdid, byte tableidx, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, byte progpriorsec, byte chainidx, byte doswpp, byte resulttype, out byte status)
        {
            throw NotSupported("q5_rxDCOCal");
        }

        public virtual bool q5_rxDco_HwCal(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte verbose, byte bb_dcoc_range, byte rf_dcoc_range, byte init_lut, uint userparm1, uint userparm2, uint userparm3, uint userparm4, ushort rf_ovrd, ushort bb_ovrd, byte bb_dcoc_rangei, byte bb_dcoc_rangeq, byte rf_dcoc_rangei, byte rf_dcoc_rangeq, ushort bb_ovrdi, ushort bb_ovrdq, ushort rf_ovrdi, ushort rf_ovrdq, byte bb_dcoc_range0i, byte bb_dcoc_range0q, byte rf_dcoc_range0i, byte rf_dcoc_range0q, int init_value_i, int init_value_q, byte chbit, byte chcal, byte rf_first, byte num_gain, byte lpbk_mode, out byte bb_dcoc_rangeiRet, out byte bb_dcoc_rangeqRet, out byte rf_dcoc_rangeiRet, out byte rf_dcoc_rangeqRet, out ushort bb_ovrdiRet, out ushort bb_ovrdqRet, out ushort rf_ovrdiRet, out ushort rf_ovrdqRet, out byte bb_dcoc_range0iRet, out byte bb_dcoc_range0qRet, out byte rf_dcoc_range0iRet, out byte rf_dcoc_range0qRet, out byte status)
        {
            throw NotSupported("q5_rxDco_HwCal");
        }

        public virtual bool q5_rxFltCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_rxFltCal");
        }

        public virtual bool q5_sampleCal(byte phyid, byte bandcode, ushort freq, byte calchn, byte calgain, byte trainidx, byte concmode, uint iter, uint userparm1, uint userparm2, uint userparm3, uint userparm4, uint userparm5, uint userparm6, uint userparm7, uint userparm8, byte bwcode, byte txchmask, byte rxchmask, out byte status)
        {
            throw NotSupported("q5_sampleCal");
        }

        public virtual bool q5_sendIPC(byte phyid, byte ring_idx, byte ipc_cmd, out byte status)
        {
            throw NotSupported("q5_sendIPC");
        }

        public virtual bool q5_setBw(byte phyid, byte bandcode, ushort freq, byte bwcode, byte txchmask, byte rxchmask, byte concmode, uint userparm1, uint userparm2, uint userparm3, uint userparm4, out byte status)
        {
            throw NotSupported("q5_setBw");
        }

        public virtual bool q5_setCfgParm(byte phyid, uint parmid, uint val, byte userparm14, byte userparm15, byte userparm16, out byte status, out byte miscflags, out byte userrspparm4)
        {
            throw NotSupported("q5_setCfgParm");
        }

        public virtual bool q5_setChannel(byte phyid, byte phy_mask_stub, byte radio_mask_stub, byte crossing_stub, byte xconnection_stub, byte mode_stub, ushort freq, uint center_channel_r0_stub, uint center_channel_r1_stub, byte bw_r0_stub, byte bw_r1_stub, byte primary_location_r0_stub, byte primary_location_r1_stub, uint cal_mask_stub, uint force_cal_mask_stub, uint userparm1, uint userparm2, byte bandcode, byte bwcode, byte txchmask, byte rxchmask, ushort band_center_freq1, ushort band_center_freq2, byte chanidx, byte dynprichan, byte rxfemsetting, byte phymode, byte femsetting, byte chanidxext, ushort adfssynthfreq, byte synthselmask, out byte phy_mask, out byte radio_mask, out byte crossing, out byte xconnection, out byte bw_r0, out byte bw_r1, out byte mode, out uint center_channel_r0, out uint center_channel_r1, out uint cal_mask, out uint force_cal_mask, out byte primary_location_r0, out byte primary_location_r1)
        {
            throw NotSupported("q5_setChannel");
        }

        public virtual bool q5_setCntrls(uint dbgbitmap, uint flags, uint userbitmap1, uint userbitmap2, uint userbitmap3, uint userbitmap4, out byte status)
        {
            throw NotSupported("q5_setCntrls");
        }

        public virtual bool q5_setMode(byte phyid, byte bandcode, byte txchmask, byte rxchmask, uint userparm1, uint userparm2, byte concmode, byte lpmode, out byte status)
        {
            throw NotSupported("q5_setMode");
        }

        public virtual bool q5_setPhyClk(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, out byte status)
        {
            throw NotSupported("q5_setPhyClk");
        }

        public virtual bool q5_setTPC(byte phyid, byte bandcode, ushort freq, int tempcomp, byte bwcode, byte txchmask, byte rxchmask, byte concmode, byte gainidx, sbyte dacgain, byte pacfg, sbyte pdetattn, byte clpcmode, byte glutupdate, byte plutupdate, byte phymode, ushort band_center_freq1, ushort band_center_freq2, uint chanmaxregpower, uint chanantennamax, uint flags, ushort txpower, ushort userparmagc2, uint tpscale, out byte status, out byte miscflags)
        {
            throw NotSupported("q5_setTPC");
        }

        public virtual bool q5_spurMitigation(uint[] spurfreqprichn0, uint[] spurfreqprichn1, uint[] spurfreqprichn2, uint[] spurfreqprichn3, uint[] spurfreqextchn0, uint[] spurfreqextchn1, uint[] spurfreqextchn2, uint[] spurfreqextchn3, uint param1, uint param2, uint param3, uint param4, uint param5, out byte status)
        {
            throw NotSupported("q5_spurMitigation");
        }

        public virtual bool q5_sysRx(byte phyid, byte bandcode, ushort freq, byte bwcode, byte adcosridx, byte dacosridx, byte concmode, uint userparm1, uint userparm2, byte enablespurmit, byte txchmask, byte rxchmask, out byte status)
        {
            throw NotSupported("q5_sysRx");
        }

        public virtual bool q5_sysTx(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_sysTx");
        }

        public virtual bool q5_tlvCapture(byte phyid, uint tlvcapturectrl_cmdid, uint tlvcapturectrl_01, uint tlvcapturectrl_02, uint tlvcapturectrl_03, uint tlvcapturectrl_04, out uint tlvcapturectrl_cmdidRet, out uint tlvcapturectrl_01Ret, out uint tlvcapturectrl_02Ret, out uint tlvcapturectrl_03Ret, out uint tlvcapturectrl_04Ret)
        {
            throw NotSupported("q5_tlvCapture");
        }

        public virtual bool q5_txClCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_txClCal");
        }

        public virtual bool q5_txIqCal(byte phyid, byte bandcode, ushort freq, uint userparm1, uint userparm2, byte bwcode, byte adcosridx, byte dacosridx, byte txchmask, byte rxchmask, byte concmode, out byte status)
        {
            throw NotSupported("q5_txIqCal");
        }

        public virtual bool q5_warmReset(byte phyid, uint userparm1, uint userparm2, out byte status)
        {
            throw NotSupported("q5_warmReset");
        }

        public virtual void setBTWifiMode(bool toWifi)
        {
            throw NotSupported("setBTWifiMode");
        }

        public virtual void setPowerDbmPerChain(uint phyId, uint chain8Mask, double[] powerDbm, out uint status)
        {
            throw NotSupported("setPowerDbmPerChain");
        }

        public virtual void tpcgentool(uint countrycode, uint regdomain, int ctl, Phone.SAR_Index sarindex, Phone.PHY_MODE phymode, Phone.BEAMFORMING beamforming, Phone.CTLRD ctlrd, uint freq, uint chainidx, uint chainmask, uint rate, uint nss, out uint regdmnFW, out uint tpcpower, out uint status)
        {
            throw NotSupported("tpcgentool");
        }

        public virtual void txgainctrl(PhyID phyId, uint chain, uint gainIdx, uint dacGain, uint forceCal)
        {
            throw NotSupported("txgainctrl");
        }

        public virtual void BoardDataVersionGet(out string aiVersion)
        {
            throw NotSupported("BoardDataVersionGet");
        }

        public virtual void MacAddressGet(out string aiMAC_Address)
        {
            throw NotSupported("MacAddressGet");
        }

        public virtual void MacAddressSet(byte[] aiMAC_Address)
        {
            throw NotSupported("MacAddressSet");
        }

        public virtual bool TPC1PtSetChanPwr(uint phyId, uint chainIdx, uint numFreq, ushort[] tpcFreq, uint numPwr, ushort[] tpcPwr, uint band, uint overwiteEnable)
        {
            throw NotSupported("TPC1PtSetChanPwr");
        }

        public virtual bool TPC1PtSetPreCalData(uint phyId, uint band, uint calOffsetPwr, uint numFreq, ushort[] tpcFreq, uint overwiteEnable)
        {
            throw NotSupported("TPC1PtSetPreCalData");
        }

        public virtual bool TPCFullPtSetPreCalData(uint phyId, uint band, uint numFreq, ushort[] tpcFreq, uint numPwr, byte[] tpcPwr, uint numGain, byte[] tpcGain, uint overwiteEnable)
        {
            throw NotSupported("TPCFullPtSetPreCalData");
        }

        public virtual bool TPCSetCalChainMasks(uint phyId, uint txMask2G, uint rxMask2G, uint txMask5G, uint rxMask5G, uint concurrencyModeMask)
        {
            throw NotSupported("TPCSetCalChainMasks");
        }

        public virtual void TxCalGet(out int[] paConfig, out int[] PDADC)
        {
            throw NotSupported("TxCalGet");
        }

        public virtual void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            throw NotSupported("TxCalMemCommit");
        }

        public virtual void TxCalSaveBDF(uint saveOption, string bdfFileName)
        {
            throw NotSupported("TxCalSaveBDF");
        }

        public virtual void TxCalSetSensitivePDADC(int sensPDADC)
        {
            throw NotSupported("TxCalSetSensitivePDADC");
        }

        public virtual void TxCalibrationFWControlled(bool AllChainOn, bool DebugInfo, uint[] iMaxIteration, uint numAverages)
        {
            throw NotSupported("TxCalibrationFWControlled");
        }

        public virtual void TxCalibrationFWControlled2(Phone.WLAN_UniversalPhyID phyId, uint calScheme, double rangeDbUL, double rangeDbLL, uint totalNumOfChains, uint multiChainMask, uint numAverages)
        {
            throw NotSupported("TxCalibrationFWControlled2");
        }

        public virtual bool XtalCalControl(ushort newXtalCapIn, ushort newXtalCapOut, Phone.WLAN_XTAL_CTRL_TYPE ctrlFlag, out ushort xtalCapIn, out ushort xtalCapOut, out uint status)
        {
            throw NotSupported("XtalCalControl");
        }

        public virtual void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut = 64)
        {
            throw NotSupported("XtalCalInit");
        }

        public virtual void XtalCalInit2(uint phyId, int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint settleTime, uint delayTime)
        {
            throw NotSupported("XtalCalInit2");
        }

        public virtual void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gain, int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            throw NotSupported("XtalCalibration");
        }

        public virtual bool XtalCalibration2(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCapIn, out uint xtalCapOut, out double freqErrPPM, bool ppmCD)
        {
            throw NotSupported("XtalCalibration2");
        }

        public virtual uint GainTblSweepFileSet(string GTblFName)
        {
            throw NotSupported("GainTblSweepFileSet");
        }

        public virtual void GainTblSweepRun(uint GTblIdx)
        {
            throw NotSupported("GainTblSweepRun");
        }

        public virtual void StickyClear(string regField)
        {
            throw NotSupported("StickyClear");
        }

        public virtual void StickyWrite(string regField, uint value, int prePost)
        {
            throw NotSupported("StickyWrite");
        }

        public virtual void sticky(uint regAddr, uint regMask, uint stickyFlags, uint regVal)
        {
            throw NotSupported("sticky");
        }

        public virtual void TxCalDone()
        {
            throw NotSupported("TxCalDone");
        }

        public virtual void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit, Int32[] dacGainInit, Int32[] paCfgInit, uint numAverages, out uint thermCal, out Int32 correction, out uint[] gain, out Int32[] dacGain, out double[] power)
        {
            throw NotSupported("TxCalibration");
        }

        public virtual void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            throw NotSupported("NVMemWrite");
        }

        public virtual void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            throw NotSupported("NVMemRead");
        }

        public virtual void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes)
        {
            throw NotSupported("otpStreamAddItem");
        }

        public virtual void otpStreamCommit()
        {
            throw NotSupported("otpStreamCommit");
        }

        public virtual void otpStreamList(out string listValue)
        {
            throw NotSupported("otpStreamList");
        }

        public virtual void PCIeCommit(byte iNVOption)
        {
            throw NotSupported("PCIeCommit");
        }

        public virtual void PCIeList(byte iNVOption, out string listValue)
        {
            throw NotSupported("PCIeList");
        }

        public virtual void PCIeAddItem(byte iNVOption, string regAddr, string regValue, regPatchSize numBytes)
        {
            throw NotSupported("PCIeAddItem");
        }

        public virtual void PCIeDelItem(byte iNVOption, string regAddr, regPatchSize numBytes)
        {
            throw NotSupported("PCIeDelItem");
        }

        public virtual void RxCalibrationFWControlled(uint radioId, uint chainToCalibrate, uint band)
        {
            throw NotSupported("RxCalibrationFWControlled");
        }
    }
}
