namespace RALNOZA.QRCT.UI.Logs
{
    /// <summary>
    /// The FTM_Log Item types.
    /// </summary>
    public enum FTMDATASIZE
    {
        /// <summary>
        /// Values are implicit from 0 in declaration order, so members must not be reordered or
        /// inserted in the middle.
        /// </summary>
        FTM_SHORT,
        FTM_UCHAR,
        FTM_UINT,
        FTM_INT,
        FTM_USHORT,
        FTM_ULONG,
        FTM_LONG,
        FTM_DOUBLE,
        FTM_10BITSIGNED,    /* Cast to short before display */
        FTM_15BITSIGNED,    /* Cast to short before display */
        /// <summary>
        /// A string has no fixed size, so later fields could not be located after it.
        /// </summary>
        FTM_STRING,         /* Must only be used as the last field in the packet */
        FTM_UCHAR_HEX,
        FTM_USHORT_HEX,
        FTM_ULONG_HEX,
        FTM_UINT_HEX,
        FTM_CHAR,
        FTM_INT64,
        FTM_UINT64,
        FTM_UINT64_HEX
    };
}
