namespace SELSATRO.CYNENIA.BT.Packets
{
    /// <summary>
    /// type of patter to be used in the test waveform
    /// </summary>
    public enum ListModeRxPayloadTypeEnum
    {
        /// <summary>
        /// Values are sequential from 0x00 in the order shown.
        /// </summary>
        ALL_ZEROS = 0x00,
        ALL_ONES = 0x01,
        ALTERNATE_BITS = 0x02,
        ALTERNATE_NIBBLES = 0x03,
        PSEUDO_RANDOM = 0x04,
        /// <summary>
        /// Marks a value that matches no entry. It is one past PSEUDO_RANDOM.
        /// </summary>
        InvalidListModeRxPayloadTypeValue = 0x05
    }
}
