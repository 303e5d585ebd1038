using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using QC.QMSLPhone;
using RALNOZA.CTE.WLANTestSuite;
using RALNOZA.TestResource;

/// <summary>
/// Summary description for QC.CTE.WlanDutControl
/// </summary>
/// ///
using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Summary description for DUT_IPQ807x.
    /// </summary>
    public class DUT_IPQ807x : DUT_QC6180, IWlanTxCal, IWlanRxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream, IWlanOTPFields
    {
        #region	Public Variables
        /// <summary>
        /// Copy of the wlanId given to the constructor; the constructor also pushes the same id
        /// into the Phone object.
        /// </summary>
        protected int ao; // member variable wlanId
        /// <summary>
        /// PHY last chosen through SetPhyId2 and the one TurnOffTX sends; until SetPhyId2 runs it
        /// holds the enum's zero value, because nothing else in this class assigns it.
        /// </summary>
        private Phone.WLAN_UniversalPhyID PHYID;
        /// <summary>
        /// Receive chain mask from the last ResetRxPacketCounts2; getRxSpectrum counts its set bits
        /// in bits 0 to 7 to decide how many chain arrays to scale and transform, and uses its
        /// highest set bit to name the single-chain column.
        /// </summary>
        public int RxChain;
        /// <summary>
        /// Centre frequency in MHz from the last ResetRxPacketCounts2, already converted from a
        /// channel number if needed; getRxSpectrum hands it to getFFTvalues for every chain.
        /// </summary>
        public UInt32 freqMHz;

        protected Int32[] I_chain0, I_chain1, I_chain2, I_chain3, I_chain4, I_chain5, I_chain6, I_chain7;
        /// <summary>
        /// Q counterparts of the I_chain arrays; each pair is assigned together and has the same
        /// length.
        /// </summary>
        protected Int32[] Q_chain0, Q_chain1, Q_chain2, Q_chain3, Q_chain4, Q_chain5, Q_chain6, Q_chain7;

        /// <summary>
        /// Sample count that getRxSpectrum passes to FFTSize and getFFTvalues. AdcCapture2 sets it
        /// per chain-count case: twice the record count for one chain, record count minus 2 for
        /// two, tot_capt for four and tot_capt/2 for eight.
        /// </summary>
        protected int NoOfSamples;
        /// <summary>
        /// True only after LoadDUT finds "w6g" in the DLL name; NfCalSave then packs its values in
        /// groups of 16 instead of 8. Only the constructor sets it back to false.
        /// </summary>
        protected bool _b6G;

        /// <summary>
        /// Status values of the chunked dump replies: PhyDbgDump2 and AdcCapture2 keep requesting
        /// chunks while the reply status equals MORE_DATA and stop on any other value, OK included.
        /// </summary>
        public enum DBGDUMP
        {
            OK = 0,
            MORE_DATA = 0x50
        };

        /// <summary>
        /// OfdmaLoadTonePlan does not marshal this struct; it copies each field by hand into a byte
        /// buffer of SizeOf_TLV2_OFDMATONEPLAN_PARMS bytes at fixed offsets, so the field order
        /// there, not this declaration, decides what the device receives.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]

        public struct TLV2_OFDMATONEPLAN_PARMS
        {
            public byte version;    /* Version of the structure */
            public byte bandWidth;	    /* Overall Band width */
            /// <summary>
            /// OfdmaLoadTonePlan sizes this and AllocRUs at SizeOf_ALLOCINDX (8) entries, one per
            /// slot; AllocRUs[k] tells how many consecutive per-user entries slot k owns in the
            /// arrays below.
            /// </summary>
            public byte[] AllocIndx;     /* RU alloc from Start in 20MHz */
            public byte[] AllocRUs;	    /* Number of RUs allocated per AllocIndx */
            /// <summary>
            /// This array and FEC, NSS, boost, AID and payloadLen are per-user arrays of
            /// SizeOf_MAXCOUNT entries; OfdmaLoadTonePlan packs the users of all slots back to back
            /// into them, with one running index.
            /// </summary>
            public byte[] MCS;        /* Up to 37 entries between AA & AB */
            public byte[] FEC;                /* Corresponding FEC , 0 - BCC 1 - LDPC */
            public byte[] NSS;	            /* Corresponding NSS */
            public byte[] boost;               /* Boost relative to the common register setting. Units : 0.125 dB */
            public byte[] AID;             /* AID of station present at the location of the RU */
            public UInt16[] payloadLen;	    /* Length of the Aggregated packet send per user in bytes */
            public UInt16[] nHE_LTF_Symbol;
            public byte[] ltfGI;
            public UInt16[] packetExt;
            public byte[] Rsvd1;            /* A32 alignemnt */
            public byte[] Rsvd2;            /* A32 alignment */
        };

        public static class Toneplan                            /* Trigger frame nHE LTF types */
        {
            /// <summary>
            /// Byte length of the toneplan buffer OfdmaLoadTonePlan sends; the fields it copies
            /// fill the first 684 bytes (2 + 8 + 8 + 5 x 74 + 148 + 2 x 74) and the remaining bytes
            /// stay zero.
            /// </summary>
            public const int SizeOf_TLV2_OFDMATONEPLAN_PARMS = 1054;
            /// <summary>
            /// Slot count for AllocIndx and AllocRUs. OfdmaLoadTonePlan's slot count is 1 &lt;&lt;
            /// bandwidth, so only bandwidth values 0 to 3 stay within these 8 entries.
            /// </summary>
            public const int SizeOf_ALLOCINDX = 8;
            /// <summary>
            /// Capacity of every per-user array and the cap on users packed by OfdmaLoadTonePlan;
            /// payloadLen takes twice this many bytes (148) in the sent buffer because its entries
            /// are 16-bit.
            /// </summary>
            public const int SizeOf_MAXCOUNT = 74;

        };

        /// <summary>
        /// Reused across OfdmaLoadTonePlan calls; each call allocates fresh per-user and slot
        /// arrays, so values from an earlier tone plan do not carry into the next one.
        /// </summary>
        protected TLV2_OFDMATONEPLAN_PARMS ofdmaHolder = new TLV2_OFDMATONEPLAN_PARMS();
        #endregion

        #region  Private Variables
        /// <summary>
        /// Snapshot of the last setUpTxDetailCommon2 arguments; StopDutTx, ResumeDutTx and
        /// SetTxPower read from it instead of taking their own transmit parameters.
        /// </summary>
        private DutTxDetailSettings2 txSettings2 = new DutTxDetailSettings2();

        /// <summary>
        /// Sampling frequency passed to getFFTvalues. getRxSpectrum overwrites it for 20, 40 and 80
        /// MHz rate bandwidths and keeps the previous value for any other bandwidth, starting from
        /// 60000.
        /// </summary>
        private double m_SamplingFrequency = 60000.0;
        #endregion

        #region IWLANTX IMPLEMENTATIONS -
        /// <summary>
        /// The base constructor runs first with the same wlanId; this body then mirrors the id into
        /// ao and the Phone object, selects SCPC as the default in the inherited mCalScheme, and
        /// clears the w6g flag that LoadDUT may set later.
        /// </summary>
        public DUT_IPQ807x(int wlanId) : base(wlanId)
        {
            ao = wlanId;

            Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;

            // DefaultCalScheme
            mCalScheme = Phone.WLAN_CAL_SCHEME.SCPC;
            _b6G = false;
        }

        /// <summary>
        /// Order matters here: the message callback is registered and the timeout applied before
        /// FTM_WLAN_Pritebex_LoadDUT, so both are already in place when the load call is made. The
        /// w6g check runs afterwards on the same DLL name bytes.
        /// </summary>
        public override void LoadDUT(Byte[] DLLname, Byte[] refDesignPath, Byte[] refDesign, Byte[] broadDataFName, int NVMemOption, UInt32 ssid, UInt32 timeOut)
        {
            Phone phone = Phone.PhoneInstance;

            // Register MSG callback
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(this.asyncQmslMsgCB);
            // The delegate is held in the inherited field pAsyncQmslMsgHandlerCB rather than in a
            // local, so it stays referenced by this object after LoadDUT returns and for as long
            // as the instance lives.
            phone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);

            // Set timeout
            phone.FTM_WLAN_Pritebex_SetTimeout(timeOut);

            phone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);

            // check if it's ipq8074 w6g phone, need special NFCAL for w6g
            string str_dllname = System.Text.Encoding.UTF8.GetString(DLLname);

            // DLLname is a byte buffer, so the decoded UTF-8 text may end in NUL padding;
            // TrimEnd('\0') strips it before the substring test. String.Contains is ordinal and
            // case-sensitive here, so only the exact lower-case "w6g" sets the flag.
            if (str_dllname.TrimEnd('\0').Contains("w6g"))
            {
                _b6G = true;
            }

        }

        /// <summary>
        /// Keeps the last transmit setup so that StopDutTx, ResumeDutTx and SetTxPower can replay
        /// it. HC_Enable and scramblerDisable are not passed here, so setUpTxDetailCommon2 stores
        /// them right after.
        /// </summary>
        private void SaveTxSettings2(UInt32 wifiStandard,
                                   UInt32 phyId,
                                   UInt32 channel,
                                   UInt32 channel2,
                                   Phone.WLAN_Gen6_ChannelBondingState cbState,
                                   UInt32 phy165Mode,
                                   Phone.WLAN_UniversalDataRate rate,
                                   Phone.WLAN_UniversalRateBW rateBw,
                                   UInt32 nss,
                                   TxPowerMode pwrMode,
                                   Phone.WLAN_TX_Mode txMode,
                                   UInt32 txChainMask,
                                   Double powerLevel,
                                   UInt32 gain,
                                   Int32 digitalGain,
                                   UInt32 PASetting,
                                   UInt32 payLoadSize,
                                   Boolean short11b_nGuard,
                                   Boolean ldpcRate,
                                   Boolean bSTBCmode,
                                   UInt32 aggregation,
                                   DPDSetting dpdMode,
                                   Int32 ifs,
                                   UInt32 dutyCycle,
                                   TxDataPattern nPattern,
                                   byte[] pattern,
                                   Boolean broadcastMode,
                                   UInt32 nPacket,
                                   UInt32 iAIFSN,
                                   Boolean ackRequest,
                                   Phone.WLAN_UniversalGuardInterval guardInterval)
        {
            // Plain field-by-field copy. pattern is stored as the same array reference, not a
            // copy, so later changes to the caller's array also change what ResumeDutTx and
            // SetTxPower replay.
            txSettings2.wifiStandard = wifiStandard;
            txSettings2.phyId = phyId;
            txSettings2.channel = channel;
            txSettings2.channel2 = channel2;
            txSettings2.cbState = cbState;
            txSettings2.rate = rate;
            txSettings2.rateBw = rateBw;
            txSettings2.nss = nss;
            txSettings2.pwrMode = pwrMode;
            txSettings2.txMode = txMode;
            txSettings2.txChainMask = txChainMask;

            txSettings2.powerLevel = powerLevel;
            txSettings2.gain = gain;
            txSettings2.digitalGain = digitalGain;
            txSettings2.PASetting = PASetting;
            txSettings2.payLoadSize = payLoadSize;

            txSettings2.short11b_nGuard = short11b_nGuard;
            txSettings2.ldpcRate = ldpcRate;
            txSettings2.bSTBCmode = bSTBCmode;

            txSettings2.aggregation = aggregation;
            txSettings2.dpdMode = dpdMode;
            txSettings2.ifs = ifs;
            txSettings2.dutyCycle = dutyCycle;
            txSettings2.nPattern = nPattern;
            txSettings2.pattern = pattern;
            txSettings2.broadcastMode = broadcastMode;
            txSettings2.nPacket = nPacket;
            txSettings2.iAIFSN = iAIFSN;
            txSettings2.ackRequest = ackRequest;
            txSettings2.guardInterval = guardInterval;
            txSettings2.phy165Mode = phy165Mode;
        }

        // setNewTLV
        public void setUpTxDetailCommon2(/* common arg starts */UInt32 wifiStandard, UInt32 phyId, UInt32 channel, UInt32 channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, UInt32 phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, UInt32 nss,
                                    TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, UInt32 txChainMask, Double powerLevel, UInt32 gain, Int32 digitalGain, UInt32 PASetting, UInt32 payLoadSize, Boolean short11b_nGuard, Boolean ldpcRate, Boolean bSTBCmode, UInt32 aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                                    Int32 ifs, UInt32 dutyCycle, TxDataPattern nPattern, byte[] pattern,/* common arg ends */ Boolean broadcastMode, UInt32 nPacket, UInt32 iAIFSN, Boolean scramblerDisable, Boolean ackRequest, Phone.WLAN_UniversalGuardInterval guardInterval)
        {
            // The TX command opened below is not completed in this method. Each caller in this
            // class either appends its own fields (ppduType, dcm, linkDir and others) or appends
            // nothing, and then calls FTM_WLAN_TLV2_Complete. TurnOffTX2 sends a complete command
            // of its own, so it runs before FTM_WLAN_TLV2_Create opens this one.
            Phone phone = Phone.PhoneInstance;

            // Saving comes before anything is sent, so even when an unsupported pwrMode throws at
            // the end the snapshot already holds these arguments. cbState is saved before the
            // remapping further down, so a replay passes the original state and gets remapped the
            // same way again.
            SaveTxSettings2(wifiStandard, phyId, channel, channel2, cbState, phy165Mode, rate, rateBw,
                            nss, pwrMode, txMode, txChainMask, powerLevel, gain,
                            digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate,
                            bSTBCmode, aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket,
                            iAIFSN, ackRequest, guardInterval);
            // HC_Enable and scramblerDisable are not parameters of SaveTxSettings2, so they are
            // stored here directly; without these two lines ResumeDutTx and SetTxPower would
            // replay whatever values an earlier call left.
            txSettings2.HC_Enable = HC_Enable;
            txSettings2.scramblerDisable = scramblerDisable;

            //Trun off Tx first to fix Tx DAC issue
            this.TurnOffTX2(phyId, channel, txChainMask);

            string str;
            // Values of 2000 and up are taken as MHz already, smaller ones as channel numbers:
            // 5180 passes through unchanged, while 36 goes through getChanFreqMhz. channel2
            // follows the same rule on the next line.
            uint freqMhz = (channel >= 2000) ? channel : (uint)getChanFreqMhz(channel);
            uint freq2Mhz = (channel2 >= 2000) ? channel2 : (uint)getChanFreqMhz(channel2);

            // Opens the detailed TX command; every tlv2AddRspParam call from here until a caller's
            // Complete adds to this one command.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_Tx_Detailed_Cmd_v2);

            // check cbState and convert to 0 , 50 or 51 bandwidth
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT80_TLS2)
            {
                // Both wide states send a 160 MHz bandwidth code and then downgrade cbState to
                // WLAN_Gen6_HT0_40_TLS2, so SetUpTxDefault2 receives the downgraded state while
                // the bandwidth field carries the wide setting.
                str = Convert.ToString((UInt32)Phone.WLAN_Gen6_Bandwidth.WLAN_Gen6_BW_V160MHZ);

                tlv2AddRspParam("bandwidth", str);

                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT0_40_TLS2;
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT80_80)
            {
                // The 80+80 state differs from the branch above only in its bandwidth code,
                // WLAN_Gen6_BW_V160MHZ_80p80MHZ; cbState is downgraded the same way.
                str = Convert.ToString((UInt32)Phone.WLAN_Gen6_Bandwidth.WLAN_Gen6_BW_V160MHZ_80p80MHZ);

                tlv2AddRspParam("bandwidth", str);

                cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT0_40_TLS2;
            }
            else
            {
                // some 4T4R QCiars will get stuck randomly if we use 40 or
                // TLS while using channel and channel2 so set bandwidth to 0 to avoid the problem
                tlv2AddRspParam("bandwidth", "0");
            }

            // Receives the converted MHz values rather than the raw channel arguments, and the
            // possibly rewritten cbState; powerLevel and the gain settings are not passed here and
            // are added below by power mode.
            SetUpTxDefault2(wifiStandard, phyId, freqMhz, freq2Mhz, cbState, rate, rateBw, nss,
                           txMode, txChainMask, payLoadSize, short11b_nGuard, ldpcRate,
                           bSTBCmode, aggregation, dpdMode, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable, ackRequest, guardInterval);

            // set up phy165Mode
            str = Convert.ToString(phy165Mode);
            // phy165Mode is sent under the key ctrlFlag, after SetUpTxDefault2, on every call.
            tlv2AddRspParam("ctrlFlag", str);

            str = Convert.ToString(dutyCycle);
            tlv2AddRspParam("dutyCycle", str);

            // The second comparison casts a Phone.WLAN_Power_Mode value into TxPowerMode, so
            // callers passing either enum's forced-desired-gain value reach this branch. It is the
            // only branch that sends gainIdx, dacGain and paConfig together.
            if ((pwrMode == TxPowerMode.ForcedDesiredGain) || (pwrMode == (TxPowerMode)Phone.WLAN_Power_Mode.WLAN_Gen6_FORCED_DESIRED_GAIN))
            {
                str = Convert.ToString((UInt32)Phone.WLAN_TPC_Power_Mode.WLAN_TPC_FORCED_DESIRED_GAIN);
                tlv2AddRspParam("tpcm", str);

                str = Convert.ToString(gain);
                tlv2AddRspParam("gainIdx", str);

                str = Convert.ToString(digitalGain);
                tlv2AddRspParam("dacGain", str);

                str = Convert.ToString(PASetting);
                tlv2AddRspParam("paConfig", str);
            }
            else if (pwrMode == TxPowerMode.ForcedGLUTIndex)
            {
                // GLUT-index mode sends only the gain index; digitalGain and PASetting are ignored
                // on this path.
                str = Convert.ToString((UInt32)Phone.WLAN_TPC_Power_Mode.WLAN_TPC_FORCED_GLUT_INDEX);
                tlv2AddRspParam("tpcm", str);

                str = Convert.ToString(gain);
                tlv2AddRspParam("gainIdx", str);
            }
            else if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                // Auto mode sends only tpcm with no power value; SetUpTxDetail2 then asks
                // GetTgtPwr2 for the power the device reports for this rate.
                str = Convert.ToString((UInt32)Phone.WLAN_TPC_Power_Mode.WLAN_TPC_POWER_AUTO);
                tlv2AddRspParam("tpcm", str);
            }
            else if (pwrMode == TxPowerMode.TxForcedPerChain)
            {
                // Per-chain mode sends no power value in this command; setPowerDbmPerChain is the
                // method in this class that carries per-chain powers.
                str = Convert.ToString((UInt32)Phone.WLAN_TPC_Power_Mode.WLAN_TPC_FORCED_PER_CHAIN);
                tlv2AddRspParam("tpcm", str);
            }
            else if ((pwrMode == TxPowerMode.TxPowerForce_OLPC) ||
                     (pwrMode == TxPowerMode.TxPowerForce_CLPC) ||
                     (pwrMode == TxPowerMode.TxPowerForce_SCPC))
            {
                
                   // OLPC, CLPC and SCPC all map to the same TPC mode, and this is the only branch
                   // where powerLevel reaches the device, as the text of Convert.ToString(double)
                   // under txPower0.
                   str = Convert.ToString((UInt32)Phone.WLAN_TPC_Power_Mode.WLAN_TPC_POWER_TPC);
                   tlv2AddRspParam("tpcm", str);

                   str = Convert.ToString(powerLevel);
                   tlv2AddRspParam("txPower0", str);
                
            }
            else
            {
                // Any other TxPowerMode ends here. By then txSettings2 already holds the rejected
                // mode, so a later ResumeDutTx or SetTxPower replays it and throws the same way.
                throw new WLANTestSuite.WLANCustomException("IPQ807x doesn't support selected pwrMode");
            }
        }

        public void setUpTxDetail(/* common arg starts */UInt32 channel, UInt32 channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
                                    TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, Double powerLevel, UInt32 gain, Int32 digitalGain, UInt32 PASetting, UInt32 payLoadSize, Boolean short11b_nGuard, Boolean ldpcRate, Boolean bSTBCmode, UInt32 aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                                    Int32 ifs, UInt32 dutyCycle, TxDataPattern nPattern, byte[] pattern,/* common arg ends */ Boolean broadcastMode, UInt32 nPacket, UInt32 iAIFSN, Boolean scramblerDisable)
        {
            // Always throws; transmit setup for this class goes through SetUpTxDetail2 or
            // OfdmaSetUpTxDetail with the universal rate types.
            throw new WLANTestSuite.WLANCustomException("IPQ807x doesn't support SetupTx, please use SetUpTxTail2");
        }
        // setNewTLV
        public override void StopDutTx()
        {
            // Uses the PHY, channel and chain mask saved by the last setUpTxDetailCommon2, so it
            // targets the most recently configured transmission; TurnOffTX2 applies the usual
            // channel-to-MHz conversion again.
            TurnOffTX2(txSettings2.phyId, txSettings2.channel, txSettings2.txChainMask);
        }

        public override void ResumeDutTx()
        {
            Phone phone = Phone.PhoneInstance;

            // Replays every saved argument, which first stops TX through TurnOffTX2 and then
            // rebuilds the open command; the Complete below is what actually sends it.
            setUpTxDetailCommon2(txSettings2.wifiStandard, txSettings2.phyId, txSettings2.channel, txSettings2.channel2, txSettings2.cbState, txSettings2.phy165Mode,
                                 txSettings2.rate, txSettings2.rateBw, txSettings2.nss, txSettings2.pwrMode, txSettings2.txMode,
                                 txSettings2.txChainMask, txSettings2.powerLevel, txSettings2.gain, txSettings2.digitalGain,
                                 txSettings2.PASetting, txSettings2.payLoadSize, txSettings2.short11b_nGuard,
                                 txSettings2.ldpcRate, txSettings2.bSTBCmode, txSettings2.aggregation, txSettings2.dpdMode, txSettings2.HC_Enable,
                                 txSettings2.ifs, txSettings2.dutyCycle, txSettings2.nPattern, txSettings2.pattern, txSettings2.broadcastMode, txSettings2.nPacket, txSettings2.iAIFSN, txSettings2.scramblerDisable, txSettings2.ackRequest, txSettings2.guardInterval);

            phone.FTM_WLAN_TLV2_Complete();
        } 

        public void SetTxPower(double powerLevel)
        {
            Phone phone = Phone.PhoneInstance;
            // Only powerLevel changes. Updating the snapshot first means later ResumeDutTx calls
            // keep the new power. The value only reaches the device as txPower0 when the saved
            // pwrMode is OLPC, CLPC or SCPC; in the other modes the replay resends the same
            // command.
            txSettings2.powerLevel = powerLevel;
            setUpTxDetailCommon2(txSettings2.wifiStandard, txSettings2.phyId, txSettings2.channel, txSettings2.channel2, txSettings2.cbState, txSettings2.phy165Mode,
                                 txSettings2.rate, txSettings2.rateBw, txSettings2.nss, txSettings2.pwrMode, txSettings2.txMode,
                                 txSettings2.txChainMask, txSettings2.powerLevel, txSettings2.gain, txSettings2.digitalGain,
                                 txSettings2.PASetting, txSettings2.payLoadSize, txSettings2.short11b_nGuard,
                                 txSettings2.ldpcRate, txSettings2.bSTBCmode, txSettings2.aggregation, txSettings2.dpdMode, txSettings2.HC_Enable,
                                 txSettings2.ifs, txSettings2.dutyCycle, txSettings2.nPattern, txSettings2.pattern, txSettings2.broadcastMode, txSettings2.nPacket, txSettings2.iAIFSN, txSettings2.scramblerDisable, txSettings2.ackRequest, txSettings2.guardInterval);

            phone.FTM_WLAN_TLV2_Complete();
        }
        public override void SetUpTxDetail(/* common arg starts */UInt32 channel, UInt32 channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate,
                                           TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask, Double powerLevel, UInt32 gain, Int32 digitalGain, UInt32 PASetting, UInt32 payLoadSize, Boolean short11b_nGuard, Boolean ldpcRate, Boolean bSTBCmode, UInt32 aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                                           Int32 ifs, UInt32 dutyCycle, TxDataPattern nPattern, byte[] pattern,/* common arg ends */ Boolean broadcastMode, UInt32 nPacket, UInt32 iAIFSN, Boolean scramblerDisable, out Double txPower)
        {
            // Always throws, like setUpTxDetail; txPower is never assigned because the method
            // leaves by exception.
            throw new WLANTestSuite.WLANCustomException("IPQ807x doesn't support SetupTx, please use SetUpTxDetail2");
        }

        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
             // Sends the PHY held in PHYID, which only SetPhyId2 updates; the chain mask enum is
             // cast straight to its numeric value.
             this.TurnOffTX2((uint)PHYID, channel, (uint)txChain);
        }

        /// <summary>
        /// Sends a complete TxStop command with txMode WLAN_OFF_MODE for the given PHY and channel.
        /// setUpTxDetailCommon2 calls it before opening its own command, so the stop and the new
        /// setup are two separate round trips.
        /// </summary>
        public void TurnOffTX2(uint phyId, uint channel, uint txChain)
        {
            Phone phone = Phone.PhoneInstance;
           
            string str;
            uint freqMhz = (channel >= 2000) ? channel : (uint)getChanFreqMhz(channel);

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_TxStop_Cmd);

            // phyId
            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyid", str);

            // channel
            str = Convert.ToString(freqMhz);
            tlv2AddRspParam("channel", str);

            //Tx Mode
            str = Convert.ToString((UInt32)Phone.WLAN_TX_Mode.WLAN_OFF_MODE);
            tlv2AddRspParam("txMode", str);

            phone.FTM_WLAN_TLV2_Complete();
        }

        /// <summary>
        /// Only stores the values in inherited m_ fields; nothing is sent. ResetRxPacketCounts2
        /// sends all eight when it builds the RX command, so SetUpRate2 has to run before it, and
        /// getRxSpectrum later reads m_rateBw to choose its sampling frequency.
        /// </summary>
        public override void SetUpRate2(UInt32 wifiStandard, UInt32 phyId, UInt32 rate, UInt32 rateBw, UInt32 nss, UInt32 ppduType, Boolean dualCarrierModulation, Boolean enANI)
        {
            m_wifiStandard = wifiStandard;
            m_phyId = phyId;
            m_rate = rate;
            m_rateBw = rateBw;
            m_nss = nss;
            m_ppduType = ppduType;
            m_dcm = dualCarrierModulation;
            m_enANI = enANI;
        }

        public void SetUpRx(UInt32 channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
        }

        /// <summary>
        /// Stops the DL OFDMA RX and returns the total packet count and error packet count
        /// </summary>
        /// <param name="rxChain">CHAIN_MASK used for setting evm while RX is running </param>
        /// <param name="totalPktCount">total packet count include all packets</param>
        /// <param name="totalMacPktCount">good packet ocunt, tx out good packets only</param>
        /// <param name="crcErrPktCount">crc error packt count for rx</param>
        /// <param name="secErrPktCount">sec error packet count for rx</param>
        /// <param name="rssiDbm">rssi [0,120], 0=Small,120=High</param>
        /// <param name="evms"> store the evm whhich is int[8] size array and include the evm for RX=[0 7] and pilot EVM=[0 7] </param>
        /// <param name="tPut"> Throughput</param>
        private void OfdmaGetDlRxRept(int rxChain, out UInt32 totalPktCount, out UInt32 totalMacPktCount, out UInt32 crcErrPktCount, out UInt32 secErrPktCount, out Double rssiDbm, out int[] evms, out int[] pilotevms, out int tPut)
        {
            Phone phone = Phone.PhoneInstance;
            // Every output is zeroed first, so a response field that comes back as an empty string
            // leaves 0 in that output.
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            rssiDbm = 0;
            evms = new int[8];

            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            pilotevms = new int[8];

            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            Int32 ellapsedTime = 0;
            Int32 byteCount = 0;
            tPut = 0;
            string str;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_RXStop_Cmd);
            // One complete command both stops receiving and returns the report; all counters below
            // come from its reply. Besides stopRx this variant always sends wifiStandard 3 and
            // LinkDir 1, which GetRxRept does not send.
            tlv2AddRspParam("stopRx", "1");

            //Add for Universal TLV
            tlv2AddRspParam("wifiStandard", "3");

            //Add for linkDir
            tlv2AddRspParam("LinkDir", "1");

            phone.FTM_WLAN_TLV2_Complete();

            // aMpdu is an inherited field used as the divisor below; a 0 is replaced by 1 here and
            // the change stays in the field, so no division by zero can happen.
            if (0 == aMpdu)
            {
                aMpdu = 1;
            }

            str = tlv2GetRspParam("totalPkt");

            if (str.Length > 0)
            {
                totalPktCount = Convert.ToUInt32(str);
            }

            // Each packet count is divided by aMpdu with integer division: totalPkt 1000 with
            // aMpdu 4 gives 250, and 1003 also gives 250. The same division is applied to good,
            // CRC-error and security-error counts.
            totalPktCount = (totalPktCount > 0) ? totalPktCount / aMpdu : 0;

            str = tlv2GetRspParam("goodPackets");

            if (str.Length > 0)
            {
                totalMacPktCount = Convert.ToUInt32(str);
            }

            totalMacPktCount = (totalMacPktCount > 0) ? totalMacPktCount / aMpdu : 0;

            str = tlv2GetRspParam("crcErrPkt");

            if (str.Length > 0)
            {
                crcErrPktCount = Convert.ToUInt32(str);
            }

            crcErrPktCount = (crcErrPktCount > 0) ? crcErrPktCount / aMpdu : 0;

            str = tlv2GetRspParam("secErrPkt");

            if (str.Length > 0)
            {
                secErrPktCount = Convert.ToUInt32(str);
            }

            secErrPktCount = (secErrPktCount > 0) ? secErrPktCount / aMpdu : 0;

            str = tlv2GetRspParam("rssi");

            if (str.Length > 0)
            {
                // rssi is parsed as a double and returned as sent; only the log line below rounds
                // it with Convert.ToInt32.
                rssiDbm = Convert.ToDouble(str);
            }

            string tlvEvmStr = "evm";

            // Reads evm0 to evm7 into the eight entries; a missing key leaves that entry at 0, so
            // an absent chain and a zero reading look the same to the caller.
            for (int i = 0; i < 8; i++)
            {
                str = tlv2GetRspParam(tlvEvmStr + Convert.ToString(i));
                if (str.Length > 0)
                {
                    evms[i] = Convert.ToInt32(str);
                }
            }

            string tlvPilotevmStr = "pilotevm";
            for (int i = 0; i < 8; i++)
            {
                // pilotevm0 to pilotevm7 follow the same rule as the EVM entries and are returned
                // but not logged.
                str = tlv2GetRspParam(tlvPilotevmStr + Convert.ToString(i));
                if (str.Length > 0)
                {
                    pilotevms[i] = Convert.ToInt32(str);
                }
            }

            str = tlv2GetRspParam("endTime");

            if (str.Length > 0)
            {
                // ellapsedTime is endTime minus startTime; when endTime is missing it starts from
                // 0 and the subtraction makes it negative, which the throughput check below
                // rejects.
                ellapsedTime = Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("startTime");

            if (str.Length > 0)
            {
                ellapsedTime -= Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("byteCount");

            if (str.Length > 0)
            {
                // byteCount minus dontCount gives the bytes that count towards throughput.
                byteCount = Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("dontCount");

            if (str.Length > 0)
            {
                byteCount -= Convert.ToInt32(str);
            }

            // Throughput is bytes times 8 divided by 0.001 times the elapsed count: 250000 bytes
            // over 2000 gives 2,000,000 / 2 = 1,000,000. Zero or negative time or byte values
            // leave tPut at 0.
            if ((ellapsedTime > 0) && (byteCount > 0))
            {
                tPut = (int)(byteCount * 8 / ((0.001) * ellapsedTime));
            }

            logMessage("FTM_WLAN_Pritebex_Rx_Report(totalPkt " + totalPktCount + ", Throughput " + tPut +
                       ", rssi " + Convert.ToInt32(rssiDbm)
                       + ", evm0 " + evms[0] + ", evm1 " + evms[1] + ", evm2 " + evms[2] + ", evm3 " + evms[3]
                       + ", evm4 " + evms[4] + ", evm5 " + evms[5] + ", evm6 " + evms[6] + ", evm7 " + evms[7]
                       + ", crcErrPkt " + crcErrPktCount + ", secErrPktCount " + secErrPktCount + ")");
        }

        public override void OfdmaGetDlRxReport(int rxChain, out UInt32 totalPktCount, out UInt32 totalMacPktCount, out Double rssiDbm)
        {
            // Thin wrapper over OfdmaGetDlRxRept that exposes only the total count, good-packet
            // count and RSSI; the error counts, EVMs and throughput it receives are dropped. The
            // zero-filled arrays below are replaced by the out arguments of the call.
            totalPktCount = totalMacPktCount = 0;
            UInt32 crcErrPktCount = 0;
            UInt32 secErrPktCount = 0;

            int[] evms = new int[8];

            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            int[] pilotevms = new int[8];

            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            rssiDbm = 0;
            int tPut = 0;

            OfdmaGetDlRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evms, out pilotevms, out tPut);
        }

        public override void setPowerDbmPerChain(uint phyId, uint chain8Mask, double[] powerDbm, out uint status)
        {
            // Only the first two entries of powerDbm are used, packed as one byte each, so
            // powerDbm needs at least two elements; chain8Mask is sent as given and does not limit
            // which entries are read.
            byte[] p8 = new byte[2];

            // Convert power to TPC units (0.25 dB)
            for (int i = 0; i < 2; i++)
            {
                // Each power must be an exact multiple of 0.25 dB: 15.25 x 4 = 61 passes and is
                // sent as byte 61, while 15.3 x 4 = 61.2 leaves a fraction, logs and throws before
                // any command is created.
                double tmp = powerDbm[i] * 4;
                if (tmp - (int)tmp != 0)
                {
                    logMessage("Error: please provide power per chain in 0.25 dB step ");
                    throw new Exception();
                }
                p8[i] = (byte)(powerDbm[i] * 4);
            }
            string str;
            Phone phone = Phone.PhoneInstance;
            // status stays 0 when the reply has no status field.
            status = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_SetupPowerPerChain_Cmd);

            str = Convert.ToString(phyId);
            tlv2AddRspParam("phyId", str);
            
            str = Convert.ToString(chain8Mask);
            tlv2AddRspParam("chainMask", str);
            
            // The two quarter-dB bytes go as one raw 2-byte parameter under powerPerChain.
            tlv2AddRspParam("powerPerChain", p8, 2);

            phone.FTM_WLAN_TLV2_Complete();
            
            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = Convert.ToUInt32(str);
            }
        }

        public override void ResetRxPacketCounts2(UInt32 channel, UInt32 channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, UInt32 phy165Mode, int rxChain, int noisefloor)
        {
            // Starts receiving: converts the channels, records RxChain and freqMHz for
            // getRxSpectrum, and sends one complete RX command built from the arguments plus the
            // rate settings SetUpRate2 stored earlier.
            Phone phone = Phone.PhoneInstance;
            string str;

            // then call rxStart
            uint freqMhz = (channel >= 2000) ? channel : (uint)getChanFreqMhz(channel);
            // A channel2 of 0 goes through getChanFreqMhz like any value below 2000; the channel2
            // field is only sent when that result is non-zero.
            uint freq2Mhz = (channel2 >= 2000) ? channel2 : (uint)getChanFreqMhz(channel2);

            // RxChain and freqMHz are kept for getRxSpectrum. freqMHz stores the frequency in MHz.
            this.RxChain = rxChain;
            // Stored before the command is sent, so getRxSpectrum sees these values even if the RX
            // command later throws.
            this.freqMHz = freqMhz;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_RX_Cmd);

            str = Convert.ToString((UInt32)cbState);
            // wlanMode carries the raw cbState value; unlike the TX path, cbState is not rewritten
            // here.
            tlv2AddRspParam("wlanMode", str);

            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT80_TLS2)
            {
                // Here the bandwidth is sent as the literal codes 50 and 51 for the two wide
                // states and 0 for every other state, rather than through the
                // Phone.WLAN_Gen6_Bandwidth values used on the TX path.
                tlv2AddRspParam("bandwidth", "50");
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_Gen6_HT80_80)
            {
                tlv2AddRspParam("bandwidth", "51");
            }
            else
            {
                tlv2AddRspParam("bandwidth", "0");
            }

            // rxMode 1, set sta address and BSSID
            str = Convert.ToString(rxFilterMode);
            tlv2AddRspParam("rxMode", str);

            // rxFilterMode is an inherited setting; value 1 additionally sends the station address
            // and BSSID held in WlanTestSharedInfo at their full array lengths, any other value
            // sends neither.
            if (rxFilterMode == 1)
            {
                tlv2AddRspParam("staAddr", RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_rx_mac_addr, RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_rx_mac_addr.Length);
                tlv2AddRspParam("bssid", RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_bssid, RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.override_bssid.Length);
            }


            // channel info
            str = Convert.ToString(freqMhz);
            tlv2AddRspParam("channel", str);

            // channel2 info
            if (freq2Mhz != 0)
            {
                str = Convert.ToString(freq2Mhz);
                tlv2AddRspParam("channel2", str);
            }

            // flags
            UInt32 flags = (UInt32)Phone.WLAN_AGC_SETTLE_VALUES.RXTRACK_START_20U_FREQ_SHIFT |
                           (UInt32)Phone.WLAN_AGC_SETTLE_VALUES.RXTRACK_START_40U_FREQ_SHIFT;

            // Flags are combined with bitwise OR: the two frequency-shift bits are always present,
            // DTIM_mode adds the forced coarse-AGC bit and NFECAL adds the forced NF-init bit, so
            // both can be set in the same command.
            const UInt32 dtimFlag = (UInt32)Phone.WLAN_AGC_SETTLE_VALUES.RXTRACK_FORCE_DTIM_COARSE_AGC;
            const UInt32 nfCalFlag = (UInt32)Phone.WLAN_AGC_SETTLE_VALUES.RXTRACK_FORCE_INIT_NF;

            if (DTIM_mode== true)
            {
                flags |= dtimFlag;
            }
            if (NFECAL == true)
            {
                flags |= nfCalFlag; 
            }

            str = Convert.ToString(flags);
            tlv2AddRspParam("flags", str);

            // rateBitIndex0
            str = Convert.ToString(m_rate);
            // rateBitIndex0 and the rate fields after it come from the m_ values stored by
            // SetUpRate2, or by TxCalibrationFWControlled2 for m_rate, not from this method's
            // arguments.
            tlv2AddRspParam("rateBitIndex0", str);

            // rxChain
            str = Convert.ToString((UInt32)rxChain);
            tlv2AddRspParam("rxChain", str);

            str = Convert.ToString(m_wifiStandard);
            tlv2AddRspParam("wifiStandard", str);

            str = Convert.ToString(m_phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(m_nss);
            tlv2AddRspParam("nss", str);

            str = Convert.ToString(m_rateBw);
            tlv2AddRspParam("rateBw", str);

            str = Convert.ToString(noisefloor);
            // noisefloor goes as signed decimal text.
            tlv2AddRspParam("noiseFloor", str);

            str = Convert.ToString(m_ppduType);
            tlv2AddRspParam("ppduType", str);

            str = Convert.ToString(m_dcm ? 1 : 0);
            tlv2AddRspParam("dcm", str);

            str = Convert.ToString(m_enANI? 1 : 0);
            tlv2AddRspParam("enANI", str);

            phone.FTM_WLAN_TLV2_Complete();

            logMessage("FTM_WLAN_Pritebex_Rx()");
        }

        public override void TxCalibrationFWControlled2(Phone.WLAN_UniversalPhyID phyId,
                                                        UInt32 calScheme,
                                                        Double rangeDbUL,
                                                        Double rangeDbLL,
                                                        UInt32 totalNumOfChains,
                                                        UInt32 multiChainMask,
                                                        UInt32 numAverages)
        {
            // Wraps three inherited instance methods as callbacks and hands them, with the
            // calibration range, chain and averaging settings, to FTM_WLAN_Pritebex_Tx_FW_CAL2.
            Phone phone = Phone.PhoneInstance;

            Phone.asyncHandlerPMCallBack2 asyncPMCB2 = null;
            Phone.asyncHandlerRFSCallBack asyncRFSCB = null;
            Phone.asyncHandlerSetChainCallBack asyncSetChainCB = null;

            asyncPMCB2 = new Phone.asyncHandlerPMCallBack2(this.asyncPMCB2);
            asyncRFSCB = new Phone.asyncHandlerRFSCallBack(this.asyncRFSCB);
            asyncSetChainCB = new Phone.asyncHandlerSetChainCallBack(this.asyncSetChainCB);

            // Setting m_rate here also changes the rateBitIndex0 that a later ResetRxPacketCounts2
            // sends, until SetUpRate2 overwrites it.
            m_rate = (UInt32)Phone.WLAN_DataRate.WLAN_RATE_24;   // ERP MODE
            phone.FTM_WLAN_Pritebex_Tx_FW_CAL2((UInt32)phyId, calScheme, rangeDbUL, rangeDbLL, totalNumOfChains, multiChainMask, numAverages, asyncSetChainCB, asyncPMCB2, asyncRFSCB);
        }

        /// <summary>
        /// Stores the new PhyId and sends it to the DUT
        /// </summary>
        /// <param name="newPhyId">new PhyId we are switching to </param>
        public void SetPhyId2(Phone.WLAN_UniversalPhyID newPhyId)
        {
            string str;

            Phone phone = Phone.PhoneInstance;

            // PHYID is updated before sending, so TurnOffTX uses the new PHY even if the command
            // below throws.
            PHYID = newPhyId;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_SET_PHY_ID_CMD);

            str = Convert.ToString((Int32)newPhyId);
            tlv2AddRspParam("phyId", str);

            phone.FTM_WLAN_TLV2_Complete();
        }

        public override uint GainTblSweepFileSet(string GTblFName)
        {
            Phone phone = Phone.PhoneInstance;
            string str = "";
            UInt32 val = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_GAIN_TABLE_SWEEP_CMD);

            // gainTableSweepFile Name
            tlv2AddRspParam("GainTableSweepFile", GTblFName);
            phone.FTM_WLAN_TLV2_Complete();

            // The table size comes back as text; an empty GainTableSweepSize makes
            // Convert.ToUInt32 throw FormatException, so there is no default return value.
            str = tlv2GetRspParam("GainTableSweepSize");
            val = Convert.ToUInt32(str);
            return val;
        }

        public override void GainTblSweepRun(uint GTblIdx)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_GAIN_TABLE_SWEEP_RUN_CMD);

            // Sends one table index per call and completes the command on the same line; nothing
            // is read back.
            tlv2AddRspParam("GainTableSweepIndex", Convert.ToString(GTblIdx)); phone.FTM_WLAN_TLV2_Complete();
        }

        // Set WIFI or BT
        public override void setBTWifiMode(bool toWifi)
        {
            Phone phone = Phone.PhoneInstance;
            string regAddr = "";
            // Read-modify-write of one register through the inherited RegRead: only bits 25:24
            // change, every other bit keeps the value read.
            uint regAddrValue = 0x0000F2A4;
            uint regVal = 0;

            uint toOrClear = 0xFCFFFFFF; // clear bit[25:24]

            RegRead(regAddrValue, out regVal);

            if (toWifi == true)
            {
                // Wi-Fi sets both bits (0x3 << 24 = 0x03000000): a read of 0x12345678 becomes
                // 0x10345678 after the mask and 0x13345678 after the OR.
                regVal = (regVal & toOrClear) | (0x3 << 24);
            }
            else
            {
                // Bluetooth sets only bit 24 (0x01000000), so the same read of 0x12345678 becomes
                // 0x11345678.
                regVal = (regVal & toOrClear) | (0x1 << 24);
            }

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_RegWrite_Cmd);
            // The address goes as hex text with a 0x prefix, "0xF2A4", while the value goes as
            // decimal text; regAddr is reused for both strings.
            regAddr = ("0x" + String.Format("{0:X}", regAddrValue));
            tlv2AddRspParam("RegAddr", regAddr);
            regAddr = String.Format("{0:D}", regVal);
            tlv2AddRspParam("RegValue", regAddr);
            phone.FTM_WLAN_TLV2_Complete();
        }

        public void Disconnect()
        {
            Phone phone = Phone.PhoneInstance;
            // The unload is issued while the server connection still exists; DisconnectServer
            // comes last.
            phone.FTM_WLAN_Pritebex_UNLoadDUT();
            phone.DisconnectServer();
        }

        public override void bdWritePhone(string BDFNamePathPhone, string BDFNamePathELBERIA)
        {
            Phone phone = Phone.PhoneInstance;

            // Uses the older TLV command set (FTM_WLAN_TLV_Create with tlvAddRspParam) rather than
            // TLV2; the WLANBDF_actions value selects the operation, 2 here and 6 in bdDelPhone.
            phone.FTM_WLAN_TLV_Create((byte)Phone.WLAN_Status_ID.WLAN_BDF_PROGRAM_CHECK);
            tlvAddRspParam("WLANBDF_actions", "2"); //2=upload BDF to Phone
            tlvAddRspParam("BDFNamePathPhone", BDFNamePathPhone);
            tlvAddRspParam("BDFNamePathELBERIA", BDFNamePathELBERIA);
            phone.FTM_WLAN_TLV_Complete();
        }

        public override void bdDelPhone(string BDFNamePathPhone)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)Phone.WLAN_Status_ID.WLAN_BDF_PROGRAM_CHECK);
            tlvAddRspParam("WLANBDF_actions", "6"); //6=delete BDF from Phone
            tlvAddRspParam("BDFNamePathPhone", BDFNamePathPhone);
            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Read data from Wlan EEPROM.
        /// </summary>
        /// <param name="eepromCalDataSize">EEprom size.</param>
        /// <param name="offset">the beginning part of the data to read.</param>
        /// <param name="size">amount of data to read from offset.</param>
        /// <param name="data">data to be write in.</param>
        public override void eepromRead(UInt32 eepromCalDataSize, UInt32 offset, UInt32 size, out byte[] data)
        {
            Phone phone = Phone.PhoneInstance;
            // The preallocated MAX_BD_BUFFER_SIZE buffer is replaced by the raw reply array, so
            // the returned length is whatever tlv2GetRspParamRaw gives rather than size bytes.
            data = new byte[Phone.MAX_BD_BUFFER_SIZE];
            string str = "";

            // Calibration-data commands use FTM_WLAN_TLV2_Create16 with a 16-bit command id.
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_CALDATA_READ_Cmd);

            str = Convert.ToString(eepromCalDataSize);
            tlv2AddRspParam("eepromCalDataSize", str);

            str = Convert.ToString(offset);
            tlv2AddRspParam("offset", str);

            str = Convert.ToString(size);
            tlv2AddRspParam("size", str);

            phone.FTM_WLAN_TLV2_Complete();

            data = tlv2GetRspParamRaw("data");
        }

        /// <summary>
        /// write the 4k data to wifi calibration data storage.
        /// </summary>
        /// <param name="offset">write offset, usually be 0x00.</param>
        /// <param name="size">write size in uint8 unit, should always be MAX_BD_BUFFER_SIZE (4096).</param>
        /// <param name="data">data to be write in.</param>
        /// <returns>true if write to region successfully, otherwise return false</returns>
        /// 
        public override bool eepromWrite(UInt32 offset, UInt32 size, byte[] data)
        {
            Phone phone = Phone.PhoneInstance;
            string str = "";

            // Oversized writes are refused before any command is created, so nothing is sent and
            // false is returned.
            if (size > Phone.MAX_BD_BUFFER_SIZE)
            {
                logMessage("Error: eepromWrite size:" + size.ToString() + " > 4096");
                return false;
            }

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_CALDATA_WRITE_Cmd);


            str = Convert.ToString(offset);
            tlv2AddRspParam("offset", str);

            str = Convert.ToString(size);
            tlv2AddRspParam("size", str);
            // Sends exactly size bytes from data under data4k, so data must hold at least that
            // many.
            tlv2AddRspParam("data4k", data, (int)size);
            phone.FTM_WLAN_TLV2_Complete();

            // Status 0 means success and any other value is logged and returns false; an empty
            // status string makes Convert.ToUInt32 throw FormatException instead.
            UInt32 status = Convert.ToUInt32(tlv2GetRspParam("status"));
            if (status == 0)
            {
                return true;
            }
            else
            {
                logMessage("Error: eepromWrite failed with status:" + status.ToString());
                return false;
            }
        }

        /// <summary>
        /// Same request and reply shape as eepromRead, but with the BDF read id, the 8-bit
        /// FTM_WLAN_TLV2_Create form and bdSize in place of eepromCalDataSize; the returned array
        /// is the raw reply, replacing the preallocated buffer.
        /// </summary>
        public override void bdRead(UInt32 bdsize, UInt32 offset, UInt32 size, out byte[] data)
        {
            Phone phone = Phone.PhoneInstance;
            data = new byte[Phone.MAX_BD_BUFFER_SIZE];
            string str = "";

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANSEC_BDF_READ_Cmd);

            str = Convert.ToString(bdsize);
            tlv2AddRspParam("bdSize", str);

            str = Convert.ToString(offset);
            tlv2AddRspParam("offset", str);

            str = Convert.ToString(size);
            tlv2AddRspParam("size", str);

            phone.FTM_WLAN_TLV2_Complete();

            data = tlv2GetRspParamRaw("data");
        }

        /// <summary>
        /// write the 4k data to data.bin on wifi firmware patition.
        /// </summary>
        /// <param name="offset">write offset, usually be 0x00.</param>
        /// <param name="size">write size in uint8 unit, should always be MAX_BD_BUFFER_SIZE (4096).</param>
        /// <param name="data">data to be write in.</param>
        /// <returns>true if write to region successfully, otherwise return false</returns>
        /// 
        public override bool bdWrite(UInt32 offset, UInt32 size, byte[] data)
        {
            Phone phone = Phone.PhoneInstance;
            string str = "";

            if (size > Phone.MAX_BD_BUFFER_SIZE)
            {
                logMessage("Error: bdWrite size:" + size.ToString() + " > 4096");
                return false;
            }

            // Unlike bdRead, the write uses the 16-bit Create16 form; size checking and status
            // handling match eepromWrite.
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_BDF_WRITE_Cmd);


            str = Convert.ToString(offset);
            tlv2AddRspParam("offset", str);

            str = Convert.ToString(size);
            tlv2AddRspParam("size", str);
            tlv2AddRspParam("data4k", data, (int)size);
            phone.FTM_WLAN_TLV2_Complete();

            UInt32 status = Convert.ToUInt32(tlv2GetRspParam("status"));
            if (status == 0)
            {
                return true;
            }
            else
            {
                logMessage("Error: bdWrite failed with status:" + status.ToString());
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the status is 0 and all four fields are present; the first
        /// missing field logs and returns false, leaving that output and the later ones at 0.
        /// </summary>
        public override bool bdGetIBFCalInfo(PhyID phyId, out byte channNums, out byte chainNums, out UInt32 channOffsets, out UInt32 IBFcalDataOffsets)
        {
            channNums = 0;
            chainNums = 0;
            channOffsets = 0;
            IBFcalDataOffsets = 0;

            Phone phone = Phone.PhoneInstance;
            string str = "";

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_GET_IBF_CAL_INFO);

            str = Convert.ToString((Int32)phyId);
            tlv2AddRspParam("phyId", str);

            phone.FTM_WLAN_TLV2_Complete();

            // An empty status string throws FormatException here rather than returning false.
            UInt32 status = Convert.ToUInt32(tlv2GetRspParam("status"));
            if (status != 0)
            {
                logMessage("Error: bdGetIBFCalInfo failed with status:" + status.ToString());
                return false;
            }

            str = tlv2GetRspParam("numFreq");
            if (str.Length > 0)
            {
                // Each field is fetched once to test and again to parse. numFreq and numChain are
                // parsed into bytes, so a value above 255 throws OverflowException instead of
                // returning false.
                channNums = Convert.ToByte(tlv2GetRspParam("numFreq"));
            }
            else
            {
                logMessage("Error: bdGetIBFCalInfo returns 0 numFreq for phy:" + phyId.ToString());
                return false;
            }

            str = tlv2GetRspParam("numChain");
            if (str.Length > 0)
            {
                chainNums = Convert.ToByte(tlv2GetRspParam("numChain"));
            }
            else
            {
                logMessage("Error: bdGetIBFCalInfo returns 0 chainNums for phy:" + phyId.ToString());
                return false;
            }

            str = tlv2GetRspParam("freqOffset");
            if (str.Length > 0)
            {
                channOffsets = Convert.ToUInt32(tlv2GetRspParam("freqOffset"));
            }
            else
            {
                logMessage("Error: bdGetIBFCalInfo returns 0 freqOffset for phy:" + phyId.ToString());
                return false;
            }

            str = tlv2GetRspParam("ibfCalDataOffset");
            if (str.Length > 0)
            {
                IBFcalDataOffsets = Convert.ToUInt32(tlv2GetRspParam("ibfCalDataOffset"));
            }
            else
            {
                logMessage("Error: bdGetIBFCalInfo returns 0 ibfCalDataOffset for phy:" + phyId.ToString());
                return false;
            }

            return true;
        }

        public override void bdGetSize(out string bdsize)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_REQUEST_BDSIZE_CMD);

            phone.FTM_WLAN_TLV2_Complete();

            // Returned as unparsed text; the caller converts it.
            bdsize = tlv2GetRspParam("bdSize");
        }

        public override void eepromGetSize(out string eepromCalDataSize)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_CALDATA_SIZE_Cmd);

            phone.FTM_WLAN_TLV2_Complete();

            // Returned as unparsed text, like bdGetSize.
            eepromCalDataSize = tlv2GetRspParam("eepromCalDataSize");
        }
        /// <summary>
        /// Writes one version record as a fixed 1024-byte VER_INFO block. Only SWBranch and Meta
        /// are accepted, each rejects an all-zero version, and Complete runs only on those two
        /// paths.
        /// </summary>
        public override bool SetBDFVersion(BDFVerInfoTYPE BDFVerType, byte MajorSWBranch, byte MinorSWBranch, UInt16 MetaVersion)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_BDF_VER_INFO_WRITE_Cmd);
            string str = string.Empty;

            str = Convert.ToString((byte)BDFVerType);
            tlv2AddRspParam("BDFVERTYPE", str);
            byte[] buffer = new byte[1024];

            for (int i = 0; i < 1024; i++)
            {
                buffer[i] = 0;
            }

            switch (BDFVerType)
            {
                case BDFVerInfoTYPE.SWBranch:
                    if ((MinorSWBranch == 0) && (MajorSWBranch == 0))
                    {
                        logMessage("Error: for BDFVerInfoTYPE.SWBranch, MajorSWBranch and MinorSWBranch can't be all 0");
                        return false;
                    }
                    // SWBranch uses two bytes, major at offset 0 and minor at offset 1: 3 and 7
                    // give 03 07 followed by 1022 zero bytes.
                    buffer[0] = MajorSWBranch;
                    buffer[1] = MinorSWBranch;

                    tlv2AddRspParam("VER_INFO", buffer, 1024);
                    break;
                case BDFVerInfoTYPE.Meta:
                     if (MetaVersion == 0)
                    {
                        logMessage("Error: for BDFVerInfoTYPE.Meta, MetaVersion can't be 0");
                        return false;
                    }
                    // Meta is stored little-endian whatever the host order: 0x1234 gives buffer[0]
                    // = 0x34 and buffer[1] = 0x12.
                    buffer[0] = (byte)(MetaVersion & 0xFF);
                    buffer[1] = (byte)((MetaVersion >> 8 ) & 0xFF);;

                    tlv2AddRspParam("VER_INFO", buffer, 1024);
                    break;
                // BDF, FW and any other type return false; Complete is not reached, so nothing is
                // sent for them.
                case BDFVerInfoTYPE.BDF:
                    logMessage("Error: SetBDFVersion doesn't support BDFVerInfoTYPE.BDF");
                    return false;
                case BDFVerInfoTYPE.FW:
                    logMessage("Error: SetBDFVersion doesn't support BDFVerInfoTYPE.FM");
                    return false;
                default:
                    logMessage("Error: SetBDFVersion, BDFVerType: " + BDFVerType.ToString() + " not support");
                    return false;
            }
            phone.FTM_WLAN_TLV2_Complete();
            return true;
        }

        public override bool GetBDFVersion(BDFVerInfoTYPE BDFVerType, out string Version)
        {
            Version = string.Empty;
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_Test_ID.WLANSEC_BDF_VER_INFO_READ_Cmd);
            string str = string.Empty;

            str = Convert.ToString((byte)BDFVerType);
            tlv2AddRspParam("BDFVERTYPE", str);

            phone.FTM_WLAN_TLV2_Complete();

            uint status = 0;
            // A missing status counts as 0, i.e. success; a non-zero status logs and returns false
            // with Version still empty.
            str = tlv2GetRspParam("status");
            if (str.Length > 0)
            {
                status = Convert.ToUInt32(str);
            }
            if (status != 0)
            {
                logMessage("Error: GetBDFVersion status:" + status.ToString());
                return false;
            }

            byte[] buffer = new byte[1024];
            Array.Clear(buffer, 0, buffer.Length);

            byte[] TlvName = new byte[32];
            TlvName = System.Text.Encoding.ASCII.GetBytes("VER_INFO");
            // The raw VER_INFO bytes land in a cleared 1024-byte buffer and are then viewed as
            // 16-bit and 32-bit words through Buffer.BlockCopy, which keeps host byte order.
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, buffer);

            UInt16[] UffValArray = new UInt16[512];
            Buffer.BlockCopy(buffer, 0, UffValArray, 0, 1024);
            UInt32[] IntValArray = new UInt32[256];
            Buffer.BlockCopy(buffer, 0, IntValArray, 0, 1024);

            // BDF and Meta read the first 16-bit word, FW the first 32-bit word and SWBranch the
            // first two bytes; on a little-endian host bytes 34 12 read as 0x1234 = 4660, the same
            // value SetBDFVersion packed for Meta.
            if (BDFVerType == BDFVerInfoTYPE.BDF)
            {
                Version = Convert.ToString(UffValArray[0]);
            }
            else if (BDFVerType == BDFVerInfoTYPE.FW)
            {
                Version = Convert.ToString(IntValArray[0]);
            }
            else if (BDFVerType == BDFVerInfoTYPE.SWBranch)
            {
                Version = "Major:" + Convert.ToString(buffer[0]) + "  Minor:" + Convert.ToString(buffer[1]);
            }
            else if (BDFVerType == BDFVerInfoTYPE.Meta)
            {
                Version = Convert.ToString(UffValArray[0]);
            }
            else
            {
                logMessage("Error: GetBDFVersion, BDFVerType: " + BDFVerType.ToString() + " not support");
                return false;
            }
            logMessage("GetBDFVersion--BDFVerType:" + BDFVerType.ToString() + "  ,Version:" + Version);
            return true;
        }

        /// <summary>
        /// Sends the DC-offset settings and four 60-entry correction tables, then returns the four
        /// tables from the reply. No status is read, so it returns true unless something throws.
        /// </summary>
        public override bool RxDco(PhyID phyId, UInt32 dcoGroup, UInt32 freq, UInt32 bandCode, UInt32 bwCode, UInt32 concurMode, UInt32 txMask, UInt32 rxMask, UInt32 bbDcoRange, UInt32 rfDcoRange, UInt32 initLut, UInt32 rfFirst, UInt32 numGain, UInt32 loopbackMode, UInt32 bbDcoRangeI, UInt32 bbDcoRangeQ, UInt32 rfDcoRangeI, UInt32 rfDcoRangeQ, UInt32 bbOvrdI, UInt32 bbOvrdQ, UInt32 rfOvrdI, UInt32 rfOvrdQ, UInt32 bbDcoRange0I, UInt32 bbDcoRange0Q, UInt32 rfDcoRange0I, UInt32 rfDcoRange0Q, UInt32 depth, UInt32 rfBit, UInt32 homeChan, UInt16[] correctionRfLutI, UInt16[] correctionRfLutQ, UInt16[] correctionBbLutI, UInt16[] correctionBbLutQ, out UInt16[] correctionRfLutIo, out UInt16[] correctionRfLutQo, out UInt16[] correctionBbLutIo, out UInt16[] correctionBbLutQo)
        {
            Phone phone = Phone.PhoneInstance;
            string str;
            byte[] TlvName = new byte[32];
            // Outputs are fixed at 60 entries to match the 120-byte table parameters.
            correctionRfLutIo = new UInt16[60];
            correctionRfLutQo = new UInt16[60];
            correctionBbLutIo = new UInt16[60];
            correctionBbLutQo = new UInt16[60];

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_WISOC_Test_ID.WLANWISOC_RxDco_Cmd);

            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(dcoGroup);
            tlv2AddRspParam("dcoGroup", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("freq", str);

            str = Convert.ToString(bandCode);
            tlv2AddRspParam("bandCode", str);

            str = Convert.ToString(bwCode);
            tlv2AddRspParam("bwCode", str);

            str = Convert.ToString(concurMode);
            tlv2AddRspParam("concurMode", str);

            str = Convert.ToString(txMask);
            tlv2AddRspParam("txMask", str);

            str = Convert.ToString(rxMask);
            tlv2AddRspParam("rxMask", str);

            str = Convert.ToString(bbDcoRange);
            tlv2AddRspParam("bbDcoRange", str);

            str = Convert.ToString(rfDcoRange);
            tlv2AddRspParam("rfDcoRange", str);

            str = Convert.ToString(initLut);
            tlv2AddRspParam("initLut", str);

            str = Convert.ToString(rfFirst);
            tlv2AddRspParam("rfFirst", str);

            str = Convert.ToString(numGain);
            tlv2AddRspParam("numGain", str);

            str = Convert.ToString(loopbackMode);
            tlv2AddRspParam("loopbackMode", str);

            str = Convert.ToString(bbDcoRangeI);
            tlv2AddRspParam("bbDcoRangeI", str);

            str = Convert.ToString(bbDcoRangeQ);
            tlv2AddRspParam("bbDcoRangeQ", str);

            str = Convert.ToString(rfDcoRangeI);
            tlv2AddRspParam("rfDcoRangeI", str);

            str = Convert.ToString(rfDcoRangeQ);
            tlv2AddRspParam("rfDcoRangeQ", str);

            str = Convert.ToString(bbOvrdI);
            tlv2AddRspParam("bbOvrdI", str);

            str = Convert.ToString(bbOvrdQ);
            tlv2AddRspParam("bbOvrdQ", str);

            str = Convert.ToString(rfOvrdI);
            tlv2AddRspParam("rfOvrdI", str);

            str = Convert.ToString(rfOvrdQ);
            tlv2AddRspParam("rfOvrdQ", str);

            str = Convert.ToString(bbDcoRange0I);
            tlv2AddRspParam("bbDcoRange0I", str);

            str = Convert.ToString(bbDcoRange0Q);
            tlv2AddRspParam("bbDcoRange0Q", str);

            str = Convert.ToString(rfDcoRange0I);
            tlv2AddRspParam("rfDcoRange0I", str);

            str = Convert.ToString(rfDcoRange0Q);
            tlv2AddRspParam("rfDcoRange0Q", str);

            str = Convert.ToString(depth);
            tlv2AddRspParam("depth", str);

            str = Convert.ToString(rfBit);
            tlv2AddRspParam("rfBit", str);

            str = Convert.ToString(homeChan);
            tlv2AddRspParam("homeChan", str);

            // One 120-byte scratch buffer carries each 60-entry UInt16 table (60 x 2 bytes) in
            // host byte order; each input table needs at least 60 entries or Buffer.BlockCopy
            // throws ArgumentException. The buffer is refilled for each table right before its
            // AddParam call.
            byte[] byteAry = new byte[120];
            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionRfLutI");
            Buffer.BlockCopy(correctionRfLutI, 0, byteAry, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);

            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionRfLutQ");
            Buffer.BlockCopy(correctionRfLutQ, 0, byteAry, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);

            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionBbLutI");
            Buffer.BlockCopy(correctionBbLutI, 0, byteAry, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);

            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionBbLutQ");
            Buffer.BlockCopy(correctionBbLutQ, 0, byteAry, 0, 120);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);

            phone.FTM_WLAN_TLV2_Complete();

            // Each reply table is fetched into a 1024-byte buffer that is cleared before every
            // fetch, so bytes from the previous table are not reused; its first 120 bytes become
            // the 60 output entries.
            byte[] ValAry = new byte[1024];
            Array.Clear(ValAry, 0, ValAry.Length);

            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionRfLutI");
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, ValAry);
            Buffer.BlockCopy(ValAry, 0, correctionRfLutIo, 0, 120);

            Array.Clear(ValAry, 0, ValAry.Length);
            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionRfLutQ");
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, ValAry);
            Buffer.BlockCopy(ValAry, 0, correctionRfLutQo, 0, 120);

            Array.Clear(ValAry, 0, ValAry.Length);
            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionBbLutI");
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, ValAry);
            Buffer.BlockCopy(ValAry, 0, correctionBbLutIo, 0, 120);

            Array.Clear(ValAry, 0, ValAry.Length);
            TlvName = System.Text.Encoding.ASCII.GetBytes("correctionBbLutQ");
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, ValAry);
            Buffer.BlockCopy(ValAry, 0, correctionBbLutQo, 0, 120);

            return true;
        }
        /// <summary>
        /// Same pattern as RxDco with a single 16-entry UInt32 table; nfGroup is sent under the key
        /// dcoGroup, and no status is read, so the result is true unless something throws.
        /// </summary>
        public override bool NfCal(PhyID phyId, uint nfGroup, uint freq, uint bandCode, uint bwCode, uint concurMode, uint txMask, uint rxMask, uint[] correctVal, out uint[] correctValo)
        {
            Phone phone = Phone.PhoneInstance;
            correctValo = new UInt32[16];
            string str;
            byte[] TlvName = new byte[32];

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_WISOC_Test_ID.WLANWISOC_NFCAL_Cmd);

            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(nfGroup);
            tlv2AddRspParam("dcoGroup", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("freq", str);

            str = Convert.ToString(bandCode);
            tlv2AddRspParam("bandCode", str);

            str = Convert.ToString(bwCode);
            tlv2AddRspParam("bwCode", str);

            str = Convert.ToString(concurMode);
            tlv2AddRspParam("concurMode", str);

            str = Convert.ToString(txMask);
            tlv2AddRspParam("txMask", str);

            str = Convert.ToString(rxMask);
            tlv2AddRspParam("rxMask", str);

            byte[] byteAry = new byte[120];
            TlvName = System.Text.Encoding.ASCII.GetBytes("correctVal");
            // correctVal fills the first 64 bytes (16 x 4) of a 120-byte buffer; the other 56
            // bytes stay zero and are sent too. correctVal needs at least 16 entries.
            Buffer.BlockCopy(correctVal, 0, byteAry, 0, 64);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);

            phone.FTM_WLAN_TLV2_Complete();

            byte[] ValAry = new byte[1024];
            Array.Clear(ValAry, 0, ValAry.Length);

            TlvName = System.Text.Encoding.ASCII.GetBytes("correctVal");
            phone.FTM_WLAN_TLV2_GetRspParam(TlvName, ValAry);
            // The first 64 reply bytes become the 16 output values.
            Buffer.BlockCopy(ValAry, 0, correctValo, 0, 64);

            return true;
        }
        /// <summary>
        /// Sends the enum settings as their numeric values and returns true without reading any
        /// reply.
        /// </summary>
        public override bool RxGainCtrl(PhyID phyId, ONOFF xlnaCtrl, CTRL_MODE gainCtrlMode, BAND_CODE band, UInt32 gainIdx)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_WISOC_Test_ID.WLANWISOC_RxGainCtrl_Cmd);
            string str = Convert.ToString((uint)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString((uint)xlnaCtrl);
            tlv2AddRspParam("xlnaCtrl", str);

            str = Convert.ToString((uint)gainCtrlMode);
            tlv2AddRspParam("gainCtrlMode", str);

            str = Convert.ToString((uint)band);
            tlv2AddRspParam("bandCode", str);

            str = Convert.ToString(gainIdx);
            tlv2AddRspParam("gainIdx", str);

            phone.FTM_WLAN_TLV2_Complete();
            return true;
        }

        /// <summary>
        /// Asks for the target power of one rate setting with userMode fixed to DEFAULT_MODE;
        /// tgtPwr stays 0 when the reply field is empty. SetUpTxDetail2 treats the result as
        /// quarter-dB steps.
        /// </summary>
        public override void GetTgtPwr2(uint phyId, uint freq, uint rate, uint rateBw, uint nss, uint ppduType, out uint tgtPwr)
        {
            Phone phone = Phone.PhoneInstance;
            tgtPwr = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_GetTargetPower_Cmd);

            String str = Convert.ToString((Int32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("freq", str);

            str = Convert.ToString((UInt32)Phone.WLAN_USER_MODE.DEFAULT_MODE);
            tlv2AddRspParam("userMode", str);

            str = Convert.ToString((UInt32)rate);
            tlv2AddRspParam("rateBit", str);

            str = Convert.ToString((UInt32)rateBw);
            tlv2AddRspParam("rateBw", str);

            str = Convert.ToString((UInt32)nss);
            tlv2AddRspParam("nss", str);

            str = Convert.ToString((UInt32)ppduType);
            tlv2AddRspParam("ppduType", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("tgtPwr");
            if (str.Length > 0)
            {
                tgtPwr = Convert.ToUInt32(str);
            }
        }

        public override void SetUpTxDetail2(UInt32 wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, UInt32 phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss,
                                            TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, UInt32 chainMask, Double powerLevel, UInt32 gain, Int32 digitalGain, UInt32 PAcfg, UInt32 payLoadSize, Boolean ldpcRate, Boolean stbcMode, UInt32 aggregation, DPDSetting dpdMode, HCSetting HC_Enable,
                                           Int32 ifs, UInt32 dutyCycle, TxDataPattern nPattern, byte[] pattern, UInt32 nPacket, Boolean broadcastMode, UInt32 AIFSN, Boolean scramblerDisable, Boolean ackRequest, Phone.WLAN_UniversalGuardInterval guardInterval,
                                           UInt32 ppduType, Boolean dualCarrierModulation, out Double[] txPower)
        {
            // Builds the TX command through setUpTxDetailCommon2, adds the HE fields ppduType and
            // dcm to the still-open command and completes it; short11b_nGuard is always false on
            // this path.
            Phone phone = Phone.PhoneInstance;
            Boolean short11b_nGuard = false;

            // channel and channel2 are truncated from double to uint, e.g. 5180.0 becomes 5180,
            // before setUpTxDetailCommon2 applies the MHz-or-channel rule.
            setUpTxDetailCommon2(wifiStandard, phyId, (uint)channel, (uint)channel2, cbState, phy165Mode, rate, rateBw, (uint)nss, pwrMode, txMode, chainMask, powerLevel, gain, digitalGain, PAcfg, payLoadSize, short11b_nGuard, ldpcRate,
                                 stbcMode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket,
                                 AIFSN, scramblerDisable, ackRequest, guardInterval);

            String str = Convert.ToString(ppduType);
            tlv2AddRspParam("ppduType", str);

            str = Convert.ToString(dualCarrierModulation ? 1 : 0);
            tlv2AddRspParam("dcm", str);

            phone.FTM_WLAN_TLV2_Complete();

            // txPower has one entry and stays 0 unless pwrMode is TxPowerAuto.
            txPower = new Double[1];
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                uint tgtPwr = 0;
                // GetTgtPwr2 runs as a separate command after this one is complete.
                GetTgtPwr2(phyId, (uint)channel, (uint)rate, (uint)rateBw, (uint)nss, ppduType, out tgtPwr);
                if (tgtPwr != 0)
                {
                    // The target comes in quarter-dB steps, so 68 gives 68 / 4.0 = 17.0; a reply
                    // of 0 is kept as 0.
                    txPower[0] = (double)(tgtPwr / 4.0);
                }
                else
                {
                    txPower[0] = 0;
                }
            }
        }

        /// <summary>
        /// Builds the OFDMA tone plan from WlanTestSharedInfo.ruHolder into a flat byte buffer and
        /// sends it as the single parameter toneplan. A NUM_RUS_EXCEEDED reply becomes a
        /// WLANCustomException carrying the RU count the device reports.
        /// </summary>
        public override void OfdmaLoadTonePlan(int phyId)
        {
            // Version is fixed at 200; bandWidth is replaced further down from ruHolder.
            ofdmaHolder.version = (byte)200;
            ofdmaHolder.bandWidth = (byte)0;
            ofdmaHolder.AllocIndx = new byte[Toneplan.SizeOf_ALLOCINDX];	    /* RU alloc from Start in 20MHz */
            ofdmaHolder.AllocRUs = new byte[Toneplan.SizeOf_ALLOCINDX];	    /* Number of RUs allocated per AllocIndx */
            ofdmaHolder.MCS = new byte[Toneplan.SizeOf_MAXCOUNT];        /* Up to 37 entries between AA & AB */
            ofdmaHolder.FEC = new byte[Toneplan.SizeOf_MAXCOUNT];                /* Corresponding FEC , 0 - BCC 1 - LDPC */
            ofdmaHolder.NSS = new byte[Toneplan.SizeOf_MAXCOUNT];	            /* Corresponding NSS */
            ofdmaHolder.boost = new byte[Toneplan.SizeOf_MAXCOUNT];               /* Boost relative to the common register setting. Units : 0.125 dB */
            ofdmaHolder.AID = new byte[Toneplan.SizeOf_MAXCOUNT];             /* AID of station present at the location of the RU */
            ofdmaHolder.payloadLen = new UInt16[Toneplan.SizeOf_MAXCOUNT];	    /* Length of the Aggregated packet send per user in bytes */
            ofdmaHolder.Rsvd1 = new byte[Toneplan.SizeOf_MAXCOUNT];            /* A32 alignemnt */
            ofdmaHolder.Rsvd2 = new byte[Toneplan.SizeOf_MAXCOUNT];            /* A32 alignment */

            // The PHY is selected with the caller's phyId before the variable is reset, so the
            // device gets the requested PHY while the plan below is always read from ruHolder[0].
            SetPhyId((PhyID)phyId);

            phyId = 0; // just using primary 

            // Defaults for every per-user entry: NSS 1, AID 1, payload 1500 bytes and no boost;
            // entries the packing loop does not reach keep these, and MCS and FEC stay 0.
            for (int i = 0; i < Toneplan.SizeOf_MAXCOUNT; i++)
            {
                ofdmaHolder.NSS[i] = 1;
                ofdmaHolder.boost[i] = 0;
                ofdmaHolder.AID[i] = 1;
                ofdmaHolder.payloadLen[i] = 1500;
                ofdmaHolder.Rsvd1[i] = 0;
                ofdmaHolder.Rsvd2[i] = 0;
            }

            // The slot count doubles per bandwidth step: 0 gives 1 slot, 1 gives 2, 2 gives 4 and
            // 3 gives 8.
            int ruCount = 1 << ((byte)WlanTestSharedInfo.ruHolder[phyId].bandwidth);

            // The sent value is one more than the ruHolder bandwidth, so bandwidth 2 goes out as
            // 3.
            ofdmaHolder.bandWidth = (byte)(WlanTestSharedInfo.ruHolder[phyId].bandwidth + 1);

            // aggregateRuCount runs across all slots, so the per-user arrays are packed one after
            // another. Packing stops once it reaches SizeOf_MAXCOUNT.
            int singleCorruCount = 0, aggregateRuCount = 0;
            // Example: two slots with userEntries 2 and 3 place slot 0's users at per-user indexes
            // 0 and 1 and slot 1's at 2 to 4. AllocRUs still records the full count for a slot
            // even when the 74-entry cap stops its users from being copied.
            for (; singleCorruCount < ruCount; singleCorruCount++)
            {
                ofdmaHolder.AllocIndx[singleCorruCount] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].userIndex;
                ofdmaHolder.AllocRUs[singleCorruCount] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].userEntries;
                for (int userInRuCount = 0; userInRuCount < ofdmaHolder.AllocRUs[singleCorruCount] && aggregateRuCount < Toneplan.SizeOf_MAXCOUNT; userInRuCount++)
                {
                    // A data rate of 999 becomes MCS 255; other rates are cast to a byte as they
                    // are.
                    ofdmaHolder.MCS[aggregateRuCount] = (byte)((WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].dataRates[userInRuCount] == 999) ? 255 : (WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].dataRates[userInRuCount]));
                    ofdmaHolder.FEC[aggregateRuCount] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].fec[userInRuCount];
                    ofdmaHolder.NSS[aggregateRuCount] = (byte)(WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].nss[userInRuCount]);
                    // An NSS of 0 from ruHolder is raised to 1, matching the default.
                    ofdmaHolder.NSS[aggregateRuCount] = (byte)(ofdmaHolder.NSS[aggregateRuCount] == 0 ? 1 : ofdmaHolder.NSS[aggregateRuCount]);
                    // pwrBoost is multiplied by 8 to give 0.125 dB units, e.g. 1.5 becomes 12.
                    ofdmaHolder.boost[aggregateRuCount] = (byte)(WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].pwrBoost[userInRuCount] * 8);
                    ofdmaHolder.AID[aggregateRuCount] = (byte)WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].aid[userInRuCount];
                    ofdmaHolder.payloadLen[aggregateRuCount] = (UInt16)WlanTestSharedInfo.ruHolder[phyId].ruInfo[singleCorruCount].payloadLen[userInRuCount];
                    aggregateRuCount++;
                }
            }

            Phone phone = Phone.PhoneInstance;
            byte[] TlvName = new byte[32];
            int tlvLength = Toneplan.SizeOf_TLV2_OFDMATONEPLAN_PARMS;
            byte[] byteAry = new byte[tlvLength];
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_OFDMA_TONEPLAN_CMD);

            TlvName = System.Text.Encoding.ASCII.GetBytes("toneplan");

            // Layout after the two header bytes: AllocIndx (8), AllocRUs (8), MCS, FEC, NSS, boost
            // and AID (74 each), payloadLen (148, host byte order), then Rsvd1 and Rsvd2 (74
            // each), ending at offset 684; bytes 684 to 1053 stay zero.
            int currentIndex = 2;
            byteAry[0] = ofdmaHolder.version;
            byteAry[1] = ofdmaHolder.bandWidth;
            Buffer.BlockCopy(ofdmaHolder.AllocIndx, 0, byteAry, currentIndex, 8);
            currentIndex += Toneplan.SizeOf_ALLOCINDX;
            Buffer.BlockCopy(ofdmaHolder.AllocRUs, 0, byteAry, currentIndex, 8);
            currentIndex += Toneplan.SizeOf_ALLOCINDX;
            Buffer.BlockCopy(ofdmaHolder.MCS, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.FEC, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.NSS, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.boost, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.AID, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.payloadLen, 0, byteAry, currentIndex, 148);
            currentIndex += (Toneplan.SizeOf_MAXCOUNT * 2);
            Buffer.BlockCopy(ofdmaHolder.Rsvd1, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;
            Buffer.BlockCopy(ofdmaHolder.Rsvd2, 0, byteAry, currentIndex, 74);
            currentIndex += Toneplan.SizeOf_MAXCOUNT;

            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry);
            phone.FTM_WLAN_TLV2_Complete();

            // A missing status counts as 0. Only NUM_RUS_EXCEEDED is acted on; any other non-zero
            // status returns normally.
            String str = tlv2GetRspParam("status");

            UInt32 status = 0;
            if (str.Length > 0)
            {
                status = Convert.ToUInt32(str);
            }

            if (status == (UInt32)Phone.WLAN_STATUS.NUM_RUS_EXCEEDED)
            {
                str = tlv2GetRspParam("numRuSupported");

                UInt32 numRu = 0;
                if (str.Length > 0)
                {
                    numRu = Convert.ToUInt32(str);
                }
                throw new WLANCustomException("Exceeds current maximum RUs " + numRu + " supported");
            }
        }

        public override void OfdmaSetUpTxDetail(uint wifiStandard, uint phyId, double channel, double channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, UInt32 phy165Mode, Phone.WLAN_UniversalDataRate rate, Phone.WLAN_UniversalRateBW rateBw, Phone.WLAN_UniversalNSS nss, Phone.WLAN_UniversalGuardInterval guardInterval,
                                          TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, UInt32 txChainMask, Double powerLevel, UInt32 gain, Int32 digitalGain, UInt32 PASetting, UInt32 payLoadSize, Boolean ldpcRate,
                                          Boolean bSTBCmode, uint ppduType, uint linkDirection, Boolean dualCarrierModulation, uint preFecPad, uint ldpcExtraSymbol, uint packetExt, UInt32 aggregation, DPDSetting dpdMode, HCSetting HC_Enable, Int32 ifs, UInt32 dutyCycle, TxDataPattern nPattern, byte[] pattern, UInt32 nPacket, Boolean broadcastMode, UInt32 iAIFSN, Boolean scramblerDisable,
                                          Boolean ackRequest, out double[] txPower)
        {
            // Same flow as SetUpTxDetail2 with more HE fields: ppduType, linkDir, dcm, preFECPad,
            // ldpcExtraSymbol and packetExtension are appended to the open command before
            // Complete.
            Phone phone = Phone.PhoneInstance;
            string str;
            Boolean short11b_nGuard = false;
            txPower = new Double[1];
            // txPower always comes back as -999; no target power is queried on this path.
            txPower[0] = -999;

            setUpTxDetailCommon2(wifiStandard, phyId, (uint)channel, (uint)channel2, cbState, phy165Mode, rate, rateBw, (uint)nss, pwrMode, txMode, txChainMask, powerLevel, gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate,
                                bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable, ackRequest, guardInterval);

            str = Convert.ToString(ppduType);
            tlv2AddRspParam("ppduType", str);

            str = Convert.ToString(linkDirection);
            tlv2AddRspParam("linkDir", str);

            str = Convert.ToString(dualCarrierModulation ? 1 : 0);
            tlv2AddRspParam("dcm", str);

            str = Convert.ToString(preFecPad);
            tlv2AddRspParam("preFECPad", str);

            str = Convert.ToString(ldpcExtraSymbol);
            tlv2AddRspParam("ldpcExtraSymbol", str);

            str = Convert.ToString(packetExt);
            tlv2AddRspParam("packetExtension", str);

            phone.FTM_WLAN_TLV2_Complete();
        }
