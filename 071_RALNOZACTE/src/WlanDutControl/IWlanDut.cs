/*
 * Holds the transmit settings that DUT_AR6003 records on each SetUpTx and replays from SetTxPower.
 */
using RALNOZA.TILib;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    #region Structures

    public class DutTxSettings
    {
        public uint channel;
        public Phone.WLAN_Gen6_ChannelBondingState cbState;
        public Phone.WLAN_DataRate rate;
        public bool ldpcRate;
        public bool bSTBCmode;
        public bool short11b_nGuard;
        /// <summary>
        /// pwrCtlMode selects the branch in DUT_AR6003.SetUpTx: OpenLoop sends gain, while SCPC,
        /// CLPC and OLPC send powerLevel.
        /// </summary>
        public TxPowerControlMode pwrCtlMode;
        public double powerLevel;
        public uint gain;
        public uint digitalGain;
        public DPDSetting dpdMode;
        public ushort payloadSize;
        public int txChain;
        public AntennaSetting antenna;
        public uint phy165Mode;

        /// <summary>
        /// SetTxPower replays these defaults if no SetUpTx came first; bSTBCmode and phy165Mode are
        /// not set here and keep false and 0, and the payload default is 1000 where
        /// DutTxDetailSettings uses 1500.
        /// </summary>
        public DutTxSettings()
        {
            channel = 2412;
            cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ;
            rate = Phone.WLAN_DataRate.WLAN_DRATE_OFDM_6MBPS;
            ldpcRate = false;
            short11b_nGuard = false;
            pwrCtlMode = TxPowerControlMode.CLPC;
            powerLevel = 10;
            gain = 0;
            digitalGain = 0;
            dpdMode = DPDSetting.Enabled;
            payloadSize = 1000;
            txChain = 0;
            antenna = AntennaSetting.ANTENNA0;
        }
    }

    #endregion

}
