/*
 * Drives an AR6003 device for WLAN tests. SetUpTx turns a channel and bonding state into a carrier
 * frequency and starts continuous transmission, choosing forced-gain or target-power control from
 * the power control mode. It also records every argument, so SetTxPower can restart transmission
 * at a new level. TurnOffTX stops transmission, ResetRxPacketCounts sends a receive-disable
 * command at an adjusted frequency, and GetRxReport reads the receive counters. Every call acts on
 * the object returned by Phone.PhoneInstance, whose WlanId the constructor sets; Disconnect drops
 * all of its server connections.
 */
using RALNOZA.TILib;
using QC.QMSLPhone;
using RALNOZA.CTE.WLANTestSuite;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    /// <summary>
    /// AR6003 device driven through the Pritebex test commands of the shared phone instance; it has
    /// no 80 MHz support.
    /// </summary>
    public class DUT_AR6003 : DutCommon, IWlanDut
    {
        /// <summary>
        /// Holds the last arguments given to SetUpTx; until the first call, SetTxPower replays the
        /// DutTxSettings defaults (2412, 20 MHz, CLPC).
        /// </summary>
        private DutTxSettings txSettings = new DutTxSettings();

        /// <summary>
        /// The id is stored on the phone object, not on this instance, so every later command goes
        /// out under whatever id that object currently holds.
        /// </summary>
        public DUT_AR6003(int wlanId)
        {
            QC.QMSLPhone.Phone phone = Phone.PhoneInstance;
            phone.WlanId = wlanId;
        }

        #region IWlanDut members

        public void SetUpTx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, Phone.WLAN_DataRate rate, bool ldpcRate, bool short11b_nGuard, TxPowerControlMode pwrCtlMode, double powerLevel, uint gain, uint digitalGain, DPDSetting dpdMode, ushort payloadSize, int txChain)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            // Values of 2000 or more are taken as MHz already and sent unchanged, so 2412 stays
            // 2412; smaller values are treated as channel numbers and converted by getChanFreqMhz.
            uint frequency = channel;
            if (channel < 2000)
            {
                frequency = (uint)getChanFreqMhz(channel);
            }
            m_rate = (uint)rate;
            // Settings are saved before the mode checks, so they are kept even when an 80 MHz
            // state throws below.
            SaveTxSettings(channel, cbState, rate, ldpcRate, short11b_nGuard, pwrCtlMode, powerLevel, gain, digitalGain, dpdMode, payloadSize, txChain);
            switch (pwrCtlMode)
            {
                // Open loop sends the raw gain with the forced-gain TPC type; powerLevel is not
                // sent in this branch.
                case TxPowerControlMode.OpenLoop:
                    switch (cbState)
                    {
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ:
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency, (Phone.WLAN_DataRate)rate, gain, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_HT20), Phone.TCMD_TPC_TYPE.TCMD_TPC_FORCED_GAIN);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_HIGH:
                            // For the upper 40 MHz state the command frequency is 10 MHz above the
                            // primary, for example 2412 becomes 2422; the lower state subtracts 10
                            // instead.
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency + 10, (Phone.WLAN_DataRate)rate, gain, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_40MHZ_HIGH), Phone.TCMD_TPC_TYPE.TCMD_TPC_FORCED_GAIN);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_LOW:
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency - 10, (Phone.WLAN_DataRate)rate, gain, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_40MHZ_LOW), Phone.TCMD_TPC_TYPE.TCMD_TPC_FORCED_GAIN);
                            break;
                        // These four states raise WLANCustomException after the settings were
                        // saved; a state not named in this switch, such as WLAN_40_CENTERED, sends
                        // nothing and raises nothing.
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_LOW_HIGH:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_HIGH_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_LOW_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_HIGH_HIGH:
                            throw new WLANCustomException("80MHz channels not supported by DUT");
                    }
                    break;
                // The three target-power modes share one path: powerLevel is sent as the target
                // with the TX_PWR TPC type, and gain is not used. A power control mode outside the
                // four cases of the outer switch sends no command.
                case TxPowerControlMode.SCPC:
                case TxPowerControlMode.CLPC:
                case TxPowerControlMode.OLPC:
                    switch (cbState)
                    {
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ:
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency, (Phone.WLAN_DataRate)rate, powerLevel, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_HT20), Phone.TCMD_TPC_TYPE.TCMD_TPC_TX_PWR);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_HIGH:
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency + 10, (Phone.WLAN_DataRate)rate, powerLevel, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_40MHZ_HIGH), Phone.TCMD_TPC_TYPE.TCMD_TPC_TX_PWR);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_LOW:
                            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_NORMAL), frequency - 10, (Phone.WLAN_DataRate)rate, powerLevel, (Phone.WLAN_Antenna.WLAN_ANTENNA_0), (Phone.WLAN_EnANI.WLAN_ANI_ENABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_ENABLE), AIFSN, (uint)payloadSize, (Phone.WLAN_TxPattern.WLAN_TX_RANDOM), short11b_nGuard, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_40MHZ_LOW), Phone.TCMD_TPC_TYPE.TCMD_TPC_TX_PWR);
                            break;
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_LOW_HIGH:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_HIGH_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_LOW_LOW:
                        case Phone.WLAN_Gen6_ChannelBondingState.WLAN_80_HIGH_HIGH:
                            throw new WLANCustomException("80MHz channels not supported by DUT");
                    }
                    break;
            }
        }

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
        /// Restarts transmission with every saved setting except the power level; the replay also
        /// overwrites the saved powerLevel, so a later call starts from this one.
        /// </summary>
        public void SetTxPower(double powerLevel)
        {
            SetUpTx(txSettings.channel, txSettings.cbState, txSettings.rate, txSettings.ldpcRate, txSettings.short11b_nGuard, txSettings.pwrCtlMode, powerLevel, txSettings.gain, txSettings.digitalGain, txSettings.dpdMode, txSettings.payloadSize, txSettings.txChain);
        }

        /// <summary>
        /// Sends the transmit command in STOP mode, with the remaining arguments fixed. Unlike
        /// SetUpTx, channel always goes through getChanFreqMhz, with no 2000 cutoff.
        /// </summary>
        public void TurnOffTX(uint channel, QC.QMSLPhone.Phone.WLAN_CHAIN_MASK txChain)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_V4_CONT_TRANSMIT((Phone.WLAN_TX_Mode.WLAN_TX_STOP), (uint)getChanFreqMhz(channel), Phone.WLAN_DataRate.WLAN_DRATE_OFDM_1_5MBPS, 0, ((Phone.WLAN_Antenna.WLAN_ANTENNA_1)), (Phone.WLAN_EnANI.WLAN_ANI_DISABLE), (Phone.WLAN_ScramblerState.WLAN_SCRAMBLER_DISABLE), AIFSN, 500, (Phone.WLAN_TxPattern.WLAN_TX_SINE), false, 0, (Phone.TCMD_WLAN_MODE.TCMD_WLAN_MODE_HT20), Phone.TCMD_TPC_TYPE.TCMD_TPC_TX_PWR);
        }

        public void SetUpRx(uint channel, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
        }

        /// <summary>
        /// The receive report yields a single packet total, so totalMacPktCount is set to that same
        /// value.
        /// </summary>
        public void GetRxReport(int rxChain, out uint totalPktCount, out uint totalMacPktCount,
                                out uint crcErrPktCount, out uint secErrPktCount,
                                out double rssiDbm)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            phone.FTM_WLAN_Pritebex_V4_RECEIVE_REPORT(out totalPktCount,
                                    out rssiDbm,
                                    out crcErrPktCount,
                                    out secErrPktCount);
            totalMacPktCount = totalPktCount;
        }

        /// <summary>
        /// The offset runs the other way from SetUpTx: WLAN_40_HIGH lowers the frequency by 10 MHz
        /// and WLAN_40_LOW raises it. If getChanFreqMhz gives 2437 for the channel, the HIGH case
        /// sends 2427. Other states use the converted frequency as is.
        /// </summary>
        public void ResetRxPacketCounts(uint channel, uint channel2, Phone.WLAN_Gen6_ChannelBondingState cbState, int rxChain)
        {
            QC.QMSLPhone.Phone phone = QC.QMSLPhone.Phone.PhoneInstance;
            double freqMhz = getChanFreqMhz(channel);
            uint frequency = (uint)freqMhz;
            if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_HIGH)
            {
                frequency -= 10;
            }
            else if (cbState == Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_LOW)
            {
                frequency += 10;
            }
            // The only device command here is the V3 continuous-receive call with WLAN_DISABLE on
            // antenna 0, unlike the V4 commands used for transmit.
            phone.FTM_WLAN_Pritebex_V3_CONT_RECEIVE(Phone.WLAN_Action.WLAN_DISABLE, 0, frequency, Phone.WLAN_Antenna.WLAN_ANTENNA_0);
        }

        /// <summary>
        /// Drops every server connection of the phone object, which any other user of
        /// Phone.PhoneInstance shares.
        /// </summary>
        public void Disconnect()
        {
            Phone.PhoneInstance.DisconnectAllServers();
        }
        #endregion
    }
}
