namespace CSTCore.CommonEnums
{


    /// <summary>
    /// HostApdParameter Keys is an enumerated type for defining
    /// Hostapd Configurable Parameter Messages
    /// ADD any other key as mentioned in the CDR of the driver
    /// </summary>
    public enum HostApdParameterKey
    {

        /// <summary>
        /// Refers to BEACON INTERVAL
        /// </summary>
        BEACON_INTERVAL = 0,

        /// <summary>
        /// Refers to RTS THRESHOLD
        /// </summary>
        RTS = 1,

        /// <summary>
        /// Refers to FRAGMENTATION THRESHOLD
        /// </summary>
        FRAG = 2,

        /// <summary>
        /// Refers to CHANNEL
        /// </summary>
        CHANNEL = 3,

        /// <summary>
        /// Refers to BCAST_SSID_DISABLED mapping to hidden SSID
        /// </summary>
        HIDDEN_SSID_STATE = 4,

        /// <summary>
        /// Refers to HW MODE
        /// </summary>
        HW_MODE = 5,

        /// <summary>
        /// Refers to HT MODE
        /// </summary>
        HT_MODE = 6,

        /// <summary>
        /// Refers to DTIM
        /// </summary>
        DTIM = 7,

        /// <summary>
        /// Refers to SET WMM
        /// </summary>
        SET_WMM = 8,

        /// <summary>
        /// Refers to IEEE 80211N
        /// </summary>
        IEEE_11N = 9,

        /// <summary>
        /// Refers to MAX NUMBER OF STATIONS
        /// </summary>
        MAX_NUM_STA = 10,

        /// <summary>
        /// Refers to COUNTRY CODE
        /// </summary>
        COUNTRY_CODE = 11,

        /// <summary>
        /// Refers to MAC ADDRESS
        /// </summary>
        MACADDR_ACL = 12,

        /// <summary>
        /// Refers to WPS
        /// </summary>
        WPS = 13,

        /// <summary>
        /// Refers to WPS-STATE
        /// </summary>
        WPSState = 14,

        /// <summary>
        /// Refers to IEEE80211D
        /// </summary>
        IEEE_11D = 15

    }

    /// <summary>
    /// Specifies the eligible monitoring options for diag log messages
    /// (3GPP or other messages).
    /// </summary>
    public enum DiagLogMonitoringOptions
    {
        /// <summary>
        /// No monitoring.
        /// </summary>
        NONE,

        /// <summary>
        /// Add to dictionary only.
        /// </summary>
        ADD_TO_DICT,

        /// <summary>
        /// Add and monitor messages (indications).
        /// </summary>
        MONITOR,
    }

    /// <summary>
    /// Specifies the subsystems of a phone;
    /// for filtering QXDM messages
    /// </summary>
    public enum DiagSubSystem
    {
        /// <summary>
        /// This is the only member, and its value is set explicitly to 91, so it must not be
        /// renumbered.
        /// </summary>
        CXMDiagSubystem = 91
    }

    /// <summary>
    /// Specifies the pattern entries which will be checked from QXDM logs.
    /// Both Byte Stream Id and Event Id should be defined as a part of
    /// Pattern enum.
    /// Both Raw Strings and Regular Expressions are eligible by using the
    /// function DiagInterface.AddPattern()
    /// </summary>
    public enum QXDMPatternsEnum
    {
        /// <summary>
        /// Members carry no explicit values. Reordering them or inserting one in the middle changes
        /// the number of every member that follows.
        /// </summary>
        ARP_OFFLOAD,

        NS_OFFLOAD,

        LTE_CONN_LLM_STATE_SET_MAX_PWR,

        LTE_DISCONN_LLM_STATE_CLR_MAX_PWR,

        LTE_CONN_BT_AFH_LLM_RX_LOW_HIGH,

        LTE_DISCONN_BT_AFH_UPDATE_CLR,

        BT_ACL_CONN,

        MAX_PWR_REQ_LTE_CoEX,

        DEVICE_BT_ROLE,

        BT_LMP_SIGNALLING,

        BT_LMP_DECR_PWR_REQ,

        BT_LMP_INCR_PWR_REQ,

        WWAN_STATE_CONNECTED,

        WWAN_STATE_DISCONNECTED,

        REGULATORY_COUNTRY_CODE,

        REGULATORY_PROBE_REQ,

        REGULATORY_TX_POWER,

        REGULATORY_VOTING_MECH,

        ISTDMSET,

        QoS_NULL,

        /// <summary>
        /// File:Dynamic_TX_power_back-off_TBFD_Public.h
        /// IS_POWER_BACK_OFF_ACTIVE - Status if power back-off is taking place.
        /// </summary>
        IS_POWEBACKOFF_ACTIVE,

        /// <summary>
        /// Tx Back Off Power in dBm levels as commanded by DUT
        /// </summary>
        PBF_TX_POWER
    }

    /// <summary>
    /// Specifies the 80.11 modes that can be set on a Station to modify the
    /// way it negotiates with the respective Access Points.
    /// </summary>
    public enum PhyMode
    {
        /// <summary>
        /// Any AP with one of the four possible 802.11 physical layers
        /// specifications listed below.
        /// This mode currently limits the station to use frequencies in
        /// 802.11b. If the physical layer ever uses frequencies, 
        /// the station will only be able to use frequencies defined in 802.11b.
        /// </summary>
        Auto,

        /// <summary>
        /// PhyMode.Mode_11abg is 802.11a, b, & g (auto) 
        /// (only use on access points, not clients!)
        /// This mode currently limits the station to use frequencies in 
        /// 802.11b & 802.11g.
        /// </summary>
        Mode_11abg,

        /// <summary>
        /// PhyMode.Mode_11b is 802.11b only 
        /// (also includes many old 802.11 data rates. e.g. 1, 2, 5.5 Mbit)
        /// </summary>
        Mode_11b,

        /// <summary>
        /// PhyMode.Mode_11g is 802.11g (may drop support for 802.11b)
        /// </summary>
        Mode_11g,

        /// <summary>
        /// PhyMode.Mode_11n is 802.11n (2.4Ghz and/or 5Ghz) case insensitive
        /// This mode currently limits the station to use frequencies in
        /// 802.11g/802.11b.
        /// </summary>
        Mode_11n,

        /// <summary>
        /// This member is implicitly 5, and the members after it are numbered 6 and 7.
        /// </summary>
        Mode_11g_Only,
        /// <summary>
        /// PhyMode.Mode_11n_Only is 802.11n (2.4Ghz and/or 5Ghz) 
        /// strict enforcement.
        /// This mode drops support for 802.11B rates (potential performance
        /// improvement, worse backwards capability)
        /// This can be set on APs only.
        /// This mode currently limits the station to use frequencies in
        /// 802.11g/802.11b.
        /// </summary>
        Mode_11n_Only,

        /// <summary>
        /// PhyMode.Mode_11b_Only is 802.11b only mode
        /// </summary>
        Mode_11b_Only,

        /// <summary>
        /// The value is set explicitly at 8, which is the same number that follows Mode_11b_Only at
        /// 7. A new member added before this line would push the implicit values forward, and from
        /// then on two different names would share a value.
        /// </summary>
        Mode_11ac_Only = 8,
        /// <summary>
        /// Code that treats this enum as a count or as an index range has to reach at least 9.
        /// </summary>
        Mode_11ac = 9,
    }

