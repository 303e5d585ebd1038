namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * RF Discovery ID Definition
     *  0 RFU
     *  1 DYNAMIC
     *      DYNAMIC
     *  2 InvalidRfDiscoveryIdValue
     *      Invalid enum value.
     */
    public enum RfDiscoveryIdEnum
    {
        /// <summary>
        /// Ordinal 0 is reserved, and DYNAMIC covers every assigned identifier.
        /// </summary>
        RFU,
        DYNAMIC,
        /// <summary>
        /// This is the sentinel for unmappable identifiers.
        /// </summary>
        InvalidRfDiscoveryIdValue
    }
}
