/*
 * Only enum declarations, with no behavior of their own. Other code sees each member as its
 * integer value. A member with no assigned value takes the previous value plus one, so inserting
 * or reordering one renumbers everything after it. Several enums skip values or assign them out of
 * declaration order, and two are bit masks whose combined members are the OR of the single-chain
 * members.
 */
namespace CSTCore.CommonEnums
{
    /// <summary>
    /// Values are positions, not rates: DR_0_Auto is 0, the four 11b rates are 1 to 4, the OFDM
    /// rates are 5 to 12, DR_MCS0_MBPS is 13, DR_MCS15_MBPS is 28 and DR_11AC_MCS0 starts at 29.
    /// </summary>
    public enum WLANDataRate
    {
        DR_0_Auto,
        DR_1_MBPS,
        DR_2_MBPS,
        DR_5P5_MBPS,
        DR_11_MBPS,
        DR_6_MBPS,
        DR_9_MBPS,
        DR_12_MBPS,
        DR_18_MBPS,
        DR_24_MBPS,
        DR_36_MBPS,
        DR_48_MBPS,
        DR_54_MBPS,
        DR_MCS0_MBPS,
        DR_MCS1_MBPS,
        DR_MCS2_MBPS,
        DR_MCS3_MBPS,
        DR_MCS4_MBPS,
        DR_MCS5_MBPS,
        DR_MCS6_MBPS,
        DR_MCS7_MBPS,
        DR_MCS8_MBPS,
        DR_MCS9_MBPS,
        DR_MCS10_MBPS,
        DR_MCS11_MBPS,
        DR_MCS12_MBPS,
        DR_MCS13_MBPS,
        DR_MCS14_MBPS,
        DR_MCS15_MBPS,
        DR_11AC_MCS0,
        DR_11AC_MCS1,
        DR_11AC_MCS2,
        DR_11AC_MCS3,
        DR_11AC_MCS4,
        DR_11AC_MCS5,
        DR_11AC_MCS6,
        DR_11AC_MCS7,
        DR_11AC_MCS8,
        DR_11AC_MCS9,
        DR_11AC_MCS10,
        DR_11AC_MCS11,
        DR_11AC_MCS12,
        DR_11AC_MCS13,
        DR_11AC_MCS14,
        DR_11AC_MCS15,
        DR_11AC_MCS16,
        DR_11AC_MCS17,
        DR_11AC_MCS18,
        DR_11AC_MCS19
    }

    /// <summary>
    /// BAP, TL and WDI are 0 to 2, HDD is pinned at 5 and SME through HDD_SOFTAP follow as 6 to 12,
    /// so no member has the value 3 or 4.
    /// </summary>
    public enum WLANDebugLogModuleId
    {
        BAP,
        TL,
        WDI,
        HDD = 5,
        SME,
        PE,
        WDA,
        SYS,
        VOSS,
        SAP,
        HDD_SOFTAP
    }

    public enum WLANDebugLogTraceLevels
    {
        NONE,
        FATAL,
        ERROR,
        WARN,
        INFO,
        INFO_HIGH,
        INFO_MED,
        INFO_LOW,
        DEBUG,
        ALL
    }

    /// <summary>
    /// Declaration order differs from numeric order: GTC is 4 and PAP is 3, so casting 3 gives PAP.
    /// </summary>
    public enum WLANEnterprisePhase2Auth
    {
        NONE,
        MSCHAP,
        MSCHAPV2,
        GTC = 4,
        PAP = 3
    }

    public enum WLANEnterpriseSecurityAcceptedProtocols
    {
        WPA,
        RSN,
        WPA_AND_RSN
    }

    /// <summary>
    /// NONE sits in the middle at 6, so default(WLANEnterpriseSecurityEncryption) is EAP_TLS, not
    /// NONE.
    /// </summary>
    public enum WLANEnterpriseSecurityEncryption
    {
        EAP_TLS,
        EAP_TTLS,
        PEAP,
        PEAP_GTC,
        PEAP_MSCHAP,
        PEAP_MSCHAPV2,
        NONE,
        EAP_SIM,
        EAP_AKA,
        EAP_AKA_PRIME,
        EAP_PSK,
        EAP_FAST,
        EAP_PAX,
        EAP_SAKE,
        EAP_IKEV2,
        EAP_GPSK,
        LEAP,
        OKC,
        EAP_SIM_AKA,
        EAP_SIM_AKA_AKA_PRIME,
    }