    /// <summary>
    /// Specifies the 802.11 device modes supported by the Station.
    /// </summary>
    [System.Flags]
    public enum StationDeviceModes
    {
        /// <summary>
        /// This is a [Flags] enum, so each member is its own bit and values may be combined.
        /// B|G|NG, for example, gives 1+2+8 = 11. A new mode needs the next power of two, which is
        /// 64.
        /// </summary>
        B = 1,
        G = 2,
        A = 4,
        NG = 8,
        NA = 16,
        /// <summary>
        /// AC is the highest bit, so the full set of all modes is 63.
        /// </summary>
        AC = 32
    }
    /// <summary>
    /// Specifies the Encryption method that is configured on the Station.
    /// </summary>
    public enum StationEncryption
    {
        /// <summary>
        /// The members have implicit values in list order, so new encryption types belong at the
        /// end to keep the existing numbers.
        /// </summary>
        OPEN,
        WEP_OPEN,
        WEP_SHARED,
        WEP_AUTO,
        WPA_PSK,
        WPA2_PSK,
        // WPA Enterprise: uses Cisco Certificates
        WPA_TLS,
        WPA2_TLS,
        // 802.1x: uses IAS Certificates
        DOT1x_TLS,

        // case insensitive 
        WPA2_PEAP_GTC,

        // case insensitive 
        WPA_PEAP_GTC,
        // case insensitive 
        WPA2_PEAP_MSCHAP,
        // case insensitive 
        WPA_PEAP_MSCHAP,

        // WPA Enterprise: uses Cisco Anonymous Certificates    
        WPA2_EAP_FAST,
        WPA_EAP_FAST
    }
    /// <summary>
    /// Specifies the Cipher type  that is used to configure Station.
    /// </summary>
    public enum StationCipher
    {
        /// <summary>
        /// AUTO is the zero value, so an unset cipher reads as automatic.
        /// </summary>
        AUTO,
        CCMP,
        TKIP,
        GCMP,
        CCMP_256,
        GCMP_256
    }
    /// <summary>
    /// Specifies the key-index that need to be used to configure the Station.
    /// </summary>
    public enum StationKeys
    {
        /// <summary>
        /// The numbers start at 1 so that each value equals its key index. A default (zero) value
        /// of this enum is not a named key.
        /// </summary>
        KEY1 = 1,
        KEY2 = 2,
        KEY3 = 3,
        KEY4 = 4
    }
    /// <summary>
    /// Specifies the type of key being configured on the Station.
    /// </summary>
    public enum StationKeyType
    {
        /// <summary>
        /// May be represented as hex
        /// </summary>
        HEX,

        /// <summary>
        /// May be represented by ASCII
        /// </summary>
        ASCII,

        /// <summary>
        /// Has to be represented by ASCII
        /// </summary>
        ASCII32
    }


    public enum AndroidBranch
    {
        /// <summary>
        /// Other is the zero value and therefore the default.
        /// </summary>
        Other,
        KitKat,
        LRelease,
        LinuxWearable
    }

    public enum AndroidNotification_Category
    {
        /// <summary>
        /// The Description attribute text, not the member name, is the short category string.
        /// Renaming a member is harmless, but changing this text changes the value that reaches the
        /// device.
        /// </summary>
        [System.ComponentModel.Description("alarm")]
        ALARM,
        [System.ComponentModel.Description("call")]
        CALL,
        [System.ComponentModel.Description("email")]
        EMAIL,
        [System.ComponentModel.Description("err")]
        ERROR,
        [System.ComponentModel.Description("event")]
        EVENT,
        [System.ComponentModel.Description("msg")]
        MESSAGE,
        [System.ComponentModel.Description("progress")]
        PROGRESS,
        [System.ComponentModel.Description("promo")]
        PROMO_OR_ADVERTISEMENT,
        [System.ComponentModel.Description("recommendation")]
        RECOMMENDATION,
        [System.ComponentModel.Description("service")]
        BACKGROUND_SERVICE,
        [System.ComponentModel.Description("social")]
        SOCIAL_NETWORK,
        [System.ComponentModel.Description("status")]
        STATUS,
        [System.ComponentModel.Description("sys")]
        SYSTEM,
        [System.ComponentModel.Description("transport")]
        MEDIA_CONTROL
    }
    public enum AppsCPUType
    {
        /// <summary>
        /// A leading underscore is needed because a C# identifier cannot begin with a digit.
        /// </summary>
        _32bit = 0,
        _64bit
    }
    /// <summary>
    /// Specifies the state of the internal logger
    /// </summary>
    public enum LoggingState
    {
        /// <summary>
        /// Start logging - Starts the user thread
        /// in which the feature Logs its progress 
        /// </summary>
        Start = 0,
        /// <summary>
        /// Save Logs to the User Thread to Log Directory
        /// in which the feature logs its progress
        /// </summary>
        Save = 1,
    }
    /// <summary>
    /// Specifies the ARP traffic generation capability.
    /// </summary>
    public enum ArpPingTrafficType
    {
        /// <summary>
        /// ARP Traffic being sent as broadcasts to local subnet.
        /// </summary>
        Broadcast = 0,

        /// <summary>
        /// ARP Traffic being sent as multicast to local subnet.
        /// </summary>
        Multicast = 1,

        /// <summary>
        /// ARP Traffic being sent as unicast to destinations in local subnet.
        /// </summary>
        Unicast = 2,
    }
    /// <summary>
    /// Specifies the frequency bands a device is capable of.
    /// </summary>
    public enum BandCapability
    {
        /// <summary>
        /// BothBand is the zero value, so a capability that is never set reads as both bands.
        /// </summary>
        BothBand,
        Band24Ghz,
        Band5Ghz,
        Band60Ghz
    }
    /// <summary>
    /// Specifies the Bandwith(in KHz) to be set to the device
    /// </summary>

    public enum BWInKHz
    {

        /// <summary>
        /// Refers to BW:0000 MHz
        /// </summary>
        Bw_0000KHz = 0,

        /// <summary>
        /// Refers to BW:10 MHz
        /// </summary>
        Bw_10000KHz = 10000

    }
    /// <summary>
    /// Default is the zero value. The other values are set explicitly and must keep their numbers.
    /// </summary>
    public enum CMDExecuter11AD
    {
        Default = 0,
        IW = 1,
        WPA_CLI = 2,
        Native = 3
    }

    /// <summary>
    /// Specifies the Call Control actions that can be performed on the Phone
    /// by the test scripts
    /// </summary>
    public enum CallControl
    {
        /// <summary>
        /// Checks if phone is camped or not.
        /// </summary>
        IsPhoneCamped,
        /// <summary>
        /// Orginanting outgoing calls
        /// </summary>
        OrignateOutgoingCall,
        /// <summary>
        /// Terminate the current ongoing calls
        /// </summary>
        TerminateOngoingCall,
        /// <summary>
        /// Accept the incoming ringing call
        /// </summary>
        [System.ComponentModel.Description("accept")]
        AcceptIncomingCall,
        /// <summary>
        /// Reject the incoming ringing call
        /// </summary>
        [System.ComponentModel.Description("reject")]
        RejectIncomingCall,
        /// <summary>
        /// Let the incoming call ring without answering it
        /// </summary>
        [System.ComponentModel.Description("noanswer")]
        DoNotAnswerIncomingCall,
        /// <summary>
        /// Checks if the call is active
        /// </summary>
        IsCallActive,

