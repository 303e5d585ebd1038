/*
 * Drives a WLAN test device through the shared Phone object by sending named-parameter commands
 * and reading named fields back from each reply. Every method fetches Phone.PhoneInstance, opens a
 * command, adds parameters, completes it, and then reads the reply, checking a status or echoed id
 * where the method requires one. Transmit setup runs SetUpTxDetail → setUpTxDetail →
 * setUpTxDetailCommon, which records the request in txSettings, turns transmission off and builds
 * the command that setUpTxDetail then sends. StopDutTx, ResumeDutTx and SetTxPower all work from
 * txSettings. SetUpListMode sends an init command and then a segment table, and ListModeGo starts
 * the list with per-segment on and off times.
 */
using System;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.TestResource;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CTE.WLANTestSuite;


using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public partial class DUT_QC6180 : DutCommon, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Last transmit request, filled by setUpTxDetailCommon and read by StopDutTx, ResumeDutTx
        /// and SetTxPower; until a first setup call it holds whatever a new DutTxDetailSettings
        /// starts with.
        /// </summary>
        private DutTxDetailSettings txSettings = new DutTxDetailSettings();
        int mCLPC_sensitivePDADC = 200;
        public uint aMpdu = 1;

        /// <summary>
        /// Binds this object and the shared Phone instance to the same WLAN id, so later commands
        /// from any method go to that device; the calibration scheme is fixed to CFG_NV here.
        /// </summary>
        public DUT_QC6180(int wlanId)
        {
            WlanID = wlanId;
            Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;
            mCalScheme = Phone.WLAN_CAL_SCHEME.CFG_NV;
        }

        /// <summary>
        /// Forwards the instance number straight to the phone; nothing is stored on this object.
        /// </summary>
        public override void SetInstance(uint instance)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_SetInstance(instance);
        }

        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            Phone phone = Phone.PhoneInstance;
            // The callback is registered before the timeout and the load, so it is in place while
            // the load runs; keeping the delegate in a field holds it reachable for the life of
            // this object rather than only for this call.
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(asyncQmslMsgCB);
            phone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);
            phone.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            phone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);
        }

        /// <summary>
        /// Sends one query for the given phy, node and mac id and unpacks each field of the reply
        /// into the out parameters; it returns true whenever it reaches the end, while a field that
        /// fails to convert throws from Convert instead.
        /// </summary>
        public override bool q5_macRxStats(byte phyid, byte nodeid, byte macid,
            out uint data_msdus_cnt, out uint data_mpdus_cnt, out uint uplink_data_msdus_cnt, out uint[] uplink_data_msdus_user_cnt,
            out uint uplink_qos_null_data_mpdus_cnt, out uint[] uplink_qos_null_data_mpdus_user_cnt, out uint uplink_mgmt_mpdus_cnt,
            out uint[] uplink_mgmt_mpdus_assoc_req_user_cnt, out uint non_data_msdus_cnt, out uint non_data_mpdus_cnt,
            out uint rx_ovfl_errs, out uint tkip_mic_errs, out uint decrypt_errs, out uint fcs_errs, out uint mpdu_errs,
            out uint[] preamble_type_stats, out uint rssicombppdu, out uint rssicomb, out uint rssicombreset,
            out uint mpdu_cnt, out uint ampdu_cnt, out uint filter_in_cnt, out uint filter_out_cnt, out uint overflow_cnt,
            out uint fcs_fail_cnt, out uint beacon_pkt_cnt, out uint ofdm_pkt_cnt, out uint cck_pkt_cnt, out uint sample_cnt,
            out uint cbf_received, out uint checksum_fail_cnt, out ushort msdu_length_rxstats, out byte status,
            out byte ast_index_not_found, out byte ast_index_timeout, out byte nsts_rxstats, out byte stbc_rxstats,
            out byte encrypted_rxstats, out byte ldpc_rxstats, out byte txbf_vht_rxstats, out byte txbf_he_rxstats,
            out byte control_packet, out uint[] mcs_rxstats, out uint[] encrypt_type_rxstats, out uint[] key_id_rxstats,
            out uint[] tid_rxstats, out uint[] bw_rxstats, out uint[] trigger_type, out uint[] pream_rxstats,
            out uint[] sgi_rxstats, out uint[] nss_rxstats, out byte classify_match)
        {
            Phone phone = Phone.PhoneInstance;

            // Request parameters are added as decimal strings between opening and completing the
            // command; reply fields can only be read after CompleteQ5 returns.
            phone.FTM_WLAN_TLV2_CreateQ5(30075);
            tlv2AddRspParamQ5("phyid", Convert.ToString(phyid));
            tlv2AddRspParamQ5("nodeid", Convert.ToString(nodeid));
            tlv2AddRspParamQ5("macid", Convert.ToString(macid));
            phone.FTM_WLAN_TLV2_CompleteQ5();

            // Each scalar is read by name and parsed by Convert, so a value too large for the
            // target type, for example above 255 for the byte fields, throws OverflowException.
            data_msdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("data_msdus_cnt"));
            data_mpdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("data_mpdus_cnt"));
            uplink_data_msdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("uplink_data_msdus_cnt"));
            // Array fields are read as raw 32-bit words, and the count given here fixes how many
            // are taken, e.g. 4 words from 16 bytes.
            uplink_data_msdus_user_cnt = getRspParamArrayQ5("uplink_data_msdus_user_cnt", 4);
            uplink_qos_null_data_mpdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("uplink_qos_null_data_mpdus_cnt"));
            uplink_qos_null_data_mpdus_user_cnt = getRspParamArrayQ5("uplink_qos_null_data_mpdus_user_cnt", 4);
            uplink_mgmt_mpdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("uplink_mgmt_mpdus_cnt"));
            uplink_mgmt_mpdus_assoc_req_user_cnt = getRspParamArrayQ5("uplink_mgmt_mpdus_assoc_req_user_cnt", 4);
            non_data_msdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("non_data_msdus_cnt"));
            non_data_mpdus_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("non_data_mpdus_cnt"));
            rx_ovfl_errs = Convert.ToUInt32(tlv2GetRspParamQ5("rx_ovfl_errs"));
            tkip_mic_errs = Convert.ToUInt32(tlv2GetRspParamQ5("tkip_mic_errs"));
            decrypt_errs = Convert.ToUInt32(tlv2GetRspParamQ5("decrypt_errs"));
            fcs_errs = Convert.ToUInt32(tlv2GetRspParamQ5("fcs_errs"));
            mpdu_errs = Convert.ToUInt32(tlv2GetRspParamQ5("mpdu_errs"));
            preamble_type_stats = getRspParamArrayQ5("preamble_type_stats", 4);
            rssicombppdu = Convert.ToUInt32(tlv2GetRspParamQ5("rssicombppdu"));
            rssicomb = Convert.ToUInt32(tlv2GetRspParamQ5("rssicomb"));
            rssicombreset = Convert.ToUInt32(tlv2GetRspParamQ5("rssicombreset"));
            mpdu_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("mpdu_cnt"));
            ampdu_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("ampdu_cnt"));
            filter_in_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("filter_in_cnt"));
            filter_out_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("filter_out_cnt"));
            overflow_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("overflow_cnt"));
            fcs_fail_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("fcs_fail_cnt"));
            beacon_pkt_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("beacon_pkt_cnt"));
            ofdm_pkt_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("ofdm_pkt_cnt"));
            cck_pkt_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("cck_pkt_cnt"));
            sample_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("sample_cnt"));
            cbf_received = Convert.ToUInt32(tlv2GetRspParamQ5("cbf_received"));
            checksum_fail_cnt = Convert.ToUInt32(tlv2GetRspParamQ5("checksum_fail_cnt"));
            msdu_length_rxstats = Convert.ToUInt16(tlv2GetRspParamQ5("msdu_length_rxstats"));
            status = Convert.ToByte(tlv2GetRspParamQ5("status"));
            ast_index_not_found = Convert.ToByte(tlv2GetRspParamQ5("ast_index_not_found"));
            ast_index_timeout = Convert.ToByte(tlv2GetRspParamQ5("ast_index_timeout"));
            nsts_rxstats = Convert.ToByte(tlv2GetRspParamQ5("nsts_rxstats"));
            stbc_rxstats = Convert.ToByte(tlv2GetRspParamQ5("stbc_rxstats"));
            encrypted_rxstats = Convert.ToByte(tlv2GetRspParamQ5("encrypted_rxstats"));
            ldpc_rxstats = Convert.ToByte(tlv2GetRspParamQ5("ldpc_rxstats"));
            txbf_vht_rxstats = Convert.ToByte(tlv2GetRspParamQ5("txbf_vht_rxstats"));
            txbf_he_rxstats = Convert.ToByte(tlv2GetRspParamQ5("txbf_he_rxstats"));
            control_packet = Convert.ToByte(tlv2GetRspParamQ5("control_packet"));
            // Array lengths differ per field (16, 12, 4, 16, 4, 10, 6, 10, 10 from here on); a
            // change in the reply layout needs the matching count changed here too.
            mcs_rxstats = getRspParamArrayQ5("mcs_rxstats", 16);
            encrypt_type_rxstats = getRspParamArrayQ5("encrypt_type_rxstats", 12);
            key_id_rxstats = getRspParamArrayQ5("key_id_rxstats", 4);
            tid_rxstats = getRspParamArrayQ5("tid_rxstats", 16);
            bw_rxstats = getRspParamArrayQ5("bw_rxstats", 4);
            trigger_type = getRspParamArrayQ5("trigger_type", 10);
            pream_rxstats = getRspParamArrayQ5("pream_rxstats", 6);
            sgi_rxstats = getRspParamArrayQ5("sgi_rxstats", 10);
            nss_rxstats = getRspParamArrayQ5("nss_rxstats", 10);
            classify_match = Convert.ToByte(tlv2GetRspParamQ5("classify_match"));
            return true;
        }

        // Reads a response parameter that holds an array of 32-bit values
        private uint[] getRspParamArrayQ5(string paramName, int count)
        {
            Phone phone = Phone.PhoneInstance;
            uint[] values = new uint[count];
            // The buffer is sized count × 4 bytes, e.g. count 16 gives 64 bytes, and the phone
            // call writes the reply into it; bytes it does not write stay zero because the array
            // is new.
            byte[] rawData = new byte[count * sizeof(uint)];
            byte[] name = Encoding.ASCII.GetBytes(paramName);
            phone.FTM_WLAN_TLV2_GetRspParamQ5(name, rawData);
            // Buffer.BlockCopy reinterprets the bytes as uints in the machine's byte order, so
            // bytes 0–3 become values[0], bytes 4–7 values[1], and so on.
            Buffer.BlockCopy(rawData, 0, values, 0, rawData.Length);
            return values;
        }

        #region IWlanTxCal methods

        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard,
                    TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode,
                    ushort payloadSize, int txChain)
        {
            // Always throws, whatever the arguments; transmit must be set up through SetUpTxDetail
            // instead.
            throw new WLANCustomException("WCN39xx doesn't support SetupTx, please use SetUpTxDetail");
        }

        /// <summary>
        /// Sends the list-mode init command, then one channel-list command whose parameters are
        /// parallel arrays with one entry per ListWlanParams item, and returns the HWcalTime the
        /// device reports.
        /// </summary>
        public override int SetUpListMode()
        {
            Phone phone = Phone.PhoneInstance;
            string rspStatus = "OK";
            int i = 0;
            int hwCalTime = 0;

            // Any failure, including a non-zero status, is logged and then passed on to the
            // caller.
            try
            {
                int nSegment = 3;
                // ListWlanParamsPhoneEnum is indexed with this same count below, so both shared
                // lists need at least this many entries or indexing throws.
                nSegment = WlanTestSharedInfo.ListWlanParams.Count;

                byte[] bTmpArray = new byte[nSegment];
                ushort[] uTmpArray = new ushort[nSegment];

                // start list mode with LMTXINIT
                phone.FTM_WLAN_TLV2_Create(QCN_WLAN_TX_TLV_MAPPING(CMDID_LMTXINIT));
                phone.FTM_WLAN_TLV2_Complete();
                rspStatus = tlv2GetRspParam("Status");
                // The status must be exactly the string "0"; any other text ends the call before
                // the channel list is sent.
                if (rspStatus != "0")
                {
                    throw new WLANCustomException("SetUpListMode--LMTXINIT rspStatus:" + rspStatus);
                }
                logMessage("SetUpListMode--LMTXINIT Done!");

                phone.FTM_WLAN_TLV2_Create(QCN_WLAN_TX_TLV_MAPPING(CMDID_LMCHANNELLIST));

                // flag and ItemNum go as text; ItemNum equals the length of every array added
                // below.
                rspStatus = "1";
                tlv2AddRspParam("flag", rspStatus);
                rspStatus = nSegment.ToString();
                tlv2AddRspParam("ItemNum", rspStatus);

                for (i = 0; i < nSegment; i++)
                {
                    // Power is sent in 0.5 dBm units in one byte, e.g. 15.5 → 31; the cast drops
                    // fractions, so 15.3 → 30.6 → 30.
                    bTmpArray[i] = (byte)(WlanTestSharedInfo.ListWlanParams[i].PowerDbm * 2);
                }
                tlv2AddRspParam("Power", bTmpArray, nSegment);
                for (i = 0; i < nSegment; i++)
                {
                    bTmpArray[i] = (byte)(WlanTestSharedInfo.ListWlanParams[i].PortMask);
                }
                tlv2AddRspParam("chainMask", bTmpArray, nSegment);
                for (i = 0; i < nSegment; i++)
                {
                    // Hz to MHz with truncation, e.g. 2412000000 Hz → 2412.0 → 2412; the result
                    // has to fit a ushort, that is at most 65535 MHz.
                    uTmpArray[i] = (ushort)(WlanTestSharedInfo.ListWlanParams[i].ChFreqHz / 1000000.0);
                }
                tlv2AddRspParam("Freq", uTmpArray, nSegment);
                for (i = 0; i < nSegment; i++)
                {
                    // The second frequency uses the same conversion, so a ChFreqHz2 of 0 Hz is
                    // sent as 0.
                    uTmpArray[i] = (ushort)(WlanTestSharedInfo.ListWlanParams[i].ChFreqHz2 / 1000000.0);
                }
                tlv2AddRspParam("Freq2", uTmpArray, nSegment);
                for (i = 0; i < nSegment; i++)
                {
                    // Convert rates to QCN_WLAN_rate_enum_VALUE
                    Phone.TCMD_WLAN_MODE dampy;
                    // Rates are taken from the PhoneEnum list, not ListWlanParams; getTLVdataRate
                    // maps each to the index the command expects, and the mode it also returns is
                    // discarded.
                    Phone.WLAN_DataRate x = WlanTestSharedInfo.ListWlanParamsPhoneEnum[i].DataRate;
                    Phone.WLAN_tlvDataRate rateIndex = getTLVdataRate(x, true, out dampy);
                    uTmpArray[i] = (ushort)rateIndex;
                }
                tlv2AddRspParam("rateIndex", uTmpArray, nSegment);
                for (i = 0; i < nSegment; i++)
                {
                    // The channel-bonding state is sent as its raw enum value in one byte.
                    bTmpArray[i] = (byte)WlanTestSharedInfo.ListWlanParamsPhoneEnum[i].CbState;
                }
                tlv2AddRspParam("cbState", bTmpArray, nSegment);
                // Completing sends the whole table at once; Status and HWcalTime can be read only
                // after this.
                phone.FTM_WLAN_TLV2_Complete();
                rspStatus = tlv2GetRspParam("Status");
                if (rspStatus != "0")
                {
                    throw new WLANCustomException("SetUpListMode--LMCHANNELLIST rspStatus:" + rspStatus);
                }
                // HWcalTime is parsed as a 16-bit signed value, so a reply above 32767 throws and
                // the error reaches the caller.
                rspStatus = tlv2GetRspParam("HWcalTime");
                hwCalTime = Convert.ToInt16(rspStatus);
                logMessage("SetUpListMode--LMCHANNELLIST Done! HWcalTime:" + rspStatus);
            }
            catch (System.Exception ex)
            {
                logMessage(ex.Message);
                QTALogMgr.Error(ex.Message);
                throw;
            }
            return hwCalTime;
        }

        /// <summary>
        /// Sends a single command with cmdID "0" and requires the reply both to echo that cmdID and
        /// to carry a status of "0"; the log text calls this step LMQUERY.
        /// </summary>
        public override void SetUpListModeOPC()
        {
            Phone phone = Phone.PhoneInstance;
            string rspStatus = "OK";

            try
            {
                phone.FTM_WLAN_TLV2_Create(176);

                string cmdID = "0";
                tlv2AddRspParam("cmdID", cmdID);
                phone.FTM_WLAN_TLV2_Complete();
                rspStatus = tlv2GetRspParam("cmdID");
                if (rspStatus != cmdID)
                {
                    throw new WLANCustomException("SetUpListMode--LMQUERY rspCmdID:" + rspStatus + " not matches with send CmdID:" + cmdID);
                }

                rspStatus = tlv2GetRspParam("Status");
                if (rspStatus != "0")
                {
                    throw new WLANCustomException("SetUpListMode--LMQUERY rspStatus:" + rspStatus);
                }
                logMessage("SetUpListMode--LMQUERY Done!");
                // The 500 ms wait happens only after a successful reply; any failure throws before
                // reaching it.
                System.Threading.Thread.Sleep(500);
            }
            catch (System.Exception ex)
            {
                logMessage(ex.Message);
                QTALogMgr.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// TimeOn covers offset plus measurement, and TimeOff is the rest of each segment, e.g.
        /// offset 2, duration 8 and segment 20 give TimeOn 10 and TimeOff 10.
        /// </summary>
        public override void ListModeGo(int measurementOffsetMsec, int measurementDurationMsec, int segmentDurationMsec)
        {
            Phone phone = Phone.PhoneInstance;
            string rspStatus = "OK";

            try
            {
                phone.FTM_WLAN_TLV2_Create(174);

                string cmdID = "0";
                tlv2AddRspParam("cmdID", cmdID);
                int TimeOn, TimeOff;
                TimeOn = measurementOffsetMsec + measurementDurationMsec;
                // There is no range check, so a segment shorter than offset plus duration makes
                // TimeOff negative and it is sent as such, e.g. 2 + 8 with a 7 ms segment gives
                // −3.
                TimeOff = segmentDurationMsec - TimeOn;
                rspStatus = TimeOn.ToString();
                tlv2AddRspParam("TimeOn", rspStatus);
                rspStatus = TimeOff.ToString();
                tlv2AddRspParam("TimeOff", rspStatus);
                phone.FTM_WLAN_TLV2_Complete();
                // The echoed cmdID is checked first, so a mismatched reply fails before its Status
                // is looked at.
                rspStatus = tlv2GetRspParam("cmdID");
                if (rspStatus != cmdID)
                {
                    throw new WLANCustomException("SetUpListMode--LMGO rspCmdID:" + rspStatus + " not matches with send CmdID:" + cmdID);
                }

                rspStatus = tlv2GetRspParam("Status");
                if (rspStatus != "0")
                {
                    throw new WLANCustomException("SetUpListMode--LMGO rspStatus:" + rspStatus);
                }
                // The TimeOn and TimeOff read back are only logged, never compared with what was
                // sent.
                rspStatus = tlv2GetRspParam("TimeOn");
                logMessage("SetUpListMode--LMGO timeOn:" + rspStatus);
                rspStatus = tlv2GetRspParam("TimeOff");
                logMessage("SetUpListMode--LMGO TimeOff:" + rspStatus);

                logMessage("SetUpListMode Done!");
            }
            catch (System.Exception ex)
            {
                logMessage(ex.Message);
                QTALogMgr.Error(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Keeps the last transmit request so StopDutTx, ResumeDutTx and SetTxPower can replay it;
        /// HC_Enable and scramblerDisable are not passed here, so setUpTxDetailCommon stores them
        /// right after.
        /// </summary>
        void SaveTxSettings(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
                                  TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask,
                                  double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation,
                                  DPDSetting dpdMode, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN)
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
            txSettings.ifs = ifs;
            txSettings.dutyCycle = dutyCycle;
            txSettings.nPattern = nPattern;
            txSettings.pattern = pattern;
            txSettings.broadcastMode = broadcastMode;
            txSettings.nPacket = nPacket;
            txSettings.iAIFSN = iAIFSN;
        }

        /// <summary>
        /// Records the request, turns transmission off, converts the channels, opens command 1 and
        /// adds its parameters, but leaves it uncompleted; the caller sends it with
        /// FTM_WLAN_TLV2_Complete, so anything added in between lands in the same command.
        /// </summary>
        void setUpTxDetailCommon(
            uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
            TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask,
            double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation,
            DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN,
            bool scramblerDisable)
        {
            Phone phone = Phone.PhoneInstance;

            SaveTxSettings(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask,
                            powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation,
                            dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN);
            txSettings.HC_Enable = HC_Enable;
            txSettings.scramblerDisable = scramblerDisable;

            // TurnOffTX runs before the new command is built, so each setup and each replay first
            // stops transmission on the given channel and chain mask.
            TurnOffTX(channel, txChainMask);

            // Transmit mode, pack_ID=0x01
            string strarr;
            // Values below 2000 are treated as channel numbers and turned into MHz by
            // getChanFreqMhz; values of 2000 and above are taken as MHz already, e.g. 5180 passes
            // through unchanged.
            uint txFreqMhz = channel;
            if (channel < 2000)
                txFreqMhz = (uint)getChanFreqMhz(channel);
            uint txFreqMhz2 = channel2;
            if (channel2 < 2000)
                txFreqMhz2 = (uint)getChanFreqMhz(channel2);

            phone.FTM_WLAN_TLV2_Create(1);

            // A 40 MHz upper or lower setting is sent as a bandwidth value, and cbState is then
            // reset to 0, so SetUpTxDefault2 receives 0 rather than the 40 MHz state; every other
            // state is passed on unchanged with bandwidth "0".
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_C_CB_40MHz_HI)
            {
                strarr = Convert.ToString(50u);
                tlv2AddRspParam("bandwidth", strarr);
                cbState = 0;
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_C_CB_40MHz_LO)
            {
                strarr = Convert.ToString(51u);
                tlv2AddRspParam("bandwidth", strarr);
                cbState = 0;
            }
            else
                tlv2AddRspParam("bandwidth", "0");

            // Called while the command is still open and given MHz values rather than channel
            // numbers; its last argument is false here.
            SetUpTxDefault2((uint)txFreqMhz, (uint)txFreqMhz2, cbState, rate, txMode, txChainMask,
                payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern,
                broadcastMode, nPacket, iAIFSN, scramblerDisable, false);

            strarr = Convert.ToString(dutyCycle);
            tlv2AddRspParam("dutyCycle", strarr);

            // Both forced-gain modes send tpcm 4 with gain index, DAC gain and PA setting; auto
            // sends tpcm 5 alone; the OLPC, CLPC and SCPC forced modes send tpcm 0 with powerLevel
            // as txPower0.
            if ((pwrMode == TxPowerMode.ForcedDesiredGain) || (pwrMode == TxPowerMode.ForcedGLUTIndex))
            {
                strarr = Convert.ToString(4u);
                tlv2AddRspParam("tpcm", strarr);
                strarr = Convert.ToString(gain);
                tlv2AddRspParam("gainIdx", strarr);

                strarr = Convert.ToString(digitalGain);
                tlv2AddRspParam("dacGain", strarr);
                strarr = Convert.ToString(PASetting);
                tlv2AddRspParam("paConfig", strarr);
            }
            else if (pwrMode == TxPowerMode.ForcedGLUTIndex)
            {
                strarr = Convert.ToString(6u);
                tlv2AddRspParam("tpcm", strarr);
                strarr = Convert.ToString(gain);
                tlv2AddRspParam("gainIdx", strarr);
            }
            else if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                strarr = Convert.ToString(5u);
                tlv2AddRspParam("tpcm", strarr);
            }
            else if ((pwrMode == TxPowerMode.TxPowerForce_OLPC) || (pwrMode == TxPowerMode.TxPowerForce_CLPC) || (pwrMode == TxPowerMode.TxPowerForce_SCPC))
            {
                strarr = Convert.ToString(0u);
                tlv2AddRspParam("tpcm", strarr);
                strarr = Convert.ToString(powerLevel);
                tlv2AddRspParam("txPower0", strarr);
            }
            else throw new WLANCustomException("WCN39xx doesn't support selected pwrMode");
        }

        /// <summary>
        /// Builds the command through setUpTxDetailCommon and then completes it, which sends it to
        /// the device; each transmit setup and replay in this file goes through here.
        /// </summary>
        public void setUpTxDetail(
            uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
            TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask,
            double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation,
            DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN,
            bool scramblerDisable)
        {
            Phone phone = Phone.PhoneInstance;

            setUpTxDetailCommon(
                        channel, channel2, cbState, rate,
                        pwrMode, txMode, txChainMask,
                        powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation,
                        dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN,
                        scramblerDisable);
            phone.FTM_WLAN_TLV2_Complete();
        }


        public override void StopDutTx()
        {
            // Uses the channel and chain mask of the last setup and leaves txSettings untouched,
            // so ResumeDutTx can restart the same transmission.
            TurnOffTX(txSettings.channel, txSettings.txChainMask);
        }

        public override void ResumeDutTx()
        {
            // Replays the whole saved request; because setUpTxDetailCommon saves its arguments
            // again, the replay leaves txSettings as it was.
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState,
                        txSettings.rate,
                        txSettings.pwrMode, txSettings.txMode, txSettings.txChainMask,
                        txSettings.powerLevel, txSettings.gain, txSettings.digitalGain, txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard,
                        txSettings.ldpcRate, txSettings.bSTBCmode, txSettings.aggregation, txSettings.dpdMode, txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle,
                        txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
         }

        /// <summary>
        /// Stores the new level and replays the saved request, which turns transmission off and on
        /// again; powerLevel is sent only in the OLPC, CLPC and SCPC modes, so in any other mode
        /// only the stored value changes.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            txSettings.powerLevel = powerLevel;
            setUpTxDetail(txSettings.channel, txSettings.channel2, txSettings.cbState,
                        txSettings.rate,
                        txSettings.pwrMode, txSettings.txMode, txSettings.txChainMask,
                        txSettings.powerLevel, txSettings.gain, txSettings.digitalGain, txSettings.PASetting, txSettings.payLoadSize, txSettings.short11b_nGuard,
                        txSettings.ldpcRate, txSettings.bSTBCmode, txSettings.aggregation, txSettings.dpdMode, txSettings.HC_Enable, txSettings.ifs, txSettings.dutyCycle,
                        txSettings.nPattern, txSettings.pattern, txSettings.broadcastMode, txSettings.nPacket, txSettings.iAIFSN, txSettings.scramblerDisable);
        }

        public override void SetUpTxDetail(
            uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
            TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask,
            double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation,
            DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN,
            bool scramblerDisable, out double txPower)
        {
            // Reports the requested level unless auto mode replaces it below with the device's
            // target.
            txPower = powerLevel;
            setUpTxDetail(
                    channel, channel2, cbState, rate,
                    pwrMode, txMode, txChainMask,
                    powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation,
                    dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN,
                    scramblerDisable);

            // In auto mode the target is read for the same frequency, with channel numbers below
            // 2000 converted as in setup, and the rate's enum value; the reading is in half units,
            // e.g. 34 → 17.0.
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                uint txPowerRb;
                uint tgtFreq = channel;
                if (channel < 2000)
                    tgtFreq = (uint)getChanFreqMhz(channel);
                GetTgtPwr(tgtFreq, (uint)rate, 0, PHYID, out txPowerRb);
                txPower = txPowerRb / 2.0;
            }
        }
        #endregion
    }
}
