namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Configuration Status Definition
     *  0 NCI_RF_CONFIGURATION_KEPT
     *  1 NCI_RF_CONFIGURATION_RESET
     *  2 RFU
     *  3 InvalidConfigurationStatusValue
     *      Invalid enum value.
     */
    public enum ConfigurationStatusEnum
    {
        /// <summary>
        /// Ordinal 0 keeps the configuration and 1 resets it. RFU covers all other values.
        /// </summary>
        NCI_RF_CONFIGURATION_KEPT,
        NCI_RF_CONFIGURATION_RESET,
        RFU,
        /// <summary>
        /// This marks values that do not map to a member.
        /// </summary>
        InvalidConfigurationStatusValue
    }
}