        /// <summary>
        /// Checks if the call is not active
        /// </summary>
        IsCallInActive,

        /// <summary>
        /// Checks if the call is ringing
        /// </summary>
        IsCallRinging,
        /// <summary>
        /// Checks if the call is rejected
        /// </summary>
        IsCallRejected
    }
    /// <summary>
    /// Specifies how commands will be executed
    /// i.e. either through CLI or GUI
    /// </summary>
    public enum CommandInterface
    {
        /// <summary>
        /// Executes commands through GUI
        /// </summary>
        GUI = 0,
        /// <summary>
        /// Executes commands through CLI
        /// </summary>
        CLI = 1
    }
    /// <summary>
    /// Specifies the way in which P2P AP and CLI (Group Owner and Client) are
    /// created for the concurrency tests; 
    /// the first word signifies the creation order
    /// </summary>
    public enum ConcurrencyCreateOrder
    {
        DUTSTA_PEERSTA_DUTCLI = 1,
        /// <summary>
        /// The creation order is encoded in the name, from left to right. The numbers start at 1,
        /// so the default value 0 is not a valid order.
        /// </summary>
        DUTSTA_PEERSTA_DUTGO = 2,
        DUTCLI_DUTSTA_PEERSTA = 3,
        DUTGO_DUTSTA_PEERSTA = 4,
        DUTSTA_DUTCLI_PEERSTA = 5,
        DUTSTA_DUTGO_PEERSTA = 6,
        PEERSTA_DUTCLI_DUTSTA = 7,
        PEERSTA_DUTGO_DUTSTA = 8
    }
    /// <summary>
    /// Specifies the commands to be used for DNS resolution
    /// </summary>
    public enum DNSCmdType
    {
        /// <summary>
        /// Use Gethostbyname
        /// </summary>
        Gethostbyname = 0,

        /// <summary>
        /// Use Gethostbyname2
        /// </summary>
        Gethostbyname2 = 1,

        /// <summary>
        /// Use Resolve_hostname
        /// </summary>
        Resolve_Hostname = 2
    }
    /// <summary>
    /// Lists the commands accepted by the QCAT driver, which is used for 
    /// coex and thermal applications
    /// </summary>
    public enum DiagCommand
    {
        /// <summary>
        /// Turns on (enables) the CXM diag UART
        /// Counters are also logged
        /// </summary>
        ENABLE_CXM_UART = 0,

        /// <summary>
        /// Sends a WCI-2 message of type 0 (currently supports TX_RX_REQ)
        /// </summary>
        TRIGGER_WCI2_TYPE0_MSG = 1,

        /// <summary>
        /// Sends an arbitrary WCI-2 message sequence
        /// </summary>
        SEND_ARBITRARY_WCI2_MSG_SEQ = 2,

        /// <summary>
        /// Sends an arbitrary sequence of 8 WCI-2 messages
        /// </summary>
        SEND_8_ARBITRARY_WCI2_MSGS = 3,

        /// <summary>
        /// Stops the current test
        /// </summary>
        STOP_CURRENT_TEST = 4,

        /// <summary>
        /// Enables the CXM UART diag loopback mode
        /// </summary>
        ENABLE_CXM_UART_LOOPBACK_MODE = 5,

        /// <summary>
        /// Start originator mode test
        /// </summary>
        START_ORIGINATOR_MODE = 6,

        /// <summary>
        /// Gets test results if test is finished
        /// </summary>
        GET_ORIGINATOR_MODE_RESULT = 7,

        /// <summary>
        /// Start receiver mode test
        /// </summary>
        START_RECEIVER_MODE = 8,

        /// <summary>
        /// Set UART baud rate
        /// </summary>
        SET_CXM_UART_BAUD_RATE = 9,

        /// <summary>
        /// Set internal WWAN tech state
        /// </summary>
        SET_WWAN_TECH_STATE = 10,

        /// <summary>
        /// Send WCI2 PRIO to test coex manager task (specifically mdm filtering)
        /// </summary>
        TRIGGER_WCN_PRIO = 11,

        /// <summary>
        /// Logs the debug counters
        /// </summary>
        LOG_COUNTERS = 12,

        /// <summary>
        /// Enables the RF 
        /// </summary>
        ENABLE_RF_COMMAND = 13,

        /// <summary>
        /// Sends a subframe notification
        /// </summary>
        SEND_SUBFRAME_NOTIFICATION = 14,

        /// <summary>
        /// Sets the coexistence policy to the mdm this should match the file being used to 
        /// configure the MDM in cmcc testing
        /// </summary>
        SET_COEX_POLICY = 15,

        /// <summary>
        /// Sets the WCI-2 Type 7 answer filter timout
        /// </summary>
        SET_WCI2_TYPE7_FILTER_TIME = 16,

        /// <summary>
        /// Tests the WCN TX driver
        /// </summary>
        TEST_WCN_TX_DRIVER = 17,
    }

    /// <summary>
    /// Specifies the duplex scheme
    /// </summary>
    public enum DuplexScheme
    {
        /// <summary>
        /// The first member, undef, is the default (zero) value, so an unset field reads as
        /// undefined.
        /// </summary>
        undef, //for undefined
        fdd,
        tdd,
    }
    /// <summary>
    /// Specifies the activity to be performed during SSR
    /// </summary>
    public enum DuringSSRActivity
    {
        /// <summary>
        /// While SSR no activities
        /// </summary>
        DoNothing,

        /// <summary>
        /// While SSR stream youtube video
        /// </summary>
        YouTube,
        /// <summary>
        /// Toggle Driver while SSR
        /// </summary>
        ToggleDriver,
        /// <summary>
        /// Ping while SSR
        /// </summary>
        Ping,
        /// <summary>
        /// Displaye off while SSR
        /// </summary>
        DisplayOFF,
        /// <summary>
        /// Data on while SSR
        /// </summary>
        DataTransfer,
        /// <summary>
        /// Call, Data and Sms call while SSR
        /// </summary>
        Connection,
    }

    /// <summary>
    /// Specifies the authentication type for EAP-SIM profile
    /// </summary>
    public enum EAPAuthType
    {
        /// <summary>
        /// Use Permanent ID authentication
        /// </summary>
        PERMANENT_ID,

        /// <summary>
        /// Use Pesudo authentication
        /// </summary>
        PSUEDO_AUTH,

        /// <summary>
        /// Use Re-authentication
        /// </summary>
        REAUTH,

        /// <summary>
        /// Use Full authentication
        /// </summary>
        FULL_AUTH
    }

    /// <summary>
    /// Specifies the possible settings for enabling standby or deep sleep on Station.
    /// </summary>
    public enum EnableSuspended
    {
        /// <summary>
        /// Put station in standby mode.
        /// </summary>
        EnableStandby = 0,

        /// <summary>
        /// Put the station in deep sleep mode.
        /// </summary>
        EnableDeepSleep = 1,

        /// <summary>
        /// Enable multicast & broadcast filtering on the station for multicast &
        ///  broadcast packets.
        /// </summary>
        EnableMCastBCast = 2,
    }
    /// <summary>
    /// Specifies the pattern entries which will be checked for GTK detection
    /// </summary>
    public enum GTKPatternEnum
    {
        /// <summary>
        /// Each BEGIN member has a matching END member further down the list.
        /// </summary>
        BEGIN_GTK_BROADCAST_KEY_DETECTION,

