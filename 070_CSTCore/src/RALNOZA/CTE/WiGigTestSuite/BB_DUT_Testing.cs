/*
 * Selects which baseband DUT testing implementation the helper holds, using the chip name matched
 * without regard to case.
 */
using System;
namespace RALNOZA.CTE.WiGigTestSuite
{
    public partial class BB_DUT_Testing_Helper
    {
        BB_DUT_TestingBase bbTesting;
        public bool UpdateTypeBB(string bbName)
        {
            // A null name throws here. An unrecognised name returns false and leaves any
            // implementation chosen earlier in bbTesting unchanged.
            switch (bbName.ToUpper())
            {
                case "SPARROW":
                    bbTesting = new BB_DUT_Testing_Sparrow();
                    return true;
                case "TALYN":
                // Both Talyn spellings select the same implementation.
                case "TLN-M-B0":
                    bbTesting = new BB_DUT_Testing_Talyn();
                    return true;
            }
            return false;
        }
    }
}
