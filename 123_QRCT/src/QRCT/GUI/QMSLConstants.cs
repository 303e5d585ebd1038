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
}
