namespace SELSATRO.CYNENIA.NFC.Packets
{
    /*
     * Assert Bit Definition
     *  0 Not Set
     *      The RF Discovery ID is not a fixed value.
     *  1 Set
     *      The RF Discovery ID is a fixed value.
     *  2 InvalidAssertBitValue
     *      Invalid enum value.
     */
    public enum AssertBitEnum
    {
        /// <summary>
        /// Only Not_Set and Set come from the protocol. The last member means the value could not
        /// be mapped.
        /// </summary>
        Not_Set,
        Set,
        InvalidAssertBitValue
    }
}
