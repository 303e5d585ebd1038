namespace RALNOZA.CTE
{
    /// <summary>
    /// Values the CTE suites report in place of a measurement that was not made (as the tests
    /// start their results at -999 before measuring).
    /// </summary>
    public static class QCTEConstants
    {
        public const double FIXED_FLOAT_EXCEPTION_CODE = -999;
        /// <summary>The frequency of BT channel 0 (MHz); channel n is this plus n.</summary>
        public const int BT_FREQUENCY_BASE = 2402;
    }
}
