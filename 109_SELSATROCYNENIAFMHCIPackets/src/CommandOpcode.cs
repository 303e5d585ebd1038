using SELSATRO.Framework;

namespace SELSATRO.CYNENIA.FMHCI.Packets
{
    /// <summary>
    /// Values follow the device opcode numbering. InvalidCommandOpcodeValue is always one past the
    /// last valid opcode, so new opcodes must be inserted before it.
    /// </summary>
    public enum CommandOpcodeEnum
    {
        NOP                                   = 0,
        ENABLE_RECEIVER                       = 1,
        DISABLE_RECEIVER                      = 2,
        GET_RECEIVER_CONFIGURATION            = 3,
        SET_RECEIVER_CONFIGURATION            = 4,
        SET_MUTE_MODE                         = 5,
        SET_STEREO_MODE                       = 6,
        SET_ANTENNA                           = 7,
        SET_SIGNAL_THRESHOLD                  = 8,
        GET_SIGNAL_THRESHOLD                  = 9,
        GET_STATION_PARAMETERS                = 10,
        GET_PROGRAM_SERVICE                   = 11,
        GET_RADIO_TEXT                        = 12,
        GET_ALTERNATIVE_RADIO_FREQUENCY_LIST  = 13,
        SEARCH_STATIONS                       = 14,
        SEARCH_RDS_STATIONS                   = 15,
        SEARCH_STATION_LIST                   = 16,
        CANCEL_SEARCH                         = 17,
        RDS_GROUPS                            = 18,
        RDS_GROUP_PROCESSING                  = 19,
        ENABLE_WAN_AVOIDANCE_CONTROL          = 20,
        ENABLE_NOTCH_CONTROL                  = 21,
        ASYNC_EVENT_CONTROL                   = 22,
        SET_CHANNEL_DETECTION_THRESHOLDS      = 23,
        GET_CHANNEL_DETECTION_THRESHOLDS      = 24,
	    SET_SOFT_MUTE                         = 25,
        GET_SOFT_MUTE                         = 26,
        SET_BLEND                             = 27,
        GET_BLEND                             = 28,
        SET_HI_LO_INJECTION                   = 29,
        GET_HI_LO_INJECTION                   = 30,
        LOW_PASS_FILTER_CONTROL               = 31,
        ENABLE_TRANSMITTER                    = 32,
        DISABLE_TRANSMITTER                   = 33,
        GET_TRANSMITTER_CONFIGURATION         = 34,
        SET_TRANSMITTER_CONFIGURATION         = 35,
        TX_RDS_RAW_GROUPS                     = 36,
        TX_GROUP_CONTROL                      = 37,
        TX_GET_BUFFER_SIZE                    = 38,
        TX_RADIO_TEXT                         = 39,
        TX_PROGRAM_SERVICE                    = 40,
        TUNE_STATION                          = 41,
        DEFAULT_DATA_READ                     = 42,
        DEFAULT_DATA_WRITE                    = 43,
        RESET                                 = 44,
        FEATURES_LIST                         = 45,    
        DO_CALIBRATION                        = 46,
        SET_CALIBRATION_DATA                  = 47,
        SET_SPUR_FILTERING_TABLE              = 48,
        GET_SPUR_FILTERING_ENTRY              = 49,
	    READ_GROUP_COUNTERS                   = 50,
        READ_EXT_GROUP_COUNTERS               = 51,
        POKE                                  = 52,
        PEEK                                  = 53,
        TX_TEST                               = 54,
        RX_TEST                               = 55,
        CHIP_TEST_VCO_BIST                    = 56,
        CHIP_TEST_PROCESS_CALIBRATION         = 57,
        CHIP_TEST_RSB_CALIBRATION             = 58,
        CHIP_TEST_DC_CALIBRATION              = 59,
        GPIO_CONFIGURATION                    = 60,
        TONE_CONFIGURATION                    = 61,
        TUNE                                  = 62,
        PEEK_DATA                             = 63,
        POKE_DATA                             = 64,
        MULTI_POKE_DATA                       = 65,
        SSBI_PEEK_REGISTER                    = 66,
        SSBI_POKE_REGISTER                    = 67,
        GET_STATIONS_INTERNAL_DEBUG_PARAMETERS= 68,
        SET_INTERNAL_TONE_GENERATOR           = 69,
        PIN_CONNECTIVITY_TEST                 = 70,
        SET_LOG_CONFIGURATION                 = 71,
        GET_LOG_CONFIGURATION                 = 72,
	    GET_DEMOD_INPUT_DATA                  = 73,
        SET_GET_RESET_AGC                     = 74,
        InvalidCommandOpcodeValue
    };

