namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Suppression Bit Definition
     *  0 Required
     *      AID (i.e. late arrival of the selected AID) is discardable by P2P RF
     *  1 Not_Required
     *      AID is not discardable by P2P RF
     *  2 InvalidSuppressionBitValue
     *      Invalid enum value.
     */
    public enum SuppressionBitEnum
    {
        /// <summary>
        /// Required is ordinal 0 despite its name. Its comment ties it to a discardable AID.
        /// </summary>
        Required,
        Not_Required,
        /// <summary>
        /// This is the sentinel for unmappable values.
        /// </summary>
        InvalidSuppressionBitValue
    }
}
