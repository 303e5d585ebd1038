/*
 * Drives a WLAN device under test for RF testing and calibration by sending commands through the
 * shared Phone.PhoneInstance. Most operations follow one pattern: FTM_WLAN_TLV_Create opens a
 * request of a given command type, tlvAddRspParam attaches named string parameters,
 * FTM_WLAN_TLV_Complete sends it, and tlvGetRspParam then reads named results. The remaining
 * operations call FTM_WLAN_Pritebex_* or OTP-stream methods on Phone directly. State carried
 * between calls includes the last transmit settings, m_rate, m_calPoints and mCalScheme, so
 * SetUpTx should precede SetTxPower and ResetRxPacketCounts, and TxCalInit should precede
 * TxCalibration.
 */
using RALNOZA.CTE.WLANTestSuite;
using QC.QMSLPhone;
using System;
using System.Text;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Maps the register, NV memory, OTP, transmit calibration and self-calibration interfaces onto
    /// Phone requests. Operations the device does not offer throw WLANCustomException instead of
    /// sending anything.
    /// </summary>
    public class DUT_AR6006 : DutCommon, IWlanNVMemAccess, IWlanTxSelfInitCal, IWlanTxCal, IWlanReg, IWlanDut, IWlanOTPStream, IWlanOTPFields
    {
        /// <summary>
        /// Register and NV memory addresses at or above this value go to the quartz request types
        /// in RegRead, RegWrite and NVMemRead; lower addresses use the plain types. For example,
        /// 0x4FFFFFFF uses TCMD_REQ_REG_READ, while 0x50000000 uses TCMD_REQ_GEN6_QUARTZ_REG_READ.
        /// </summary>
        private const int QUARTZ_ADDR = 0x50000000;
        /// <summary>
        /// Read only in the exception text for the open-loop power search case in SetUpTx.
        /// </summary>
        private int WlanID;

        /// <summary>
        /// Holds the arguments of the latest SetUpTx call so SetTxPower can replay them with a new
        /// power level. Until SetUpTx runs, it holds whatever a new DutTxSettings contains.
        /// </summary>
        private DutTxSettings txSettings = new DutTxSettings();

        public DUT_AR6006(int wlanId)
        {
            wlanId = 6006;
            WlanID = wlanId;

            // The id is also set on the shared Phone instance, which every method in this class
            // uses for its requests.
            Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;
        }

        #region wlan diag implementation

        /// <summary>
        /// Reads one register by sending a register-read request whose only parameter is the
        /// address, then parsing the RegValue response field as hex. The request type depends on
        /// where the address falls relative to QUARTZ_ADDR.
        /// </summary>
        public void RegRead(uint regAddr, out uint regValue)
        {
            Phone phone = Phone.PhoneInstance;

            string temp = "";

            if (regAddr < QUARTZ_ADDR)
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_REG_READ);
            }
            else
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_GEN6_QUARTZ_REG_READ);
            }

            // The address is sent as "0x" followed by uppercase hex with no padding. For example,
            // 0x1415C becomes "0x1415C" and 16 becomes "0x10".
            temp = "0x" + string.Format("{0:X}", regAddr);

            // RegWrite sends the address under the same RegAddr name, so both requests share one
            // address format.
            tlvAddRspParam("RegAddr", temp);

            phone.FTM_WLAN_TLV_Complete();

            // The response can be read only after FTM_WLAN_TLV_Complete has sent the request. The
            // value comes back as a hex string, which tlvGetRspParamHexString converts.
            regValue = tlvGetRspParamHexString("RegValue");
        }

        /// <summary>
        /// Writes one register using the same address routing and hex address format as RegRead.
        /// Nothing is read back afterwards.
        /// </summary>
        public void RegWrite(uint regAddr, uint regValue)
        {
            Phone phone = Phone.PhoneInstance;

            string temp = "";

            if (regAddr < QUARTZ_ADDR)
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_REG_WRITE);
            }
            else
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_GEN6_QUARTZ_REG_WRITE);
            }

            temp = "0x" + string.Format("{0:X}", regAddr);

            tlvAddRspParam("RegAddr", temp);

            // Unlike the address, the value is sent in decimal. For example, 255 goes out as "255"
            // and 0x1000 as "4096".
            temp = string.Format("{0:D}", regValue);

            tlvAddRspParam("RegValue", temp);

            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Named field access is not available for this device: every call throws
        /// WLANCustomException, and the out value is never set.
        /// </summary>
        public void FieldRead(string fieldName, out uint regValue)
        {
            throw new WLANCustomException("AR6006 doesn't support FieldRead");
        }

        /// <summary>
        /// Every call throws WLANCustomException, so no field is ever written.
        /// </summary>
        public void FieldWrite(string fieldName, uint regValue)
        {
            throw new WLANCustomException("AR6006 doesn't support FieldWrite");
        }

        /// <summary>
        /// Registers the message callback, applies the timeout and then loads the device, in that
        /// order, so the callback and timeout are set before the load call is made.
        /// </summary>
        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            Phone phone = Phone.PhoneInstance;

            // The delegate is stored in the inherited pAsyncQmslMsgHandlerCB field rather than a
            // local variable, so a reference to it remains after this method returns.
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(asyncQmslMsgCB);
            phone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);

            phone.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            phone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);
        }

        /// <summary>
        /// Starts continuous packet transmission with PN9 data on the main antenna. OpenLoop passes
        /// gain as a power index. SCPC, CLPC and OLPC first send the DPD mode and then force
        /// powerLevel. The bonding state picks the centre frequency and HT mode. 80 MHz states
        /// throw, and other unlisted modes or states return without transmitting.
        /// </summary>
        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            Phone phone = Phone.PhoneInstance;

            // A channel below 2000 is a channel number and is converted by getChanFreqMhz; a value
            // of 2000 or more is already in MHz and is used as is.
            uint channelMHZ = channel;

            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }

            // Stored for ResetRxPacketCounts, which derives the receive rate mask and WLAN mode
            // from the last transmit rate.
            m_rate = (uint)rate;

            // Settings are saved before the switch, so they are kept even when the requested mode
            // throws below.
            SaveTxSettings(channel, cbState, rate, ldpcRate, short11b_nGuard, pwrCtlMode, powerLevel, gain, digitalGain, dpdMode, payloadSize, txChain);
            switch (pwrCtlMode)
            {
                case TxPowerControlMode.OpenLoop:
                    // Bonding states 0 and 2 both transmit HT20 at the given centre. The 40 MHz
                    // states shift the centre by 10 MHz: 5180 MHz with plus2 becomes 5190 MHz in
                    // HT40PLUS, and with minus2 becomes 5170 MHz in HT40MINUS.
                    switch (cbState)
                    {
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_2:
                            // In this mode gain is passed in the power argument together with
                            // POWER_INDEX, and powerLevel is not used.
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ, rate, gain, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT20, Phone.TCMD_TPC_TYPE.POWER_INDEX, txChain);
                            break;

                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus2:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ + 10, rate, gain, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40PLUS, Phone.TCMD_TPC_TYPE.POWER_INDEX, txChain);
                            break;

                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus2:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ - 10, rate, gain, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40MINUS, Phone.TCMD_TPC_TYPE.POWER_INDEX, txChain);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus4:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus4:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus6:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus6:
                             throw new WLANCustomException("80MHz channels not supported by DUT");                            

                        // Any other bonding value sends nothing and returns normally.
                        default:
                            break;
                    }
                    break;

                case TxPowerControlMode.OpenLoopPowerSearch:
                     // The search mode is rejected before any request is sent; the message
                     // includes WlanID.
                     throw new WLANCustomException("Open Loop Search is not yet implemented for WLAN ID: " + WlanID);

                case TxPowerControlMode.SCPC:
                case TxPowerControlMode.CLPC:
                case TxPowerControlMode.OLPC:
                    // The DPD mode goes out first with two zero arguments. The transmit calls
                    // below then force powerLevel with POWER_FORCE instead of using a gain index.
                    phone.FTM_WLAN_Pritebex_Tx_params((uint)dpdMode, 0, 0);
                    switch (cbState)
                    {
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_2:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ, rate, powerLevel, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT20, Phone.TCMD_TPC_TYPE.POWER_FORCE, txChain);
                            break;

                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus2:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ + 10, rate, powerLevel, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40PLUS, Phone.TCMD_TPC_TYPE.POWER_FORCE, txChain);
                            break;

                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus2:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.ContTxPackets, channelMHZ - 10, rate, powerLevel, Phone.WLAN_Antenna.Main, Phone.WLAN_EnANI.On, Phone.WLAN_ScramblerState.Off, AIFSN, payloadSize, Phone.WLAN_TxPattern.PN9, short11b_nGuard, 0, Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11NHT40MINUS, Phone.TCMD_TPC_TYPE.POWER_FORCE, txChain);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus4:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus4:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_plus6:
                        case Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_minus6:
                            throw new WLANCustomException("80MHz channels not supported by DUT"); 
                        default:
                            break;
                    }
                    break;

                // Modes not listed start no transmission and raise no error.
                default:

                    break;
            }
        }

        /// <summary>
        /// Copies every SetUpTx argument into txSettings, one field at a time. The twelve fields
        /// mirror the parameter list, so a parameter added to SetUpTx also needs a field here for
        /// SetTxPower to replay it.
        /// </summary>
        private void SaveTxSettings(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            txSettings.channel = channel;
            txSettings.cbState = cbState;
            txSettings.rate = rate;
            txSettings.ldpcRate = ldpcRate;
            txSettings.short11b_nGuard = short11b_nGuard;
            txSettings.pwrCtlMode = pwrCtlMode;
            txSettings.powerLevel = powerLevel;
            txSettings.gain = gain;
            txSettings.digitalGain = digitalGain;
            txSettings.dpdMode = dpdMode;
            txSettings.payloadSize = payloadSize;
            txSettings.txChain = txChain;
        }

        /// <summary>
        /// Reruns SetUpTx with the saved settings, replacing only the power. Because SetUpTx saves
        /// again, the new power becomes the saved value. In OpenLoop mode the saved gain drives the
        /// transmit call, so there the new level changes only the saved settings.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            SetUpTx(txSettings.channel, txSettings.cbState, txSettings.rate, txSettings.ldpcRate, txSettings.short11b_nGuard, txSettings.pwrCtlMode, powerLevel, txSettings.gain, txSettings.digitalGain, txSettings.dpdMode, txSettings.payloadSize, txSettings.txChain);
        }

        /// <summary>
        /// Sends a continuous-transmit request that carries only the channel in MHz and txMode 0.
        /// setUpTxDetail calls this before building its own transmit request.
        /// </summary>
        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
            Phone phone = Phone.PhoneInstance;

            string temp;

            uint channelMHZ = channel;

            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_CONT_TX);

            temp = Convert.ToString(channelMHZ);
            tlvAddRspParam("channel", temp);

            // Convert.ToString(0u) yields "0", which is sent as the txMode value.
            temp = Convert.ToString(0u);
            tlvAddRspParam("txMode", temp);

            phone.FTM_WLAN_TLV_Complete();
        }

        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
        }

        /// <summary>
        /// Sends a receive-statistics request with no parameters and fills each output from the
        /// matching response field. A field that comes back empty leaves its output at 0, and a
        /// non-numeric field makes the Convert call throw.
        /// </summary>
        private void GetRxRept(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            int temp = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = (uint)temp;
            rssiDbm = 0;

            Phone phone = Phone.PhoneInstance;

            evm0 = evm1 = evm2 = 0;
            // endTime first holds the end stamp and then has startTime subtracted, so it ends up
            // as the elapsed time. recvBytes likewise ends up as byteCount minus dontCount.
            int endTime = 0;
            tPut = 0;
            int recvBytes = 0;

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_RECV_STATS);
            phone.FTM_WLAN_TLV_Complete();

            string rsp = tlvGetRspParam("totalPkt");
            if (rsp.Length > 0)
            {
                totalPktCount = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("goodPackets");
            if (rsp.Length > 0)
            {
                totalMacPktCount = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("crcErrPkt");
            if (rsp.Length > 0)
            {
                crcErrPktCount = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("secErrPkt");
            if (rsp.Length > 0)
            {
                secErrPktCount = Convert.ToUInt32(rsp);
            }
            // rssi is parsed as a double while the packet counts are unsigned, so a negative rssi
            // string is accepted here.
            rsp = tlvGetRspParam("rssi");
            if (rsp.Length > 0)
            {
                rssiDbm = Convert.ToDouble(rsp);
            }
            rsp = tlvGetRspParam("evm0");
            if (rsp.Length > 0)
            {
                evm0 = Convert.ToInt32(rsp);
            }
            rsp = tlvGetRspParam("evm1");
            if (rsp.Length > 0)
            {
                evm1 = Convert.ToInt32(rsp);
            }
            rsp = tlvGetRspParam("evm2");
            if (rsp.Length > 0)
            {
                evm2 = Convert.ToInt32(rsp);
            }
            rsp = tlvGetRspParam("endTime");
            if (rsp.Length > 0)
            {
                endTime = Convert.ToInt32(rsp);
            }
            // If endTime is missing but startTime is present, the difference is negative and the
            // check below leaves throughput at 0.
            rsp = tlvGetRspParam("startTime");
            if (rsp.Length > 0)
            {
                endTime -= Convert.ToInt32(rsp);
            }
            rsp = tlvGetRspParam("byteCount");
            if (rsp.Length > 0)
            {
                recvBytes = Convert.ToInt32(rsp);
            }
            // dontCount is subtracted from byteCount, so the bytes it reports are left out of the
            // throughput.
            rsp = tlvGetRspParam("dontCount");
            if (rsp.Length > 0)
            {
                recvBytes -= Convert.ToInt32(rsp);
            }

            // Throughput is computed only when both the elapsed time and the byte count are
            // positive. Bits are divided by elapsed times 1e-3: 125000 bytes over an elapsed 1000
            // gives 1000000 / 1.0 = 1000000, truncated to int.
            if ((endTime > 0) && (recvBytes > 0))
            {
                tPut = (int)((recvBytes * 8) / (1.0e-3 * (double)endTime));
            }
        }

        /// <summary>
        /// Runs the same statistics request as the full overload but drops the EVM and throughput
        /// results.
        /// </summary>
        public void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm)
        {
            // These locals receive only the values this signature has no place for, and they are
            // discarded on return.
            int i_evm0 = 0, i_evm1 = 0, i_evm2 = 0, i_tPut = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = 0;
            rssiDbm = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out i_evm0, out i_evm1, out i_evm2, out i_tPut);

        }

        /// <summary>
        /// Outputs are zeroed here and again inside GetRxRept, so any field missing from the
        /// response comes back as 0.
        /// </summary>
        public override void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            int temp = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = (uint)temp;
            evm0 = evm1 = evm2 = 0;
            rssiDbm = 0;
            tPut = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, out evm0, out evm1, out evm2, out tPut);

        }

        /// <summary>
        /// Sends the reset-receive-counters request, which also carries the receive setup:
        /// bandwidth, channel in MHz, a rate mask derived from m_rate, the receive chain, the WLAN
        /// mode and the filter mode. It depends on SetUpTx or TxCalibration having set m_rate
        /// beforehand.
        /// </summary>
        public void ResetRxPacketCounts(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            Phone phone = Phone.PhoneInstance;

            uint channelMHZ = channel;

            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }

            uint drv_rate = m_rate;
            Phone.TCMD_WLAN_MODE wlanMode;    
            // The WLAN mode is derived from the cbState passed in and from m_rate before cbState
            // is rewritten below, so the bandwidth override does not affect it.
            WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (RALNOZA.TILib.WCNTester.WLAN_RATE)m_rate, out wlanMode);

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_RESET_RX_CNT);
             
            string temp;
            // cbState is compared by number against the channel bandwidth enum. Either an 80 MHz
            // bandwidth or a rate from RATE_MCS_HT80C0_0 to _7 sends the 80 MHz value. This test
            // runs before the 40 MHz test, so a match on both picks 80 MHz.
            if ((cbState == (Phone.WLAN_Gen6_ChannelBondingState)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_80_MHZ) || (m_rate >= (uint)DATA_RATE.RATE_MCS_HT80C0_0 && m_rate <= (uint)DATA_RATE.RATE_MCS_HT80C0_7))
            {
                temp = Convert.ToString((uint)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_80_MHZ);
                tlvAddRspParam("bandwidth", temp);
                cbState = Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0;
            }
            else if ((cbState == (Phone.WLAN_Gen6_ChannelBondingState)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_40_MHZ) || (m_rate >= (uint)DATA_RATE.RATE_MCS_HT40C0_0 && m_rate <= (uint)DATA_RATE.RATE_MCS_HT40C0_7))
            {
                temp = Convert.ToString((uint)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_40_MHZ);
                tlvAddRspParam("bandwidth", temp);
                cbState = Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0;
            }
            else
            {
                // Every other case sends bandwidth "0", and cbState stays as passed.
                tlvAddRspParam("bandwidth", "0");
            }

            temp = Convert.ToString(channelMHZ);
            tlvAddRspParam("channel", temp);

            // Four legacy OFDM rates are translated from Phone rate numbering into DATA_RATE
            // numbering; other values pass through unchanged.
            if (m_rate == (uint)Phone.WLAN_DataRate.Rate12Mbps)
            {
                drv_rate = (uint)DATA_RATE.RATE_OFDM_12;
            }
            else if (m_rate == (uint)Phone.WLAN_DataRate.Rate48Mbps)
            {
                drv_rate = (uint)DATA_RATE.RATE_OFDM_48;
            }
            else if (m_rate == (uint)Phone.WLAN_DataRate.Rate24Mbps)
            {
                drv_rate = (uint)DATA_RATE.RATE_OFDM_24;
            }
            else if (m_rate == (uint)Phone.WLAN_DataRate.Rate54Mbps)
            {
                drv_rate = (uint)DATA_RATE.RATE_OFDM_54;
            }
            
            // Only the first group base the rate exceeds is subtracted, checked from RATE_HT80C0
            // downward. A rate equal to a base is not reduced, because the tests use >. A rate at
            // or below RATE_HT40 is sent as is.
            if (drv_rate > (uint)DATA_RATE.RATE_HT80C0)
            {
                drv_rate -= (uint)DATA_RATE.RATE_HT80C0;
            }
            else if (drv_rate > (uint)DATA_RATE.RATE_HT80)
            {
                drv_rate -= (uint)DATA_RATE.RATE_HT80;
            }
            else if (drv_rate > (uint)DATA_RATE.RATE_HT40)
            {
                drv_rate -= (uint)DATA_RATE.RATE_HT40;
            }

            temp = Convert.ToString(drv_rate);
            tlvAddRspParam("rateMask", temp);

            temp = Convert.ToString((uint)rxChain);
            tlvAddRspParam("rxChain", temp);

            temp = Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", temp);

            // With rxFilterMode 1, the override MAC and BSSID from WlanTestSharedInfo are added;
            // the mode value itself is sent in every case.
            if (rxFilterMode == 1)
            {
                tlvAddRspParam("addr", WlanTestSharedInfo.override_rx_mac_addr);
                tlvAddRspParam("bssid", WlanTestSharedInfo.override_bssid);
            }

            temp = Convert.ToString(rxFilterMode);
            tlvAddRspParam("rxMode", temp);
           
            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Requests transmit statistics and parses each field as unsigned, except rssi, which is
        /// parsed as a double. Empty fields leave their outputs at 0, and all results are then
        /// written to the log.
        /// </summary>
        public override void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm, out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
            int temp = 0;
            TxRGdPkt = TxRTemp = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = TxRpdadc = (uint)temp;
            rssiDbm = 0;

            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_CAPTURE_TX_STATS);
            phone.FTM_WLAN_TLV_Complete();
            string rsp = tlvGetRspParam("goodPackets");
            // A value starting with "-" is skipped rather than passed to ToUInt32, which would
            // throw on a negative.
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRGdPkt = Convert.ToUInt32(rsp);
            }
            // thermCal packs one byte per chain: the log shows the low byte as chain0 and the next
            // byte as chain1. For example, 0x1A2B logs chain0 43 and chain1 26.
            rsp = tlvGetRspParam("thermCal");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRTemp = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("TxThrPut");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRput = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("rssi");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                rssiDbm = Convert.ToDouble(rsp);
            }
            rsp = tlvGetRspParam("gainIdx");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRGainIdx = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("dacGain");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRDacGain = Convert.ToUInt32(rsp);
            }
            rsp = tlvGetRspParam("paCfg");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRPAcfg = Convert.ToUInt32(rsp);
            }

            rsp = tlvGetRspParam("pdadc");
            if ((rsp.Length > 0) && (!rsp.Trim().StartsWith("-")))
            {
                TxRpdadc = Convert.ToUInt32(rsp);
            }

            logMessage("FTM_WLAN_Pritebex_Tx_Report(goodPackets " + TxRGdPkt + ", thermCal chain0 "
                + (TxRTemp & 0xff)
                + ", thermCal chain1 " + ((TxRTemp >> 8) & 0xFF) + ", Throughput " + TxRput + ", rssi "
                + rssiDbm + ", gainIdx " + TxRGainIdx + ", dacGain " + TxRDacGain + ", paCfg "
                + TxRPAcfg + ", pdadc " + TxRpdadc + ")");

        }

        /// <summary>
        /// Runs the Phone calibration init and records two values for TxCalibration: calPoints,
        /// which sizes its result arrays, and the OLPC scheme, which keeps its transmit mode at
        /// ContTxPackets.
        /// </summary>
        public override void TxCalInit(byte[] DLLname, int calPoints, int calGainMode)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE_INIT(DLLname, calPoints, calGainMode);
            m_calPoints = calPoints;
            mCalScheme = Phone.WLAN_CAL_SCHEME.eOLPC;
        }

        /// <summary>
        /// Sends the scheme, gain mode, point count, file path and self-cal flag to the device. It
        /// then records the point count and runs the same Phone calibration init as the other
        /// overload, with an empty DLL name. Unlike that overload, it keeps the given scheme, which
        /// TxCalibration checks.
        /// </summary>
        public override void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode, string FilePath, int calFlag)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_WLAN_CAL_INIT);

            // mCalScheme is set before the request is sent, so it holds the new scheme even if the
            // send throws.
            mCalScheme = calScheme;

            tlvAddRspParam("CalScheme", Convert.ToString((int)calScheme));
            tlvAddRspParam("CalMode", Convert.ToString(calGainMode));
            tlvAddRspParam("CalPoints", Convert.ToString(calPoints));
            tlvAddRspParam("CalFilePath", FilePath);
            tlvAddRspParam("SelfCalFlag", Convert.ToString(calFlag));

            phone.FTM_WLAN_TLV_Complete();

            m_calPoints = calPoints;
            byte[] DLLname = System.Text.Encoding.ASCII.GetBytes("");
            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE_INIT(DLLname, calPoints, calGainMode);
        }

        /// <summary>
        /// Sends a power-calibration-done request with no parameters.
        /// </summary>
        public override void TxCalDone()
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_POWER_CAL_DONE);
            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Runs transmit power calibration. It opens a power-calibration request, adds the fixed
        /// transmit setup and tpcm 1, and hands the power goals, iteration limits and starting
        /// gains to FTM_WLAN_Pritebex_Tx_CALIBRATE together with a power-meter callback. TxCalInit
        /// must run first, because m_calPoints sizes the results; with m_calPoints 0, the arrays
        /// are empty.
        /// </summary>
        public override void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask,
                                           uint payloadSize, double[] dTxPwrGoal, double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit,
                                           int[] dacGainInit, int[] paCfgInit, uint numAverages,
                                           out uint thermCal, out int correction, out uint[] gain, out int[] dacGain, out double[] power)
        {
            Phone phone = Phone.PhoneInstance;
            Phone.asyncHandlerPMCallBack pAsyncPMrHandlerCB = null;

            // Set this so the PathNameIndex is set correctly
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask)-1;           
            
            // The power-meter callback is created here and passed to the calibration call, which
            // returns thermCal, correction, gain, dacGain and power through its out arguments.
            pAsyncPMrHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);

            uint channelMHZ = channel;

            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }
            channel2 = 0;

            // Both values are kept for later calls; ResetRxPacketCounts reads m_rate.
            m_rate = (uint)rate;
            m_txChainMask = (uint)txChainMask;

            // The arrays are sized by m_calPoints from the last TxCalInit, so a three-point
            // calibration gives three-entry arrays. The calibration call at the end assigns them
            // again through its out arguments.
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

            // The request opened here gets its parameters from SetUpTxDefault and tpcm, but this
            // method does not complete it; FTM_WLAN_Pritebex_Tx_CALIBRATE comes straight after.
            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_POWER_CAL);

            string temp;
            bool shortGI = false;
            bool ldpcMode = false;
            uint aggregationMode = 1;
            Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.ContTxPackets;

            // don't program AGC table in the DUT if we are doing Open Loop power search or SelfCal
            if ((mCalScheme == Phone.WLAN_CAL_SCHEME.eSELFINIT_OLPC) || (mCalScheme == Phone.WLAN_CAL_SCHEME.eSELFINIT_OLPC_VERIFY))
            {
                txMode = Phone.WLAN_TX_Mode.ContTxNoAGC;
            }


            // Fixed setup: long guard interval, no LDPC or STBC, aggregation 1, DPD and HC off,
            // IFS 0, duty cycle 99, and PN9 data with a ten-byte zero pattern.
            SetUpTxDefault(channelMHZ, channel2, Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_2, rate, txMode, (Phone.WLAN_CHAIN_MASK)txChainMask, payloadSize, shortGI, ldpcMode, false, aggregationMode, DPDSetting.Disabled, HCSetting.Disabled, 0, 99, TxDataPattern.PN9_PATTERN, new byte[10], false, 0, 0, false);

            // tpcm 1 is the same value setUpTxDetail sends for pwrMode 0, where it is paired with
            // explicit gain settings.
            temp = Convert.ToString(1u);
            tlvAddRspParam("tpcm", temp);

            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE(channelMHZ, rate, txChainMask, payloadSize, dTxPwrGoal, deltaTxPwrGoal, slope,
            iMaxIteration, gainInit, dacGainInit, numAverages, pAsyncPMrHandlerCB,
            out thermCal, out correction, out gain, out dacGain, out power);
        }

        /// <summary>
        /// Passes the target, tolerance, cap step and storage option to the Phone crystal
        /// calibration init, with the fixed trailing arguments 1000 and 2000.
        /// </summary>
        public override void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, 1000, 2000);
        }

        /// <summary>
        /// Sets up a continuous sine transmission in 11A mode with a fixed gain index, DAC gain and
        /// PA setting, then runs crystal calibration with a frequency-error callback. The cap value
        /// and ppm error are then read from the response. Any exception is caught and logged, so
        /// callers learn of failure only through the outputs.
        /// </summary>
        public override void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex,
                                              int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            Phone phone = Phone.PhoneInstance;
            Phone.asyncHandlerCWFreqErrCallBack pAsyncCWFreqErrHandlerCB = null;

            // If anything fails before parsing, the caller gets xtalCap 0 and freqErrPPM -999. If
            // the cap parses but the ppm error does not, xtalCap keeps the parsed value while
            // freqErrPPM stays at -999.
            xtalCap = 0;
            freqErrPPM = -999;

            try
            {
                // PathNameIndex is the chain number from GetSISOChainNumber minus one, so chain
                // number 1 maps to index 0.
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask)-1;

                pAsyncCWFreqErrHandlerCB = new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);

                uint channelMHZ = channel;

                if (channel < 2000)
                {
                    channelMHZ = (uint)getChanFreqMhz(channel);
                }
                
                m_txChainMask = (uint)txChainMask;
               
                // The power-calibration request type carries the sine-wave transmit setup here.
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_POWER_CAL);
                string temp = Convert.ToString(channelMHZ);
                tlvAddRspParam("channel", temp);

                Phone.WLAN_TX_Mode TX_mode = Phone.WLAN_TX_Mode.ContTxSine;
                temp = Convert.ToString((uint)TX_mode);
                tlvAddRspParam("txMode", temp);

                Phone.TCMD_WLAN_MODE WLAN_mode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11A;
                temp = Convert.ToString((uint)WLAN_mode);
                tlvAddRspParam("wlanMode", temp);

                temp = Convert.ToString((uint)txChainMask);
                tlvAddRspParam("txChain0", temp);

                temp = Convert.ToString(1u);
                tlvAddRspParam("tpcm", temp);

                // gainIndex is sent as txPower0 together with tpcm 1, the same fixed-gain pairing
                // setUpTxDetail uses for pwrMode 0.
                tlvAddRspParam("txPower0", gainIndex.ToString());
                tlvAddRspParam("dacGain", dacGain.ToString());
                tlvAddRspParam("paConfig", paCfg.ToString());

                temp = tlvGetRspParam("channel");

                phone.FTM_WLAN_TLV_Complete();

                temp = tlvGetRspParam("channel");
                // The cap and ppm values are read after the crystal calibration call. A missing or
                // non-numeric field throws, and the catch below handles it.
                phone.FTM_WLAN_Pritebex_xtal_CAL(pAsyncCWFreqErrHandlerCB, numAverages);
                temp = tlvGetRspParam("XTAL_CAP_VALUE");
                xtalCap = Convert.ToUInt32(temp);

                temp = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(temp);
            }
            catch (Exception)
            {
                // The failure is only logged, and the method returns normally with whatever
                // outputs were set.
                logMessage("Xtal Calibration Failed. ");
            }
        }

        /// <summary>
        /// Measures saturated power for self-calibration. It opens a power-calibration request,
        /// resets calibration state through TxCalInit, adds a fixed 6 Mbps continuous-packet setup
        /// and tpcm 1, then calls the self-cal measurement with a power-meter callback. That call
        /// writes the three results through ref arguments.
        /// </summary>
        public void SelfCalibrationMeas(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, uint iPSatDAC, double dTargetPower,
                                  out double pdPSatPwr, out double pdPSatOfdmDelta, out uint thermCal)
        {
            Phone phone = Phone.PhoneInstance;
            uint channelMHZ = channel;

            if (channel < 2000)
            {
                    channelMHZ = (uint)getChanFreqMhz(channel);
            }


            Phone.asyncHandlerPMCallBack pAsyncPMrHandlerCB = null;

            // Sets the same zero-based path index as TxCalibration, so conversion tables match the
            // chain under test.
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask)-1;
            pAsyncPMrHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_POWER_CAL);

            m_txChainMask = (uint)txChainMask;

            // The outputs are zeroed here because they are later passed by ref, and C# requires
            // ref arguments to be assigned first.
            thermCal = 0;
            pdPSatPwr = 0;
            pdPSatOfdmDelta = 0;

            byte[] DLLname = System.Text.Encoding.ASCII.GetBytes("");
            // A one-point TxCalInit sets m_calPoints to 1 and mCalScheme to eOLPC. A later
            // TxCalibration therefore uses ContTxPackets unless TxCalInit is first called again
            // with a self-init scheme.
            TxCalInit(DLLname, 1, 0);


            string temp;
            uint channel2 = 0;
            uint payloadSize = 1500;
            bool shortGI = false;
            bool ldpcMode = false;
            bool bSTBCMode = false;
            uint nAggregation = 1;
            DPDSetting dpdMode = DPDSetting.Disabled;
            HCSetting HC_enable = HCSetting.Disabled;
            int ifs = 0;
            uint dutyCycle = 99;
            TxDataPattern nPattern = TxDataPattern.PN9_PATTERN;
            byte[] pattern = new byte[10];
            uint nPackets = 0;
            bool broadcastMode = false;
            // Rate and mode are constants, so the measurement runs at 6 Mbps continuous packets
            // with a 1500-byte payload whatever settings came before.
            const Phone.WLAN_DataRate rate = Phone.WLAN_DataRate.Rate6Mbps;
            const Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.ContTxPackets;

            SetUpTxDefault(channelMHZ, channel2, Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_2, rate, txMode, (Phone.WLAN_CHAIN_MASK)txChainMask, payloadSize, shortGI, ldpcMode, bSTBCMode, nAggregation, dpdMode, HC_enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPackets, 0, false);

            temp = Convert.ToString(1u);
            tlvAddRspParam("tpcm", temp);

            phone.FTM_WLAN_Pritebex_SELF_CAL_MEAS_V1(channelMHZ, txChainMask, numAverages, iPSatDAC, dTargetPower,
                                           pAsyncPMrHandlerCB, ref pdPSatPwr, ref pdPSatOfdmDelta, ref thermCal);
        }

        /// <summary>
        /// Forwards the setup file name bytes to the Phone self-cal setup; no request is built
        /// here.
        /// </summary>
        public void SelfCalibrationSetUp(byte[] SetupFName)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SELF_CAL_SETUP(SetupFName);
        }
        /// <summary>
        /// Forwards the output file name bytes to FTM_WLAN_Pritebex_SELF_CAL_toBin.
        /// </summary>
        public void SelfCalibrationToBinFile(byte[] binFName)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SELF_CAL_toBin(binFName);
        }
        /// <summary>
        /// Runs self-calibration for the given channel and chain mask and returns seven results
        /// through out arguments filled by the Phone call.
        /// </summary>
        public void SelfCalibration(short channel, short ChainMask, out short iOlpcGainDelta, out ushort iThermalCal, out uint cmacOlpc, out uint cmacPsat,
                                              out short iCmacOlpcPcdac, out short iCmacPsatPcdac, out short iPsatParm)
        {
            Phone phone = Phone.PhoneInstance;

            if (channel < 2000) getChanFreqMhz((uint)channel);

            // initialize all output values
            iOlpcGainDelta = 0;
            iThermalCal = 0;

            cmacOlpc = 0;
            cmacPsat = 0;

            iCmacOlpcPcdac = 0;
            iCmacPsatPcdac = 0;
            iPsatParm = 0;

            phone.FTM_WLAN_Pritebex_SELF_CAL(channel, ChainMask, out iOlpcGainDelta,  out iThermalCal, out cmacOlpc, out cmacPsat, out iCmacOlpcPcdac,
                                              out iCmacPsatPcdac, out iPsatParm);
        }
        /// <summary>
        /// Forwards the write option to the self-init commit call.
        /// </summary>
        public void SelfCalibrationCommit(byte iWriteOption)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SELF_INIT_COMMIT(iWriteOption);
        }
        /// <summary>
        /// Converts the size code and the section list into a byte size and a bitmask, then
        /// forwards them with the other options to the memory commit call.
        /// </summary>
        public override void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            uint imemSize = 0;
            uint iBitmask = 0;
            int i = 0;

            // Size codes 0 to 4 map to 0, 1024, 2048, 4096 and 8192 bytes; any other code leaves
            // the size at 0.
            if (iMemSize == 0)
            {
                imemSize = 0;
            }
            else if (iMemSize == 1)
            {
                imemSize = 1024;
            }
            else if (iMemSize == 2)
            {
                imemSize = 2048;
            }
            else if (iMemSize == 3)
            {
                imemSize = 4096;
            }
            else if (iMemSize == 4)
            {
                imemSize = 8192;
            }

            int temp = 0x0;
            // Section is read up to 32 entries or up to the first zero, so it needs 32 entries or
            // a zero terminator. Each entry sets the bit with that number: {1, 3, 0} gives 0b1010
            // = 10. Section 0 cannot be selected, because a zero ends the list.
            for (i = 0; i < 32; i++)
            {

                if (Section[i] == 0x0)
                {
                    break;
                }
                temp |= (0x1 << Section[i]);
            }
            // The mask passes through ushort, so only bits 0 to 15 remain in the value sent.
            iBitmask = (ushort)temp;

            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_MEM_COMMIT(itemplate, iWriteOption, imemSize, iCompress, iOverwrite, iBitmask);
        }

        /// <summary>
        /// Forwards the MAC bytes and the location index to the Phone write call.
        /// </summary>
        public void SetMacLocation(byte[] aiMAC_Address, int location)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_WRITE_MAC_ADDRESS(aiMAC_Address, location);
        }

        /// <summary>
        /// Sends a custom OTP write as an NV memory request carrying the data in lowercase and its
        /// size. It returns true without reading any response.
        /// </summary>
        public override bool CustOtpWrite(uint offsetAddr, string custData, uint custDataSize)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_NV_MEM);
            temp = Convert.ToString((int)e_NvMemRequest.CUSTOM_OTP_WRITE);
            tlvAddRspParam("NVMEM_actions", temp);
            tlvAddRspParam("NVMEM_value", custData.ToLower());
            temp = Convert.ToString(custDataSize);
            tlvAddRspParam("NVMEM_size", temp);
            phone.FTM_WLAN_TLV_Complete();

            return true;
        }

        /// <summary>
        /// Reads the BD address from OTP through one Phone call; no request is built here.
        /// </summary>
        public void BDAddressGet(out byte[] aiBD_Address)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_GET_BD_ADDRESS_FROM_OTP(out aiBD_Address);
        }

        /// <summary>
        /// Writes the BD address to OTP through one Phone call.
        /// </summary>
        public void BDAddressSet(byte[] aiBD_Address)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_SET_BD_ADDRESS_IN_OTP(aiBD_Address);
        }

        /// <summary>
        /// Reads the regulatory domain values from OTP as signed ints, while regDomainSet takes
        /// unsigned values.
        /// </summary>
        public void regDomainGet(out int[] aiRegDmn)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_GET_OTP_REG_DOMAIN(out aiRegDmn);
        }

        public void regDomainSet(uint[] aiRegDmn)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SET_OTP_REG_DOMAIN(aiRegDmn);
        }

        /// <summary>
        /// The parameter id enum is passed as its number. The get and set methods for the PCIe, top
        /// and BT streams all follow this same one-call pattern.
        /// </summary>
        public void pcieConfigSet(PcieConfigParam cfgParamID, uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_SET_PCIe_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        public void pcieConfigGet(PcieConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_GET_PCIe_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void topConfigSet(TopConfigParam cfgParamID, uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_SET_TOP_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        public void topConfigGet(TopConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_GET_TOP_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        public void BTConfigSet(BTConfigParam cfgParamID, uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_SET_BT_CONFIG_IN_OTP_STREAM((uint)cfgParamID, cfgValue);
        }

        public void BTConfigGet(BTConfigParam cfgParamID, out uint cfgValue)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_GET_BT_CONFIG_FROM_OTP_STREAM((uint)cfgParamID, out cfgValue);
        }

        /// <summary>
        /// Passes the file name to the Phone OTP dump call.
        /// </summary>
        public override void DumpOtpToFile(string filename)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_DumpOTPToFile(filename);
        }

        /// <summary>
        /// results holds whatever the Phone compare call writes to its out argument;
        /// resultsFilename is passed through unchanged.
        /// </summary>
        public override void CompareOTPAgainstFile(string filename, string resultsFilename, out uint results)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_Pritebex_CompareOTPAgainstFile(filename, resultsFilename, out results);
        }

        /// <summary>
        /// Passes the MAC bytes to the Phone OTP MAC write call.
        /// </summary>
        public void SetOtpMac(byte[] aiMAC_Address)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SET_OTP_MAC_ADDRESS(aiMAC_Address);
        }

        /// <summary>
        /// Sends an NV memory read-MAC request and returns the response text as the address,
        /// without parsing it.
        /// </summary>
        public override void MacAddressGet(out string aiMAC_Address)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_NV_MEM);
            aiMAC_Address = "";
            temp = Convert.ToString((int)e_NvMemRequest.READ_MAC_ADDR);
            tlvAddRspParam("NVMEM_actions", temp);

            phone.FTM_WLAN_TLV_Complete();
            aiMAC_Address = tlvGetRspParam("");
        }
        /// <summary>
        /// Sends the address bytes under NVMEM_MAC with the write-MAC action, using the
        /// tlvAddRspParam overload that takes a byte array.
        /// </summary>
        public override void MacAddressSet(byte[] aiMAC_Address)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_NV_MEM);
            temp = Convert.ToString((int)e_NvMemRequest.WRITE_MAC_ADDR);
            tlvAddRspParam("NVMEM_actions", temp);
            tlvAddRspParam("NVMEM_MAC", aiMAC_Address);

            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Does a read-modify-write of register 0x1415C through Phone's own register calls rather
        /// than the request-based RegRead and RegWrite. Only bits 8 to 11 change.
        /// </summary>
        public override void setBTWifiMode(bool toWifi)
        {
            Phone phone = Phone.PhoneInstance;


            uint centerPinRegAddr = 0x1415C;
            uint centerPinRegValue = 0x0;




            if (!toWifi)
            {

                //set bt/wifi set pins to bt
                phone.FTM_WLAN_Pritebex_ReadReg(centerPinRegAddr, ref centerPinRegValue);

                // Sets bits 8 to 11 and keeps the rest as read: 0x12345 becomes 0x12F45.
                centerPinRegValue |= 0xF00;
                phone.FTM_WLAN_Pritebex_WriteReg(centerPinRegAddr, centerPinRegValue);

            }
            else
            {
                //set bt/wifi pins to wifi
                phone.FTM_WLAN_Pritebex_ReadReg(centerPinRegAddr, ref centerPinRegValue);

                // Clears bits 8 to 11 and keeps the rest: 0x12F45 becomes 0x12045.
                centerPinRegValue &= (0xFFFFF0FF);
                phone.FTM_WLAN_Pritebex_WriteReg(centerPinRegAddr, centerPinRegValue);
            }
        }

        /// <summary>
        /// Disconnects all servers on the shared Phone instance, which affects every user of that
        /// instance.
        /// </summary>
        public void Disconnect()
        {
            Phone.PhoneInstance.DisconnectAllServers();
        }

        /// <summary>
        /// Sends a reset request with the channel in MHz and the chain mask under txChain0.
        /// </summary>
        public override void DoChipReset(uint channel, Phone.WLAN_CHAIN_MASK txChainMask, WLANTestSuiteCalibration.RESET_TYPE type)
        {
            Phone phone = Phone.PhoneInstance;

            uint channelMHZ = channel;
            
            // if the channel value is less than 2000, then it's a channel number otherwise it's a frequency in MHZ
            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_RESET);

            string temp;

            temp = Convert.ToString(channelMHZ);
            tlvAddRspParam("channel", temp);

            temp = Convert.ToString((uint)txChainMask);
            tlvAddRspParam("txChain0", temp);

            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Replaces the current transmission with a new continuous-transmit request. TurnOffTX
        /// first sends its own request; then a new one gets the bandwidth, the common setup from
        /// SetUpTxDefault, and power parameters chosen by pwrMode, and is sent at the end. An
        /// unsupported pwrMode throws after the request is opened and before it is sent.
        /// </summary>
        public void setUpTxDetail(uint channel,
                                        uint channel2,
                                        Phone.WLAN_Gen6_ChannelBondingState cbState,
                                        Phone.WLAN_DataRate rate,
                                        TxPowerMode pwrMode,
                                        Phone.WLAN_TX_Mode txMode,
                                        Phone.WLAN_CHAIN_MASK txChainMask,
                                        double powerLevel,
                                        uint gain,
                                        int digitalGain,
                                        uint PASetting,
                                        uint payLoadSize,
                                        bool short11b_nGuard,
                                        bool ldpcRate,
                                        bool bSTBCmode,
                                        uint aggregation,
                                        DPDSetting dpdMode,
                                        HCSetting HC_Enable,
                                        int ifs,
                                        uint dutyCycle,
                                        TxDataPattern nPattern,
                                        byte[] pattern,
                                        bool broadcastMode,
                                        uint nPacket,
                                        uint iAIFSN,
                                        bool scramblerDisable
            )
        {
            Phone phone = Phone.PhoneInstance;

            // TurnOffTX completes its own request before the new one is created below, so the two
            // requests never mix their parameters.
            TurnOffTX(channel, txChainMask);

            string temp;

            uint TCMD_CONT_TX_ARRAY_CHANNEL = channel;

            // if the channel value is less than 2000, then it's a channel number otherwise it's a frequency in MHZ
            if (channel < 2000)
            {
                TCMD_CONT_TX_ARRAY_CHANNEL = (uint)getChanFreqMhz(channel);
            }

            // channel2 gets the same conversion, so a channel2 of 0 is below 2000 and also goes
            // through getChanFreqMhz.
            uint TCMD_CONT_TX_ARRAY_CHANNEL2 = channel2;

            // if the channel value is less than 2000, then it's a channel number otherwise it's a frequency in MHZ
            if (channel2 < 2000)
            {
                TCMD_CONT_TX_ARRAY_CHANNEL2 = (uint)getChanFreqMhz(channel2);
            }

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_CONT_TX);

            // && binds tighter than ||, so this reads as "80 MHz bandwidth, or a rate from Rate80
            // to Rate86". Because this test runs first, Rate80 to Rate83, which are also in the 40
            // MHz range, get 80 MHz.
            if ((cbState == (Phone.WLAN_Gen6_ChannelBondingState)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_80_MHZ) || (rate >= Phone.WLAN_DataRate.Rate80)
                 && (rate <= Phone.WLAN_DataRate.Rate86))
            {
                temp = Convert.ToString((uint)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_80_MHZ);
                tlvAddRspParam("bandwidth", temp);
                // Once a bandwidth is sent explicitly, cbState is reset to bonding 0 before
                // SetUpTxDefault sees it.
                cbState = Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0;
            }
            else if ((cbState == (Phone.WLAN_Gen6_ChannelBondingState)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_40_MHZ) || (rate >= Phone.WLAN_DataRate.Rate78)
                  && (rate <= Phone.WLAN_DataRate.Rate83))
            {
                temp = Convert.ToString((uint)WLAN_Gen6_ChannelBandwidth.e_CHANNEL_BW_40_MHZ);
                tlvAddRspParam("bandwidth", temp);
                cbState = Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0;
            }
            else
            {
                tlvAddRspParam("bandwidth", "0");
            }

            SetUpTxDefault(TCMD_CONT_TX_ARRAY_CHANNEL, TCMD_CONT_TX_ARRAY_CHANNEL2, cbState, rate, txMode, txChainMask, payLoadSize,
               short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            // pwrMode 0 sends tpcm 1 with the gain as txPower0, plus the DAC gain and PA setting.
            // ForcedDesiredGain sends tpcm 4 and puts the gain under gainIdx instead.
            if (pwrMode == 0)
            {
                temp = Convert.ToString(1u);
                tlvAddRspParam("tpcm", temp);

                temp = Convert.ToString(gain);
                tlvAddRspParam("txPower0", temp);

                temp = Convert.ToString(digitalGain);
                tlvAddRspParam("dacGain", temp);

                temp = Convert.ToString(PASetting);
                tlvAddRspParam("paConfig", temp);
            }
            else if (pwrMode == TxPowerMode.ForcedDesiredGain)
            {
                temp = Convert.ToString(4u);
                tlvAddRspParam("tpcm", temp);

                temp = Convert.ToString(gain);
                tlvAddRspParam("gainIdx", temp);

                temp = Convert.ToString(digitalGain);
                tlvAddRspParam("dacGain", temp);

                temp = Convert.ToString(PASetting);
                tlvAddRspParam("paConfig", temp);

            }
            else if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                // Auto mode sends only tpcm 2; SetUpTxDetail then reads the resulting target power
                // from the response.
                temp = Convert.ToString(2u);
                tlvAddRspParam("tpcm", temp);
            }
            else if (pwrMode == TxPowerMode.TxPowerForce_OLPC || pwrMode == TxPowerMode.TxPowerForce_CLPC || pwrMode == TxPowerMode.TxPowerForce_SCPC)
            {
                // The three forced modes all send tpcm 0 with powerLevel as txPower0.
                // Convert.ToString formats the double with the current culture.
                temp = Convert.ToString(0u);
                tlvAddRspParam("tpcm", temp);

                temp = Convert.ToString(powerLevel);
                tlvAddRspParam("txPower0", temp);
            }
            else
            {
                // This throws after the request has been created and before it is sent.
                throw new WLANCustomException("QC600X doesn't support selected pwrMode");
            }

            phone.FTM_WLAN_TLV_Complete();
        }

        public override void SetUpTxDetail(uint channel,
                                            uint channel2,
                                            Phone.WLAN_Gen6_ChannelBondingState cbState,
                                            Phone.WLAN_DataRate rate,
                                            TxPowerMode pwrMode,
                                            Phone.WLAN_TX_Mode txMode,
                                            Phone.WLAN_CHAIN_MASK txChainMask,
                                            double powerLevel,
                                            uint gain,
                                            int digitalGain,
                                            uint PASetting,
                                            uint payLoadSize,
                                            bool short11b_nGuard,
                                            bool ldpcRate,
                                            bool bSTBCmode,
                                            uint aggregation,
                                            DPDSetting dpdMode,
                                            HCSetting HC_Enable,
                                            int ifs,
                                            uint dutyCycle,
                                            TxDataPattern nPattern,
                                            byte[] pattern,
                                            bool broadcastMode,
                                            uint nPacket,
                                            uint iAIFSN,
                                            bool scramblerDisable,
                                            out double txPower)
        {
            txPower = powerLevel;
            setUpTxDetail(channel, channel2, cbState, rate, pwrMode, txMode, txChainMask, powerLevel,
           gain, digitalGain, PASetting, payLoadSize, short11b_nGuard, ldpcRate, bSTBCmode, aggregation,
           dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);
            if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                string rsp = tlvGetRspParam("TargetPower");
                txPower = System.Convert.ToDouble(rsp);
            }
        }


        /// <summary>
        /// Writes one value to NV memory with the size fixed at 1. Addresses above 0x50000000
        /// return without sending anything, while 0x50000000 itself is still written with the plain
        /// request type.
        /// </summary>
        public override void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;
            if (iMemAddr > 0x50000000)
            {
                return;
            }

            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_NV_MEM);
            temp = Convert.ToString((int)e_NvMemRequest.NV_MEM_WRITE);
            tlvAddRspParam("NVMEM_actions", temp);
            temp = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", temp);
            temp = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", temp);

            int iMemSize = 1;

            temp = Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", temp);
            temp = Convert.ToString(iMemValue);
            tlvAddRspParam("NVMEM_value", temp);

            phone.FTM_WLAN_TLV_Complete();
        }

        /// <summary>
        /// Reads iMemSize units from NV memory, using the quartz request for addresses at or above
        /// QUARTZ_ADDR, and returns the response text unparsed.
        /// </summary>
        public override void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            string temp;

            Phone phone = Phone.PhoneInstance;
            if (iMemAddr < QUARTZ_ADDR)
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_NV_MEM);
            }
            else
            {
                phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_QUARTZ_NV_MEM);
            }


            temp = Convert.ToString((int)e_NvMemRequest.NV_MEM_READ);
            tlvAddRspParam("NVMEM_actions", temp);
            temp = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", temp);
            temp = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", temp);

            temp = Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", temp);

            phone.FTM_WLAN_TLV_Complete();
            iMemValue = tlvGetRspParam("");
        }

        /// <summary>
        /// Sends the field name as ASCII bytes, with the value and the prePost flag, to Phone's
        /// sticky write. Characters outside ASCII are encoded as '?'.
        /// </summary>
        public override void StickyWrite(string regField, uint regValue, int prePost)
        {
            Phone phone = Phone.PhoneInstance;

            phone.FTM_WLAN_QCA_StickyWrite(System.Text.Encoding.ASCII.GetBytes(regField), regValue, prePost);
        }

        /// <summary>
        /// Runs SCPC calibration in two stages. First, setUpTxDetail starts 6 Mbps continuous
        /// packets at a forced OLPC level of 10.0. Then a power-calibration request switches to
        /// SCPC packet mode with tpcm 0, txPower0 60 and 11A mode, and
        /// FTM_WLAN_Pritebex_TxSCPC_CAL_V1 runs with a power-meter callback. The measured power is
        /// read from measPower.
        /// </summary>
        public override void TxSCPCCalibration(uint channel, uint channel2, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages, out double power)
        {
            Phone phone = Phone.PhoneInstance;

            Phone.asyncHandlerPMCallBack pAsyncPMrHandlerCB = null;

            power = 0;

            Phone.WLAN_Gen6_ChannelBondingState cbStateSCPC = Phone.WLAN_Gen6_ChannelBondingState.e_CHANNEL_BONDING_0;
            Phone.WLAN_DataRate rateSCPC = Phone.WLAN_DataRate.Rate6Mbps;
            // Only the first of the four pattern bytes is set, to 100; the others stay 0.
            byte[] patternSCPC = new byte[4];
            patternSCPC[0] = 100;
            Phone.WLAN_CHAIN_MASK txChain = (Phone.WLAN_CHAIN_MASK)txChainMask;

            // get the correct path name index to use for conversion tables
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask)-1;


            pAsyncPMrHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);

            Phone.WLAN_TX_Mode txModeSCPC = Phone.WLAN_TX_Mode.ContTxPackets;
            TxPowerMode txPwrModeSCPC = TxPowerMode.TxPowerForce_OLPC;

            uint channelMHZ = channel;

            // if the channel value is less than 2000, then it's a channel number otherwise it's a frequency in MHZ
            if (channel < 2000)
            {
                channelMHZ = (uint)getChanFreqMhz(channel);
            }

            setUpTxDetail(channelMHZ, 0, cbStateSCPC, rateSCPC, txPwrModeSCPC, txModeSCPC, txChain, 10.0, 0, 0, 0, 1000, false, false, false, 1, DPDSetting.Disabled, HCSetting.Disabled, 1, 10, TxDataPattern.PN9_PATTERN, patternSCPC, true, 0, 0, false);

            // This request is opened after setUpTxDetail has sent its own, and this method does
            // not complete it; the SCPC calibration call follows directly.
            phone.FTM_WLAN_TLV_Create((byte)e_Tcmd_Req_Msg_Type.TCMD_REQ_POWER_CAL);

            txModeSCPC = Phone.WLAN_TX_Mode.ContTxSCPCPackets;
            tlvAddRspParam("bandwidth", "0");

            // This second setup differs from the first: payload 1, LDPC on, IFS 1, 100 packets,
            // AIFSN 1 and scrambler disabled, still broadcast at duty cycle 10.
            SetUpTxDefault(channelMHZ, 0, cbStateSCPC, rateSCPC, txModeSCPC, txChain, 1, false, true, false, 1, DPDSetting.Disabled, HCSetting.Disabled, 1, 10, TxDataPattern.PN9_PATTERN, patternSCPC, true, 100, 1, true);
           
            string temp;
            temp = Convert.ToString(0u);
            tlvAddRspParam("tpcm", temp);

            temp = Convert.ToString(60);
            tlvAddRspParam("txPower0", temp);

            Phone.TCMD_WLAN_MODE WLAN_mode = Phone.TCMD_WLAN_MODE.TCMD_WLANMODE_11A;
            temp = Convert.ToString((uint)WLAN_mode);
            tlvAddRspParam("wlanMode", temp);

            phone.FTM_WLAN_Pritebex_TxSCPC_CAL_V1(pAsyncPMrHandlerCB, numAverages);

            temp = tlvGetRspParam("measPower");
            power = Convert.ToDouble(temp);
        }
        #endregion
    }
}
