namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Protocols and Interfaces Definition
     *  0 ADPU
     *      APDU
     *  1 HCI_ACCESS
     *      HCI ACCESS
     *  2 TYPE_3_TAG_COMMAND_SET
     *      TYPE 3 TAG COMMAND SET
     *  3 TRANSPARENT
     *      TRANSPARENT
     *  4 RFU
     *  5 PROPRIETARY
     *  6 InvalidNfceeProtocolsAndInterfacesValue
     *      Invalid enum value.
     */
    public enum NfceeProtocolsAndInterfacesEnum
    {
        /// <summary>
        /// The name is spelled ADPU, though its comment says APDU. Renaming it would break every
        /// reference to it.
        /// </summary>
        ADPU,
        HCI_ACCESS,
        TYPE_3_TAG_COMMAND_SET,
        TRANSPARENT,
        /// <summary>
        /// RFU precedes PROPRIETARY, so both sit at ordinals 4 and 5.
        /// </summary>
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel, and it must stay last.
        /// </summary>
        InvalidNfceeProtocolsAndInterfacesValue
    }
}
