namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Deactivation Types Definition
     *  0 IDLE_MODE
     *      IDLE_MODE
     *  1 SLEEP_MODE
     *      SLEEP_MODE
     *  2 SLEEP_AF_MODE
     *      SLEEP_AF_MODE
     *  3 DISCOVERY
     *      DISCOVERY
     *  4 RFU
     *  5 InvalidDeactivationTypesValue
     *      Invalid enum value.
     */
    public enum DeactivationTypesEnum
    {
        /// <summary>
        /// Positional ordinals 0 to 3 cover the modes. Reordering them changes what casted integers
        /// mean.
        /// </summary>
        IDLE_MODE,
        SLEEP_MODE,
        SLEEP_AF_MODE,
        DISCOVERY,
        /// <summary>
        /// RFU stands for all reserved deactivation types.
        /// </summary>
        RFU,
        /// <summary>
        /// This is the sentinel for unmappable types.
        /// </summary>
        InvalidDeactivationTypesValue
    }
}
