namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * TLV Coding for Listen Mode Routing Definition
     *  0 TECHNOLOGY_BASED
     *  1 PROTOCOL_BASED
     *  2 AID_BASED
     *  3 RFU
     *  4 PROPRIETARY
     *  5 InvalidTlvCodingForListenModeRoutingValue
     *      Invalid enum value.
     */
    public enum TlvCodingForListenModeRoutingEnum
    {
        /// <summary>
        /// The routing kinds are ordinals 0 to 2, followed by RFU and PROPRIETARY.
        /// </summary>
        TECHNOLOGY_BASED,
        PROTOCOL_BASED,
        AID_BASED,
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel for unmappable routing types.
        /// </summary>
        InvalidTlvCodingForListenModeRoutingValue
    }
}
