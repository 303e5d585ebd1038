namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// LE Direction Finding antenna switch and capture slot duration enum
    /// </summary>
    public enum LECTESlotDuration
    {
        /// <summary>
        /// The value equals the slot length in microseconds.
        /// </summary>
        _1US = 1,
        _2US = 2,
    }
}
