/*
 * Drives an AR93xx-class WLAN device under test through the object from
 * QMSLPhone.Phone.PhoneInstance: TX setup and power control, RX and TX reports, crystal and TX
 * power calibration, NVMEM and OTP access, register and field access, and NART commands. Most
 * methods build one TLV command with FTM_WLAN_TLV_Create, add name/value strings with
 * tlvAddRspParam, send it with FTM_WLAN_TLV_Complete and then read reply fields by name with
 * tlvGetRspParam. The last TX configuration is kept in txSettings so StopDutTx, ResumeDutTx and
 * SetTxPower can replay it. Calibration methods leave rate and chain mask in base fields that
 * ResetRxPacketCounts later reads.
 */
using System;
using System.Text;
using Microsoft.Win32;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TILib.WCNTester;

using QMSLPhone = QC.QMSLPhone;
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// One instance serves one WLAN id. Several interface members are thin passthroughs to a single
    /// phone call. SetUpTx always throws and SetUpRx returns at once, so TX and RX are driven
    /// through setUpTxDetail and ResetRxPacketCounts instead.
    /// </summary>
    public class DUT_AR93xx : DutCommon, IWlanTxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields, IWlanPCIe, IWlanNart
    {
        int WlanID;
        /// <summary>
        /// Holds the arguments of the most recent setUpTxDetail call, including channel2, HC_Enable
        /// and scramblerDisable. Before the first such call it holds whatever DutTxDetailSettings
        /// starts with, and StopDutTx, ResumeDutTx and SetTxPower would then work from those
        /// initial values.
        /// </summary>
        private DutTxDetailSettings txSettings = new DutTxDetailSettings(); 
        #region Member Functions

        /// <summary>
        /// Besides keeping the id, this sets WlanId on the object from PhoneInstance. Every method
        /// here fetches that object again on each call, so later calls run against the id set here
        /// unless something else changes it.
        /// </summary>
        public DUT_AR93xx(int wlanId)
        {
            WlanID = wlanId;
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.WlanId = wlanId;
        }

        
        /// <summary>
        /// Registers asyncQmslMsgCB as the log message callback and applies timeOut before the load
        /// call, so both are already in place while the DUT loads. The delegate is held in the
        /// pAsyncQmslMsgHandlerCB field rather than in a local, which keeps a reference to it after
        /// this method returns.
        /// </summary>
        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // register for the log message callback
            pAsyncQmslMsgHandlerCB = new QMSLPhone.Phone.asyncHandlerQmslMsgCallBack(asyncQmslMsgCB);
            phone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);
            phone.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            phone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption,  ssid);
        } // LoadDUT

        /// <summary>
        /// Not supported on this chip: every call throws WLANCustomException, so callers must use
        /// SetUpTxDetail or setUpTxDetail instead.
        /// </summary>
        public void SetUpTx(uint channel, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, QMSLPhone.Phone.WLAN_DataRate rate,
                                     bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            throw new WLANCustomException("AR93xx doesn't support SetupTx, please use SetUpTxDetail");
        }

        /// <summary>
        /// Stops TX using the channel and chain mask remembered from the last setUpTxDetail call.
        /// The rest of txSettings is left untouched, so ResumeDutTx can restart the same stream
        /// afterwards.
        /// </summary>
        public override void StopDutTx()
        {
            TurnOffTX(txSettings.channel, txSettings.txChainMask);
        }

        /// <summary>
        /// Replays every stored setting through setUpTxDetail. That call stores the same values
        /// again and sends its own TurnOffTX before restarting, so calling this while TX is already
        /// running restarts it.
        /// </summary>
        public override void ResumeDutTx()
        {
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState, txSettings.rate, txSettings.pwrMode, txSettings.txMode, txSettings.txChainMask, txSettings.powerLevel, txSettings.gain,
                                txSettings.digitalGain, txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard, txSettings.ldpcRate, txSettings.bSTBCmode, txSettings.aggregation, txSettings.dpdMode,
                                txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle, txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
        }

        /// <summary>
        /// Copies its 23 arguments into txSettings one field at a time. pattern is an array, so it
        /// is stored by reference, and later changes to the caller's array show up in any replay.
        /// </summary>
        private void SaveTxSettings(uint channel, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, QMSLPhone.Phone.WLAN_DataRate rate, TxPowerMode pwrMode, QMSLPhone.Phone.WLAN_TX_Mode txMode, QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN)
        {
            txSettings.channel = channel;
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
            txSettings.ifs = ifs;
            txSettings.dutyCycle = dutyCycle;
            txSettings.nPattern = nPattern;
            txSettings.pattern = pattern;
            txSettings.broadcastMode = broadcastMode;
            txSettings.nPacket = nPacket;
            txSettings.iAIFSN = iAIFSN;
        }

        /// <summary>
        /// set up TX Detail
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="channel2"></param>
        /// <param name="cbState"></param>
        /// <param name="rate"></param>
        /// <param name="pwrMode"></param>
        /// <param name="txMode"></param>
        /// <param name="txChainMask"></param>
        /// <param name="powerLevel"></param>
        /// <param name="gain"></param>
        /// <param name="digitalGain"></param>
        /// <param name="PASetting"></param>
        /// <param name="payLoadSize"></param>
        /// <param name="short11b_nGuard"></param>
        /// <param name="ldpcRate"></param>
        /// <param name="bSTBCmode"></param>
        /// <param name="aggregation"></param>
        /// <param name="dpdMode"></param>
        /// <param name="ifs"></param>
        /// <param name="dutyCycle"></param>
        /// <param name="nPattern"></param>
        /// <param name="pattern"></param>
        /// <param name="broadcastMode"></param>
        /// <param name="nPacket"></param>
        /// <param name="scramblerDisable"></param>
        public void setUpTxDetail(uint channel, uint channel2, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, QMSLPhone.Phone.WLAN_DataRate rate,
                                      TxPowerMode pwrMode, QMSLPhone.Phone.WLAN_TX_Mode txMode, QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain,
                                      int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                                      int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable)
        {
            // Sends two commands in turn. TurnOffTX goes first as its own complete transaction. A
            // txTestGen11n command follows, carrying any bandwidth override, the SetUpTxDefault
            // fields and the power-control fields, and FTM_WLAN_TLV_Complete at the end sends it.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // The settings are saved before anything is sent, so StopDutTx, ResumeDutTx and
            // SetTxPower can replay them. channel2, HC_Enable and scramblerDisable are not passed
            // here, so they are stored in txSettings right after.
            SaveTxSettings(channel, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting
                           , payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, ifs, dutyCycle, nPattern
                           , pattern, broadcastMode, nPacket, iAIFSN);
            txSettings.channel2 = channel2;
            txSettings.HC_Enable = HC_Enable;
            txSettings.scramblerDisable = scramblerDisable;

            // turn off TX first
            TurnOffTX(channel, txChainMask);

            // Channel values under 2000 are channel numbers and are turned into MHz with
            // getChanFreqMhz. Values of 2000 and above are taken as a frequency already, so 2412
            // or 5180 go out unchanged. channel2 is checked against the same rule on its own, so
            // each channel can be given either way.
            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }
            uint convertedChannel2 = channel2;
            if (channel2 < 2000)
            {
                convertedChannel2 = (uint)getChanFreqMhz(channel2);
            }
            string tlvParam;
            // Opens the command that the rest of this method fills in; nothing is sent until
            // FTM_WLAN_TLV_Complete at the end.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_txTestGen11n);
            // The bandwidth field is added only in the VHT20 cases: an explicit HT_20_ADV_VHT_20
            // state, or any rate from MCS_0_VHT20 to MCS_7_VHT20 whatever cbState says. In both
            // VHT branches cbState is then changed to HT_20 before SetUpTxDefault runs, so that
            // call sees plain HT20 and the VHT choice travels only in the bandwidth field.
            // txSettings still holds the cbState as passed in, so a replay takes the same branch
            // again.
            if ((cbState == QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_HT_20_ADV_VHT_20) ||
                ((rate >= QMSLPhone.Phone.WLAN_DataRate.WLAN_GEN11_MCS_0_VHT20) && (rate <= QMSLPhone.Phone.WLAN_DataRate.WLAN_GEN11_MCS_7_VHT20)))
            {
                tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.WLAN_GEN12_BW.WLAN_GEN12_BW_CFG_MODE_HT_20_ADV_VHT_20);
                tlvAddRspParam("bandwidth", tlvParam);
                // reset the value to prevent it from impacting actually run
                cbState = QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_HT_20;
            }
            else if (cbState == QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_VHT_20)
            {
                tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.WLAN_GEN12_BW.WLAN_GEN12_BW_CFG_MODE_VHT_20);
                tlvAddRspParam("bandwidth", tlvParam);
                cbState = QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_HT_20;
            }
            // Adds the channel, rate, mode, chain and packet fields. It receives the MHz values
            // and the possibly rewritten cbState, not the raw arguments.
            SetUpTxDefault(convertedChannel, convertedChannel2, cbState, rate, txMode, txChainMask,
            payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            // Both forced-gain modes send the desired-gain TPC mode, with gainIdx, dacGain and
            // paConfig taken from gain, digitalGain and PASetting. powerLevel is not sent in these
            // modes.
            if ((pwrMode == TxPowerMode.ForcedDesiredGain) || (pwrMode == TxPowerMode.ForcedGain))
            {
                // Set TPC_MODE...
                tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.TPCM.TPCM_FORCE_DESIRED_GAIN);
                tlvAddRspParam("tpcm", tlvParam);

                // set up desired gain, the same as DesiredGainIndex 12/2012
                tlvParam = System.Convert.ToString(gain);
                tlvAddRspParam("gainIdx", tlvParam);

                // set up digital index
                tlvParam = System.Convert.ToString(digitalGain);
                tlvAddRspParam("dacGain", tlvParam);

                // dig set up PA
                tlvParam = System.Convert.ToString(PASetting);
                tlvAddRspParam("paConfig", tlvParam);
            }
            else if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                // In auto mode only the TPC mode is sent and the DUT picks the power.
                // SetUpTxDetail then reads the resulting TargetPower from the reply.
                tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.TPCM.TPCM_AUTO);
                tlvAddRspParam("tpcm", tlvParam);
            }
            else if ((pwrMode == TxPowerMode.TxPowerForce_OLPC) || (pwrMode == TxPowerMode.TxPowerForce_CLPC) || (pwrMode == TxPowerMode.TxPowerForce_SCPC))
            {
                // The three forced-power modes send tpcm as 0 and powerLevel as txPower0.
                // Convert.ToString(double) formats powerLevel with the current culture's decimal
                // separator. Any other pwrMode reaches the throw below after TurnOffTX has already
                // stopped TX.
                tlvParam = System.Convert.ToString(0u);
                tlvAddRspParam("tpcm", tlvParam);

                tlvParam = System.Convert.ToString(powerLevel);

                tlvAddRspParam("txPower0", tlvParam);
            }
            else
                throw new WLANCustomException("AR93xx doesn't support selected pwrMode");

            // complete the TLV
            phone.FTM_WLAN_TLV_Complete();
        } // SetUpTX

        /// <summary>
        /// Changes only the stored power and replays the whole stored configuration, which turns TX
        /// off and on again at the new level. The new level reaches the DUT only when the stored
        /// mode is one of the forced-power modes, because the forced-gain and auto branches do not
        /// send powerLevel.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            txSettings.powerLevel = powerLevel;
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState, txSettings.rate, txSettings.pwrMode, txSettings.txMode, txSettings.txChainMask, txSettings.powerLevel, txSettings.gain,
                                txSettings.digitalGain, txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard, txSettings.ldpcRate, txSettings.bSTBCmode, txSettings.aggregation, txSettings.dpdMode,
                                txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle, txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
        }

        /// <summary>
        /// Reports txPower as the requested powerLevel, except in auto mode, where it is replaced
        /// by the TargetPower reply field. Example: a request for 15 in TxPowerForce_CLPC returns
        /// 15, while in TxPowerAuto it returns the TargetPower the DUT reports.
        /// </summary>
        public override void SetUpTxDetail(uint channel, uint channel2, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, QMSLPhone.Phone.WLAN_DataRate rate,
                             TxPowerMode pwrMode, QMSLPhone.Phone.WLAN_TX_Mode txMode, QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask, double powerLevel, uint gain,
                             int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                             int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN, bool scramblerDisable, out double txPower)
        {
            txPower = powerLevel;
            setUpTxDetail(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel, gain,
                                digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode,
                                HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                string tlvResp = tlvGetRspParam("TargetPower");
                txPower = System.Convert.ToDouble(tlvResp);
            }
        }

        /// <summary>
        /// Sends a complete txTestGen11n command that carries only the channel, converted to MHz as
        /// in setUpTxDetail, and the START_STOP TX mode. Because it opens and completes its own
        /// command, setUpTxDetail calls it before opening the next one.
        /// </summary>
        public void TurnOffTX(uint channel, QMSLPhone.Phone.WLAN_CHAIN_MASK txChain)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_txTestGen11n);
            string tlvParam = System.Convert.ToString(convertedChannel);
            tlvAddRspParam("channel", tlvParam);
            tlvParam = System.Convert.ToString((uint)(QMSLPhone.Phone.WLAN_TX_Mode.WLAN_TX_TEST_START_STOP)); //TEST_START_STOP
            tlvAddRspParam("txMode", tlvParam);
            phone.FTM_WLAN_TLV_Complete();
        } // TurnOffTX

        /// <summary>
        /// setup Rx, deprecated
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="cbState"></param>
        /// <param name="rxChain"></param>
        public void SetUpRx(uint channel, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            // Returns at once without sending anything to the DUT.
            return;
        }

        /// <summary>
        /// get Rx Report
        /// </summary>
        /// <param name="rxChain"></param>
        /// <param name="totalPktCount"></param>
        /// <param name="totalMacPktCount"></param>
        /// <param name="crcErrPktCount"></param>
        /// <param name="secErrPktCount"></param>
        /// <param name="rssiDbm"></param>
        /// <param name="evm0"></param>
        /// <param name="evm1"></param>
        /// <param name="evm2"></param>
        /// <param name="tPut"></param>
        private void GetRxRept(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm,
            out int evm0, out int evm1, out int evm2, out int tPut)
        {
            // Elapsed milliseconds and received bytes feed the throughput figure. Both start at
            // zero, so a reply that lacks these fields yields tPut 0.
            int msTimeElapsed = 0;
            int mbReceived = 0;

            // Every output starts at zero. A reply field that comes back empty keeps its zero,
            // while a non-numeric one makes the Convert call throw.
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            rssiDbm = 0;
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            evm0 = evm1 = evm2 = 0;

            tPut = 0;

            // The report request has no parameters, so create and complete back to back send it,
            // and the fields read below come from its reply.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_REPORT_RX);
            phone.FTM_WLAN_TLV_Complete();
            string value = tlvGetRspParam("totalPkt");
            if (0 < value.Length)
            {
                totalPktCount = System.Convert.ToUInt32(value);
            }

            value = tlvGetRspParam("goodPackets");
            if (0 < value.Length)
            {
                totalMacPktCount = System.Convert.ToUInt32(value);
            }

            value = tlvGetRspParam("crcErrPkt");
            if (0 < value.Length)
            {
                crcErrPktCount = System.Convert.ToUInt32(value);
            }

            value = tlvGetRspParam("secErrPkt");
            if (0 < value.Length)
            {
                secErrPktCount = System.Convert.ToUInt32(value);
            }

            value = tlvGetRspParam("rssi");
            if (0 < value.Length)
            {
                rssiDbm = System.Convert.ToDouble(value);
            }

            value = tlvGetRspParam("evm0");
            if (0 < value.Length)
            {
                evm0 = System.Convert.ToInt32(value);
            }

            value = tlvGetRspParam("evm1");
            if (0 < value.Length)
            {
                evm1 = System.Convert.ToInt32(value);
            }

            value = tlvGetRspParam("evm2");
            if (0 < value.Length)
            {
                evm2 = System.Convert.ToInt32(value);
            }

            // Elapsed time is endTime minus startTime. If only startTime is present the result is
            // negative, and the guard further down then leaves tPut at 0.
            value = tlvGetRspParam("endTime");
            if (0 < value.Length)
            {
                msTimeElapsed = System.Convert.ToInt32(value);
            }
            value = tlvGetRspParam("startTime");
            if (0 < value.Length)
            {
                msTimeElapsed = msTimeElapsed - System.Convert.ToInt32(value);
            }
            // The byte count used is byteCount minus dontCount.
            value = tlvGetRspParam("byteCount");
            if (0 < value.Length)
            {
                mbReceived = System.Convert.ToInt32(value);
            }
            value = tlvGetRspParam("dontCount");
            if (0 < value.Length)
            {
                mbReceived = mbReceived - System.Convert.ToInt32(value);
            }
            // Throughput in bits per second is bytes times 8 divided by elapsed seconds. Example:
            // byteCount 1,250,000, dontCount 0, startTime 1000 and endTime 3000 give 10,000,000 /
            // 2.0 = 5,000,000. The multiply by 8 is done in int before the division, so it wraps
            // for byte counts above int.MaxValue / 8.
            if ((0 < msTimeElapsed) && (0 < mbReceived))
            {
                tPut = (int)((mbReceived * 8) / (0.001d * msTimeElapsed));
            }
            // The log rounds rssiDbm with Convert.ToInt32, which rounds halves to even, so -72.5
            // is logged as -72. The out value itself keeps the fraction.
            logMessage("FTM_WLAN_Pritebex_Rx_Report" + "(" 
                                        + "totalPkt " + totalPktCount
                                        + ", Throughput " + tPut
                                        + ", rssi " + System.Convert.ToInt32(rssiDbm)
                                        + ", evm0 " + evm0
                                        + ", evm1 " + evm1
                                        + ", evm2 " + evm2
                                        + ", crcErrPkt " + crcErrPktCount
                                        + ", secErrPktCount " + secErrPktCount
                                        + ")");
        } // getRxRept

        /// <summary>
        /// get Rx report
        /// </summary>
        /// <param name="rxChain"></param>
        /// <param name="totalPktCount"></param>
        /// <param name="totalMacPktCount"></param>
        /// <param name="crcErrPktCount"></param>
        /// <param name="secErrPktCount"></param>
        /// <param name="rssiDbm"></param>
        public void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm)
        {
            // Wraps GetRxRept and drops the EVM and throughput values; these locals exist only to
            // receive those outputs.
            int evm0 = 0;
            int evm1 = 0;
            int evm2 = 0;
            int tPut = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            rssiDbm = 0;

            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evm0, out evm1, out evm2, out tPut);
        }

        /// <summary>
        /// get Rx report
        /// </summary>
        /// <param name="rxChain"></param>
        /// <param name="totalPktCount"></param>
        /// <param name="totalMacPktCount"></param>
        /// <param name="crcErrPktCount"></param>
        /// <param name="secErrPktCount"></param>
        /// <param name="rssiDbm"></param>
        /// <param name="evm0"></param>
        /// <param name="evm1"></param>
        /// <param name="evm2"></param>
        /// <param name="tPut"></param>
        public override void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm,
                                           out int evm0, out int evm1, out int evm2, out int tPut)
        {
            // Same as GetRxRept except the caller also receives the EVM values and throughput. The
            // zero assignments before the call are overwritten by GetRxRept's own initialisation.
            int bw = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = (uint)bw;
            evm0 = evm1 = evm2 = 0;
            rssiDbm = 0;
            tPut = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evm0, out evm1, out evm2, out tPut);
        }

        public override void GetRxFullReport(out int totalPackets, out int goodPackets, out int otherError, out int crcPackets, out int decrypErrors, out int rateBit,
                                        out int rssi, out int[] rssic, out int[] rssie, out int[] evm, out int badrssi, out int[] badrssic, out int[] badrssie, out int[] badevm,
                                        out int[] noisefloor, out int[] pilotevm, out int tput)
        {
            // Reads the same REPORT_RX reply as GetRxRept but with more fields, all parsed as int.
            // rssic, rssie and evm are four-element arrays indexed by the digit at the end of the
            // field name, so rssic0 to rssic3 and so on. badrssi and the one-element arrays are
            // returned as zero.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            int rxTimeElapsed = 0;
            int rxMBReceived = 0;

            rssic = new int[4];
            rssie = new int[4];
            evm = new int[4];
            badrssic = new int[1];
            badrssie = new int[1];
            badevm = new int[1];
            noisefloor = new int[1];
            pilotevm = new int[1];

            totalPackets = goodPackets = otherError = crcPackets = decrypErrors = rateBit = rssi = badrssi = tput = 0;

            // Each call sends a new report request, so calling this right after GetRxReport asks
            // the DUT again and does not reuse the earlier reply.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_REPORT_RX);
            phone.FTM_WLAN_TLV_Complete();



            string value = tlvGetRspParam("totalPkt");
            if (0 < value.Length)
                totalPackets = System.Convert.ToInt32(value);

            value = tlvGetRspParam("goodPackets");
            if (0 < value.Length)
                goodPackets = System.Convert.ToInt32(value);

            value = tlvGetRspParam("otherError");
            if (0 < value.Length)
                otherError = System.Convert.ToInt32(value);

            value = tlvGetRspParam("crcPackets");
            if (0 < value.Length)
                crcPackets = System.Convert.ToInt32(value);

            value = tlvGetRspParam("decrypErrors");
            if (0 < value.Length)
                decrypErrors = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rateBit");
            if (0 < value.Length)
                rateBit = System.Convert.ToInt32(value);

            // Throughput uses the same formula as GetRxRept: (byteCount - dontCount) * 8 divided
            // by (endTime - startTime) / 1000. It stays 0 unless both the time difference and the
            // byte difference are positive.
            value = tlvGetRspParam("endTime");
            if (0 < value.Length)
                rxTimeElapsed = System.Convert.ToInt32(value);

            value = tlvGetRspParam("startTime");
            if (0 < value.Length)
                rxTimeElapsed = rxTimeElapsed - System.Convert.ToInt32(value);

            value = tlvGetRspParam("byteCount");
            if (0 < value.Length)
                rxMBReceived = System.Convert.ToInt32(value);

            value = tlvGetRspParam("dontCount");
            if (0 < value.Length)
                rxMBReceived = rxMBReceived - System.Convert.ToInt32(value);

            if ((0 < rxTimeElapsed) && (0 < rxMBReceived))
            {
                tput = (int)((rxMBReceived * 8) / (0.001d * rxTimeElapsed));
            }

            // rssi is parsed as int here, whereas GetRxRept parses it as double. A reply with a
            // fraction, such as -70.5, therefore makes Convert.ToInt32(string) throw a
            // FormatException.
            value = tlvGetRspParam("rssi");
            if (0 < value.Length)
                rssi = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssic0");
            if (0 < value.Length)
                rssic[0] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssic1");
            if (0 < value.Length)
                rssic[1] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssic2");
            if (0 < value.Length)
                rssic[2] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssic3");
            if (0 < value.Length)
                rssic[3] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssie0");
            if (0 < value.Length)
                rssie[0] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssie1");
            if (0 < value.Length)
                rssie[1] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssie2");
            if (0 < value.Length)
                rssie[2] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("rssie3");
            if (0 < value.Length)
                rssie[3] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("evm0");
            if (0 < value.Length)
                evm[0] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("evm1");
            if (0 < value.Length)
                evm[1] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("evm2");
            if (0 < value.Length)
                evm[2] = System.Convert.ToInt32(value);

            value = tlvGetRspParam("evm3");
            if (0 < value.Length)
                evm[3] = System.Convert.ToInt32(value);

        } // GetRxFullReport


        /// <summary>
        /// get Tx Report
        /// </summary>
        /// <param name="txChain"></param>
        /// <param name="TxRGdPkt"></param>
        /// <param name="TxRTemp"></param>
        /// <param name="TxRput"></param>
        /// <param name="rssiDbm"></param>
        /// <param name="TxRGainIdx"></param>
        /// <param name="TxRDacGain"></param>
        /// <param name="TxRPAcfg"></param>
        public override void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm,
                                          out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
            // Every output starts at zero. A reply field that is empty, or starts with a minus
            // sign after trimming, is skipped, so negative values, rssi included, come back as 0
            // and never reach ToUInt32.
            TxRGdPkt = TxRTemp = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = TxRpdadc = 0;
            rssiDbm = 0;

            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            // Like REPORT_RX, the TX report is a request with no parameters whose reply is then
            // read field by field.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_REPORT_TX);
            phone.FTM_WLAN_TLV_Complete();

            string resParam = tlvGetRspParam("goodPackets");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRGdPkt = System.Convert.ToUInt32(resParam);
            }
            resParam = tlvGetRspParam("thermCal");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRTemp = System.Convert.ToUInt32(resParam);
            }
            resParam = tlvGetRspParam("TxThrPut");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRput = System.Convert.ToUInt32(resParam);
            }
            resParam = tlvGetRspParam("rssi");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                rssiDbm = System.Convert.ToDouble(resParam);
            }
            resParam = tlvGetRspParam("gainIdx");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRGainIdx = System.Convert.ToUInt32(resParam);
            }
            resParam = tlvGetRspParam("dacGain");
            // Like the other fields, a negative dacGain reply is skipped and the output stays 0.
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRDacGain = System.Convert.ToUInt32(resParam);
            }
            resParam = tlvGetRspParam("paCfg");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRPAcfg = System.Convert.ToUInt32(resParam);
            }
            // get pdadc
            resParam = tlvGetRspParam("pdadc");
            if (0 < resParam.Length && !resParam.Trim().StartsWith("-"))
            {
                TxRpdadc = System.Convert.ToUInt32(resParam);
            }
            // thermCal holds two chains: chain 0 in the low byte and chain 1 in the next byte.
            // Example: 0x1E20 is logged as chain 0 = 32 and chain 1 = 30. Shift binds tighter than
            // &, so the chain 1 term evaluates as (TxRTemp >> 8) & 0xFF.
            logMessage("FTM_WLAN_Pritebex_Tx_Report" + "(" 
                        + "goodPackets " + TxRGdPkt
                        + ", thermCal chain0 " + (TxRTemp & 0xFF)
                        + ", thermCal chain1 " + (TxRTemp >> 8 & 0xFF)
                        + ", Throughput " + TxRput
                        + ", rssi " + rssiDbm
                        + ", gainIdx " + TxRGainIdx
                        + ", dacGain " + TxRDacGain
                        + ", paCfg " + TxRPAcfg
                        + ", pdadc " + TxRpdadc
                        + ")");
        } // GetTxReport


        /// <summary>
        /// Fills a fixed 16-byte buffer and decodes all 16 bytes as UTF-8. Zero bytes after the
        /// text decode to '\0' characters and stay in the returned string. The method returns true
        /// whenever it does not throw.
        /// </summary>
        public override bool GetFwVersion(out string fwVersion)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;           
            fwVersion = string.Empty;
            byte[] firmwareVersion = new byte[16];
            phone.FTM_WLAN_GetFwVersion(firmwareVersion);
            Encoding encDefault = Encoding.UTF8;
            Decoder myDecoder = encDefault.GetDecoder();
            int charCount = myDecoder.GetCharCount(firmwareVersion, 0, 16);
            char[] charArray = new char[charCount];
            charCount = myDecoder.GetChars(firmwareVersion, 0, 16, charArray, 0);
            fwVersion = new string(charArray, 0, charCount);
            logMessage("UTF version : " + fwVersion);
            return true;
        }

        /// <summary>
        /// set up Rx to start Rx
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="channel2"></param>
        /// <param name="cbState"></param>
        /// <param name="rxChain"></param>
        public void ResetRxPacketCounts(uint channel, uint channel2, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState cbState,
                                              int rxChain)
        {
            // Starts RX on the converted channel using two base fields, m_rate and m_numPkts.
            // TxCalibration, TxSCPCCalibration and TxSCPC_PSATADJUST all overwrite m_rate, so
            // running one of them first changes the rate mask sent here.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }

            uint tempRate = (uint)m_rate;
            uint tempPktNum = (uint)m_numPkts;

            channel2 = 0;
            QMSLPhone.Phone.TCMD_WLAN_MODE wlanMode;
            // wlanMode is derived from cbState together with m_rate, so the same cbState can map
            // to different modes at different rates.
            WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (WLAN_RATE)m_rate, out wlanMode);

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSGet_rxPacket);

            string tlvParam = System.Convert.ToString(convertedChannel);
            tlvAddRspParam("channel", tlvParam);

            // Rates above 1000 carry an offset that is removed before sending: 1205 becomes 5,
            // 1150 becomes 50, 1003 becomes 3, and 900 is sent unchanged. The checks run from the
            // largest offset down, so 1205 is never reduced by 1000 first.
            if (tempRate > 1200)            //omit bandwidth", "HT20" or "HT40        
                tempRate -= 1200;
            else if (tempRate > 1100)
                tempRate -= 1100;
            else if (tempRate > 1000)
                tempRate -= 1000;
            
            tlvParam = System.Convert.ToString(tempRate);
            tlvAddRspParam("rateMask", tlvParam);

            tlvParam = System.Convert.ToString((uint)rxChain);
            tlvAddRspParam("rxChain", tlvParam);

            tlvParam = System.Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", tlvParam);

            tlvParam = System.Convert.ToString(tempPktNum);
            tlvAddRspParam("expectedPkts", tlvParam);

            // Filter mode 1 also sends the override MAC address and BSSID from WlanTestSharedInfo.
            // The filter mode value itself is sent in every case.
            if (rxFilterMode == (uint)1)
            { // Rx filter mode : broadcast for reset with MAC
                tlvAddRspParam("addr", WlanTestSharedInfo.override_rx_mac_addr);                      
                tlvAddRspParam("bssid", WlanTestSharedInfo.override_bssid);
            }
            tlvParam = System.Convert.ToString(rxFilterMode);
            tlvAddRspParam("rxMode", tlvParam);

            phone.FTM_WLAN_TLV_Complete();
            logMessage("FTM_WLAN_Pritebex_Rx" + "()");
        } // ResetRxPacketCounts

        /// <summary>
        /// Initialize XTAL CAL
        /// </summary>
        /// <param name="XtalTargetPPM"></param>
        /// <param name="XtalTolerancePPM"></param>
        /// <param name="XtalCapDelta"></param>
        /// <param name="dXtalCalSaveOption"></param>
        /// <param name="dCapOut"></param>
        public override void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, 
                                                       QMSLPhone.Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut)
        {
            // Forwards the target, tolerance, cap delta and save option to the crystal calibration
            // init call, followed by the literal values 1000 and 2000 given here.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, 1000, 2000);
        } // XtalCalInit

        /// <summary>
        /// execute XTAL CAL
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="txChainMask"></param>
        /// <param name="gainIndex"></param>
        /// <param name="dacGain"></param>
        /// <param name="paCfg"></param>
        /// <param name="numAverages"></param>
        /// <param name="xtalCap"></param>
        /// <param name="freqErrPPM"></param>
        public override void XtalCalibration(uint channel, QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain,
                                          int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            // Works in three steps inside one try. It first sends a continuous-wave TX command at
            // forced desired gain, then runs FTM_WLAN_Pritebex_xtal_CAL with asyncFreqErrCB and
            // numAverages. Finally it reads XTAL_CAP_VALUE and XTAL_FREQERRPPM from the reply. The
            // TX command is completed before the calibration call starts.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack pAsyncHandlerCWFreqErrCallBack = null;

            xtalCap = 0;
            freqErrPPM = -999;
            try
            {
                // Stores the chain index in the static WlanTestSharedInfo.PathNameIndex. It stays
                // set for any later reader until another calibration method changes it.
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1; //0-based
                pAsyncHandlerCWFreqErrCallBack = new QMSLPhone.Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);
                uint convertedChannel = channel;
                if (channel < 2000)
                {
                    convertedChannel = (uint)getChanFreqMhz(channel);
                }

                m_txChainMask = (uint)txChainMask;

                // set up the Tx standard signal
                phone.FTM_WLAN_TLV_Create((byte)3);

                string tlvParam = System.Convert.ToString(convertedChannel);
                tlvAddRspParam("channel", tlvParam);

                QMSLPhone.Phone.WLAN_TX_Mode txMode = QMSLPhone.Phone.WLAN_TX_Mode.WLAN_TX_TEST_SET_CONT; //TEST_SET_CONT
                tlvParam = System.Convert.ToString((uint)txMode);
                tlvAddRspParam("txMode", tlvParam);

                QMSLPhone.Phone.TCMD_WLAN_MODE wlanMode = QMSLPhone.Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_CW; //raw mode
                tlvParam = System.Convert.ToString((uint)wlanMode);
                tlvAddRspParam("wlanMode", tlvParam);
                tlvParam = System.Convert.ToString((uint)txChainMask);
                tlvAddRspParam("txChain0", tlvParam);

                //set TPC_MODE...
                tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.TPCM.TPCM_FORCE_DESIRED_GAIN);
                tlvAddRspParam("tpcm", tlvParam);
                tlvAddRspParam("gainIdx", gainIndex.ToString());
                tlvAddRspParam("dacGain", dacGain.ToString());
                tlvAddRspParam("paConfig", paCfg.ToString());

                phone.FTM_WLAN_TLV_Complete();

                phone.FTM_WLAN_Pritebex_xtal_CAL(pAsyncHandlerCWFreqErrCallBack, numAverages);

                // Both reply fields are required. An empty or non-numeric value makes Convert
                // throw, and the catch below turns that into the wrapped exception.
                tlvParam = tlvGetRspParam("XTAL_CAP_VALUE");
                xtalCap = System.Convert.ToUInt32(tlvParam);

                tlvParam = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = System.Convert.ToDouble(tlvParam);
            }
            catch (Exception e)
            {
                // Every failure, including WLANCustomException or a Convert error, is rethrown as
                // a plain System.Exception whose message holds the original exception text.
                // Callers therefore cannot catch the original exception type.
                throw (new System.Exception("XtalCalibration failed : " + e.ToString()));
            }
        } // XtalCalibration

        /// <summary>
        /// initialize TxCal, with (calScheme, calPoints, calGainMode)
        /// </summary>
        /// <param name="calScheme"></param>
        /// <param name="calPoints"></param>
        /// <param name="calGainMode"></param>
        public override void TxCalInit(QMSLPhone.Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode)
        {
            // Sends scheme, gain mode and point count in one tpcSetParams command, and remembers
            // the scheme in mCalScheme and the count in m_calPoints. m_calPoints sizes the arrays
            // that TxCalibration returns, so TxCalInit must run first. With 0 points,
            // TxCalibration throws IndexOutOfRangeException when it writes element 0.
            string tlvParam;
            string tlvName;
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_TPC_TEST_CLSSet_tpcSetParams);
            mCalScheme = calScheme;
            tlvName = "CalScheme";
            tlvParam = System.Convert.ToString((int)calScheme);
            tlvAddRspParam(tlvName, tlvParam);

            tlvName = "CalMode";
            tlvParam = System.Convert.ToString(calGainMode);
            tlvAddRspParam(tlvName, tlvParam);

            tlvName = "CalPoints";
            tlvParam = System.Convert.ToString(calPoints);
            tlvAddRspParam(tlvName, tlvParam);

            phone.FTM_WLAN_TLV_Complete();
            m_calPoints = calPoints;
        }//TxCalInit


        /// <summary>
        /// TxCalComplete
        /// </summary>
        public override void TxCalDone()
        {
            // Sends the pwrClcDone command with no parameters; it pairs with the tpcSetParams
            // command that TxCalInit sends.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_TPC_TEST_CLSSet_pwrClcDone);
            phone.FTM_WLAN_TLV_Complete();
        }//TxCalDone

        /// <summary>
        /// execute Tx CAL
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="channel2"></param>
        /// <param name="rate"></param>
        /// <param name="txChainMask"></param>
        /// <param name="payloadSize"></param>
        /// <param name="dTxPwrGoal"></param>
        /// <param name="deltaTxPwrGoal"></param>
        /// <param name="slope"></param>
        /// <param name="iMaxIteration"></param>
        /// <param name="gainInit"></param>
        /// <param name="dacGainInit"></param>
        /// <param name="paCfgInit"></param>
        /// <param name="numAverages"></param>
        /// <param name="thermCal"></param>
        /// <param name="correction"></param>
        /// <param name="gain"></param>
        /// <param name="dacGain"></param>
        /// <param name="power"></param>
        public override void TxCalibration(uint channel, uint channel2, QMSLPhone.Phone.WLAN_DataRate rate, QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
                                      uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration,
                                      uint[] gainInit, int[] dacGainInit, int[] paCfgInit, uint numAverages, out uint thermCal, out int correction,
                                      out uint[] gain, out int[] dacGain, out double[] power)
        {
            // Measures a single point: only element 0 of gain, dacGain and power is filled,
            // starting from gainInit[0] and a DAC gain of "3", and any further elements stay 0.
            // The TX command uses the fixed defaults set below and TPC mode USE_DGAIN_GCTL, with
            // asyncPMCB as the power meter callback. The reply supplies measPower, gainIdx,
            // dacGain, THERMCAL and CORRECTION.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            QMSLPhone.Phone.asyncHandlerPMCallBack pAsyncHandlerPMCallBack = null;
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1; //0-based
            pAsyncHandlerPMCallBack = new QMSLPhone.Phone.asyncHandlerPMCallBack(asyncPMCB);

            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }
            // channel2 is not used
            channel2 = 0;
            // m_rate and m_txChainMask are base fields that keep their values after this call
            // returns; ResetRxPacketCounts reads m_rate later.
            m_rate = (uint)rate;
            m_txChainMask = (uint)txChainMask;

            // The arrays are sized by m_calPoints from TxCalInit, not by the length of gainInit or
            // of the goal arrays.
            gain = new uint[m_calPoints];
            dacGain = new int[m_calPoints];
            power = new double[m_calPoints];
            for (int i = 0; i < m_calPoints; i++)
            {
                gain[i] = 0;
                dacGain[i] = 0;
                power[i] = 0;
            }
            thermCal = 0;
            correction = 0;

            // index stays 0 for the whole method, so gainInit must have at least one element.
            int index = 0;
            phone.FTM_WLAN_TLV_Create((byte)3);

            string tlvParam;
            // Fixed TX settings for calibration: no short guard, LDPC or STBC, aggregation 1, DPD
            // and HC disabled, duty cycle 99, PN9 data, the shared default packet count and
            // broadcast flag, and leak TX mode. The pattern buffer is a zeroed array one byte
            // longer than MAX_DATA_PATTERN_SIZE.
            bool shortGuard = false;
            bool ldpcRate = false;
            uint aggregation = 1;
            DPDSetting dpdMode = DPDSetting.Disabled;
            HCSetting hcEnable = HCSetting.Disabled;
            int ifs = 0;
            uint dutyCycle = 99;
            TxDataPattern nPattern = TxDataPattern.PN9_PATTERN;
            byte[] pattern = new byte[WlanTestSharedInfo.MAX_DATA_PATTERN_SIZE + 1];
            uint nPacket = WlanTestSharedInfo.DEFAULT_PKT;
            bool broadcastMode = WlanTestSharedInfo.DEFAULT_BROADCAST;
            uint iAIFSN = 0;
            QMSLPhone.Phone.WLAN_TX_Mode txMode = QMSLPhone.Phone.WLAN_TX_Mode.WLAN_TX_TEST_LEAK;
            bool scramblerDisable = false;
            // Channel bonding is always HT20 here, whatever rate is passed, and channel2 goes out
            // as 0.
            SetUpTxDefault(convertedChannel, channel2, QMSLPhone.Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN12_BW_CFG_MODE_HT_20, rate, txMode, (QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask,
                                   payloadSize, shortGuard, ldpcRate, false, aggregation, dpdMode, hcEnable, ifs,
                                   dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.TPCM.TPCM_USE_DGAIN_GCTL);
            tlvAddRspParam("tpcm", tlvParam);

            tlvParam = System.Convert.ToString(gainInit[index]);
            tlvAddRspParam("gainIdx", tlvParam);

            tlvAddRspParam("dacGain", "3");

            phone.FTM_WLAN_TLV_Complete();                   //End TLV

            // The calibration call runs after the TX command completes, taking asyncPMCB for power
            // readings and numAverages. The reply fields below are read after it returns.
            phone.FTM_WLAN_Pritebex_Tx_CAL(pAsyncHandlerPMCallBack, numAverages);

            tlvParam = tlvGetRspParam("measPower");
            power[index] = System.Convert.ToDouble(tlvParam);
            tlvParam = tlvGetRspParam("gainIdx");
            // gain[0] is filled from the gainIdx response field.
            gain[index] = System.Convert.ToUInt32(tlvParam);
            tlvParam = tlvGetRspParam("dacGain");
            dacGain[index] = System.Convert.ToInt32(tlvParam);
            // THERMCAL and CORRECTION are single values for the whole call, not one per
            // calibration point.
            tlvParam = tlvGetRspParam("THERMCAL");
            thermCal = System.Convert.ToUInt32(tlvParam);
            tlvParam = tlvGetRspParam("CORRECTION");
            correction = System.Convert.ToInt32(tlvParam);
        } // TxCalibration

        public override void TxSCPCCalibration(uint channel, uint channel2, QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
                                      uint numAverages, out double power)
        {
            // Takes one SCPC measurement. It sends a TX command in OFDM_MAXFREQERR mode with only
            // the channel and chain, runs the SCPC calibration with asyncPMCB and numAverages, and
            // returns measPower. As a side effect m_rate is left at RATE_54, which later
            // ResetRxPacketCounts calls will use.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            QMSLPhone.Phone.asyncHandlerPMCallBack pAsyncHandlerPMCallBack = null;
            power = 0;
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1; //0-based
            pAsyncHandlerPMCallBack = new QMSLPhone.Phone.asyncHandlerPMCallBack(asyncPMCB);

            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }
            m_txChainMask = (uint)txChainMask;
            m_rate = (uint)QMSLPhone.Phone.WLAN_DataRate.WLAN_RATE_54;
            // set up TLV
            phone.FTM_WLAN_TLV_Create((byte)3);

            string tlvParam;
            QMSLPhone.Phone.WLAN_TX_Mode txMode = QMSLPhone.Phone.WLAN_TX_Mode.WLAN_TX_TEST_OFDM_MAXFREQERR;
            tlvParam = System.Convert.ToString((uint)txMode);
            tlvAddRspParam("txMode", tlvParam);
            tlvParam = System.Convert.ToString(convertedChannel);
            tlvAddRspParam("channel", tlvParam);
            tlvParam = System.Convert.ToString((uint)txChainMask);
            tlvAddRspParam("txChain0", tlvParam);

            phone.FTM_WLAN_TLV_Complete();

            phone.FTM_WLAN_Pritebex_TxSCPC_CAL(pAsyncHandlerPMCallBack, numAverages);

            tlvParam = tlvGetRspParam("measPower");
            power = System.Convert.ToDouble(tlvParam);
        } // TxSCPCCalibration

        /// <summary>
        /// Works like TxSCPCCalibration but uses leak TX mode, the TSSICAL WLAN mode, 1500-byte
        /// packets and auto TPC, and calls the PSAT adjust calibration instead. It leaves m_rate at
        /// RATE_18.
        /// </summary>
        public override void TxSCPC_PSATADJUST(uint channel, uint channel2, QMSLPhone.Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
                                      uint numAverages, out double power)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            QMSLPhone.Phone.asyncHandlerPMCallBack pAsyncHandlerPMCallBack = null;
            power = 0;
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((QC.QMSLPhone.Phone.WLAN_CHAIN_MASK)txChainMask) - 1; //0-based
            pAsyncHandlerPMCallBack = new QMSLPhone.Phone.asyncHandlerPMCallBack(asyncPMCB);

            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }
            m_txChainMask = (uint)txChainMask;
            m_rate = (uint)QMSLPhone.Phone.WLAN_DataRate.WLAN_RATE_18;
            // set up TLV
            phone.FTM_WLAN_TLV_Create((byte)3);

            string tlvParam;
            QMSLPhone.Phone.WLAN_TX_Mode txMode = QMSLPhone.Phone.WLAN_TX_Mode.WLAN_TX_TEST_LEAK;
            tlvParam = System.Convert.ToString((uint)txMode);
            tlvAddRspParam("txMode", tlvParam);

            QMSLPhone.Phone.TCMD_WLAN_MODE wlanMode = QMSLPhone.Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_TSSICAL;
            tlvParam = System.Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", tlvParam);

            tlvParam = System.Convert.ToString(convertedChannel);
            tlvAddRspParam("channel", tlvParam);
            tlvParam = System.Convert.ToString((uint)txChainMask);
            tlvAddRspParam("txChain0", tlvParam);

            //packet size 1500 - 3dBm difference from 14dBm
            tlvAddRspParam("pktLen0", "1500");
            tlvParam = System.Convert.ToString((uint)QMSLPhone.Phone.TPCM.TPCM_AUTO);
            tlvAddRspParam("tpcm", tlvParam);

            phone.FTM_WLAN_TLV_Complete();

            phone.FTM_WLAN_Pritebex_TxSCPC_PSATADJUST_CAL(pAsyncHandlerPMCallBack, numAverages);

            tlvParam = tlvGetRspParam("measPower");
            power = System.Convert.ToDouble(tlvParam);
        } // TxSCPC_PSATADJUST

        /// <summary>
        /// Tx Cal Mem commit
        /// </summary>
        /// <param name="itemplate"></param>
        /// <param name="iWriteOption"></param>
        /// <param name="iMemSize"></param>
        /// <param name="iCompress"></param>
        /// <param name="iOverwrite"></param>
        /// <param name="Section"></param>
        public override void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            // Maps iMemSize to a byte count: 0 gives 0, 1 gives 1024, 2 gives 2048, 3 gives 4096
            // and 4 gives 8192. Any other value also leaves 0.
            uint msize = 0;
            uint memsec = 0;
            int i = 0;
            if (iMemSize == 0)
            {
                msize = 0;
            }
            else if (iMemSize == 1)
            {
                msize = 1024;
            }
            else if (iMemSize == 2)
            {
                msize = 2048;
            }
            else if (iMemSize == 3)
            {
                msize = 4096;
            }
            else if (iMemSize == 4)
            {
                msize = 8192;
            }
            int tempSect = 0;

            // Builds a section bit mask from Section, a list of section numbers that ends at the
            // first 0 or after 32 entries, so section 0 itself can never be selected. Example: {1,
            // 3, 0} sets bits 1 and 3, giving 0x000A. An array shorter than 32 with no 0 in it
            // throws IndexOutOfRangeException.
            for (i = 0; i < 32; i++)
            {
                if (Section[i] == 0)
                {
                    break;
                }
                // C# takes an int shift count modulo 32, so a section number of 33 sets bit 1.
                tempSect |= 0x1 << (int)Section[i];
            }
            // The cast to ushort keeps only bits 0 to 15, so sections 16 to 31 are dropped from
            // memsec.
            memsec = (ushort)tempSect;

            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_MEM_COMMIT(itemplate, iWriteOption, msize, iCompress, iOverwrite, memsec);
        } // TxCalMemCommit 


        public override void otpStreamCommit()
        {
            // All NVMEM methods below share the nvmem test class and differ by their NVMEM_actions
            // value. The OTP stream methods always select memory 3, while the PCIe methods take
            // the memory from iNVOption.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(2);         // flash commit
            tlvAddRspParam("NVMEM_actions", nvmemAction);
            nvmemAction = System.Convert.ToString(3);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);
            phone.FTM_WLAN_TLV_Complete();
        }

        public override void otpStreamList(out string listValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            listValue = "";
            string nvmemAction = System.Convert.ToString(3);
            tlvAddRspParam("NVMEM_actions", nvmemAction);
            nvmemAction = System.Convert.ToString(3);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);
            phone.FTM_WLAN_TLV_Complete();
            // The whole reply is requested with an empty field name and returned as is, without
            // parsing.
            listValue = tlvGetRspParam("");
        }

        public override void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(4);         // flash add_item to list
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            UInt32 tmpRegAddr = 0;
            UInt32 tmpRegValue = 0;

            // regValue and regAddr are hex strings. Convert.ToUInt32(s, 16) accepts an optional 0x
            // prefix, and the parsed values are then sent in decimal. Example: regAddr "0x1A" goes
            // out as "26". Invalid hex throws FormatException, and a value above 0xFFFFFFFF throws
            // OverflowException.
            tmpRegValue = Convert.ToUInt32(regValue, 16);
            tmpRegAddr = Convert.ToUInt32(regAddr, 16);

            nvmemAction = System.Convert.ToString(tmpRegAddr);
            tlvAddRspParam("NVMEM_address", nvmemAction);
            nvmemAction = System.Convert.ToString(tmpRegValue);
            tlvAddRspParam("NVMEM_value", nvmemAction);
            // numBytes is sent as its underlying number after a cast to UInt16.
            nvmemAction = System.Convert.ToString((UInt16)numBytes);
            tlvAddRspParam("NVMEM_size", nvmemAction);

            nvmemAction = System.Convert.ToString(3);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void PCIeCommit(byte iNVOption)
        {
            // Same commit command as otpStreamCommit, but the memory comes from iNVOption.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(2);         // flash commit
            tlvAddRspParam("NVMEM_actions", nvmemAction);
            nvmemAction = System.Convert.ToString(iNVOption);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);
            phone.FTM_WLAN_TLV_Complete();
        }

        public override void PCIeList(byte iNVOption, out string listValue)
        {
            // Same list command as otpStreamList, with iNVOption as the memory; the raw reply
            // string is returned.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            listValue = "";
            string nvmemAction = System.Convert.ToString(3);
            tlvAddRspParam("NVMEM_actions", nvmemAction);
            nvmemAction = System.Convert.ToString(iNVOption);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);
            phone.FTM_WLAN_TLV_Complete();
            listValue = tlvGetRspParam("");
        }

        public override void PCIeAddItem(byte iNVOption, string regAddr, string regValue, regPatchSize numBytes)
        {
            // Same add-item command as otpStreamAddItem; address, value and size are all sent in
            // decimal.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(4);         // flash add_item to list
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            UInt32 tmpRegAddr = 0;
            UInt32 tmpRegValue = 0;

            // Parsed as hex, as in otpStreamAddItem. iNVOption is sent as NVMEM_mem.
            tmpRegValue = Convert.ToUInt32(regValue, 16);
            tmpRegAddr = Convert.ToUInt32(regAddr, 16);

            nvmemAction = System.Convert.ToString(tmpRegAddr);
            tlvAddRspParam("NVMEM_address", nvmemAction);
            nvmemAction = System.Convert.ToString(tmpRegValue);
            tlvAddRspParam("NVMEM_value", nvmemAction);
            nvmemAction = System.Convert.ToString((UInt16)numBytes);
            tlvAddRspParam("NVMEM_size", nvmemAction);
            nvmemAction = System.Convert.ToString(iNVOption);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void PCIeDelItem(byte iNVOption, string regAddr, regPatchSize numBytes)
        {
            // Removes a list entry by address and size only; no value is sent.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(5);         // flash del_item from the list
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            UInt32 tmpRegAddr = 0;

            // Parsed as hex. iNVOption is sent as NVMEM_mem.
            tmpRegAddr = Convert.ToUInt32(regAddr, 16);

            nvmemAction = System.Convert.ToString(tmpRegAddr);
            tlvAddRspParam("NVMEM_address", nvmemAction);
            nvmemAction = System.Convert.ToString((UInt16)numBytes);
            tlvAddRspParam("NVMEM_size", nvmemAction);
            nvmemAction = System.Convert.ToString(iNVOption);                     // memory select
            tlvAddRspParam("NVMEM_mem", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void MacAddressGet(out string aiMAC_Address)
        {
            // Only NVMEM_actions is sent, with no memory selected. The MAC address comes back as
            // the whole reply string.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            aiMAC_Address = "";

            string nvmemAction = System.Convert.ToString(7);         // Get MAC Address
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();

            aiMAC_Address = tlvGetRspParam("");
        }

        public override void MacAddressSet(byte[] aiMAC_Address)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // Passes the byte array straight to tlvAddRspParam as NVMEM_MAC; nothing here checks
            // its length.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(6); // Set MAC Address
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            tlvAddRspParam("NVMEM_MAC", aiMAC_Address);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void DoChipReset(uint channel, QMSLPhone.Phone.WLAN_CHAIN_MASK txChainMask)
        {
            // Sends the ChipReset command with the channel converted to MHz, as elsewhere, and the
            // chain mask as txChain0.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            uint convertedChannel = channel;
            if (channel < 2000)
            {
                convertedChannel = (uint)getChanFreqMhz(channel);
            }

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_DUT_CONTROL_CLSSet_ChipReset);
            string chipReset = Convert.ToString(convertedChannel);
            tlvAddRspParam("channel", chipReset);
            chipReset = Convert.ToString((uint)txChainMask);
            tlvAddRspParam("txChain0", chipReset);
            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Get BD Address from OTP in big-endian
        /// </summary>
        /// <param name="aiBD_Address"></param>
        public void BDAddressGet(out byte[] aiBD_Address)
        {
            // Unlike the NVMEM methods, the BD address goes through dedicated phone calls rather
            // than a TLV command.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_GET_BD_ADDRESS_FROM_OTP(out aiBD_Address);
        }

        /// <summary>
        /// Set BD Address in OTP in big-endian
        /// </summary>
        /// <param name="aiBD_Address"></param>
        public void BDAddressSet(byte[] aiBD_Address)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SET_BD_ADDRESS_IN_OTP(aiBD_Address);
        }

        /// <summary>
        /// Get Regulatory Domain from OTP
        /// </summary>
        /// <param name="aiRegDmn"></param>
        public void regDomainGet(out int[] aiRegDmn)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(17);   // GET_OTP_REGDOMAIN from OTP
            tlvAddRspParam("NVMEM_actions", nvmemAction);
            phone.FTM_WLAN_TLV_Complete();

            // The reply is parsed as two hex values split by a comma. The first is read from index
            // 2 up to the comma, and the second from three characters past the comma to the end.
            // Example: "0x3A,0x10" gives 0x3A and 0x10. A reply with no comma throws
            // ArgumentOutOfRangeException, and a value above FF throws OverflowException.
            string regDomainValue = tlvGetRspParam("");
            aiRegDmn = new int[2];

            int commaPos = regDomainValue.IndexOf(",");
            aiRegDmn[0] = Byte.Parse(regDomainValue.Substring(2, commaPos - 2), System.Globalization.NumberStyles.HexNumber);
            aiRegDmn[1] = Byte.Parse(regDomainValue.Substring(commaPos + 3, regDomainValue.Length - commaPos - 3), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Set Regulatory Domain from OTP
        /// </summary>
        /// <param name="aiRegDmn"></param>
        public void regDomainSet(uint[] aiRegDmn)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            // Setting uses a dedicated call that takes a uint array, while regDomainGet uses an
            // nvmem TLV action and returns ints.
            phone.FTM_WLAN_Pritebex_SET_OTP_REG_DOMAIN(aiRegDmn);
        }

        /// <summary>
        /// Set PCIe config 
        /// </summary>
        public void pcieConfigSet(PcieConfigParam cfgParamID, uint cfgValue)
        {
            // These config getters and setters cast the enum id to uint and pass it straight to
            // the matching phone call, with no TLV command.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_SET_PCIe_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        /// <summary>
        /// Get PCIe config from OTP
        /// </summary>
        public void pcieConfigGet(PcieConfigParam cfgParamID, out uint cfgValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_GET_PCIe_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        /// <summary>
        /// Set TOP config 
        /// </summary>
        public void topConfigSet(TopConfigParam cfgParamID, uint cfgValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_SET_TOP_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        /// <summary>
        /// Get TOP config from OTP
        /// </summary>
        public void topConfigGet(TopConfigParam cfgParamID, out uint cfgValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_GET_TOP_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        /// <summary>
        /// Set BT config 
        /// </summary>
        public void BTConfigSet(BTConfigParam cfgParamID, uint cfgValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_SET_BT_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        /// <summary>
        /// Get BT config from OTP
        /// </summary>
        public void BTConfigGet(BTConfigParam cfgParamID, out uint cfgValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_GET_BT_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public override void DumpOtpToFile(string filename)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_DumpOTPToFile(filename);
        }

        public override void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            // results comes straight from the library call; nothing here interprets it.
            phone.FTM_WLAN_Pritebex_CompareOTPAgainstFile(filename, resultsFilename, out results);
        }

        /// <summary>
        /// NVMem/OTP related APIs
        /// API for conventional Device Configuration
        /// </summary>
        /// <param name="DevConfigName"></param>
        /// <param name="DevConfigValue"></param>
        public override void NVGetDevCfg(string DevConfigName, out string DevConfigValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // The request names no config: action 0 is sent on its own, and DevConfigName only
            // selects which reply field is returned.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(0);         // get value of the Device Config Name
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();

            DevConfigValue = tlvGetRspParam(DevConfigName);
        }

        public override void NVSetDevCfg(string DevConfigName, string DevConfigValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(1);         // set value of the Device Config Name
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            // Name and value are joined as name=value, so "X" and "5" become "X=5".
            string nvmemConfig = DevConfigName + "=" + DevConfigValue;
            tlvAddRspParam("NVMEM_DevConfig", nvmemConfig);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            // Writes one unit: NVMEM_size is fixed at 1, and the address and value are sent in
            // decimal.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(1);         //write on EEPROM/OTP/Flash
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            nvmemAction = System.Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", nvmemAction);          

            nvmemAction = System.Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", nvmemAction);

            Int32 iMemSize = 1;
            nvmemAction = System.Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", nvmemAction);

            nvmemAction = System.Convert.ToString(iMemValue);
            tlvAddRspParam("NVMEM_value", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();            
        }

        public override void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            // Unlike NVMemWrite, the size comes from the caller, and the value is returned as the
            // raw reply string rather than as a number.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_nvmem);
            string nvmemAction = System.Convert.ToString(0);         //read EEPROM/OTP
            tlvAddRspParam("NVMEM_actions", nvmemAction);

            nvmemAction = System.Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", nvmemAction);          

            nvmemAction = System.Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", nvmemAction);

            nvmemAction = System.Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", nvmemAction);

            phone.FTM_WLAN_TLV_Complete();

            iMemValue = tlvGetRspParam("");
        }

        /// <summary>
        /// Reg APIs
        /// </summary>
        /// <param name="regAddr"></param>
        /// <param name="regValue"></param>
        public void RegRead(UInt32 regAddr, out UInt32 regValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            string tlvParam = "";
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_rdReg);

            // Command parameters
            tlvParam = "0x" + string.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", tlvParam);

            phone.FTM_WLAN_TLV_Complete();

            regValue = tlvGetRspParamHexString("RegValue");
		}

        public void RegWrite(UInt32 regAddr, UInt32 regValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            string tlvParam = "";
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_wrReg);

            // Command parameters
            tlvParam = "0x" + string.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", tlvParam);
            // The address is sent as hex with 0x, but the value is plain decimal, so 0x03000005 is
            // sent as "50331653".
            tlvParam = string.Format("{0:D}", regValue);
            tlvAddRspParam("RegValue", tlvParam);

            phone.FTM_WLAN_TLV_Complete();
        }

        public void FieldRead(string fieldName, out UInt32 fieldValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // Fields are addressed by name rather than by register address, and the value comes
            // back through the same hex parser that RegRead uses.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_rdFld);
            // Command parameters
            tlvAddRspParam("FieldName", fieldName);
            phone.FTM_WLAN_TLV_Complete();

            fieldValue = tlvGetRspParamHexString("FieldValue");
        }

        public void FieldWrite(string fieldName, UInt32 fieldValue)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            string tlvParam = "";
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_wrFld);
            // Command parameters
            tlvAddRspParam("FieldName", fieldName);
            // As in RegWrite, the value is sent in decimal.
            tlvParam = string.Format("{0:D}", fieldValue);
            tlvAddRspParam("FieldValue", tlvParam);

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void StickyClear(string regField)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // The field name is sent as ASCII bytes with no terminating zero added, unlike
            // SendNartCmd, which appends one.
            phone.FTM_WLAN_QCA_StickyClear(Encoding.ASCII.GetBytes(regField));
        }

        public override void StickyWrite(string regField, UInt32 regValue, int prePost)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            prePost = 1;

            phone.FTM_WLAN_QCA_StickyWrite(Encoding.ASCII.GetBytes(regField), regValue, prePost);
        }

        public override uint GainTblSweepFileSet(string GTblFName)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            string tlvParam = "";
            uint gtblSize = 0;

            // Sends the file name and returns the GainTableSweepSize reply as a uint. An empty or
            // non-numeric reply makes ToUInt32 throw.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_GainTableSweepFile);

            // Command parameters
            tlvAddRspParam("GainTableSweepFile", GTblFName);

            phone.FTM_WLAN_TLV_Complete();

            tlvParam = tlvGetRspParam("GainTableSweepSize");
            gtblSize = System.Convert.ToUInt32(tlvParam);

            return gtblSize;
        }

        public override void GainTblSweepRun(uint GTblIdx)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            // Nothing here checks GTblIdx against the size returned by GainTblSweepFileSet.
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_GainTableSweepIndex);

            // Command parameters
            tlvAddRspParam("GainTableSweepIndex", System.Convert.ToString(GTblIdx));

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void setBTWifiMode(bool toWifi)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;

            string tlvParam = "";
            
            // Read-modify-write of one register. It reads with RegRead, clears bits 25 and 24,
            // sets them to 11 for WiFi or 01 for BT, and writes back with the same wrReg command
            // RegWrite builds. Example: a read of 0x02000005 becomes 0x03000005 for WiFi and
            // 0x01000005 for BT, and all other bits are kept.
            UInt32 WIFI_BT_pinctrlReg   = 0xF2A4;
            UInt32 WIFI_BT_pinctrl      = 0;

            UInt32 WIFI_BT_bmask        = 0xfcffffff;  // clear bits [25:24]
            UInt32 BT_WIFI_pinctrl      = 0x1000000;   // BT: bit[24]
            UInt32 WIFI_pinctrl         = 0x3000000;   // WIFI: bits[25:24]

            RegRead(WIFI_BT_pinctrlReg, out WIFI_BT_pinctrl);
            if (toWifi)
            {
                WIFI_BT_pinctrl = (WIFI_BT_pinctrl & WIFI_BT_bmask) | WIFI_pinctrl;
            }
            else
            {
                WIFI_BT_pinctrl = (WIFI_BT_pinctrl & WIFI_BT_bmask) | BT_WIFI_pinctrl;
            }
            phone.FTM_WLAN_TLV_Create((byte)QMSLPhone.Phone.TestClassID.FTM_WLAN_PRITEBEX_CID_CLSSet_wrReg);
            // Command parameters
            tlvParam = "0x" + string.Format("{0:X}", WIFI_BT_pinctrlReg);
            tlvAddRspParam("RegAddr", tlvParam);
            tlvParam = string.Format("{0:D}", WIFI_BT_pinctrl);
            tlvAddRspParam("RegValue", tlvParam);

            phone.FTM_WLAN_TLV_Complete();
        }


        /// <summary>
        /// Disconnect from the QDAT Server
        /// </summary>
       public void Disconnect()
        {
            // The unload is sent first, while the server connection is still open.
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_UNLoadDUT();
            phone.DisconnectServer(); //disconnect from QDAT server
        }

        public void SendNartCmd(string nartCommand, out string nartResponse0, out string nartResponse1)
        {
            QMSLPhone.Phone phone = QMSLPhone.Phone.PhoneInstance;
            // Each response buffer is 512 KiB, that is 524,288 bytes.
            uint nartResponseLen = 512 * 1024;
            byte[] nartResp0 = new byte[nartResponseLen];
            byte[] nartResp1 = new byte[nartResponseLen];
            // The command is sent as ASCII with a '\0' appended. Encoding.ASCII turns any
            // non-ASCII character into '?'.
            byte[] cmd = System.Text.Encoding.ASCII.GetBytes(nartCommand + '\0');
            phone.FTM_WLAN_SendNartCmd(cmd, nartResp0, nartResp1);

            // GetString decodes the whole buffer, so each returned string is 524,288 characters
            // long, with '\0' characters after the reply text. Callers that want only the text
            // must trim them.
            nartResponse0 = System.Text.Encoding.ASCII.GetString(nartResp0);
            nartResponse1 = System.Text.Encoding.ASCII.GetString(nartResp1);
        }
        #endregion Member Functions
    } // class DUT_AR93xx
} //namespace RALNOZA.CTE.WlanDutControl