    public enum WLANEnterpriseSecurityKeyManagement
    {
        NONE,
        WPA_EAP,
        WPA2_EAP,
        IEEE8021X,
        WPA_NONE,
        WPA_PSK,
        WPA2_PSK,
        FT_PSK,     //fast transition(IEEE 802.11r)
        //This is a key distribution mode that defines how the
        //Authentication and Key Distribution (AKD) protocol is used. It applies mainly to Fast Transition.
        FT_EAP,     //fast transition(IEEE 802.11r)
        //11.6.1.7.2    PMK derivation for a FT/EAP key management operation
        CCKM,
    }

    /// <summary>
    /// Default is 4, so an uninitialized field of this type holds STA rather than Default.
    /// </summary>
    public enum WLANInterfaceName
    {
        STA,
        P2P,
        SAP,
        IBSS,
        Default
    }

    public enum WLANMsapConfig
    {
        MSAP_ENABLED,
        SSID_PWD,
        DNS_SRV_PREFIX,
        MSAP_LOG_LEVEL,
        USE_L3_ONLY
    }

    /// <summary>
    /// CCK is pinned at 4 and VHT80_0 at 8, with VHT20 and VHT40PLUS as 5 and 6, leaving 3 and 7
    /// unassigned.
    /// </summary>
    public enum WlanMode_myFTM
    {
        TCMD_WLAN_MODE_NOHT,
        TCMD_WLAN_MODE_HT20,
        TCMD_WLAN_MODE_HT40PLUS,
        TCMD_WLAN_MODE_CCK = 4,
        TCMD_WLAN_MODE_VHT20,
        TCMD_WLAN_MODE_VHT40PLUS,
        TCMD_WLAN_MODE_VHT80_0 = 8,
    }

    /// <summary>
    /// Starts at 1 with no member for 0 and skips 9 and 11 (18M is 8, 24M is 10, 36M is 12); MCS0
    /// to MCS15 run 15 to 30, so MCSn is n + 15.
    /// </summary>
    public enum WlanRateIndex_myFTM
    {
        ATH_RATE_1M = 1,
        ATH_RATE_2M = 2,
        ATH_RATE_5_5M = 3,
        ATH_RATE_6M = 4,
        ATH_RATE_9M = 5,
        ATH_RATE_11M = 6,
        ATH_RATE_12M = 7,
        ATH_RATE_18M = 8,
        ATH_RATE_24M = 10,
        ATH_RATE_36M = 12,
        ATH_RATE_48M = 13,
        ATH_RATE_54M = 14,
        ATH_RATE_MCS0 = 15,
        ATH_RATE_MCS1 = 16,
        ATH_RATE_MCS2 = 17,
        ATH_RATE_MCS3 = 18,
        ATH_RATE_MCS4 = 19,
        ATH_RATE_MCS5 = 20,
        ATH_RATE_MCS6 = 21,
        ATH_RATE_MCS7 = 22,
        ATH_RATE_MCS8 = 23,
        ATH_RATE_MCS9 = 24,
        ATH_RATE_MCS10 = 25,
        ATH_RATE_MCS11 = 26,
        ATH_RATE_MCS12 = 27,
        ATH_RATE_MCS13 = 28,
        ATH_RATE_MCS14 = 29,
        ATH_RATE_MCS15 = 30,
    }

    public enum WlanATSetWifiTX_myFTM
    {
        TX_OFF = 0, // Stop. 
        TCMD_CONT_TX_SINE = 1, // Continuous Tx sine wave. 
        TCMD_CONT_TX_FRAME = 2, // Continuous Tx with framing. 
        TCMD_CONT_TX_TX99 = 3, // Continuous Tx Frame - Sim Tx99, PPM = 0. 
    }

    /// <summary>
    /// One bit per chain, so Chain0_Chain1 = 0x1 | 0x2 = 0x3.
    /// </summary>
    public enum WlanATSetWifiAntenna_myFTM : int
    {
        Chain0 = 0x1,      //Chain 0 
        Chain1 = 0x2,      //Chain 1
        Chain0_Chain1 = 0x3, //CHain 0 and Chain 1 
    }

    public enum WLANNetworkType
    {
        BSS,
        IBSS
    }

    public enum WLANQoS
    {
        AP,
        STA
    }

    public enum WLANRadioState
    {
        ON,
        OFF
    }

    public enum WLANRegulatoryChannelState
    {
        DISABLED,
        ACTIVE,
        PASSIVE
    }

    public enum WLANRegulatoryCountryCodePattern
    {
        DEFAULT_CC_DETECTION,
        REG_DOMAIN_CHANGED_DETECTION
    }

    public enum WLANRegulatoryDomain
    {
        FCC,
        ETSI,
        JAPAN,
        WORLD,
        N_AMER_EXC_FCC,
        APAC,
        KOREA,
        HI_5GHZ,
        NO_5GHZ
    }

    public enum WLANRegulatoryProbeReqPattern
    {
        ACTIVE_SCAN_DETECTION,
        PASSIVE_SCAN_DETECTION
    }

