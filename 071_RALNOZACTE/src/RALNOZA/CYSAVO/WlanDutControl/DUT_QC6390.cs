using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TestResource;
using System;
using System.Threading;
using System.Text;
using QC.QMSLPhone;
using RALNOZA.CYSAVO.WLANTestSuite;
using System.IO;
using System.Diagnostics;
using RALNOZA.TILib.InterfaceDefinitions;

using RALNOZA.CTE.WlanDutControl;

namespace RALNOZA.CYSAVO.WlanDutControl
{
    public class DUT_QC6390 : DUT_IPQ807x, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Holds the wlanId passed to the constructor.
        /// </summary>
        protected int ap;
        private Phone.WLAN_UniversalPhyID PHYID;

        private DutTxDetailSettings2 txSettings2 = new DutTxDetailSettings2();
        double m_SamplingFrequency = 60e3;

        /// <summary>
        /// Message type sent repeatedly by AdcCapture2 to fetch each chunk of captured data after
        /// the capture request has started the capture.
        /// </summary>
        private const byte TLV_TYPE_QUERY_TX_DUMP_BUFFER = 182;

        /// <summary>
        /// Points the process-wide Phone instance at this wlanId and selects calibration scheme
        /// SCHEME5. Every later request built through Phone.PhoneInstance goes to this device until
        /// another instance changes WlanId.
        /// </summary>
        public DUT_QC6390(int wlanId)
            : base(wlanId)
        {
            ap = wlanId;

            Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;

            mCalScheme = Phone.WLAN_CAL_SCHEME.SCHEME5;
        }



        /// <summary>
        /// Status values from the dump-buffer response. AdcCapture2 keeps requesting chunks while
        /// the status is MORE_DATA and stops on any other value, including OK.
        /// </summary>
        public enum DBGDUMP
        {
            OK = 0x0,
            MORE_DATA = 0x50,
        }

