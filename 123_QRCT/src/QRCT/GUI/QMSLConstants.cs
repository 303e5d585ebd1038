namespace QRCT.GUI
{
    /// <summary>
    /// QMSL's time-out kinds (QLIB_GetTimeOut / QLIB_ConfigureTimeOut). The QMSL header is outside
    /// code: the value is picked to agree with the phone stand-in (stubs/QMSL_CommandCenter), which
    /// keeps one time-out per kind.
    /// </summary>
    public enum QMSL_TimeOutType_Enum : uint
    {
        QMSL_Timeout_General = 0
    }

    /// <summary>
    /// FTM phone modes (the RF mode the pages send with QLIB_FTM_SET_MODE and the band helper). Values
    /// from 037's RFMode (the QMSL values); those marked "picked" are in no part and were picked to
    /// agree with the phone stand-in (stubs/QMSL_CommandCenter), whose band table uses these numbers.
    /// </summary>
    public enum FTM_PHONE_MODE_ENUM
    {
        PHONE_MODE_GPS = 3, // picked
        PHONE_MODE_CDMA_800 = 5,
        PHONE_MODE_CDMA_1900 = 6,
        PHONE_MODE_CDMA_1800 = 8,
        PHONE_MODE_WCDMA_IMT = 9,
        PHONE_MODE_GSM_900 = 10,
        PHONE_MODE_GSM_1800 = 11,
        PHONE_MODE_GSM_1900 = 12,
        PHONE_MODE_J_CDMA = 14,
        PHONE_MODE_WCDMA_1900A = 15,
        PHONE_MODE_WCDMA_1900B = 16,
        PHONE_MODE_CDMA_450 = 17,
        PHONE_MODE_GSM_850 = 18,
        PHONE_MODE_CDMA_IMT = 19,
        PHONE_MODE_WCDMA_800 = 22,
        PHONE_MODE_WCDMA_800A = 23,
        PHONE_MODE_WCDMA_1800 = 25,
        PHONE_MODE_CDMA_1900_EXT = 26,
        PHONE_MODE_CDMA_BC11 = 27,
        PHONE_MODE_WCDMA_BC4 = 28,
        PHONE_MODE_WCDMA_BC8 = 29,
        PHONE_MODE_MF_700 = 30, // picked
        PHONE_MODE_WCDMA_BC9 = 31,
        PHONE_MODE_CDMA_BC15 = 32,
        PHONE_MODE_CDMA_800_SEC = 33,
        PHONE_MODE_LTE_BC1 = 34,
        PHONE_MODE_LTE_BC7 = 35,
        PHONE_MODE_LTE_BC13 = 36,
        PHONE_MODE_LTE_BC17 = 37,
        PHONE_MODE_LTE_BC38 = 38,
        PHONE_MODE_LTE_BC40 = 39,
        PHONE_MODE_WCDMA_1500 = 40,
        PHONE_MODE_LTE_BC11 = 41,
        PHONE_MODE_LTE_BC4 = 42,
        PHONE_MODE_LTE_B2 = 43,
        PHONE_MODE_LTE_B3 = 44,
        PHONE_MODE_LTE_B5 = 45,
        PHONE_MODE_LTE_B8 = 47,
        PHONE_MODE_LTE_B9 = 48, // picked
        PHONE_MODE_LTE_B12 = 50, // picked
        PHONE_MODE_LTE_B18 = 54,
        PHONE_MODE_LTE_B19 = 55, // picked
        PHONE_MODE_LTE_B20 = 56,
        PHONE_MODE_LTE_B21 = 57, // picked
        PHONE_MODE_LTE_B24 = 60, // picked
        PHONE_MODE_LTE_B25 = 61,
        PHONE_MODE_LTE_B26 = 62,
        PHONE_MODE_LTE_B27 = 63,
        PHONE_MODE_LTE_B28 = 64,
        PHONE_MODE_LTE_B29 = 65,
        PHONE_MODE_LTE_B30 = 66,
        PHONE_MODE_LTE_B31 = 67,
        PHONE_MODE_LTE_B33 = 69,
        PHONE_MODE_LTE_B34 = 70,
        PHONE_MODE_LTE_B39 = 74,
        PHONE_MODE_WCDMA_BC19 = 75,
        PHONE_MODE_LTE_B41 = 76,
        PHONE_MODE_LTE_B45 = 88, // picked
        PHONE_MODE_TDSCDMA_B34 = 90,
        PHONE_MODE_TDSCDMA_B39 = 91,
        PHONE_MODE_TDSCDMA_B40 = 92
    }

    /// <summary>
    /// The PDMs QLIB_FTM_SET_PDM sets. Picked values (the QMSL header is outside code), agreeing with the
    /// phone stand-in (stubs/QMSL_CommandCenter), which keeps one value per PDM.
    /// </summary>
    public enum FTM_PDM_TYPE
    {
        WCDMA_TRK_LO_ADJUST = 0,
        TX_AGC_ADJUST = 2,
        PDM_GSM_VCTCXO_ADJ = 3
    }

    /// <summary>The antenna the CDMA Rx1 chain takes (picked values: primary 0, secondary 1).</summary>
    public enum FTM_CDMA_RX1_ANTENNA_SELECT
    {
        PRIMARY = 0,
        SECONDARY = 1
    }

    /// <summary>The band-class block QLIB_FTM_SET_BLOCK selects (picked values).</summary>
    public enum FTM_BLOCK_INDEX_ENUM
    {
        BLOCK_INDEX_0 = 0,
        BLOCK_INDEX_1 = 1,
        BLOCK_INDEX_PARENT = 2
    }

    /// <summary>The chains of a CDMA test call (picked values).</summary>
    public enum FTM_TEST_CALL_MODE
    {
        PRIMARY_CHAIN = 0,
        SECONDARY_CHAIN = 1,
        PRI_AND_SEC_CHAIN = 2
    }

    /// <summary>PMIC microphone bias voltages (picked values, highest first).</summary>
    public enum PMIC_MIC_VOLTAGE_ENUM
    {
        PMIC_MIC_VOLT_2_00V = 0,
        PMIC_MIC_VOLT_1_93V = 1,
        PMIC_MIC_VOLT_1_80V = 2,
        PMIC_MIC_VOLT_1_73V = 3
    }

    /// <summary>GSM Tx data source (values from 037's copy).</summary>
    public enum FTM_GSM_TX_DATA_SOURCE
    {
        TX_DATA_SOURCE_PSDRND = 0,
        TX_DATA_SOURCE_TONE = 1,
        TX_DATA_SOURCE_BUFFER = 2,
        TX_DATA_SOURCE_TWOTONE = 3
    }

    /// <summary>GSM Rx burst functions (values from 037's copy).</summary>
    public enum FTMGSMRXBURST
    {
        RX_FUNCTION_GET_RSSI = 0,
        RX_FUNCTION_GET_DC_OFFSETS = 1,
        RX_FUNCTION_STOP_CONTINOUS_RX = 2,
        RX_FUNCTION_RF_RX_HW_ON = 3,
        RX_FUNCTION_RF_RX_HW_OFF = 4
    }

    /// <summary>
    /// The bits of QMSL's text-log mask (QLIB_SetLogFlags). Picked values, one bit each: the phone
    /// stand-in (stubs/QMSL_CommandCenter) logs every call whatever the mask.
    /// </summary>
    public enum QMSL_TEXT_LOG_CODE
    {
        LOG_IO = 0x0001,
        LOG_FN = 0x0002,
        LOG_RET = 0x0004,
        LOG_ASYNC = 0x0010,
        LOG_ERR = 0x0020,
        LOG_IO_AHDLC = 0x0040,
        LOG_FN_AHDLC = 0x0080,
        LOG_RET_AHDLC = 0x0100,
        LOG_INF_AHDLC = 0x0200,
        LOG_IO_DEV = 0x0400,
        LOG_FN_DEV = 0x0800,
        LOG_RET_DEV = 0x1000,
        LOG_INF_DEV = 0x2000,
        LOG_C_HIGH_LEVEL_START = 0x4000,
        LOG_C_HIGH_LEVEL_STOP = 0x8000
    }

    /// <summary>
    /// The mobile mode byte sent first with QMCC_HWTC_SBI_READ/WRITE (SBIScript). No member is
    /// named by the code; the phone stand-in (stubs/QMSL_CommandCenter) takes any value.
    /// </summary>
    public enum FTM_SBI_MOBILE_MODE : byte
    {
    }

    /// <summary>The kinds of line in an SBI script (SBIScript).</summary>
    public enum SBI_SCRIPT_CMD_TYPE
    {
        COMMENT,
        READ,
        WRITE,
        WAIT
    }

    /// <summary>
    /// FTM diag command codes of a polled log (richTextBoxLogHandler). Picked value: only the
    /// "none assigned" mark is named by the code.
    /// </summary>
    public enum FTM_DIAG_CODE : ushort
    {
        INVALID_DIAG_CODE = 0xFFFF // picked
    }

    /// <summary>
    /// FTM log ids (QMSL's FTM log packet ids, polled with GetSingleFTMLog). Picked values, agreeing
    /// with the phone stand-in (stubs/QMSL_CommandCenter), which keeps the packets per id.
    /// </summary>
    public enum FTM_LOG_ID : ushort
    {
        BLUETOOTH = 0x0A, // picked
        INVALID_LOG_ID = 0xFFFF // picked
    }

    /// <summary>The IQ capture graphs, in the order of the graph combo boxes (the index is cast).</summary>
    public enum IQ_CAPTURE_GRAPH_TYPE
    {
        F_DOMAIN,
        T_DOMAIN,
        POLAR
    }

    /// <summary>The IQ capture windowing kinds, in the order of the windowing combo boxes (Hann, Welch, Bartlett, Disable).</summary>
    public enum IQ_CAPTURE_WINDOWING_TYPE
    {
        HANN,
        WELCH,
        BARTLETT,
        DISABLE
    }

    /// <summary>The receive path an IQ capture reads.</summary>
    public enum IQ_CAPTURE_PATH_SELECTION
    {
        Path0,
        Path1
    }

    /// <summary>The carrier an IQ capture reads.</summary>
    public enum IQ_CAPTURE_CARRIER_SELECTION
    {
        Carrier0,
        Carrier1
    }

    /// <summary>
    /// How QRCT was installed (frameMain.InstallLevel): the internal release shows the pages and
    /// commands kept from customers. Picked values.
    /// </summary>
    public enum QRCT_INSTALL_LEVEL
    {
        EXTERNAL_LICENSE = 0, // picked
        INTERNAL_RELEASE = 1 // picked
    }
}

