namespace QRCT.GUI
{
    /// <summary>
    /// Technology of QLIB_FTM_SET_DBM_2_AGC style conversions (the values the QMSL library takes).
    /// </summary>
    public enum FTM_DBM_2_AGC_MODE
    {
        WCDMA = 0,
        CDMA = 1,
        TDSCDMA = 4
    }

    /// <summary>
    /// Mode of the secondary receive chain.
    /// </summary>
    public enum FTM_CDMA_SCND_CHAIN_MODE
    {
        DISABLED = 0,
        DIVERSITY = 1,
        OFS = 2
    }

    /// <summary>
    /// Off/on argument of the FTM commands that switch a path.
    /// </summary>
    public enum FTM_STATE
    {
        FTM_OFF = 0,
        FTM_ON = 1
    }
}
