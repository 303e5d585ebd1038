using System;

namespace RALNOZA.QRCT.CustomXML.Legacy
{
    #region enums
    /// <summary>
    /// Values are fixed, so adding members must not renumber them.
    /// </summary>
    public enum COMMAND_CODE_ENUM : int
    {
        CMD_CODE_59 = 59,
        CMD_CODE_75 = 75
    }

    public enum CONTROL_MODE_ENUM : int
    {
        MODE_OFFLINE_A_F,
        MODE_OFFLINE_D_F,
        MODE_RESET_F,
        MODE_FTM_F,
        MODE_ONLINE_F
    }

    // FTM_CDMA2000_FWD_RC_ENUM
    public enum CDMA2000_FWD_RC_ENUM : int
    {
        RC_1 = 1,
        RC_2,
        RC_3,
        RC_4,
        RC_5,
    }

    public enum CDMA2000_FSCH_RATE : int
    {
        FTM_RATE_1x,
        FTM_RATE_2x,
        FTM_RATE_4x,
        FTM_RATE_8x,
        FTM_RATE_16x,
        FTM_RATE_32x
    }

    // ftm_cdma2000_rsch_rate_type
    public enum CDMA2000_RSCH_RATE : int
    {
        FTM_RSCH_1_5_RATE, // 1.5  Kbps rate
        FTM_RSCH_2_7_RATE, // 2.7  Kbps rate
        FTM_RSCH_4_8_RATE, // 4.8  Kbps rate
        FTM_RSCH_9_6_RATE, // 9.6  Kbps rate
        FTM_RSCH_19_2_RATE, // 19.2 Kbps rate
        FTM_RSCH_38_4_RATE, // 38.4 Kbps rate
        FTM_RSCH_76_8_RATE, // 76.8 Kbps rate
        FTM_RSCH_153_6_RATE // 153.6 Kbps rate
    }

    // ftm_cdma2000_sch_coding_type
    public enum CDMA2000_SCH_CODING_TYPE : int
    {
        FTM_CODING_CONVOLUTIONAL, // Convolutional Coding
        FTM_CODING_TURBO // Turbo Coding
    }

    // nv_sys_band_pref_type
    public enum CDMA2000_PILOT_BAND_CLASS : int
    {
        /// <summary>
        /// Members count up from 0, so order sets the numeric value sent; insert new ones only at
        /// the end.
        /// </summary>
        BC0, /* BAND-Class 0 - 800 MHz */
        BC1, /* BAND-Class 1 - 1900 MHz */
        BC2, /* BAND-Class 2 - 450 MHz */
        BC3, /* BAND-Class 3 - 900 MHz */
        BC4, /* BAND-Class 4 - 1800 MHz */
        BC5, /* BAND-Class 5 - 700 MHz */
        BC6, /* BAND-Class 6 - 1800 MHz */
        BC7, /* BAND-Class 7 - 410 MHz */
        BC8, /* BAND-Class 8 - 1800 MHz */
        BC9, /* BAND-Class 9 - 900 MHz */
        BC10, /* BAND-Class 10 - Secondary 800 MHz */
        BC11, /* BAND-Class 11 - 400 MHz European PAMR */
        BC12, /* BAND-Class 12 - 800 MHz PAMR */
        BC13, /* BAND-Class 13 - 2496 MHz Reserved for IMT-2000 Extension frequency */
        BC14, /* BAND-Class 14 - US PCS 1.9 GHz Band 1750-1780 MHz Paired with BC 15 (1840- 1870 MHz) */
        BC15, /* BAND-Class 15 - US PCS 1.9 GHz Band 1710-1745 MHz Paired with BC 14 (1820- 1855 MHz)*/
        BC16, /* BAND-Class 16 - US PCS 1.9 GHz Band 877-882 MHz Paired with BC 16 (922- 927 MHz) */
        BC17
    }