        BEGIN_GTK_OFFLOAD_SUCCESSFUL_DETECTION,

        END_GTK_BROADCAST_KEY_DETECTION,

        END_GTK_OFFLOAD_SUCCESSFUL_DETECTION
    }
    public enum GroupCipherType
    {
        /// <summary>
        /// The values 1 and 3 are skipped. These members share their numbers with
        /// PairWiseCipherType and UnicastMulticastCipherType, so a number converted from one enum
        /// to another keeps its meaning only while those lists stay in step.
        /// </summary>
        Default = 0,
        TKIP = 2,
        AES = 4,
        GCMP = 5,
    }
    /// <summary>
    /// Specifies the HTML Element used to locate an html element
    /// </summary>
    public enum HtmlElementType
    {
        /// <summary>
        /// ID is the zero value and therefore the default locator.
        /// </summary>
        ID,
        NAME,
        XPATH,
        LINKTEXT,
        TAGNAME
    }
    /// <summary>
    /// Enum type for IOCTLs.
    ///</summary>
    public enum IOCTCommands
    {
        set11Dstate,
        wowl,
        setPower,
        setMaxAssoc,
        setAutoChannel,
        inactivityTO,
        setMaxTxPower,
        setTxMaxPower2G,
        setTxMaxPower5G,
        setTxMaxPower,
        setHDtimTransn,
        setTmLevel,
        setStrictFCCreg,
        get11Dstate,
        getAdhocStatus,
        pmcState,
        getwlandbg,
        moduleDownInd,
        getMaxAssoc,
        getwdidbg,
        getAutoChannel,
        getconcurrency,
        wowlAddPtrn,
        wowlDelPtrn,
        neighbor,
        set_ap_wps_ie,
        setConfig,
        setwlandbg,
        setwdidbg,
        setsapchannels,
        version,
        getStats,
        getHostStates,
        getConfig,
        getRSSI,
        getRoamRSSI,
        getWmmStatus,
        getChannelList,
        getTdlsPeers,
        getPMFInfo,
        getIbssSTAs,
        clearStats,
        initAP,
        ibssPeerInfoAll,
        exitAP,
        enableAMP,
        disableAMP,
        dxeStallDetect,
        dxeSnapshot,
        dataSnapshot,
        reassoc,
        dump,
        setdumplog,
        dumplog,
        ibssPeerInfo,
        setMccCrdnl,
        setMccConfig,
        setTdlsConfig,
        addTspec,
        delTspec,
        getTspec,
        set_oem_data_req,
        get_oem_data_rsp,
        /// <summary>
        /// The sequential members above run from 0 to 48, so this explicit value leaves a gap from
        /// 49 to 68. Every member after it counts on from 69, so inserting a member anywhere above
        /// this line shifts the values of all the members that come before it, while those from
        /// here on keep their numbers.
        /// </summary>
        setHostOffload = 69,
        getWlanStats,
        setKeepAlive,
        setPktFilter,
        setpno,
        SETBAND,
        setMCBCFilter,
        clearMCBCFilter,
        setpowerparams,
        getLinkSpeed,
        set11NRates
    }
    /// <summary>
    /// Specifies IP versions for the packet generation
    /// </summary>
    public enum IPAddressVersion
    {
        /// <summary>
        /// IP address has to be generated as IPv4
        /// </summary>
        IPv4 = 0,

        /// <summary>
        /// IP address has to be generated as IPv6
        /// </summary>
        IPv6 = 1
    }
    /// <summary>
    /// Defines the possible methods available to configure IP on a test stations
    /// supported deveci stating support to DHCP or static IP
    /// </summary>
    public enum IPAssignmentMode
    {
        /// <summary>
        /// STATIC is the zero value, so an unset mode reads as static rather than DHCP.
        /// </summary>
        STATIC,
        DHCP,
    }
    /// <summary>
    /// Specifies the versions of IP protocols.
    /// </summary>
    public enum IPVersion
    {
        /// <summary>
        /// DEFAULT is the zero value and stands apart from the specific IP versions.
        /// </summary>
        DEFAULT,
        IPv4,
        IPv6,
        Both
    }

    /// <summary>
    /// Specifies the Streams
    /// to be used or retrieved.
    /// </summary>
    public enum IPerfStreamIdentifier
    {
        /// <summary>
        /// First Stream
        /// </summary>
        IPERF_STREAM_1 = 0,

        /// <summary>
        ///Second Stream
        /// </summary>
        IPERF_STREAM_2 = 1,

        /// <summary>
        /// Third Stream
        /// </summary>
        IPERF_STREAM_3 = 2,

        /// <summary>
        /// Fourth Stream
        /// </summary>
        IPERF_STREAM_4 = 3,

        /// <summary>
        /// Fifth Stream
        /// </summary>
        IPERF_STREAM_5 = 4,

        /// <summary>
        /// Sixth Stream
        /// </summary>
        IPERF_STREAM_6 = 5,

        /// <summary>
        /// Seventh Stream
        /// </summary>
        IPERF_STREAM_7 = 6,
        /// <summary>
        /// Eight Stream Stream
        /// </summary>
        IPERF_STREAM_8 = 7
    }

    /// <summary>
    /// Specifies the TOS bit setting for packets
    /// to be streamed.
    /// </summary>
    public enum IPerfTypeOfService
    {
        /// <summary>
        /// DEFAULT is the zero value. Code that maps these members to TOS bits does so outside this
        /// enum.
        /// </summary>
        DEFAULT,
        VOICE,
        VIDEO,
        BEST_EFFORT,
        BACKGROUND
    }
    /// <summary>
    /// Specifies the type of IPerf to be used
    /// </summary>
    public enum IPerfVariant
    {
        /// <summary>
        /// Use the default iperf variant.
        /// As of now it is IPerf for CYGWIN
        /// </summary>
        DEFAULT,

        /// <summary>
        /// Use IPerf for CYGWIN platform.
        /// Cygwin has to be installed before using this.
        /// </summary>
        CYGWIN,

        /// <summary>
        /// Use IPerf for WIN32 platform.
        /// </summary>
        WIN32
    }
    /// <summary>
    /// Specifies the different IPv6 auto configuration modes.
    /// </summary>
    public enum IPv6AutoConfigType
    {
        /// <summary>
        /// IPv6 Prefix obtained from RDNSS DHCP v6
        /// </summary>
        RDNSS = 0,

        /// <summary>
        /// Stateless Prefix
        /// </summary>
        STATELESS = 1,

        /// <summary>
        /// IPv6 Prefix Obtained from Stateful DHCP v6
        /// </summary>
        STATEFULL = 2
    }
    /// <summary>
    /// Specifies the Interfaces to be toggled when turning off and on with DHCP
    /// settings
    /// </summary>
    public enum InterfaceToToggle
    {
        /// <summary>
        /// Uses the current resource ID
        /// </summary>
        DEFAULT,