    public enum WLANRegulatoryTool
    {
        DEFAULT,
        WPA_CLI_TOOL,
        IW_TOOL,
        NV_BIN
    }

    /// <summary>
    /// Chain_n is 1 &lt;&lt; (n - 1) and each combination is the OR of its chains, e.g. Chains_1_3
    /// = 0x1 | 0x4 = 0x5; the 15 members name every nonzero 4-bit mask, and 0 has no name.
    /// </summary>
    public enum WLANRfChainMask
    {
        Chain_1 = 0x1,
        Chain_2 = 0x2,
        Chain_3 = 0x4,
        Chain_4 = 0x8,
        Chains_1_2 = 0x3,
        Chains_1_2_3 = 0x7,
        Chains_1_2_3_4 = 0xF,
        Chains_1_3 = 0x5,
        Chains_1_3_4 = 0xD,
        Chains_2_3 = 0x6,
        Chains_2_3_4 = 0xE,
        Chains_3_4 = 0xC,
        Chains_1_4 = 0x9,
        Chains_2_4 = 0xA,
        Chains_1_2_4 = 0xB
    }

    /// <summary>
    /// OPEN through WPS_PIN run 0 to 16 in order; 17 to 19 have no member, and the four TKIP/AES
    /// variants are pinned at 20 to 23.
    /// </summary>
    public enum WLANSecurity
    {
        OPEN,
        WEP_OPEN_40,
        WEP_OPEN_104,
        WEP_SHARED_40,
        WEP_SHARED_104,
        WPA_PSK,
        WPA2_PSK,
        WPA_PSK_MIXED,
        ENTERPRISE_WPA_EAP,
        ENTERPRISE_WPA2_EAP,
        ENTERPRISE_IEEE8021X_40,
        ENTERPRISE_IEEE8021X_104,
        ENTERPRISE_WPA_MIXED,
        ENTERPRISE_IEEE8021X,
        UNSPECIFIED,
        WPS_PUSH,
        WPS_PIN,
        WPA_PSK_TKIP = 20,
        WPA_PSK_AES,
        WPA2_PSK_TKIP,
        WPA2_PSK_AES,
    }

    public enum WLANSsidIndex
    {
        SSID1,
        SSID2,
        SSID3,
        SSID4,
        SSID5
    }

    public enum WLANTrafficDirection
    {
        UL,
        DL,
        BI_DIRECTIONAL
    }

    public enum WLANTrafficType
    {
        TCP,
        UDP,
        RAW,
        SSL
    }

    /// <summary>
    /// UNSPECIFIED is 11, not 0, so default(WLANWirelessMode) is IEEE_802_11_B_2P4.
    /// </summary>
    public enum WLANWirelessMode
    {
        IEEE_802_11_B_2P4,
        IEEE_802_11_G_2P4,
        IEEE_802_11_N_2P4,
        IEEE_802_11_BG_2P4,
        IEEE_802_11_GN_2P4,
        IEEE_802_11_BGN_2P4,
        IEEE_802_11_A_5P0,
        IEEE_802_11_N_5P0,
        IEEE_802_11_AN_5P0,
        IEEE_802_11_AC_5P0,
        IEEE_802_11_AC_2P4,
        UNSPECIFIED,
        IEEE_802_11_AD_60P0
        
    }
    /// <summary>
    /// CH1 to CH4 are 1 to 4, so a numeric cast to WLAN_11AD_Frequency does not give the member
    /// with the same name.
    /// </summary>
    public enum WLAN_11AD_Channel
    {
        /// <summary>
        /// No channel selected 
        /// </summary>
        AUTO = 0,
        CH1,
        CH2,
        CH3,
        CH4
    }

    /// <summary>
    /// Channel center frequencies in MHz, each 2160 above the last: 58320 + 2160 = 60480.
    /// </summary>
    public enum WLAN_11AD_Frequency
    {
        CH1 = 58320,
        CH2 = 60480,
        CH3 = 62640,
        CH4 = 64800
    }

    public enum WLAN_11P_TxPower_Class
    {
        CLASS_A,
        CLASS_B,
        CLASS_C,
        CLASS_D
    }

    /// <summary>
    /// _4WAY_HANDSHAKE needs its leading underscore because a C# identifier cannot begin with a
    /// digit.
    /// </summary>
    public enum Wpa_State
    {
        _INACTIVE,
        _INTERFACE_DISABLED,
        _SCANNING,
        _AUTHENTICATING,
        _ASSOCIATING,
        _ASSOCIATED,
        _4WAY_HANDSHAKE,
        _GROUP_HANDSHAKE,
        _COMPLETED,
        _DISCONNECTED
    }

}