    /// <summary>
    /// Numbered consecutively across the RDS, DTOP and ATOP groups. The trailing Invalid value
    /// marks the end of the range.
    /// </summary>
    public enum DefaultDataModeEnum
    {
        CUSTOM                            = 0, 
            
        /* RDS mode defaults */
        RDS_PS_0                          = 1,
        RDS_PS_1                          = 2,
        RDS_PS_2                          = 3,
        RDS_PS_3                          = 4,
        RDS_PS_4                          = 5,
        RDS_PS_5                          = 6,
        RDS_PS_6                          = 7,

        RDS_RT_0                          = 8,
        RDS_RT_1                          = 9,
        RDS_RT_2                          = 10,
        RDS_RT_3                          = 11,
        RDS_RT_4                          = 12,

        RDS_CONFIG                        = 13,

        RX_CONFIG                         = 14,
        RX_TIMERS                         = 15,
        RDS_TX_GROUPS                     = 16,
        RDS_COUNT_0                       = 17,
        RDS_COUNT_1                       = 18,
        RDS_COUNT_2                       = 19,
        RADIO_CONFIG                      = 20,
        RX_STATIONS_0                     = 21,
        RX_STATIONS_1                     = 22,
        INT_CTRL                          = 23,
        ERROR                             = 24,
        CHIPID                            = 25,

        /* DTOP mode defaults */
        CAL_DAT_0                         = 26,
        CAL_DAT_1                         = 27,
        CAL_DAT_2                         = 28,
        CAL_DAT_3                         = 29,
        CAL_CFG_0                         = 30,
        CAL_CFG_1                         = 31,

        /* ATOP mode defaults */
        DIG_INTF_0                        = 32, 
        DIG_INTF_1                        = 33,
        DIG_AGC_0                         = 34,
        DIG_AGC_1                         = 35,
        DIG_AGC_2                         = 36,
        DIG_AUDIO_0                       = 37,
        DIG_AUDIO_1                       = 38,
        DIG_AUDIO_3                       = 39,  // WA to the ID conflict
        DIG_RXRDS_0                       = 40,
        DIG_DCC                           = 41,
        DIG_SPUR                          = 42,
        DIG_PILOT                         = 43,
        DIG_RX                            = 44,
        DIG_INTF_2                        = 45,
        DIG_INTF_3                        = 46,
        DIG_TX_0                          = 47,
        DIG_TX_1                          = 48,
        DIG_RXRDS_1                       = 49,
        RDS_CUSTOM                        = 50,
        CLK_SPUR                          = 51,

        PHY_CONFIG                        = 52,
        PHY_TXBLOCK                       = 53,
        PHY_TCB                           = 54,
        EXT_MODE                          = 55,
        LOG                               = 56,

        InvalidDefaultDataModeValue
    };

#if false // ErrorCodeType.cs holds the fuller ErrorCodeEnum (wire values and ErrorCodeInfo); this repeat stays out.
    /// <summary>
    /// The trailing Invalid value is one past the largest code.
    /// </summary>
    public enum ErrorCodeEnum
    {
        SUCCESS = 0,
        UNKNOWN_HCI_COMMAND = 1,
        UNKNOWN_CONNECTION_IDENTIFIER = 2,
        HARDWARE_FAILURE = 3,
        RESERVED = 4,
        MEMORY_CAPACITY_EXCEEDED = 5,
        COMMAND_DISALLOWED = 6,
        UNSUPPORTED_FEATURE_OR_PARAMETER_VALUE = 7,
        INVALID_HCI_COMMAND_PARAMETERS = 8,
        UNSPECIFIED_ERROR = 9,
        PARAMETER_OUT_OF_MANDATORY_RANGE = 10,
        InvalidErrorCodeValue
    };
#endif

    public enum InjectionSideEnum
    {
        CENTER      = 0,
        LO_SIDE     = 1,
        HI_SIDE     = 2,
        InvalidInjectionSideValue
    };

    public enum MuteModeEnum
    {
        UNMUTE_BOTH = 0,    /* Default, no muting */
        MUTE_ONLY_LEFT = 1, /* Audio output for left channel will be muted */
        MUTE_ONLY_RIGHT = 2,/* Audio output for right channel will be muted */
        MUTE_BOTH = 3,      /* Muted both left and right channel */
        InvalidMuteModeValue
    };

    public enum SignalThresholdEnum
    {
        VERY_WEAK_ACCEPTABLE       = 0,
        RELATIVELY_WEAK_ACCEPTABLE = 1,
        WEAK_ACCEPTABLE            = 2,
        STRONG_ACCEPTABLE          = 3,
        VERY_STRONG_ACCEPTABLE     = 4,
        InvalidSignalThresholdValue
    };
}
