namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * DeactivationReasons Definition
     *  0 DH_REQUEST
     *      DH_REQUEST
     *  1 ENDPOINT_REQUEST
     *      ENDPOINT_REQUEST
     *  2 RF_LINK_LOSS
     *      RF_LINK_LOSS
     *  3 NFC_B_BAD_AFI
     *      NFC_B_BAD_AFI
     *  4 RFU
     *  5 InvalidDeactivationReasonsValue
     *      Invalid enum value.
     */
    public enum DeactivationReasonsEnum
    {
        /// <summary>
        /// Positional ordinals 0 to 3 cover the named reasons. The ordering must be kept for casts
        /// to stay meaningful.
        /// </summary>
        DH_REQUEST,
        ENDPOINT_REQUEST,
        RF_LINK_LOSS,
        NFC_B_BAD_AFI,
        /// <summary>
        /// RFU groups every reserved reason value.
        /// </summary>
        RFU,
        /// <summary>
        /// This sentinel is for unmappable reasons.
        /// </summary>
        InvalidDeactivationReasonsValue
    }
}
