/*
 * Drives WLAN transmit power, receive and crystal calibration on the device by building TLV
 * command messages on the shared QMSL phone instance and reading named values back from the
 * response. Almost every method follows the same sequence: open a command with
 * FTM_WLAN_TLV2_Create or FTM_WLAN_TLV_Create, add string parameters, send it with the matching
 * Complete call, then fetch reply fields by key. The calibration routines that need instrument
 * measurements hand callback delegates to library calls that run the measurement loop. Shared
 * state lives in the base class and this partial class (m_rate, m_txChainMask, m_calPoints,
 * mCLPC_sensitivePDADC, the static PathNameIndex), so some methods only take effect when called in
 * a set order. TxCalSetSensitivePDADC must come before TxCalibration, and XtalCalInit2 must come
 * before XtalCalibration2.
 */
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    using System;
    using System.Runtime.CompilerServices;

    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Builds and sends the receive-test command (TLV2 opcode 2), carrying the resolved
        /// frequencies, bandwidth code, filter mode, flags, rate mask and receive chain. The last
        /// step logs "FTM_WLAN_Pritebex_Rx()". It reads base.m_rate, rxFilterMode, DTIM_mode and
        /// NFECAL, so those must be set before it is called.
        /// </summary>
        public void ResetRxPacketCounts(uint channel, uint channel2, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            uint freqMhz = channel;
            uint freq2Mhz = channel2;
            // Values below 0x7d0 (2000) are treated as channel numbers and converted through
            // getChanFreqMhz. Larger values are taken as frequencies in MHz and sent unchanged.
            // For example, 5180 passes through as 5180, while 36 is converted.
            if (channel < 0x7d0)
            {
                freqMhz = (uint) base.getChanFreqMhz(channel);
            }
            if (channel2 < 0x7d0)
            {
                freq2Mhz = (uint) base.getChanFreqMhz(channel2);
            }
            uint rate = base.m_rate;
            // These are single high bits ORed into the flags word further down, so they never
            // overlap the 0x30 base value.
            uint nfecalFlag = 0x20000000;
            uint dtimFlag = 0x10000000;
            phoneInstance.FTM_WLAN_TLV2_Create(2);
            QC.QMSLPhone.Phone.TCMD_WLAN_MODE tcmd_wlan_mode;
            // The WLAN mode is derived from the bonding state together with the current
            // base.m_rate, so m_rate must already hold the intended rate at this point.
            RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (RALNOZA.TILib.WCNTester.WLAN_RATE) ((int) base.m_rate), out tcmd_wlan_mode);
            string parameter = Convert.ToString((uint) tcmd_wlan_mode);
            this.tlv2AddRspParam("wlanMode", parameter);
            // The bandwidth code is 50 for 160 MHz, 51 for 80+80 MHz and 0 for every other bonding
            // state.
            if (cbState == QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_PHY_STATE_160MHZ)
            {
                this.tlv2AddRspParam("bandwidth", "50");
            }
            else if (cbState == QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_PHY_STATE_80P80MHZ)
            {
                this.tlv2AddRspParam("bandwidth", "51");
            }
            else
            {
                this.tlv2AddRspParam("bandwidth", "0");
            }
            // Station and BSSID overrides from WlanTestSharedInfo are sent only in filter mode 1.
            // Other modes send only rxMode, with no addresses.
            if (this.rxFilterMode == 1)
            {
                this.tlv2AddRspParam("staAddr", RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_rx_mac_addr, RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_rx_mac_addr.Length);
                this.tlv2AddRspParam("bssid", RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_bssid, RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_bssid.Length);
            }
            string paramValue = Convert.ToString(this.rxFilterMode);
            this.tlv2AddRspParam("rxMode", paramValue);
            paramValue = Convert.ToString(freqMhz);
            this.tlv2AddRspParam("channel", paramValue);
            // channel2 is added only when the resolved second frequency is nonzero, which keeps it
            // out of single-segment commands.
            if (freq2Mhz != 0)
            {
                paramValue = Convert.ToString(freq2Mhz);
                this.tlv2AddRspParam("channel2", paramValue);
            }
            // rateMask is sent as base.m_rate. rate starts from m_rate, and each branch assigns
            // the value that m_rate already holds.
            if (base.m_rate == 2)
            {
                rate = 2;
            }
            else if (base.m_rate == 5)
            {
                rate = 5;
            }
            else if (base.m_rate == 4)
            {
                rate = 4;
            }
            else if (base.m_rate == 3)
            {
                rate = 3;
            }
            // Flags are 0x30 plus optional bits. For example, with DTIM_mode and NFECAL both set,
            // the value is 0x30000030, sent as the decimal string "805306416".
            uint flags = 0x30;
            if (this.DTIM_mode)
            {
                flags |= dtimFlag;
            }
            if (this.NFECAL)
            {
                flags |= nfecalFlag;
            }
            paramValue = Convert.ToString(flags);
            this.tlv2AddRspParam("flags", paramValue);
            paramValue = Convert.ToString(rate);
            this.tlv2AddRspParam("rateMask", paramValue);
            paramValue = Convert.ToString((uint) rxChain);
            this.tlv2AddRspParam("rxChain", paramValue);
            phoneInstance.FTM_WLAN_TLV2_Complete();
            base.logMessage("FTM_WLAN_Pritebex_Rx()");
        }

        /// <summary>
        /// Sends per-frequency target power for one-point TPC (TLV2 opcode 0x103) and returns true
        /// only when the reply status is 0. A non-numeric status makes Convert.ToUInt32 throw
        /// FormatException, which is not caught here.
        /// </summary>
        public override bool TPC1PtSetChanPwr(uint phyId, uint chainIdx, uint numFreq, ushort[] tpcFreq, uint numPwr, ushort[] tpcPwr, uint band, uint overwiteEnable)
        {
            bool flag = false;
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            phoneInstance.FTM_WLAN_TLV2_Create16(0x103);
            this.tlv2AddRspParam("phyId", Convert.ToString(phyId));
            this.tlv2AddRspParam("chainIdx", Convert.ToString(chainIdx));
            this.tlv2AddRspParam("numFreq", Convert.ToString(numFreq));
            this.tlv2AddRspParam("numPwr", Convert.ToString(numPwr));
            this.tlv2AddRspParam("tpcFreq", tpcFreq, (int) numFreq);
            // The element count for tpcPwr is taken from numFreq, not numPwr, so the two arrays
            // are sent with the same number of elements.
            this.tlv2AddRspParam("tpcPwr", tpcPwr, (int) numFreq);
            this.tlv2AddRspParam("overrideEnable", Convert.ToString(overwiteEnable));
            phoneInstance.FTM_WLAN_TLV2_Complete();
            string s = this.tlv2GetRspParam("status");
            uint num = Convert.ToUInt32(s);
            if (num == 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sends one-point pre-calibration data (TLV2 opcode 0x107): one power offset applied
        /// across numFreq frequencies. Returns true only when the reply status is 0.
        /// </summary>
        public override bool TPC1PtSetPreCalData(uint phyId, uint band, uint calOffsetPwr, uint numFreq, ushort[] tpcFreq, uint overwiteEnable)
        {
            bool flag = false;
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            phoneInstance.FTM_WLAN_TLV2_Create16(0x107);
            this.tlv2AddRspParam("phyId", Convert.ToString(phyId));
            this.tlv2AddRspParam("calOffsetPwr", Convert.ToString(calOffsetPwr));
            this.tlv2AddRspParam("numFreq", Convert.ToString(numFreq));
            this.tlv2AddRspParam("tpcFreq", tpcFreq, (int) numFreq);
            this.tlv2AddRspParam("band", Convert.ToString(band));
            this.tlv2AddRspParam("overrideEnable", Convert.ToString(overwiteEnable));
            phoneInstance.FTM_WLAN_TLV2_Complete();
            string s = this.tlv2GetRspParam("status");
            uint num = Convert.ToUInt32(s);
            if (num == 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sends full-point pre-calibration tables (TLV2 opcode 0x109). The frequency, target-power
        /// and RF-gain arrays each go with their own count, and each array must hold at least that
        /// many entries. Returns true only when the reply status is 0.
        /// </summary>
        public override bool TPCFullPtSetPreCalData(uint phyId, uint band, uint numFreq, ushort[] tpcFreq, uint numPwr, byte[] tpcPwr, uint numGain, byte[] tpcGain, uint overwiteEnable)
        {
            bool flag = false;
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            phoneInstance.FTM_WLAN_TLV2_Create16(0x109);
            this.tlv2AddRspParam("phyId", Convert.ToString(phyId));
            this.tlv2AddRspParam("numFreq", Convert.ToString(numFreq));
            this.tlv2AddRspParam("numPwr", Convert.ToString(numPwr));
            this.tlv2AddRspParam("numGain", Convert.ToString(numGain));
            this.tlv2AddRspParam("tpcFreqFullPt", tpcFreq, (int) numFreq);
            // Power and gain tables go as byte arrays, so each entry must fit in 0 to 255.
            this.tlv2AddRspParam("tpcCalDataTgtPwr", tpcPwr, (int) numPwr);
            this.tlv2AddRspParam("tpcCalRFGain", tpcGain, (int) numGain);
            this.tlv2AddRspParam("band", Convert.ToString(band));
            this.tlv2AddRspParam("overrideEnable", Convert.ToString(overwiteEnable));
            phoneInstance.FTM_WLAN_TLV2_Complete();
            string s = this.tlv2GetRspParam("status");
            uint num = Convert.ToUInt32(s);
            if (num == 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sets the transmit and receive chain masks per band and the concurrency mode mask for
        /// calibration (TLV2 opcode 0x10b). Succeeds only when the reply status is 0.
        /// </summary>
        public override bool TPCSetCalChainMasks(uint phyId, uint txMask2G, uint rxMask2G, uint txMask5G, uint rxMask5G, uint concurrencyModeMask)
        {
            bool flag = false;
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            phoneInstance.FTM_WLAN_TLV2_Create16(0x10b);
            this.tlv2AddRspParam("phyId", Convert.ToString(phyId));
            this.tlv2AddRspParam("txMask2G", Convert.ToString(txMask2G));
            this.tlv2AddRspParam("rxMask2G", Convert.ToString(rxMask2G));
            this.tlv2AddRspParam("txMask5G", Convert.ToString(txMask5G));
            this.tlv2AddRspParam("rxMask5G", Convert.ToString(rxMask5G));
            this.tlv2AddRspParam("concurrencyModeMask", Convert.ToString(concurrencyModeMask));
            phoneInstance.FTM_WLAN_TLV2_Complete();
            string s = this.tlv2GetRspParam("status");
            uint num = Convert.ToUInt32(s);
            if (num == 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// Sends an empty TLV2 opcode 4 command with no parameters, to close a transmit calibration
        /// pass.
        /// </summary>
        public override void TxCalDone()
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            phoneInstance.FTM_WLAN_TLV2_Create(4);
            phoneInstance.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Reads paConfig and PDADC results for each calibration point from the most recent TLV2
        /// response, so it must follow the command that produced those keys. For example, with
        /// m_calPoints = 3 it reads paConfig0..paConfig2 and PDADC0..PDADC2. With m_calPoints = 0
        /// it returns empty arrays.
        /// </summary>
        public override void TxCalGet(out int[] paConfig, out int[] PDADC)
        {
            paConfig = new int[base.m_calPoints];
            PDADC = new int[base.m_calPoints];
            for (int i = 0; i < base.m_calPoints; i++)
            {
                string responseName = "paConfig" + i.ToString();
                string s = this.tlv2GetRspParam(responseName);
                paConfig[i] = Convert.ToInt32(s);
                responseName = "PDADC" + i.ToString();
                s = this.tlv2GetRspParam(responseName);
                PDADC[i] = Convert.ToInt32(s);
            }
        }

        /// <summary>
        /// Host-driven transmit power calibration. Every input array must have at least m_calPoints
        /// entries. The power-meter callback supplies the measurements during
        /// FTM_WLAN_Pritebex_Tx_CAL.
        /// </summary>
        public override void TxCalibration(uint channel, uint channel2, QC.QMSLPhone.Phone.WLAN_DataRate rate, QC.QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit, int[] dacGainInit, int[] paCfgInit, uint numAverages, out uint thermCal, out int correction, out uint[] gain, out int[] dacGain, out double[] power)
        {
            // The call order here is: set the path index, resolve frequencies, zero the outputs,
            // open TLV2 command 3, let SetUpTxDefault set up transmit, add per-point keys,
            // complete the command, then hand control to FTM_WLAN_Pritebex_Tx_CAL with the
            // power-meter callback.
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerPMCallBack asyncHandlerPMCallBack = null;
            // PathNameIndex is a static shared with the rest of the test suite. It is set to the
            // zero-based SISO chain number for the chain being calibrated, for example 0 when the
            // chain number is 1.
            RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.PathNameIndex = RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1;
            asyncHandlerPMCallBack = new QC.QMSLPhone.Phone.asyncHandlerPMCallBack(this.asyncPMCB);
            uint freqMhz = channel;
            if (channel < 0x7d0)
            {
                freqMhz = (uint) base.getChanFreqMhz(channel);
            }
            uint freq2Mhz = channel2;
            if (channel2 < 0x7d0)
            {
                freq2Mhz = (uint) base.getChanFreqMhz(channel2);
            }
            // m_rate and m_txChainMask are stored on the base class, so later calls such as
            // ResetRxPacketCounts see the rate used by this calibration.
            base.m_rate = (uint) rate;
            base.m_txChainMask = (uint) txChainMask;
            gain = new uint[base.m_calPoints];
            dacGain = new int[base.m_calPoints];
            power = new double[base.m_calPoints];
            // Outputs start at zero. gain and dacGain stay zero unless the scheme is one of the
            // two restore schemes that are read back below.
            for (int i = 0; i < base.m_calPoints; i++)
            {
                gain[i] = 0;
                dacGain[i] = 0;
                power[i] = 0.0;
            }
            thermCal = 0;
            // correction is never changed after this, so callers always receive 0.
            correction = 0;
            // The command opened here stays open across SetUpTxDefault and the parameter additions
            // below, until FTM_WLAN_TLV2_Complete sends it.
            phoneInstance.FTM_WLAN_TLV2_Create(3);
            bool ack = false;
            bool ofdmTxMode = false;
            uint pwrCfg = 1;
            DPDSetting dpdSetting = DPDSetting.Disabled;
            HCSetting hcSetting = HCSetting.Disabled;
            int desiredTMeasurement = 0;
            uint txDataSource = 0x63;
            TxDataPattern txDataPattern = TxDataPattern.PN9_PATTERN;
            byte[] bTxMacAddress = new byte[10];
            uint paTempIndexDelta = 0;
            bool highPowerMode = false;
            QC.QMSLPhone.Phone.WLAN_TX_Mode ePhyMode = QC.QMSLPhone.Phone.WLAN_TX_Mode.WLAN_QPSK_MODE;
            // The two fine-grain schemes use a fine-grain CW tone instead of QPSK. They are also
            // the only schemes that send clpcSensitivePdadc further down.
            if ((this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.SPECTRAL_COMP_H8_FINE_GRAIN_LARGE_SAMPLE) || (this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.CUSTOM_LPC_NV_NO_RESTORE))
            {
                ePhyMode = QC.QMSLPhone.Phone.WLAN_TX_Mode.TX_MODE_CWTONE_FINE_GRAIN;
            }
            base.SetUpTxDefault(freqMhz, freq2Mhz, QC.QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_PHY_STATE_20MHZ, rate, ePhyMode, (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask, payloadSize, ack, ofdmTxMode, false, pwrCfg, dpdSetting, hcSetting, desiredTMeasurement, txDataSource, txDataPattern, bTxMacAddress, false, 0, paTempIndexDelta, highPowerMode);
            string parameter = Convert.ToString(4);
            this.tlv2AddRspParam("tpcm", parameter);
            // Each point j sends six keys suffixed with j. For example, point 1 sends gainIdx1,
            // dacGain1, paConfig1, targetPower1, measPowerDelta1 and maxIteration1. Every input
            // array must therefore have at least m_calPoints entries, or indexing throws
            // IndexOutOfRangeException.
            for (int j = 0; j < base.m_calPoints; j++)
            {
                string key = "gainIdx" + j.ToString();
                parameter = Convert.ToString(gainInit[j]);
                this.tlv2AddRspParam(key, parameter);
                key = "dacGain" + j.ToString();
                parameter = Convert.ToString(dacGainInit[j]);
                this.tlv2AddRspParam(key, parameter);
                key = "paConfig" + j.ToString();
                parameter = Convert.ToString(paCfgInit[j]);
                this.tlv2AddRspParam(key, parameter);
                key = "targetPower" + j.ToString();
                // Convert.ToString on a double uses the current culture, so the decimal separator
                // in targetPower, measPowerDelta and gainSlope follows the host locale.
                parameter = Convert.ToString(dTxPwrGoal[j]);
                this.tlv2AddRspParam(key, parameter);
                key = "measPowerDelta" + j.ToString();
                parameter = Convert.ToString(deltaTxPwrGoal[j]);
                this.tlv2AddRspParam(key, parameter);
                key = "maxIteration" + j.ToString();
                parameter = Convert.ToString(iMaxIteration[j]);
                this.tlv2AddRspParam(key, parameter);
            }
            parameter = Convert.ToString(slope);
            this.tlv2AddRspParam("gainSlope", parameter);
            if ((this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.SPECTRAL_COMP_H8_FINE_GRAIN_LARGE_SAMPLE) || (this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.CUSTOM_LPC_NV_NO_RESTORE))
            {
                // mCLPC_sensitivePDADC is whatever TxCalSetSensitivePDADC last stored, so that
                // call must come first for a non-default value to be sent.
                parameter = Convert.ToString(this.mCLPC_sensitivePDADC);
                this.tlv2AddRspParam("clpcSensitivePdadc", parameter);
            }
            phoneInstance.FTM_WLAN_TLV2_Complete();
            // The library runs the measurement loop and calls asyncPMCB to obtain power readings.
            // numAverages is passed through for the measurements.
            phoneInstance.FTM_WLAN_Pritebex_Tx_CAL(asyncHandlerPMCallBack, numAverages);
            string responseName;
            // measPower is read for every point. Gain index and DAC gain are read back only for
            // the two NV restore schemes.
            for (int k = 0; k < base.m_calPoints; k++)
            {
                responseName = "measPower" + k.ToString();
                parameter = this.tlv2GetRspParam(responseName);
                power[k] = Convert.ToDouble(parameter);
                if ((this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.CUSTOM_LPC_NV_RESTORE) || (this.mCalScheme == QC.QMSLPhone.Phone.WLAN_CAL_SCHEME.CUSTOM_SPTRIAL_GAIN_BLOB_NV_RESTORE))
                {
                    responseName = "gainIdx" + k.ToString();
                    parameter = this.tlv2GetRspParam(responseName);
                    gain[k] = Convert.ToUInt32(parameter);
                    responseName = "dacGain" + k.ToString();
                    parameter = this.tlv2GetRspParam(responseName);
                    dacGain[k] = Convert.ToInt32(parameter);
                }
            }
            // THERMCAL is read once after the loop, as a single value for the whole calibration.
            responseName = "THERMCAL";
            parameter = this.tlv2GetRspParam(responseName);
            thermCal = Convert.ToUInt32(parameter);
        }

        /// <summary>
        /// Sends the WLAN/Bluetooth coexistence configuration (TLV2 opcode 0xea) and returns the
        /// device's status and reason codes. Any parse or conversion failure throws out of the
        /// method, because nothing here catches it.
        /// </summary>
        public override void coexReq(string weight_idx0, string weight_idx1, string weight_idx2, string weight_idx3, string weight_idx4, string weight_idx5, string weight_idx6, string weight_idx7, string weight_idx8, string weight_idx9, string weight_idx10, uint sharechainmask, bool enabledynamicaggr, bool enableconcurrenttxchain0, bool btrxallowwlantxunshared, bool bttxallowwlantxshared, bool wlantxallowbtrxshared, bool wlanrxallowbttxshared, bool concurrenttxenable, bool btrxallowwlanunsharedtx, bool wlan1srxbttx, bool enable_bt_cont_info, bool enable_bt_sched_info, bool enable_bt_lna_info, out uint status, out uint reason)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            // These defaults only matter if the method does not reach the end. On a normal return,
            // both are overwritten from the reply.
            status = 1;
            reason = 0;
            // Each of the eleven weights is a hex string turned into a uint by HexString_UInt.
            uint weight0 = this.HexString_UInt(weight_idx0);
            uint weight1 = this.HexString_UInt(weight_idx1);
            uint weight2 = this.HexString_UInt(weight_idx2);
            uint weight3 = this.HexString_UInt(weight_idx3);
            uint weight4 = this.HexString_UInt(weight_idx4);
            uint weight5 = this.HexString_UInt(weight_idx5);
            uint weight6 = this.HexString_UInt(weight_idx6);
            uint weight7 = this.HexString_UInt(weight_idx7);
            uint weight8 = this.HexString_UInt(weight_idx8);
            uint weight9 = this.HexString_UInt(weight_idx9);
            uint weight10 = this.HexString_UInt(weight_idx10);
            uint[] inArray = new uint[] { weight0, weight1, weight2, weight3, weight4, weight5, weight6, weight7, weight8, weight9, weight10 };
            phoneInstance.FTM_WLAN_TLV2_Create(0xea);
            // The 11 weights are packed into 11 × 4 = 44 bytes. Buffer.BlockCopy copies raw
            // memory, so each uint lands in the machine's native byte order.
            byte[] dest = new byte[(inArray.Length * 4) * 1];
            Buffer.BlockCopy(inArray, 0, dest, 0, dest.Length);
            this.tlv2AddRspParam("wlancoexweight", dest, dest.Length);
            string paramValue = Convert.ToString(sharechainmask);
            this.tlv2AddRspParam("sharechainmask", paramValue);
            // Each boolean is sent as "1" or "0". Some key names drop the underscores of the
            // parameter names, for example enable_bt_cont_info becomes "enablebtcontinfo".
            if (enabledynamicaggr)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("enabledynamicaggr", paramValue);
            if (enableconcurrenttxchain0)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("enableconcurrenttxchain0", paramValue);
            if (btrxallowwlantxunshared)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("btrxallowwlantxunshared", paramValue);
            if (bttxallowwlantxshared)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("bttxallowwlantxshared", paramValue);
            if (wlantxallowbtrxshared)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("wlantxallowbtrxshared", paramValue);
            if (wlanrxallowbttxshared)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("wlanrxallowbttxshared", paramValue);
            if (concurrenttxenable)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("concurrenttxenable", paramValue);
            if (btrxallowwlanunsharedtx)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("btrxallowwlanunsharedtx", paramValue);
            if (wlan1srxbttx)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("wlan1srxbttx", paramValue);
            if (enable_bt_cont_info)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("enablebtcontinfo", paramValue);
            if (enable_bt_sched_info)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("enablebtschedinfo", paramValue);
            if (enable_bt_lna_info)
            {
                paramValue = "1";
            }
            else
            {
                paramValue = "0";
            }
            this.tlv2AddRspParam("enablebtlnainfo", paramValue);
            phoneInstance.FTM_WLAN_TLV2_Complete();
            status = Convert.ToUInt32(this.tlv2GetRspParam("status"));
            reason = Convert.ToUInt32(this.tlv2GetRspParam("reason"));
        }

        /// <summary>
        /// Runs a hardware bench measurement through the library with asyncGenMeasureCB as the
        /// measurement callback. oFreq and oPower come straight from that call.
        /// </summary>
        public override void HwsRdBench(uint measureType, uint freq, uint bw, int dataRate, out uint oFreq, out double oPower)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerGenMeasureCB asyncHandlerGenMeasureCB = null;
            asyncHandlerGenMeasureCB = new QC.QMSLPhone.Phone.asyncHandlerGenMeasureCB(this.asyncGenMeasureCB);
            phoneInstance.FTM_WLAN_Pritebex_HWS_RD_Bench(measureType, freq, bw, dataRate, asyncHandlerGenMeasureCB, out oFreq, out oPower);
        }

        /// <summary>
        /// Starts firmware-controlled receive calibration. The library calls asyncSGCB to drive the
        /// signal generator and asyncRxGainCalDoneCB when gain calibration finishes. PathNameIndex
        /// is fixed to the chain 0 entry, whatever chainToCalibrate is.
        /// </summary>
        public override void RxCalibrationFWControlled(uint radioId, uint chainToCalibrate, uint band)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerSigGenCallBack asyncHandlerSigGenCallBack = null;
            QC.QMSLPhone.Phone.asyncHandlerRxGainCalDoneCallBack asyncHandlerRxGainCalDoneCallBack = null;
            RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.PathNameIndex = RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.GetSISOChainNumber(QC.QMSLPhone.Phone.WLAN_CHAIN_MASK.CHAIN0_ON) - 1;
            asyncHandlerSigGenCallBack = new QC.QMSLPhone.Phone.asyncHandlerSigGenCallBack(this.asyncSGCB);
            asyncHandlerRxGainCalDoneCallBack = new QC.QMSLPhone.Phone.asyncHandlerRxGainCalDoneCallBack(this.asyncRxGainCalDoneCB);
            phoneInstance.FTM_WLAN_Pritebex_Rx_FW_CAL(asyncHandlerSigGenCallBack, asyncHandlerRxGainCalDoneCallBack, radioId, chainToCalibrate, band);
        }

        /// <summary>
        /// Starts firmware-controlled transmit calibration with callbacks for chain selection,
        /// power measurement and RF switching. m_rate is set to 4 first, because the callbacks may
        /// run against base-class state during the call.
        /// </summary>
        public override void TxCalibrationFWControlled(bool AllChainOn, bool DebugInfo, uint[] iMaxIteration, uint numAverages)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerPMCallBack asyncHandlerPMCallBack = null;
            QC.QMSLPhone.Phone.asyncHandlerRFSCallBack callBack = null;
            QC.QMSLPhone.Phone.asyncHandlerSetChainCallBack setChainCallBack = null;
            RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.PathNameIndex = RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.GetSISOChainNumber(QC.QMSLPhone.Phone.WLAN_CHAIN_MASK.CHAIN0_ON) - 1;
            asyncHandlerPMCallBack = new QC.QMSLPhone.Phone.asyncHandlerPMCallBack(this.asyncPMCB);
            callBack = new QC.QMSLPhone.Phone.asyncHandlerRFSCallBack(this.asyncRFSCB);
            setChainCallBack = new QC.QMSLPhone.Phone.asyncHandlerSetChainCallBack(this.asyncSetChainCB);
            base.m_rate = 4;
            phoneInstance.FTM_WLAN_Pritebex_Tx_FW_CAL(setChainCallBack, asyncHandlerPMCallBack, numAverages, AllChainOn, callBack, DebugInfo);
        }

        /// <summary>
        /// Second firmware-controlled transmit calibration, taking a phy id, scheme, dB range
        /// limits and a multi-chain mask. It uses the asyncPMCB2 power callback and sets m_rate to
        /// 0x11 (17) before the call.
        /// </summary>
        public override void TxCalibrationFWControlled2(QC.QMSLPhone.Phone.WLAN_UniversalPhyID phyId, uint calScheme, double rangeDbUL, double rangeDbLL, uint totalNumOfChains, uint multiChainMask, uint numAverages)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerPMCallBack2 asyncHandlerPMCallBack = null;
            QC.QMSLPhone.Phone.asyncHandlerRFSCallBack callBack = null;
            QC.QMSLPhone.Phone.asyncHandlerSetChainCallBack setChainCallBack = null;
            asyncHandlerPMCallBack = new QC.QMSLPhone.Phone.asyncHandlerPMCallBack2(this.asyncPMCB2);
            callBack = new QC.QMSLPhone.Phone.asyncHandlerRFSCallBack(this.asyncRFSCB);
            setChainCallBack = new QC.QMSLPhone.Phone.asyncHandlerSetChainCallBack(this.asyncSetChainCB);
            base.m_rate = 0x11;
            phoneInstance.FTM_WLAN_Pritebex_Tx_FW_CAL2((uint) phyId, calScheme, rangeDbUL, rangeDbLL, totalNumOfChains, multiChainMask, numAverages, setChainCallBack, asyncHandlerPMCallBack, callBack);
        }

        /// <summary>
        /// Stores the value that TxCalibration sends as clpcSensitivePdadc in the two fine-grain
        /// schemes. It has no effect on other schemes.
        /// </summary>
        public override void TxCalSetSensitivePDADC(int sensPDADC)
        {
            this.mCLPC_sensitivePDADC = sensPDADC;
        }

        /// <summary>
        /// Crystal calibration with a CW tone on one chain. The TLV1 command sets channel, CW mode,
        /// 11a mode, TPC mode 4 and fixed gain settings, then FTM_WLAN_Pritebex_xtal_CAL uses
        /// asyncFreqErrCB for frequency-error readings. On any exception, the error is logged and
        /// the method returns with xtalCap 0 and freqErrPPM at the -999.0 sentinel, so callers must
        /// check for that value.
        /// </summary>
        public override void XtalCalibration(uint channel, QC.QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack asyncCB = null;
            xtalCap = 0;
            // -999.0 marks "no measurement". It survives to the caller only when the try block
            // fails before the final assignment.
            freqErrPPM = -999.0;
            try
            {
                RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.PathNameIndex = RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1;
                asyncCB = new QC.QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack(this.asyncFreqErrCB);
                uint num = channel;
                if (channel < 0x7d0)
                {
                    num = (uint) base.getChanFreqMhz(channel);
                }
                base.m_txChainMask = (uint) txChainMask;
                // The command is built with the TLV1 helpers, unlike most TLV2-based methods in
                // this class.
                phoneInstance.FTM_WLAN_TLV_Create(3);
                string parameter = Convert.ToString(num);
                base.tlvAddRspParam("channel", parameter);
                QC.QMSLPhone.Phone.WLAN_TX_Mode mode = QC.QMSLPhone.Phone.WLAN_TX_Mode.TX_MODE_CWTONE;
                parameter = Convert.ToString((uint) mode);
                base.tlvAddRspParam("txMode", parameter);
                QC.QMSLPhone.Phone.TCMD_WLAN_MODE tcmd_wlan_mode = QC.QMSLPhone.Phone.TCMD_WLAN_MODE.TCMD_11A_MODE;
                parameter = Convert.ToString((uint) tcmd_wlan_mode);
                base.tlvAddRspParam("wlanMode", parameter);
                parameter = Convert.ToString((uint) txChainMask);
                base.tlvAddRspParam("txChain0", parameter);
                parameter = Convert.ToString(4);
                base.tlvAddRspParam("tpcm", parameter);
                base.tlvAddRspParam("gainIdx", gainIndex.ToString());
                // dacGain goes through the TLV1 helper, like the neighbouring parameters.
                base.tlvAddRspParam("dacGain", dacGain.ToString());
                base.tlvAddRspParam("paConfig", paCfg.ToString());
                phoneInstance.FTM_WLAN_TLV_Complete();
                phoneInstance.FTM_WLAN_Pritebex_xtal_CAL(asyncCB, numAverages);
                // The response keys must match what FTM_WLAN_Pritebex_xtal_CAL leaves behind.
                parameter = this.tlv2GetRspParam("XTAL_CAP_VALUE");
                xtalCap = Convert.ToUInt32(parameter);
                parameter = this.tlv2GetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(parameter);
                return;
            }
            catch (Exception exception)
            {
                base.logMessage("Xtal Calibration Failed. ");
                // The library's last error message is appended to the log so the failure cause is
                // recorded alongside the exception text.
                string s = this.tlv2GetRspParam("GetLastErrorMsg");
                RALNOZA.TestResource.QTALogMgr.Error("Xtal Calibration Failed: " + exception.Message + "\n" + s);
                return;
            }
        }

        /// <summary>
        /// Like XtalCalibration, but it reports capacitor values in and out, uses asyncFreqErrCB2,
        /// and returns success as a bool. After measuring it always sends stop-transmit (TLV2
        /// opcode 10, stopTx 1, needReport 0), on both the success and failure paths. When ppmCD is
        /// true, the result comes from Xtal_Cal_Post(true), which pairs with the Xtal_Cal_Pre call
        /// made in XtalCalInit2.
        /// </summary>
        public override bool XtalCalibration2(uint channel, QC.QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCapIn, out uint xtalCapOut, out double freqErrPPM, bool ppmCD)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            QC.QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack2 asyncCB = null;
            xtalCapOut = xtalCapIn = 0;
            freqErrPPM = -999.0;
            try
            {
                RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.PathNameIndex = RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1;
                asyncCB = new QC.QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack2(this.asyncFreqErrCB2);
                uint num = channel;
                if (channel < 0x7d0)
                {
                    num = (uint) base.getChanFreqMhz(channel);
                }
                base.m_txChainMask = (uint) txChainMask;
                phoneInstance.FTM_WLAN_TLV_Create(3);
                string parameter = Convert.ToString(num);
                base.tlvAddRspParam("channel", parameter);
                QC.QMSLPhone.Phone.WLAN_TX_Mode mode = QC.QMSLPhone.Phone.WLAN_TX_Mode.TX_MODE_CWTONE;
                parameter = Convert.ToString((uint) mode);
                base.tlvAddRspParam("txMode", parameter);
                QC.QMSLPhone.Phone.TCMD_WLAN_MODE tcmd_wlan_mode = QC.QMSLPhone.Phone.TCMD_WLAN_MODE.TCMD_11A_MODE;
                parameter = Convert.ToString((uint) tcmd_wlan_mode);
                base.tlvAddRspParam("wlanMode", parameter);
                parameter = Convert.ToString((uint) txChainMask);
                base.tlvAddRspParam("txChain0", parameter);
                parameter = Convert.ToString(4);
                base.tlvAddRspParam("tpcm", parameter);
                base.tlvAddRspParam("gainIdx", gainIndex.ToString());
                base.tlvAddRspParam("dacGain", dacGain.ToString());
                base.tlvAddRspParam("paConfig", paCfg.ToString());
                phoneInstance.FTM_WLAN_TLV_Complete();
                phoneInstance.FTM_WLAN_Pritebex_xtal_CAL2(asyncCB, numAverages, ppmCD);
                // Results are read with the TLV1 getter here, matching the TLV1 command that was
                // just sent.
                parameter = base.tlvGetRspParam("XTAL_CAPIN_VALUE");
                xtalCapIn = Convert.ToUInt32(parameter);
                parameter = base.tlvGetRspParam("XTAL_CAPOUT_VALUE");
                xtalCapOut = Convert.ToUInt32(parameter);
                parameter = base.tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(parameter);
                // The CW tone would keep transmitting after calibration, so it is stopped here
                // before any post-processing.
                phoneInstance.FTM_WLAN_TLV2_Create(10);
                this.tlv2AddRspParam("stopTx", "1");
                this.tlv2AddRspParam("needReport", "0");
                phoneInstance.FTM_WLAN_TLV2_Complete();
                if (ppmCD)
                {
                    return this.Xtal_Cal_Post(true);
                }
                return true;
            }
            catch (Exception exception)
            {
                base.logMessage("Xtal Calibration Failed. ");
                string s = this.tlv2GetRspParam("GetLastErrorMsg");
                RALNOZA.TestResource.QTALogMgr.Error("Xtal Calibration Failed: " + exception.Message + "\n" + s);
                // The same stop command is sent after a failure. If this command itself throws,
                // the exception leaves the method instead of returning false.
                phoneInstance.FTM_WLAN_TLV2_Create(10);
                this.tlv2AddRspParam("stopTx", "1");
                this.tlv2AddRspParam("needReport", "0");
                phoneInstance.FTM_WLAN_TLV2_Complete();
                return false;
            }
        }

        /// <summary>
        /// Reads or sets the crystal capacitor values (TLV2 opcode 0xdd) according to ctrlFlag.
        /// Returns true whenever the exchange and parsing complete, even if status is nonzero, so
        /// callers must also check status. Any exception, including a reply value above 65535 that
        /// fails Convert.ToUInt16, is logged and gives false with all outputs at 0.
        /// </summary>
        public override bool XtalCalControl(ushort newXtalCapIn, ushort newXtalCapOut, QC.QMSLPhone.Phone.WLAN_XTAL_CTRL_TYPE ctrlFlag, out ushort xtalCapIn, out ushort xtalCapOut, out uint status)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            xtalCapOut = xtalCapIn = 0;
            status = 0;
            try
            {
                phoneInstance.FTM_WLAN_TLV2_Create(0xdd);
                string parameter = Convert.ToString(newXtalCapIn);
                this.tlv2AddRspParam("newCapIn", parameter);
                parameter = Convert.ToString(newXtalCapOut);
                this.tlv2AddRspParam("newCapOut", parameter);
                parameter = Convert.ToString((uint) ctrlFlag);
                this.tlv2AddRspParam("ctrlFlag", parameter);
                phoneInstance.FTM_WLAN_TLV2_Complete();
                parameter = this.tlv2GetRspParam("status");
                status = Convert.ToUInt32(parameter);
                parameter = this.tlv2GetRspParam("XTAL_CAPIN_VALUE");
                xtalCapIn = Convert.ToUInt16(parameter);
                parameter = this.tlv2GetRspParam("XTAL_CAPOUT_VALUE");
                xtalCapOut = Convert.ToUInt16(parameter);
                return true;
            }
            catch (Exception)
            {
                base.logMessage("XtalCalControl Failed. ");
                return false;
            }
        }

        /// <summary>
        /// Starts crystal calibration setup with a fixed 1000 and 2000 in the positions that
        /// XtalCalInit2 fills with settleTime and delayTime. dCapOut is not forwarded. Unlike
        /// XtalCalInit2, it does not set the phy id, stop transmit or call Xtal_Cal_Pre.
        /// </summary>
        public override void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, QC.QMSLPhone.Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut)
        {
            QC.QMSLPhone.Phone.PhoneInstance.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, 0x3e8, 0x7d0);
        }

        /// <summary>
        /// Full crystal calibration setup: select the phy, stop any running transmit (TLV2 opcode
        /// 10), initialise with the given targets and timings, then run Xtal_Cal_Pre. Stopping
        /// transmit comes before initialisation so no earlier tone is still running when
        /// calibration starts.
        /// </summary>
        public override void XtalCalInit2(uint phyId, int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, QC.QMSLPhone.Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint settleTime, uint delayTime)
        {
            QC.QMSLPhone.Phone phoneInstance = QC.QMSLPhone.Phone.PhoneInstance;
            base.SetPhyId((PhyID) phyId);
            phoneInstance.FTM_WLAN_TLV2_Create(10);
            this.tlv2AddRspParam("stopTx", "1");
            this.tlv2AddRspParam("needReport", "0");
            phoneInstance.FTM_WLAN_TLV2_Complete();
            phoneInstance.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, settleTime, delayTime);
            this.Xtal_Cal_Pre();
        }
    }
}