        /// <summary>
        /// All but the AP interface
        /// </summary>
        ALL_BUT_AP,
        /// <summary>
        /// All interfaces on the station
        /// </summary>
        ALL
    }
    /// <summary>
    /// Specifies the Connection Type to be configured on station IPv6 interface.
    /// </summary>
    public enum Ipv6ConnectionType
    {
        /// <summary>
        /// Automatic detection.
        /// </summary>
        AUTO_DETECTION = 0,
        /// <summary>
        /// Static IPv6.
        /// </summary>
        STATIC_IPV6 = 1,
        /// <summary>
        /// Auto Configuration.
        /// </summary>
        AUTOCONFIGURATION = 2,
        /// <summary>
        /// PPPoE.
        /// </summary>
        PPPOE = 3,
        /// <summary>
        /// IPv6 in IPv4 Tunneling.
        /// </summary>
        IPV6_IN_IPV4_TUNNEL = 4,
        /// <summary>
        /// 6To4
        /// </summary>
        _6TO4 = 5,
        /// <summary>
        /// 6rd
        /// </summary>
        _6RD = 6,
        /// <summary>
        /// Local Connectivity Only
        /// </summary>
        LOCAL_CONNECTIVITY_ONLY = 7
    }
    /// <summary>
    /// Specifies the type of Multicast or Broadcast services on the Access Point
    /// </summary>
    public enum MCastBCastSettings
    {
        /// <summary>
        /// No multicast or broadcast settings
        /// </summary>
        NoFiltering = 0,

        /// <summary>
        /// All Multicast
        /// </summary>
        AllMCast = 1,

        /// <summary>
        /// All Broadcast
        /// </summary>
        AllBroadCast = 2,

        /// <summary>
        /// All multicast and broadcast.
        /// </summary>
        AllMCastBCast = 3,

        /// <summary>
        /// To configure filter list.
        /// </summary>
        FilterList = 4,
    }

    public enum MIMOPowerSave
    {
        /// <summary>
        /// DEFAULT is the zero value and therefore the initial value.
        /// </summary>
        DEFAULT,

        STATIC,

        DYNAMIC
    }

    public enum MobileDeviceOperatingSystem
    {
        /// <summary>
        /// Android is the zero value and therefore the default.
        /// </summary>
        Android,
        Windows
    }

    public enum MobileDevicePlatformID
    {
        /// <summary>
        /// Unspecified is the zero value, so a platform that is never set reads as unspecified.
        /// </summary>
        Unspecified,
        MSM8994
    }
    /// <summary>
    /// Specifies the traffic generation capability.
    /// </summary>
    public enum NSolTrafficType
    {
        /// <summary>
        /// Traffic being sent as broadcasts to local subnet.
        /// </summary>
        Broadcast = 0,

        /// <summary>
        /// Traffic being sent as multicast to local subnet.
        /// </summary>
        Multicast = 1,

        /// <summary>
        /// Traffic being sent as unicast to destinations in local subnet.
        /// </summary>
        Unicast = 2,
    }
    /// <summary>
    /// Specifies the preference for NV access to the station device
    /// PS without this enum is the notion to read the NV
    /// </summary>
    public enum NVmode
    {
        /// <summary>
        /// The values are explicit: 0 reads and 1 writes.
        /// </summary>
        Read = 0,
        Write = 1
    }
    /// <summary>
    /// Specifies how the state of the network interface instrumented for test platform is effected
    /// during the operation on any other interface.
    /// e.g. If the network interface ID for Infrastructure Station is defined in the test bed file being DUT,
    /// you may wish to disable ethernet temporarily for the test being executed.
    /// </summary>
    public enum NetworkStateOptions
    {
        /// <summary>
        /// Leave in disabled state.
        /// </summary>
        DISABLED = 0,

        /// <summary>
        /// Enable the interface; disable the others.
        /// </summary>
        ENABLE_DISABLE_OTHERS = 1,

        /// <summary>
        /// Enable the interface; leave others in existing states.
        /// </summary>
        ENABLE_DO_NOT_DISABLE_OTHERS = 2
    }

    /// <summary>
    /// Specifies Operating mode to be set to the device
    /// </summary>
    public enum OperatingMode
    {
        /// <summary>
        /// Only modes 0 to 3 are sequential. Each trailing comment records the device state that
        /// the number selects.
        /// </summary>
        OperatingMode_0 = 0,    // OperatingMode - human input
        OperatingMode_1,        // MDM-Offline-RF_OFF-usbmux
        OperatingMode_2,        // MDM-Offline-RF_On-usbmux
        OperatingMode_3,        // MDM-Online-RF_ON-usbmux
        /// <summary>
        /// This sits far from the numbered modes 0 to 3, so it can never be mistaken for one of
        /// them. A new numbered mode should be added after OperatingMode_3 and stay below this
        /// value.
        /// </summary>
        Default = 1000          // No Special mode
    }

    /// <summary>
    /// Specifies the WPS methods that can be used by P2P Client for connection
    /// with P2P Group owner
    /// </summary>
    public enum P2PCLIConnMethods
    {
        /// <summary>
        /// Uses static pin used while disocovering GO and Connecting to GO.
        /// </summary>
        PinDisKey = 0,

        /// <summary>
        /// Connect to GO using a valid pin or using 0 as Wps Pin. In 0 Wps Pin Case
        /// P2P will do an auto-pin type connection with the GO.
        /// </summary>
        WpsPin = 1,
        
        /// <summary>
        /// P2P Client will do a auto PBC type connect with the GO
        /// </summary>
        NonAutoPbc = 3,

        /// <summary>
        /// Using WPS PBC method to connect to the P2P GO
        /// </summary>
        WpsPbc = 4
    }

    /// <summary>
    /// Specifies the config methods option when forming a P2P group.
    /// </summary>
    public enum P2PDeviceConfigMethods
    {
        /// <summary>
        /// Only Default has an explicit value. The remaining members count on from 1 in the order
        /// they are listed.
        /// </summary>
        Default = 0,
        display,
        push_button, 
        keypad, 
        virutal_display, 
        physical_display,
        virtual_push_button,
        physical_push_button
    }


    /// <summary>
    /// Specifies the role that will be set on the P2P station for forming a Group.
    /// </summary>
    /// Note: The address provided to the test platform Resource needs P2P to be on.
    public enum P2PGroupRole
    {
        /// <summary>
        /// The Wi-Fi Direct device is to be operational as a P2P Group Owner.
        /// </summary>
        Owner = 0,
        /// <summary>
        /// The Wi-Fi Direct device is to be operational as a P2P Client.
        /// </summary>
        Client,
        /// <summary>
        /// Disable the enforcement of a specific Role type. The P2P Group 
        /// formation process would be negotiated with the peer device.
        /// </summary>
        NoRestrict,
        /// <summary>
        /// Specifies the Initiator of P2P Group formation and negotiations
        /// </summary>
        /// <remarks>Tested into the framework</remarks>
        Initiator,
        /// <summary>
        /// Specifies the Responder for the P2P Group formation and negotiations.
        /// </summary>
        /// <remarks>Tested into the framework</remarks>
        Responder,
        /// <summary>
        /// Specifies that the specified device with the device address 
        /// would initiate P2P Group Invitation and Formation.
        /// </summary>
        AutoGoInvite,
        /// <summary>
        /// Specifies that the local device with the device address 
        /// would join the P2P Formation Process initiated by the autoGoInvite.
        /// </summary>
        AutoGoJoin
    }

    /// <summary>
    /// Specifies the P2P Group formation methods that can be set to Station.
    /// </summary>
    public enum P2PMethods
    {
        /// <summary>
        /// NonAutoGo is the zero value and therefore the default.
        /// </summary>
        NonAutoGo = 0,
        AutoGo
    }