    // pilot aquisition modes
    public enum CDMA2000_PILOT_ACQ_MODE : int
    {
        FULL,
        MINI,
        MICRO
    }

    //  FTM_1X_NS_DR_TYPE
    //  enum for nominal data rates
    public enum CDMA2000_NS_DR_TYPE : int
    {
        FTM_CDMA2000_NS_DR_85_3,
        FTM_CDMA2000_NS_DR_102_4
    }

    // ftm_rev_fch_rate_type
    public enum CDMA2000_RFCH_RATE : int
    {
        FTM_REV_FCH_FULL_RATE, // Full Rate transmission
        FTM_REV_FCH_HALF_RATE, // Half Rate transmission
        FTM_REV_FCH_QTR_RATE, // Quarter Rate transmission
        FTM_REV_8TH_RATE // Eighth Rate transmission
    }

    // FTM_REV_POWER_TYPE
    public enum CDMA2000_NS_REV_POWER_TYPE : int
    {
        /// <summary>
        /// Several members share 0 and 1, so the name shown for such a value is not unique.
        /// </summary>
        FTM_1X_TX_POWER_TYPE_AGC_SETPOINT = 0,
        FTM_1X_TX_POWER_TYPE_RPC_ENABLE,
        FTM_1X_TX_POWER_TYPE_RPC_DISABLE,
        FTM_1X_TX_POWER_TYPE_POWER_UP,
        FTM_1X_TX_POWER_TYPE_POWER_DOWN,
        FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_ENABLED = 1,
        FTM_1X_TX_POWER_TYPE_AGC_OVERRIDE_DISABLED = 0
    }

    // LM_CUSTOM_TEXT
    public enum CUSTOMIZABLE_MENUS : int
    {
        /// <summary>
        /// Fixed ids starting at 1100, one per menu that can be customized.
        /// </summary>
        FTM_COMMANDS = 1100,
        TOOL = 1101,
        CUSTOM_APIS = 1102,
    }
    // EVDO Rev-0 NS values

    // EVDO_DRC_PER_SLOT
    public enum EVDO_DRC_LOCK_PERIOD : int
    {
        PERIOD_OF_8_SLOTS,
        PERIOD_OF_16_SLOTS
    }

    // EVDO_DRC_LENGTH
    public enum EVDO_DRC_LOCK_LENGTH : int
    {
        REPEAT_4_TIMES,
        REPEAT_8_TIMES,
        REPEAT_16_TIMES,
        REPEAT_32_TIMES
    }

    //FTM_EVDO_MAC_ACK_Mode_Type
    public enum EVDO_MAC_ACK_Mode_Enum : int
    {
        /// <summary>
        /// Values set explicitly, 0 to 7.
        /// </summary>
        FTM_EVDO_IS856_COMPLIANT = 0,
        FTM_EVDO_IS856_NO_ACK = 1,
        FTM_EVDO_IS890_MODE_0 = 2,
        FTM_EVDO_IS890_MODE_1 = 3,
        FTM_EVDO_IS890A_MODE_ACK_BPSK = 4,
        FTM_EVDO_IS890A_MODE_NAK_BPSK = 5,
        FTM_EVDO_IS890A_MODE_ACK_OOK = 6,
        FTM_EVDO_IS890A_MODE_NAK_OOK = 7
    }

    // FTM_EVDO_DRC_GATING_TYPE
    public enum EVDO_REVB_DRC_GATING : int
    {
        FTM_EVDO_DRC_CONTINUOUS,
        FTM_EVDO_DRC_DISCONTINOUS
    }

    public enum EVDO_NS_DR_TYPE : int
    {
        FTM_EVDO_NS_DR_85_3,
        FTM_EVDO_NS_DR_102_4
    }

    // EVDO MULTI-CARRIER

    // EVDO-MC USE_MAC_ACK_TYPE
    public enum EVDO_REVA_ARQ_MODE : int
    {
        BI_POLAR,
        ON_OFF_KEY
    }

