/*
 * Groups seven values: two powers, a measured and failed BER pair, a measured and failed FER pair,
 * and a pass flag.
 */
namespace RALNOZA.CTE.BTTestSuite
{
    public struct BER_SearchResults
    {
        public double goodPower;
        public double failedPower;
        public double measuredBER;
        public double failedBER;
        public double measuredFER;
        public double failedFER;
        public bool pass;
        
        /// <summary>
        /// Parameters fill fields by position: good, failed, mBer, fBer, mFer, fFer, pf.
        /// </summary>
        public BER_SearchResults(double good, double failed, double mBer, double fBer, double mFer, double fFer, bool pf)
        {
            goodPower = good;
            failedPower = failed;
            measuredBER = mBer;
            failedBER = fBer;
            measuredFER = mFer;
            failedFER = fFer;
            pass = pf;
        }  
    }
}
