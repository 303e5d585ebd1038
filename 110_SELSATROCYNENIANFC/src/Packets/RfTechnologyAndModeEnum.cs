/*
 * Lists RF technology and mode pairs, with members implicitly numbered as the block comment shows.
 * Values 0 to 7 are poll modes, 8 to 14 are listen modes, and 15 marks an invalid value.
 */
namespace SELSATRO.CYNENIA.NFC.Packets
{
    /* Definition of RF Technology and Framing     
     *  0 NFC_A_PASSIVE_POLL_MODE
     *  1 NFC_B_PASSIVE_POLL_MODE
     *  2 NFC_F_PASSIVE_POLL_MODE
     *  3 NFC_A_ACTIVE_POLL_MODE_RFU
     *  4 RFU
     *  5 NFC_F_ACTIVE_POLL_MODE_RFU
     *  6 NFC_15693_PASSIVE_POLL_MODE_RFU
     *  7 PROPRIETARY_IN_POLL_MODE
     *  8 NFC_A_PASSIVE_LISTEN_MODE
     *  9 NFC_B_PASSIVE_LISTEN_MODE
     *  10 NFC_F_PASSIVE_LISTEN_MODE
     *  11 NFC_A_ACTIVE_LISTEN_MODE_RFU
     *  12 NFC_F_ACTIVE_LISTEN_MODE_RFU
     *  13 NFC_15693_PASSIVE_LISTEN_MODE_RFU
     *  14 PROPRIETARY_IN_LISTEN_MODE
     *  15 InvalidRfTechnologyAndModeValue
     */
    public enum RfTechnologyAndModeEnum
    {
        NFC_A_PASSIVE_POLL_MODE,
        NFC_B_PASSIVE_POLL_MODE,
        NFC_F_PASSIVE_POLL_MODE,
        NFC_A_ACTIVE_POLL_MODE_RFU,
        /// <summary>
        /// This RFU slot at 4 exists only in the poll block.
        /// </summary>
        RFU,
        NFC_F_ACTIVE_POLL_MODE_RFU,
        NFC_15693_PASSIVE_POLL_MODE_RFU,
        PROPRIETARY_IN_POLL_MODE,
        /// <summary>
        /// Listen members start at 8, but the listen block has no RFU slot, so they are not all 8
        /// above their poll counterparts: NFC_F_ACTIVE_POLL_MODE_RFU is 5 while
        /// NFC_F_ACTIVE_LISTEN_MODE_RFU is 12.
        /// </summary>
        NFC_A_PASSIVE_LISTEN_MODE,
        NFC_B_PASSIVE_LISTEN_MODE,
        NFC_F_PASSIVE_LISTEN_MODE,
        NFC_A_ACTIVE_LISTEN_MODE_RFU,
        NFC_F_ACTIVE_LISTEN_MODE_RFU,
        NFC_15693_PASSIVE_LISTEN_MODE_RFU,
        PROPRIETARY_IN_LISTEN_MODE,
        InvalidRfTechnologyAndModeValue
    }
}
