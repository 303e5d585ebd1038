namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * RF Technology definition
     *  0 NFC_RF_TECHNOLOGY_A
     *  1 NFC_RF_TECHNOLOGY_B
     *  2 NFC_RF_TECHNOLOGY_F
     *  3 NFC_RF_TECHNOLOGY_15693
     *  4 RFU
     *  5 PROPRIETARY
     *      RF Technology value is a static proprietary value.
     *  6 InvalidRfTechnologiesValue
     *      Invalid enum value
     */
    public enum RfTechnologiesEnum
    {
        /// <summary>
        /// Positional ordinals 0 to 3 cover the standard technologies.
        /// </summary>
        NFC_RF_TECHNOLOGY_A,
        NFC_RF_TECHNOLOGY_B,
        NFC_RF_TECHNOLOGY_F,
        NFC_RF_TECHNOLOGY_15693,
        /// <summary>
        /// RFU and PROPRIETARY each group a range of values.
        /// </summary>
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel for unmappable values.
        /// </summary>
        InvalidRfTechnologiesValue
    }
}