namespace QMSL
{
    /// <summary>
    /// The GSM IQ capture modes of QLIB_FTM_GSM_CAPTURE_IQ. Picked values: the QMSL header is outside
    /// code.
    /// </summary>
    public enum QMSL_FTM_GSM_IQ_MODE
    {
        GSM_IQ_STOP = 0, // picked
        GSM_IQ_CAPTURE_CONTINOUS = 1, // picked
        GSM_IQ_CAPTURE_SINGLESHOT = 2 // picked
    }
}

namespace QRCT.GUI
{
    /// <summary>The LTE Tx modulation of QLIB_FTM_LTE_SET_TX_MODULATION_TYPE (picked values, in the page's order).</summary>
    public enum E_LTE_QAM_TYPE
    {
        E_LTE_QAM_TYPE_QPSK = 0, // picked
        E_LTE_QAM_TYPE_16_QAM = 1, // picked
        E_LTE_QAM_TYPE_64_QAM = 2 // picked
    }

    /// <summary>
    /// The LTE Tx waveforms of QLIB_FTM_LTE_SET_TX_WAVEFORM (picked values, in the page's order; the
    /// phone stand-in takes 0 as the CW tone, which uses no resource blocks).
    /// </summary>
    public enum QMSL_LTE_CW_WF
    {
        WAVEFORM_1MHz_OFFSET_CW_ISOLATED = 0, // picked
        WAVEFORM_LTE_PUSCH = 1, // picked
        WAVEFORM_LTE_PUCCH = 2, // picked
        WAVEFORM_LTE_PRACH = 3, // picked
        WAVEFORM_LTE_SRS = 4, // picked
        WAVEFORM_LTE_UPPTS = 5 // picked
    }

