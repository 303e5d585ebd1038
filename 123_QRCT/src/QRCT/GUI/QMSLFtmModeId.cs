namespace QRCT.GUI
{
    /// <summary>
    /// FTM mode ids the pages send with QLIB_FTM_SET_MODE_ID (the values of the QMSL library).
    /// </summary>
    public enum QMSL_FTM_MODE_ID
    {
        CDMA_PRIMARY = 0,
        WCDMA_RF = 1,
        GSM_RF = 2,
        CDMA_SECONDARY = 3,
        GSM_BER = 13,
        GSM_EXTENDED = 17,
        WCDMA_RX1 = 21,
        LTE = 29,
        CDMA_C2 = 32,
        LTE_RX1 = 35,
        CDMA_C3 = 40,
        TDSCDMA_RF = 42,
        TDSCDMA_RX1 = 43,
        CDMA_C4 = 45,
        LTE_C3 = 47,
        LTE_C4 = 48,
        GSM_C2_RF = 49,
        GSM_EXTENDED_C2 = 50,
        GSM_BER_C2 = 51,
        LTE_C5 = 65
    }
}
