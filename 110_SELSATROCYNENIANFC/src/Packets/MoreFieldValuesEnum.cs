namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * More field Definition
     *  0 LAST_MESSAGE
     *      LAST_MESSAGE
     *  1 MORE_MESSAGES
     *      MORE_MESSAGES
     *  2 RFU
     *  3 InvalidMoreFieldValuesValue
     *      Invalid enum value.
     */
    public enum MoreFieldValuesEnum
    {
        /// <summary>
        /// Ordinal 0 means the final segment and 1 means more segments follow.
        /// </summary>
        LAST_MESSAGE,
        MORE_MESSAGES,
        RFU,
        /// <summary>
        /// This is the sentinel for unmappable values.
        /// </summary>
        InvalidMoreFieldValuesValue
    }
}