    /// <summary>MediaFLO demodulator settings of QLIB_FTM_UBM_MF_SET_DEMOD_CONFIG (picked values, in the page's order).</summary>
    public enum FTM_MEDIAFLO_FFT_SIZE
    {
        FTM_MFLO_2K_FFT = 0, // picked
        FTM_MFLO_4K_FFT = 1, // picked
        FTM_MFLO_8K_FFT = 2 // picked
    }

    public enum FTM_MEDIAFLO_CP_LENGTH
    {
        FTM_MFLO_1_16_CP_LENGTH = 0, // picked
        FTM_MFLO_1_8_CP_LENGTH = 1, // picked
        FTM_MFLO_3_16_CP_LENGTH = 2, // picked
        FTM_MFLO_1_4_CP_LENGTH = 3 // picked
    }

    public enum FTM_MFLO_PILOT_PATTERN
    {
        FTM_MFLO_2_6_PILOT_PATTERN = 0, // picked
        FTM_MFLO_0_3_6_PILOT_PATTERN = 1 // picked
    }

    public enum FTM_MFLO_DMTT_MODE
    {
        FTM_MFLO_DMTT_DISABLED = 0, // picked
        FTM_MFLO_DMTT_LEGACY = 1, // picked
        FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_NOT_USED = 2, // picked
        FTM_MFLO_DMTT_W_TDM2_DS_ASSISTED_RDSP_USED = 3, // picked
        FTM_MFLO_DMTT_TPC_BASED = 4 // picked
    }

