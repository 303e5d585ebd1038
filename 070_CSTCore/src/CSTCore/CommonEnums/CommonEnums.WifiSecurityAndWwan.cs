using System.Linq;

namespace CSTCore.CommonEnums
{
    public enum screen_states
    {
        screen_ON,
        Screen_OFF,
        Screen_locked
    }

    public enum security_enforce
    {
        enable,
        disable
    }

    /// <summary>
    /// Each value is the channel's centre frequency in MHz. In 2.4 GHz, channel n sits at 2407 + 5n
    /// (Ch6 = 2437), except Ch14 at 2484. In 5 GHz, channel n sits at 5000 + 5n (Ch36 = 5180).
    /// </summary>
    public enum wlanChannelFrequncy_myFTM
    {
        Ch1 = 2412,
        Ch2 = 2417,
        Ch3 = 2422,
        Ch4 = 2427,
        Ch5 = 2432,
        Ch6 = 2437,
        Ch7 = 2442,
        Ch8 = 2447,
        Ch9 = 2452,
        Ch10 = 2457,
        Ch11 = 2462,
        Ch12 = 2467,
        Ch13 = 2472,
        Ch14 = 2484,
        Ch36 = 5180,
        Ch38 = 5190,
        Ch40 = 5200,
        Ch42 = 5210,
        Ch44 = 5220,
        Ch46 = 5230,
        Ch48 = 5240,
        Ch52 = 5260,
        Ch56 = 5280,
        Ch60 = 5300,
        Ch64 = 5320,
        Ch100 = 5500,
        Ch104 = 5520,
        Ch108 = 5540,
        Ch112 = 5560,
        Ch116 = 5580,
        Ch120 = 5600,
        Ch124 = 5620,
        Ch128 = 5640,
        Ch132 = 5660,
        Ch136 = 5680,
        Ch140 = 5700,
        Ch149 = 5745,
        Ch153 = 5765,
        Ch157 = 5785,
        Ch161 = 5805,
        Ch165 = 5825
    }

    public enum WlanRekeyUpdateStrategy
    {
        DISABLE,
        TIME,
        PACKET,
        TIME_AND_PACKET
    }

    public enum WepKeyType
    {
        DEFAULT,
        HEX,
        ASCII
    }

    public enum WpaSupplicantConfFileOp
    {
        SUPP_CREATE,
        SUPP_APPEND,
    }

    public enum WPAInfo
    {
        Default,
        WPA,
        WPA2
    }

    /// <summary>
    /// Each member's numeric value is its frequency in MHz, so a cast yields the number directly,
    /// for example Freq_2506MHz gives 2506.
    /// </summary>
    public enum WWANTechFreq
    {
        Freq_0000MHz = 0,
        Freq_2350MHz = 2350,
        Freq_2360MHz = 2360,
        Freq_2370MHz = 2370,
        Freq_2390MHz = 2390,
        Freq_2500MHz = 2500,
        Freq_2506MHz = 2506,
        Freq_2510MHz = 2510,
        Freq_2525MHz = 2525,
        Freq_2530MHz = 2530,
        Freq_2550MHz = 2550,
        Freq_2565MHz = 2565,
        Freq_2569MHz = 2569,
        Freq_2630MHz = 2630,
        Freq_2650MHz = 2650,
    }