        /// <summary>
        /// Sends a target-power query and returns a two-element array. Index 0 comes from the
        /// response field tgtPwr and index 1 from perChainTgtpwr1. A raw value of 0xFF becomes 0,
        /// and any other raw value is divided by 4. The call is self-contained: it creates, fills
        /// and completes its own request before reading the response.
        /// </summary>
        public override void GetTgtPwr2PerChain(uint phyId, uint freq, uint rate, uint rateBw, uint nss, uint ppduType, out double[] tgtPwr)
        {
            Phone phone = Phone.PhoneInstance;
            string strParam;
            uint tmpVal;
            tgtPwr = new double[2];
            #region fts_ftm.h file
            /*typedef struct _raw_message_query_tgt_pwr2
            {
                QMIFtmMessage_Header message_header;

                uint16 TLV_type;
                uint16 TLV_length;
                uint8  phyId;        // zero based phy id
                uint32 freq;          // carrier center frequency in MHz
                uint8  userMode;     // SU: WLAN_USER_MODE_SU; MU: WLAN_USER_MODE_MU
                uint8  rateBit;      // WLAN_DATA_RATE_BITS_11N_MCS0 (valid only for SU. MU determines its own mcs based on its allocation)
                uint8  rateBw;       // WLAN_RATE_BW_20MHz (For SU, this param is a copy of TLV2_SET_TX_DETAIL_RATEBW param.
                                     // For MU, this param is the maxBW of BIG)
                                     // For OFDMA, this parameter refers to the total tone count i.e. sum of all RUs)
                uint8  nss;          // (valid only for SU. MU determines its own nss based on its allocation)
                uint8  ppduType;     // SU: WLAN_PPDU_TYPE_SU; MU: WLAN_PPDU_TYPE_MU; OFDMA: WLAN_PPDU_TYPE_OFDMA
            } _raw_message_query_tgt_pwr2;*/
            phone.FTM_WLAN_TLV2_Create((uint)Phone.MsgReqID.TLV_TYPE_QUERY_TGT_PWR2);
            // Each value is converted to a decimal string and added under a field name. All adds
            // must fall between FTM_WLAN_TLV2_Create and FTM_WLAN_TLV2_Complete, or they do not
            // belong to this request.
            strParam = Convert.ToString(phyId);
            tlv2AddRspParam("phyId", strParam);

            strParam = Convert.ToString(freq);
            tlv2AddRspParam("freq", strParam);

            // User mode is always SU, whatever ppduType the caller passes.
            strParam = Convert.ToString((uint)Phone.WLAN_UserMode.WLAN_USER_MODE_SU); // Assuming SU
            tlv2AddRspParam("userMode", strParam);

            strParam = Convert.ToString(rate); // in this mode rate doesnt matter.,for safety passing rate which has to match with 
                                                //packet data rate or OFDma RUA
            tlv2AddRspParam("rateBit", strParam);


            strParam = Convert.ToString(rateBw);
            tlv2AddRspParam("rateBw", strParam);

            strParam = Convert.ToString(nss);
            tlv2AddRspParam("nss", strParam);

            strParam = Convert.ToString(ppduType);
            tlv2AddRspParam("ppduType", strParam);

            phone.FTM_WLAN_TLV2_Complete();
            #endregion

            // Response fields can be read only after Complete has sent the request. Example: a raw
            // tgtPwr of 58 gives 58 / 4 = 14.5, while 0xFF gives 0.
            strParam = tlv2GetRspParam("tgtPwr");
            tmpVal = Convert.ToUInt32(strParam);
            tgtPwr[0] = tmpVal != 0xFF ? (double)tmpVal / 4 : 0;

            // This loop runs only for i = 1, so it reads perChainTgtpwr1 alone. Covering more
            // chains means raising both this bound and the array size above.
            for (int i = 1; i < 2; i++)
            {
                string strKey = string.Format("perChainTgtpwr{0}", i);
                strParam = tlv2GetRspParam(strKey);
                tmpVal = Convert.ToUInt32(strParam);
                tgtPwr[i] = tmpVal != 0xFF ? (double)tmpVal / 4 : 0;
            }
        }
        /// <summary>
        /// Configures transmit detail for SU-style packets. The shared setup call receives channel
        /// and channel2 truncated to uint and the sounding-packet flag fixed to false. After it,
        /// ppduType and dcm are appended and the request is completed here. txPower is a
        /// one-element zero array unless pwrMode is TxPowerAuto, in which case it holds the two
        /// per-chain targets.
        /// </summary>
        public override void SetUpTxDetail2(uint wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, uint chainMask, double powerLevel, uint gain, int digitalGain, uint PAcfg, uint payLoadSize, bool ldpcRate, bool stbcMode, uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle, TxDataPattern nPattern, byte[] pattern, uint nPacket, bool broadcastMode, uint AIFSN, bool scramblerDisable, bool ackRequest, Phone.WLAN_UniversalGuardInterval guardInterval, uint ppduType, bool dualCarrierModulation, out double[] txPower)
        {
            Phone phone = Phone.PhoneInstance;
            setUpTxDetailCommon2(wifiStandard, phyId, (uint)channel, (uint)channel2, cbState, phy165Mode, rate, rateBw, (uint)nss, pwrMode, txMode, chainMask, powerLevel, gain, digitalGain, PAcfg, payLoadSize, false, ldpcRate, stbcMode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, AIFSN, scramblerDisable, ackRequest, guardInterval);

            string strParam;
            strParam = Convert.ToString(ppduType);
            // Added after the shared setup so that these fields join the same request that
            // Complete sends below.
            tlv2AddRspParam("ppduType", strParam);

            // A true value is sent as 1 and false as 0.
            strParam = Convert.ToString(dualCarrierModulation == true ? 0x1 : 0x0);
            tlv2AddRspParam("dcm", strParam);

            phone.FTM_WLAN_TLV2_Complete();

            txPower = new double[1];
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                txPower = new double[2];
                // The channel value, cast to uint, is what gets passed in the freq position of the
                // target-power query. For example, 2412.0 is sent as 2412.
                GetTgtPwr2PerChain(phyId, (uint)channel, (uint)rate, (uint)rateBw, (uint)nss, ppduType, out txPower);
            }
        }
        /// <summary>
        /// OFDMA form of SetUpTxDetail2. After the shared setup it appends ppduType, link
        /// direction, dcm, pre-FEC padding, the LDPC extra symbol and packet extension, then
        /// completes the request. Power handling matches SetUpTxDetail2: there is one zero entry
        /// unless pwrMode is TxPowerAuto, when both per-chain targets are queried.
        /// </summary>
        public override void OfdmaSetUpTxDetail(uint wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, uint phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, Phone.WLAN_UniversalGuardInterval guardInterval,
                                         TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, uint txChainMask, double powerLevel, uint gain, int digitalGain, uint PASetting, uint payLoadSize, bool ldpcRate, bool bSTBCmode,
                                         uint ppduType, uint linkDirection, bool dualCarrierModulation, uint preFecPad, uint ldpcExtraSymbol, uint packetExt,
                                         uint aggregation, DPDSetting dpdMode, HCSetting HC_Enable, int ifs, uint dutyCycle,
                                         TxDataPattern nPattern, byte[] pattern, uint nPacket, bool broadcastMode, uint iAIFSN, bool scramblerDisable, bool ackRequest,
                                         out double[] txPower)
        {
            Phone phone = Phone.PhoneInstance;
            // The HT sounding-packet flag is always false on this path.
            bool bHtSoundingPkt = false;
            setUpTxDetailCommon2(wifiStandard, phyId, (uint)channel, (uint)channel2, cbState, phy165Mode, rate, rateBw, (uint)nss, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, bHtSoundingPkt, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable, ackRequest, guardInterval);

            string strParam;

            strParam = Convert.ToString(ppduType);
            tlv2AddRspParam("ppduType", strParam);

            // The caller's linkDirection is sent under the field name linkDir.
            strParam = Convert.ToString(linkDirection);
            tlv2AddRspParam("linkDir", strParam);

            strParam = Convert.ToString(dualCarrierModulation == true ? 0x1 : 0x0);
            tlv2AddRspParam("dcm", strParam);

            // These three values are passed through unchanged; OfdmaUlTxInfo reads fields of the
            // same names back from the device.
            strParam = Convert.ToString(preFecPad);
            tlv2AddRspParam("preFECPad", strParam);

            strParam = Convert.ToString(ldpcExtraSymbol);
            tlv2AddRspParam("ldpcExtraSymbol", strParam);

            strParam = Convert.ToString(packetExt);
            tlv2AddRspParam("packetExtension", strParam);

            phone.FTM_WLAN_TLV2_Complete();
            txPower = new double[1];

            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                txPower = new double[2];
                GetTgtPwr2PerChain(phyId, (uint)channel, (uint)rate, (uint)rateBw, (uint)nss, ppduType, out txPower);
            }
        }

        /// <summary>
        /// Starts an ADC capture for the chains in chainMask, then gathers the dumped bytes and
        /// decodes them into signed I/Q samples. It returns false without any capture request if
        /// the chain count is invalid or setting the phy id throws. Only the one-chain and
        /// four-chain layouts are decoded. The decoded chain 0 and chain 1 arrays and their length
        /// go to I_chain0, Q_chain0, I_chain1, Q_chain1 and NoOfSamples, which getRxSpectrum reads.
        /// </summary>
        public override Boolean AdcCapture2(PhyID phyId, uint chainMask, CaptureMode captureMode, TriggerMode trigMode,
            out int[] I_CH0, out int[] Q_CH0, out int[] I_CH1, out int[] Q_CH1, out int[] I_CH2, out int[] Q_CH2, out int[] I_CH3, out int[] Q_CH3,
            out int[] I_CH4, out int[] Q_CH4, out int[] I_CH5, out int[] Q_CH5, out int[] I_CH6, out int[] Q_CH6, out int[] I_CH7, out int[] Q_CH7,
            DumpOption dumpOption)
        {

            Phone phone = Phone.PhoneInstance;
            string strParam;
            byte[] buf1 = new byte[1];
            // Replaced by each chunk's dumpData response, so its initial 4096-byte allocation
            // serves only as a starting value.
            byte[] buffer = new byte[4096];
            int nChains = 0;
            // Samples per half-capture per chain in the four-chain layout, which fixes the block
            // size used there.
            int nSamples = 1280;
            int i = 0;
            int j = 0;

            // Every output gets a one-element array first so that all out parameters are assigned
            // even on the early false returns.
            I_CH0 = new int[1];
            Q_CH0 = new int[1];
            I_CH1 = new int[1];
            Q_CH1 = new int[1];
            I_CH2 = new int[1];
            Q_CH2 = new int[1];
            I_CH3 = new int[1];
            Q_CH3 = new int[1];
            I_CH4 = new int[1];
            Q_CH4 = new int[1];
            I_CH5 = new int[1];
            Q_CH5 = new int[1];
            I_CH6 = new int[1];
            Q_CH6 = new int[1];
            I_CH7 = new int[1];
            Q_CH7 = new int[1];
            // Counts the set bits among the low eight bits of chainMask. For example, 0x1 gives 1,
            // 0x3 gives 2 and 0xF gives 4; bits above 0x80 are not counted.
            for (i = 1; i < 256; i <<= 1)
                if (((uint)i & chainMask) != 0)
                    nChains++;
            if (nChains != 1 && nChains != 2 && nChains != 4)
            {
                QTALogMgr.Error("Number of Chains must be one of 1,2 or 4. Hastings Q5 accepts 0xF for 2 chains.Hence keeping 4 chains also");
                return false;
            }
            // The phy id is set before the capture request, because the request below carries only
            // chainMask, captureMode and trigMode.
            try { SetPhyId(phyId); }
            catch (Exception e)
            {
                QTALogMgr.Error("Set phyId failed: " + e.Message);
                return false;
            }
            // This request starts the capture; the samples themselves come back through the
            // dump-buffer requests in the loop below.
            phone.FTM_WLAN_TLV2_Create((uint)Phone.MsgReqID.TLV_TYPE_QUERY_TX_ADC_CAPTURE);

            /*typedef _raw_query_tx_adc_capture {
                QMIFtmMessage_Header message_header;
                uint16 TLV_type; // TLV2_QUERY_TX_ADC_CAPTURE
                uint16 TLV_length;
                uint32 phyId; // phyId for which ADC capture is being requested
                uint8 chainMask; // 1bit per Chain rep.
                uint8 captureMode; // 0 = Adc Capture, 1 = Rxbe I/Q Capture
                uint8 trigMode; // 0 = Timer Trigger, 1 = Soft Trigger

            } _raw_query_tx_adc_capture;

            Request:
            QMIFtmMessage_Header message_header;
            uint16 TLV_type;
            uint16 TLV_length;
            uint8 phyId; // phyId ; currently set to 0
            uint8 chainMask; // 1bit per Chain rep.
            uint8 captureMode; // 0 = Adc Capture, 1 = Rxbe I/Q Capture
            uint8 trigMode; // 0 = Timer Trigger, 1 = Soft Trigger
            uint8 dumpOption; // 0 = mission mode; 1: Avtive mode; default 0

            Response:
            QMIFtmMessage_Header message_header;
            uint16 TLV_type; // TLV2_QUERY_TX_ADC_CAPTURE
            uint16 TLV_length;
            uint8 status; // 0 = No Memory;
            1 = Memory Available
            80 = If Size of ADC buffer is large, received in chunks,
            for regChain and Ext segment separately

            Status code to Copy more data, when TLV_query_tx_dump_buffer
            NotAvailable/Available
            // 81 = MemoryNotAvailable
            */
            #region Tlv
            strParam = Convert.ToString(chainMask);
            tlv2AddRspParam("chainMask", strParam);

            strParam = Convert.ToString((uint)captureMode);
            tlv2AddRspParam("captureMode", strParam);

            strParam = Convert.ToString((uint)trigMode);
            tlv2AddRspParam("trigMode", strParam);

            phone.FTM_WLAN_TLV2_Complete();
            #endregion
            {
                // index is the running number of bytes gathered into buf1 across all chunks.
                int index = 0;
                int size;
                uint status;
                do
                {
                    // Each pass sends a fresh dump request carrying dumpOption and reads one chunk
                    // plus a status.
                    phone.FTM_WLAN_TLV2_Create(TLV_TYPE_QUERY_TX_DUMP_BUFFER);
                    strParam = Convert.ToString((uint)dumpOption);
                    tlv2AddRspParam("dumpOption", strParam);
                    phone.FTM_WLAN_TLV2_Complete();

                    buffer = tlv2GetRspParamRaw("dumpData");
                    // Every chunk counts as exactly 4096 bytes regardless of the response, so the
                    // total is always a multiple of 4096.
                    size = 4096;
                    // buf1 grows by 4096 bytes per chunk. With three chunks, index goes 0, 4096,
                    // 8192 and ends at 12288.
                    Array.Resize(ref buf1, index + size);
                    Buffer.BlockCopy(buffer, 0, buf1, index, size);
                    index = index + size;
                    strParam = tlv2GetRspParam("status");

                    // A status of MORE_DATA repeats the loop; the last chunk read is the one whose
                    // status differs.
                    status = Convert.ToUInt32(strParam);
                }
                while (status == (uint)DBGDUMP.MORE_DATA);


                // The gathered bytes are read as 8-byte groups, so 12288 bytes give 1536 groups.
                int NumberOfSamples = index / 8;
                QTALogMgr.Debug("Status : " + status + ", Number of ADC capture samples : " + NumberOfSamples);

                byte[] temp = new byte[8];
                // Each 8-byte group swaps its two 4-byte halves, so bytes [a b c d e f g h] become
                // [e f g h a b c d]. The decoding offsets below assume this swapped order, so this
                // step must run first.
                for (i = 0; i < index; i += 8)
                { //Swap 4 bytes
                    Buffer.BlockCopy(buf1, i, temp, 4, 4); //Copy 4 bytes from src[i] to dst[i+4]
                    Buffer.BlockCopy(buf1, i + 4, temp, 0, 4); //Copy 4 bytes from src[i+4] to dst[i]
                    Buffer.BlockCopy(temp, 0, buf1, i, 8);
                }
                switch (nChains)
                {
                    case 1:
                        // Each 8-byte group yields two samples, so 512 groups (4096 bytes) give
                        // 1024 samples, and the arrays below hold 1022.
                        NumberOfSamples *= 2;
                        I_CH0 = new int[NumberOfSamples - 2];
                        Q_CH0 = new int[NumberOfSamples - 2];
                        //Extracting the bit and converting to appropriate number
                        for (i = 0, j = 0; i < NumberOfSamples - 2 && j < index; i += 2, j += 8)
                        { //8 makes 10 bit number from 5 byte 
                            // Q takes 11 bits: all of byte 0 plus the low three bits of byte 1 as
                            // bits 8 to 10. It is then offset by 1024 to give a signed range of
                            // -1024 to 1023. For example, bytes 0x00 and 0x04 give 1024, which
                            // becomes 0.
                            Q_CH0[i] = (buf1[j] | ((buf1[j + 1]) & (0x7)) << 8);
                            Q_CH0[i] -= 1024;
                            I_CH0[i] = (buf1[j + 1] >> 4 & 15) | (((buf1[j + 2])) & (0x7F)) << 4;
                            I_CH0[i] -= 1024;
                            // The second sample of the group comes from bytes 3 to 5 with the same
                            // bit layout; bytes 6 and 7 of each group are not decoded.
                            Q_CH0[i + 1] = (buf1[j + 3] | ((buf1[j + 4]) & (0x7)) << 8);
                            Q_CH0[i + 1] -= 1024;
                            I_CH0[i + 1] = ((buf1[j + 4] >> 4) & 15) | (((buf1[j + 5])) & (0x7F)) << 4;
                            I_CH0[i + 1] -= 1024;
                        }
                        //Assigning I and Q chain values to private members to give custom methods path
                        I_chain0 = I_CH0;
                        Q_chain0 = Q_CH0;
                        // getRxSpectrum sizes its FFT input from NoOfSamples, so the count must
                        // match the stored arrays.
                        NoOfSamples = (int)NumberOfSamples - 2;
                        break;

                    case 4:
                        // Each chain array holds two halves of nSamples entries, 2559 slots in
                        // all.
                        I_CH0 = new int[nSamples * 2 - 1];
                        Q_CH0 = new int[nSamples * 2 - 1];
                        I_CH1 = new int[nSamples * 2 - 1];
                        Q_CH1 = new int[nSamples * 2 - 1];
                        I_CH2 = new int[nSamples * 2 - 1];
                        Q_CH2 = new int[nSamples * 2 - 1];
                        I_CH3 = new int[nSamples * 2 - 1];
                        Q_CH3 = new int[nSamples * 2 - 1];
                        // The four-chain capture is laid out as four consecutive blocks of
                        // nSamples * 8 = 10240 bytes each. Block 0 holds the first half of chains
                        // 0 and 1, block 1 the first half of chains 2 and 3, block 2 the second
                        // half of chains 0 and 1, and block 3 the second half of chains 2 and 3.
                        int offset = (nSamples * 8);
                        // i stops at nSamples - 1, so 1279 samples are taken per half. j stays
                        // below a quarter of the gathered bytes, which is one block when the
                        // buffer holds all four blocks.
                        for (i = 0, j = 0; j < (index / 4) && i < nSamples - 1; i++, j += 8)
                        { //8 makes 10 bit number from 5 byte 
                            Q_CH0[i] = (buf1[j] | ((buf1[j + 1]) & (0x7)) << 8);
                            Q_CH0[i] -= 1024;
                            I_CH0[i] = (buf1[j + 1] >> 4 & 15) | (((buf1[j + 2])) & (0x7F)) << 4;
                            I_CH0[i] -= 1024;
                            // Within each group, bytes 0 to 2 belong to the even-numbered chain of
                            // the pair and bytes 3 to 5 to the odd-numbered chain.
                            Q_CH1[i] = (buf1[j + 3] | ((buf1[j + 4]) & (0x7)) << 8);
                            Q_CH1[i] -= 1024;
                            I_CH1[i] = ((buf1[j + 4] >> 4) & 15) | (((buf1[j + 5])) & (0x7F)) << 4;
                            I_CH1[i] -= 1024;
                            Q_CH2[i] = (buf1[j + offset] | ((buf1[j + offset + 1]) & (0x7)) << 8);
                            Q_CH2[i] -= 1024;
                            I_CH2[i] = (buf1[j + offset + 1] >> 4 & 15) | (((buf1[j + offset + 2])) & (0x7F)) << 4;
                            I_CH2[i] -= 1024;
                            Q_CH3[i] = (buf1[j + offset + 3] | ((buf1[j + offset + 4]) & (0x7)) << 8);
                            Q_CH3[i] -= 1024;
                            I_CH3[i] = ((buf1[j + offset + 4] >> 4) & 15) | (((buf1[j + offset + 5])) & (0x7F)) << 4;
                            I_CH3[i] -= 1024;
                            // Second-half samples are read from blocks 2 and 3 and stored from
                            // index nSamples upward in the same chain arrays.
                            Q_CH0[i + nSamples] = (buf1[j + offset * 2] | ((buf1[j + offset * 2 + 1]) & (0x7)) << 8);
                            Q_CH0[i + nSamples] -= 1024;
                            I_CH0[i + nSamples] = (buf1[j + offset * 2 + 1] >> 4 & 15) | (((buf1[j + offset * 2 + 2])) & (0x7F)) << 4;
                            I_CH0[i + nSamples] -= 1024;
                            Q_CH1[i + nSamples] = (buf1[j + offset * 2 + 3] | ((buf1[j + offset * 2 + 4]) & (0x7)) << 8);
                            Q_CH1[i + nSamples] -= 1024;
                            I_CH1[i + nSamples] = ((buf1[j + offset * 2 + 4] >> 4) & 15) | (((buf1[j + offset * 2 + 5])) & (0x7F)) << 4;
                            I_CH1[i + nSamples] -= 1024;
                            Q_CH2[i + nSamples] = (buf1[j + offset * 3] | ((buf1[j + offset * 3 + 1]) & (0x7)) << 8);
                            Q_CH2[i + nSamples] -= 1024;
                            I_CH2[i + nSamples] = (buf1[j + offset * 3 + 1] >> 4 & 15) | (((buf1[j + offset * 3 + 2])) & (0x7F)) << 4;
                            I_CH2[i + nSamples] -= 1024;
                            Q_CH3[i + nSamples] = (buf1[j + offset * 3 + 3] | ((buf1[j + offset * 3 + 4]) & (0x7)) << 8);
                            Q_CH3[i + nSamples] -= 1024;
                            I_CH3[i + nSamples] = ((buf1[j + offset * 3 + 4] >> 4) & 15) | (((buf1[j + offset * 3 + 5])) & (0x7F)) << 4;
                            I_CH3[i + nSamples] -= 1024;

                        }
                        // For chains 0 and 1 only, each entry from nSamples + 1 onward is copied
                        // two places lower. With nSamples = 1280, slots 1279 to 2556 receive the
                        // values from 1281 to 2558; the last two slots keep their earlier values.
                        for (i = nSamples + 1; i < nSamples * 2 - 1; i++)
                        {
                            Q_CH0[i - 2] = Q_CH0[i];
                            I_CH0[i - 2] = I_CH0[i];
                            Q_CH1[i - 2] = Q_CH1[i];
                            I_CH1[i - 2] = I_CH1[i];
                        }
                        // Only chains 0 and 1 are kept in the instance fields; chains 2 and 3 are
                        // returned through the out parameters alone.
                        I_chain0 = I_CH0;
                        I_chain1 = I_CH1;
                        Q_chain0 = Q_CH0;
                        Q_chain1 = Q_CH1;
                        // The count is set to the full array length, 2 * 1280 - 1 = 2559.
                        NoOfSamples = (int)nSamples * 2 - 1;
                        break;
                    default:
                        break;
                }
            }

            // true is returned once the capture and dump requests have completed, for every valid
            // chain count.
            return true;
        }
        #region ADC tools
        void iqNoiseFloorScaled(int[] iAdcData, int[] qAdcData, double dutNoiseFloorDbm, out double[] iScaledData, out double[] qScaledData)
        {
            int i;
            int size = Math.Min(iAdcData.Length, qAdcData.Length);
            iScaledData = new double[size];
            qScaledData = new double[size];
            double iSum = 0;
            double qSum = 0;
            for (i = 0; i < size; i++)
            {
                iSum = iSum + iAdcData[i];
                qSum = qSum + qAdcData[i];
            }
            // Subtracting the means keeps a DC offset from being counted as noise power.
            double iMeanAdc = iSum / size;
            double qMeanAdc = qSum / size;
            double temp = 0;
            for (i = 0; i < size; i++)
            {
                temp = temp + Math.Pow(iAdcData[i] - iMeanAdc, 2) + Math.Pow(qAdcData[i] - qMeanAdc, 2);
            }
            double dutNoisePower = temp / size;
            // Example: a noise power of 100 gives 10 * log10(100) = 20 dB.
            double dutNoiseFloorDbfs = 10 * Math.Log10(dutNoisePower);
            // Continuing the example: with dutNoiseFloorDbm = -90, the difference is 20 - (-90) =
            // 110 dB.
            double scaleValueDb = dutNoiseFloorDbfs - dutNoiseFloorDbm;
            // The dB difference is turned into an amplitude factor with /20: 10^(110/20) is about
            // 316228.
            double scaleValueAdc = Math.Pow(10, (scaleValueDb / 20));
            for (i = 0; i < size; i++)
            {
                // Dividing by that factor shifts the data's noise power down by scaleValueDb, onto
                // the requested noise floor.
                iScaledData[i] = iAdcData[i] / scaleValueAdc;
                qScaledData[i] = qAdcData[i] / scaleValueAdc;
            }
        }

        void BlackmanHarris4TermWindowing(int[] iData, int[] qData, out double[] iWindowedData, out double[] qWindowedData)
        {
            int length = iData.Length;
            iWindowedData = new double[length];
            qWindowedData = new double[length];
            //blackmanHarris4TermCos formula 
            //w(n) = 0.35875 - 0.48829*cos(2*pi*n/(length-1)) + 0.14128*cos(4*pi*n/(length-1))-0.01168*cos(6*pi*n/(length-1));
            double real, imag; // 0 <= n sampling <= length
            for (int i = 0; i < length; i++)
            {
                real = Math.PI * iData[i] / (length - 1);
                imag = Math.PI * qData[i] / (length - 1);
                iWindowedData[i] = 0.35875 - (0.48829 * Math.Cos(2 * real) * Math.Cosh(2 * imag)) + (0.14128 * Math.Cos(4 * real) * Math.Cosh(4 * imag)) - (0.01168 * Math.Cos(6 * real) * Math.Cosh(6 * imag));
                qWindowedData[i] = (0) + (0.48829 * Math.Sin(2 * real) * Math.Sinh(2 * imag)) - (0.14128 * Math.Sin(4 * real) * Math.Sinh(4 * imag)) + (0.01168 * Math.Sin(6 * real) * Math.Sinh(6 * imag));


            }
        }

        /// <summary>
        /// Writes the FFT of the last ADC capture to a CSV file. The first column is frequency,
        /// followed by one or two columns of FFT values for the chains set in RxChain. The samples
        /// come from I_chain0/Q_chain0 (and chain 1), each scaled first to its noiseFloor entry.
        /// The sampling frequency is chosen from m_rateBw and freqMHz. AdcCapture2 must have filled
        /// the chain fields and NoOfSamples beforehand.
        /// </summary>
        public override void getRxSpectrum(double[] noiseFloor, string fftFilePath)
        {
            double[] fftIQx2_dBFrequency, fftIQx2_dBFrequency_Chain1, freq;
            int fftSize;
            int nChains = 0;
            int i;
            // The FFT length is derived from the sample count stored by the last capture.
            fftSize = FFTSize(NoOfSamples);

            fftIQx2_dBFrequency = new double[fftSize];
            fftIQx2_dBFrequency_Chain1 = new double[fftSize];
            freq = new double[fftSize];
            #region rate bw condition
            // Sampling-frequency choice: 20, 40, 80 or 160 MHz bandwidths use 120e3 when freqMHz
            // lies strictly between 2000 and 3000 and 60e3 otherwise. The DUP variants use 120e3,
            // the 80+80 variants 240e3 and the 80+160 variants 480e3. Any other bandwidth keeps
            // the previous field value, which starts at 60e3. For example, 20 MHz at 2437 gives
            // 120e3, and 20 MHz at 5180 gives 60e3.
            if (((m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_40_MHz) ||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_20_MHz) ||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_MHz) ||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_160_MHz)
                ) && (freqMHz > 2000 && freqMHz < 3000))
            {
                m_SamplingFrequency = 120e3;
            }
            else if ((m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_40_MHz) ||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_20_MHz)||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_MHz)||
                (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_160_MHz)
                )
            {
                m_SamplingFrequency = 60e3;
            }
            else if((m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_40_MHz_DUP) ||
                    (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_20_MHz_DUP) ||
                    (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_MHz_DUP) ||
                    (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_160_MHz_DUP)
                    )
            {
                m_SamplingFrequency = 120e3;
            }
            else if ((m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_80_MHz)||
                    (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_80_DUP_MHz) ||
                    (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_80_DUP_804_MHz)
                  )
            {
                m_SamplingFrequency = 240e3;
            }
            else if ((m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_160_MHz) ||
                     (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_160_DUP_MHz) ||
                     (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.W_80_80_160_MHz)
                    )
            {
                m_SamplingFrequency = 480e3;
            }
            #endregion
            // The file is created or overwritten, and the header starts with the Freq column.
            StreamWriter str = new StreamWriter(fftFilePath);
            str.Write(string.Format("Freq"));

            int channel = 0;
            // Counts the set bits among the low eight bits of RxChain to pick the one-chain or
            // two-chain path.
            for (i = 1; i < 256; i <<= 1)
                if (((uint)i & RxChain) != 0)
                {
                    nChains++;
                }

            // Shifts RxChain right until it is zero, so channel ends as the position of its
            // highest set bit. For example, 0x4 needs three shifts, giving channel 3 and then 2
            // after the decrement. RxChain is left at zero afterwards.
            while (RxChain != 0)
            {
                RxChain >>= 1;
                channel++;
            }
            channel = channel - 1;
            if (nChains == 1)
            {
                // These allocations are replaced by the out arrays of iqNoiseFloorScaled.
                double[] I_ADCCH0_Scaled = new double[NoOfSamples];
                double[] Q_ADCCH0_Scaled = new double[NoOfSamples];


                // Chain 0 is scaled with noiseFloor[0] and is the only chain read here, even when
                // the set bit in RxChain is a higher one.
                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out I_ADCCH0_Scaled, out Q_ADCCH0_Scaled);
                getFFTvalues(I_ADCCH0_Scaled, Q_ADCCH0_Scaled, NoOfSamples, m_SamplingFrequency, freqMHz, out fftIQx2_dBFrequency, out freq);

                // The header names the column after the bit position found above, e.g. fft_CH2 for
                // RxChain 0x4.
                str.Write(string.Format(",fft_CH{0}", channel));
                str.WriteLine("");
                for (int j = 0; j < fftIQx2_dBFrequency.Length; j++)
                {
                    // Each row holds the frequency and the FFT value, each right-aligned in at
                    // least five characters and comma separated.
                    str.Write(string.Format("{0,5}", freq[j].ToString()));
                    str.Write(string.Format(",{0,5}", fftIQx2_dBFrequency[j].ToString()));
                    str.WriteLine("");
                }
            }
            else if (nChains == 2)
            {
                double[] I_ADCCH0_Scaled = new double[NoOfSamples];
                double[] Q_ADCCH0_Scaled = new double[NoOfSamples];
                double[] I_ADCCH1_Scaled = new double[NoOfSamples];
                double[] Q_ADCCH1_Scaled = new double[NoOfSamples];


                // The two-chain path needs noiseFloor to hold at least two entries: index 0 for
                // chain 0 and index 1 for chain 1.
                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out I_ADCCH0_Scaled, out Q_ADCCH0_Scaled);
                iqNoiseFloorScaled(I_chain1, Q_chain1, noiseFloor[1], out I_ADCCH1_Scaled, out Q_ADCCH1_Scaled);

                getFFTvalues(I_ADCCH0_Scaled, Q_ADCCH0_Scaled, NoOfSamples, m_SamplingFrequency, freqMHz, out fftIQx2_dBFrequency, out freq);
                // freq is overwritten by the second call, so both columns share the frequency axis
                // from the chain 1 transform.
                getFFTvalues(I_ADCCH1_Scaled, Q_ADCCH1_Scaled, NoOfSamples, m_SamplingFrequency, freqMHz,  out fftIQx2_dBFrequency_Chain1, out freq);

                // In the two-chain case the headers are always fft_CH0 and fft_CH1, whichever two
                // bits are set.
                str.Write(string.Format(",fft_CH{0}", 0));
                str.Write(string.Format(",fft_CH{0}", 1));
                str.WriteLine("");
                for (int j = 0; j < fftIQx2_dBFrequency.Length; j++)
                {
                    str.Write(string.Format("{0,5}", (freq[j].ToString())));
                    str.Write(string.Format(",{0,5}", fftIQx2_dBFrequency[j].ToString()));
                    str.Write(string.Format(",{0,5}", fftIQx2_dBFrequency_Chain1[j].ToString()));
                    str.WriteLine("");
                }
            }
            // With any chain count other than 1 or 2, the file holds only the Freq header.
            str.Close();
        }

        #endregion
        ///<summary>
        ///This function reads FFT report
        ///</summary>
        ///<value="fftreportsize">FFT Report buffer size</value>
        ///<value="offset">Address for host to start reading</value>
        ///<value="size">Number of bytes to read this time</value>
        ///<value="data">buffer to be read in bytes</value>
        public override void fftRead(PhyID phyId, uint fftreportsize, uint offset, uint size, out byte[] data, out uint status)
        {
            // data starts as a 4096-byte zero buffer and is returned unchanged if no attempt
            // reports status 1.
            Phone phone = Phone.PhoneInstance;
            data = new byte[4096];
            string strBuf = "";
            uint ver = 0;
            status = 0;

            // Sends the same read request up to three times, stopping early on the first response
            // whose fftStatus is 1. status holds the last value received.
            for (ver = 0; ver < 3; ver++)
            {
                phone.FTM_WLAN_TLV2_Create((uint)Phone.MsgReqID.TLV_TYPE_FFT_READ);
                /*typedef struct _raw_message_tlv2_fft_read
                {
                    QMIFtmMessage_Header message_header;

                    uint16 TLV_type;       // TLV2_FFT_READ
                    uint16 TLV_length;
                    uint8 phyId;            // Current phyId, not used for now.
                    uint8 fftReportSize;    // Size given in bytes; should match HW config value in WLANFFT_REPORT_SIZE
                    // in RX_PHY/FFT_CONFIG? So host knows bounds of buffer and addresses to read.
                    uint16 offset;          // Address for host to start reading
                    uint16 size;            // Number of bytes to read this time.
                } _raw_message_tlv2_fft_read;*/
                strBuf = Convert.ToString((uint)phyId);
                tlv2AddRspParam("phyId", strBuf);

                strBuf = Convert.ToString(fftreportsize);
                tlv2AddRspParam("fftreportsize", strBuf);

                strBuf = Convert.ToString(offset);
                tlv2AddRspParam("offset", strBuf);

                strBuf = Convert.ToString(size);
                tlv2AddRspParam("size", strBuf);

                phone.FTM_WLAN_TLV2_Complete();
                strBuf = tlv2GetRspParam("fftStatus");
                status = Convert.ToUInt32(strBuf);
                // data is replaced with the raw response bytes only on this status, so its length
                // then follows the response.
                if (status == 1) //buffer is full 
                {
                    data = tlv2GetRspParamRaw("data");

                    break;
                }
            }

        }

        /// <summary>
        /// Reads the uplink OFDMA transmit parameters with a parameterless request. Each out value
        /// starts at 0 and is then set from the response field of the same name. The field names
        /// match those OfdmaSetUpTxDetail sends.
        /// </summary>
        public override void OfdmaUlTxInfo(out uint numOfHeLtf, out uint ldpcExtraSymbol,
            out uint preFecPad, out uint peDisambiguity, out uint packetExt)
        {
            numOfHeLtf = 0x0;
            ldpcExtraSymbol = 0x0;
            preFecPad = 0x0;
            peDisambiguity = 0x0;
            packetExt = 0x0;

            Phone phone = Phone.PhoneInstance;
            string strBuf = "";

            // The request carries no parameters: it is created and completed straight away, and
            // only its response fields are read.
            phone.FTM_WLAN_TLV2_Create16(Phone.MessageTag4Val);
            phone.FTM_WLAN_TLV2_Complete();

            strBuf = tlv2GetRspParam("numOfHeLtf");
            numOfHeLtf = Convert.ToUInt32(strBuf);

            strBuf = tlv2GetRspParam("ldpcExtraSymbol");
            ldpcExtraSymbol = Convert.ToUInt32(strBuf);

            strBuf = tlv2GetRspParam("preFECPad");
            preFecPad = Convert.ToUInt32(strBuf);

            strBuf = tlv2GetRspParam("peDisambiguity");
            peDisambiguity = Convert.ToUInt32(strBuf);

            strBuf = tlv2GetRspParam("packetExtension");
            packetExt = Convert.ToUInt32(strBuf);
            return;
        }

        /// <summary>
        /// Builds the OFDMA tone-plan block from the RU settings in WlanTestSharedInfo.ruHolder and
        /// sends it to the device in one request. It holds up to 8 RU groups and 74 per-user
        /// entries. Unused entries keep the defaults set below. A response status of 81 throws
        /// WLANCustomException naming the supported RU count from numRuSupported.
        /// </summary>
        public override void OfdmaLoadTonePlan(int phyId)
        {
            int i;
            int maxRUs;


            // Version 200 is sent as the first byte of the block; the bandwidth byte is filled in
            // below.
            ofdmaHolder.version = 200;
            ofdmaHolder.bandWidth = 0;
            ofdmaHolder.AllocIndx = new byte[8];
            ofdmaHolder.AllocRUs = new byte[8];
            ofdmaHolder.MCS = new byte[74];
            ofdmaHolder.FEC = new byte[74];
            ofdmaHolder.NSS = new byte[74];
            ofdmaHolder.boost = new byte[74];
            ofdmaHolder.AID = new byte[74];
            ofdmaHolder.payloadLen = new ushort[74];
            ofdmaHolder.ltfGI = new byte[74];
            ofdmaHolder.nHE_LTF_Symbol = new ushort[74];
            ofdmaHolder.packetExt = new ushort[74];
            ofdmaHolder.Rsvd1 = new byte[74];
            ofdmaHolder.Rsvd2 = new byte[74];

            // The phy id argument is sent to the device first, but phyId is then set to 0, so the
            // RU settings are always taken from ruHolder[0].
            SetPhyId((PhyID)phyId);

            phyId = 0;
            // Default for every user entry: 1 stream, no boost, AID 1, 1500-byte payload, ltfGI
            // 10. Entries not written from the RU settings are sent with these values.
            for (i = 0; i < 74; i++)
            {
                ofdmaHolder.NSS[i] = 1;
                ofdmaHolder.boost[i] = 0;
                ofdmaHolder.AID[i] = 1;
                ofdmaHolder.payloadLen[i] = 1500;
                ofdmaHolder.packetExt[i] = 0;
                ofdmaHolder.nHE_LTF_Symbol[i] = 0;
                ofdmaHolder.ltfGI[i] = 10;
                ofdmaHolder.Rsvd1[i] = 0;
                ofdmaHolder.Rsvd2[i] = 0;
            }

            // The number of RU groups is 2 to the power of the bandwidth value, e.g. bandwidth 2
            // gives 4 groups. Because AllocIndx and AllocRUs hold 8 entries, the bandwidth value
            // can be at most 3.
            maxRUs = (int)(1 << (int)WlanTestSharedInfo.ruHolder[phyId].bandwidth);

            // The bandwidth byte in the block is the shared value plus one, e.g. 2 becomes 3.
            ofdmaHolder.bandWidth = (byte)(WlanTestSharedInfo.ruHolder[phyId].bandwidth + 1);

            // index runs across all groups, so the userEntries counts of every group summed must
            // stay within the 74 per-user slots.
            int index = 0;
            int j = 0;
            for (i = 0; i < maxRUs; i++)
            {
                ofdmaHolder.AllocIndx[i] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].userIndex;
                ofdmaHolder.AllocRUs[i] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].userEntries;
                for (j = 0; j < ofdmaHolder.AllocRUs[i]; j++)
                {
                    // A data rate of 999 is sent as 255; any other rate is cast to a byte.
                    ofdmaHolder.MCS[index] = (byte)(WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].dataRates[j] == 999 ? 255 : WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].dataRates[j]);
                    ofdmaHolder.FEC[index] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].fec[j];
                    ofdmaHolder.NSS[index] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].nss[j];
                    // An NSS of 0 is raised to 1, so at least one stream is always sent.
                    ofdmaHolder.NSS[index] = ofdmaHolder.NSS[index] == 0 ? (byte)1 : ofdmaHolder.NSS[index];
                    // The power boost is multiplied by 8 before being stored as a byte, e.g. 2
                    // becomes 16.
                    ofdmaHolder.boost[index] = (byte)(WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].pwrBoost[j] * 8);
                    ofdmaHolder.AID[index] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].aid[j];
                    ofdmaHolder.payloadLen[index] = (ushort)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].payloadLen[j];
                    ofdmaHolder.ltfGI[index] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].ltfGI[j];
                    ofdmaHolder.nHE_LTF_Symbol[index] = (ushort)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].nHE_LTF_Symbol[j];
                    ofdmaHolder.packetExt[index] = (ushort)WlanTestSharedInfo.ruHolder[phyId].ruInfo[i].packetExt[j];
                    index++;
                }

            }

            Phone phone = Phone.PhoneInstance;

            // This allocation is replaced below by the ASCII bytes of the parameter name toneplan.
            byte[] buffer = new byte[32];

            // The block size equals the packed layout: 2 header bytes + 8 + 8 + five 74-byte
            // arrays (370) + three 148-byte arrays (444) + three 74-byte arrays (222) = 1054.
            int qMILen = 1054;

            byte[] qMIBuf = new byte[qMILen];

            phone.FTM_WLAN_TLV2_Create(Phone.MessageTag3Val);
            buffer = Encoding.ASCII.GetBytes("toneplan");

            int offset = 2; // Since the first two bytes indicate the version and band width, skip those
            qMIBuf[0] = ofdmaHolder.version;
            qMIBuf[1] = ofdmaHolder.bandWidth;
            // The per-RU arrays follow the two header bytes in a fixed order, and the device reads
            // them by position. Each copy must advance offset by exactly the bytes it writes.
            Buffer.BlockCopy(ofdmaHolder.AllocIndx, 0, qMIBuf, offset, 8);
            offset += 8;
            Buffer.BlockCopy(ofdmaHolder.AllocRUs, 0, qMIBuf, offset, 8);
            offset += 8;
            Buffer.BlockCopy(ofdmaHolder.MCS, 0, qMIBuf, offset, 74);
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.FEC, 0, qMIBuf, offset, 74);
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.NSS, 0, qMIBuf, offset, 74);
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.boost, 0, qMIBuf, offset, 74);
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.AID, 0, qMIBuf, offset, 74);
            offset += 74;
            // ushort arrays take 148 bytes (74 entries of 2 bytes). Buffer.BlockCopy copies them
            // in the process's native byte order.
            Buffer.BlockCopy(ofdmaHolder.payloadLen, 0, qMIBuf, offset, 148);
            offset += 148;

            // packetExt comes before nHE_LTF_Symbol in the block, the reverse of the order in
            // which the fields were filled.
            Buffer.BlockCopy(ofdmaHolder.packetExt, 0, qMIBuf, offset, 148);
            offset += 148;
            // offset is pointing to nHELTFSymbol buffer here
            Buffer.BlockCopy(ofdmaHolder.nHE_LTF_Symbol, 0, qMIBuf, offset, 148);
            offset += 148;
            Buffer.BlockCopy(ofdmaHolder.ltfGI, 0, qMIBuf, offset, 74);
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.Rsvd1, 0, qMIBuf, offset, 74); // g_rateCombo->preFECPad
            offset += 74;
            Buffer.BlockCopy(ofdmaHolder.Rsvd2, 0, qMIBuf, offset, 74); // g_rateCombo->ldpcExtraSymbol
            offset += 74;

            // The whole packed block goes out as the value of a single parameter named toneplan.
            phone.FTM_WLAN_TLV2_AddParam(buffer, qMIBuf);
            phone.FTM_WLAN_TLV2_Complete();

            // An empty status string is treated as 0, so no exception is thrown.
            string response = tlv2GetRspParam("status");
            uint status = 0;
            if (response.Length > 0)
                status = Convert.ToUInt32(response);

            // Status 81 means the plan asks for more RUs than the device accepts; numRuSupported
            // is read only in this case.
            if (status == 81)
            {
                response = tlv2GetRspParam("numRuSupported");
                uint supported = 0;
                if (response.Length > 0)
                    supported = Convert.ToUInt32(response);
                throw new WLANCustomException("Exceeds current maximum RUs " + supported + " supported");
            }
        }
        #region "9 gTmp - Eefuse"
        /// <summary>
        /// Reads numbytes efuse bytes starting at a hex-string offset. The raw status string is
        /// returned, and the first numbytes bytes of the efusedata response are copied into a new
        /// array.
        /// </summary>
        public override void EfuseRead(string offset, int numbytes, out string status, out byte[] efusedata)
        {
            Phone phone = Phone.PhoneInstance;
            string strBuf = "";
            byte[] results = new byte[256];
            efusedata = new byte[numbytes];
            /*typedef struct _raw_message_efuse_read
            {
                QMIFtmMessage_Header message_header;
                uint16 TLV_type;        // TLV2_EFUSE_READ
                uint16 TLV_length;
                uint32 offset;          // Offset to the efuse data present in the HW
                uint32 numbytes;        // Total number of efuse bytes to which needs to be fetched
            } _raw_message_efuse_read;*/

            phone.FTM_WLAN_TLV2_Create(Phone.MessageTag0Val);

            uint offsetValue = 0;
            // The offset string is parsed as hexadecimal ("1A" gives 26) and then sent as a
            // decimal string.
            offsetValue = Convert.ToUInt32(offset, 16);

            strBuf = Convert.ToString(offsetValue);

            tlv2AddRspParam("offset", strBuf);
            strBuf = Convert.ToString((uint)numbytes);
            tlv2AddRspParam("numbytes", strBuf);

            phone.FTM_WLAN_TLV2_Complete();
            status = tlv2GetRspParam("status");
            results = tlv2GetRspParamRaw("efusedata");

            // Only the first numbytes response bytes are copied; efusedata always has exactly
            // numbytes entries.
            for (int i = 0; i < numbytes; i++)
            {
                efusedata[i] = results[i];
            }
            return;
        }
        #endregion

        /// <summary>
        /// Copies 1184 efuse bytes into a new binary file, reading 256 bytes per request with a
        /// shorter final request. It uses the same message tag and fields as EfuseRead, but with a
        /// decimal offset. Exceptions are logged and not rethrown, so the caller gets no failure
        /// signal and the file may be left partial.
        /// </summary>
        public override void DumpOtpToFile(string filename)
        {
            #region Hasting


            int bufSize = 256;
            int loopIndex = 0;
            int offset = 0;
            double nChunks;
            int Remaining;
            int iSize = 1184;
            byte[] buf = new byte[256];
            byte[] result = new byte[bufSize];
            try
            {

                // Integer division gives 1184 / 256 = 4 full chunks, leaving 1184 - 1024 = 160
                // bytes.
                nChunks = iSize / bufSize;
                Remaining = iSize - (bufSize * (int)nChunks);

                // FileMode.Create starts a new file or truncates an existing one.
                BinaryWriter bw = new BinaryWriter(File.Open(filename, FileMode.Create));
                Phone phone = Phone.PhoneInstance;

                // A partial tail adds one more chunk, giving 5 requests in total.
                if (Remaining > 0)
                    nChunks++;

                bool RemainingCurrent = false;
                for (loopIndex = 0; loopIndex < nChunks; loopIndex++)
                {
                    phone.FTM_WLAN_TLV2_Create(Phone.MessageTag0Val);

                    // Only the last request is shortened to the remainder, 160 bytes here, and
                    // flagged so it is written byte by byte.
                    if ((Remaining > 0) && (loopIndex == nChunks - 1))
                    {
                        bufSize = Remaining;
                        RemainingCurrent = true;
                    }

                    // The offset is sent as a decimal string and advances 0, 256, 512, 768, 1024
                    // across the five requests.
                    tlv2AddRspParam("offset", offset.ToString());
                    tlv2AddRspParam("numbytes", bufSize.ToString());

                    phone.FTM_WLAN_TLV2_Complete();
                    // The status field is read but its value is not checked.
                    tlv2GetRspParam("status");

                    buf = tlv2GetRspParamRaw("efusedata");

                    // The first bufSize response bytes go into result. On the final short chunk,
                    // each byte is also written immediately, so only 160 bytes reach the file.
                    for (int i = 0; i < bufSize; i++)
                    {
                        result[i] = buf[i];
                        if (RemainingCurrent == true)
                            bw.Write(result[i]);
                    }

                    // Full chunks write the whole 256-byte result array in one call.
                    if (RemainingCurrent == false)
                        bw.Write(result);

                    // The offset moves by the size just requested, so the next read follows the
                    // previous one without gaps.
                    offset = offset + bufSize;
                }
                bw.Close();
            }
            catch (Exception e)
            {
                // Failures from the file or the device are logged here.
                QTALogMgr.Error("DumpOtpToFile failed: " + e.Message);
            }
            #endregion
        }
    }
}