    /// <summary>
    /// This is an enum for defining P2P message attributes.
    /// </summary>
    public enum P2PParameterKey
    {
        /// <summary>
        /// Refers to operating channel - Syntax = <regulatory class>:<channel number>
        /// </summary>
        p2p_oper_reg_class = 0,

        /// <summary>
        /// Refers to operating channel - Syntax = <regulatory class>:<channel number>
        /// </summary>
        p2p_oper_channel = 1,

        /// <summary>
        /// Refers to listen channel - Syntax = <hex string for listen channel>
        /// </summary>
        p2p_listen_channel = 2,

        /// <summary>
        /// Refers to preferred channels - Syntax = <reg_class:ch,ch,ch..ch;reg_class:ch,ch,ch..ch>
        /// </summary>
        p2p_pref_chan = 3,

        /// <summary>
        /// Refers to driver specific params - Syntax = <Param1>=<+/-><Param1Value>
        /// </summary>
        driver_param = 4,

        /// <summary>
        /// Refers to listen channel regulatory class - Syntax = <regulatory class>
        /// </summary>
        p2p_listen_reg_class = 5,

        /// <summary>
        /// Refers to Max number of stations for a P2P device - Syntax = <max num sta>
        /// </summary>
        max_num_sta = 6,

        /// <summary>
        /// Refers to setting intra bss state - Syntax = <1/0>
        /// 1 enables P2P Intra BSS, 0 disables P2P Intra BSS
        /// </summary>
        p2p_intra_bss = 7,

        /// <summary>
        /// Refers to P2P config methods - Syntax = <enum val>
        /// DEVICE_PASSWORD_ID_DEFAULT        = 0, Avoid setting default
        /// DEVICE_PASSWORD_ID_USER_SPECIFIED = 1,
        /// DEVICE_PASSWORD_ID_MACHINE_SPECIFIED = 2,
        /// DEVICE_PASSWORD_ID_REKEY = 3,
        /// DEVICE_PASSWORD_ID_PB = 4,
        /// DEVICE_PASSWORD_ID_REGISTRAR_SPECIFIED = 5,
        /// </summary>
        config_methods = 8,

        /// <summary>
        /// Refers to P2P ignore shared freq - Syntax = <1/0>
        /// 1 enables P2P ignore shared freq, 0 disables P2P ignore shared freq
        /// </summary>
        p2p_ignore_shared_freq = 9
    }

    /// <summary>
    /// Specifies the PMF support level.
    /// </summary>
    public enum PMFSupportMode
    {
        /// <summary>
        /// The values are explicit, so reordering the members keeps the same numbers.
        /// </summary>
        DISABLED = 0,
        CAPABLE = 1,
        REQUIRED = 2,
        NOTSUPPORTED = 3
    }
    public enum PairWiseCipherType
    {
        /// <summary>
        /// These values match GroupCipherType member for member. Keep the two lists aligned if
        /// either one changes.
        /// </summary>
        Default = 0,
        TKIP = 2,
        AES = 4,
        GCMP = 5,
    }
    /// <summary>
    /// This is an enum for defining pattern checks
    /// eg M1-M8, SCAN_COUNT..
    /// </summary>
    public enum PatternCheckEnum
    {
        /// <summary>
        /// Scan Count
        /// </summary>
        SCAN_COUNT,
        /// <summary>
        /// For scan trigger with configured WPS Enrollee PIN, WPS M1-M8
        /// exchange should be observed
        /// </summary>
        M1_M8_WPS,
        /// <summary>
        /// Check for 4-way handshake
        /// </summary>
        FOUR_WAY_HANDSHAKE,
        /// <summary>
        /// For enterprise supplicant peap
        /// </summary>
        ENTERPRISE_PEAP,
        /// <summary>
        /// WEP Shared Authentication messages
        /// </summary>
        WEP_SHARED_AUTH
    }

    /// <summary>
    /// Specifies the states during pattern Detection.
    /// </summary>
    public enum PatternDetectionState
    {
        /// <summary>
        /// Beginning detection of expected patterns
        /// </summary>
        BEGIN_WANTED,

        /// <summary>
        /// Beginning detection of unwanted patterns
        /// </summary>
        BEGIN_UNWANTED,

        /// <summary>
        /// Add a pattern that needs to be detected
        /// </summary>
        ADD_WANTED,

        /// <summary>
        /// Add a pattern that must not be detected
        /// </summary>
        ADD_UNWANTED,

        /// <summary>
        /// Stop the pattern detection
        /// </summary>
        END
    }
    /// <summary>
    /// DEFAULT is the zero value, so it applies wherever no choice is made.
    /// </summary>
    public enum PatternDetectionTypeWrtTime
    {
        /// <summary>
        /// Before the specified time interval from SSR start.
        /// </summary>
        DEFAULT,
        /// <summary>
        /// Only Patterns after time interval
        /// </summary>
        PATTERNONLYAFTERINTERVAL,
        /// <summary>
        /// Only Patterns before time interval
        /// </summary>
        PATTERNBEFOREINTERVAL,
    }
    /// <summary>
    /// Specifies the type of ping test to be performed to ensure connectivity
    /// </summary>
    public enum PingType
    {
        /// <summary>
        /// Default Windows Ping.
        /// </summary>
        NormalPing,

        /// <summary>
        /// Custom Ping can be issued while the tests are running because it 
        /// runs outside the context of command prompt in windows.
        /// </summary>
        FastPing
    }

    /// <summary>
    /// Specifies the activity to be performed post SSR
    /// </summary>
    public enum PostSSRActivity
    {
        /// <summary>
        /// No activities
        /// </summary>
        DoNothing,

        /// <summary>
        /// Load driver 
        /// </summary>
        LoadWLANDriver,

        /// <summary>
        /// UnLOAd driver
        /// </summary>
        UnLoadDriver,

        /// <summary>
        /// Initiate WLAN Scan
        /// </summary>
        WLANScan,

        /// <summary>
        /// Turn off and On WLAN
        /// </summary>
        WLANOffOn
    }

    /// <summary>
    /// Specifies the power control mode
    /// </summary>
    public enum PowerCtrl
    {
        /// <summary>
        /// The trailing comments spell out each abbreviation.
        /// </summary>
        OLPC,//OpenLoopPowerControl
        CLPC,//ClosedLoopPowerControl
        SCPC//SemiClosedLoopPowerControl
    }
    /// <summary>
    /// Specifies the power save to be set to the device
    /// </summary>

    public enum PowerSave
    {

        /// <summary>
        /// Power Save - Switch to Default
        /// </summary>
        DEFAULT = 0,

        /// <summary>
        /// Power Save - Switch To ON 
        /// </summary>
        ON = 1,

        /// <summary>
        /// Power Save - Switch To OFF 
        /// </summary>
        OFF = 2,

        /// <summary>
        /// Power Save - Switch To PS-POLL 
        /// </summary>
        PSPOLL = 3,

        /// <summary>
        /// Power Save - Switch To PS no POLL 
        /// </summary>
        PSNONPOLL = 4,

        /// <summary>
        /// Power Save - Switch To UAPSD 
        /// </summary>
        UAPSD = 5

    }
    /// <summary>
    /// Specifies the Radio Access Technology that is available on a Phone
    /// </summary>
    public enum RadioAccessTechnology
    {
        /// <summary>
        /// GSM 
        /// </summary>
        [System.ComponentModel.Description("1")]
        GSM,