    // rab lengh
    public enum EVDO_RAB_LENGTH : int
    {
        TO_8_SLOTS,
        TO_16_SLOTS,
        TO_32_SLOTS,
        TO_64_SLOTS
    }

    // access rate
    public enum EVDO_REVA_ACCESS_RATE : int
    {
        TO_9K6,
        TO_19K2,
        TO_38K4
    }

    // access capacity
    public enum EVDO_REVA_CAPACITY : int
    {
        HIGH_CAPACITY,
        LOW_CAPACITY
    }

    // EVDO-REVA DRC-LENGTH
    public enum EVDO_REVA_DRC_LENGTH : int
    {
        LEN_1_SLOT,
        LEN_2_SLOT,
        LEN_4_SLOT,
        LEN_8_SLOT
    }

    // EVDO-REVA DRC-LOCK-LENGTH
    public enum EVDO_REVA_DRC_LOCK_LENGTH : int
    {
        REPEAT_8_TIMES,
        REPEAT_16_TIMES,
        REPEAT_32_TIMES,
        REPEAT_64_TIMES
    }

    // EVDO-REVA PREAMBLE LENGTH
    public enum EVDO_REVA_PREAMBLE_LENGTH : int
    {
        To_4_SLOTS,
        TO_16_SLOTS
    }

    public enum EVDO_REVA_RPC_STEP : int
    {
        /// <summary>
        /// _05_dB stands for 0.5 dB, since names cannot start with a digit or hold a dot.
        /// </summary>
        _05_dB,
        _1_dB
    }

    // Camera Enums
    public enum CAMERA_STATUS : int
    {
        SUCCESS,
        INVALID_STATE,
        INVALID_PARM,
        INVALID_FORMAT,
        NO_SENSOR,
        NO_MEMORY,
        NOT_SUPPORTED,
        FAILED,
        INVALID_STAND_ALONE_FORMAT,
        MALLOC_FAILED_STAND_ALONE
    }

    public enum CAMERA_FORMAT : int
    {
        RAW,
        JPEG,
    }

    public enum CAMERA_ORIENTATION : int
    {
        LANDSCAPE,
        PORTRAIT,
    }

    public enum CAMERA_PARAM_ID : int
    {
        STATE_READ_ONLY,
        ACTIVE_CMD_READ_ONLY,
        ZOOM,
        ENCODE_ROTATION,
        SENSOR_POSITION,
        CONTRAST,
        BRIGHTNESS,
        SHARPNESS,
        EXPOSURE,
        WB,
        EFFECT,
        AUDIO_FMT,
        FPS,
        FLASH,
        RED_EYE_REDUCTION,
        NIGHTSHOT_MODE,
        REFLECT,
        PREVIEW_MODE,
        ANTIBANDING,
        THUMBNAIL_WIDTH,
        THUMBNAIL_HEIGHT,
        THUMBNAIL_QUALITY,
    }
    #endregion enums

    /// <summary>
    /// Values count up from 0 in this order and are read from attributes by name; reordering
    /// changes the numbers sent to existing code.
    /// </summary>
    public enum FTMDATASIZE : int
    {
        FTM_SHORT,
        FTM_UCHAR,
        FTM_UINT,
        FTM_INT,
        FTM_USHORT,
        FTM_ULONG,
        FTM_LONG,
        FTM_DOUBLE,
        FTM_10BITSIGNED,
        FTM_15BITSIGNED,
        FTM_STRING,
        FTM_UCHAR_HEX,
        FTM_USHORT_HEX,
        FTM_ULONG_HEX,
        FTM_UINT_HEX,
        FTM_CHAR,
        FTM_INT64,
        FTM_UINT64,
        FTM_UINT64_HEX,
    }

    public enum AGPS_IQ_CAPTURE_SAMPLING_FREQUENCY : int
    {
        /// <summary>
        /// Only two sampling choices, 0 and 1.
        /// </summary>
        OneMHz = 0,
        TwoKHz = 1
    }
}