    /// <summary>MediaFLO network-stack settings (picked values, in the page's order).</summary>
    public enum FTM_MEDIAFLO_JD_MODE
    {
        FTM_MFLO_JD_AUTO = 0, // picked
        FTM_MFLO_JD_MODE_1 = 1, // picked
        FTM_MFLO_JD_MODE_2 = 2 // picked
    }

    public enum FTM_MEDIAFLO_SLEEP_SETTING_TYPE
    {
        SLEEP_AND_SNOOZE_DISABLED = 0, // picked
        SLEEP_DISABLED_SNOOZE_ENABLED = 1, // picked
        SLEEP_ENABLED_SNOOZE_DISABLED = 2, // picked
        SLEEP_ENABLED_SNOOZE_ENABLED = 3 // picked
    }

    /// <summary>
    /// The cGPS narrow-band IQ capture settings: each is the index of its entry in the page's combo
    /// box (the page compares SelectedIndex with them).
    /// </summary>
    public enum CONST_CGPS_VALID_FFT_CONFIG
    {
        CGPS_FFT_DISABLED = 0
    }

    public enum CONST_CGPS_SIGMA_DELTA_INPUT
    {
        CGPS_SD_INPUT_RF = 0
    }

    public enum CONST_CGPS_SM_POINT_ONLY3
    {
        DUAL_POINT_COLLECT = 0,
        SINGLE_POINT_COLLECT_0ST = 1,
        SINGLE_POINT_COLLECT_1ST = 2,
        SINGLE_POINT_COLLECT_3RD = 3
    }

    public enum CONST_CGPS_SAMPLE_FREQ
    {
        FOUR_BITS_I_AND_FOUR_BITS_Q_AT_8_184 = 3
    }
}

namespace QRCT.GUI
{
    /// <summary>The FM radio settings of the FM page's commands (QLIB_FTM_FM_*). Picked values.</summary>
    public enum FM_PRODUCT
    {
        WCN_36xx = 0, // picked
        WCN_2243 = 1, // picked
        Si4705 = 2 // picked
    }

    public enum FM_RADIOBAND
    {
        BAND_US_EUROPE = 0, // picked
        BAND_JAPAN_STANDARD = 1, // picked
        BAND_JAPAN_WIDE = 2, // picked
        BAND_USER_DEFINED_BAND = 3 // picked
    }

    public enum FM_CHSPACING
    {
        CHSPACE_200KHZ = 0, // picked
        CHSPACE_100KHZ = 1, // picked
        CHSPACE_50KHZ = 2 // picked
    }

    public enum FM_EMPHASIS
    {
        EMPHASIS_75_US = 0, // picked
        EMPHASIS_50_US = 1 // picked
    }

    public enum RDS_STD
    {
        RDS_RBDS = 0, // picked
        RDS_RDS = 1, // picked
        RDS_NONE = 2 // picked
    }

    public enum FM_RX_SEARCH_MODE
    {
        SEARCH_MODE_SEEK = 0, // picked
        SEARCH_MODE_SCAN = 1 // picked
    }

    public enum FM_RX_SEARCH_DIRECTION
    {
        SEARCH_DIR_UP = 0, // picked
        SEARCH_DIR_DOWN = 1 // picked
    }

    /// <summary>How long a scan stays on each station found, in seconds (picked values).</summary>
    public enum FM_RX_SEARCH_DWELL
    {
        DWELL_PERIOD_1S = 1, // picked
        DWELL_PERIOD_2S = 2, // picked
        DWELL_PERIOD_3S = 3, // picked
        DWELL_PERIOD_4S = 4, // picked
        DWELL_PERIOD_5S = 5, // picked
        DWELL_PERIOD_6S = 6, // picked
        DWELL_PERIOD_7S = 7 // picked
    }

    public enum FM_RSSI_THRESHOLD
    {
        SIGNAL_THRESHOLD_VERY_WEAK = 0, // picked
        SIGNAL_THRESHOLD_WEAK = 1, // picked
        SIGNAL_THRESHOLD_STRONG = 2, // picked
        SIGNAL_THRESHOLD_VERY_STRONG = 3 // picked
    }