        /// <summary>
        /// WCDMA
        /// </summary>
        [System.ComponentModel.Description("2")]
        WCDMA,

        /// <summary>
        /// CDMA - BC2 CDMA
        /// </summary>
        [System.ComponentModel.Description("5")]
        CDMA,

        /// <summary>
        /// LTE 
        /// </summary>
        [System.ComponentModel.Description("11")]
        LTE
    }
    public enum SAPDriverState
    {
        /// <summary>
        /// UNSPECIFIED is the zero value and therefore the default.
        /// </summary>
        UNSPECIFIED,
        SAP_RESTART,
        SAP_INTACT
    }
    /// <summary>
    /// Specifies the mode in which processing of time to be done with sntp
    /// </summary>
    public enum SNTPGetTimeMode
    {
        /// <summary>
        /// For get time cloud needed
        /// </summary>
        Get_Time,
        /// <summary>
        /// To Get Time with norwegian format
        /// </summary>
        Get_Time_Of_Day,
        /// <summary>
        /// To Get Time  By in Given formatted UTC time
        /// </summary>
        Get_Time_By_UTC,
    }
    /// <summary>
    /// Specifies the SSR method
    /// </summary>
    public enum SSRType
    {
        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,dump,wncss,1 > debug-ssrtrigger
        /// RF/Dual SIM cases 
        /// </summary>
        WCNSS = 0,

        /// <summary>
        /// While SSR issue command ==> echo adsp > debug-ssrtrigger
        /// Audio Switch Profiles 
        /// </summary>
        ADSP,
        /// <summary>
        /// This member is implicitly 2, between ADSP and BTRomeCNSS.
        /// </summary>
        Modem,

        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,dump,btrome,1 > debug-ssrtrigger
        /// Bluetooth and ANT profiles.
        /// </summary>
        BTRomeCNSS,

        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,wdog > /d/msm_subsys/wcnss
        /// RF/Dual SIM cases
        /// </summary>
        WCNSS_WDOG_Bite,

        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,null > /d/msm_subsys/wcnss
        /// RF/Dual SIM cases
        /// </summary>
        WCNSS_NULL_Pointer,

        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,divzero > /d/msm_subsys/wcnss
        /// RF/Dual SIM cases
        /// </summary>
        WCNSS_Div_By_Zero,

        /// <summary>
        /// While SSR issue command ==> echo Wcnss_ssr,serial > /d/msm_subsys/wcnss
        /// RF/Dual SIM cases
        /// </summary>
        WLAN_ROME_WCNSS,
    }

    /// <summary>
    /// Specifies the set state
    /// </summary>
    public enum SetState
    {
        /// <summary>
        /// DISABLE is the zero value, so an unset state reads as disabled.
        /// </summary>
        DISABLE,
        ENABLE
    }

    public enum SimSupportType
    {
        /// <summary>
        /// UNSPECIFIED is the zero value and therefore the default.
        /// </summary>
        UNSPECIFIED,
        SINGLE_SIM,
        DUAL_SIM,
    }
    /// <summary>
    /// Specifies sniffer state
    /// </summary>
    public enum SnifferState
    {
        /// <summary>
        /// Backs upt the previous value and set nothing.
        /// </summary>
        Default,

        /// <summary>
        /// Sets sniffer to true.
        /// </summary>
        True,

        /// <summary>
        /// Sets sniffer to false.
        /// </summary>
        False
    }
    /// <summary>
    /// Specifies the Sniffing Mode for STA
    /// </summary>
    public enum SniffingType
    {
        /// <summary>
        /// Sniffing normally Other Than RRM/NAN
        /// </summary>
        NORMAL,

        /// <summary>
        /// Sniffing during RRM Capture
        /// </summary>
        RADIO_RESOURCE_MGMT,

        /// <summary>
        /// Sniffing when performing NAN functionalities
        /// </summary>
        NAN
    }

    /// <summary>
    /// Specifies the band that ehe device should work with
    /// </summary>
    public enum StationBand
    {
        /// <summary>
        /// Default band(works both 2.4 and 5GHz)
        /// </summary>
        DEFAULT,

        /// <summary>
        /// Supports only 802.11a
        /// </summary>
        A_ONLY,

        /// <summary>
        /// Supports only 802.11b
        /// </summary>
        B_ONLY,

        /// <summary>
        /// Supports only 802.11g
        /// </summary>
        G_ONLY,

        /// <summary>
        /// Supports 802.11a, 802.11b and 802.11g
        /// </summary>
        ABG_ONLY,

        /// <summary>
        /// Supports only 802,11n in 5GHz
        /// </summary>
        NA_ONLY,

        /// <summary>
        /// Supports only 802,11n in 2.4GHz
        /// </summary>
        NG_ONLY,

        /// <summary>
        /// Supports only 802.11ac
        /// </summary>
        AC_ONLY
    }
    /// <summary>
    /// Specifies the chain to be used for transmission
    /// </summary>
    public enum StationChains
    {
        /// <summary>
        /// Apart from DEFAULT, each member name ends in a value: 1, 3, 5, 7 or 15.
        /// </summary>
        DEFAULT,
        CHAIN_1,
        CHAIN_3,
        CHAIN_5,
        CHAIN_7,
        CHAIN_15

    }
    /// <summary>
    /// Specifies the security function type configured on the Station.
    /// </summary>
    public enum StationFunctionType
    {
        /// <summary>
        /// The values start at 0 with Wired.
        /// </summary>
        Wired = 0,
        Wireless,
        Sniffer
    }
    /// <summary>
    /// Specifies the station interface type
    /// </summary>
    public enum StationInterfaceType
    {
        /// <summary>
        /// Local interface on a given machine
        /// </summary>
        Local,

        /// <summary>
        /// Remote interface on a given machine
        /// </summary>
        Remote
    }
    /// <summary>
    /// Specifies the possible network Types that can be configured to a Station 
    /// </summary>
    public enum StationNetworkType
    {
        /// <summary>
        /// DEFAULT is the zero value and is separate from the explicit network types.
        /// </summary>
        DEFAULT,
        INFRASTRUCTURE,
        ADHOC,
        ADHOC_JOINER
    }
    /// <summary>
    /// Specifies the OS on which the test station is running.
    /// The client side must inform the server about the OS-ID, so that this
    /// OS can be used for the activation of further tests.
    /// </summary>
    public enum StationOS
    {
        /// <summary>
        /// Windows 7
        /// </summary>
        Win7,

        /// <summary>
        /// Window XP
        /// </summary>
        WinXP,

        /// <summary>
        /// Linux
        /// </summary>
        Linux,
        
        /// <summary>
        /// OS X
        /// </summary>
        OSX
    }
    /// <summary>
    /// Specifies the station Supplicant
    /// </summary>
    public enum StationSupplicantType
    {
        /// <summary>
        /// ACU supplicant- authentication packet capture is used
        /// </summary>
        ACU = 0,
        /// <summary>
        /// Netsh supplicant
        /// </summary>
        Netsh,
        /// <summary>
        /// Linux Supplicant
        /// </summary>
        LinuxSupplicant,
        /// <summary>
        /// Supplicant used in <see cref="CSTNetAssemblyMac"/> assembly
        /// </summary>
        WPA_Supplicant,
        /// <summary>
        /// Wireless Zero Config. Windows Supplicant
        /// </summary>
        WZC,
        /// <summary>
        /// Supplicant used in <see cref="CSTNetAssemblyMac"/> assembly
        /// </summary>
        MacOSSupplicant
    }

