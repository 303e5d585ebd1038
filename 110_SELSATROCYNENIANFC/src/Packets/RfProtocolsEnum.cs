namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Protocol type Definition
     *  0 UNKNOWN
     *      UNKNOWN
     *  1 PROTOCOL_T1T
     *      PROTOCOL_T1T
     *  2 PROTOCOL_T2T
     *      PROTOCOL_T2T
     *  3 PROTOCOL_T3T
     *      PROTOCOL_T3T
     *  4 PROTOCOL_ISO_DEP
     *      PROTOCOL_ISO_DEP
     *  5 PROTOCOL_NFC_DEP
     *      PROTOCOL_NFC_DEP
     *  6 RFU
     *  7 PROPRIETARY
     *  8 InvalidRfProtocolsValue
     *      Invalid enum value.
     */
    public enum RfProtocolsEnum
    {
        /// <summary>
        /// Ordinal 0 is UNKNOWN, so a default-initialised field reads as unknown rather than a real
        /// protocol.
        /// </summary>
        UNKNOWN,
        PROTOCOL_T1T,
        PROTOCOL_T2T,
        PROTOCOL_T3T,
        PROTOCOL_ISO_DEP,
        PROTOCOL_NFC_DEP,
        /// <summary>
        /// RFU and PROPRIETARY each stand for a whole range of values.
        /// </summary>
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel, and it must stay last.
        /// </summary>
        InvalidRfProtocolsValue
    }
}
