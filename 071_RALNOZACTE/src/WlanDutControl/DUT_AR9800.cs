/*
 * Drives a WLAN device under test through the shared Phone.PhoneInstance singleton. Most
 * operations build a TLV command in three steps: FTM_WLAN_TLV_Create with an opcode byte, then
 * tlvAddRspParam for each named string parameter, then FTM_WLAN_TLV_Complete; results are read
 * afterwards by name with tlvGetRspParam. Channel arguments below 2000 are turned into MHz with
 * getChanFreqMhz, and values of 2000 or more are passed through as frequencies. State carries
 * between calls in several places: txSettings, the inherited m_rate, m_txChainMask, m_calPoints
 * and mCalScheme, and WlanTestSharedInfo.PathNameIndex. Because of that, TxCalInit has to run
 * before TxCalibration, and LoadDUT before the rest, with Disconnect last.
 */
using System;

using RALNOZA.TILib.WCNTester;
using System.Text;
using RALNOZA.TILib.InterfaceDefinitions;
using RALNOZA.CTE.WLANTestSuite;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Implements the TX calibration, register, device, non-volatile memory and OTP-stream
    /// interfaces on top of DutCommon. Methods that talk to the device fetch Phone.PhoneInstance on
    /// each call rather than keeping a reference, so every instance of this class shares one
    /// connection.
    /// </summary>
    public class DUT_AR9800 : DutCommon, IWlanTxCal, IWlanReg, IWlanDut, IWlanNVMemAccess, IWlanOTPStream
    {
        /// <summary>
        /// Holds the id given to the constructor. The id that reaches the device is the one written
        /// into the shared Phone instance.
        /// </summary>
        private int WlanID = 0;
        /// <summary>
        /// Filled by SaveTxSettings and read back by SetTxPower, so that a TX setup can be replayed
        /// with only the power level changed.
        /// </summary>
        private DutTxSettings txSettings = new DutTxSettings();

        /// <summary>
        /// Writes the id into the shared Phone singleton as well as into the field. Creating a
        /// second instance with another id therefore changes the id the singleton carries for every
        /// existing instance.
        /// </summary>
        public DUT_AR9800(int wlanId)
        {
            WlanID = wlanId;
            Phone QMSLPhone = Phone.PhoneInstance;
            QMSLPhone.WlanId = wlanId;
        }

        /// <summary>
        /// Forwards the instance number straight to the Phone layer, with no TLV and no state kept
        /// here.
        /// </summary>
        public override void SetInstance(uint instance)
        {
            Phone QMSLPhone = Phone.PhoneInstance;
            QMSLPhone.FTM_WLAN_SetInstance(instance);
        }

        /// <summary>
        /// Registers the message callback and sets the timeout before issuing the load, so both are
        /// in place when the load runs. Only DLLname, broadDataFName, NVMemOption and ssid reach
        /// the load call itself.
        /// </summary>
        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, int NVMemOption, uint ssid, uint timeOut)
        {
            Phone QMSLPhone = Phone.PhoneInstance;
            // The delegate is stored in an inherited field rather than a local, which keeps it
            // reachable for as long as this object is.
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(asyncQmslMsgCB);
            QMSLPhone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);
            QMSLPhone.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            QMSLPhone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);
        }
        /// <summary>
        /// Always ends by throwing WLANCustomException, whatever the arguments. TX setup for this
        /// device goes through SetUpTxDetail instead.
        /// </summary>
        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            Phone QMSLPhone = Phone.PhoneInstance;
            uint chan = channel;
            // Values below 2000 are treated as channel numbers and converted to MHz. Anything from
            // 2000 up is assumed to already be a frequency.
            if (channel < 2000)
            {
                // Support passing native DUT channel frequency
                chan = (uint)getChanFreqMhz(channel);
            }
            throw new WLANTestSuite.WLANCustomException("AR9800 doesn't support SetupTx, please use SetUpTxDetail");
        }

        /// <summary>
        /// Copies all twelve arguments into txSettings and keeps no other state, so the most recent
        /// call wins.
        /// </summary>
        private void SaveTxSettings(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain,
            uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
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
            return;

        }

        /// <summary>
        /// Replays the channel, rate, gain and other settings stored by SaveTxSettings through
        /// SetUpTx, replacing only the power level with the argument.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            SetUpTx(txSettings.channel, txSettings.cbState, txSettings.rate, txSettings.ldpcRate,
                                        txSettings.short11b_nGuard, txSettings.pwrCtlMode, powerLevel, txSettings.gain,
                                        txSettings.digitalGain, txSettings.dpdMode, txSettings.payloadSize, txSettings.txChain);
        }


        /// <summary>
        /// Runs in this order: first TurnOffTX sends its own TLV, then the channels are converted,
        /// then one opcode-1 TLV is opened, filled with defaults and power-control parameters, and
        /// completed. TurnOffTX receives the raw channel because it does its own frequency
        /// conversion.
        /// </summary>
        public override void SetUpTxDetail(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState
            , Phone.WLAN_DataRate rate, TxPowerMode pwrMode, Phone.WLAN_TX_Mode txMode, Phone.WLAN_CHAIN_MASK txChainMask
            , double powerLevel, uint gain, int digitalGain, uint PASetting
            , uint payLoadSize, bool short11b_nGuard, bool ldpcRate, bool bSTBCmode, uint aggregation
            , DPDSetting dpdMode, HCSetting HC_Enable, int ifs //in unit of 1us
            , uint dutyCycle, TxDataPattern nPattern, byte[] pattern, bool broadcastMode, uint nPacket, uint iAIFSN,
            bool scramblerDisable, out double txPower)
        {

            // The requested power is the default result. It is overwritten only in the -100 case
            // after the TLV completes.
            txPower = powerLevel;
            Phone QMSLPhone = Phone.PhoneInstance;

            //Need to tun off TX, before performing channel change
            TurnOffTX(channel, txChainMask);

            string txRspVal;
            uint chan = (uint)channel;
            if (channel < 2000)
            {
                // Support passing native DUT channel frequency
                chan = (uint)getChanFreqMhz(channel);
            }
            uint chan2 = (uint)channel2;
            if (channel2 < 2000)
            {
                // Support passing native DUT channel2 frequency
                chan2 = (uint)getChanFreqMhz(channel2);
            }
            // Opens the TLV that SetUpTxDefault and the tlvAddRspParam calls below all add to.
            // Nothing is sent until FTM_WLAN_TLV_Complete, so every parameter has to be added
            // between these two calls.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)1);

            SetUpTxDefault(chan, chan2, cbState, rate, txMode, txChainMask, payLoadSize,
                            short11b_nGuard, ldpcRate, bSTBCmode, aggregation, dpdMode, HC_Enable, ifs,
                            dutyCycle, nPattern, pattern, broadcastMode, nPacket, iAIFSN, scramblerDisable);

            // For fixed-gain and off modes, tpcm is set to 4, and the gain index and DAC gain are
            // sent as they are. powerLevel is not sent in this branch.
            if (pwrMode == TxPowerMode.ForcedDesiredGain || pwrMode == TxPowerMode.Off)
            {
                txRspVal = Convert.ToString((uint)4); // disabled both CLPC & Rate based power control
                tlvAddRspParam("tpcm", txRspVal);
                txRspVal = Convert.ToString((uint)gain);
                tlvAddRspParam("gainIdx", txRspVal);
                txRspVal = Convert.ToString(digitalGain);
                tlvAddRspParam("dacGain", txRspVal);
            }
            else if (pwrMode == TxPowerMode.TxPowerAuto)
            {
                // Auto mode sends only tpcm 2. Neither a power value nor gains are added, so the
                // device picks the level.
                txRspVal = Convert.ToString((uint)2); // enable both CLPC & Rate based power control
                tlvAddRspParam("tpcm", txRspVal);
            }
            else if (pwrMode == TxPowerMode.TxPowerForce_OLPC || pwrMode == TxPowerMode.TxPowerForce_CLPC
                     || pwrMode == TxPowerMode.TxPowerForce_SCPC)
            {
                // All three forced-power modes share tpcm 0 plus txPower0.
                // Convert.ToString(double) formats by the current culture, so a powerLevel of 15.5
                // is sent as "15.5" under an invariant-style culture.
                txRspVal = Convert.ToString((uint)0);
                tlvAddRspParam("tpcm", txRspVal);
                txRspVal = Convert.ToString(powerLevel);
                tlvAddRspParam("txPower0", txRspVal);
            }
            else
            {
                // Any other TxPowerMode throws here, after the TLV has been opened and filled but
                // before FTM_WLAN_TLV_Complete.
                throw new WLANTestSuite.WLANCustomException("AR9800 doesn't support selected pwrMode");
            }

            QMSLPhone.FTM_WLAN_TLV_Complete();

            //if power auto, need to return MaxPower below
            if (powerLevel == -100)
            {
                // A powerLevel of exactly -100 asks for the target power to be reported back. It
                // can only be read after completion, because the response exists only once the TLV
                // has been sent. -100 is exactly representable as a double, so the equality test
                // is exact.
                txRspVal = tlvGetRspParam("TargetPower");
                txPower = Convert.ToDouble(txRspVal);
            }
        }

        /// <summary>
        /// Sends the same opcode as SetUpTxDetail but with just the converted channel and txMode 0.
        /// This stops transmission before a channel change.
        /// </summary>
        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
            Phone QMSLPhone = Phone.PhoneInstance;

            string txRspVal;
            uint chan = channel;
            if (channel < 2000)
            {
                // Support passing native DUT channel frequency
                chan = (uint)getChanFreqMhz(channel);
            }
            QMSLPhone.FTM_WLAN_TLV_Create((byte)1);
            txRspVal = Convert.ToString((uint)(chan));
            tlvAddRspParam("channel", txRspVal);
            txRspVal = Convert.ToString((uint)0);  // setup tx mode 0
            tlvAddRspParam("txMode", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete();
        }

        public override void GetTxReport(int txChain, out uint TxRGdPkt, out uint TxRTemp, out uint TxRput, out double rssiDbm, out uint TxRGainIdx, out uint TxRDacGain, out uint TxRPAcfg, out uint TxRpdadc)
        {
            uint nDefaultParam = 0;
            // Every output starts at 0, so a field missing from the response is reported as 0
            // rather than left unassigned.
            TxRGdPkt = TxRTemp = TxRput = TxRGainIdx = TxRDacGain = TxRPAcfg = TxRpdadc = nDefaultParam;
            rssiDbm = 0;
            Phone QMSLPhone = Phone.PhoneInstance;


            // The report request is an opcode-10 TLV with no parameters. All values come from the
            // response read after completion.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)10);
            QMSLPhone.FTM_WLAN_TLV_Complete();

            // parse the resulting response
            string txRspVal;
            txRspVal = tlvGetRspParam("goodPackets");
            // An empty response string means the field is absent and the default is kept. A
            // non-empty value that is not numeric makes Convert throw a FormatException.
            if (txRspVal.Length != 0)
            {
                TxRGdPkt = Convert.ToUInt32(txRspVal);
            }

            txRspVal = tlvGetRspParam("thermCal");
            if (txRspVal.Length != 0)
            {
                TxRTemp = Convert.ToUInt32(txRspVal);
            }
            txRspVal = tlvGetRspParam("TxThrPut");
            if (txRspVal.Length != 0)
            {
                TxRput = Convert.ToUInt32(txRspVal);
            }
            txRspVal = tlvGetRspParam("rssi");
            if (txRspVal.Length != 0)
            {
                rssiDbm = Convert.ToDouble(txRspVal);
            }

            txRspVal = tlvGetRspParam("gainIdx");
            if (txRspVal.Length != 0)
            {
                TxRGainIdx = Convert.ToUInt32(txRspVal);
            }
            txRspVal = tlvGetRspParam("dacGain");
            // A value starting with "-" is skipped because Convert.ToUInt32 would throw an
            // OverflowException on it. For example, "-3" leaves TxRDacGain at 0.
            if (txRspVal.Length != 0 && !txRspVal.Trim().StartsWith("-"))
            {
                TxRDacGain = Convert.ToUInt32(txRspVal);
            }
            txRspVal = tlvGetRspParam("paCfg");
            if (txRspVal.Length != 0)
            {
                TxRPAcfg = Convert.ToUInt32(txRspVal);
            }
            txRspVal = tlvGetRspParam("pdadc");
            if (txRspVal.Length != 0)
            {
                TxRpdadc = Convert.ToUInt32(txRspVal);
            }
            // thermCal is logged as two per-chain bytes: the low byte for chain 0 and the next
            // byte for chain 1. For example, 0x1A2B logs chain0 as 43 and chain1 as 26.
            logMessage("FTM_WLAN_Pritebex_Tx_Report(" + "goodPackets " + TxRGdPkt + ", "
                                                    + "thermCal chain0 " + (TxRTemp & 0xFF) + ", "
                                                    + "thermCal chain1 " + ((TxRTemp>>8) & 0xFF) + ", "
                                                    + "Throughput " + TxRput + ", "
                                                    + "rssi " + rssiDbm + ", "
                                                    + "gainIdx " + TxRGainIdx + ", "
                                                    + "dacGain " + TxRDacGain + ", "
                                                    + "paCfg " + TxRPAcfg + ", "
                                                    + "pdadc " + TxRpdadc + ")");
        }

        // --------------------------------------------------------------
        // Rx Commands
        // --------------------------------------------------------------
        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        { }

        // Helper function
        private void GetRxRept(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            // Zeroes every output, then sends an empty opcode-11 TLV and parses each named field
            // only when the response holds a non-empty value for it.
            uint nDefaultParam = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = nDefaultParam;
            rssiDbm = 0;
            Phone QMSLPhone = Phone.PhoneInstance;
            evm0 = 0; evm1 = 0; evm2 = 0;
            // endTime is reused to hold the elapsed time once startTime has been subtracted.
            // byteCount likewise ends up holding byteCount minus dontCount.
            int endTime = 0, byteCount = 0;
            tPut = 0;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)11);
            QMSLPhone.FTM_WLAN_TLV_Complete();

            // parse the resulting response
            string rxRspVal;
            rxRspVal = tlvGetRspParam("totalPkt");
            if (rxRspVal.Length != 0)
            {
                totalPktCount = Convert.ToUInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("goodPackets");
            if (rxRspVal.Length != 0)
            {
                totalMacPktCount = Convert.ToUInt32(rxRspVal);
            }

            rxRspVal = tlvGetRspParam("crcErrPkt");
            if (rxRspVal.Length != 0)
            {
                crcErrPktCount = Convert.ToUInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("secErrPkt");
            if (rxRspVal.Length != 0)
            {
                secErrPktCount = Convert.ToUInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("rssi");
            if (rxRspVal.Length != 0)
            {
                rssiDbm = Convert.ToDouble(rxRspVal);
            }
            // response for chain select - 0 or 1      
            rxRspVal = tlvGetRspParam("evm0");
            if (rxRspVal.Length != 0)
            {
                evm0 = Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("evm1");
            if (rxRspVal.Length != 0)
            {
                evm1 = Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("evm2");
            if (rxRspVal.Length != 0)
            {
                evm2 = Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("endTime");
            if (rxRspVal.Length != 0)
            {
                // If startTime is absent, endTime is used as the elapsed time on its own. If
                // endTime is absent but startTime is present, the result is negative and
                // throughput stays 0.
                endTime = Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("startTime");
            if (rxRspVal.Length != 0)
            {
                endTime-= Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("byteCount");
            if (rxRspVal.Length != 0)
            {
                // For example, byteCount 1000000, dontCount 0, startTime 500 and endTime 2500 give
                // 8000000 / (0.001 × 2000), so tPut is 4000000.
                byteCount = Convert.ToInt32(rxRspVal);
            }
            rxRspVal = tlvGetRspParam("dontCount");
            if (rxRspVal.Length != 0)
            {
                byteCount -= Convert.ToInt32(rxRspVal);
            }
            // Both guards keep tPut at 0 when the elapsed time or payload is zero or negative,
            // which also avoids dividing by zero.
            if (endTime > 0 && byteCount > 0)
            {
                tPut = (int)((byteCount * 8.0)/(0.001 * endTime));
            }

            // rssi is rounded for the log with Convert.ToInt32, which rounds halves to even. For
            // example, -52.5 logs as -52.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(" + "totalPkt " + totalPktCount + ", "
                                                    + "Throughput " + tPut + ", "
                                                    + "rssi " + Convert.ToInt32(rssiDbm) + ", "
                                                    + "evm0 " + evm0 + ", "
                                                    + "evm1 " + evm1 + ", "
                                                    + "evm2 " + evm2 + ", "
                                                    + "crcErrPkt " + crcErrPktCount + ", "
                                                    + "secErrPktCount " + secErrPktCount + ")");
        }

        // AutoTest's IWlanReg 
        public void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm)
        {
            // The IWlanReg form calls the same helper and drops the EVM and throughput values.
            int evm0 = 0, evm1 = 0, evm2 = 0, tPut = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm, 
                    out evm0, out evm1, out evm2, out tPut);
        }

        // AutoTest's IWlanDut
        public override void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm, out int evm0, out int evm1, out int evm2, out int tPut)
        {
            // The IWlanDut form returns everything the helper parses. Its own pre-zeroing is
            // repeated inside GetRxRept.
            uint nDefaultParam = 0;
            totalPktCount = totalMacPktCount = crcErrPktCount = secErrPktCount = nDefaultParam;
            evm0 = evm1 = evm2 = 0;
            rssiDbm = 0;
            tPut = 0;
            GetRxRept(rxChain, out totalPktCount, out totalMacPktCount, out crcErrPktCount, out secErrPktCount, out rssiDbm,
                      out evm0, out evm1, out evm2, out tPut);
        }
        public void ResetRxPacketCounts(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            //Just in case the given DUT is a QXP DUT, translate the given channel ID into frequency
            //on QXP, the FTM_WLAN_TLV_Create() will return false automatically if the TLV doesn't exist
            Phone QMSLPhone = Phone.PhoneInstance;

            // Sends an opcode-2 TLV with the converted channel, the rate held in m_rate, the RX
            // chain and a derived WLAN mode. The m_rate value comes from earlier calls such as
            // TxCalibration.
            uint chan = channel;
            if (channel < 2000)
            {                
                // Support passing native DUT channel frequency
                chan = (uint)getChanFreqMhz(channel);
            }
            Phone.TCMD_WLAN_MODE wlanMode;
            // The mode is derived from the bonding state together with m_rate cast to WLAN_RATE,
            // so the result depends on the last rate stored in m_rate.
            WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (WLAN_RATE)m_rate, out wlanMode);

            QMSLPhone.FTM_WLAN_TLV_Create((byte)2);
            string rspValue = Convert.ToString(chan);
            tlvAddRspParam("channel", rspValue);
            rspValue = Convert.ToString(m_rate);
            tlvAddRspParam("rateMask", rspValue);
            rspValue = Convert.ToString((uint)rxChain);
            tlvAddRspParam("rxChain", rspValue);
            rspValue = Convert.ToString((uint)wlanMode);
            tlvAddRspParam("wlanMode", rspValue);
            QMSLPhone.FTM_WLAN_TLV_Complete();
            logMessage("FTM_WLAN_Pritebex_Rx()");
        }

        public override void XtalCalInit(int XtalTargetPPM, uint XtalTolerancePPM, int XtalCapDelta, Phone.WLAN_XTAL_STORAGE_OTP dXtalCalSaveOption, uint dCapOut)
        {
            Phone QMSLPhone = Phone.PhoneInstance;

            // Forwards the target, tolerance, cap delta and storage option, with 1000 and 2000 as
            // fixed trailing arguments.
            QMSLPhone.FTM_WLAN_Pritebex_xtal_CAL_INIT(XtalTargetPPM, XtalTolerancePPM, XtalCapDelta, dXtalCalSaveOption, 1000, 2000);
        }

        public override void XtalCalibration(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint gainIndex, int dacGain, int paCfg, uint numAverages, out uint xtalCap, out double freqErrPPM)
        {
            Phone QMSLPhone = Phone.PhoneInstance;
            Phone.asyncHandlerCWFreqErrCallBack pAsyncFreqErrHandlerCB = null;
            xtalCap = 0;
            // -999 and 0 remain the outputs only if the response is never parsed. Any failure is
            // rethrown before the method returns.
            freqErrPPM = -999;
            try
            {
                // Insuring the correct PATH index of the calibration data used by portman, which is indexed by iPath. 
                // Keeping in mind index = chain-1, e.g. iPath = PATH_0 (0) <=> Chain 0 <=> index = 0;                
                WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;

                // The frequency-error callback is created before the TLV and is handed to the
                // calibration call after completion.
                pAsyncFreqErrHandlerCB = new Phone.asyncHandlerCWFreqErrCallBack(asyncFreqErrCB);

                uint chan = channel;
                if (channel < 2000)
                {
                    // Support passing native DUT channel frequency
                    chan = (uint)getChanFreqMhz(channel);
                }
                // Stores the chain mask in shared state, where later calls that read m_txChainMask
                // will see it.
                m_txChainMask = (uint)txChainMask;

                // Builds an opcode-3 TLV with TX stopped, tpcm hold mode (4) and fixed gain, DAC
                // gain and PA configuration. The device calibrates the crystal from this
                // configuration.
                QMSLPhone.FTM_WLAN_TLV_Create((byte)3);

                // parameters taken from the std settings
                string txRspVal = Convert.ToString(chan);
                tlvAddRspParam("channel", txRspVal);
                Phone.WLAN_TX_Mode txMode = Phone.WLAN_TX_Mode.STOP;
                txRspVal = Convert.ToString((uint)txMode);
                tlvAddRspParam("txMode", txRspVal);
                Phone.TCMD_WLAN_MODE wlanMode = Phone.TCMD_WLAN_MODE.CQA_OLD; // In this mode (CQA_OLD) - the driver will automatically derive the bandwidth and PHY mode in accordance to the requested rate.
                txRspVal = Convert.ToString((uint)wlanMode);
                tlvAddRspParam("wlanMode", txRspVal);
                txRspVal = Convert.ToString((uint)txChainMask);
                tlvAddRspParam("txChain0", txRspVal);
                // hard set the gain control mode to hold mode (TPC_HOLD_MODE = 4)
                txRspVal = Convert.ToString(4);
                tlvAddRspParam("tpcm", txRspVal);
                // Initial setup for fixed cal index & dac gain corrections
                tlvAddRspParam("gainIdx", gainIndex.ToString());
                tlvAddRspParam("dacGain", dacGain.ToString());
                tlvAddRspParam("paConfig", paCfg.ToString());

                QMSLPhone.FTM_WLAN_TLV_Complete();

                // Runs after FTM_WLAN_TLV_Complete so the TLV setup is already applied. The cap
                // value and frequency error are read from the response only after it returns.
                QMSLPhone.FTM_WLAN_Pritebex_xtal_CAL(pAsyncFreqErrHandlerCB, numAverages);

                //parse the resulting response
                txRspVal = tlvGetRspParam("XTAL_CAP_VALUE");
                // Neither value is checked for emptiness, so a missing field raises a
                // FormatException, which is wrapped below.
                xtalCap = Convert.ToUInt32(txRspVal);

                txRspVal = tlvGetRspParam("XTAL_FREQERRPPM");
                freqErrPPM = Convert.ToDouble(txRspVal);
            }
            catch (Exception ex)
            {
                // Every exception is replaced by a plain Exception whose message embeds the
                // original ToString(), so callers cannot catch the original exception type.
                throw new Exception("XtalCalibration failed : " + ex.ToString());
            }
        }

        // Initialize for default calibration scheme
        public override void TxCalInit(byte[] DLLname, int calPoints, int calGainMode)
        {
            Phone QMSLPhone = Phone.PhoneInstance;

            // Forwards to the library's own calibration initialisation, then records calPoints.
            // TxCalibration sizes its arrays from that value.
            QMSLPhone.FTM_WLAN_Pritebex_Tx_CALIBRATE_INIT(DLLname, calPoints, calGainMode);
            m_calPoints = calPoints;
        }

        // Must call TxCalInit prior to TxCalibration
        public override void TxCalInit(Phone.WLAN_CAL_SCHEME calScheme, int calPoints, int calGainMode)
        {
            // Sends CalScheme, CalMode and CalPoints in an opcode-23 TLV. It records the scheme
            // and the point count for TxCalibration.
            string tmp;
            string name;
            Phone QMSLPhone = Phone.PhoneInstance;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)23);
            mCalScheme = calScheme;

            // Prepare response parameters
            name = "CalScheme"; tmp = Convert.ToString((int)calScheme);
            tlvAddRspParam(name, tmp);
            name = "CalMode"; tmp = Convert.ToString(calGainMode);
            tlvAddRspParam(name, tmp);
            name = "CalPoints"; tmp = Convert.ToString(calPoints);
            tlvAddRspParam(name, tmp);

            QMSLPhone.FTM_WLAN_TLV_Complete();
            // Set only after completion, so if the TLV call throws, the previous point count stays
            // in force.
            m_calPoints = calPoints;

        }
        public override void TxCalDone()
        {
            // Sends an empty opcode-4 TLV to close the calibration sequence begun by TxCalInit.
            Phone QMSLPhone = Phone.PhoneInstance;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)4);
            QMSLPhone.FTM_WLAN_TLV_Complete();
        }

        // calibrate rate using a single unique path - limit narrow 20, nonHT mcs8-15 to path 0 and 1, limit the rest to path 0 and 2
        public override void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate,
                Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal,
                double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit, int[] dacGainInit,
                int[] paCfgInit, uint numAverages, out uint thermCal, out int correction, out uint[] gain, 
                out int[] dacGain, out double[] power)
        {
            // Performs one TX calibration pass for the number of points set by the last TxCalInit.
            // It sets up 20 MHz multi-packet TX in hold mode, sends per-point starting gains and
            // targets, runs the power-meter-driven calibration, then reads per-point results and
            // THERMCAL. The correction output is always returned as 0.
            Phone QMSLPhone = Phone.PhoneInstance;
            Phone.asyncHandlerPMCallBack pAsyncPMHandlerCB = null;
            pAsyncPMHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);

            // Insuring the correct PATH index of the calibration data used by portman, which is indexed by iPath. 
            // Keeping in mind index = chain-1, e.g. iPath = PATH_0 (0) <=> Chain 0 <=> index = 0;                
            WlanTestSharedInfo.PathNameIndex = WlanTestSharedInfo.GetSISOChainNumber((Phone.WLAN_CHAIN_MASK)txChainMask) - 1;

            pAsyncPMHandlerCB = new Phone.asyncHandlerPMCallBack(asyncPMCB);
            // Channels below 2000 are converted to MHz. The second channel is not taken from
            // channel2 and is sent as 0.
            uint chan = channel;
            if (channel < 2000)
            {
                // Support passing native DUT channel frequency
                chan = (uint)getChanFreqMhz(channel);
            }
            uint chan2 = 0; // QXP only
            // Rate and chain mask are stored in shared fields. ResetRxPacketCounts later reads the
            // stored rate through m_rate.
            m_rate = (uint)rate;
            m_txChainMask = (uint)txChainMask;

            // Output arrays have m_calPoints entries. If TxCalInit set 3 points, gain, dacGain and
            // power each have length 3.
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

            // The same TLV receives the default TX setup, the hold-mode tpcm and every per-point
            // parameter before it is completed.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)FTM_WLAN_SETUP_TX);

            Phone.WLAN_Gen6_ChannelBondingState frequencyMode = Phone.WLAN_Gen6_ChannelBondingState.BW_20;
            bool scramblerDisable = false;
            bool shortGi = false;
            DPDSetting dpdMode = DPDSetting.Disabled;
            HCSetting HC_Enable = HCSetting.Disabled;
            int ifs = 0;

            //////--------------------------------------------------------
            //// start the Channel Select mode and setup the tx mode      
            ////--------------------------------------------------------            

            uint dutyCycle = 99; // tx off
            TxDataPattern nPattern = TxDataPattern.PN9_PATTERN; // no effect
            byte[] pattern = new byte[10]; // default pattern for cat, not in use here
            uint iAIFSN = 0; //AIFSN;
            // Bandwidth is fixed at BW_20 and the TX mode at MULTIPLE_PACKET_NONCONT, whatever
            // rate is requested. Short GI, LDPC, STBC and the scrambler flag are all passed as
            // false.
            SetUpTxDefault(chan, chan2, frequencyMode, 
                 (Phone.WLAN_DataRate)m_rate,
                 Phone.WLAN_TX_Mode.MULTIPLE_PACKET_NONCONT, 
                 (Phone.WLAN_CHAIN_MASK)txChainMask, 
                 (uint)payloadSize,
                 shortGi, //interframe Spacing 0 == long, 1 == short
                 false, //LDPC 0 == off, 1 == on
                 //AR9380 settings
                 false, //tx Type, 1 == STBC TX, 0 == spatial MIMO
                 0, //aggregation a.k.a. frame control, for 1 MPDU deaggregation use 8, 
                 dpdMode, HC_Enable, ifs, dutyCycle, nPattern, pattern, false, 0, iAIFSN,
                 (scramblerDisable == true) ? true : false);

            // Control Tx Power and hold Target Power constant for power measurement
            string txRspVal = Convert.ToString((uint)WLAN_TPCM_TYPE.TPC_HOLD_MODE); // disabled both CLPC & Rate based power control
            tlvAddRspParam("tpcm", txRspVal);

            // Add additional parameters to the tx setup TLV in order to support
            // Calibration scheme
            string name;
            // Keys carry the point index as a suffix. With 3 points, gainIdx0..2, dacGain0..2,
            // targetPower0..2, measPowerDelta0..2 and maxIteration0..2 are sent. Each input array
            // is indexed up to m_calPoints - 1 and must be at least that long.
            for (int i = 0; i < m_calPoints; i++)
            {
                name = "gainIdx" + i.ToString(); txRspVal = Convert.ToString(gainInit[i]);
                tlvAddRspParam(name, txRspVal);
                name = "dacGain" + i.ToString(); txRspVal = Convert.ToString(dacGainInit[i]);
                tlvAddRspParam(name, txRspVal);
                name = "targetPower" + i.ToString(); txRspVal = Convert.ToString(dTxPwrGoal[i]);
                tlvAddRspParam(name, txRspVal);
                 name = "measPowerDelta" + i.ToString(); txRspVal = Convert.ToString(deltaTxPwrGoal[i]);
                tlvAddRspParam(name, txRspVal);
                name = "maxIteration" + i.ToString(); txRspVal = Convert.ToString(iMaxIteration[i]);
                tlvAddRspParam(name, txRspVal);
            }
            // The single gain slope applies to all points.
            name = "gainSlope"; txRspVal = Convert.ToString(slope);
            tlvAddRspParam(name, txRspVal);

            QMSLPhone.FTM_WLAN_TLV_Complete();
            // Runs the calibration only after the setup TLV has completed. The callback supplies
            // power-meter readings during the run.
            QMSLPhone.FTM_WLAN_Pritebex_Tx_CAL(pAsyncPMHandlerCB, numAverages);

            //parse the resulting response
            for (int i = 0; i < m_calPoints; i++)
            {
                // Results are read back per point under the same index-suffixed names. The
                // conversions are not guarded, so a missing value throws.
                name = "measPower" + i.ToString(); txRspVal = tlvGetRspParam(name);
                power[i] = Convert.ToDouble(txRspVal);

                name = "gainIdx" + i.ToString(); txRspVal = tlvGetRspParam(name);
                gain[i] = Convert.ToUInt32(txRspVal);

                name = "dacGain" + i.ToString(); txRspVal = tlvGetRspParam(name);
                dacGain[i] = Convert.ToInt32(txRspVal);
            }
            name = "THERMCAL"; txRspVal = tlvGetRspParam(name);
            thermCal = Convert.ToUInt32(txRspVal);
        }
        public override void TxCalMemCommit(byte itemplate, byte iWriteOption, byte iMemSize, byte iCompress, byte iOverwrite, byte[] Section)
        {
            uint memSize = 0;
            uint memSectionItems = 0;
            int numItems = 0;

            // Maps the size code to bytes: 0 to 0, 1 to 1024, 2 to 2048, 3 to 4096 and 4 to 8192.
            // Any other code leaves memSize at 0.
            if (iMemSize == 0) memSize = 0;
            else if (iMemSize == 1) memSize = 1 << 10;
            else if (iMemSize == 2) memSize = 2 << 10;
            else if (iMemSize == 3) memSize = 4 << 10;
            else if (iMemSize == 4) memSize = 8 << 10;

            numItems = 0;
            // Builds a bitmask from section ids, stopping at the first 0 or after 32 entries. For
            // example, {1, 3, 0} gives (1<<1)|(1<<3) = 10.
            for (int i = 0; i < 32; i++)
            {
                if (Section[i] == 0) break;
                numItems = numItems | (1 << Section[i]);
            }
            // The cast to ushort keeps only bits 0–15, so section ids from 16 upward do not reach
            // the commit call.
            memSectionItems = (ushort)numItems;

            Phone QMSLPhone = Phone.PhoneInstance;
            QMSLPhone.FTM_WLAN_Pritebex_MEM_COMMIT(itemplate, iWriteOption, memSize, iCompress, iOverwrite, memSectionItems);
        }
        /// <summary>
        /// This and the other OTP and NVMEM methods all use opcode 16 and differ only in
        /// NVMEM_actions: 0 read, 1 write, 2 commit, 3 list, 4 add item, 6 set MAC and 7 get MAC.
        /// </summary>
        public override void otpStreamCommit()
        {
            string txRspVal;
            Phone QMSLPhone = Phone.PhoneInstance;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            txRspVal = Convert.ToString(2); // act 2 = commit OTP stream
            tlvAddRspParam("NVMEM_actions", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete();
        }
        public override void otpStreamList(out string listValue)
        {
            string txRspVal;
            Phone QMSLPhone = Phone.PhoneInstance;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            listValue = "";
            txRspVal = Convert.ToString(3); // act 3 = list OTP stream
            tlvAddRspParam("NVMEM_actions", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete();

            listValue = tlvGetRspParam("");
        }
        /// <summary>
        /// Adds one patch item to the OTP stream under the given stream id. The hex address and
        /// value strings are converted and sent as decimal.
        /// </summary>
        public override void otpStreamAddItem(StreamPatchType iStreamID, string regAddr, string regValue, ushort patchMode, regPatchSize numBytes)
        {
            string txRspVal;
            Phone QMSLPhone = Phone.PhoneInstance;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            // act 4 = OTP Stream add item
            txRspVal = Convert.ToString(4);
            tlvAddRspParam("NVMEM_actions", txRspVal);
            // Priority ID
            txRspVal = Convert.ToString((uint)iStreamID);
            tlvAddRspParam("NVMEM_streamID", txRspVal);
            uint uiMemValue = 0;
            uint memAddr = 0;

            // Mem Value, parsed as hex
            uiMemValue = Convert.ToUInt32(regValue, 16);

            // Mem Addr
            memAddr = Convert.ToUInt32(regAddr, 16);
            // The parsed address is sent in decimal. For example, "0x10" is sent as "16".
            txRspVal = Convert.ToString(memAddr);
            tlvAddRspParam("NVMEM_address", txRspVal);
            // Mem Value
            txRspVal = Convert.ToString(uiMemValue);
            tlvAddRspParam("NVMEM_value", txRspVal);

            // Number of Bytes
            int numBytesInt = 1; // 9270 has only 1-byte write capability
            // The size is always sent as 1, whatever numBytes is.
            txRspVal = Convert.ToString(numBytesInt);
            tlvAddRspParam("NVMEM_size", txRspVal);

            QMSLPhone.FTM_WLAN_TLV_Complete();
        }
        public override void MacAddressGet(out string aiMAC_Address)
        {
            // act 7 = OTP Stream get MAC address
            Phone QMSLPhone = Phone.PhoneInstance;
            string txRspVal;

            // Sends action 7, then takes the MAC address text from the response once the TLV has
            // completed.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            aiMAC_Address = "";
            txRspVal = Convert.ToString(7);
            tlvAddRspParam("NVMEM_actions", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete();
            aiMAC_Address = tlvGetRspParam("");
        }
        public override void MacAddressSet(byte[] aiMAC_Address)
        {
            // act 6 = OTP Stream set MAC address, use internal ART 2 op table
            Phone QMSLPhone = Phone.PhoneInstance;
            string txRspVal;

            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            txRspVal = Convert.ToString(6);
            tlvAddRspParam("NVMEM_actions", txRspVal);
            // new parameter
            tlvAddRspParam("NVMEM_MAC", aiMAC_Address);
            QMSLPhone.FTM_WLAN_TLV_Complete();
        }
        public override void NVMemWrite(byte iMemOption, uint iMemAddr, uint iMemValue)
        {
            string txRspVal;
            Phone QMSLPhone = Phone.PhoneInstance;

            // Writes one value with action 1. The memory option, address and value are all sent in
            // decimal, and the size is fixed at 1.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            // act 1 = OTP write
            txRspVal = Convert.ToString(1);
            tlvAddRspParam("NVMEM_actions", txRspVal);
            // memory option 0x1: EFUSE, 0x3 : internal flash through factory API
            txRspVal = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", txRspVal);
            //memory Addr
            txRspVal = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", txRspVal);
            // Number of bytes
            int iMenSize = 1; // only 1-byte write permitted in 9270
            txRspVal = Convert.ToString(iMenSize);
            tlvAddRspParam("NVMEM_size", txRspVal);
            // Mem Value
            txRspVal = Convert.ToString(iMemValue);
            tlvAddRspParam("NVMEM_value", txRspVal);

            QMSLPhone.FTM_WLAN_TLV_Complete();
        }
        public override void NVMemRead(byte iMemOption, uint iMemAddr, out string iMemValue, uint iMemSize)
        {
            string txRspVal;
            Phone QMSLPhone = Phone.PhoneInstance;

            // Reads with action 0 and passes the requested byte count through. The result comes
            // back as response text rather than a number.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)16);
            // act 0 = OTP Read
            txRspVal = Convert.ToString(0);
            tlvAddRspParam("NVMEM_actions", txRspVal);
            // memory option 0x1: EFUSE, 0x3 : internal flash through factory API, , 0x2 : internal flash through portman mmap read
            txRspVal = Convert.ToString(iMemOption);
            tlvAddRspParam("NVMEM_mem", txRspVal);
            // memory address
            txRspVal = Convert.ToString(iMemAddr);
            tlvAddRspParam("NVMEM_address", txRspVal);
            // Number of bytes
            txRspVal = Convert.ToString(iMemSize);
            tlvAddRspParam("NVMEM_size", txRspVal);

            QMSLPhone.FTM_WLAN_TLV_Complete();
            iMemValue = tlvGetRspParam("");
        }

        public void RegRead(uint regAddr, out uint regValue) 
        {
            Phone QMSLPhone = Phone.PhoneInstance;

            string txRspVal = "";
            QMSLPhone.FTM_WLAN_TLV_Create((byte)18);
            // The address goes out as "0x" plus uppercase hex. For example, 4660 is sent as
            // "0x1234".
            txRspVal = "0x" + string.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete(); 
            // The register value is parsed from the response's hex text by
            // tlvGetRspParamHexString.
            regValue = tlvGetRspParamHexString("RegValue");
        }
       
        public void RegWrite(uint regAddr, uint regValue)
        {
            Phone QMSLPhone = Phone.PhoneInstance;

            string txRspVal = "";
            // Opcode 19 sends the address in hex but the value in decimal. For example, a value of
            // 0x1F is sent as "31".
            QMSLPhone.FTM_WLAN_TLV_Create((byte)19);
            txRspVal = "0x" + string.Format("{0:X}", regAddr);
            tlvAddRspParam("RegAddr", txRspVal);

            // 16 bit reg value
            txRspVal = string.Format("{0:D}", regValue);
            tlvAddRspParam("RegValue", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete(); 
        }

        public void FieldRead(string fieldName, out uint fieldValue)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 

            // Reads a named field through opcode 24. The field name is sent as given and the
            // result is parsed as hex.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)24);
            tlvAddRspParam("FieldName", fieldName);
            QMSLPhone.FTM_WLAN_TLV_Complete();
            fieldValue = tlvGetRspParamHexString("FieldValue");
        }

        public void FieldWrite(string fieldName, uint fieldValue)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 

            string txRspVal = "";
            // Opcode 25 writes a named field. The value is sent in decimal, in the same way as
            // RegWrite.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)25);
            tlvAddRspParam("FieldName", fieldName);

            // 32 bit field value
            txRspVal = string.Format("{0:D}", fieldValue);
            tlvAddRspParam("FieldValue", txRspVal);
            QMSLPhone.FTM_WLAN_TLV_Complete(); 
        }
        public override void StickyClear(string regField)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 
            // Encoding.ASCII replaces any non-ASCII character with '?', so field names must be
            // plain ASCII to arrive intact.
            QMSLPhone.FTM_WLAN_QCA_StickyClear(System.Text.Encoding.ASCII.GetBytes(regField));
        }

        public override void StickyWrite(string regField, uint regValue, int prePost)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 
            // Forwards the field name as ASCII bytes along with the value and prePost flag. No TLV
            // is built.
            QMSLPhone.FTM_WLAN_QCA_StickyWrite(System.Text.Encoding.ASCII.GetBytes(regField), regValue, prePost);
            return; 
        }

        public override uint GainTblSweepFileSet(string GTblFName)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 
            string txRspVal="";
            uint GTblSize = 0;

            // Sends the sweep file name in an opcode-202 TLV and returns the table size from the
            // response. A missing or non-numeric size throws a FormatException.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)202); 
            tlvAddRspParam("GainTableSweepFile", GTblFName);
            QMSLPhone.FTM_WLAN_TLV_Complete();
            txRspVal = tlvGetRspParam("GainTableSweepSize");
            GTblSize = Convert.ToUInt32(txRspVal);

            return GTblSize;
        }

        public override void GainTblSweepRun(uint GTblIdx)
        {
            Phone QMSLPhone = Phone.PhoneInstance; 
            // Sends the sweep index in decimal in an opcode-203 TLV. Nothing is read back.
            QMSLPhone.FTM_WLAN_TLV_Create((byte)203); 
            tlvAddRspParam("GainTableSweepIndex", Convert.ToString(GTblIdx));
            QMSLPhone.FTM_WLAN_TLV_Complete();
        }

        public void Disconnect()
        {
            Phone QMSLPhone = Phone.PhoneInstance;
            // Unloads the DUT before disconnecting the server, so the unload is issued while the
            // connection is still up.
            QMSLPhone.FTM_WLAN_Pritebex_UNLoadDUT();
            QMSLPhone.DisconnectServer();
        }
    }
}
