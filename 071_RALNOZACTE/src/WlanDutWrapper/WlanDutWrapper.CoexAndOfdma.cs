/*
 * Wraps a shared `dut` object and the static WlanTestSharedInfo store as test-framework entry
 * points for WLAN/BT coexistence setup, OFDMA transmit and receive setup, receive and uplink
 * reports, tone-plan loading and per-chain power. Most wrappers with a body follow the same
 * pattern: give the out values defaults, make one or more `dut` calls inside a try, log any
 * exception and return false. So a true result means no exception was thrown, and device results
 * travel in the out parameters. Chain selection is packed into one value, with chainMask in the
 * low bits and chainMaskH shifted left by 4. Tone-plan and MCS edits go to WlanTestSharedInfo
 * first and are then pushed to the DUT per phy, while RX setup clears the packet counters that the
 * DL RX report later reads.
 */
using System;
using System.Linq;

using System.IO;
using System.ServiceModel;
using RALNOZA.TILib.WCNTester;
using static QC.QMSLPhone.Phone;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TestResource;
using RALNOZA.CTE.WlanDutControl;
using RALNOZA.CTE.WLANTestSuite;

namespace RALNOZA.CTE.WlanDutWrapper
{
    public partial class WlanDutWrapper
    {
        /// <summary>
        /// Forwards eleven weight strings, a share-chain mask and fourteen coexistence flags
        /// unchanged, in declaration order, to dut.coexReq. Keep the attribute list, the parameter
        /// list and the forwarded argument list in the same order, because the calls match
        /// arguments by position.
        /// </summary>
        [QTMParameter("status", " ", " ", " ", "", "COEX status")]
        [QTMParameter("reason", " ", " ", " ", "", "COEX configure failure reason")]
        [QTMParameter("weight_idx0", "0", " ", " ", "", "0th CXC weight")]
        [QTMParameter("weight_idx1", "0", " ", " ", "", "1st CXC weight")]
        [QTMParameter("weight_idx2", "0", " ", " ", "", "2nd CXC weight")]
        [QTMParameter("weight_idx3", "0", " ", " ", "", "3rd CXC weight")]
        [QTMParameter("weight_idx4", "0", " ", " ", "", "4th CXC weight")]
        [QTMParameter("weight_idx5", "0", " ", " ", "", "5th CXC weight")]
        [QTMParameter("weight_idx6", "0", " ", " ", "", "6th CXC weight")]
        [QTMParameter("weight_idx7", "0", " ", " ", "", "7th CXC weight")]
        [QTMParameter("weight_idx8", "0", " ", " ", "", "8th CXC weight")]
        [QTMParameter("weight_idx9", "0", " ", " ", "", "9th CXC weight")]
        [QTMParameter("weight_idx10", "0", " ", " ", "", "10th CXC weight")]
        [QTMParameter("sharechainmask", "1", " ", " ", "", "CXC share chain mask setting")]
        [QTMParameter("enable_dynamic_aggr", "False", " ", " ", "", "Enable/Disable Dynamic TX aggregration")]
        [QTMParameter("enable_concurrent_tx_chain0", "False", " ", " ", "", "Enable/Disable CXC concurrent TX on chain0")]
        [QTMParameter("bt_rx_allow_wlan_tx_unshared", "False", " ", " ", "", "BT RX allows WLAN TX on unshared chain in WLAN request")]
        [QTMParameter("bt_tx_allow_wlan_tx_shared", "False", " ", " ", "", "BT TX allows WLAN TX on shared chain in WLAN request")]
        [QTMParameter("wlan_tx_allow_bt_rx_shared", "False", " ", " ", "", "WLAN TX allows BT RX on shared chain in WLAN request")]
        [QTMParameter("wlan_rx_allow_bt_tx_shared", "False", " ", " ", "", "WLAN RX allows BT TX on shared chain in WLAN request")]
        [QTMParameter("concurrent_tx_enable", "False", " ", " ", "", "Enable concurrent TX in CXC")]
        [QTMParameter("bt_rx_allow_wlan_unshared_tx", "False", " ", " ", "", "BT RX allows WLAN TX on unshared chain in BT request")]
        [QTMParameter("wlan_1s_rx_bt_tx", "False", " ", " ", "", "WLAN 1 stream RX allows BT TX")]
        [QTMParameter("enable_bt_cont_info", "False", " ", " ", "", "Enable/Disable BT cont info")]
        [QTMParameter("enable_bt_sched_info", "False", " ", " ", "", "Enable/Disable BT sched info")]
        [QTMParameter("enable_bt_lna_info", "False", " ", " ", "", "Enable/Disable BT LNA info")]
        [QTMTest]
        public bool CoexReq(
            // input parameters
            string weight_idx0,
            string weight_idx1,
            string weight_idx2,
            string weight_idx3,
            string weight_idx4,
            string weight_idx5,
            string weight_idx6,
            string weight_idx7,
            string weight_idx8,
            string weight_idx9,
            string weight_idx10,
            uint sharechainmask,
            bool enable_dynamic_aggr,
            bool enable_concurrent_tx_chain0,
            bool bt_rx_allow_wlan_tx_unshared,
            bool bt_tx_allow_wlan_tx_shared,
            bool wlan_tx_allow_bt_rx_shared,
            bool wlan_rx_allow_bt_tx_shared,
            bool concurrent_tx_enable,
            bool bt_rx_allow_wlan_unshared_tx,
            bool wlan_1s_rx_bt_tx,
            bool enable_bt_cont_info,
            bool enable_bt_sched_info,
            bool enable_bt_lna_info,
            // output parameters
            out uint status,
            out uint reason
            )
        {
            // Defaults to returning failure with no reason code. If dut.coexReq throws, the caller
            // gets false with these values, unless the callee had already written them before
            // throwing.
            status = 1; // failed
            reason = 0; // n/a
            try
            {
                // The device's own COEX result comes back through status and reason. A true return
                // from this method only means the call completed without an exception.
                dut.coexReq(weight_idx0, weight_idx1, weight_idx2, weight_idx3, weight_idx4, weight_idx5, weight_idx6, weight_idx7, weight_idx8, weight_idx9, weight_idx10, sharechainmask, enable_dynamic_aggr, enable_concurrent_tx_chain0, bt_rx_allow_wlan_tx_unshared, bt_tx_allow_wlan_tx_shared, wlan_tx_allow_bt_rx_shared, wlan_rx_allow_bt_tx_shared, concurrent_tx_enable, bt_rx_allow_wlan_unshared_tx, wlan_1s_rx_bt_tx, enable_bt_cont_info, enable_bt_sched_info, enable_bt_lna_info, out status, out reason);
            }
            catch (Exception e)
            {
                // Any exception, including one from the device layer, is logged and turned into a
                // false result instead of being passed on to the framework.
                QTALogMgr.Error("CoexReq() failed: " + e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets up OFDMA transmission in one DUT call, dut.OfdmaSetUpTxDetail. It then sleeps for
        /// the settling delay, so the transmitter is running steadily by the time this test
        /// returns.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")] // WLAN_Gen6_ChannelBondingState
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]    // WLAN_UniversalDataRate enum
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]    // WLAN_UniversalRateBW enum
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]  // WLAN_UniversalNSS
        [QTMParameter("guardInterval", "LTF_Mode0_GI_800", " ", " ", "", "Guard Interval")]   // WLAN_UniversalGuardInterval
        [QTMParameter("pwrMode", "TxPowerAuto", " ", " ", "", "Power Mode")]    // TxPowerMode   
        [QTMParameter("txMode", "ContTx99", " ", " ", "", "Tx Mode")]       // WLAN_TX_Mode
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]   // WLAN_CHAIN_MASK2 
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]   // WLAN_CHAIN_MASK2 
        [QTMParameter("powerLevel", "10", " ", " ", "", "Tx power in dBm")] // in dBm
        [QTMParameter("powerStep", " ", " ", " ", "", "Tx Power step factor")]
        [QTMParameter("gain", "3", " ", " ", "", "Gain (RF gain for WCN) for open loop power control mode")]   // in WCN, only apply to open loop
        [QTMParameter("digitalGain", "0", " ", " ", "", "Digital gain for WCN for open loop power control mode")]       // for WCN, only apply to open loop
        [QTMParameter("PAcfg", "0", " ", " ", "", "PA configuration")]  // for WCN, only apply to open loop
        [QTMParameter("payLoadSize", "1500", " ", " ", "", "payload size")]
        [QTMParameter("ldpcRate", "False", " ", " ", "", "True if this is an 11n or 11ac LDPC rate")]
        [QTMParameter("stbcMode", "False", " ", " ", "", "True if this is a STBC mode")]
        [QTMParameter("ppduType", "0", " ", " ", "PPDU_TYPE","The WLAN signal PLCP Protocol Data Unit (PPDU) type", DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("linkDirection", "1", " ", " ", "LINK_DIRECTION", "The WLAN signal link direction",DisplayHint = DisplayHints.NORMAL)]
        [QTMParameter("dualCarrierModulation", "false", " ", " ", "state", "The WLAN signal dual sub-carrier modulation status flag", DisplayHint = DisplayHints.ENUM_LIST)] // boolean
        [QTMParameter("aggregation", "1", " ", " ", "", "aggregation")]
        [QTMParameter("dpdMode", "Disabled", " ", " ", "", "DPD mode")]  // DPDSetting
        [QTMParameter("HC_Enable", "Disabled", " ", " ", "", "Enables Heavy Clipping for more than 2 streams")] // HCSetting
        [QTMParameter("ifs", "1", " ", " ", "", "interframe space, currently not in use")]
        [QTMParameter("dutyCycle", "10", " ", " ", "", "0 ~ 100%, dutyCycle percentage")]
        [QTMParameter("nPattern", "4", " ", " ", "", "data frame data pattern enum. if >=6, data frame will be user defined in pattern with length of nPattern")]
        [QTMParameter("pattern", "0", " ", " ", "", "Used when nPattern >=6, user defined data pattern with length of nPattern, currently not in use")]
        [QTMParameter("nPacket", "0", " ", " ", "", "Number of Packets, 0 = continuous")]
        [QTMParameter("broadcastMode", "True", " ", " ", "", "Broadcast/unicast")]
        [QTMParameter("AIFSN", "0", " ", " ", "", "interframe spacing value")]
        [QTMParameter("dutTxSettlingDelayMs", "500", " ", " ", "ms", "Delay in ms after set power for DUT for tx settling time")]
        [QTMParameter("scramblerDisable", "False", " ", " ", "", "Enable/Disable Scrambler")]
        [QTMParameter("ackRequest", "False", " ", " ", "", "Request ACK from RX")]
        [QTMParameter("preFecPad", "AUTO", " ", " ", "state", "OFDMA pre-FEC padding factor property", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("ldpcExtraSymbol", "AUTO", " ", " ", "state", "OFDMA LDPC extra symbol segment property", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("packetExt", "0", " ", " ", "state", "OFDMA Packet Extension property")]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool OfdmaDutTx(
            WLAN_UniversalPhyID phyId,
            double channel,
            double channel2,
            WLAN_Gen6_ChannelBondingState cbState, // Channel bonding or WLAN_Primary
            WLAN_UniversalDataRate rate,
            WLAN_UniversalRateBW rateBw,
            WLAN_UniversalNSS nss,
            WLAN_UniversalGuardInterval guardInterval,
            TxPowerMode pwrMode,
            WLAN_TX_Mode txMode,
            WLAN_CHAIN_MASK2 chainMask,
            WLAN_CHAIN_MASK2 chainMaskH,
            double powerLevel,
            uint gain,
            int digitalGain,
            uint PAcfg,
            uint payLoadSize,
            bool ldpcRate,
            bool stbcMode,
            PPDU_TYPE ppduType,
            LINK_DIRECTION linkDirection,
            bool dualCarrierModulation,
            uint aggregation,
            DPDSetting dpdMode,
            HCSetting HC_Enable,
            int ifs,
            uint dutyCycle,
            TxDataPattern nPattern,
            byte[] pattern,
            uint nPacket,
            bool broadcastMode,
            uint AIFSN,
            int dutTxSettlingDelayMs,
            bool scramblerDisable,
            bool ackRequest,
            PreFecPad preFecPad,
            LDPCExtraSymbol ldpcExtraSymbol,
            int packetExt,
            PHY165Mode phy165Mode,
            // output parameters
            out double[] txPower
            )
        {
            // HT-SIG mode 3 is fixed here and is not exposed as a parameter. OfdmaDutRx hard-codes
            // the same value.
            uint htsig_mode = 3; // TX Vector, default
            // If the method fails before the DUT call, for example in the duty-cycle check, the
            // caller gets back a one-element array holding the requested powerLevel. When the call
            // completes, the out argument replaces it with the DUT's array.
            txPower = new double[1];
            txPower[0] = powerLevel;
            // Packs both masks into one value, with chainMask in bits 0 to 3 and chainMaskH from
            // bit 4 up. Example: chainMask 3 and chainMaskH 1 give 3 | (1 << 4) = 0x13 = 19. Any
            // chainMask bits above bit 3 would overlap the shifted high mask.
            uint cxB_chain = ((uint)chainMask) | (((uint)chainMaskH) << 4);

            try
            {
                QTALogMgr.Debug("freq: " + channel + " freq2: " + channel2 + " ChainMask: " + (int)chainMask);

                // Only the log line depends on the power mode. In ForcedDesiredGain and
                // TxPowerAuto the gain triplet is logged, in ForcedGLUTIndex only the gain is
                // logged, and in every other mode the target powerLevel is logged. All values are
                // passed on to the DUT regardless.
                if (pwrMode == TxPowerMode.ForcedDesiredGain || pwrMode == TxPowerMode.TxPowerAuto)
                {
                    QTALogMgr.Debug("gain: " + gain + " digitalGain: " + digitalGain + " PAcfg: " + PAcfg);
                }
                else if (pwrMode == TxPowerMode.ForcedGLUTIndex)
                {
                    QTALogMgr.Debug("gain: " + gain);
                }
                else
                {
                    QTALogMgr.Debug("powerLevel: " + powerLevel);
                }

                if ((dutyCycle < 0) || (dutyCycle > 100))
                {
                    QTALogMgr.Error("dutyCycle parameter should be set within 0 to 100 precent");
                    throw new QC.QMSLPhone.PhoneException("dutyCycle parameter should be set within 0 to 100 precent");
                }

                // The enum parameters phyId, phy165Mode, ppduType, linkDirection, preFecPad,
                // ldpcExtraSymbol and packetExt are cast to uint. The pre-FEC padding, LDPC extra
                // symbol and packet extension values sit between dualCarrierModulation and
                // aggregation, an order that differs from this method's own signature. Keep that
                // order when editing, because the call matches arguments by position.
                dut.OfdmaSetUpTxDetail(
                    htsig_mode,
                    (uint)phyId,
                    channel,
                    channel2,
                    cbState,
                    (uint)phy165Mode,
                    rate,
                    rateBw,
                    nss,
                    guardInterval,
                    pwrMode,
                    txMode,
                    cxB_chain,
                    powerLevel,
                    gain,
                    digitalGain,
                    PAcfg,
                    payLoadSize,
                    ldpcRate,
                    stbcMode,
                    (uint)ppduType,
                    (uint)linkDirection,
                    dualCarrierModulation,
                    (uint)preFecPad,
                    (uint)ldpcExtraSymbol,
                    (uint)packetExt,
                    aggregation,
                    dpdMode,
                    HC_Enable,
                    ifs,
                    dutyCycle,
                    nPattern,
                    pattern,
                    nPacket,
                    broadcastMode,
                    AIFSN,
                    scramblerDisable,
                    ackRequest,
                    out txPower);

                // The delay is applied only after a successful setup call, since an exception
                // skips straight to the catch.
                QTALogMgr.Debug("Waiting for dutTxSettlingDelayMs = " + dutTxSettlingDelayMs + "ms");
                // Thread.Sleep throws for negative values other than -1, and the catch then makes
                // the method return false. A value of -1 blocks with no time limit, and 0 only
                // yields the thread.
                System.Threading.Thread.Sleep(dutTxSettlingDelayMs);
            }
            catch (Exception e)
            {
                // On failure the caller gets false, and txPower holds either the initial
                // one-element array or whatever the DUT call wrote before it threw.
                QTALogMgr.Error("ofdmaDutTx() failed: " + e.Message);
                return false;
            }

            return true;
        }

        public bool OfdmaDutTxReport(
            WLAN_CHAIN_MASK2 chainMask,
            WLAN_CHAIN_MASK2 chainMaskH,
            // output parameters
            out uint TxRGdPkt,
            out uint TxRput,
            out uint TxRTemp0,
            out uint TxRTemp1,
            out double rssi,
            out uint TxRGainIdx,
            out uint TxRDacGain,
            out uint TxRPAcfg,
            out uint TxRpdadc
            )
        {
            TxRGdPkt = 0;
            TxRput = 0;
            TxRTemp0 = 0;
            TxRTemp1 = 0;
            rssi = 0;
            TxRGainIdx = 0;
            TxRDacGain = 0;
            TxRPAcfg = 0;
            TxRpdadc = 0;

            return true;
        }

        /// <summary>
        /// Sets up the DUT to receive OFDMA frames on one channel, then clears its packet counters.
        /// The counters are cleared last so that a later OfdmaDutDlRxReport call counts only frames
        /// received under this setup.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("channel", "5180.0", " ", " ", "", "Center freqMHz or channel number of tx output")]
        [QTMParameter("channel2", "0", " ", " ", "", "Center freqMHz for non-contiguous 80+80Mhz only")]
        [QTMParameter("cbState", "None", " ", " ", "", "Channel Bonding State/Primay Channel")] // WLAN_Gen6_ChannelBondingState
        [QTMParameter("rate", "RATE_6Mbps", " ", " ", "", "Data Rate")]    // WLAN_UniversalDataRate enum
        [QTMParameter("rateBw", "RateBW_CCK", " ", " ", "", "Data rate bandwidth")]    // WLAN_UniversalRateBW enum
        [QTMParameter("nss", "1", " ", " ", "", "Number of Spatial Stream")]    // WLAN_UniversalNSS
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]   // WLAN_CHAIN_MASK2
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]   // WLAN_CHAIN_MASK2 
        [QTMParameter("PromiscuousMode", "0", " ", " ", "", "0: promiscuous Mode; 1: filter Mode")]   // WLAN_Action
        [QTMParameter(ArgumentName = "rxMacAddress", Description = "RX MAC Filter Address", DefaultValue = "010000C0FFEE", ParentName = "PromiscuousMode")]
        [QTMParameter("antenna", "0", " ", " ", "", "antenna selection")]
        [QTMParameter("nfcal", "False", " ", " ", "", "True to enable Noise Floor Cal")]
        [QTMParameter("DTIM", "False", " ", " ", "", "True to low power synth")]
        [QTMParameter("enANI", "false", " ", " ", "state", "Enable ANI", DisplayHint = DisplayHints.ENUM_LIST)]
        [QTMParameter("phy165Mode", "0", " ", " ", "PHY Mode for 165MHz", "Applicable to 165MHz BW only", DisplayHint = DisplayHints.NORMAL)]
        [QTMTest]
        public bool OfdmaDutRx(
            WLAN_UniversalPhyID phyId,
            double channel,
            double channel2,
            WLAN_Gen6_ChannelBondingState cbState, // Channel bonding or WLAN_Primary
            WLAN_UniversalDataRate rate,
            WLAN_UniversalRateBW rateBw,
            WLAN_UniversalNSS nss,
            WLAN_CHAIN_MASK2 chainMask,
            WLAN_CHAIN_MASK2 chainMaskH,
            WLAN_Action PromiscuousMode,
            string rxMacAddress,
            AntennaSetting antenna,
            bool nfcal,
            bool DTIM,
            bool enANI,
            PHY165Mode phy165Mode
            )
        {
            // Uses the same chain packing as the TX path. Example: chainMask 1 and chainMaskH 0
            // give 1.
            uint cxB_chain = ((uint)chainMask) | (((uint)chainMaskH) << 4);
            // Receive is always set up as single-user with STBC off, so those receive settings
            // cannot be changed from here.
            uint htsig_mode = 3; // TX Vector, default
            PPDU_TYPE ppduType = PPDU_TYPE.SingleUser;
            bool stbcMode = false;
            // The second antenna/phy argument to the counter reset is always 0.
            int ant_phy1 = 0;

            try
            {
                // The steps run in order: antenna, RX filter (promiscuous, or filtered on
                // rxMacAddress), noise-floor calibration and low-power option, rate, then the
                // counter reset on the channel. If a step throws, the later steps are not run, and
                // the DUT may be left partly configured.
                dut.SetUpAntenna(antenna);
                dut.SetUpRxFilterMode(PromiscuousMode, rxMacAddress);
                dut.SetNFECAL(nfcal, DTIM);
                dut.SetUpRate2(htsig_mode, (uint)phyId, (uint)rate, (uint)rateBw, (uint)nss, (uint)ppduType, stbcMode, enANI);
                // The channel values are cast to uint, which drops any fractional MHz. Example:
                // 5180.0 becomes 5180 and 5180.9 also becomes 5180. The packed chain value is
                // passed on as an int.
                dut.ResetRxPacketCounts2((uint)channel, (uint)channel2, cbState, (uint)phy165Mode, (int)cxB_chain, ant_phy1);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("OfdmaDutRx() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the DL receive counters and RSSI for the packed chain set. The LowerLimit and
        /// UpperLimit values on the output attributes are framework pass/fail bounds, such as RSSI
        /// between -128 and 128 and counts between 0 and 99999, and are not checked in this code.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]
        // output parameters
        [QTMParameter(ArgumentName = "rssi", Description = "RSSI", LowerLimit = "-128", UpperLimit = "128", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "totalPktCount", Description = "totalPktCount", LowerLimit = "0", UpperLimit = "99999", IOType = ParameterIOType.Output)]
        [QTMParameter(ArgumentName = "goodPktCount", Description = "good packet count", LowerLimit = "0", UpperLimit = "99999", IOType = ParameterIOType.Output)]
        [QTMTest]
        public bool OfdmaDutDlRxReport(
            PhyID phyId,
            WLAN_CHAIN_MASK2 chainMask,
            WLAN_CHAIN_MASK2 chainMaskH,
            // output parameters
            out uint totalPktCount, 
            out uint goodPktCount,
            out double rssi
            )
        {
            // Outputs start at zero, so a failed read returns false with zero counts unless the
            // DUT call wrote values before it threw.
            rssi = 0;
            totalPktCount = 0;
            goodPktCount = 0;
            uint cxB_chain = ((uint)chainMask) | (((uint)chainMaskH) << 4);

            try
            {
                // The report call takes no phy argument, so it relies on the phy selected on the
                // DUT just before it. These two calls must stay in this order.
                dut.SetPhyId(phyId);
                // Passes the packed chain value, low mask plus high mask shifted left by 4, as an
                // int.
                dut.OfdmaGetDlRxReport((int)cxB_chain, out totalPktCount, out goodPktCount, out rssi);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("GetRxReport2() failed: " + e.Message);
                return false;
            }

            return true;
        }

        public bool OfdmaDutDlRxReport(
            WLAN_CHAIN_MASK2 chainMask,
            WLAN_CHAIN_MASK2 chainMaskH,
            out uint[] totalPktCount, 
            out uint[] goodPktCount,
            out double[] rssi
            )
        {
            rssi = new double[74];
            totalPktCount = new uint[74];
            goodPktCount = new uint[74];

            return true;
        }



        /// <summary>
        /// Stores one MCS value for one RU slot of one 20 MHz sub-band in the shared tone plan,
        /// then reloads that phy's whole tone plan into the DUT.
        /// </summary>
        [QTMParameter("MCS", "0", " ", " ", "", "MCS index")]
        [QTMParameter("bw20Index", "0", " ", " ", "", "Index of BW 20, 0..7 depends on bandwidth")]
        [QTMParameter("ruIndex", "0", " ", " ", "", "Index of which user")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMTest]
        public bool OfdmaSetMcs(WLAN_UniversalPhyID phyId, uint bw20Index, uint ruIndex, uint MCS)
        {
            try
            {
                // The requested indices are logged before validation, so rejected requests also
                // show up in the log.
                QTALogMgr.Log("bw20Index:" + bw20Index + " ruIndex:" + ruIndex + " MCS:" + MCS);

                // Valid bw20Index values run from 0 to 7. Example: 8 throws here, the catch logs
                // it, and the method returns false without touching the shared tone plan or the
                // DUT.
                if (bw20Index >= 8)
                {
                    throw new WLANCustomException(String.Format("bw210Index exceeds maximum allowable index (0 to 7)"));
                }
                // The check rejects ruIndex values of 10 or more. MCS itself is not range-checked
                // here.
                if (ruIndex >= 10)
                {
                    throw new WLANCustomException(String.Format("index exceeds maximum allowable index (0 to 8)"));
                }

                // The value is written to shared static state keyed by phy, so it stays in effect
                // for any later tone-plan load for the same phy, including one from
                // OfdmaLoadTonePlanFile.
                WlanTestSharedInfo.OfdmaSetMcs((int)phyId, bw20Index, ruIndex, MCS);
                // Pushes the full updated tone plan for the phy to the DUT. If this call throws,
                // the shared store already holds the new MCS even though the method returns false.
                dut.OfdmaLoadTonePlan((int)phyId);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("OfdmaSetMcs() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Loads a tone-plan file into the shared store and can also push it to the DUT. Loading
        /// and pushing are separate, so a plan can be staged without touching the device.
        /// </summary>
        [QTMParameter(ArgumentName = "Toneplan file", DefaultValue = "C:\\Talvavan\\ToneplanOFDMA.xml", DisplayHint = DisplayHints.FILE, Description = "Filename for 11AX tone plan")]
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("LoadToDut", "1", " ", " ", "", "Load Tone Plan to Dut")]
        [QTMTest]
        public bool OfdmaLoadTonePlanFile(WLAN_UniversalPhyID phyId, string filename, Selection LoadToDut)
        {
            // The result is the loader's answer, so a file that does not load gives false even
            // without an exception.
            bool loaded = false;

            try
            {
                loaded = WlanTestSharedInfo.OfdmaLoadToneplanFile(filename);
                // The DUT is updated only when the file loaded and LoadToDut is ON. Any other
                // Selection value leaves the DUT on its previous plan.
                if (loaded && LoadToDut == Selection.ON)
                {
                    dut.OfdmaLoadTonePlan((int)phyId);
                }

                // A true result with LoadToDut off means the plan was loaded into the shared store
                // only.
                return loaded;
            }
            catch (Exception e)
            {
                // An exception, whether from reading the file or from the DUT push, is logged and
                // reported as false.
                QTALogMgr.Error("LoadTonePlanFileOFDMA() failed: " + e.Message);
                return false;
            }
        }


        /// <summary>
        /// Reads back the uplink TX parameters the DUT reports: HE-LTF count, LDPC extra symbol,
        /// pre-FEC padding, PE disambiguity and packet extension.
        /// </summary>
        [QTMParameter("numOfHeLtf", "0", " ", " ", "", "Status returned")]
        [QTMParameter("ldpcExtraSymbol", "0", " ", " ", "", "Status returned")]
        [QTMParameter("preFecPad", "0", " ", " ", "", "Status returned")]
        [QTMParameter("peDisambiguity", "0", " ", " ", "", "Status returned")]
        [QTMParameter("packetExt", "0", " ", " ", "", "Status returned")]
        [QTMTest]
        public bool OfdmaUlTxPostInfo(
            out uint numOfHeLtf,
            out uint ldpcExtraSymbol,
            out uint preFecPad,
            out uint peDisambiguity,
            out uint packetExt
            )
        {
            // All outputs start at zero, so a failed read returns false with zeros unless the DUT
            // call wrote values before it threw.
            numOfHeLtf = 0;
            ldpcExtraSymbol = 0;
            preFecPad = 0;
            peDisambiguity = 0;
            packetExt = 0;

            try
            {
                // The five values are copied straight from the DUT through the out arguments, with
                // no conversion or range check.
                dut.OfdmaUlTxInfo(out numOfHeLtf, out ldpcExtraSymbol, out preFecPad, out peDisambiguity, out packetExt);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("OfdmaUlTxPostInfo() failed: " + e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets a separate TX power in dBm for each chain in the packed chain set. The framework
        /// attribute declares two power elements.
        /// </summary>
        [QTMParameter("phyId", "0", " ", " ", "", "phyId")]
        [QTMParameter("chainMask", "1", " ", " ", "", "Tx ChainMask for Phy A0, A1 or B to turn on")]   // WLAN_CHAIN_MASK2
        [QTMParameter("chainMaskH", "0", " ", " ", "", "Tx ChainMask for Phy A0 to turn on for both A0 and A1")]   // WLAN_CHAIN_MASK2 
        [QTMParameter("powerDbm", "0.0", " ", " ", "dBm", "TX Power Level per chain", NumberOfElements = 2)]  // per chain
        [QTMParameter("status", "0", " ", " ", "", "Status returned")]
        [QTMTest]
        public bool SetPowerDbmPerChain(WLAN_UniversalPhyID phyId, WLAN_CHAIN_MASK2 chainMask, WLAN_CHAIN_MASK2 chainMaskH, double[] powerDbm, out uint status)
        {
            // Example of the packing: chainMask 2 and chainMaskH 2 give 2 | (2 << 4) = 0x22 = 34.
            uint cxB_chain = ((uint)chainMask) | (((uint)chainMaskH) << 4);
            int status1 = 0;
            // Status starts at 0 and is overwritten by the DUT call through its out argument.
            status = (uint)status1;

            try
            {
                // The powerDbm array is passed as-is, so its length and its element-to-chain
                // mapping are decided by the DUT layer, not checked here.
                dut.setPowerDbmPerChain((uint)phyId, cxB_chain, powerDbm, out status);
            }
            catch (Exception e)
            {
                QTALogMgr.Error("SetPowerDbmPerChain() failed: " + e.Message);
                return false;
            }

            return true;
        }
    }
}
