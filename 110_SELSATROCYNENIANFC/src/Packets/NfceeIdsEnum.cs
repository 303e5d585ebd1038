namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Valid NFCEE ID Definition
     *  0 DH_NFCEE_ID
     *      DH_NFCEE_ID
     *  1 DYNAMIC
     *      DYNAMIC
     *  2 RFU
     *  3 InvalidNfceeIdsValue
     *      Invalid enum value.
     */
    public enum NfceeIdsEnum
    {
        /// <summary>
        /// Ordinal 0 means the host, and DYNAMIC covers assigned identifiers.
        /// </summary>
        DH_NFCEE_ID,
        DYNAMIC,
        RFU,
        /// <summary>
        /// This is the sentinel for unmappable identifiers.
        /// </summary>
        InvalidNfceeIdsValue
    }
}
