/*
 * A plain value holder for one BER search: power levels at the last good and first failed points,
 * the BER and FER measured and failed, and a pass flag.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    public struct BER_SearchResults
    {
        /// <summary>
        /// Used to store the BER search results
        /// </summary>        
        public double goodPower;
        public double failedPower;
        public double measuredBER;
        public double failedBER;
        public double measuredFER;
        public double failedFER;
        public bool pass;
        /// <summary>
        /// Each argument is copied into the field of matching position, so callers must keep this
        /// order of good, failed, BERs, FERs, then pass.
        /// </summary>
        public BER_SearchResults(double good, double failed, double mBer, double fBer, double mFer, double fFer, bool pf)
        {
            this.goodPower = good;
            this.failedPower = failed;
            this.measuredBER = mBer;
            this.failedBER = fBer;
            this.measuredFER = mFer;
            this.failedFER = fFer;
            this.pass = pf;
        }
    }
}
