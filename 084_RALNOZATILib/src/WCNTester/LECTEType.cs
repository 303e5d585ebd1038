namespace RALNOZA.TILib.WCNTester
{
    /// <summary>
    /// LE Direction Finding CTE type enum, use AOD type for TxAoD tests and AOA type for RxAoA tests
    /// </summary>
    public enum LECTEType
    {
        /// <summary>
        /// Use AOD for TxAoD tests and AOA for RxAoA tests.
        /// </summary>
        AOA = 0,
        AOD = 1,
    }
}
