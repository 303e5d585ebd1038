namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Bit Rates Definition
     *  0 NFC_BIT_RATE_106
     *      NFC_BIT_RATE_106
     *  1 NFC_BIT_RATE_212
     *      NFC_BIT_RATE_212
     *  2 NFC_BIT_RATE_424
     *      NFC_BIT_RATE_424
     *  3 NFC_BIT_RATE_848
     *      NFC_BIT_RATE_848
     *  4 NFC_BIT_RATE_1695
     *      NFC_BIT_RATE_1695
     *  5 NFC_BIT_RATE_3390
     *      NFC_BIT_RATE_3390
     *  6 NFC_BIT_RATE_6780
     *      NFC_BIT_RATE_6780
     *  7 RFU
     *  8 PROPRIETARY
     *      Proprietary value shall be used when the RF Interface is configured
     *      as Proprietary, to configure a proprietary bit rate.
     *  9 InvalidBitRatesValue
     *      Invalid enum value.
     */
    public enum BitRatesEnum
    {
        /// <summary>
        /// The ordinals run 0 to 6 for the named rates, then RFU and PROPRIETARY. Nothing here sets
        /// explicit byte values, so a cast from a raw wire byte is not a mapping to these rates.
        /// </summary>
        NFC_BIT_RATE_106,
        NFC_BIT_RATE_212,
        NFC_BIT_RATE_424,
        NFC_BIT_RATE_848,
        NFC_BIT_RATE_1695,
        NFC_BIT_RATE_3390,
        NFC_BIT_RATE_6780,
        /// <summary>
        /// One member stands for the whole reserved range.
        /// </summary>
        RFU,
        PROPRIETARY,
        /// <summary>
        /// This is the sentinel for values that do not map to a member. Keep it last so its ordinal
        /// stays above every valid member.
        /// </summary>
        InvalidBitRatesValue
    }
}
