using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    /// <summary>
    /// The WLAN pages' lists: the enums their combo boxes are filled from, the indexes of their
    /// property rows, and the channel table (channel number shown, centre frequency in MHz as its value).
    /// </summary>
    public static class Constants
    {
        public static Dictionary<int, int> channelNumbers = new Dictionary<int, int>();

        /// <summary>Fills channelNumbers once: 2.4 GHz channels 1-14, 5 GHz channels 36-177.</summary>
        public static void initChannelList()
        {
            if (channelNumbers.Count > 0)
                return;
            for (int channel = 1; channel <= 13; channel++)
                channelNumbers.Add(channel, 2407 + 5 * channel);
            channelNumbers.Add(14, 2484);
            for (int channel = 36; channel <= 177; channel += 4)
                channelNumbers.Add(channel, 5000 + 5 * channel);
        }

        public enum PHYID
        {

        }

        public enum TWO_CHAINS_MASK
        {

        }

        public enum Capture_Bandwidth
        {

        }

        public enum CaptureSize
        {

        }

        public enum GraphType
        {

        }

        public enum IQ_CAPTURE_WINDOWING_TYPE
        {

        }

        public enum XLNA
        {

        }

        public enum GAINCTRL
        {

        }

        public enum Chipsets
        {

        }

        public enum RFCalData
        {

        }

        public enum Instance
        {

        }

        public enum Sleep_Awake
        {

        }

        public enum Commit_Location_Ar6004
        {

        }

        public enum HTMode
        {
            DSRC5,
            DSRC10,
            DSRC20,
            No_HT_5,
            No_HT_10,
            HT20_5,
            HT20_10,
            CCK_5,
            CCK_10
        }

        public enum DataRate_CCK
        {

        }

        public enum DataRate_HT20
        {

        }

        public enum DataRate_OFDMLegacy
        {

        }

        public enum RFMode
        {

        }

        public enum RXMODE
        {

        }

        public enum ENANI
        {

        }

        public enum WLAN_RATE_AUTO
        {

        }

        public enum ANTENNA
        {

        }

        public enum CHAIN_MASK
        {

        }

        public enum Legacy_Chipsets
        {

        }

        public enum HTMode_Basic
        {

        }

        public enum WlanMode
        {
            WLAN_MODE_NO_HT,
            WLAN_MODE_HT20,
            WLAN_MODE_CCK
        }

        public enum WLANCONTROLSTRUCTDUMMY
        {
            WLANFTM_CMD
        }

        public enum CUSTOM1_PROP_TYPEID
        {
            QTYPE_SET_STRUCT_HEADER_MODE_CONFIG_TYPE,
            QTYPE_SET_PARAMS_MODE_HEADER_PHY_TYPE,
            QTYPE_SET_PARAMS_MODE_RX_RXMODE,
            QTYPE_SET_PARAMS_MODE_RX_CHANNEL,
            QTYPE_SET_PARAMS_MODE_RX_CHANNEL2,
            QTYPE_SET_PARAMS_MODE_RX_HT_MODE,
            QTYPE_SET_PARAMS_MODE_RX_ANI_ENABLE,
            QTYPE_SET_PARAMS_MODE_RX_RATE_MASK,
            QTYPE_SET_PARAMS_MODE_RX_ANTENNA,
            QTYPE_SET_PARAMS_MODE_RX_RX_CHAIN_MASK
        }

        public enum TxMode
        {

        }

        public enum TxPowerMode
        {

        }

        public enum WLAN_DataRate
        {

        }

        public enum ShortGuard
        {

        }

        public enum scramblerOFF
        {

        }

        public enum Broadcast
        {

        }

        public enum TxPattern
        {

        }

        public enum TxPowerControl_legacy
        {

        }

        public enum WLAN_UniversalBW
        {

        }

        public enum WLAN_INSTANCE
        {

        }

        public enum WLAN_UniversalPhyID
        {

        }

        public enum WLAN_UniversalDataRate
        {

        }

        public enum WLAN_UniversalRateBW
        {

        }

        public enum WLAN_UniversalNSS
        {

        }

        public enum WLAN_CHAIN_MASK2
        {

        }

        public enum WLAN_UniversalWiFiStandard
        {

        }

        public enum PHY165Mode
        {

        }

        public enum STA_TX_PROPERTIES
        {
            RF_MODE_TOKEN,
            PHY_TOKEN,
            TXMODE,
            TXPOWER_MODE,
            BW,
            BITMAP,
            BW_NEW,
            NSS,
            SHORT_GUARD,
            ANI,
            SCRAMBLER_OFF,
            ANTENNA,
            CHAIN_MASK_A0_B,
            CHAIN_MASK_A1,
            BROADCAST,
            TX_PATTERN,
            GUARD_INTERVAL,
            ACK,
            WIFI_STANDARD,
            PPDU_TYPE,
            LINK_DIRECTION,
            dualCarrierModulation,
            preFECPad,
            ldpcExtraSymbol,
            phy165mode,
            CHANNEL,
            CHANNEL2,
            TX_DBM,
            AGGREGATE,
            DUTY_CYCLE,
            NUM_PACKETS,
            AIFSN,
            PKT_SIZE,
            LDPC,
            STBC,
            DPD,
            HEAVY_CLIP,
            GAIN_INDEX,
            DAC_GAIN,
            PA_CFG,
            PACKET_EXT,
            NUM_OF_HE_LTF,
            PE_DISAMBIGUITY,
            perchainpower1,
            perchainpower2,
            regionDomain,
            loadTP2FW,
            TOTAL
        }

        public enum WLAN_TX_Mode
        {

        }

        public enum WLAN_UniversalGuardInterval
        {

        }

        public enum ackRequest
        {

        }

        public enum PPDU_TYPE
        {

        }

        public enum LINK_DIRECTION
        {

        }

        public enum dualCarrierModulation
        {

        }

        public enum preFECPad
        {

        }

        public enum ldpcExtraSymbol
        {

        }
    }

    public enum RxPropertyArray16ANI
    {
        RF_MODE,
        PHY_ID,
        RX_MODE,
        BAND_WIDTH_MODE,
        ENANI,
        DATA_RATE,
        RATE_BW,
        NSS,
        ANTENNA,
        CHAIN_MASK,
        CHAIN_MASK_1,
        WIFISTANDARD,
        PHY165CTRLFLAG,
        CHANNEL,
        CHANNEL2,
        RX_MAC_ADDR,
        RX_BSSID_ADDR,
        RX_PROP_LABEL,
        OFDMA_LOAD_TP_BTN
    }

    public enum Tx_Report_Status
    {
        goodPackets,
        thermCal,
        rssi,
        TxThrPut,
        gainIdx,
        dacGain,
        paCfg,
        pdadc
    }

    /// <summary>TLV command codes of the WLAN firmware the pages name (1 starts a transmission).</summary>
    public enum WLAN_Technology_Commands
    {
        SET_TX_STOP = 2
    }

    public enum TLV2MsgID
    {
        TLV_FTM_VER_INFO
    }

    public enum RESULT_TYPE
    {
        REC_SUCCESS
    }

    public static class WiPerfConstants
    {
        public enum WiPerfDiagCmds
        {
            RF_SET_RX_IQ_CAPTURE_REQUEST_V2_TLV,
            PHY_DBG_DUMP_ACTION_REQ_TLV,
            RF_SET_RXGAIN_PARAM_REQ_TLV
        }
    }
}
