/*
 * Drives one WLAN chip through the shared Phone singleton by turning test-suite requests into
 * FTM_WLAN_Pritebex calls. Those requests cover transmit, receive reset and report, transmit
 * calibration, self-calibration, MAC programming and a coexistence register toggle. The
 * constructor writes the WLAN id onto the singleton, so it must run before the other calls.
 * SetUpTx caches every argument so SetTxPower can replay them with only a new power level.
 * TxCalInit stores the calibration point count that TxCalibration uses to size its output arrays.
 * Several calls also feed m_rate and m_txChainMask from the base class, which later calls read
 * back.
 */
using System;
using QC.QMSLPhone;
using RALNOZA.TILib.WCNTester;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// Every hardware call goes through Phone.PhoneInstance, so two instances of this class share
    /// one phone object and the WLAN id most recently written to it.
    /// </summary>
    public class DUT_AR6004 : DutCommon, IWlanTxSelfInitCal, IWlanTxCal, IWlanReg, IWlanDut
    {
        /// <summary>
        /// Read only when building the error text for the unsupported open-loop power search mode.
        /// </summary>
        private int WlanID;
        /// <summary>
        /// Holds the arguments of the most recent SetUpTx call. Before any SetUpTx call, SetTxPower
        /// replays whatever this new object holds.
        /// </summary>
        private DutTxSettings txSettings = new DutTxSettings();
        public DUT_AR6004(int wlanId) : base()
        {
            this.WlanID = wlanId;
            // Writing WlanId to the singleton changes the target for every later caller of
            // PhoneInstance, not only this object.
            Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;
        }
        
        /// <summary>
        /// The value starts at 0 and goes through a local so the ref call has an assigned variable.
        /// If the driver leaves it untouched, the caller gets 0.
        /// </summary>
        public void RegRead(uint regAddr, out uint regValue)
        {
            regValue = 0;
            Phone phone = Phone.PhoneInstance;
            uint rv = regValue;
            phone.FTM_WLAN_Pritebex_ReadReg(regAddr, ref rv);
            regValue = rv;
        }

        /// <summary>
        /// Always throws, so register writes are not available through this interface.
        /// setBTWifiMode writes its register by calling the phone directly instead.
        /// </summary>
        public void RegWrite(uint regAddr, uint regValue)
        {
            regValue = 0;
            Phone phone = Phone.PhoneInstance;
            throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("AR6004 doesn't support Register Write");
        }

        public void FieldRead(string fieldName, out uint regValue)
        {
            throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("AR6004 doesn't support FieldRead");
        }

        public void FieldWrite(string fieldName, uint regValue)
        {
            throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("AR6004 doesn't support FieldWrite");
        }
        /// <summary>
        /// The message callback and the timeout are registered before the load call, so both
        /// already apply while the load is in progress. Only the DLL name, board data file name, NV
        /// memory option and ssid are passed to the load.
        /// </summary>
        public override void LoadDUT(byte[] DLLname, byte[] refDesignPath, byte[] refDesign, byte[] broadDataFName, Int32 NVMemOption, uint ssid, uint timeOut)
        {
            Phone phone = Phone.PhoneInstance;

            // Keeping the delegate in a field keeps it referenced for as long as this object
            // lives, not just for the length of this call.
            pAsyncQmslMsgHandlerCB = new Phone.asyncHandlerQmslMsgCallBack(this.asyncQmslMsgCB);
            phone.FTM_WLAN_Pritebex_Qmsl_Msg_Callback(pAsyncQmslMsgHandlerCB);
            phone.FTM_WLAN_Pritebex_SetTimeout(timeOut);
            phone.FTM_WLAN_Pritebex_LoadDUT(DLLname, broadDataFName, NVMemOption, ssid);

        }
        /// <summary>
        /// Starts a continuous transmit. Arguments are cached first, then the power control mode
        /// and channel bonding state pick the command form. Some states send nothing, and 80 MHz
        /// states throw after the settings are already cached.
        /// </summary>
        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate,
            bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, UInt16 payloadSize, Int32 txChain)
        {
            Phone phone = Phone.PhoneInstance;

            // Values below 2000 are treated as channel numbers and converted to MHz; larger values
            // are taken as MHz. For example, 2412 passes unchanged, while a small channel number
            // goes through getChanFreqMhz.
            uint channel_mhz = channel;
            if (channel < 2000) channel_mhz = (uint) getChanFreqMhz(channel);
            // Remembered so ResetRxPacketCounts can map the bonding state and rate to a WLAN mode
            // later.
            m_rate = (uint) rate;


            // Save settings. SetTxPower function uses this settings
            SaveTxSettings(channel, cbState, rate, ldpcRate, short11b_nGuard, pwrCtlMode, powerLevel, gain, digitalGain, dpdMode, payloadSize, txChain);

            // In open loop, the gain argument is sent in the power slot with the PCDAC control
            // type. SCPC, CLPC and OLPC send powerLevel with PDADC_KLUDGE instead, after first
            // pushing the DPD mode.
            switch (pwrCtlMode)
            {
                case TxPowerControlMode.OpenLoop:
                {
                    switch (cbState)
                    {
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11B:
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AG:
                             phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz, rate,gain,
                                 Phone.WLAN_Antenna.ANT_0,Phone.WLAN_EnANI.ON,Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize), Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0,Phone.TCMD_WLAN_MODE.L_20MHz, Phone.TCMD_TPC_TYPE.PCDAC,txChain);
                             break;
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_LOWER_20:
                             // For the lower HT20 state the transmit frequency is raised by 10
                             // MHz, so 2437 becomes 2447 before the call.
                             phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz + 10, rate, gain,
                                 Phone.WLAN_Antenna.ANT_0,Phone.WLAN_EnANI.ON, Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize), Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0, Phone.TCMD_WLAN_MODE.HT20L, Phone.TCMD_TPC_TYPE.PCDAC,txChain);
                             break;
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_UPPER_20:
                             // For the upper HT20 state the frequency is lowered by 10 MHz, so
                             // 2437 becomes 2427.
                             phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz - 10, rate, gain,
                                 Phone.WLAN_Antenna.ANT_0,Phone.WLAN_EnANI.ON,Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize), Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0, Phone.TCMD_WLAN_MODE.HT20U,Phone.TCMD_TPC_TYPE.PCDAC,txChain);
                             break;


                         // 40 MHz states send no transmit command and return normally, although
                         // their settings have already been saved.
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_LOWER_40:
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_UPPER_40:
                             break;

                         // Throws after SaveTxSettings has run, so the cached settings still hold
                         // this 80 MHz state. A following SetTxPower would therefore throw again.
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_LOW_LOW:
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_HIGH_LOW:
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_LOW_HIGH:
                         case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_HIGH_HIGH:
                             throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("80MHz channels not supported by DUT");
                             
                        // Any other bonding state returns without sending a command.
                        default: return;  
                                               
                    }
                    break;
                
                }
                // Throws before any command is sent, naming the WLAN id in the message.
                case TxPowerControlMode.OpenLoopPowerSearch: 
                    throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("Open Loop Search is not yet implemented for WLAN ID: " + WlanID.ToString());           
                
                case TxPowerControlMode.SCPC :
                case TxPowerControlMode.CLPC :
                case TxPowerControlMode.OLPC :

                    // The DPD mode goes out as a separate parameter command before the transmit
                    // command, for every closed-loop style mode.
                    phone.FTM_WLAN_Pritebex_Tx_params((uint)dpdMode, 0, 0);
                    
                    switch (cbState)
                    {
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11B:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AG:
                            // The requested power level goes in the slot that open loop fills with
                            // gain.
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz, rate, powerLevel,
                                 Phone.WLAN_Antenna.ANT_0, Phone.WLAN_EnANI.ON, Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize),  Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0, Phone.TCMD_WLAN_MODE.L_20MHz, Phone.TCMD_TPC_TYPE.PDADC_KLUDGE, txChain);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_LOWER_20:                            
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz + 10, rate, powerLevel,
                                 Phone.WLAN_Antenna.ANT_0,Phone.WLAN_EnANI.ON,Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize), Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0,Phone.TCMD_WLAN_MODE.HT20L, Phone.TCMD_TPC_TYPE.PDADC_KLUDGE,txChain);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_UPPER_20:
                            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.BG_WIFI, channel_mhz - 10, rate, powerLevel,
                                 Phone.WLAN_Antenna.ANT_0,Phone.WLAN_EnANI.ON,Phone.WLAN_ScramblerState.ON, AIFSN,
                                 Convert.ToUInt32(payloadSize), Phone.WLAN_TxPattern.E_TX_RANDOM_PATTERN, short11b_nGuard, 
                                 0, Phone.TCMD_WLAN_MODE.HT20U ,Phone.TCMD_TPC_TYPE.PDADC_KLUDGE, txChain);
                            break;


                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_LOWER_40:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_UPPER_40:
                            break;

                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_LOW_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_HIGH_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_LOW_HIGH:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11AC_80MHZ_HIGH_HIGH:
                            throw new RALNOZA.CTE.WLANTestSuite.WLANCustomException("80MHz channels not supported by DUT");                           
                        default: return;  
                    }
                    break;                    
            }
        }
        /// <summary>
        /// Copies every SetUpTx argument into txSettings, overwriting the previous set entirely.
        /// </summary>
        void SaveTxSettings(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate,
            bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, UInt16 payloadSize, Int32 txChain)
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
        /// Replays the cached SetUpTx arguments with only the power changed. For example, after
        /// SetUpTx on channel 2412 in CLPC at 15 dBm, SetTxPower(18) repeats the same transmit at
        /// 18. In open loop the power level has no effect on the command, because gain fills that
        /// slot.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            SetUpTx(this.txSettings.channel, this.txSettings.cbState, this.txSettings.rate, this.txSettings.ldpcRate, this.txSettings.short11b_nGuard, this.txSettings.pwrCtlMode,
                powerLevel, this.txSettings.gain, this.txSettings.digitalGain, this.txSettings.dpdMode, this.txSettings.payloadSize, this.txSettings.txChain);
        }
        /// <summary>
        /// Sends the transmit command in DISABLE mode, with fixed filler values for rate, pattern,
        /// payload and control type. Unlike SetUpTx, the channel always goes through
        /// getChanFreqMhz, so it must be a channel number rather than MHz.
        /// </summary>
        public void TurnOffTX(uint channel, Phone.WLAN_CHAIN_MASK txChain)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_Tx(Phone.WLAN_TX_Mode.DISABLE, (uint) getChanFreqMhz(channel), Phone.WLAN_DataRate.RATE_6MBPS, 0, 
                                            Phone.WLAN_Antenna.ANT_0, Phone.WLAN_EnANI.ON, 
                                            Phone.WLAN_ScramblerState.ON, AIFSN, 1500, Phone.WLAN_TxPattern.E_TX_ZERO, 
                                            false, 0, Phone.TCMD_WLAN_MODE.L_20MHz, Phone.TCMD_TPC_TYPE.DAC_WITH_PDADC,(int) txChain);
        }
        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Int32 rxChain)
        {
            // Not-supported by AR-6004
        }
        /// <summary>
        /// All outputs start at 0, and the driver fills four of them. The MAC packet count is a
        /// copy of the total count.
        /// </summary>
        public void GetRxReport(Int32 rxChain, out uint totalPktCount, out uint totalMacPktCount, out uint crcErrPktCount, out uint secErrPktCount, out double rssiDbm)
        {
            totalPktCount = 0;
            totalMacPktCount = 0;
            crcErrPktCount = 0;
            secErrPktCount = 0;
            rssiDbm = 0;
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_Rx_Report(ref totalPktCount, ref rssiDbm, ref crcErrPktCount, ref secErrPktCount);
            totalMacPktCount = totalPktCount;

            // The RSSI is logged as an integer using Convert.ToInt32, which rounds half to even.
            // For example, -55.5 logs as -56 and -54.5 as -54.
            logMessage("FTM_WLAN_Pritebex_Rx_Report(out " + totalPktCount +
                ", out " + Convert.ToInt32(rssiDbm) +
                ", out " + crcErrPktCount +
                ", out " + secErrPktCount + ")");

        }
        /// <summary>
        /// Resets the receive counters on the given channel. The WLAN mode comes from the bonding
        /// state together with m_rate, whichever of SetUpTx or TxCalibration set it last.
        /// </summary>
        public void ResetRxPacketCounts(uint channel,uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, Int32 rxChain)
        {

            Phone phone = Phone.PhoneInstance;
            uint channel_mhz = channel;

            if (channel < 2000) channel_mhz = (uint) getChanFreqMhz(channel);
            Phone.TCMD_WLAN_MODE wmode;
            RALNOZA.CTE.WLANTestSuite.WlanTestSharedInfo.mapbStateToWLAN_MODE(cbState, (WLAN_RATE) m_rate, out wmode);

            // The HT20 offsets here run opposite to SetUpTx. For example, 5180 in the lower state
            // is sent as 5170, and in the upper state as 5190. Other states leave the frequency as
            // is.
            switch (cbState)
            {
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_LOWER_20:
                    channel_mhz = channel_mhz - 10;
                    break;
                case Phone.WLAN_Gen6_ChannelBondingState.WLAN_GEN6_11N_UPPER_20:
                    channel_mhz = channel_mhz + 10;
                    break;
            }
     
            // RESET is the action used, with the antenna fixed to ANT_0.
            phone.FTM_WLAN_Pritebex_Rx_HT( Phone.WLAN_Action.RESET, 0, channel_mhz,  (uint)wmode,
                Phone.WLAN_Antenna.ANT_0, rxChain);
                                    
            logMessage("FTM_WLAN_Pritebex_Rx()");
        }
        /// <summary>
        /// The stored point count sizes the output arrays in TxCalibration, so this call must come
        /// first.
        /// </summary>
        public override void TxCalInit(byte[] DLLname, Int32 calPoints, Int32 calGainMode)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE_INIT(DLLname, calPoints, calGainMode);
            m_calPoints = calPoints;
        }
        /// <summary>
        /// Closes the calibration sequence that TxCalInit opened.
        /// </summary>
        public override void TxCalDone()
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE_Done();
        }
        /// <summary>
        /// Runs one transmit calibration on a channel. It records the rate and chain mask in the
        /// base fields, then hands the goals, slopes, iteration limits and initial gains to the
        /// driver, which fills the thermal value, correction and per-point results. paCfgInit is
        /// not forwarded.
        /// </summary>
        public override void TxCalibration(uint channel, uint channel2, Phone.WLAN_DataRate rate,
            Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint payloadSize, double[] dTxPwrGoal, 
            double[] deltaTxPwrGoal, double slope, uint[] iMaxIteration, uint[] gainInit, 
            Int32[] dacGainInit, Int32[] paCfgInit, uint numAverages, 
            out uint thermCal, out Int32 correction, out uint[] gain, out Int32[] dacGain, out double[] power)
        {
            Phone phone = Phone.PhoneInstance;

            uint channel_mhz = channel;

            if (channel < 2000) channel_mhz = (uint) getChanFreqMhz(channel);
            channel2 = 0; // Not-used for Ath             

            Phone.asyncHandlerPMCallBack pCB = null;

            // A fresh callback delegate is built for each call and passed along with the
            // calibration request.
            pCB = new Phone.asyncHandlerPMCallBack(this.asyncPMCB);

            m_rate = (uint)rate;

            m_txChainMask = (uint) txChainMask;

            // The arrays are sized from m_calPoints set by TxCalInit. The driver call replaces
            // them through its out parameters.
            gain = new uint[m_calPoints];
            dacGain = new Int32[m_calPoints];
            power = new double[m_calPoints];
            for (int i = 0; i < m_calPoints; i++) { gain[i] = 0; dacGain[i] = 0; power[i] = 0; }

            phone.FTM_WLAN_Pritebex_Tx_CALIBRATE(channel_mhz, rate, txChainMask, payloadSize, dTxPwrGoal, deltaTxPwrGoal, slope,
                iMaxIteration, gainInit, dacGainInit, numAverages, pCB, out thermCal, out correction, out gain, out dacGain, out power);
        }
        /// <summary>
        /// Measures the saturation power on one channel and chain for self-calibration. The outputs
        /// are zeroed first, then filled by the driver, and m_txChainMask is updated as a side
        /// effect.
        /// </summary>
        public void SelfCalibrationMeas(uint channel, Phone.WLAN_SINGLE_CHAIN_MASK txChainMask, uint numAverages,
            uint iPSatDAC,double dTargetPower, out double pdPSatPwr, out double pdPSatOfdmDelta, out uint thermCal)
        {
            Phone phone = Phone.PhoneInstance;

            uint channel_mhz = channel;

            if (channel < 2000) channel_mhz = (uint)getChanFreqMhz(channel);
            
            Phone.asyncHandlerPMCallBack pCB = null;
            pCB = new Phone.asyncHandlerPMCallBack(this.asyncPMCB);
            m_txChainMask = (uint) txChainMask;
                        
            thermCal = 0; 
            pdPSatPwr = 0; 
            pdPSatOfdmDelta = 0; 
           
            phone.FTM_WLAN_Pritebex_SELF_CAL_MEAS(
                channel_mhz,
                txChainMask,
                numAverages,
                iPSatDAC,
                dTargetPower,
                pCB,
                out pdPSatPwr,
                out pdPSatOfdmDelta,
                out thermCal);
        }
        /// <summary>
        /// Passes the setup file name to the driver as a byte array, unchanged.
        /// </summary>
        public void SelfCalibrationSetUp(byte[] SetupFName)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SELF_CAL_SETUP(SetupFName); 
        }
        /// <summary>
        /// Asks the driver to write the self-calibration results to the named binary file.
        /// </summary>
        public void SelfCalibrationToBinFile(byte[] binFName)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SELF_CAL_toBin(binFName);
        }
        
        /// <summary>
        /// Runs self-calibration and returns the driver's gain delta, thermal, CMAC and PCDAC
        /// values. All outputs are zeroed before the call. The channel and chain mask go to the
        /// driver as Int16 values.
        /// </summary>
        public void SelfCalibration(
            System.Int16 channel,
            System.Int16 ChainMask,
            out System.Int16 iOlpcGainDelta,
            out System.UInt16 iThermalCal,
            out System.UInt32 cmacOlpc,
            out System.UInt32 cmacPsat,
            out System.Int16 iCmacOlpcPcdac,
            out System.Int16 iCmacPsatPcdac,
            out System.Int16 iPsatParm)
        {
            Phone phone = Phone.PhoneInstance;
            uint channel_mhz = (uint)channel;
            if (channel < 2000) channel_mhz = (uint)getChanFreqMhz( (uint)channel );
            iOlpcGainDelta = 0;
            iThermalCal = 0;
            cmacOlpc = 0;
            cmacPsat = 0;
            iCmacOlpcPcdac = 0;
            iCmacPsatPcdac = 0;
            iPsatParm = 0;

            phone.FTM_WLAN_Pritebex_SELF_CAL( channel, ChainMask,
                                             out iOlpcGainDelta,
            out iThermalCal,
            out cmacOlpc,
            out cmacPsat,
            out iCmacOlpcPcdac,
            out iCmacPsatPcdac,
            out iPsatParm);


        }

        /// <summary>
        /// Commits the self-initialization results, with the write option passed through unchanged.
        /// </summary>
        public void SelfCalibrationCommit(byte iWriteOption)
        {
            Phone phone = Phone.PhoneInstance;
                        
            phone.FTM_WLAN_Pritebex_SELF_INIT_COMMIT(iWriteOption);
        }
        /// <summary>
        /// Writes the MAC address bytes to the location selected by the caller.
        /// </summary>
        public void SetMacLocation(byte[] aiMAC_Address, Int32 location)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_WRITE_MAC_ADDRESS(aiMAC_Address, location);
        }
        /// <summary>
        /// Programs the MAC address into OTP through a separate driver call from SetMacLocation.
        /// </summary>
        public void SetOtpMac(byte[] aiMAC_Address)
        {
            Phone phone = Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_SET_OTP_MAC_ADDRESS(aiMAC_Address);
        }
        /// <summary>
        /// Does a read-modify-write on one register so that only bits 8 through 11 change. Leaving
        /// wifi sets those bits, and moving to wifi clears them. For example, 0x1234 becomes 0x1F34
        /// when leaving wifi and 0x1034 when moving to wifi.
        /// </summary>
        public override void setBTWifiMode(bool toWifi)
        {
            Phone phone = Phone.PhoneInstance;
            uint address = 0x1415C;
            uint data = 0;
            
            if (!toWifi)
            {
                phone.FTM_WLAN_Pritebex_ReadReg(address, ref data);
                data = data | 0xF00;
                phone.FTM_WLAN_Pritebex_WriteReg(address, data);
            }
            else
            {
                phone.FTM_WLAN_Pritebex_ReadReg(address, ref data);
                data = data & (UInt32)0xfffff0ff;
                phone.FTM_WLAN_Pritebex_WriteReg(address, data);
            }
        }
        /// <summary>
        /// Disconnects every server on the shared phone instance, which also affects any other user
        /// of that instance.
        /// </summary>
        public void Disconnect()
        {
            Phone phone = Phone.PhoneInstance;
            phone.DisconnectAllServers();
        }

    }
}