    public enum FM_DEST_DEVICE
    {
        FM_DEST_HEADSET = 0, // picked
        FM_DEST_SPEAKER = 1 // picked
    }

    public enum FM_CURRENT_MODE
    {
        FM_MODE_OFF = 0, // picked
        FM_RX_MODE_ACTIVE = 1 // picked
    }

    public enum FM_WWAN_MODE
    {
        WWAN_NONE = 0, // picked
        WWAN_1X = 1, // picked
        WWAN_WCDMA = 2, // picked
        WWAN_SVDO = 3 // picked
    }
}

namespace QRCT.GUI
{
    /// <summary>
    /// GPS standalone RF verification mode (QLIB_DIAG_GPS_SA_RF_VERIF_MODE_SWITCH_WithWait): picked
    /// values; the phone stand-in enters the mode on 1 and leaves it on 0.
    /// </summary>
    public enum GPS_SA_RF_VERIF_MODE_SWITCH
    {
        EXIT_MODE = 0, // picked
        ENTER_MODE = 1 // picked
    }

    /// <summary>The cGPS page's prescribed dwell settings (picked values, in the page's order).</summary>
    public enum GPS_PRESCRIBED_DWELL_CHIP_RATE
    {
        CHIPX1 = 0, // picked
        CHIPX2 = 1 // picked
    }

    public enum GPS_PRESCRIBED_DWELL_START_TIME
    {
        START_NOW = 0, // picked
        USE_TOA = 1 // picked
    }

    public enum GPS_PRESCRIBED_DWELL_SOURCE
    {
        USE_RF = 0, // picked
        USE_TS = 1 // picked
    }

    public enum GPS_PRESCRIBED_DWELL_SEARCH_MODE
    {
        SEARCH_MODE_0 = 0, // picked
        SEARCH_MODE_1 = 1, // picked
        SEARCH_MODE_2 = 2 // picked
    }
}

namespace QRCT.GUI
{
    /// <summary>
    /// The MediaFLO bands of Helper_MediafloConvertChannelToFreq (picked values; the phone stand-in
    /// takes VHF and UHF television channels, US as the UHF channels).
    /// </summary>
    public enum FTM_MEDIAFLO_BAND
    {
        FTM_BH_MEDIAFLO_BAND_VHF = 0, // picked
        FTM_BH_MEDIAFLO_BAND_UHF = 1, // picked
        FTM_BH_MEDIAFLO_BAND_US = 2, // picked
        FTM_BH_MEDIAFLO_BAND_L_BAND = 3 // picked
    }
}

namespace QRCT.GUI
{
    /// <summary>The technology an IQ capture page captures for: the index of its entry in the page's list.</summary>
    public enum IQ_CAPTURE_TECHNOLOGY
    {
        COMMON = 0,
        AGPS = 1,
        MEDIAFLO = 2
    }

    /// <summary>The antenna an IQ capture reads, in the page's order.</summary>
    public enum IQ_CAPTURE_ANTENNA
    {
        ANTENNA_0 = 0,
        ANTENNA_1 = 1
    }
}

namespace QRCT.GUI
{
    /// <summary>
    /// The MediaFLO RF modes, bandwidths and flow binding types the network-simulator pages send
    /// (QLIB_FTM_MFLO_NS_*). Picked values, in the pages' order (the RF modes as FTM_MEDIAFLO_BAND's).
    /// </summary>
    public enum FTM_MEDIAFLO_RF_MODE
    {
        FTM_MFLO_VHF = 0, // picked
        FTM_MFLO_UHF = 1, // picked
        FTM_MFLO_US = 2, // picked
        FTM_MFLO_L_BAND = 3 // picked
    }

    public enum FTM_MEDIAFLO_BANDWIDTH
    {
        FTM_MFLO_5_MHZ_BW = 0, // picked
        FTM_MFLO_6_MHZ_BW = 1, // picked
        FTM_MFLO_7_MHZ_BW = 2, // picked
        FTM_MFLO_8_MHZ_BW = 3 // picked
    }

    public enum FTM_MEDIAFLO_BINDING_TYPE
    {
        MFLO_OVERHEAD = 0, // picked
        RT_VIDEO_CODEC = 1, // picked
        RT_AUDIO_CODEC = 2, // picked
        NRT_MEDIA = 3, // picked
        DATACAST = 4, // picked
        TAP = 5, // picked
        FIXED_TAP = 6 // picked
    }
}
