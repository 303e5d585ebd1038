namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Status Code Definition
     *  0 STATUS_OK
     *  1 STATUS_REJECTED
     *  2 STATUS_RF_FRAME_CORRUPTED
     *  3 STATUS_FAILED
     *  4 STATUS_NOT_INITIALIZED
     *  5 STATUS_SYNTAX_ERROR
     *  6 STATUS_SEMANTIC_ERROR
     *  7 STATUS_UNKNOWN_GID
     *  8 STATUS_UNKNOWN_OID
     *  9 STATUS_INVALID_PARAM
     *  10 STATUS_MESSAGE_SIZE_EXCEEDED
     *  11 RFU
     *  12 DISCOVERY_ALREADY_STARTED
     *  13 DISCOVERY_TARGET_ACTIVATION_FAILED
     *  14 DISCOVERY_TEAR_DOWN
     *  15 RF_TRANSMISSION_ERROR
     *  16 RF_PROTOCOL_ERROR
     *  17 RF_TIMEOUT_ERROR
     *  18 NFCEE_INTERFACE_ACTIVATION_FAILED
     *  19 NFCEE_TRANSMISSION_ERROR
     *  20 NFCEE_PROTOCOL_ERROR
     *  21 NFCEE_TIMEOUT_ERROR
     *  22 InvalidStatusCodesValue
     *      Invalid enum value.
     */
    public enum StatusCodesEnum
    {
        /// <summary>
        /// STATUS_OK is ordinal 0, so a default value reads as success.
        /// </summary>
        STATUS_OK,
        STATUS_REJECTED,
        STATUS_RF_FRAME_CORRUPTED,
        STATUS_FAILED,
        STATUS_NOT_INITIALIZED,
        STATUS_SYNTAX_ERROR,
        STATUS_SEMANTIC_ERROR,
        STATUS_UNKNOWN_GID,
        STATUS_UNKNOWN_OID,
        STATUS_INVALID_PARAM,
        /// <summary>
        /// The generic statuses end at ordinal 10.
        /// </summary>
        STATUS_MESSAGE_SIZE_EXCEEDED,
        /// <summary>
        /// RFU separates the generic statuses from the discovery, RF and NFCEE groups. Removing it
        /// would shift ordinals 12 to 22.
        /// </summary>
        RFU,
        /// <summary>
        /// The discovery errors are ordinals 12 to 14.
        /// </summary>
        DISCOVERY_ALREADY_STARTED,
        DISCOVERY_TARGET_ACTIVATION_FAILED,
        DISCOVERY_TEAR_DOWN,
        /// <summary>
        /// The RF errors are ordinals 15 to 17.
        /// </summary>
        RF_TRANSMISSION_ERROR,
        RF_PROTOCOL_ERROR,
        RF_TIMEOUT_ERROR,
        /// <summary>
        /// The NFCEE errors are ordinals 18 to 21.
        /// </summary>
        NFCEE_INTERFACE_ACTIVATION_FAILED,
        NFCEE_TRANSMISSION_ERROR,
        NFCEE_PROTOCOL_ERROR,
        NFCEE_TIMEOUT_ERROR,
        /// <summary>
        /// This sentinel marks unmappable status codes.
        /// </summary>
        InvalidStatusCodesValue
    }
}