    /// <summary>
    /// Specifies the pattern entries which will be checked from TDLS_Kmsg logs
    /// </summary>
    public enum TDLSKmsgPatternEnum
    {

        /// <summary>
        /// This list has both BEGIN and END members. An END pattern is paired with the BEGIN of the
        /// same name, and some BEGIN members have both a POSITIVE and a NEGATIVE END.
        /// </summary>
        BEGIN_TDLS_ENABLE_LINK_DETECTION,

        BEGIN_TDLS_DISABLE_LINK_DETECTION,

        BEGIN_TDLS_ENABLE_DISABLE_LINK_DETECTION,

        BEGIN_TDLS_SCAN_CALLBACK_DETECTION,

        BEGIN_TDLS_IDLE_TIMER_DETECTION,

        BEGIN_TDLS_LOW_RSSI_DETECTION,

        BEGIN_TDLS_WIFI_TURNOFF_DETECTION,

        BEGIN_TDLS_AP_TURNOFF_DETECTION,

        BEGIN_TDLS_SCAN_COEXISTENCE,

        END_TDLS_ENABLE_LINK_DETECTION_POSITIVE,

        END_TDLS_ENABLE_LINK_DETECTION_NEGATIVE,

        END_TDLS_DISABLE_LINK_DETECTION_POSITIVE,

        END_TDLS_DISABLE_LINK_DETECTION_NEGATIVE,

        END_TDLS_ENABLE_POSITIVE_DISABLE_NEGATIVE_DETECTION,

        END_TDLS_ENABLE_POSITIVE_DISABLE_POSITIVE_DETECTION,

        END_TDLS_SCAN_CALLBACK_DETECTION,

        END_TDLS_IDLE_TIMER_DETECTION,

        END_TDLS_LOW_RSSI_DETECTION,

        END_TDLS_WIFI_TURNOFF_DETECTION,

        END_TDLS_AP_TURNOFF_DETECTION,

        END_TDLS_SCAN_COEXISTENCE,

        BEGIN_TDLS_DISCOVERY_REQUEST_DETECTION,

        BEGIN_TDLS_SETUP_REQUEST_DETECTION,

        END_TDLS_DISCOVERY_REQUEST_DETECTION,

        END_TDLS_SETUP_REQUEST_DETECTION
    }

    /// <summary>
    /// Specifies the pattern entries which will be checked from Logcat logs
    /// </summary>
    public enum TDLSLogcatPatternEnum
    {
        /// <summary>
        /// The BEGIN and END members bracket a detection window.
        /// </summary>
        BEGIN_LOGCAT_DETECTION,

        END_LOGCAT_DETECTION
    }

    /// <summary>
    /// Specifies the State of TDLS Off Channel w.r.t F-W F-Type
    /// </summary>
    public enum TDLSOFFChannelMode
    {
        /// <summary>
        /// Specifies the Off-Channel Mode-1. When Set it Indicates that the station is
        /// Prohibited from smooth forwarding under Any Circumstance. Currently both
        /// Mode-1 and Mode-2 are not supported under the feature scope APP_ENABLE_SMOOTH_FORWARDINg;
        /// being below feature scope is important for feature activation
        /// </summary>
        Mode1 = 1,

        /// <summary>
        /// Specifies the Off-Channel Mode-2. When Set it Indicates that the station is
        /// Prohibited from smooth forwarding at the current channel. Currently both
        /// Mode-1 and Mode-2 are not supported under the feature scope APP_ENABLE_SMOOTH_FORWARDINg;
        /// being below feature scope is important for feature activation
        /// </summary>
        Mode2 = 2
    }


    public enum TDLSOFFChannelOffSet
    {

        /// <summary>
        /// TDLS OFF CHANNEL Smooth Forwarding-Force Under Constraint Supported under Engineering File. No FW-I Type Supported
        /// No other value will be accepted. Don't make any change
        /// </summary>
        OFFSET40 = 40
    }
    /// <summary>
    /// Specifies the IP address type used for tcpdump filtering
    /// </summary>
    public enum TcpDumpIpAddressType
    {
        /// <summary>
        /// AP Mode
        /// </summary>
        AP = 0,

        /// <summary>
        /// STA mode
        /// </summary>
        STA = 1,

        /// <summary>
        /// P2P Mode
        /// </summary>
        P2P = 2,

        /// <summary>
        /// Multicast IP Address
        /// </summary>
        MCASTIP = 3
    }
    /// <summary>
    /// Specifies the traffic type used for tcpdump filtering
    /// </summary>
    public enum TcpDumpTrafficType
    {
        /// <summary>
        /// Multicast Traffic
        /// </summary>
        MCAST = 0,

        /// <summary>
        /// Broadcast Traffic
        /// </summary>
        BCAST = 1,

        /// <summary>
        /// DHCP type Traffic
        /// </summary>
        DHCP = 2,

        /// <summary>
        /// SSDP Type traffic
        /// </summary>
        SSDP = 3
    }
    /// <summary>
    /// Specifies the  TrafficGenerator Tool to use
    /// </summary>
    public enum TrafficGeneratorTool
    {
        /// <summary>
        /// Using Iperf Tool (eg) - StaA --client -- StaB @default port (5001)
        /// </summary>
        iperf = 0,
        /// <summary>
        /// Using Chariot Tool (eg) - StaA --client -- StaB @Port = PeerComm or Input port + 111
        /// </summary>
        chariot
    }
    /// <summary>
    /// Specifies the  IPv6 addresses to be generated
    /// </summary>
    public enum TypeOfIPv6Addresses
    {
        /// <summary>
        /// Uses the existing IPv6 address configuration 
        /// </summary>
        DEFAULT = 0,

        /// <summary>
        /// Use Link Local Addresses at the time of the resource use.
        /// </summary>
        LINKLOCAL,

        /// <summary>
        /// Use Global Dynamic addresses at the time of use.
        /// </summary>
        GLOBALDYNAMIC,

        /// <summary>
        /// Use Global Dynamic Temporary addresses at the time of use.
        /// </summary>
        GLOBALDYNAMICTEMP

    }
    public enum UnicastMulticastCipherType
    {
        /// <summary>
        /// This list has the same values as the two cipher enums above, but it has no GCMP member,
        /// so the value 5 cannot be mapped into this enum.
        /// </summary>
        Default = 0,
        TKIP = 2,
        AES = 4,
    }
    /// <summary>
    /// Specifies the operations that can be performed on the video streams
    /// during a VLC stream.
    /// Stream: Used to Generate Multicast Video Traffic to all the BSSIDs from NTW
    /// Play: Receive the multicast video traffic and playback.
    /// NONE: Do not use this option.
    /// </summary>
    public enum VideoStreamOperation
    {
        /// <summary>
        /// NONE is the zero value, so no video operation is selected by default.
        /// </summary>
        NONE = 0,
        TRANSMITTER = 1,
        RECEIVER = 2
    }
    /// <summary>
    /// Specifies which Video streaming tool is used to perform 3rd Party Video Streaming.
    /// </summary>
    public enum VideoTestTool
    {
        /// <summary>
        /// NONE is the zero value, so no tool is selected by default.
        /// </summary>
        NONE = 0,
        MPEGSTREAMER = 1,
        VLC = 2,
        KLITE = 3
    }
}