    public enum detectConnectMsgString
    {
        /// <summary>
        /// The Description text is what gets looked up, not the member name. Texts that end
        /// mid-phrase, such as "Request from", only work as substring matches.
        /// </summary>
        [System.ComponentModel.Description("Default")]
        Default,
        [System.ComponentModel.Description("CTRL-EVENT-CONNECTED")]
        CTRL_EVENT_CONNECTED,
        [System.ComponentModel.Description("P2P-GROUP-STARTED")]
        P2P_GROUP_STARTED,
        [System.ComponentModel.Description("AP-STA-CONNECTED")]
        AP_STA_CONNECTED,
        [System.ComponentModel.Description("Not ready for GO negotiation")]
        GONEGRESP_FAIL,
        [System.ComponentModel.Description("GO Negotiation Request TX callback: success=1")]
        GONEGREQ_TX,
        [System.ComponentModel.Description("GO Negotiation rejected: status 1")]
        GONEG_REJECTED,
        [System.ComponentModel.Description("Received GO Negotiation Request from")]
        GONEGREQ_RX,
        [System.ComponentModel.Description("Invitation Request TX callback: success=1")]
        INVREQ_TX,
        [System.ComponentModel.Description("Received Invitation Request from")]
        INVREQ_RX,
    }
    /// <summary>
    /// DEFAULT is 0, so WEP_KEY_1 to WEP_KEY_4 carry numeric values 1 to 4, equal to the key
    /// number.
    /// </summary>
    public enum WepKeyIndex
    {
        DEFAULT,
        WEP_KEY_1,
        WEP_KEY_2,
        WEP_KEY_3,
        WEP_KEY_4,
    }
    public enum WifiSleepPolicy
    {
        DEFAULT,
        NEVER_WHILE_PLUGGED,
        NEVER
    }
    /// <summary>
    /// Member names are spelled exactly as wpa_supplicant configuration keys, so renaming one
    /// changes the key it stands for.
    /// </summary>
    public enum WpaSupplicantParameterKey
    {
        ssid,
        frequency,
        mode,
        key_mgmt,
        proto,
        eap,
        pairwise,
        group,
        psk,
        password,
        pin,
        proactive_key_caching,
        auth_alg,
        priority,
        identity,
        anonymous_identity,
        phase1,
        phase2,
        pac_file,
        ca_cert,
        as_cert_file,
        user_cert_file,
        /// <summary>
        /// The explicit 24 leaves 22 and 23 unused, and the members below continue from 25
        /// (disable_scan_offload = 25). Add new keys at the end so existing values keep their
        /// numbers.
        /// </summary>
        pcsc = 24,              //added for supporting EAP-SIM-AKA
        disable_scan_offload,
        wpa_ptk_rekey,
        disabled,
        update_config,
        eapol_version,
        ap_scan,          	     //added for eap-fast
        fast_reauth,             //added for retry
        sim_num,            	//added for EAP-AKA
        sim,			//added for EAP-AKA
        ieee80211w,// Protected Management Frame 802.11W
        pmf,// Protected Management Frame 802.11W
        external_sim,   //External_Client_Side_SIM_Option
        key_mgmt_offload,// 5.0/4.4: Offload key_mgmt from user space (kernel)
        driver_param,    // WoWLAN control
        config_methods, // only supports display , as other methods are webUi specific, and require a browser driven authentication
        p2p_disabled,   // p2p_disabled:Act as a normal wireless device
        p2p_no_group_iface //1)Group interface will not be added if this is set, and group negotiation is not indicated to other devices 
                            //(invitation flow can still be used to add group interface).
                            //2) Peer device operations will also remain available on the main interface. In this sense, the main interface replaces the group interface in a way; this allows configuration 
                            //meant for point-to-point functionality to be used without dynamic group interface addition, just like with the P2P Device interface.
    }

    public enum WmmState
    {
        WMM_OFF,
        WMM_ON_AND_UAPSD_OFF,
        WMM_ON_AND_UAPSD_ON
    }

    public enum WlanTpcMode_myFTM
    {
        TPC_TX_PWR,
        TPC_FORCED_GAIN,
        TPC_TGT_PWR,
        TPC_TX_FORCED_GAIN,
        TPC_FORCED_GAINIDX,
        TPC_FORCED_TGTPWR
    }

    public enum WlanTrafficType
    {
        UNICAST,
        MULTICAST,
        BROADCAST
    }

    /// <summary>
    /// Values run from LTE = 0 through GSM2 = 6 in declaration order, so reordering changes the
    /// stored numbers.
    /// </summary>
    public enum WWANTechId
    {
        LTE = 0,
        TDSCDMA,
        GSM1,
        ONEX,
        HDR,
        WCDMA,
        GSM2
    };

    /// <summary>
    /// MP_PBM_both is the bitwise OR of the two modes above it: 1 | 2 = 3.
    /// </summary>
    public enum WakeOnWlan
    {
        Disable = 0,
        Magic_Packet = 1,
        Pattern_Byte_Match = 2,
        MP_PBM_both = 3
    }

    public enum WPS
    {
        PBC,
        PIN,
    }

    public enum WPSState
    {
        DISABLED,
        ENABLED,
    }
}