/// <summary>
        /// Set SW coexistence request.
        /// </summary>
        /// <param name="status">status returned by the DUT.</param>
        /// <param name="reason">reason returned by the DUT.</param>
        public override void coexReq(String weight_idx0,
                                    String weight_idx1,
                                    String weight_idx2,
                                    String weight_idx3,
                                    String weight_idx4,
                                    String weight_idx5,
                                    String weight_idx6,
                                    String weight_idx7,
                                    String weight_idx8,
                                    String weight_idx9,
                                    String weight_idx10,
                                    UInt32 sharechainmask,
                                    Boolean enabledynamicaggr,
                                    Boolean enableconcurrenttxchain0,
                                    Boolean btrxallowwlantxunshared,
                                    Boolean bttxallowwlantxshared,
                                    Boolean wlantxallowbtrxshared,
                                    Boolean wlanrxallowbttxshared,
                                    Boolean concurrenttxenable,
                                    Boolean btrxallowwlanunsharedtx,
                                    Boolean wlan1srxbttx,
                                    Boolean enable_bt_cont_info,
                                    Boolean enable_bt_sched_info,
                                    Boolean enable_bt_lna_info,
                                    out UInt32 status,
                                    out UInt32 reason)
        {
             Phone phone = Phone.PhoneInstance;
             // status and reason start as error values and are only overwritten after the command
             // completes.
             status = (uint)Phone.WLAN_COEX_STATUS.COEX_STATUS_ERROR;
             reason = (uint)Phone.WLAN_COEX_STATUS.COEX_STATUS_REASON_INVALID_WEIGHT;

            // Each weight string is parsed by the inherited HexString_UInt into a 32-bit value.
            UInt32 weight0 = HexString_UInt(weight_idx0);
            UInt32 weight1 = HexString_UInt(weight_idx1);
            UInt32 weight2 = HexString_UInt(weight_idx2);
            UInt32 weight3 = HexString_UInt(weight_idx3);
            UInt32 weight4 = HexString_UInt(weight_idx4);
            UInt32 weight5 = HexString_UInt(weight_idx5);
            UInt32 weight6 = HexString_UInt(weight_idx6);
            UInt32 weight7 = HexString_UInt(weight_idx7);
            UInt32 weight8 = HexString_UInt(weight_idx8);
            UInt32 weight9 = HexString_UInt(weight_idx9);
            UInt32 weight10 = HexString_UInt(weight_idx10);
 
            uint[] WeightIdx = new uint[] { weight0, weight1,weight2, weight3, weight4, weight5,weight6,weight7,weight8,weight9,weight10};
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_COEX_REQUEST);
            String str;
            //add array
            byte[] byteAry = new byte[WeightIdx.Length * 4];
            // The 11 weights go as one 44-byte block in host byte order under wlancoexweight.
            Buffer.BlockCopy((WeightIdx), 0, byteAry, 0, byteAry.Length);
            tlv2AddRspParam("wlancoexweight", byteAry, byteAry.Length);

            str = Convert.ToString(sharechainmask);
            tlv2AddRspParam("sharechainmask", str);


            // Every flag goes as "1" or "0". The keys are the parameter names as written, except
            // the three enable_bt_ flags, whose keys drop the underscores.
            if (enabledynamicaggr)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("enabledynamicaggr", str);

            if (enableconcurrenttxchain0)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("enableconcurrenttxchain0", str);

            if (btrxallowwlantxunshared)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("btrxallowwlantxunshared", str);


            if (bttxallowwlantxshared)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("bttxallowwlantxshared", str);


            if (wlantxallowbtrxshared)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("wlantxallowbtrxshared", str);

            if (wlanrxallowbttxshared)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("wlanrxallowbttxshared", str);

            if (concurrenttxenable)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("concurrenttxenable", str);


            if (btrxallowwlanunsharedtx)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("btrxallowwlanunsharedtx", str);


            if (wlan1srxbttx)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("wlan1srxbttx", str);


            if (enable_bt_cont_info)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("enablebtcontinfo", str);


            if (enable_bt_sched_info)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("enablebtschedinfo", str);

            if (enable_bt_lna_info)
                str = "1";
            else
                str = "0";
            tlv2AddRspParam("enablebtlnainfo", str);

            phone.FTM_WLAN_TLV2_Complete();
            // Both are read back as numbers; an empty field makes Convert.ToUInt32 throw
            // FormatException.
            status = Convert.ToUInt32(tlv2GetRspParam("status"));
            reason = Convert.ToUInt32(tlv2GetRspParam("reason"));
        }

        public override void RxCalibrationFWControlled(uint radioId, uint chainToCalibrate, uint band)
        {
            Phone phone = Phone.PhoneInstance;

            Phone.asyncHandlerSigGenCallBack asyncSGCB = null;
            Phone.asyncHandlerRxGainCalDoneCallBack asyncRxGainCalDoneCB = null;

            // PathNameIndex is set to the zero-based chain number of chain mask 1 before the
            // calibration starts.
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber(Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_1) - 1;

            asyncSGCB = new Phone.asyncHandlerSigGenCallBack(this.asyncSGCB);
            asyncRxGainCalDoneCB = new Phone.asyncHandlerRxGainCalDoneCallBack(this.asyncRxGainCalDoneCB);

            // The two callbacks wrap inherited instance methods and are passed with radioId, the
            // chain and the band.
            phone.FTM_WLAN_Pritebex_Rx_FW_CAL(asyncSGCB, asyncRxGainCalDoneCB, radioId, chainToCalibrate, band);
        }

        public override void RxCalibrationFWControlled2(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid)
        {
            Phone phone = Phone.PhoneInstance;

            Phone.asyncHandlerSigGenCallBack asyncSGCB = null;
            Phone.asyncHandlerRxGainCalDoneCallBack asyncRxGainCalDoneCB = null;

            // StoreDutRxMacAddressBssid receives the same addresses that are then passed to the
            // calibration call.
            StoreDutRxMacAddressBssid(rx_mac_addr, bssid);

            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber(Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_1) - 1;

            asyncSGCB = new Phone.asyncHandlerSigGenCallBack(this.asyncSGCB);
            asyncRxGainCalDoneCB = new Phone.asyncHandlerRxGainCalDoneCallBack(this.asyncRxGainCalDoneCB);

            phone.FTM_WLAN_Pritebex_Rx_FW_CAL2(asyncSGCB, asyncRxGainCalDoneCB, phyId, chainToCalibrate, band, (uint)PromiscuousMode, rx_mac_addr, bssid);
        }

        public override void RxCalibrationFWControlled2Details(uint phyId, uint chainToCalibrate, uint band, Phone.WLAN_Action PromiscuousMode, byte[] rx_mac_addr, byte[] bssid
                                                              , uint channToCalibrate, uint rate, uint BW, uint numPKTs, int refISS
                                                              , out uint rxNFCalPowerDBr, out uint rxNFCalPowerDBm, out int rxTempMeas, out uint rxNFThermCalSlope, out uint minCcaThreshold)
        {
            rxNFCalPowerDBr = 0;
            rxNFCalPowerDBm = 0;
            rxTempMeas = 0;
            rxNFThermCalSlope = 0;
            minCcaThreshold = 0;
            Phone phone = Phone.PhoneInstance;
            Phone.asyncHandlerSigGenCallBack asyncSGCB = null;
            Phone.asyncHandlerRxGainCalDoneCallBack asyncRxGainCalDoneCB = null;
            StoreDutRxMacAddressBssid(rx_mac_addr, bssid);
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber(Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_MASK_1) - 1;
            asyncSGCB = new Phone.asyncHandlerSigGenCallBack(this.asyncSGCB);
            asyncRxGainCalDoneCB = new Phone.asyncHandlerRxGainCalDoneCallBack(this.asyncRxGainCalDoneCB);
            string str;
            // A complete RXFW_CAL_V2 command carrying channel index, rate, bandwidth, packet count
            // and refISS goes first; the five results are read with tlv2GetRspParam after
            // FTM_WLAN_Pritebex_Rx_FW_CAL2 returns.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTEST_RXFW_CAL_V2_CMD);

            str = Convert.ToString(channToCalibrate);
            tlv2AddRspParam("chanIdx", str);

            str = Convert.ToString(rate);
            tlv2AddRspParam("rate", str);

            str = Convert.ToString(BW);
            tlv2AddRspParam("bandWidth", str);

            str = Convert.ToString(numPKTs);
            tlv2AddRspParam("numPackets", str);

            str = Convert.ToString(refISS);
            tlv2AddRspParam("refISS", str);
            phone.FTM_WLAN_TLV2_Complete();
            
            phone.FTM_WLAN_Pritebex_Rx_FW_CAL2(asyncSGCB, asyncRxGainCalDoneCB, phyId, chainToCalibrate, band, (uint)PromiscuousMode, rx_mac_addr, bssid);

            // The status text is read and then overwritten by the next line, so it does not affect
            // the outputs.
            str = tlv2GetRspParam("status");
            str = tlv2GetRspParam("rxNFCalPowerDBr");
            // Values are parsed as 16-bit (UInt16, or Int16 for rxTempMeas) before widening, so a
            // reply above 65535, or outside -32768 to 32767 for the temperature, throws
            // OverflowException; an empty field throws FormatException.
            rxNFCalPowerDBr = Convert.ToUInt16(str);
            str = tlv2GetRspParam("rxNFCalPowerDBm");
            rxNFCalPowerDBm = Convert.ToUInt16(str);
            str = tlv2GetRspParam("rxTempMeas");
            rxTempMeas = Convert.ToInt16(str);
            str = tlv2GetRspParam("rxNFThermCalSlope");
            rxNFThermCalSlope = Convert.ToUInt16(str);
            str = tlv2GetRspParam("minCcaThreshold");
            minCcaThreshold = Convert.ToUInt16(str);
        }

        public override void XtalCalInit2(uint phyId, int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint settleTime, uint delayTime)
        {
            // internal variables
            Phone phone = Phone.PhoneInstance;

            // Order: select the PHY, send the initial crystal settings, then run the inherited
            // Xtal_Cal_Pre.
            SetPhyId((PhyID)phyId);
            phone.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, settleTime, delayTime);
            Xtal_Cal_Pre();
        }

        //Video 1st dump, ADC dump 2nd dump can be done in rx cal progress
        public override void AdcCaptureConfig(PhyID phyId, uint csr_capture_bank, uint csr_tracer_capture, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_stopontrig, uint csr_adc_iq_selective, uint csr_adc_sideband, uint csr_adc_chain_mask, uint csr_capture_pretrig, uint csr_phydbg_spares, uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl)
        {
            // The 14 scalar settings, phyId included, go as decimal text; each of the 15 module
            // arrays then goes as its first 10 UInt32 values (40 bytes), so every module array
            // needs at least 10 entries. Nothing is read back.
            string str;
            byte[] TlvName = new byte[32];

            Phone phone = Phone.PhoneInstance;

            // Uses the 16-bit Create16 form.
            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_WISOC_Test_ID.WLANWISOC_ADCCaptureConfig_Cmd);


            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(csr_capture_bank);
            tlv2AddRspParam("csr_capture_bank", str);

            str = Convert.ToString(csr_tracer_capture);
            tlv2AddRspParam("csr_tracer_capture", str);

            str = Convert.ToString(csr_capture_trig_cond);
            tlv2AddRspParam("csr_capture_trig_cond", str);

            str = Convert.ToString(csr_capture_trig_mask_hi);
            tlv2AddRspParam("csr_capture_trig_mask_hi", str);

            str = Convert.ToString(csr_capture_trig_pattern_hi);
            tlv2AddRspParam("csr_capture_trig_pattern_hi", str);

            str = Convert.ToString(csr_capture_trig_mask_lo);
            tlv2AddRspParam("csr_capture_trig_mask_lo", str);

            str = Convert.ToString(csr_capture_trig_pattern_lo);
            tlv2AddRspParam("csr_capture_trig_pattern_lo", str);

            str = Convert.ToString(csr_capture_stopontrig);
            tlv2AddRspParam("csr_capture_stopontrig", str);

            str = Convert.ToString(csr_adc_iq_selective);
            tlv2AddRspParam("csr_adc_iq_selective", str);

            str = Convert.ToString(csr_adc_sideband);
            tlv2AddRspParam("csr_adc_sideband", str);

            str = Convert.ToString(csr_adc_chain_mask);
            tlv2AddRspParam("csr_adc_chain_mask", str);

            str = Convert.ToString(csr_capture_pretrig);
            tlv2AddRspParam("csr_capture_pretrig", str);

            str = Convert.ToString(csr_phydbg_spares);
            tlv2AddRspParam("csr_phydbg_spares", str);

            byte[] byteAry1 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_wsi_ctrl");
            Buffer.BlockCopy(module_wsi_ctrl, 0, byteAry1, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry1);

            byte[] byteAry2 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_rfcntl_ctrl");
            Buffer.BlockCopy(module_rfcntl_ctrl, 0, byteAry2, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry2);

            byte[] byteAry3 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_tpc_ctrl");
            Buffer.BlockCopy(module_tpc_ctrl, 0, byteAry3, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry3);

            byte[] byteAry4 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_cal_ctrl");
            Buffer.BlockCopy(module_cal_ctrl, 0, byteAry4, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry4);

            byte[] byteAry5 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_impcorr_ctrl");
            Buffer.BlockCopy(module_impcorr_ctrl, 0, byteAry5, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry5);

            byte[] byteAry6 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_mpi_ctrl");
            Buffer.BlockCopy(module_mpi_ctrl, 0, byteAry6, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry6);

            byte[] byteAry7 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_fft_ctrl");
            Buffer.BlockCopy(module_fft_ctrl, 0, byteAry7, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry7);

            byte[] byteAry8 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_txtd_ctrl");
            Buffer.BlockCopy(module_txtd_ctrl, 0, byteAry8, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry8);

            byte[] byteAry9 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_pmi_ctrl");
            Buffer.BlockCopy(module_pmi_ctrl, 0, byteAry9, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry9);

            byte[] byteAry10 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_rxtd_ctrl");
            Buffer.BlockCopy(module_rxtd_ctrl, 0, byteAry10, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry10);

            byte[] byteAry11 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_demfront_ctrl");
            Buffer.BlockCopy(module_demfront_ctrl, 0, byteAry11, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry11);

            byte[] byteAry12 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_pcss_ctrl");
            Buffer.BlockCopy(module_pcss_ctrl, 0, byteAry12, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry12);

            byte[] byteAry13 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_txfd_ctrl");
            Buffer.BlockCopy(module_txfd_ctrl, 0, byteAry13, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry13);

            byte[] byteAry14 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_robe_ctrl");
            Buffer.BlockCopy(module_robe_ctrl, 0, byteAry14, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry14);

            byte[] byteAry15 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_phynoc_ctrl");
            Buffer.BlockCopy(module_phynoc_ctrl, 0, byteAry15, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry15);

            phone.FTM_WLAN_TLV2_Complete();
        }

        //event capture of DSASAR OPGEN
        public override void EventCaptureConfig(PhyID phyId, uint clear_bank, uint csr_capture_bank, uint csr_tracer_capture, uint csr_capture_trig_cond, uint csr_capture_trig_mask_hi, uint csr_capture_trig_pattern_hi, uint csr_capture_trig_mask_lo, uint csr_capture_trig_pattern_lo, uint csr_capture_stopontrig,
                                             uint csr_capture_event_mask, uint csr_capture_bypass_ts_reordering, uint csr_capture_events_2banks, uint csr_capture_pretrig,
                                             uint[] module_wsi_ctrl, uint[] module_rfcntl_ctrl, uint[] module_tpc_ctrl, uint[] module_cal_ctrl, uint[] module_impcorr_ctrl, uint[] module_mpi_ctrl, uint[] module_fft_ctrl, uint[] module_txtd_ctrl, uint[] module_pmi_ctrl, uint[] module_rxtd_ctrl, uint[] module_demfront_ctrl, uint[] module_pcss_ctrl, uint[] module_txfd_ctrl, uint[] module_robe_ctrl, uint[] module_phynoc_ctrl)
        {
            // Same structure as AdcCaptureConfig with event-capture settings (clear_bank, event
            // mask, timestamp-reordering bypass, two-bank mode) in place of the ADC fields; the
            // same 15 module arrays go as 40-byte blocks and nothing is read back.
            string str;
            byte[] TlvName = new byte[32];

            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_WISOC_Test_ID.WLANWISOC_EventCaptureConfig_Cmd);

            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(clear_bank);
            tlv2AddRspParam("clear_bank", str);

            str = Convert.ToString(csr_capture_bank);
            tlv2AddRspParam("csr_capture_bank", str);

            str = Convert.ToString(csr_tracer_capture);
            tlv2AddRspParam("csr_tracer_capture", str);

            str = Convert.ToString(csr_capture_trig_cond);
            tlv2AddRspParam("csr_capture_trig_cond", str);

            str = Convert.ToString(csr_capture_trig_mask_hi);
            tlv2AddRspParam("csr_capture_trig_mask_hi", str);

            str = Convert.ToString(csr_capture_trig_pattern_hi);
            tlv2AddRspParam("csr_capture_trig_pattern_hi", str);

            str = Convert.ToString(csr_capture_trig_mask_lo);
            tlv2AddRspParam("csr_capture_trig_mask_lo", str);

            str = Convert.ToString(csr_capture_trig_pattern_lo);
            tlv2AddRspParam("csr_capture_trig_pattern_lo", str);

            str = Convert.ToString(csr_capture_stopontrig);
            tlv2AddRspParam("csr_capture_stopontrig", str);

            str = Convert.ToString(csr_capture_event_mask);
            tlv2AddRspParam("csr_capture_event_mask", str);

            str = Convert.ToString(csr_capture_bypass_ts_reordering);
            tlv2AddRspParam("csr_capture_bypass_ts_reordering", str);

            str = Convert.ToString(csr_capture_events_2banks);
            tlv2AddRspParam("csr_capture_events_2banks", str);

            str = Convert.ToString(csr_capture_pretrig);
            tlv2AddRspParam("csr_capture_pretrig", str);

            byte[] byteAry1 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_wsi_ctrl");
            Buffer.BlockCopy(module_wsi_ctrl, 0, byteAry1, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry1);

            byte[] byteAry2 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_rfcntl_ctrl");
            Buffer.BlockCopy(module_rfcntl_ctrl, 0, byteAry2, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry2);

            byte[] byteAry3 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_tpc_ctrl");
            Buffer.BlockCopy(module_tpc_ctrl, 0, byteAry3, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry3);

            byte[] byteAry4 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_cal_ctrl");
            Buffer.BlockCopy(module_cal_ctrl, 0, byteAry4, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry4);

            byte[] byteAry5 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_impcorr_ctrl");
            Buffer.BlockCopy(module_impcorr_ctrl, 0, byteAry5, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry5);

            byte[] byteAry6 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_mpi_ctrl");
            Buffer.BlockCopy(module_mpi_ctrl, 0, byteAry6, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry6);

            byte[] byteAry7 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_fft_ctrl");
            Buffer.BlockCopy(module_fft_ctrl, 0, byteAry7, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry7);

            byte[] byteAry8 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_txtd_ctrl");
            Buffer.BlockCopy(module_txtd_ctrl, 0, byteAry8, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry8);

            byte[] byteAry9 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_pmi_ctrl");
            Buffer.BlockCopy(module_pmi_ctrl, 0, byteAry9, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry9);

            byte[] byteAry10 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_rxtd_ctrl");
            Buffer.BlockCopy(module_rxtd_ctrl, 0, byteAry10, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry10);

            byte[] byteAry11 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_demfront_ctrl");
            Buffer.BlockCopy(module_demfront_ctrl, 0, byteAry11, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry11);

            byte[] byteAry12 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_pcss_ctrl");
            Buffer.BlockCopy(module_pcss_ctrl, 0, byteAry12, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry12);

            byte[] byteAry13 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_txfd_ctrl");
            Buffer.BlockCopy(module_txfd_ctrl, 0, byteAry13, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry13);

            byte[] byteAry14 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_robe_ctrl");
            Buffer.BlockCopy(module_robe_ctrl, 0, byteAry14, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry14);

            byte[] byteAry15 = new byte[40];
            TlvName = System.Text.Encoding.ASCII.GetBytes("module_phynoc_ctrl");
            Buffer.BlockCopy(module_phynoc_ctrl, 0, byteAry15, 0, 40);
            phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry15);

            phone.FTM_WLAN_TLV2_Complete();
        }

        public override void PhyDbgDump2(PhyID phyId, UInt32 capture_bank, DumpOption dumpOption, string iqFile)
        {
            // Pulls a capture bank in chunks until the status is no longer MORE_DATA, then writes
            // it as text to iqFile. Any exception, file errors included, is logged through
            // QTALogMgr and not rethrown, so the caller gets no failure signal.
            string str;
            Phone phone = Phone.PhoneInstance;

            byte[] allData = new byte[1];
            byte[] data = new byte[4096];

            int pos = 0;
            UInt32 status = 0;
            int readLen = 0;

            try
            {
		do
		{
			// Each round repeats the full request; the reply's dumpData supplies the chunk.
			phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_WISOC_Test_ID.WLANWISOC_PhyDbgDump_Cmd);

			str = Convert.ToString((UInt32)phyId);
			tlv2AddRspParam("phyId", str);

			str = Convert.ToString(capture_bank);
			tlv2AddRspParam("capture_bank", str);

			str = Convert.ToString((UInt32)dumpOption);
			tlv2AddRspParam("dumpOption", str);

			phone.FTM_WLAN_TLV2_Complete();
			data = tlv2GetRspParamRaw("dumpData");

			// Each round appends MAX_DBGDUMP_READ_SIZE bytes from dumpData at offset pos, growing
			// allData to pos + readLen; dumpData must hold at least that many bytes.
			readLen = (int) Phone.MAX_DBGDUMP_READ_SIZE;

			Array.Resize<Byte>(ref allData, pos + readLen);
			Buffer.BlockCopy(data, 0, allData, pos, readLen);
			pos = pos + readLen;

			// The status read after each chunk decides whether another round follows.
			status = Convert.ToUInt32(tlv2GetRspParam("status"));
		} while (status == ((UInt32)DBGDUMP.MORE_DATA));

                using (System.IO.StreamWriter file = new System.IO.StreamWriter(iqFile))
                {
			int ii;
			// Each 8-byte record becomes one line: its index and two 32-bit words with their bytes
			// reversed, so 01 02 03 04 05 06 07 08 prints "0,0x04030201,0x08070605"; an empty line
			// follows each record.
			for (ii = 0; ii < pos; ii += 8)
		    	{
				int out_cnt = ii / 8;
		    		file.WriteLine(out_cnt + ",0x" + allData[ii + 3].ToString("X2") + allData[ii + 2].ToString("X2") + allData[ii + 1].ToString("X2") + allData[ii].ToString("X2") + ",0x" + allData[ii + 7].ToString("X2") + allData[ii + 6].ToString("X2") + allData[ii + 5].ToString("X2") + allData[ii + 4].ToString("X2"));
		    		file.WriteLine();
		    	}

        		file.Close();
                }
            }
            catch (Exception e)
            {
                QTALogMgr.Error("PhyDbgDump2() failed: " + e.Message);
            }
        }

        public override void DacPlayback2(PhyID phyId, UInt32 playback_enable, UInt32 csr_playback_bank, uint csr_playback_on_both_split_phys, uint csr_playback_fifo_th, uint csr_playback_loop_count, uint csr_playback_mem_depth, uint csr_playback_count_a, uint isSysSimPlayback, uint isPhydbgBankLoaded, uint playbackChMask, uint txGainIndex, uint numberOfPlaybackPackets, uint[] playbackPacketDuration, uint[] playbackPacketStartDelay, string iqFile)
        {
            string str;
            byte[] TlvName = new byte[32];

            Phone phone = Phone.PhoneInstance;

            // The whole IQ file is read into memory and sent in 4096-byte chunks, one complete
            // command per chunk, each repeating every playback setting and the two 10-entry packet
            // arrays.
            int reAddParam = 0;
            int pos = 0;
            int readLen = 4096;

            byte[] getData = new byte[readLen];
            byte[] allData = System.IO.File.ReadAllBytes(iqFile);
            int allData_size = allData.Length;

            // An empty file sends nothing, since the loop never runs.
            while (pos < allData_size)
            {
                phone.FTM_WLAN_TLV2_Create16((ushort)Phone.WLAN_WISOC_Test_ID.WLANWISOC_DacPlayback_Cmd);


                str = Convert.ToString((UInt32)phyId);
                tlv2AddRspParam("phyId", str);

                str = Convert.ToString(playback_enable);
                tlv2AddRspParam("playback_enable", str);

                str = Convert.ToString(csr_playback_bank);
                tlv2AddRspParam("csr_playback_bank", str);

                str = Convert.ToString(csr_playback_on_both_split_phys);
                tlv2AddRspParam("csr_playback_on_both_split_phys", str);

                str = Convert.ToString(csr_playback_fifo_th);
                tlv2AddRspParam("csr_playback_fifo_th", str);

                str = Convert.ToString(csr_playback_loop_count);
                tlv2AddRspParam("csr_playback_loop_count", str);

                str = Convert.ToString(csr_playback_mem_depth);
                tlv2AddRspParam("csr_playback_mem_depth", str);

                str = Convert.ToString(csr_playback_count_a);
                tlv2AddRspParam("csr_playback_count_a", str);

                str = Convert.ToString(isSysSimPlayback);
                tlv2AddRspParam("isSysSimPlayback", str);

                str = Convert.ToString(isPhydbgBankLoaded);
                tlv2AddRspParam("isPhydbgBankLoaded", str);

                str = Convert.ToString(playbackChMask);
                tlv2AddRspParam("playbackChMask", str);

                str = Convert.ToString(txGainIndex);
                tlv2AddRspParam("txGainIndex", str);

                str = Convert.ToString(numberOfPlaybackPackets);
                tlv2AddRspParam("numberOfPlaybackPackets", str);

                byte[] byteAry1 = new byte[40];
                TlvName = System.Text.Encoding.ASCII.GetBytes("playbackPacketDuration");
                // playbackPacketDuration and playbackPacketStartDelay each need at least 10
                // entries.
                Buffer.BlockCopy(playbackPacketDuration, 0, byteAry1, 0, 40);
                phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry1);

                byte[] byteAry2 = new byte[40];
                TlvName = System.Text.Encoding.ASCII.GetBytes("playbackPacketStartDelay");
                Buffer.BlockCopy(playbackPacketStartDelay, 0, byteAry2, 0, 40);
                phone.FTM_WLAN_TLV2_AddParam(TlvName, byteAry2);

                // The last partial chunk is zero-padded to 4096 bytes: a 10000-byte file goes as
                // chunks starting at 0, 4096 and 8192, the last carrying 1808 file bytes and 2288
                // zeros.
                if ((pos + readLen) <= allData_size)
                {
                    Buffer.BlockCopy(allData, pos, getData, 0, readLen);
                }
                else
                {
                    Buffer.BlockCopy(allData, pos, getData, 0, allData_size - pos);

                    reAddParam = allData_size - pos;
                    while (reAddParam < readLen)
                    {
                        getData[reAddParam] = 0;
                        reAddParam++;
                    }
                }
                pos = pos + readLen;

                TlvName = System.Text.Encoding.ASCII.GetBytes("data4k");
                phone.FTM_WLAN_TLV2_AddParam(TlvName, getData);

                phone.FTM_WLAN_TLV2_Complete();
            }
        }

        /// <summary>
        /// IPQ807x does not support Two Step ppm correction.
        /// </summary>
        /// <param name="channel"> Channel on which to tune Tx</param>
        /// <param name="txChainMask"> Tx CHain Mask</param>
        /// <param name="gainIndex"> TPC Gain Index</param>
        /// <param name="dacGain"> DAC GAIN</param>
        /// <param name="paCfg"> PACfg</param>
        /// <param name="numAverages"> Number of Averages </param>
        /// <param name="xtalCap"> Current XTAL CAP value </param>
        /// <param name="freqErrPPM"> Residual error after calibration </param>
        public override void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, UInt32 gainIndex, Int32 dacGain, Int32 paCfg, uint numAverages, out uint xtalCap, out Double freqErrPPM)
        {
            Phone phone = Phone.PhoneInstance;
            Phone.asyncHandlerCWFreqErrCallBack asyncFreqErrCB = null;
            
            // xtalCap 0 and freqErrPPM -999 are what the caller sees when anything below throws
            // before they are parsed, since the catch only logs.
            xtalCap = 0;
            freqErrPPM = -999;

            try
            {
                // PathNameIndex becomes the zero-based chain number of the single TX chain.
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;

                string str;

                asyncFreqErrCB = new Phone.asyncHandlerCWFreqErrCallBack(this.asyncFreqErrCB);

                UInt32 freqMhz = (channel >= 2000) ? channel : (uint)getChanFreqMhz(channel);

                m_txChainMask = (UInt32)txChainMask;

                // The CW setup uses the older TLV form (FTM_WLAN_TLV_Create, tlvAddRspParam,
                // tlvGetRspParam), not TLV2.
                phone.FTM_WLAN_TLV_Create((byte)Phone.WLAN_Test_ID.WLANTest_CW_Cmd);

                str = Convert.ToString(freqMhz);
                tlvAddRspParam("channel", str);

                // Continuous TX in forced-desired-gain mode with the caller's gain index, DAC gain
                // and PA config.
                Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.WLAN_CONTINUOUS_TX_MODE;
                str = Convert.ToString((UInt32)txMode);
                tlvAddRspParam("txMode", str);

                Phone.TCMD_WLAN_MODE wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_OFF;
                str = Convert.ToString((UInt32)wlanMode);
                tlvAddRspParam("wlanMode", str);

                str = Convert.ToString((UInt32)txChainMask);
                tlvAddRspParam("txChain0", str);

                str = Convert.ToString((UInt32)Phone.WLAN_Power_Mode.WLAN_TPC_FORCED_DESIRED_GAIN);
                tlvAddRspParam("tpcm", str);

                tlvAddRspParam("gainIdx", gainIndex.ToString());

                tlvAddRspParam("dacGain", dacGain.ToString());

                tlvAddRspParam("paConfig", paCfg.ToString());

                phone.FTM_WLAN_TLV_Complete();

                // Runs the crystal calibration with the frequency-error callback and averaging
                // count, then reads the final capacitor value and the residual ppm error from the
                // reply.
                phone.FTM_WLAN_Pritebex_xtal_CAL(asyncFreqErrCB, numAverages);

                str = tlvGetRspParam("XTAL_CAP_VALUE");
                xtalCap = Convert.ToUInt32(str);

                str = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(str);
	    }
	    catch (Exception ee)
            {
                logMessage("Xtal Calibration Failed. ");
                // The last error text is fetched through the TLV2 reader and appended to the log
                // message.
                string lastErrMsg = tlv2GetRspParam("GetLastErrorMsg");
                QTALogMgr.Error("Xtal Calibration Failed: " + ee.Message + "\n" + lastErrMsg);
            }
        }
        /// <summary>
        /// Variant of XtalCalibration that uses a single tone, reports both the starting and final
        /// capacitor values and returns a result: true, or the result of Xtal_Cal_Post(true) when
        /// ppmCD is set. On failure it stops the tone and returns false.
        /// </summary>
        public override bool XtalCalibration2(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, UInt32 gainIndex, Int32 dacGain, Int32 paCfg, uint numAverages, out uint xtalCapIn, out uint xtalCapOut, out Double freqErrPPM, bool ppmCD)
        {
            Phone phone = Phone.PhoneInstance;
            Phone.asyncHandlerCWFreqErrCallBack2 asyncFreqErrCB = null;
            
            xtalCapOut = 0;
            xtalCapIn = 0;

            freqErrPPM = -999;

            try
            {
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;

                string str;

                asyncFreqErrCB = new Phone.asyncHandlerCWFreqErrCallBack2(this.asyncFreqErrCB2);

                UInt32 freqMhz = (channel >= 2000) ? channel : (uint)getChanFreqMhz(channel);

                m_txChainMask = (UInt32)txChainMask;

                phone.FTM_WLAN_TLV_Create((byte)Phone.WLAN_Test_ID.WLANTest_CW_Cmd);

                str = Convert.ToString(freqMhz);
                tlvAddRspParam("channel", str);

                // Single-tone mode, where XtalCalibration uses continuous TX.
                Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.WLAN_SINGLE_TONE_MODE;
                str = Convert.ToString((UInt32)txMode);
                tlvAddRspParam("txMode", str);

                Phone.TCMD_WLAN_MODE wlanMode = Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_OFF;
                str = Convert.ToString((UInt32)wlanMode);
                tlvAddRspParam("wlanMode", str);

                str = Convert.ToString((UInt32)txChainMask);
                tlvAddRspParam("txChain0", str);

                str = Convert.ToString((UInt32)Phone.WLAN_Power_Mode.WLAN_TPC_FORCED_DESIRED_GAIN);
                tlvAddRspParam("tpcm", str);

                tlvAddRspParam("gainIdx", gainIndex.ToString());

                tlvAddRspParam("dacGain", dacGain.ToString());

                tlvAddRspParam("paConfig", paCfg.ToString());

                phone.FTM_WLAN_TLV_Complete();

                phone.FTM_WLAN_Pritebex_xtal_CAL2(asyncFreqErrCB, numAverages, ppmCD);

                str = tlvGetRspParam("XTAL_CAPIN_VALUE");
                xtalCapIn = Convert.ToUInt32(str);

                str = tlvGetRspParam("XTAL_CAPOUT_VALUE");
                xtalCapOut = Convert.ToUInt32(str);

                str = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(str);

                // With ppmCD set, the inherited Xtal_Cal_Post decides the return value.
                if (ppmCD)
                {
                    return this.Xtal_Cal_Post(true);
                }
                else
                {
                    return true;
                }

            }
            catch (Exception ee)
            {
                logMessage("Xtal Calibration Failed. ");
                string lastErrMsg = tlv2GetRspParam("GetLastErrorMsg");
                QTALogMgr.Error("Xtal Calibration Failed: " + ee.Message + "\n" + lastErrMsg);
                // On failure a tone-stop command (stopTx 1, needReport 0) is sent before returning
                // false.
                phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_Tx_Tone_Cmd);
                tlv2AddRspParam("stopTx", "1");
                tlv2AddRspParam("needReport", "0");
                phone.FTM_WLAN_TLV2_Complete();
                return false;
            }
        }

        public override void TxCalSaveBDF(UInt32 saveOption, string bdfFileName)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_Save_BDF(saveOption, bdfFileName);
        }

        /// <summary>
        /// Stops the RX and returns the total packet count and error packet count
        /// </summary>
        /// <param name="rxChain">CHAIN_MASK used for setting evm while RX is running </param>
        /// <param name="totalPktCount">total packet count include all packets</param>
        /// <param name="totalMacPktCount">good packet ocunt, tx out good packets only</param>
        /// <param name="crcErrPktCount">crc error packt count for rx</param>
        /// <param name="secErrPktCount">sec error packet count for rx</param>
        /// <param name="rssiDbm">rssi [0,120], 0=Small,120=High</param>
        /// <param name="evms"> store the evm whhich is int[8] size array and include the evm for RX=[0 7] and pilot EVM=[0 7] </param>
        /// <param name="tPut"> Throughput</param>
        private void GetRxRept(int rxChain, out UInt32 totalPktCount, out UInt32 totalMacPktCount, out UInt32 crcErrPktCount, out UInt32 secErrPktCount, out Double rssiDbm, out int[] evms, out int[] pilotevms, out UInt32 chainMask, out UInt32 bandwidth, out UInt32 num20MHz, out UInt32 numChain, out int[] rssiPerChain20Mhz, out int tPut)
        {
            // Same report flow as OfdmaGetDlRxRept, but the stop command carries only stopRx, and
            // the reply is also read for per-chain 20 MHz RSSI, bandwidth, chain mask, chain count
            // and number of 20 MHz segments.
            Phone phone = Phone.PhoneInstance;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            rssiDbm = 0;
            numChain = chainMask = bandwidth = num20MHz = 0;
            evms = new int[8];

            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            pilotevms = new int[8];

            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            rssiPerChain20Mhz = new int[8];

            for (int i = 0; i < rssiPerChain20Mhz.Length; i++)
            {
                rssiPerChain20Mhz[i] = 0;
            }

            Int32 ellapsedTime = 0;
            Int32 dataByteCount = 0;
            tPut = 0;

            string str;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANTest_RXStop_Cmd);
            tlv2AddRspParam("stopRx", "1");
            phone.FTM_WLAN_TLV2_Complete();

            // Same rule as OfdmaGetDlRxRept: a zero aMpdu is replaced by 1 in the field before the
            // counts are divided.
            if (0 == aMpdu)
            {
                aMpdu = 1;
            }

            str = tlv2GetRspParam("totalPkt");

            if (str.Length > 0)
            {
                totalPktCount = Convert.ToUInt32(str);
            }

            totalPktCount = (totalPktCount > 0) ? totalPktCount / aMpdu : 0;

            str = tlv2GetRspParam("goodPackets");

            if (str.Length > 0)
            {
                totalMacPktCount = Convert.ToUInt32(str);
            }

            totalMacPktCount = (totalMacPktCount > 0) ? totalMacPktCount / aMpdu : 0;

            str = tlv2GetRspParam("crcErrPkt");

            if (str.Length > 0)
            {
                crcErrPktCount = Convert.ToUInt32(str);
            }

            crcErrPktCount = (crcErrPktCount > 0) ? crcErrPktCount / aMpdu : 0;

            str = tlv2GetRspParam("secErrPkt");

            if (str.Length > 0)
            {
                secErrPktCount = Convert.ToUInt32(str);
            }

            secErrPktCount = (secErrPktCount > 0) ? secErrPktCount / aMpdu : 0;

            str = tlv2GetRspParam("rssi");

            if (str.Length > 0)
            {
                rssiDbm = Convert.ToDouble(str);
            }

            string tlvEvmStr = "evm";

            for (int i = 0; i < 8; i++)
            {
                str = tlv2GetRspParam(tlvEvmStr + Convert.ToString(i));
                if (str.Length > 0)
                {
                    evms[i] = Convert.ToInt32(str);
                }
            }

            string tlvPilotevmStr = "pilotevm";
            for (int i = 0; i < 8; i++)
            {
                str = tlv2GetRspParam(tlvPilotevmStr + Convert.ToString(i));
                if (str.Length > 0)
                {
                    pilotevms[i] = Convert.ToInt32(str);
                }
            }

            // rssiPerChain20Mhz0 to 7 fill an eight-entry array; missing keys leave 0.
            string tlvRssipchainStr = "rssiPerChain20Mhz";
            for (int i = 0; i < 8; i++)
            {
                str = tlv2GetRspParam(tlvRssipchainStr + Convert.ToString(i));
                if (str.Length > 0)
                {
                    rssiPerChain20Mhz[i] = Convert.ToInt32(str);
                }
            }

            // bandwidth, chainMask, numChain and num20MHz stay 0 when their fields are empty.
            str = tlv2GetRspParam("bandwidth");
            if (str.Length > 0)
            {
                bandwidth = Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("chainMask");
            if (str.Length > 0)
            {
                chainMask = Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("numChain");
            if (str.Length > 0)
            {
                numChain = Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("num20MHz");
            if (str.Length > 0)
            {
                num20MHz = Convert.ToUInt32(str);
            }
            str = tlv2GetRspParam("endTime");

            if (str.Length > 0)
            {
                ellapsedTime = Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("startTime");

            if (str.Length > 0)
            {
                ellapsedTime -= Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("byteCount");

            if (str.Length > 0)
            {
                dataByteCount = Convert.ToInt32(str);
            }

            str = tlv2GetRspParam("dontCount");

            if (str.Length > 0)
            {
                dataByteCount -= Convert.ToInt32(str);
            }

            // Same throughput formula as OfdmaGetDlRxRept: bytes times 8 over 0.001 times the
            // elapsed count, 0 when either is not positive.
            if ((ellapsedTime > 0) && (dataByteCount > 0))
            {
                tPut = (int)(dataByteCount * 8 / ((0.001) * ellapsedTime));
            }

            logMessage("FTM_WLAN_Pritebex_Rx_Report(totalPkt " + totalPktCount + ", Throughput " + tPut +
                       ", rssi " + Convert.ToInt32(rssiDbm)
                       + ", evm0 " + evms[0] + ", evm1 " + evms[1] + ", evm2 " + evms[2] + ", evm3 " + evms[3]
                       + ", evm4 " + evms[4] + ", evm5 " + evms[5] + ", evm6 " + evms[6] + ", evm7 " + evms[7]
                       + ", crcErrPkt " + crcErrPktCount + ", secErrPktCount " + secErrPktCount + ")");
        }

        public override void GetRxReport(int rxChain, out UInt32 totalPktCount, out UInt32 totalMacPktCount, out UInt32 crcErrPktCount, out UInt32 secErrPktCount, out Double rssiDbm, out int[] evms, out int[] pilotevms, out UInt32 chainMask, out UInt32 bandwidth, out UInt32 num20MHz, out UInt32 numChain, out int[] rssiPerChain20Mhz, out int tPut)
        {
            // Every output is pre-filled and then overwritten by GetRxRept's out arguments, so the
            // result is exactly GetRxRept's.
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            numChain = chainMask = bandwidth = num20MHz = 0;

            evms = new int[8];

            for (int i = 0; i < evms.Length; i++)
            {
                evms[i] = 0;
            }

            pilotevms = new int[8];

            for (int i = 0; i < pilotevms.Length; i++)
            {
                pilotevms[i] = 0;
            }

            rssiPerChain20Mhz = new int[8];

            for (int i = 0; i < rssiPerChain20Mhz.Length; i++)
            {
                rssiPerChain20Mhz[i] = 0;
            }

            rssiDbm = 0;
            tPut = 0;

            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evms, out pilotevms, out chainMask, out bandwidth, out num20MHz, out numChain, out rssiPerChain20Mhz, out tPut);
        }
        /// <summary>
        /// Captures raw ADC samples for 1, 2, 4 or 8 chains, unpacks the 12-bit I/Q values into
        /// signed Int32 arrays and stores them in the I_chain and Q_chain fields and NoOfSamples
        /// for getRxSpectrum. Returns false on a bad chain count or when SetPhyId throws; chain
        /// outputs outside the count stay one-element arrays.
        /// </summary>
        public override bool AdcCapture2(PhyID phyId, uint chainMask, CaptureMode captureMode, TriggerMode trigMode, out Int32[] I_CH0, out Int32[] Q_CH0, out Int32[] I_CH1, out Int32[] Q_CH1, out Int32[] I_CH2, out Int32[] Q_CH2, out Int32[] I_CH3, out Int32[] Q_CH3, out Int32[] I_CH4, out Int32[] Q_CH4, out Int32[] I_CH5, out Int32[] Q_CH5, out Int32[] I_CH6, out Int32[] Q_CH6, out Int32[] I_CH7, out Int32[] Q_CH7, DumpOption dumpOption)
        {
            Phone phone = Phone.PhoneInstance;
            string str;
            byte[] allData = new byte[1];
            byte[] data = new byte[4096];

            int pos = 0;
            // Defaults, halved for PhyID.B further down; in the four-chain case off_capt is the
            // byte distance from a record of chains 0 and 1 to the matching record of chains 2 and
            // 3.
            int tot_capt = 2560;	// 1280 per capture buffer, this value is different for IPQ8074
            int off_capt = 20480;	// is dependent on AddrBase, this value is different for IPQ8074

            int chainsel = 0;
            int byteidx = 0;

            I_CH0 = new Int32[1];
            Q_CH0 = new Int32[1];

            I_CH1 = new Int32[1];
            Q_CH1 = new Int32[1];

            I_CH2 = new Int32[1];
            Q_CH2 = new Int32[1];

            I_CH3 = new Int32[1];
            Q_CH3 = new Int32[1];

            I_CH4 = new Int32[1];
            Q_CH4 = new Int32[1];

            I_CH5 = new Int32[1];
            Q_CH5 = new Int32[1];

            I_CH6 = new Int32[1];
            Q_CH6 = new Int32[1];

            I_CH7 = new Int32[1];
            Q_CH7 = new Int32[1];

            // Counts set bits in the low eight bits of chainMask: 0x3 gives 2 and 0xF gives 4,
            // while 0x7 gives 3 and is rejected below. pos is reused later as a byte offset.
            for (chainsel = 1; chainsel < 256; chainsel <<= 1)
            {
                if ((chainsel & chainMask) != 0)
                {
                    pos++;
                }
            }

            if ((pos != 1) && (pos != 2) && (pos != 4) && (pos != 8))
            {
                QTALogMgr.Error("Number of Chains must be one of 1,2, 4,8");
                return false;
            }

            try
            {
                // A SetPhyId failure is caught and turned into a false result before any capture
                // command is sent.
                SetPhyId(phyId);
            }
            catch (Exception ee)
            {
                QTALogMgr.Error("Set phyId failed: " + ee.Message);
                return false;
            }

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_AdcCaptureStart_Cmd);

            str = Convert.ToString(chainMask);
            tlv2AddRspParam("chainMask", str);

            str = Convert.ToString((uint)captureMode);
            tlv2AddRspParam("captureMode", str);

            str = Convert.ToString((uint)trigMode);
            tlv2AddRspParam("trigMode", str);
            phone.FTM_WLAN_TLV2_Complete();

            // Fixed one-second pause between starting the capture and the first status request.
            System.Threading.Thread.Sleep(1000);

            // The chain count is kept before pos is reset to count bytes.
            int chainCount = pos;
            pos = 0;
            UInt32 status = 0;
            int readLen = 0;

            do
            {
                phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_WISOC_Test_ID.WLANWISOC_AdcCapStatus_Cmd);

                str = Convert.ToString((UInt32)dumpOption);
                tlv2AddRspParam("dumpOption", str);

                phone.FTM_WLAN_TLV2_Complete();
                data = tlv2GetRspParamRaw("dumpData");

                // As in PhyDbgDump2, each round appends MAX_DBGDUMP_READ_SIZE bytes from dumpData
                // at pos.
                readLen = (int) Phone.MAX_DBGDUMP_READ_SIZE;

                Array.Resize<Byte>(ref allData, pos + readLen);
                Buffer.BlockCopy(data, 0, allData, pos, readLen);
                pos = pos + readLen;

                status = Convert.ToUInt32(tlv2GetRspParam("status"));
            } while (status == ((UInt32)DBGDUMP.MORE_DATA));

            // Each record is 8 bytes, so pos / 8 records were read.
            int totSamples = (pos / 8);
            QTALogMgr.Debug("Status : " + status + ", Number of ADC capture samples : " + totSamples);

            byte[] tempAdcData = new byte[8];
            // swap I/Q data
            for (byteidx = 0; byteidx < pos; byteidx += 8)
            {
                // Swaps the two 4-byte halves of every record: A0 A1 A2 A3 B0 B1 B2 B3 becomes B0
                // B1 B2 B3 A0 A1 A2 A3, with tempAdcData as scratch.
                System.Buffer.BlockCopy(allData, byteidx, tempAdcData, 4, 4);
                System.Buffer.BlockCopy(allData, byteidx+4, tempAdcData, 0, 4);
                System.Buffer.BlockCopy(tempAdcData, 0, allData, byteidx, 8);
            }

            // PhyID.B halves both layout constants: tot_capt 2560 to 1280 and off_capt 20480 to
            // 10240.
            if(phyId == PhyID.B)
            {
		tot_capt = 1280;
		off_capt = 10240;
            }

            switch (chainCount)
            {
                // One chain: both 12-bit pairs in a record belong to chain 0, so the sample count
                // doubles and byteidx steps by 2 per 8-byte record.
                case 1:
                    {
			// 2 samples, approx 40ns
			totSamples = totSamples*2;
                        I_CH0 = new Int32[totSamples]; Q_CH0 = new Int32[totSamples];
 
                        for (byteidx = 0, chainsel = 0; (byteidx < totSamples && chainsel < pos); byteidx += 2, chainsel += 8)
                        {
                            // One pair from bytes b0 b1 b2: Q = b0 | (b1 & 0xF) << 8 and I = b1 >>
                            // 4 | b2 << 4, each minus 2048 to centre the 0 to 4095 range on zero.
                            // Bytes 0x34 0x12 0xAB give Q = 0x234 = 564, so -1484, and I = 0xAB1 =
                            // 2737, so 689. Bytes 3 to 5 hold the second pair; bytes 6 and 7 are
                            // not read.
                            Q_CH0[byteidx] = (int)(allData[chainsel] | ((allData[chainsel + 1] & 0xf) << 8)); Q_CH0[byteidx] -=  2048;
                            I_CH0[byteidx] = (int)(allData[chainsel + 1] >> 4 | (allData[chainsel + 2] << 4)); I_CH0[byteidx] -= 2048;

                            Q_CH0[byteidx + 1] = (int)(allData[chainsel + 3] | ((allData[chainsel + 4] & 0xf) << 8)); Q_CH0[byteidx + 1] -= 2048;
                            I_CH0[byteidx + 1] = (int)(allData[chainsel + 4] >> 4 | (allData[chainsel + 5] << 4)); I_CH0[byteidx + 1] -= 2048;
                        }

                        // The fields share the arrays with the out parameters; nothing is copied.
                        I_chain0 = I_CH0; Q_chain0 = Q_CH0;
                        NoOfSamples = totSamples;
                        break;
                    }
                case 2:
                    {
                        // Two chains: the first pair in each record is chain 0 and the second is
                        // chain 1, one sample per record.
                        I_CH0 = new Int32[totSamples]; Q_CH0 = new Int32[totSamples];
                        I_CH1 = new Int32[totSamples]; Q_CH1 = new Int32[totSamples];
                        for (byteidx = 0, chainsel = 0; (byteidx < totSamples && chainsel < pos); byteidx++, chainsel += 8)
                        {
                            Q_CH0[byteidx] = (int)(allData[chainsel] | ((allData[chainsel + 1] & 0xf) << 8)); Q_CH0[byteidx] -=  2048;
                            I_CH0[byteidx] = (int)(allData[chainsel + 1] >> 4 | (allData[chainsel + 2] << 4)); I_CH0[byteidx] -= 2048;

                            Q_CH1[byteidx] = (int)(allData[chainsel + 3] | ((allData[chainsel + 4] & 0xf) << 8)); Q_CH1[byteidx] -= 2048;
                            I_CH1[byteidx] = (int)(allData[chainsel + 4] >> 4 | (allData[chainsel + 5] << 4)); I_CH1[byteidx] -= 2048;
                        }

                        I_chain0 = I_CH0; Q_chain0 = Q_CH0;
                        I_chain1 = I_CH1; Q_chain1 = Q_CH1;
                        // getRxSpectrum passes this count, two less than the array length, to
                        // FFTSize and getFFTvalues.
                        NoOfSamples = totSamples - 2;
                        break;
                    }
                case 4:
                    {
                        // Four chains: chains 0 and 1 come from the record at chainsel, chains 2
                        // and 3 from the record off_capt bytes later. Each array holds tot_capt
                        // samples, filled in two passes of tot_capt/2 that share the advancing
                        // chainsel, and reading stops at pos/4 bytes.
                        I_CH0 = new Int32[tot_capt]; Q_CH0 = new Int32[tot_capt];
                        I_CH1 = new Int32[tot_capt]; Q_CH1 = new Int32[tot_capt];
                        I_CH2 = new Int32[tot_capt]; Q_CH2 = new Int32[tot_capt];
                        I_CH3 = new Int32[tot_capt]; Q_CH3 = new Int32[tot_capt];

                        for (byteidx = 0, chainsel = 0; chainsel < (pos / 4) && byteidx < (tot_capt / 2); byteidx++, chainsel += 8)
                        {
                            Q_CH0[byteidx] = (int)(allData[chainsel] | ((allData[chainsel + 1] & 0xf) << 8)); Q_CH0[byteidx] -= 2048;
                            I_CH0[byteidx] = (int)(allData[chainsel + 1] >> 4 | (allData[chainsel + 2] << 4)); I_CH0[byteidx] -= 2048;

                            Q_CH1[byteidx] = (int)(allData[chainsel + 3] | ((allData[chainsel + 4] & 0xf) << 8)); Q_CH1[byteidx] -= 2048;
                            I_CH1[byteidx] = (int)(allData[chainsel + 4] >> 4 | (allData[chainsel + 5] << 4)); I_CH1[byteidx] -= 2048;

                            //chain2
                            Q_CH2[byteidx] = (int)(allData[chainsel + off_capt] | ((allData[chainsel + off_capt + 1] & 0xf) << 8)); Q_CH2[byteidx] -= 2048;
                            I_CH2[byteidx] = (int)(allData[chainsel + off_capt + 1] >> 4 | (allData[chainsel + off_capt + 2] << 4)); I_CH2[byteidx] -= 2048;

                            //chain3
                            Q_CH3[byteidx] = (int)(allData[chainsel + off_capt + 3] | ((allData[chainsel + off_capt + 4] & 0xf) << 8)); Q_CH3[byteidx] -= 2048;
                            I_CH3[byteidx] = (int)(allData[chainsel + off_capt + 4] >> 4 | (allData[chainsel + off_capt + 5] << 4)); I_CH3[byteidx] -= 2048;
                        }

                        // The second pass continues from where the first stopped in the byte
                        // stream and fills the upper half of each array; entries it does not reach
                        // stay 0.
                        for (byteidx = (tot_capt / 2); chainsel < (pos / 4) && byteidx < tot_capt; byteidx++, chainsel += 8)
                        {
                            Q_CH0[byteidx] = (int)(allData[chainsel] | ((allData[chainsel + 1] & 0xf) << 8)); Q_CH0[byteidx] -= 2048;
                            I_CH0[byteidx] = (int)(allData[chainsel + 1] >> 4 | (allData[chainsel + 2] << 4)); I_CH0[byteidx] -= 2048;

                            Q_CH1[byteidx] = (int)(allData[chainsel + 3] | ((allData[chainsel + 4] & 0xf) << 8)); Q_CH1[byteidx] -= 2048;
                            I_CH1[byteidx] = (int)(allData[chainsel + 4] >> 4 | (allData[chainsel + 5] << 4)); I_CH1[byteidx] -= 2048;

                            Q_CH2[byteidx] = (int)(allData[chainsel + off_capt] | ((allData[chainsel + off_capt + 1] & 0xf) << 8)); Q_CH2[byteidx] -= 2048;
                            I_CH2[byteidx] = (int)(allData[chainsel + off_capt + 1] >> 4 | (allData[chainsel + off_capt + 2] << 4)); I_CH2[byteidx] -= 2048;

                            //chain3
                            Q_CH3[byteidx] = (int)(allData[chainsel + off_capt + 3] | ((allData[chainsel + off_capt + 4] & 0xf) << 8)); Q_CH3[byteidx] -= 2048;
                            I_CH3[byteidx] = (int)(allData[chainsel + off_capt + 4] >> 4 | (allData[chainsel + off_capt + 5] << 4)); I_CH3[byteidx] -= 2048;
                        }

                        I_chain0 = I_CH0; I_chain1 = I_CH1; I_chain2 = I_CH2; I_chain3 = I_CH3;
                        Q_chain0 = Q_CH0; Q_chain1 = Q_CH1; Q_chain2 = Q_CH2; Q_chain3 = Q_CH3;
                        // NoOfSamples is set to tot_capt here, the length of each chain array.
                        NoOfSamples = tot_capt;
                        break;
                    }
                case 8:
                    {
                        // Eight chains: each array holds tot_capt/2 samples; off_capt becomes
                        // tot_capt x 8 (20480, or 10240 for PhyID.B), and chains 2-3, 4-5 and 6-7
                        // are read at one, two and three times that offset from chains 0-1.
                        I_CH0 = new Int32[tot_capt/2]; Q_CH0 = new Int32[tot_capt/2];
                        I_CH1 = new Int32[tot_capt/2]; Q_CH1 = new Int32[tot_capt/2];
                        I_CH2 = new Int32[tot_capt/2]; Q_CH2 = new Int32[tot_capt/2];
                        I_CH3 = new Int32[tot_capt/2]; Q_CH3 = new Int32[tot_capt/2];

                        I_CH4 = new Int32[tot_capt/2]; Q_CH4 = new Int32[tot_capt/2];
                        I_CH5 = new Int32[tot_capt/2]; Q_CH5 = new Int32[tot_capt/2];
                        I_CH6 = new Int32[tot_capt/2]; Q_CH6 = new Int32[tot_capt/2];
                        I_CH7 = new Int32[tot_capt/2]; Q_CH7 = new Int32[tot_capt/2];
                        off_capt = tot_capt*8;

                        for (byteidx = 0, chainsel = 0; chainsel < totSamples && byteidx < tot_capt/2; byteidx++, chainsel += 8)
                        {
                            Q_CH0[byteidx] = (int)(allData[chainsel] | ((allData[chainsel + 1] & 0xf) << 8)); Q_CH0[byteidx] -= 2048;
                            I_CH0[byteidx] = (int)(allData[chainsel + 1] >> 4 | (allData[chainsel + 2] << 4)); I_CH0[byteidx] -= 2048;

                            Q_CH1[byteidx] = (int)(allData[chainsel + 3] | ((allData[chainsel + 4] & 0xf) << 8)); Q_CH1[byteidx] -= 2048;
                            I_CH1[byteidx] = (int)(allData[chainsel + 4] >> 4 | (allData[chainsel + 5] << 4)); I_CH1[byteidx] -= 2048;

                            //chain2
                            Q_CH2[byteidx] = (int)(allData[chainsel + off_capt] | ((allData[chainsel + off_capt + 1] & 0xf) << 8)); Q_CH2[byteidx] -= 2048;
                            I_CH2[byteidx] = (int)(allData[chainsel + off_capt + 1] >> 4 | (allData[chainsel + off_capt + 2] << 4)); I_CH2[byteidx] -= 2048;

                            //chain3
                            Q_CH3[byteidx] = (int)(allData[chainsel + off_capt + 3] | ((allData[chainsel + off_capt + 4] & 0xf) << 8)); Q_CH3[byteidx] -= 2048;
                            I_CH3[byteidx] = (int)(allData[chainsel + off_capt + 4] >> 4 | (allData[chainsel + off_capt + 5] << 4)); I_CH3[byteidx] -= 2048;

                            //chain4
                            Q_CH4[byteidx] = (int)(allData[chainsel + off_capt*2] | ((allData[chainsel + off_capt*2 + 1] & 0xf) << 8)); Q_CH4[byteidx] -= 2048;
                            I_CH4[byteidx] = (int)(allData[chainsel + off_capt*2 + 1] >> 4 | (allData[chainsel + off_capt*2 + 2] << 4)); I_CH4[byteidx] -= 2048;

                            //chain5
                            Q_CH5[byteidx] = (int)(allData[chainsel + off_capt*2 + 3] | ((allData[chainsel + off_capt*2 + 4] & 0xf) << 8)); Q_CH5[byteidx] -= 2048;
                            I_CH5[byteidx] = (int)(allData[chainsel + off_capt*2 + 4] >> 4 | (allData[chainsel + off_capt*2 + 5] << 4)); I_CH5[byteidx] -= 2048;

                            //chain6
                            Q_CH6[byteidx] = (int)(allData[chainsel + off_capt*3] | ((allData[chainsel + off_capt*3 + 1] & 0xf) << 8)); Q_CH6[byteidx] -= 2048;
                            I_CH6[byteidx] = (int)(allData[chainsel + off_capt*3 + 1] >> 4 | (allData[chainsel + off_capt*3 + 2] << 4)); I_CH6[byteidx] -= 2048;

                            //chain7
                            Q_CH7[byteidx] = (int)(allData[chainsel + off_capt*3 + 3] | ((allData[chainsel + off_capt*3 + 4] & 0xf) << 8)); Q_CH7[byteidx] -= 2048;
                            I_CH7[byteidx] = (int)(allData[chainsel + off_capt*3 + 4] >> 4 | (allData[chainsel + off_capt*3 + 5] << 4)); I_CH7[byteidx] -= 2048;
                        }

                        I_chain0 = I_CH0; I_chain1 = I_CH1; I_chain2 = I_CH2; I_chain3 = I_CH3;
                        I_chain4 = I_CH4; I_chain5 = I_CH5;I_chain6 = I_CH6; I_chain7 = I_CH7;

                        Q_chain0 = Q_CH0; Q_chain1 = Q_CH1; Q_chain2 = Q_CH2; Q_chain3 = Q_CH3;
                        Q_chain4 = Q_CH4; Q_chain5 = Q_CH5; Q_chain6 = Q_CH6; Q_chain7 = Q_CH7;
                        NoOfSamples = tot_capt/2;
                        break;
                    }
                default:
                    {
                        QTALogMgr.Error("Number of Chains must be one of 1,2, 4,8");
                        return false;
                    }
            }
            return true;
        }

        //Convert ADC DATA and normalize to noisefloor
        private void iqNoiseFloorScaled(Int32[] iAdcData, Int32[] qAdcData, Double dutNoiseFloorDbm, out Double[] iScaledData, out Double[] qScaledData)
        {
            int index;
            int avgSamples = Math.Min(iAdcData.Length, iAdcData.Length);
            iScaledData = new Double[avgSamples];
            qScaledData = new Double[avgSamples];
            double sumSamplesI = 0;
            double sumSamplesQ = 0;
            for (index = 0; index < avgSamples; index++)
            {
                sumSamplesI = sumSamplesI + iAdcData[index];
                sumSamplesQ = sumSamplesQ + qAdcData[index];
            }
            //calculate DC
            double avgI = sumSamplesI / avgSamples;
            double avgQ = sumSamplesQ / avgSamples;

            //Calculate Power
            double avgPower = 0;
            for (index = 0; index < avgSamples; index++)
            {
                avgPower = avgPower + (Math.Pow((iAdcData[index] - avgI), 2) + Math.Pow((qAdcData[index] - avgQ), 2));
            }
            double avgPower1 = avgPower / avgSamples;
            // Mean power of the DC-removed samples in dB: a mean square of 10000 gives 40.
            double avgPowerdbFs = 10 * Math.Log10(avgPower1);

            //Calculate SA_OFFSET
            double SAD = avgPowerdbFs - (dutNoiseFloorDbm);
            // SAD is how far that power lies above the target and SAL the matching amplitude
            // factor: 40 against -90 gives SAD 130 and SAL 10^6.5, about 3.16 million. Dividing by
            // SAL lowers the power by SAD dB, so the DC-removed power of the output equals
            // dutNoiseFloorDbm.
            double SAL = Math.Pow(10, SAD / 20);

            for (index = 0; index < avgSamples; index++)
            {
                iScaledData[index] = (iAdcData[index] / SAL);
                qScaledData[index] = (qAdcData[index] / SAL);
            }
        }
        //Windowing function to reduce the sidelobes
        private void BlackmanHarris4TermWindowing(Int32[] iData, Int32[] qData, out Double[] iWindowedData, out Double[] qWindowedData)
        {
            // Evaluates the four-term expression a0 - a1 cos 2z + a2 cos 4z - a3 cos 6z at the
            // complex point z = pi (I + jQ) / (N - 1) built from each sample pair, using cos(x +
            // jy) = cos x cosh y - j sin x sinh y; the real part goes to iWindowedData and the
            // imaginary part to qWindowedData.
            int avg_samples = iData.Length;

            iWindowedData = new Double[avg_samples];
            qWindowedData = new Double[avg_samples];

            Double x = 0, y = 0;
            for (int index = 0; index < avg_samples; index++)
            {
                x = (Math.PI * iData[index]) / (avg_samples - 1);
                y = (Math.PI * qData[index]) / (avg_samples - 1);

                iWindowedData[index] = (0.35875 - 0.48829 * Math.Cos(2.0 * x) * Math.Cosh(2.0 * y)
                                                + 0.14128 * Math.Cos(4.0 * x) * Math.Cosh(4.0 * y)
                                                - 0.01168 * Math.Cos(6.0 * x) * Math.Cosh(6.0 * y));

                qWindowedData[index] = (0.00000 + 0.48829 * Math.Sin(2.0 * x) * Math.Sinh(2.0 * y)
                                                - 0.14128 * Math.Sin(4.0 * x) * Math.Sinh(4.0 * y)
                                                + 0.01168 * Math.Sin(6.0 * x) * Math.Sinh(6.0 * y));
            }
        }
        //Generate FFT values 
        public override void getRxSpectrum(Double[] noiseFloor,string fftFilePath)
        {

            Double[] fft_CH0;
            Double[] fft_CH1;
            Double[] fft_CH2;
            Double[] fft_CH3;
            Double[] fft_CH4;
            Double[] fft_CH5;
            Double[] fft_CH6;
            Double[] fft_CH7;
            Double[] fft_freq;
            int size;

            // Needs earlier calls: AdcCapture2 for the chain arrays and NoOfSamples,
            // ResetRxPacketCounts2 for RxChain and freqMHz, and SetUpRate2 for m_rateBw. The
            // arrays allocated here are replaced by getFFTvalues' out arguments.
            size = FFTSize(this.NoOfSamples);
            fft_CH0 = new Double[size];
            fft_CH1 = new Double[size];
            fft_CH2 = new Double[size];
            fft_CH3 = new Double[size];
            fft_CH4 = new Double[size];
            fft_CH5 = new Double[size];
            fft_CH6 = new Double[size];
            fft_CH7 = new Double[size];
            fft_freq = new Double[size];

            //Note: This is for IPQ8074 or QCA9377
            if (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HT20 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_VHT20 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE20 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE20DUP)
            {
                //fft sampling frequecny for 20 MHz is 60000KHz
                m_SamplingFrequency = 60000;
            }
            else if (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HT40 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_VHT40 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE40 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE40DUP)
            {
                //fft sampling frequency for 40MHZ is 120000KHz
                m_SamplingFrequency = 120000;

            }
            else if (m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_VHT80 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE80 || m_rateBw == (uint)Phone.WLAN_UniversalRateBW.CWM_BW_HE80DUP)
            {
                //fft sampling frequency for 80MHz is 240000KHz

                m_SamplingFrequency = 240000;


            }

            // The CSV header starts with Freq; one column name per chain is added below, then one
            // row per FFT bin with the frequency first.
            System.IO.StreamWriter fileWriter = new System.IO.StreamWriter(fftFilePath);
            fileWriter.Write(string.Format("Freq"));

            int chain_count = 0;
            int chainsel = 0;
            int chain_select = 0;

            //first find out how many bits are set and increment the chaincount
            //we need to do this to find out how many arrays to be scaled/windowed
            for (chainsel = 1; chainsel < 256; chainsel <<= 1)
            {
                // Counts set bits of RxChain in bits 0 to 7: 0x5 gives 2 and 0x7 gives 3. Only
                // counts 1, 2, 4 and 8 produce data; any other count leaves the file with just the
                // Freq header.
                if ((chainsel & RxChain) != 0)
                {
                    chain_count++;
                }
            }

            //find out the position of it for getting the right array
            while (RxChain != 0)
            {
                // chain_select ends as the index of the highest set bit: 0x4 shifts three times to
                // reach 0, so chain_select becomes 3 - 1 = 2.
                RxChain >>= 1;
                chain_select++;
            }
            chain_select--;

            if (chain_count == 1)
            {
                Double[] iScaledData, qScaledData;

                iScaledData = new Double[NoOfSamples];
                qScaledData = new Double[NoOfSamples];
                
                // The single-chain capture always sits in chain 0's arrays, whichever chain was
                // chosen; only the column name uses chain_select, e.g. fft_CH2. noiseFloor[0] is
                // the reference.
                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out iScaledData, out qScaledData); 

                getFFTvalues(iScaledData, qScaledData, this.NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH0, out fft_freq);
                fileWriter.Write(string.Format(",fft_CH{0}", chain_select));

                fileWriter.WriteLine("");

                for (int i = 0; i < fft_CH0.Length; i++)
                {
                    fileWriter.Write(string.Format("{0,5}", fft_freq[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH0[i].ToString()));

                    fileWriter.WriteLine("");
                }
            }
            else if (chain_count == 2)
            {
                Double[] iScaledData_CH0, qScaledData_CH0, iScaledData_CH1, qScaledData_CH1;

                iScaledData_CH0 = new Double[NoOfSamples];
                qScaledData_CH0 = new Double[NoOfSamples];

                iScaledData_CH1 = new Double[NoOfSamples];
                qScaledData_CH1 = new Double[NoOfSamples];

               
                // Each chain is scaled against its own noiseFloor entry, so noiseFloor needs at
                // least as many entries as chains.
                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out iScaledData_CH0, out qScaledData_CH0);
                iqNoiseFloorScaled(I_chain1, Q_chain1, noiseFloor[1], out iScaledData_CH1, out qScaledData_CH1);

                getFFTvalues(iScaledData_CH0, qScaledData_CH0, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH0, out fft_freq);
                // fft_freq is overwritten by each call and the last one is written; all chains
                // share NoOfSamples, the sampling frequency and freqMHz.
                getFFTvalues(iScaledData_CH1, qScaledData_CH1, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH1, out fft_freq);

                fileWriter.Write(string.Format(",fft_CH0"));
                fileWriter.Write(string.Format(",fft_CH1"));

                fileWriter.WriteLine("");

                for (int i = 0; i < fft_CH0.Length; i++)
                {
                    fileWriter.Write(string.Format("{0,5}", fft_freq[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH0[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH1[i].ToString()));

                    fileWriter.WriteLine("");
                }
            }
            else if (chain_count == 4)
            {
                Double[] iScaledData_CH0, qScaledData_CH0, iScaledData_CH1, qScaledData_CH1;
                Double[] iScaledData_CH2, qScaledData_CH2, iScaledData_CH3, qScaledData_CH3;

                iScaledData_CH0 = new Double[NoOfSamples];
                qScaledData_CH0 = new Double[NoOfSamples];

                iScaledData_CH1 = new Double[NoOfSamples];
                qScaledData_CH1 = new Double[NoOfSamples];

                iScaledData_CH2 = new Double[NoOfSamples];
                qScaledData_CH2 = new Double[NoOfSamples];

                iScaledData_CH3 = new Double[NoOfSamples];
                qScaledData_CH3 = new Double[NoOfSamples];

                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out iScaledData_CH0, out qScaledData_CH0);
                iqNoiseFloorScaled(I_chain1, Q_chain1, noiseFloor[1], out iScaledData_CH1, out qScaledData_CH1);
                iqNoiseFloorScaled(I_chain2, Q_chain2, noiseFloor[2], out iScaledData_CH2, out qScaledData_CH2);
                iqNoiseFloorScaled(I_chain3, Q_chain3, noiseFloor[3], out iScaledData_CH3, out qScaledData_CH3);

                getFFTvalues(iScaledData_CH0, qScaledData_CH0, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH0, out fft_freq);
                getFFTvalues(iScaledData_CH1, qScaledData_CH1, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH1, out fft_freq);
                getFFTvalues(iScaledData_CH2, qScaledData_CH2, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH2, out fft_freq);
                getFFTvalues(iScaledData_CH3, qScaledData_CH3, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH3, out fft_freq);

                fileWriter.Write(string.Format(",fft_CH0"));
                fileWriter.Write(string.Format(",fft_CH1"));
                fileWriter.Write(string.Format(",fft_CH2"));
                fileWriter.Write(string.Format(",fft_CH3"));

                fileWriter.WriteLine("");

                for (int i = 0; i < fft_CH0.Length; i++)
                {
                    fileWriter.Write(string.Format("{0,5}", fft_freq[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH0[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH1[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH2[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH3[i].ToString()));

                    fileWriter.WriteLine("");
                }

            }
            else if (chain_count == 8)
            {
                Double[] iScaledData_CH0, qScaledData_CH0, iScaledData_CH1, qScaledData_CH1;
                Double[] iScaledData_CH2, qScaledData_CH2, iScaledData_CH3, qScaledData_CH3;
                Double[] iScaledData_CH4, qScaledData_CH4, iScaledData_CH5, qScaledData_CH5;
                Double[] iScaledData_CH6, qScaledData_CH6, iScaledData_CH7, qScaledData_CH7;

                iScaledData_CH0 = new Double[NoOfSamples];
                qScaledData_CH0 = new Double[NoOfSamples];

                iScaledData_CH1 = new Double[NoOfSamples];
                qScaledData_CH1 = new Double[NoOfSamples];

                iScaledData_CH2 = new Double[NoOfSamples];
                qScaledData_CH2 = new Double[NoOfSamples];

                iScaledData_CH3 = new Double[NoOfSamples];
                qScaledData_CH3 = new Double[NoOfSamples];

                iScaledData_CH4 = new Double[NoOfSamples];
                qScaledData_CH4 = new Double[NoOfSamples];

                iScaledData_CH5 = new Double[NoOfSamples];
                qScaledData_CH5 = new Double[NoOfSamples];

                iScaledData_CH6 = new Double[NoOfSamples];
                qScaledData_CH6 = new Double[NoOfSamples];

                iScaledData_CH7 = new Double[NoOfSamples];
                qScaledData_CH7 = new Double[NoOfSamples];

                iqNoiseFloorScaled(I_chain0, Q_chain0, noiseFloor[0], out iScaledData_CH0, out qScaledData_CH0);
                iqNoiseFloorScaled(I_chain1, Q_chain1, noiseFloor[1], out iScaledData_CH1, out qScaledData_CH1);
                iqNoiseFloorScaled(I_chain2, Q_chain2, noiseFloor[2], out iScaledData_CH2, out qScaledData_CH2);
                iqNoiseFloorScaled(I_chain3, Q_chain3, noiseFloor[3], out iScaledData_CH3, out qScaledData_CH3);
                iqNoiseFloorScaled(I_chain4, Q_chain4, noiseFloor[4], out iScaledData_CH4, out qScaledData_CH4);
                iqNoiseFloorScaled(I_chain5, Q_chain5, noiseFloor[5], out iScaledData_CH5, out qScaledData_CH5);
                iqNoiseFloorScaled(I_chain6, Q_chain6, noiseFloor[6], out iScaledData_CH6, out qScaledData_CH6);
                iqNoiseFloorScaled(I_chain7, Q_chain7, noiseFloor[7], out iScaledData_CH7, out qScaledData_CH7);

                getFFTvalues(iScaledData_CH0, qScaledData_CH0, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH0, out fft_freq);
                getFFTvalues(iScaledData_CH1, qScaledData_CH1, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH1, out fft_freq);
                getFFTvalues(iScaledData_CH2, qScaledData_CH2, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH2, out fft_freq);
                getFFTvalues(iScaledData_CH3, qScaledData_CH3, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH3, out fft_freq);
                getFFTvalues(iScaledData_CH4, qScaledData_CH4, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH4, out fft_freq);
                getFFTvalues(iScaledData_CH5, qScaledData_CH5, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH5, out fft_freq);
                getFFTvalues(iScaledData_CH6, qScaledData_CH6, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH6, out fft_freq);
                getFFTvalues(iScaledData_CH7, qScaledData_CH7, NoOfSamples, m_SamplingFrequency, freqMHz, out fft_CH7, out fft_freq);

                fileWriter.Write(string.Format(",fft_CH0"));
                fileWriter.Write(string.Format(",fft_CH1"));
                fileWriter.Write(string.Format(",fft_CH2"));
                fileWriter.Write(string.Format(",fft_CH3"));
                fileWriter.Write(string.Format(",fft_CH4"));
                fileWriter.Write(string.Format(",fft_CH5"));
                fileWriter.Write(string.Format(",fft_CH6"));
                fileWriter.Write(string.Format(",fft_CH7"));
                fileWriter.WriteLine("");

                for (int i = 0; i < fft_CH0.Length; i++)
                {
                    fileWriter.Write(string.Format("{0,5}", fft_freq[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH0[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH1[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH2[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH3[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH4[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH5[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH6[i].ToString()));
                    fileWriter.Write(string.Format(",{0,5}", fft_CH7[i].ToString()));

                    fileWriter.WriteLine("");
                }
            }
            fileWriter.Close();
        }

        /// <summary>
        /// Read the FFT data from the WISOC.
        /// </summary>
        /// <param name="phyId">wlan physical ID.</param>
        /// <param name="fftreportsize">FFT Report size.</param>
        /// <param name="offset">the beginning part of the data to read.</param>
        /// <param name="size">amount of data to read from offset.</param>
        /// <param name="data">data to be write in.</param>
        public override void fftRead(PhyID phyId, uint fftreportsize, uint offset, uint size, out byte[] data, out uint status)
        {
            Phone phone = Phone.PhoneInstance;
            // data starts as a zeroed MAX_BD_BUFFER_SIZE buffer and is returned that way unless a
            // read succeeds.
            data = new byte[Phone.MAX_BD_BUFFER_SIZE];
            string str = "";
            uint i = 0;

            status = 0;
            // Up to three attempts: the first reply with fftStatus 1 supplies the data and ends
            // the loop; otherwise status returns the last fftStatus seen. An empty fftStatus
            // throws FormatException.
            for (i = 0; i < 3; i++)
            {

                phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_FFT_READ_Cmd);

                str = Convert.ToString((uint)phyId);
                tlv2AddRspParam("phyId", str);

                str = Convert.ToString(fftreportsize);
                tlv2AddRspParam("fftreportsize", str);

                str = Convert.ToString(offset);
                tlv2AddRspParam("offset", str);

                str = Convert.ToString(size);
                tlv2AddRspParam("size", str);

                phone.FTM_WLAN_TLV2_Complete();

                str = tlv2GetRspParam("fftStatus");
                status = Convert.ToUInt32(str);
                if (status == 1)
                {
                    data = tlv2GetRspParamRaw("data");
                    break;
                }
            }
        }

        public override void tpcgentool(uint countrycode, uint regdomain, int ctl, Phone.SAR_Index sarindex, Phone.PHY_MODE phymode,
                                      Phone.BEAMFORMING beamforming, Phone.CTLRD ctlrd, uint freq,
                                      uint chainidx, uint chainmask, uint rate, uint nss, out uint regdmnFW, out uint TPCPOWER, out uint status)
        {
            // Sends the regulatory and rate inputs as decimal text and parses regdmnFW, status and
            // tpcPower from the reply; all three are read whatever the status, and an empty field
            // throws FormatException.
            Phone phone = Phone.PhoneInstance;
            string str;
            regdmnFW = 0;
            TPCPOWER = 0;
            status = 0;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_TPC_CONFIG_CMD);

            str = Convert.ToString(countrycode);
            tlv2AddRspParam("countryCode", str);

            str = Convert.ToString(regdomain);
            tlv2AddRspParam("regDomain", str);

            str = Convert.ToString(ctl);
            tlv2AddRspParam("ctl", str);

            str = Convert.ToString((int)sarindex);
            tlv2AddRspParam("sarIndex", str);

            str = Convert.ToString((uint)phymode);
            tlv2AddRspParam("phyMode", str);

            str = Convert.ToString((uint)beamforming);
            tlv2AddRspParam("beamForming", str);

            str = Convert.ToString((uint)ctlrd);
            tlv2AddRspParam("ctlRD", str);

            str = Convert.ToString((uint)freq);
            tlv2AddRspParam("freq", str);

            str = Convert.ToString((uint)chainidx);
            tlv2AddRspParam("chainIdx", str);

            str = Convert.ToString(chainmask);
            tlv2AddRspParam("chainMask", str);

            str = Convert.ToString((uint)rate);
            tlv2AddRspParam("rate", str);

            str = Convert.ToString((uint)nss);
            tlv2AddRspParam("nss", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("regdmnFW");
            regdmnFW = Convert.ToUInt32(str);

            str = tlv2GetRspParam("status");
            status = Convert.ToUInt32(str);
            
            str = tlv2GetRspParam("tpcPower");
            TPCPOWER = Convert.ToUInt32(str);
        }
        public override void ConfigureNEnableSpectralScan(PhyID phyId, uint freq, uint freq2, Phone.WLAN_Gen6_Bandwidth bandwidth, uint chain8Mask, uint ScanCount,
                                                          uint ScanPeriod, uint ScanPriority, uint ScanFFTSize, uint ScanGCEna, uint ScanRestartEna, uint ScanInitDelay, uint ScanNBToneThr,
                                                          uint ScanStrBinThr, uint ScanWBRptMode, uint ScanRssiRptMode, uint ScanPwrFormat, uint ScanRptMode, uint ScanBinScale,
                                                          uint ScandBmAdj, uint ScanChnMask, int ScanRssiThr, int ScanNoiseFloorRef, out uint fftreportsize)
        {
            Phone phone = Phone.PhoneInstance;

            string str;

            // freq and freq2 are sent as given under channel and channel2, with no channel-to-MHz
            // conversion; the reply's fftreportsize is returned as a number, matching fftRead's
            // parameter of the same name.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_ConfigureNEnableSpectralScan_Cmd);

            str = Convert.ToString((Int32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("channel", str);

            str = Convert.ToString(freq2);
            tlv2AddRspParam("channel2", str);

            str = Convert.ToString((uint)bandwidth);
            tlv2AddRspParam("bandwidth", str);

            str = Convert.ToString((uint)chain8Mask);
            tlv2AddRspParam("chainMask", str);

            str = Convert.ToString(ScanCount);
            tlv2AddRspParam("ScanCount", str);

            str = Convert.ToString(ScanPeriod);
            tlv2AddRspParam("ScanPeriod", str);

            str = Convert.ToString(ScanPriority);
            tlv2AddRspParam("ScanPriority", str);

            str = Convert.ToString(ScanFFTSize);
            tlv2AddRspParam("ScanFFTSize", str);

            str = Convert.ToString(ScanGCEna);
            tlv2AddRspParam("ScanGCEna", str);

            str = Convert.ToString(ScanRestartEna);
            tlv2AddRspParam("ScanRestartEna", str);

            str = Convert.ToString(ScanInitDelay);
            tlv2AddRspParam("ScanInitDelay", str);

            str = Convert.ToString(ScanNBToneThr);
            tlv2AddRspParam("ScanNBToneThr", str);

            str = Convert.ToString(ScanStrBinThr);
            tlv2AddRspParam("ScanStrBinThr", str);

            str = Convert.ToString(ScanWBRptMode);
            tlv2AddRspParam("ScanWBRptMode", str);

            str = Convert.ToString(ScanRssiRptMode);
            tlv2AddRspParam("ScanRssiRptMode", str);

            str = Convert.ToString(ScanPwrFormat);
            tlv2AddRspParam("ScanPwrFormat", str);

            str = Convert.ToString(ScanRptMode);
            tlv2AddRspParam("ScanRptMode", str);

            str = Convert.ToString(ScanBinScale);
            tlv2AddRspParam("ScanBinScale", str);

            str = Convert.ToString(ScandBmAdj);
            tlv2AddRspParam("ScandBmAdj", str);

            str = Convert.ToString(ScanChnMask);
            tlv2AddRspParam("ScanChnMask", str);

            str = Convert.ToString(ScanRssiThr);
            tlv2AddRspParam("ScanRssiThr", str);

            str = Convert.ToString(ScanNoiseFloorRef);
            tlv2AddRspParam("ScanNoiseFloorRef", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("fftreportsize");
            fftreportsize = Convert.ToUInt32(str);
        }
        public override void DetectRadar(PhyID phyId, uint freq, uint freq2, Phone.WLAN_Gen6_Bandwidth bandwidth, uint regDmn, uint duration, out uint numRadarEvents)
        {
            Phone phone = Phone.PhoneInstance;

            string str;

            // Returns the event count reported for the given frequencies, bandwidth, regulatory
            // domain and duration; dfsRead takes such a count in its numRadarEvents parameter.
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_DetectRadar_Cmd);

            str = Convert.ToString((Int32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("channel", str);

            str = Convert.ToString(freq2);
            tlv2AddRspParam("channel2", str);

            str = Convert.ToString((uint)bandwidth);
            tlv2AddRspParam("bandwidth", str);

            str = Convert.ToString(regDmn);
            tlv2AddRspParam("regDmn", str);

            str = Convert.ToString(duration);
            tlv2AddRspParam("duration", str);

            phone.FTM_WLAN_TLV2_Complete();

            str = tlv2GetRspParam("numRadarEvents");
            numRadarEvents = Convert.ToUInt32(str);
        }
        public override void dfsRead(PhyID phyId, uint numRadarEvents, out uint[] detectionMode, out uint[] chan_freq, out uint[] radar_freq, out uint[] chan_width, out uint[] detector_id, out uint[] timestamp, out uint[] segment_id, out uint[] is_chirp, out Int32[] freq_offset, out Int32[] sidx)
        {
            // Events are fetched in blocks of 20 from offset 0 upward. Each named field comes back
            // as raw bytes, 4 per event, decoded with BitConverter in host byte order into the
            // output arrays at offset plus index.
            uint readBlockSize = 20;
            uint remaining = numRadarEvents;
            uint offset = 0;

            // Outputs hold 1000 events, so numRadarEvents must not exceed 1000; entries past the
            // read count stay 0.
            detectionMode = new uint[1000];
            chan_freq = new uint[1000];
            radar_freq = new uint[1000];
            chan_width = new uint[1000];
            detector_id = new uint[1000];
            timestamp = new uint[1000];
            segment_id = new uint[1000];
            is_chirp = new uint[1000];
            freq_offset = new Int32[1000];
            sidx = new Int32[1000];

            byte[] data = new byte[1000];
            string str;
            
            Phone phone = Phone.PhoneInstance;

            int index = 0;
            uint i = 0;

            // Example: 47 events are read as blocks at offsets 0 and 20, leaving 7, which the tail
            // request below reads at offset 40. With 0 events no command is sent.
            while (readBlockSize <= remaining)
            {
                phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_DfsRead_Cmd);

                str = Convert.ToString((Int32)phyId);
                tlv2AddRspParam("phyId", str);

                str = Convert.ToString(readBlockSize);
                tlv2AddRspParam("numRadarEvents", str);

                str = Convert.ToString(offset);
                tlv2AddRspParam("offset", str);

                phone.FTM_WLAN_TLV2_Complete();

                data = tlv2GetRspParamRaw("detection_mode");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    detectionMode[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("chan_freq");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    chan_freq[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("radar_freq");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    radar_freq[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("chan_width");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    chan_width[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("detector_id");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    detector_id[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("timestamp");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    timestamp[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("segment_id");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    segment_id[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("is_chirp");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    is_chirp[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("freq_offset");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    freq_offset[i] = BitConverter.ToInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("sidx");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    sidx[i] = BitConverter.ToInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }
                remaining -= readBlockSize;
                offset += readBlockSize;
            } // end while

            if ( remaining != 0)
            {
                // The tail request repeats the block decoding with readBlockSize set to the
                // remainder.
                readBlockSize = remaining;

                phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_DfsRead_Cmd);

                str = Convert.ToString((Int32)phyId);
                tlv2AddRspParam("phyId", str);

                str = Convert.ToString(readBlockSize);
                tlv2AddRspParam("numRadarEvents", str);

                str = Convert.ToString(offset);
                tlv2AddRspParam("offset", str);

                phone.FTM_WLAN_TLV2_Complete();

                data = tlv2GetRspParamRaw("detection_mode");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    detectionMode[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("chan_freq");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    chan_freq[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("radar_freq");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    radar_freq[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("chan_width");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    chan_width[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("detector_id");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    detector_id[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("timestamp");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    timestamp[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("segment_id");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    segment_id[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("is_chirp");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    is_chirp[i] = BitConverter.ToUInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("freq_offset");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    freq_offset[i] = BitConverter.ToInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }

                data = tlv2GetRspParamRaw("sidx");
                i = offset; index = 0;
                while ((i - offset) < readBlockSize)
                {
                    sidx[i] = BitConverter.ToInt32(data, index * 4);
                    i = i + 1; index = index + 1;
                }
            }
        }

        public override void NfGetMasks(out double mask, out double divisor)
        {
            // Fixed values handed to callers; nothing is read from the device.
            mask = 0x0400; // 11-bit mask and signed
            divisor = 2;
        }
        public override void NfCal2(PhyID phyId, uint chainMask, UInt16 freq, out UInt32[] nfcal_values)
        {
            Phone phone = Phone.PhoneInstance;
            string str;
            // Sends the PHY, chain mask and frequency, then reads nfcal_values0 to nfcal_values7;
            // an empty value throws FormatException.
            nfcal_values = new UInt32[8]; // NUM_NFCAL_CHAN

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_NFCAL_Cmd);

            str = Convert.ToString((UInt32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(chainMask);
            tlv2AddRspParam("chainMask", str);

            str = Convert.ToString(freq);
            tlv2AddRspParam("freq", str);

            phone.FTM_WLAN_TLV2_Complete();

            for (int chainIdx = 0; chainIdx < 8; chainIdx++)
            {
                nfcal_values[chainIdx] = Convert.ToUInt32(tlv2GetRspParam(String.Format("nfcal_values{0}", chainIdx)));
            }
        }
        public override void NfCalSave(PhyID phyId, UInt16[] freq, UInt16[,] NFdB2_Value)
        {
            Phone phone = Phone.PhoneInstance;
            string str;
            int i = 0, j = 0;
            // Repacks NFdB2_Value[i, j] into one flat array grouped by j, with i as the position
            // inside each group, and sends it with the frequency list. The flat array is as long
            // as NFdB2_Value and is sent whole.
            int item_num = freq.Length;
            UInt16[] nfCal = new UInt16[NFdB2_Value.Length];

            if (_b6G == true)
            {
                // The w6g layout uses groups of 16: value [i, j] goes to nfCal[j * 16 + i], so [2,
                // 1] lands at 18. NFdB2_Value needs at least 16 columns.
                for (i = 0; i < freq.Length; i++)
                {
                    for (j = 0; j <16; j++)
                    {
                        nfCal[j * 16 + i] = NFdB2_Value[i, j];
                    }
                }
                // itemNum and the freqs parameter are capped at 16 here and at 8 below; freq must
                // have at least item_num entries.
                if (item_num > 16)
                {
                    item_num = 16;
                }
            }
            else
            {
                // Otherwise groups of 8: [i, j] goes to j * 8 + i, so [2, 1] lands at 10; at most
                // the first 8 frequencies and 8 columns are copied.
                for (i = 0; i < freq.Length && i < 8; i++)
                {
                    for (j = 0; j <8; j++)
                    {
                        nfCal[j * 8 + i] = NFdB2_Value[i, j];
                    }
                }
                if (item_num > 8)
                {
                    item_num = 8;
                }
            }
                
            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_NFCALSAVE_Cmd);

            str = Convert.ToString((Int32)phyId);
            tlv2AddRspParam("phyId", str);

            str = Convert.ToString(item_num);
            tlv2AddRspParam("itemNum", str);

            tlv2AddRspParam("freqs", freq, item_num);
            tlv2AddRspParam("nfcal_values", nfCal, nfCal.Length);

            phone.FTM_WLAN_TLV2_Complete();

            // The status text is read but not checked.
            str = tlv2GetRspParam("status");
        }

        /// <summary> Set the local MAC address
        ///
        /// </summary> 
        public override void SetLocalMac(byte[] byteAddr)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_SetLocalMac_CMD);
            
            // The address bytes go as one raw parameter of their full length; the reply status is
            // fetched but not examined.
            tlv2AddRspParam("localMac", byteAddr, byteAddr.Length);

            phone.FTM_WLAN_TLV2_Complete();

            tlv2GetRspParam("status");

            
        }

        /// <summary> Set the Board MCN
        /// </summary> 
        public override void SetBoardMcn(string mcn)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV2_Create((byte)Phone.WLAN_Test_ID.WLANWISOC_SetBoardMcnCmd);

            // The MCN string is sent as text; the reply status is fetched but not examined.
            tlv2AddRspParam("boardMcn", mcn);

            phone.FTM_WLAN_TLV2_Complete();

            tlv2GetRspParam("status");
        }


        #endregion
    }
}
