/*
 * Drives a wireless test device through the shared Phone.PhoneInstance singleton for transmit and
 * receive tests, calibration, one-time-programmable and non-volatile memory, and register access.
 * Most operations follow one pattern: FTM_WLAN_TLV_Create opens a request of a given packet type,
 * tlvAddRspParam appends named string parameters, FTM_WLAN_TLV_Complete sends it, and
 * tlvGetRspParam reads named fields from the reply. The transmit path runs through
 * setUpTxDetailCommon, which records every setting in txSettings. StopDutTx, ResumeDutTx and
 * SetTxPower replay that record, so one setUpTxDetail call must come first. Calibration and
 * receive-count methods also share the inherited m_rate, m_txChainMask and mCalScheme values.
 */
using System;
using System.Text;
using QC.QMSLPhone;
using System.Numerics;
using RALNOZA.TestResource;
using RALNOZA.CTE.WLANTestSuite;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Device class that implements the transmit, receive, register, memory and OTP interfaces by
    /// turning each call into library requests on the shared Phone instance.
    /// </summary>
    public class DUT_QC99xx : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Keeps the id given to the constructor; the same id is also pushed into the Phone
        /// singleton, which is what the library calls use.
        /// </summary>
        private int WlanID = 0;
        /// <summary>
        /// Last transmit configuration passed to setUpTxDetailCommon. StopDutTx, ResumeDutTx and
        /// SetTxPower rebuild their requests from it, so before any setup call it holds only
        /// default values.
        /// </summary>
        private DutTxDetailSettings txSettings = new DutTxDetailSettings();
        /// <summary>
        /// Sensitive PDADC level sent as "clpcSensitivePdadc" during TxCalibration, and only under
        /// the two RCPC calibration schemes; TxCalSetSensitivePDADC overwrites the default of 200.
        /// </summary>
        private int mCLPC_sensitivePDADC = 200;

        /// <summary>
        /// Constructor: the wlanId is written both here and into the Phone singleton, and the
        /// calibration scheme starts as 5100_CLPC. TxCalibration branches on that scheme.
        /// </summary>
        public DUT_QC99xx(int wlanId)
        {
            WlanID = wlanId;
            // Phone.PhoneInstance is shared, so creating a second device object replaces the
            // WlanId the singleton holds.
            Phone calObj = Phone.PhoneInstance;
            calObj.WlanId = wlanId;
            mCalScheme = Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5100_CLPC;
        }

        public override void SetInstance(uint instance)
        {
            Phone calObj = Phone.PhoneInstance;
            // Hands the instance number straight to the library; the device object keeps no copy
            // of it.
            calObj.FTM_WLAN_SetInstance(instance);
        }

        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            Phone calObj = Phone.PhoneInstance;

            // The message callback and the timeout are both set before FTM_WLAN_Pritebex_LoadDUT
            // is called. The delegate goes into the pAsyncQmslMsgHandlerCB field rather than a
            // local variable.
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(asyncQmslMsgCB);

            calObj.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);
            calObj.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            // Only the DLL name, board data file name, NV memory option and ssid are passed on to
            // the library.
            calObj.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);
        }

        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            // This chip only accepts the detailed setup path, so any caller using the short form
            // gets an exception and must switch to setUpTxDetail or SetUpTxDetail.
            throw new WLANCustomException("QC99xx doesn't support SetupTx, please use SetUpTxDetail");
        }
        /// <summary>
        /// Copies every transmit argument into txSettings except scramblerDisable, which
        /// setUpTxDetailCommon sets right after this call. The pattern array is stored by
        /// reference, so later changes to the caller's array also change what a replay sends.
        /// </summary>
        private void SaveTxSettings(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN)
        {
            txSettings.channel = channel;
            txSettings.channel2 = channel2;
            txSettings.cbState = cbState;
            txSettings.rate = rate;
            txSettings.pwrMode = pwrMode;
            txSettings.txMode = txMode;
            txSettings.txChainMask = txChainMask;
            txSettings.powerLevel = powerLevel;
            txSettings.gain = gain;
            txSettings.digitalGain = digitalGain;
            txSettings.PASetting = PASetting;
            txSettings.payLoadSize = payLoadSize;
            txSettings.short11b_nGuard = short11b_nGuard;
            txSettings.ldpcRate = ldpcRate;
            txSettings.bSTBCmode = bSTBCmode;
            txSettings.aggregation = aggregation;
            txSettings.dpdMode = dpdMode;
            txSettings.HC_Enable = HC_Enable;
            txSettings.ifs = ifs;
            txSettings.dutyCycle = dutyCycle;
            txSettings.nPattern = nPattern;
            txSettings.pattern = pattern;
            txSettings.broadcastMode = broadcastMode;
            txSettings.nPacket = nPacket;
            txSettings.iAIFSN = iAIFSN;
        }

        /// <summary>
        /// Builds the transmit request but does not send it. The request is left open so
        /// setUpTxDetail can complete it as it is, and SetUpTxDetailBF can first append beamforming
        /// parameters. Callers must end with FTM_WLAN_TLV_Complete.
        /// </summary>
        void setUpTxDetailCommon(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable)
        {
            Phone calObj = Phone.PhoneInstance;

            SaveTxSettings(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN);
            txSettings.scramblerDisable = scramblerDisable;

            // Stops any running transmission first. TurnOffTX creates and completes its own type-1
            // request, so it has to run before the Create below, or the two requests would
            // overlap.
            TurnOffTX(channel, txChainMask);

            string strvalue;

            // A channel value below 2000 is taken as a channel number and converted to MHz; 2000
            // or more is taken as a frequency already. For example, 5180 passes unchanged, while a
            // small channel number goes through getChanFreqMhz.
            uint freq = channel;
            if (channel < 2000)
                freq = (uint)getChanFreqMhz(channel);
            uint freq2 = channel2;
            if (channel2 < 2000)
                freq2 = (uint)getChanFreqMhz(channel2);

            calObj.FTM_WLAN_TLV_Create((byte)1);

            // For 40 MHz minus or plus, the numeric enum value is sent as "bandwidth" and the
            // local cbState is then set to LEGACY before SetUpTxDefault. The 40 MHz information
            // therefore reaches the device only through this parameter. Every other bonding state
            // sends "0" and is passed on unchanged.
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS);
                tlvAddRspParam("bandwidth", strvalue);

                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_LEGACY;
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS);
                tlvAddRspParam("bandwidth", strvalue);

                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_LEGACY;
            }
            else
            {
                tlvAddRspParam("bandwidth", "0");
            }

            // Adds the common transmit parameters (frequencies, rate, mode, chains, payload and
            // packet options) to the open request, using the converted frequencies and the
            // possibly reset cbState.
            SetUpTxDefault(freq, freq2, cbState, rate, txMode, txChainMask,
                payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            strvalue = Convert.ToString((uint)(dutyCycle));
            tlvAddRspParam("dutyCycle", strvalue);

            // Exactly one power-control branch adds "tpcm" plus its own fields and then returns.
            // Both forced-gain modes send gain index, DAC gain and PA config. GLUT index mode
            // sends only the gain index. Auto mode sends open loop with no level. The three Force
            // modes send closed loop with powerLevel as "txPower0".
            if (pwrMode == TxPowerMode.ForcedDesiredGain || pwrMode == TxPowerMode.ForcedGain)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_FORCE_DESIRED_GAIN);
                tlvAddRspParam("tpcm", strvalue);
                strvalue = Convert.ToString((gain));
                tlvAddRspParam("gainIdx", strvalue);
                strvalue = Convert.ToString((digitalGain));
                tlvAddRspParam("dacGain", strvalue);
                strvalue = Convert.ToString((PASetting));
                tlvAddRspParam("paConfig", strvalue);
                return;
            }
            if (pwrMode == TxPowerMode.ForcedGLUTIndex)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_FORCE_GLUT_INDEX);
                tlvAddRspParam("tpcm", strvalue);
                strvalue = Convert.ToString((gain));
                tlvAddRspParam("gainIdx", strvalue);
                return;
            }
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_OPEN_LOOP);
                tlvAddRspParam("tpcm", strvalue);
                return;
            }
            else if (pwrMode == TxPowerMode.TxPowerForce_OLPC || pwrMode == TxPowerMode.TxPowerForce_CLPC || pwrMode == TxPowerMode.TxPowerForce_SCPC)
            {
                strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_CLOSE_LOOP);
                tlvAddRspParam("tpcm", strvalue);

                strvalue = Convert.ToString((powerLevel));
                tlvAddRspParam("txPower0", strvalue);

                return;
            }
            else
                throw new WLANCustomException("QC99xx doesn't support selected pwrMode");
        }

        /// <summary>
        /// Finishes a plain transmit setup by sending the request that setUpTxDetailCommon left
        /// open. ResumeDutTx and SetTxPower reuse it to replay txSettings.
        /// </summary>
        public void setUpTxDetail(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable)
        {
            Phone calObj = Phone.PhoneInstance;

            setUpTxDetailCommon(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            calObj.FTM_WLAN_TLV_Complete();
        }

        override public void StopDutTx()
        {
            // Uses the channel and chain mask saved by the last setup, so it stops whatever that
            // setup started.
            TurnOffTX(txSettings.channel, txSettings.txChainMask);
        }

        override public void ResumeDutTx()
        {
            // Sends the whole saved configuration again. TurnOffTX runs inside it first, so
            // transmission restarts rather than being layered on top.
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState, txSettings.rate, txSettings.pwrMode,
                txSettings.txMode, txSettings.txChainMask, txSettings.powerLevel, txSettings.gain, txSettings.digitalGain, 
                txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard, txSettings.ldpcRate, txSettings.bSTBCmode, 
                txSettings.aggregation, txSettings.dpdMode, txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle,
                txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
        }

        /// <summary>
        /// Maps the bonding state to the bandwidth number sent as "bfBandwidth": 20 for the 20 MHz
        /// state, 40 for either 40 MHz state, 80 for the four VHT80 states. Any other state, LEGACY
        /// included, gives 0.
        /// </summary>
        int GetBandwidthBF(Phone.WLAN_Gen6_ChannelBondingState cbState)
        {
            int bw = 0;
            switch (cbState)
            {
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_20:
                    bw = 20; break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS:
                    bw = 40; break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0000:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0001:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0010:
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_VHT80_0011:
                    bw = 80; break;
                default:
                    break;
            }
            return bw;
        }

        /// <summary>
        /// Implicit beamforming modes give feedback 0 and explicit single-user or multi-user modes
        /// give 1. Any mode not listed also falls back to 0.
        /// </summary>
        int GetFeedbackBF(BF_Mode bfMode)
        {
            int feedback = 0;
            switch (bfMode)
            {
                case BF_Mode.Implicit_ChannelEstimation_Data:
                case BF_Mode.Implicit_ChannelEstimation_Ack:
                    feedback = 0; break;
                case BF_Mode.Explicit_SU:
                case BF_Mode.Explicit_MU_1:
                case BF_Mode.Explicit_MU_2:
                case BF_Mode.Explicit_MU_3:
                    feedback = 1; break;
                default:
                    break;
            }
            return feedback;
        }

        /// <summary>
        /// Converts the chain mask to a zero-based chain count: one chain gives 0, two give 1,
        /// three give 2, all four give 3. An unlisted mask gives 0, the same as a single chain.
        /// </summary>
        int GetNridxBF(Phone.WLAN_CHAIN_MASK txChainMask)
        {
            int nridx = 0;
            switch (txChainMask)
            {
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_0_ONLY:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_1_ONLY:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_2_ONLY:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_3_ONLY:
                    nridx = 0; break;
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_0_1:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_0_2:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_1_3:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_1_2:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_2_3:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_TWO_CHAINS_0_3:
                    nridx = 1; break;
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_THREE_CHAINS_0_1_2:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_THREE_CHAINS_0_2_3:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_THREE_CHAINS_0_1_3:
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_THREE_CHAINS_1_2_3:
                    nridx = 2; break;
                case Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_FOUR_CHAINS:
                    nridx = 3; break;
                default:
                    break;
            }

            return nridx;
        }

        /// <summary>
        /// Finds the spatial stream count by checking whether the rate lies inside one of the
        /// per-bandwidth VHT MCS 0–9 ranges. This depends on each range being contiguous in the
        /// WLAN_DataRate enum.
        /// </summary>
        int GetNstsBF(Phone.WLAN_DataRate rate)
        {
            // Any rate outside every range, such as a non-VHT rate, keeps the default of 1 stream.
            int nsts = 1;

            //1 Nsts-MCS0-9
            if ((rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW20_NSS_1) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW20_NSS_1) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW40_NSS_1) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW40_NSS_1) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80_NSS_1) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80_NSS_1) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW160_NSS_1) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW160_NSS_1) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80P80_NSS_1) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80P80_NSS_1))
            {
                nsts = 1;
            }
            //2 Nsts-MCS0-9
            else if ((rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW20_NSS_2) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW20_NSS_2) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW40_NSS_2) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW40_NSS_2) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80_NSS_2) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80_NSS_2) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW160_NSS_2) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW160_NSS_2) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80P80_NSS_2) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80P80_NSS_2))
            {
                nsts = 2;
            }
            //3 Nsts-MCS0-9
            else if ((rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW20_NSS_3) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW20_NSS_3) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW40_NSS_3) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW40_NSS_3) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80_NSS_3) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80_NSS_3) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW160_NSS_3) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW160_NSS_3) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80P80_NSS_3) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80P80_NSS_3))
            {
                nsts = 3;
            }
            //4 Nsts-MCS0-9
            else if ((rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80_NSS_4) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80_NSS_4) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW160_NSS_4) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW160_NSS_4) ||
                (rate >= Phone.WLAN_DataRate.VHT_MCS_0_BW80P80_NSS_4) && (rate <= Phone.WLAN_DataRate.VHT_MCS_9_BW80P80_NSS_4))
            {
                nsts = 4;
            }
            return nsts;
        }

        /// <summary>
        /// Same setup as setUpTxDetail, plus beamforming parameters when enabled. The scrambler is
        /// always enabled here. txPower comes back as a real value only in auto power mode;
        /// otherwise it stays -999.
        /// </summary>
        public override void SetUpTxDetailBF(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, out double txPower, BF_Mode bfMode, BF_Duration bfDuration)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue;
            bool scramblerDisable = false;
            txPower = -999;

            // cbState is passed by value, so the LEGACY reset inside setUpTxDetailCommon does not
            // change this method's copy. GetBandwidthBF below still sees the caller's 40 MHz state
            // and returns 40.
            setUpTxDetailCommon(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
            if (bfMode != BF_Mode.BF_DISABLE)
            {
                // Worked example: rate VHT_MCS_5_BW80_NSS_2 with a two-chain mask and a VHT80
                // state gives bfNsts 2, bfNcidx 1, bfNridx 1 and bfBandwidth 80.
                int nsts = GetNstsBF(rate);
                int nc = nsts - 1;
                int nridx = GetNridxBF(txChainMask);
                int bw = GetBandwidthBF(cbState);
                int feedback = GetFeedbackBF(bfMode);

                strvalue = Convert.ToString((uint)bfMode);
                tlvAddRspParam("bfMode", strvalue);

                strvalue = Convert.ToString((uint)bfDuration);
                tlvAddRspParam("bfDuration", strvalue);

                strvalue = Convert.ToString(nsts);
                tlvAddRspParam("bfNsts", strvalue);

                strvalue = Convert.ToString(nc);
                tlvAddRspParam("bfNcidx", strvalue);

                strvalue = Convert.ToString(nridx);
                tlvAddRspParam("bfNridx", strvalue);

                strvalue = Convert.ToString(bw);
                tlvAddRspParam("bfBandwidth", strvalue);

                strvalue = Convert.ToString(feedback);
                tlvAddRspParam("bfFeedback", strvalue);
            }

            // This sends the combined transmit and beamforming request. The reply is read only
            // after it, which is why "TargetPower" can be read below.
            calObj.FTM_WLAN_TLV_Complete();

            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                strvalue = tlvGetRspParam("TargetPower");
                txPower = Convert.ToDouble(strvalue);
            }
        }

        /// <summary>
        /// Changes only the power level and resends the whole saved configuration. The level takes
        /// effect only in the three Force power modes, because the other modes do not send
        /// powerLevel.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            txSettings.powerLevel = powerLevel;
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState, txSettings.rate, txSettings.pwrMode,
                txSettings.txMode, txSettings.txChainMask, txSettings.powerLevel, txSettings.gain, txSettings.digitalGain,
                txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard, txSettings.ldpcRate, txSettings.bSTBCmode,
                txSettings.aggregation, txSettings.dpdMode, txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle,
                txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
        }

        /// <summary>
        /// Public override that returns the requested level as txPower. In auto mode it instead
        /// asks the device for its target power.
        /// </summary>
        public override void SetUpTxDetail(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable, out double txPower)
        {
            txPower = powerLevel;
            setUpTxDetail(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                uint tgtPwr;
                uint tgtFreq = channel;
                if (channel < 2000)
                    tgtFreq = (uint)getChanFreqMhz(channel);
                // The rate enum is passed as a raw number; GetTgtPwr casts it back and maps it
                // with getTLVdataRate. The user mode is fixed at 0.
                GetTgtPwr(tgtFreq, (uint)rate, 0, PhyID.A, out tgtPwr);
                // The device value is halved, so a reply of 34 gives 17.0.
                txPower = tgtPwr / 2.0;
            }
        }
        /// <summary>
        /// Sends a type-1 request with only the channel and the packet-none transmit mode. The
        /// chain argument is accepted but not sent.
        /// </summary>
        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
            Phone calObj = Phone.PhoneInstance;

            string strvalue;
            uint freq = channel;
            if (channel < 2000)
                freq = (uint)getChanFreqMhz(channel);

            calObj.FTM_WLAN_TLV_Create((byte)1);
            strvalue = Convert.ToString(freq);
            tlvAddRspParam("channel", strvalue);
            strvalue = Convert.ToString((uint)Phone.WLAN_TX_Mode.FTM_TX_MODE_PACKET_NONE);
            tlvAddRspParam("txMode", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Receive setup needs no device call on this chip; ResetRxPacketCounts sends the receive
        /// parameters instead.
        /// </summary>
        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
        }

        /// <summary>
        /// Requests a receive report, then fills each output from the reply. Any field whose reply
        /// string is empty keeps its preset 0. rxChain is not sent to the device.
        /// </summary>
        private void GetRxRept(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            int ifailed = 0;
            Phone calObj;
            int startTime, endTime, byteCount, dontCount;
            string strvalue;

            totalPktCount = secErrPktCount = totalMacPktCount = crcErrPktCount = (uint)ifailed;
            rssiDbm = 0;

            calObj = Phone.PhoneInstance;
            evm0 = evm1 = evm2 = 0;
            startTime = endTime = byteCount = dontCount = 0;
            tPut = 0;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_RX_REPORT_REQ_V2_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("totalPkt");
            if (strvalue.Length > 0)
                totalPktCount = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("goodPackets");
            if (strvalue.Length > 0)
                totalMacPktCount = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("crcErrPkt");
            if (strvalue.Length > 0)
                crcErrPktCount = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("secErrPkt");
            if (strvalue.Length > 0)
                secErrPktCount = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("rssi");
            if (strvalue.Length > 0)
                rssiDbm = Convert.ToDouble(strvalue);
            strvalue = tlvGetRspParam("evm0");
            if (strvalue.Length > 0)
                evm0 = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm1");
            if (strvalue.Length > 0)
                evm1 = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm2");
            if (strvalue.Length > 0)
                evm2 = Convert.ToInt32(strvalue);
            // endTime becomes the elapsed time (end minus start), and byteCount becomes bytes
            // minus the "dontCount" value. Both start at 0, so a missing field leaves a partial
            // value.
            strvalue = tlvGetRspParam("endTime");
            if (strvalue.Length > 0)
                endTime = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("startTime");
            if (strvalue.Length > 0)
                endTime -= Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("byteCount");
            if (strvalue.Length > 0)
                byteCount = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("dontCount");
            if (strvalue.Length > 0)
                byteCount -= Convert.ToInt32(strvalue);
            if (endTime > 0 && byteCount > 0)
            {
                // Throughput is bits divided by a thousandth of the elapsed count. For example,
                // 1000 bytes over 10 units gives 8000 / 0.01 = 800000. It stays 0 unless both the
                // byte total and the elapsed time are positive.
                tPut = (int)((byteCount * 8) / ((0.001) * (endTime)));
            }

            // The rssi is rounded to an int only for this log line; the caller still gets the
            // double.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(totalPkt " + totalPktCount + ", Throughput " + tPut + ", rssi " + Convert.ToInt32(rssiDbm) + ", evm0 " + evm0 + ", evm1 " + evm1 + ", evm2 " + evm2 + ", crcErrPkt " + crcErrPktCount + ", secErrPktCount " + secErrPktCount + ")");
        }

        /// <summary>
        /// Short form of the receive report; the EVM and throughput values are read and then thrown
        /// away.
        /// </summary>
        public void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm)
        {
            int ifailed = 0;
            int evm0, evm1, evm2, tPut;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = (uint)ifailed;
            rssiDbm = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evm0, out evm1, out evm2, out tPut);
        }

        /// <summary>
        /// Full form that passes every value GetRxRept reads back to the caller.
        /// </summary>
        public override void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            int ifailed = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = (uint)ifailed;
            evm0 = evm1 = evm2 = 0;
            rssiDbm = 0;
            tPut = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evm0, out evm1, out evm2, out tPut);
        }

        /// <summary>
        /// Reads a larger receive report into per-chain arrays of four (RSSI, EVM, noise floor and
        /// their bad-packet forms) and 16 pilot EVM values. Each field keeps 0 when its reply value
        /// is empty. The request type is the same as GetRxRept's; only the fields read differ.
        /// </summary>
        public override void GetRxFullReport(out int totalPackets, out int goodPackets, out int otherError, out int crcPackets, out int decrypErrors,
         out int rateBit, out int rssi, out int[] rssic, out int[] rssie, out int[] evm, out int badrssi, out int[] badrssic, out int[] badrssie, out int[] badevm, out int[] noisefloor, out int[] pilotevm, out int tput)
        {
            Phone calObj = Phone.PhoneInstance;
            int startTime, endTime, byteCount;

            rssic = new int[4];
            rssie = new int[4];
            evm = new int[4];
            badrssic = new int[4];
            badrssie = new int[4];
            badevm = new int[4];
            noisefloor = new int[4];
            // Keys "pilotevm0" to "pilotevm15" fill indexes 0 to 15 in order. The per-chain keys
            // end in 0 to 3 and match their array indexes.
            pilotevm = new int[16];
            for (int I = 0; I < 4; I++)
            {
                rssic[I] = 0;
                rssie[I] = 0;
                evm[I] = 0;
                badrssic[I] = 0;
                badrssie[I] = 0;
                badevm[I] = 0;
                noisefloor[I] = 0;
            }
            for (int i = 0; i < 16; i++)
            {
                pilotevm[i] = 0;
            }
            totalPackets = 0;
            goodPackets = 0;
            otherError = 0;
            crcPackets = 0;
            decrypErrors = 0;
            rateBit = 0;
            rssi = 0;
            badrssi = 0;
            tput = 0;
            startTime = endTime = byteCount = 0;

            string strvalue;
            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_RX_REPORT_REQ_V2_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("totalPkt");
            if (strvalue.Length > 0)
                totalPackets = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("goodPackets");
            if (strvalue.Length > 0)
                goodPackets = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("otherError");
            if (strvalue.Length > 0)
                otherError = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("crcPackets");
            if (strvalue.Length > 0)
                crcPackets = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("decrypErrors");
            if (strvalue.Length > 0)
                decrypErrors = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rateBit");
            if (strvalue.Length > 0)
                rateBit = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("endTime");
            if (strvalue.Length > 0)
                endTime = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("startTime");
            if (strvalue.Length > 0)
                endTime -= Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("byteCount");
            if (strvalue.Length > 0)
                byteCount = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("dontCount");
            if (strvalue.Length > 0)
                byteCount -= Convert.ToInt32(strvalue);
            // Same throughput formula as GetRxRept: (bytes − dontCount) × 8 / (0.001 × (endTime −
            // startTime)), computed only when both parts are positive.
            if (endTime > 0 && byteCount > 0)
                tput = (int)((byteCount * 8) / ((0.001) * (endTime)));
            strvalue = tlvGetRspParam("rssi");
            if (strvalue.Length > 0)
                rssi = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssic0");
            if (strvalue.Length > 0)
                rssic[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssic1");
            if (strvalue.Length > 0)
                rssic[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssic2");
            if (strvalue.Length > 0)
                rssic[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssic3");
            if (strvalue.Length > 0)
                rssic[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssie0");
            if (strvalue.Length > 0)
                rssie[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssie1");
            if (strvalue.Length > 0)
                rssie[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssie2");
            if (strvalue.Length > 0)
                rssie[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("rssie3");
            if (strvalue.Length > 0)
                rssie[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm0");
            if (strvalue.Length > 0)
                evm[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm1");
            if (strvalue.Length > 0)
                evm[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm2");
            if (strvalue.Length > 0)
                evm[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("evm3");
            if (strvalue.Length > 0)
                evm[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssi");
            if (strvalue.Length > 0)
                badrssi = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssic0");
            if (strvalue.Length > 0)
                badrssic[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssic1");
            if (strvalue.Length > 0)
                badrssic[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssic2");
            if (strvalue.Length > 0)
                badrssic[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssic3");
            if (strvalue.Length > 0)
                badrssic[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssie0");
            if (strvalue.Length > 0)
                badrssie[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssie1");
            if (strvalue.Length > 0)
                badrssie[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssie2");
            if (strvalue.Length > 0)
                badrssie[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badrssie3");
            if (strvalue.Length > 0)
                badrssie[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badevm0");
            if (strvalue.Length > 0)
                badevm[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badevm1");
            if (strvalue.Length > 0)
                badevm[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badevm2");
            if (strvalue.Length > 0)
                badevm[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("badevm3");
            if (strvalue.Length > 0)
                badevm[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("noisefloor0");
            if (strvalue.Length > 0)
                noisefloor[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("noisefloor1");
            if (strvalue.Length > 0)
                noisefloor[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("noisefloor2");
            if (strvalue.Length > 0)
                noisefloor[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("noisefloor3");
            if (strvalue.Length > 0)
                noisefloor[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm0");
            if (strvalue.Length > 0)
                pilotevm[0] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm1");
            if (strvalue.Length > 0)
                pilotevm[1] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm2");
            if (strvalue.Length > 0)
                pilotevm[2] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm3");
            if (strvalue.Length > 0)
                pilotevm[3] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm4");
            if (strvalue.Length > 0)
                pilotevm[4] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm5");
            if (strvalue.Length > 0)
                pilotevm[5] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm6");
            if (strvalue.Length > 0)
                pilotevm[6] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm7");
            if (strvalue.Length > 0)
                pilotevm[7] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm8");
            if (strvalue.Length > 0)
                pilotevm[8] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm9");
            if (strvalue.Length > 0)
                pilotevm[9] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm10");
            if (strvalue.Length > 0)
                pilotevm[10] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm11");
            if (strvalue.Length > 0)
                pilotevm[11] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm12");
            if (strvalue.Length > 0)
                pilotevm[12] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm13");
            if (strvalue.Length > 0)
                pilotevm[13] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm14");
            if (strvalue.Length > 0)
                pilotevm[14] = Convert.ToInt32(strvalue);
            strvalue = tlvGetRspParam("pilotevm15");
            if (strvalue.Length > 0)
                pilotevm[15] = Convert.ToInt32(strvalue);
        }
        /// <summary>
        /// Beamforming receive report: only the packet total, other-error count and RSSI are read,
        /// each left at 0 when missing.
        /// </summary>
        public override void GetRxReportBF(int rxChain, out uint totalPktCount, out uint otherError, out double rssiDbm)
        {
            Phone calObj = Phone.PhoneInstance;
            totalPktCount = otherError = (uint)0;
            rssiDbm = 0;

            string strvalue;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_RX_REPORT_REQ_V2_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("totalPkt");
            if (strvalue.Length > 0)
                totalPktCount = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("otherError");
            if (strvalue.Length > 0)
                otherError = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("rssi");
            if (strvalue.Length > 0)
                rssiDbm = Convert.ToDouble(strvalue);
        }
        /// <summary>
        /// Beamforming transmit report: asks for a transmit report and reads good packets, other
        /// errors and RSSI, each left at 0 when missing.
        /// </summary>
        public override void GetTxReportBF(int txChain, out uint TxRGdPkt, out uint TxOtherError, out double rssiDbm)
        {
            int igoodpkts = 0;
            Phone calObj;
            TxRGdPkt = TxOtherError = (uint)igoodpkts;
            rssiDbm = 0;

            calObj = Phone.PhoneInstance;
            string strvalue;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_TX_REPORT_REQ_V2_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("goodPackets");
            if (strvalue.Length > 0)
                TxRGdPkt = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("otherError");
            if (strvalue.Length > 0)
                TxOtherError = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("rssi");
            if (strvalue.Length > 0)
                rssiDbm = Convert.ToDouble(strvalue);
        }
        /// <summary>
        /// Full transmit report; every output starts at 0 and is set only if its reply field is
        /// present.
        /// </summary>
        public override void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm, out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
            int igoodpkts = 0;
            Phone calObj;
            TxRpdadc = TxRGdPkt = TxRTemp = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = (uint)igoodpkts;
            rssiDbm = 0;

            calObj = Phone.PhoneInstance;
            string strvalue;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_TX_REPORT_REQ_V2_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("goodPackets");
            if (strvalue.Length > 0)
                TxRGdPkt = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("thermCal");
            if (strvalue.Length > 0)
                TxRTemp = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("TxThrPut");
            if (strvalue.Length > 0)
                TxRput = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("rssi");
            if (strvalue.Length > 0)
                rssiDbm = Convert.ToDouble(strvalue);
            strvalue = tlvGetRspParam("gainIdx");
            if (strvalue.Length > 0)
                TxRGainIdx = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("dacGain");
            if (strvalue.Length > 0)
                TxRDacGain = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("paCfg");
            if (strvalue.Length > 0)
                TxRPAcfg = Convert.ToUInt32(strvalue);
            strvalue = tlvGetRspParam("pdadc");
            if (strvalue.Length > 0)
                TxRpdadc = Convert.ToUInt32(strvalue);

            // thermCal holds one byte per chain: the low byte is chain 0 and the next byte is
            // chain 1. For example, 0x1A2B logs chain0 43 and chain1 26. Only the log splits it;
            // the caller gets the packed value.
            logMessage("FTM_WLAN_Pritebex_Tx_Report(goodPackets " + TxRGdPkt + ", thermCal chain0 " + (TxRTemp & 0xFF)
                 + ", thermCal chain1 " + ((TxRTemp >> 8) & 0xFF)
                 + ", Throughput " + TxRput + ", rssi " + rssiDbm + ", gainIdx " + TxRGainIdx + ", dacGain " + TxRDacGain
                 + ", paCfg " + TxRPAcfg + ", pdadc " + TxRpdadc + ")");
        }
        /// <summary>
        /// Reads the customer OTP data as the string returned in the reply; an empty reply leaves
        /// custData empty.
        /// </summary>
        public override void CustOtpRead(out string custData)
        {
            Phone calObj = Phone.PhoneInstance;
            custData = string.Empty;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_OTP_CUST_READ_REQ_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            string strvalue = tlvGetRspParam("custData");
            if (strvalue.Length > 0)
                custData = strvalue;
        }
        public override bool CustOtpWrite(uint offsetAddr, string custData, uint custDataSize)
        {
            Phone calObj = Phone.PhoneInstance;
            // Starts at 1 so a reply without "writeStatus" counts as failure. Only an explicit 0
            // makes the method return true.
            uint writeStatus = 1;

            string strvalue;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_OTP_CUST_WRITE_REQ_TYPE);
            strvalue = Convert.ToString(offsetAddr);
            tlvAddRspParam("offsetAddr", strvalue);
            strvalue = Convert.ToString(custDataSize);
            tlvAddRspParam("custDataSize", strvalue);
            tlvAddRspParam("custData", custData);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("writeStatus");
            if (strvalue.Length > 0)
                writeStatus = Convert.ToUInt32(strvalue);

            if (writeStatus != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Returns true without contacting the device.
        /// </summary>
        public override bool WriteOtpStream(uint otpValue)
        {
            return true;
        }

        /// <summary>
        /// Asks the device for the customer OTP area size; the size stays 0 when the reply has no
        /// value.
        /// </summary>
        public override void CustOtpSize(out uint otpCustSize)
        {
            Phone calObj = Phone.PhoneInstance;
            otpCustSize = 0;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_OTP_CUST_SIZE_REQ_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            string strvalue = tlvGetRspParam("otpCustSize");
            if (strvalue.Length > 0)
                otpCustSize = Convert.ToUInt32(strvalue);
        }

        /// <summary>
        /// Sends the DPD-complete request and returns the device's status number, which stays 0 if
        /// absent.
        /// </summary>
        public override void dpdComplete(out uint dpdStatus)
        {
            Phone calObj = Phone.PhoneInstance;
            dpdStatus = 0;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_DPD_COMPLETE_TYPE);
            calObj.FTM_WLAN_TLV_Complete();

            string strvalue = tlvGetRspParam("dpdComplete");
            if (strvalue.Length > 0)
                dpdStatus = Convert.ToUInt32(strvalue);
        }
        /// <summary>
        /// Sends the loopback timing index, loopback attenuation and GLUT index in a request of raw
        /// type 145, and returns the "status" field (0 if missing).
        /// </summary>
        public override void dpdtune_loopbacktiming(uint dpd_loopback_timing_idx, int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue;
            status = 0;

            calObj.FTM_WLAN_TLV_Create((byte)145);
            strvalue = Convert.ToString(dpd_loopback_timing_idx);
            tlvAddRspParam("dpd_loopback_timing_idx", strvalue);
            strvalue = Convert.ToString(dpd_loopback_attenuation);
            tlvAddRspParam("dpd_loopback_attenuation", strvalue);
            strvalue = Convert.ToString(dpd_glut_idx);
            tlvAddRspParam("dpd_glut_idx", strvalue);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("status");
            if (strvalue.Length > 0)
                status = Convert.ToUInt32(strvalue);
        }

        /// <summary>
        /// Raw request type 149 with no parameters; reads the training quality and status, each
        /// defaulting to 0.
        /// </summary>
        public override void dpdtune_TrainingQuality(out uint dpd_training_quality, out uint status)
        {
            Phone calObj = Phone.PhoneInstance;
            status = 0;
            dpd_training_quality = 0;

            calObj.FTM_WLAN_TLV_Create((byte)149);
            calObj.FTM_WLAN_TLV_Complete();
            string strvalue = tlvGetRspParam("dpd_training_quality");
            if (strvalue.Length > 0)
                dpd_training_quality = Convert.ToUInt32(strvalue);

            strvalue = tlvGetRspParam("status");
            if (strvalue.Length > 0)
                status = Convert.ToUInt32(strvalue);
        }
        /// <summary>
        /// Same as the timing variant without the timing index, sent as raw type 147.
        /// </summary>
        public override void dpdtune_loopbackatten(int dpd_loopback_attenuation, uint dpd_glut_idx, out uint status)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue;
            status = 0;

            calObj.FTM_WLAN_TLV_Create((byte)147);
            strvalue = Convert.ToString(dpd_loopback_attenuation);
            tlvAddRspParam("dpd_loopback_attenuation", strvalue);
            strvalue = Convert.ToString(dpd_glut_idx);
            tlvAddRspParam("dpd_glut_idx", strvalue);
            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("status");
            if (strvalue.Length > 0)
                status = Convert.ToUInt32(strvalue);
        }

        /// <summary>
        /// Raw request type 151; the output power is read as a signed value and the status as
        /// unsigned, both 0 when missing.
        /// </summary>
        public override void dpdtune_AGC2PWR(out int dpd_agc2_outputpower, out uint status)
        {
            Phone calObj = Phone.PhoneInstance;
            status = 0;
            dpd_agc2_outputpower = 0;

            calObj.FTM_WLAN_TLV_Create((byte)151);
            calObj.FTM_WLAN_TLV_Complete();
            string strvalue = tlvGetRspParam("dpd_agc2_outputpower");
            if (strvalue.Length > 0)
                dpd_agc2_outputpower = Convert.ToInt32(strvalue);

            strvalue = tlvGetRspParam("status");
            if (strvalue.Length > 0)
                status = Convert.ToUInt32(strvalue);
        }

        /// <summary>
        /// Sends the address, value, operation and size as decimal strings in one PCIe config write
        /// request; the reply is not read.
        /// </summary>
        public override void PcieConfigWrite(uint pcieAddr, uint pcieValue, uint operation, uint size)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_PCIE_CONFIG_WRITE_REQ_TYPE);
            strvalue = Convert.ToString(pcieAddr);
            tlvAddRspParam("pcieAddr", strvalue);
            strvalue = Convert.ToString(pcieValue);
            tlvAddRspParam("pcieValue", strvalue);
            strvalue = Convert.ToString(operation);
            tlvAddRspParam("operation", strvalue);
            strvalue = Convert.ToString(size);
            tlvAddRspParam("size", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Asks the device for the target power at a frequency. The caller's rate index is first
        /// converted to the request's own rate numbering by getTLVdataRate. The out mode from that
        /// call is not used.
        /// </summary>
        public override void GetTgtPwr(uint freq, uint rateBitIdx, uint userMode, PhyID phyId, out uint tgtPwr)
        {
            Phone calObj = Phone.PhoneInstance;
            tgtPwr = 0;

            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_GET_TARGET_POWER);

            string strvalue;
            strvalue = Convert.ToString(freq);
            tlvAddRspParam("freq", strvalue);

            Phone.TCMD_WLAN_MODE tcmdWlanMode;
            Phone.WLAN_tlvDataRate rate = getTLVdataRate((Phone.WLAN_DataRate)rateBitIdx, false, out tcmdWlanMode);

            strvalue = Convert.ToString((uint)rate);
            tlvAddRspParam("rateBit", strvalue);     
            strvalue = Convert.ToString(userMode);
            tlvAddRspParam("userMode", strvalue);

            calObj.FTM_WLAN_TLV_Complete();

            strvalue = tlvGetRspParam("tgtPwr");
            // tgtPwr is returned raw; SetUpTxDetail halves it to get the reported power.
            if (strvalue.Length > 0)
                tgtPwr = Convert.ToUInt32(strvalue);
        }

        /// <summary>
        /// Reads a fixed 16-byte buffer and decodes all of it as UTF-8. Any zero padding after the
        /// text stays in the string as '\0' characters. The method returns true in every case that
        /// does not throw.
        /// </summary>
        public override bool GetFwVersion(out string fwVersion)
        {
            Phone calObj = Phone.PhoneInstance;
            fwVersion = string.Empty;

            byte[] pFwVersion = new byte[16];
            calObj.FTM_WLAN_GetFwVersion(pFwVersion);
            //pFwVersion contains utf-8 encoded data
            System.Text.Encoding utf8 = System.Text.Encoding.UTF8;
            System.Text.Decoder decoder = utf8.GetDecoder();
            int charCount = decoder.GetCharCount(pFwVersion, 0, 16);
            char[] fwVersionBuf = new char[charCount];
            charCount = decoder.GetChars(pFwVersion, 0, 16, fwVersionBuf, 0);
            fwVersion = new string(fwVersionBuf, 0, charCount);
            logMessage("UTF version : " + fwVersion);
            return true;
        }

        /// <summary>
        /// Starts a receive packet count with the rate and filter mode kept in inherited fields.
        /// Receive parameters are sent here because SetUpRx does nothing.
        /// </summary>
        public void ResetRxPacketCounts(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            Phone calObj = Phone.PhoneInstance;
            uint freq = channel;
            uint freq2 = channel2;
            if (channel < 2000)
                freq = (uint)getChanFreqMhz(channel);
            if (channel2 < 2000)
                freq2 = (uint)getChanFreqMhz(channel2);

            uint rxRateLocal = m_rate;
            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_RX_PACKET_COUNT_TYPE);

            string strvalue;
            Phone.TCMD_WLAN_MODE wlanMode;
            // wlanMode is computed from the caller's unchanged cbState, unlike
            // ResetRxPacketCountsBF, which first sets 40 MHz states to LEGACY.
            WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (TILib.WCNTester.WLAN_RATE)m_rate, out wlanMode);
            strvalue = Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", strvalue);

            // The two 40 MHz states send fixed strings 50 and 51 as bandwidth rather than the enum
            // values the transmit path uses; everything else sends 0.
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS)
            {
                tlvAddRspParam("bandwidth", "50");
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS)
            {
                tlvAddRspParam("bandwidth", "51");
            }
            else
            {
                tlvAddRspParam("bandwidth", "0");
            }
            strvalue = Convert.ToString((uint)rxFilterMode);
            tlvAddRspParam("rxMode", strvalue);

            strvalue = Convert.ToString(freq);
            tlvAddRspParam("channel", strvalue);
            // channel2 is sent only when its converted value is non-zero. A channel2 of 0 is below
            // 2000, so it first goes through getChanFreqMhz.
            if (freq2 != 0)
            {
                strvalue = Convert.ToString(freq2);
                tlvAddRspParam("channel2", strvalue);

            }

            // m_rate values 2, 3, 4 and 5 are remapped before being sent as "rateMask": 2→3, 3→5,
            // 4→2, 5→4. Any other value, such as the 4 set by TxCalibrationFWControlled, follows
            // this table; values outside 2–5 pass unchanged.
            if (m_rate == 2)
                rxRateLocal = 3;
            else if (m_rate == 5)
                rxRateLocal = 4;
            else if (m_rate == 4)
                rxRateLocal = 2;
            else if (m_rate == 3)
                rxRateLocal = 5;
            strvalue = Convert.ToString(rxRateLocal);
            tlvAddRspParam("rateMask", strvalue);

            strvalue = Convert.ToString((uint)rxChain);
            tlvAddRspParam("rxChain", strvalue);

            calObj.FTM_WLAN_TLV_Complete();
            logMessage("FTM_WLAN_Pritebex_Rx()");
        }
        /// <summary>
        /// Beamforming version of the receive count request. It sends the channel without channel2,
        /// and adds the mode, group and codebook when beamforming is enabled.
        /// </summary>
        public override void ResetRxPacketCountsBF(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain, BF_Mode bfMode, BF_GROUP bfGroup, BF_CODEBOOK bfCodebook)
        {
            Phone calObj = Phone.PhoneInstance;
            uint freq = channel;
            if (channel < 2000)
                freq = (uint)getChanFreqMhz(channel);

            uint rxRateLocal = m_rate;
            calObj.FTM_WLAN_TLV_Create((byte)Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMSLWLAN_FTM_RX_PACKET_COUNT_TYPE);

            string strvalue;
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_MINUS)
            {
                strvalue = Convert.ToString(50);
                tlvAddRspParam("bandwidth", strvalue);
                // Setting a 40 MHz state to LEGACY here happens before mapbStateToWLAN_MODE below.
                // So for the same input, wlanMode can differ from what ResetRxPacketCounts sends.
                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_LEGACY;
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_40_PLUS)
            {
                strvalue = Convert.ToString(51);
                tlvAddRspParam("bandwidth", strvalue);
                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_LEGACY;
            }
            else
            {
                tlvAddRspParam("bandwidth", "0");
            }
            strvalue = Convert.ToString((uint)rxFilterMode);
            tlvAddRspParam("rxMode", strvalue);

            strvalue = Convert.ToString(freq);
            tlvAddRspParam("channel", strvalue);

            if (m_rate == 2)
                rxRateLocal = 3;
            else if (m_rate == 5)
                rxRateLocal = 4;
            else if (m_rate == 4)
                rxRateLocal = 2;
            else if (m_rate == 3)
                rxRateLocal = 5;
            strvalue = Convert.ToString(rxRateLocal);
            tlvAddRspParam("rateMask", strvalue);

            strvalue = Convert.ToString((uint)rxChain);
            tlvAddRspParam("rxChain", strvalue);

            Phone.TCMD_WLAN_MODE wlanMode;
            WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (TILib.WCNTester.WLAN_RATE)m_rate, out wlanMode);
            strvalue = Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", strvalue);

            if (bfMode != BF_Mode.BF_DISABLE)
            {
                //BF Rx parameters
                strvalue = Convert.ToString((uint)bfMode);
                tlvAddRspParam("bfMode", strvalue);

                strvalue = Convert.ToString((uint)bfGroup);
                tlvAddRspParam("bfGroup", strvalue);

                strvalue = Convert.ToString((uint)bfCodebook);
                tlvAddRspParam("bfCodebook", strvalue);
            }

            calObj.FTM_WLAN_TLV_Complete();
            logMessage("FTM_WLAN_Pritebex_Rx()");
        }
        public override void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut)
        {
            Phone calObj = Phone.PhoneInstance;

            // Forwards the target, tolerance, cap delta and storage option with two fixed trailing
            // values, 1000 and 2000. dCapOut is not passed on.
            calObj.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, 1000, 2000);
        }
        /// <summary>
        /// Crystal calibration: configures a continuous transmit request, runs the library's
        /// frequency-error loop, then reads the resulting cap value and ppm error. On any exception
        /// it only logs, so the caller sees xtalCap 0 and freqErrPPM -999.
        /// </summary>
        public override void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            Phone calObj = Phone.PhoneInstance;
            Phone.asyncHandlerCWFreqErrCallBack pAsyncCWFreqErrHandlerCB = null;

            xtalCap = 0;
            freqErrPPM = -999;

            try
            {
                // PathNameIndex is zero-based, so the one-based SISO chain number is reduced by
                // one; for example, chain number 1 becomes index 0.
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;
                pAsyncCWFreqErrHandlerCB = new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);

                uint freq = channel;
                if (channel < 2000)
                    freq = (uint)getChanFreqMhz(channel);

                m_txChainMask = (uint)txChainMask;

                string strvalue;

                calObj.FTM_WLAN_TLV_Create((byte)3);
                strvalue = Convert.ToString(freq);
                tlvAddRspParam("channel", strvalue);
                Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.FTM_TX_MODE_PACKET_CONT;
                strvalue = Convert.ToString((uint)txMode);
                tlvAddRspParam("txMode", strvalue);
                // The 2 GHz OFDM mode is fixed, whatever band the channel is in.
                Phone.TCMD_WLAN_MODE wlanMode = Phone.TCMD_WLAN_MODE.FTM_TCMD_WLAN_MODE_2GHZ_OFDM;
                strvalue = Convert.ToString((uint)wlanMode);
                tlvAddRspParam("wlanMode", strvalue);

                strvalue = Convert.ToString((uint)txChainMask);
                tlvAddRspParam("txChain0", strvalue);

                strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_FORCE_DESIRED_GAIN);
                tlvAddRspParam("tpcm", strvalue);

                tlvAddRspParam("gainIdx", gainIndex.ToString());
                tlvAddRspParam("dacGain", dacGain.ToString());
                tlvAddRspParam("paConfig", paCfg.ToString());
                // The transmit request must be complete before FTM_WLAN_Pritebex_xtal_CAL runs,
                // because that call performs the measurement while the device is transmitting.
                calObj.FTM_WLAN_TLV_Complete();

                calObj.FTM_WLAN_Pritebex_xtal_CAL(pAsyncCWFreqErrHandlerCB, numAverages);

                strvalue = tlvGetRspParam("XTAL_CAP_VALUE");
                // A missing or empty value here throws, which goes to the catch below after
                // xtalCap may already be set.
                xtalCap = Convert.ToUInt32(strvalue);

                strvalue = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(strvalue);
            }
            catch (Exception exp)
            {
                logMessage("Xtal Calibration Failed. ");
                // The library's last error text is fetched the same way as reply fields and added
                // to the error log.
                string strError = tlvGetRspParam("GetLastErrorMsg");
                QTALogMgr.Error("Xtal Calibration Failed: " + exp.Message + "\n" + strError);
            }
        }
        public override void TxCalDone()
        {
            Phone calObj = Phone.PhoneInstance;
            // Sends an empty request of raw type 4 to end transmit calibration.
            calObj.FTM_WLAN_TLV_Create((byte)4);
            calObj.FTM_WLAN_TLV_Complete();
        }

        public override void TxCalSetSensitivePDADC(int sensPDADC)
        {
            mCLPC_sensitivePDADC = sensPDADC;
        }
        /// <summary>
        /// Reads "paConfig0…" and "PDADC0…" for each of m_calPoints from the last reply, so it must
        /// follow the calibration request that produced them. An empty value makes Convert.ToInt32
        /// throw a FormatException.
        /// </summary>
        public override void TxCalGet(out int[] paConfig, out int[] PDADC)
        {
            int I;
            paConfig = new int[m_calPoints];
            PDADC = new int[m_calPoints];

            for (I = 0; I < m_calPoints; I++)
            {
                string strvalue, strparam;
                strparam = "paConfig" + I.ToString();

                strvalue = tlvGetRspParam(strparam);
                paConfig[I] = Convert.ToInt32(strvalue);

                strparam = "PDADC" + I.ToString();

                strvalue = tlvGetRspParam(strparam);
                PDADC[I] = Convert.ToInt32(strvalue);
            }
        }
        /// <summary>
        /// Host-side transmit calibration. It configures a 20 MHz transmit at the given rate with
        /// per-point gain seeds and power goals, runs the library loop with a power-meter callback,
        /// and then reads back measured power and, for CLPC schemes, the final gains. Every input
        /// array needs at least m_calPoints entries.
        /// </summary>
        public override void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit, int[] dacGainInit, int[] paCfgInit, uint numAverages, out uint thermCal, out int correction, out uint[] gain, out int[] dacGain, out double[] power)
        {
            Phone calObj = Phone.PhoneInstance;
            Phone.asyncHandlerPMCallBack pAsyncPMHandlerCB = null;
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;

            pAsyncPMHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);

            uint freq = channel;
            if (channel < 2000)
                freq = (uint)getChanFreqMhz(channel);
            uint freq2 = channel2;
            if (channel2 < 2000)
                freq2 = (uint)getChanFreqMhz(channel2);

            // m_rate and m_txChainMask are shared fields, so later receive-count requests use this
            // rate unless something else sets it again.
            m_rate = (uint)rate;
            m_txChainMask = (uint)txChainMask;

            bool bSTBCmode = false;
            uint aggregation = 1;
            DPDSetting dpdMode = DPDSetting.Disabled;
            HCSetting HC_Enable = HCSetting.Disabled;
            int ifs = 0;
            uint dutyCycle = 99;
            TxDataPattern nPattern = TxDataPattern.PN9_PATTERN;
            byte[] pattern = new byte[10];

            gain = new uint[m_calPoints];
            dacGain = new int[m_calPoints];
            power = new double[m_calPoints];
            int I = 0; //iteration counter
            for (; I < m_calPoints; I++)
            {
                gain[I] = 0;
                dacGain[I] = 0;
                power[I] = 0;
            }
            thermCal = 0;
            correction = 0;

            string strvalue, strparam;

            calObj.FTM_WLAN_TLV_Create((byte)3);

            bool shortGI = false;
            bool ldpcRate = false;
            uint iAIFSN = 0;
            bool broadcastMode = false;
            uint nPacket = 0;
            Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.FTM_TX_MODE_PACKET_CW;
            // The two RCPC schemes use RC transmit mode; every other scheme uses CW mode.
            if ((mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5000_RCPC) || (mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5000_RCPC_BV2)) txMode = Phone.WLAN_TX_Mode.FTM_TX_MODE_RC;

            SetUpTxDefault(freq, freq2, Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_CHANNEL_BONDING_STATE_20, rate, txMode, (Phone.WLAN_CHAIN_MASK)txChainMask,
                payloadSize, shortGI, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, false);

            strvalue = Convert.ToString((uint)Phone.WLAN_TxPowerControlMode.PC_FORCE_DESIRED_GAIN);
            tlvAddRspParam("tpcm", strvalue);

            for (I = 0; I < m_calPoints; I++)
            {
                strparam = "gainIdx" + I.ToString();
                strvalue = Convert.ToString(gainInit[I]);
                tlvAddRspParam(strparam, strvalue);

                strparam = "dacGain" + I.ToString();
                strvalue = Convert.ToString(dacGainInit[I]);
                tlvAddRspParam(strparam, strvalue);

                strparam = "paConfig" + I.ToString();
                strvalue = Convert.ToString(paCfgInit[I]);
                tlvAddRspParam(strparam, strvalue);

                strparam = "targetPower" + I.ToString();
                strvalue = Convert.ToString(dTxPwrGoal[I]);
                tlvAddRspParam(strparam, strvalue);

                strparam = "measPowerDelta" + I.ToString();
                strvalue = Convert.ToString(deltaTxPwrGoal[I]);
                tlvAddRspParam(strparam, strvalue);

                strparam = "maxIteration" + I.ToString();
                strvalue = Convert.ToString(iMaxIteration[I]);
                tlvAddRspParam(strparam, strvalue);
            }
            strparam = "gainSlope";
            strvalue = Convert.ToString(slope);
            tlvAddRspParam(strparam, strvalue);

            if ((mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5000_RCPC) || (mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5000_RCPC_BV2))
            {
                strparam = "clpcSensitivePdadc";
                strvalue = Convert.ToString(mCLPC_sensitivePDADC);
                tlvAddRspParam(strparam, strvalue);
            }

            // The request must be complete before FTM_WLAN_Pritebex_Tx_CAL, which drives the
            // iterations and calls asyncPMCB for power readings.
            calObj.FTM_WLAN_TLV_Complete();

            calObj.FTM_WLAN_Pritebex_Tx_CAL(pAsyncPMHandlerCB, numAverages);

            for (I = 0; I < m_calPoints; I++)
            {
                strparam = "measPower" + I.ToString();
                strvalue = tlvGetRspParam(strparam);
                power[I] = Convert.ToDouble(strvalue);

                // Final gain and DAC gain are read back only under the 5100 and 5000 CLPC schemes;
                // under other schemes those outputs stay 0.
                if ((mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5100_CLPC) ||
                    (mCalScheme == Phone.WLAN_CAL_SCHEME.WLAN_CAL_SCHEME_5000_CLPC))
                {
                    strparam = "gainIdx" + I.ToString();
                    strvalue = tlvGetRspParam(strparam);
                    gain[I] = Convert.ToUInt32(strvalue);

                    strparam = "dacGain" + I.ToString();
                    strvalue = tlvGetRspParam(strparam);
                    dacGain[I] = Convert.ToInt32(strvalue);
                }
            }

            strparam = "THERMCAL";
            strvalue = tlvGetRspParam(strparam);
            // A missing "THERMCAL" value makes Convert.ToUInt32 throw after power and gains have
            // already been filled.
            thermCal = Convert.ToUInt32(strvalue);
        }
        /// <summary>
        /// Receive calibration is run entirely by the library. The signal-generator and gain-done
        /// callbacks are passed in, and the path index is set for chain 0.
        /// </summary>
        public override void RxCalibrationFWControlled(uint radioId, uint chainToCalibrate, uint band)
        {
            Phone calObj = Phone.PhoneInstance;
            Phone.asyncHandlerSigGenCallBack pAsyncSGHandlerCB;
            Phone.asyncHandlerRxGainCalDoneCallBack pAsyncRxGainCalDoneCB;

            logMessage("Phone.PhoneInstance: " + Phone.PhoneInstance);
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber(Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_0_ONLY) - 1;
            pAsyncSGHandlerCB = new Phone.asyncHandlerSigGenCallBack(asyncSGCB);
            pAsyncRxGainCalDoneCB = new Phone.asyncHandlerRxGainCalDoneCallBack(asyncRxGainCalDoneCB);
            calObj.FTM_WLAN_Pritebex_Rx_FW_CAL(pAsyncSGHandlerCB, pAsyncRxGainCalDoneCB, radioId, chainToCalibrate, band);
        }

        /// <summary>
        /// Firmware-controlled transmit calibration, run through the library with chain-select,
        /// power-meter and RF-switch callbacks. The path index starts at chain 0, and the callbacks
        /// may change it.
        /// </summary>
        public override void TxCalibrationFWControlled(bool AllChainOn, bool DebugInfo, uint[] iMaxIteration, uint numAverages)
        {
            Phone.asyncHandlerPMCallBack pAsyncPMHandlerCB;
            Phone.asyncHandlerRFSCallBack pAsyncRFSHandlerCB;
            Phone.asyncHandlerSetChainCallBack pAsyncSetChainCB;

            Phone thisObj = Phone.PhoneInstance;

            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber(Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_CHAIN_0_ONLY) - 1;
            pAsyncPMHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);
            pAsyncRFSHandlerCB = new Phone.asyncHandlerRFSCallBack(asyncRFSCB);
            pAsyncSetChainCB = new Phone.asyncHandlerSetChainCallBack(asyncSetChainCB);

            // m_rate is set to 4 before the calibration; the callbacks and any later receive-count
            // request read this shared value.
            m_rate = 4;

            thisObj.FTM_WLAN_Pritebex_Tx_FW_CAL(pAsyncSetChainCB, pAsyncPMHandlerCB, numAverages, AllChainOn, pAsyncRFSHandlerCB, DebugInfo);
        }

        /// <summary>
        /// Sends a generic command with up to 128 output words. The output array is then trimmed to
        /// the length the library reports. The status is the library's critical-error value, or
        /// -999 if it is not written.
        /// </summary>
        public override void GenericUtfCmd(uint phyId, uint utfCmd, MEASURETYPE measurementCallbackType, uint[] inParams, out uint[] outParams, out int status)
        {
            Phone calObj = Phone.PhoneInstance;
            Phone.asyncHandlerPMCallBack pAsync1LinkPowerMeasHandlerCB = null;
            Phone.asyncHandlerSetChainCallBack pAsyncSetChainCB = null;
            Phone.asyncHandlerCWFreqErrCallBack pAsyncCWFreqErrHandlerCB = null;
            Phone.asyncHandlerDbgCallBack pAsyncDebugCB = null;

            outParams = new uint[128];

            int inLength = inParams.Length;
            // Single-element arrays act as out slots that the library fills in: the reported
            // output length and the error status.
            int[] outLength = new int[1];
            int[] criticalErrorStatus = new int[1] { -999 };

            pAsync1LinkPowerMeasHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);
            pAsyncSetChainCB = new Phone.asyncHandlerSetChainCallBack(asyncSetChainCB);
            pAsyncCWFreqErrHandlerCB = new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);
            pAsyncDebugCB = new Phone.asyncHandlerDbgCallBack(asyncDbgCB);

            calObj.FTM_WLAN_Pritebex_Gen_UTF_Cmd(phyId, utfCmd, inParams, inLength,
                outParams, outLength, (uint)measurementCallbackType,
                new Phone.asyncHandlerPMCallBack(asyncPMCB),
                new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB),
                new Phone.asyncHandlerDbgCallBack(asyncDbgCB),
                criticalErrorStatus);

            // Array.Resize keeps the first outLength[0] words. For example, a reported length of 3
            // leaves three elements; 0 leaves an empty array.
            Array.Resize<uint>(ref outParams, outLength[0]);
            status = criticalErrorStatus[0];
        }

        /// <summary>
        /// Converts a size code and a list of section numbers into library values, then commits
        /// calibration memory.
        /// </summary>
        public override void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            uint iMemSizeVal = 0;
            uint iSectionVal = 0;
            int I = 0;
            // Size codes 0–4 map to 0, 1024, 2048, 4096 and 8192 bytes; any other code keeps 0.
            if (iMemSize == 0)
            {
                iMemSizeVal = 0;
            }
            else if (iMemSize == 1)
            {
                iMemSizeVal = 1024;
            }
            else if (iMemSize == 2)
            {
                iMemSizeVal = 2048;
            }
            else if (iMemSize == 3)
            {
                iMemSizeVal = 4096;
            }
            else if (iMemSize == 4)
            {
                iMemSizeVal = 8192;
            }
            int Temp1Member = 0;
            // Section is read as a zero-terminated list of bit positions, with at most 32 entries
            // read. For example, {1, 3, 0} gives (1<<1)|(1<<3) = 10. Section 0 cannot be selected
            // because 0 ends the list, and an array shorter than 32 with no zero throws
            // IndexOutOfRangeException.
            for (I = 0; I < 32; I++)
            {
                if (Section[I] == 0)
                {
                    break;
                }
                Temp1Member = Temp1Member | (1 << Section[I]);

            }
            // The ushort cast keeps only bits 0–15 of the mask.
            iSectionVal = (ushort)Temp1Member;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_MEM_COMMIT(itemplate, iWriteOption, iMemSizeVal, iCompress, iOverwrite, iSectionVal);
        }
       
        /// <summary>
        /// Sends the NV memory action that commits the OTP stream; the reply is not read.
        /// </summary>
        public override void otpStreamCommit()
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.ACCESS_OTP_STREAM_COMMIT));
            tlvAddRspParam("NVMEM_actions", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the OTP stream query action and returns the reply text as the list.
        /// </summary>
        public override void otpStreamList(out string listValue)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));

            listValue = "";
            strvalue = Convert.ToString((int)(Phone.ActionID.ACCESS_OTP_STREAM_QUERY));
            tlvAddRspParam("NVMEM_actions", strvalue);
            calObj.FTM_WLAN_TLV_Complete();

            listValue = tlvGetRspParam("");
        }

        /// <summary>
        /// Adds one register patch to an OTP stream. The address and value strings are parsed as
        /// hexadecimal and then sent as decimal text. For example, "1A" goes out as "26", and
        /// Convert.ToUInt32 with base 16 also accepts a leading "0x". Bad hex throws before the
        /// request is sent.
        /// </summary>
        public override void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.ACCESS_OTP_STREAM_ADD_ITEM));
            tlvAddRspParam("NVMEM_actions", strvalue);

            strvalue = Convert.ToString((UInt16)iStreamID);
            tlvAddRspParam("NVMEM_streamID", strvalue);

            UInt32 u32Addr = 0;
            UInt32 u32Value = 0;
            u32Value = Convert.ToUInt32(regValue, 16);
            u32Addr = Convert.ToUInt32(regAddr, 16);
            strvalue = Convert.ToString(u32Addr);
            tlvAddRspParam("NVMEM_address", strvalue);
            strvalue = Convert.ToString(u32Value);
            tlvAddRspParam("NVMEM_value", strvalue);
            strvalue = Convert.ToString((UInt16)numBytes);
            tlvAddRspParam("NVMEM_size", strvalue);
            strvalue = Convert.ToString(patchMode);
            tlvAddRspParam("NVMEM_patchMode", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the MAC query action and returns the reply text as the address.
        /// </summary>
        public override void MacAddressGet(out string aiMAC_Address)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));

            aiMAC_Address = "";
             strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_MAC_OPS_QUERY_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
            aiMAC_Address = tlvGetRspParam("");
        }

        /// <summary>
        /// Sends the MAC set action with the address as raw bytes rather than text.
        /// </summary>
        public override void MacAddressSet(byte[] aiMAC_Address)
        {
            string strvalue;      
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_MAC_OPS_SET_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            tlvAddRspParam("NVMEM_MAC", aiMAC_Address);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the Bluetooth address and trim bytes together in one set action.
        /// </summary>
        public override void BtMacAddressNdXTALSet(byte[] aiBtMAC_Address, byte[] aiBtTrim)
        {
           
           string strvalue;
            
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_BT_MAC_OPS_SET_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            tlvAddRspParam("NVMEM_BT_MAC_VALUE", aiBtMAC_Address);
            tlvAddRspParam("NVMEM_BT_TRIM_VALUE", aiBtTrim);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the MCN set action with the number as a string.
        /// </summary>
        public override void McnNumberSet(string mcn_number)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;

            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_MCN_OPS_SET_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            
            tlvAddRspParam("NVMEM_MCN", mcn_number);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Sends the MCN query action and returns the reply text.
        /// </summary>
        public override void McnNumberGet(out string mcn_number)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));

            mcn_number = "";
            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_MCN_OPS_QUERY_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
            mcn_number = tlvGetRspParam("");
        }
        /// <summary>
        /// Queries noise floor values for one channel and chain mask. Reply keys "chain1" to
        /// "chain16" fill indexes 0 to 15. Int32.Parse throws if any of the 16 values is missing.
        /// </summary>
        public override void GetNoiseFloor(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, out int[] NoiseFloorValues)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;

            uint nfChan = channel;
            if (channel < 2000)
            {
                nfChan = (uint)getChanFreqMhz(channel);
            }
            NoiseFloorValues = new int[16];

            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));

            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_NF_OPS_QUERY_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);

            strvalue = Convert.ToString((UInt32)nfChan);
            tlvAddRspParam("channel", strvalue);

            strvalue = Convert.ToString((UInt32)txChainMask);
            tlvAddRspParam("txChain", strvalue);

            calObj.FTM_WLAN_TLV_Complete();

            {
                string xtrvalue = string.Copy("chain");
                for (int I = 0; I < 16; I++)
                {
                    xtrvalue = string.Copy("chain");
                    string say = Convert.ToString(I + 1);
                    xtrvalue += say;
                    strvalue = tlvGetRspParam(xtrvalue);
                    NoiseFloorValues[I] = Int32.Parse(strvalue);
                }
            }
        }

        /// <summary>
        /// Reads the BD address from OTP straight through the library, without a request built
        /// here.
        /// </summary>
        public void BDAddressGet(out byte[] aiBD_Address)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_GET_BD_ADDRESS_FROM_OTP(out aiBD_Address);
        }
        /// <summary>
        /// Writes the BD address to OTP straight through the library.
        /// </summary>
        public void BDAddressSet(byte[] aiBD_Address)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_SET_BD_ADDRESS_IN_OTP(aiBD_Address);
        }

        /// <summary>
        /// Reads the regulatory domain values from OTP through a direct library call.
        /// </summary>
        public void regDomainGet(out int[] aiRegDmn)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_GET_OTP_REG_DOMAIN(out aiRegDmn);
        }
        /// <summary>
        /// Writes the regulatory domain values to OTP through a direct library call.
        /// </summary>
        public void regDomainSet(uint[] aiRegDmn)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_SET_OTP_REG_DOMAIN(aiRegDmn);
        }

        /// <summary>
        /// Sends the board-data version query action and returns the reply text.
        /// </summary>
        public override void BoardDataVersionGet(out string aiVersion)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));

            aiVersion = "";
            strvalue = Convert.ToString((int)(Phone.ActionID.NVMEM_BOARD_DATA_VERSION_QUERY_OTP_STREAM));
            tlvAddRspParam("NVMEM_actions", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
            aiVersion = tlvGetRspParam("");
        }
        /// <summary>
        /// The enum is cast to its number for the library; these config getters and setters go
        /// straight to dedicated library calls and build no request here.
        /// </summary>
        public void pcieConfigSet(PcieConfigParam cfgParamID, uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_SET_PCIe_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }
        public void pcieConfigGet(PcieConfigParam cfgParamID, out uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_GET_PCIe_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void topConfigSet(TopConfigParam cfgParamID, uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_SET_TOP_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }
        public void topConfigGet(TopConfigParam cfgParamID, out uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_GET_TOP_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void BTConfigSet(BTConfigParam cfgParamID, uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_SET_BT_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }
        public void BTConfigGet(BTConfigParam cfgParamID, out uint cfgValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_GET_BT_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        /// <summary>
        /// Passes the file name to the library's OTP dump call.
        /// </summary>
        public override void DumpOtpToFile(string filename)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_DumpOTPToFile(filename);
        }
        /// <summary>
        /// The library writes the comparison details to resultsFilename and returns a summary
        /// number in results.
        /// </summary>
        public override void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_Pritebex_CompareOTPAgainstFile(filename, resultsFilename, out results);
        }
        /// <summary>
        /// Writes one value to NV memory; the size is fixed at 1, so only iMemValue is written per
        /// call.
        /// </summary>
        public override void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.WLAN_QMS_NVMEM_WRITE));
            tlvAddRspParam("NVMEM_actions", strvalue);
            strvalue = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", strvalue);
            strvalue = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", strvalue);
            uint iSizeValue = 1;
            strvalue = Convert.ToString(iSizeValue);
            tlvAddRspParam("NVMEM_size", strvalue);
            strvalue = Convert.ToString(iMemValue);
            tlvAddRspParam("NVMEM_value", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }
        /// <summary>
        /// Reads iMemSize units starting at iMemAddr and returns the reply as text, without parsing
        /// it.
        /// </summary>
        public override void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            string strvalue;
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_FTM_NVMEM));
            strvalue = Convert.ToString((int)(Phone.ActionID.WLAN_QMS_NVMEM_READ));
            tlvAddRspParam("NVMEM_actions", strvalue);
            strvalue = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", strvalue);
            strvalue = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", strvalue);
            strvalue = Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
            iMemValue = tlvGetRspParam("");
        }
        public void RegRead(uint regAddr, out uint regValue)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue = "";
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_REG_READ_REQ_V2_TYPE));
            // The address is sent as uppercase hex with a "0x" prefix; for example, 62116 is sent
            // as "0xF2A4".
            strvalue = "0x" + String.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
            // The register value comes back from the reply through tlvGetRspParamHexString.
            regValue = tlvGetRspParamHexString("RegValue");
        }
        public void RegWrite(uint regAddr, uint regValue)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue = "";
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_REG_WRITE_REQ_V2_TYPE));
            strvalue = "0x" + String.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", strvalue);
            // The address is sent in hex but the value in decimal; for example, 255 is sent as
            // "255".
            strvalue = String.Format("{0:D}", regValue);
            tlvAddRspParam("RegValue", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }
        /// <summary>
        /// Same read pattern as RegRead, but the register field is picked by name.
        /// </summary>
        public void FieldRead(string fieldName, out uint fieldValue)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_REG_FIELD_READ_REQ_TYPE));
            tlvAddRspParam("FieldName", fieldName);
            calObj.FTM_WLAN_TLV_Complete();
            fieldValue = tlvGetRspParamHexString("FieldValue");
        }
        public void FieldWrite(string fieldName, uint fieldValue)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue = "";
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_REG_FIELD_WRITE_REQ_TYPE));
            tlvAddRspParam("FieldName", fieldName);
            // The field value is sent as decimal text, like RegWrite.
            strvalue = String.Format("{0:D}", fieldValue);
            tlvAddRspParam("FieldValue", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        public override void StickyClear(string regField)
        {
            Phone calObj = Phone.PhoneInstance;
            // The field name is sent as ASCII bytes; characters outside ASCII become '?'.
            calObj.FTM_WLAN_QCA_StickyClear(System.Text.Encoding.ASCII.GetBytes(regField));
        }

        public override void StickyWrite(string regField, uint regValue, int prePost)
        {
            Phone calObj = Phone.PhoneInstance;
            // prePost is passed to the library unchanged, together with the ASCII field name and
            // the value.
            calObj.FTM_WLAN_QCA_StickyWrite(System.Text.Encoding.ASCII.GetBytes(regField), regValue, prePost);
        }

        /// <summary>
        /// Sends a gain table sweep file name and returns the "GainTableSweepSize" from the reply.
        /// An empty size value makes Convert.ToUInt32 throw.
        /// </summary>
        public override uint GainTblSweepFileSet(string GTblFName)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue = "";
            uint uGTblSweepIdx = 0;

            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_GAIN_TABLE_SWEEP_FILE_REQ_TYPE));
            tlvAddRspParam("GainTableSweepFile", GTblFName);
            calObj.FTM_WLAN_TLV_Complete();
            strvalue = tlvGetRspParam("GainTableSweepSize");
            uGTblSweepIdx = Convert.ToUInt32(strvalue);

            return uGTblSweepIdx;
        }
        /// <summary>
        /// Runs one sweep entry. The index is expected to be below the size returned by
        /// GainTblSweepFileSet.
        /// </summary>
        public override void GainTblSweepRun(uint GTblIdx)
        {
            Phone calObj = Phone.PhoneInstance;
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_GAIN_TABLE_SWEEP_RUN_REQ_TYPE));
            tlvAddRspParam("GainTableSweepIndex", Convert.ToString(GTblIdx));
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// set DUT to WLAN or BT mode to support antenna sharing design
        /// </summary>
        /// <param name="toWifi"></param>
        public override void setBTWifiMode(bool toWifi)
        {
            Phone calObj = Phone.PhoneInstance;
            string strvalue = "";
            // Read-modify-write on one register: the mask clears bits 24 and 25, then the chosen
            // mode sets one or both of them again.
            UInt32 address = 0xF2A4, regValue = 0, mask = 0xFCFFFFFF;
            RegRead(address, out regValue);
            if (toWifi)
            {
                regValue &= mask;
                // WLAN sets both bits and BT sets only bit 24. For example, a read of 0x00FF00FF
                // becomes 0x03FF00FF for WLAN and 0x01FF00FF for BT; all other bits are kept.
                regValue |= 0x3000000;
            }
            else
            {
                regValue &= mask;
                regValue |= 0x1000000;
            }

            // The write is built inline in the same format as RegWrite: hex address, decimal
            // value.
            calObj.FTM_WLAN_TLV_Create((byte)(Phone.WLAN_QMSLWLAN_CLIENT_PACKET_TYPE.WLAN_QMS_WLAN_REG_WRITE_REQ_V2_TYPE));
            strvalue = "0x" + String.Format("{0:X}", address);
            tlvAddRspParam("RegAddr", strvalue);
            strvalue = String.Format("{0:D}", regValue);
            tlvAddRspParam("RegValue", strvalue);
            calObj.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Unloads the device and then disconnects from the server. If unloading throws, the
        /// disconnect is skipped and the error is only logged, not rethrown.
        /// </summary>
        public void Disconnect()
        {
            Phone calObj = Phone.PhoneInstance;
            try
            {
                calObj.FTM_WLAN_Pritebex_UNLoadDUT();
                calObj.DisconnectServer();
            }
            catch (Exception exp)
            {
                QTALogMgr.Error("Disconnect Failed: " + exp.Message);
            }
        }
    }
}
