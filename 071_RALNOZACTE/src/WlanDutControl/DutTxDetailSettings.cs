/*
 * Two plain holders for a detailed transmit setup, with no behaviour beyond their constructor
 * defaults. DutTxDetailSettings names the rate and chain mask with the older enums.
 * DutTxDetailSettings2 adds a Wi-Fi standard, a stream count, a universal rate with a separate
 * rate bandwidth, a guard interval and an ACK request. It also takes the chain mask as a raw
 * number and has no antenna field.
 */
using RALNOZA.TILib;
using QC.QMSLPhone;

using RALNOZA.CYSAVO.WlanDutControl;

namespace RALNOZA.CTE.WlanDutControl
{
    public class DutTxDetailSettings
    {
        public uint phyId;
 
        public uint channel2;
        public uint channel;

        public Phone.WLAN_Gen6_ChannelBondingState cbState;
        public Phone.WLAN_DataRate rate;
        public TxPowerMode pwrMode;
        public Phone.WLAN_TX_Mode txMode;
        public Phone.WLAN_CHAIN_MASK txChainMask;
        public double powerLevel;
        /// <summary>
        /// gain is unsigned, while digitalGain here is a signed int, unlike the uint digitalGain of
        /// DutTxSettings.
        /// </summary>
        public uint gain;  
        
        public int digitalGain;    
        
        public uint PASetting;

        public uint payLoadSize;
        public bool short11b_nGuard;
        public bool ldpcRate;
        public bool bSTBCmode;
        public uint aggregation;

        public DPDSetting dpdMode;
        public HCSetting HC_Enable;

        public int ifs;
        public uint dutyCycle;

        public TxDataPattern nPattern;
        /// <summary>
        /// The constructor never sets pattern, so it stays null; only nPattern gets a default
        /// (PN9).
        /// </summary>
        public byte[] pattern;
        public bool broadcastMode;

        public uint nPacket;
        public uint iAIFSN;

        public bool scramblerDisable;
        public uint antenna;
        public uint phy165Mode;

        /// <summary>
        /// channel defaults to 2412, above the 2000 cutoff at which DUT_AR6003.SetUpTx treats a
        /// value as MHz rather than a channel number; the default rate is OFDM 1.5 Mbps on chain 0
        /// at power 10 and gain 10.
        /// </summary>
        public DutTxDetailSettings()
        {
            phyId = 0;
            channel = 2412;
            cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_20_MHZ;
            rate = Phone.WLAN_DataRate.WLAN_DRATE_OFDM_1_5MBPS;
            pwrMode = TxPowerMode.TxPowerAuto;
            txMode = Phone.WLAN_TX_Mode.WLAN_TX_NORMAL;
            txChainMask = Phone.WLAN_CHAIN_MASK.WLAN_CHAIN_0;
            powerLevel = 10;
            gain = 10;
            digitalGain = 0;
            PASetting = 0;
            payLoadSize = 1500;
            short11b_nGuard = false;
            ldpcRate = false;
            bSTBCmode = false;
            aggregation = 1;
            dpdMode = DPDSetting.Disabled;
            HC_Enable = HCSetting.Disabled;
            ifs = 0;
            dutyCycle = 90;
            nPattern = TxDataPattern.PN9_PATTERN;
            broadcastMode = true;
            nPacket = 1000;
            iAIFSN = 0;
            scramblerDisable = false;
            channel2 = 0;
            antenna = 0;
            phy165Mode = 0;
        }
    }

    public class DutTxDetailSettings2
    {
        public uint wifiStandard;
        public uint phyId;

        public uint channel2;
        public uint channel;
        public uint nss;

        public Phone.WLAN_Gen6_ChannelBondingState cbState;
        public Phone.WLAN_UniversalDataRate rate;
        /// <summary>
        /// rateBw is held apart from cbState, so rate bandwidth and channel bonding are set
        /// independently.
        /// </summary>
        public Phone.WLAN_UniversalRateBW rateBw;
        public TxPowerMode pwrMode;
        public Phone.WLAN_TX_Mode txMode;
        /// <summary>
        /// This is a plain bit mask rather than a WLAN_CHAIN_MASK value; the default 1 sets only
        /// the lowest bit.
        /// </summary>
        public uint txChainMask;
        public double powerLevel;
        public uint gain;

        public int digitalGain;

        public uint PASetting;

        public uint payLoadSize;
        public bool short11b_nGuard;
        public bool ldpcRate;
        public bool bSTBCmode;

        public uint aggregation;

        public DPDSetting dpdMode;
        public HCSetting HC_Enable;

        public int ifs;
        public uint dutyCycle;

        public TxDataPattern nPattern;
        public byte[] pattern;
        public bool broadcastMode;

        public uint nPacket;
        public uint iAIFSN;

        public bool scramblerDisable;
        public bool ackRequest;
        public Phone.WLAN_UniversalGuardInterval guardInterval;
        public uint phy165Mode;

        /// <summary>
        /// Defaults differ from the first class: the bonding state is WLAN_40_CENTERED while rateBw
        /// stays at 20 MHz, the rate is OFDM 6 Mbps, with one spatial stream, a long guard interval
        /// and no ACK request.
        /// </summary>
        public DutTxDetailSettings2()
        {
            wifiStandard = 0;
            phyId = 0;
            channel = 2412;
            cbState = Phone.WLAN_Gen6_ChannelBondingState.WLAN_40_CENTERED;
            rate = Phone.WLAN_UniversalDataRate.WLAN_RATE_OFDM_6MBPS;
            rateBw = Phone.WLAN_UniversalRateBW.WLAN_RATE_BW_20_MHz;
            pwrMode = TxPowerMode.TxPowerAuto;
            txMode = Phone.WLAN_TX_Mode.WLAN_TX_NORMAL;
            txChainMask = 1;
            powerLevel = 10;
            gain = 10;
            digitalGain = 0;
            PASetting = 0;
            payLoadSize = 1500;
            short11b_nGuard = false;
            ldpcRate = false;
            bSTBCmode = false;
            aggregation = 1;

            dpdMode = DPDSetting.Disabled;
            HC_Enable = HCSetting.Disabled;
            ifs = 0;
            dutyCycle = 90;
            nPattern = TxDataPattern.PN9_PATTERN;
            broadcastMode = true;
            nPacket = 1000;
            iAIFSN = 0;
            scramblerDisable = false;
            channel2 = 0;
            nss = 1;
            ackRequest = false;
            guardInterval = Phone.WLAN_UniversalGuardInterval.WLAN_GUARD_INTERVAL_LONG;
            phy165Mode = 0;
        }
    }
}
