namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Support Bit Definition
     *  0 Not_Supported
     *      The NFCEE doesn't support the given power mode.
     *  1 Supported
     *      The NFCEE supports the given power mode
     *  2 InvalidSupportBitValue
     *      Invalid enum value.
     */
    public enum SupportBitEnum
    {
        /// <summary>
        /// Ordinal 0 means the power mode is unsupported and 1 means it is supported.
        /// </summary>
        Not_Supported,
        Supported,
        /// <summary>
        /// This is the sentinel for unmappable values.
        /// </summary>
        InvalidSupportBitValue
    }
}
