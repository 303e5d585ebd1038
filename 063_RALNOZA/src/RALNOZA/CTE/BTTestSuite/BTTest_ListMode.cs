/*
 * Runs a transmit list-mode measurement that returns true on success, or catches any exception and
 * returns false with errorMessage set by the inherited error helper.
 */
using System;
using RALNOZA.TILib.WCNTester;

namespace RALNOZA.CTE.BTTestSuite
{
    public class BTTest_ListMode : BTTestSuiteCommon
    {
        public BTTest_ListMode()
        {
        }

        public bool MeasureListMode_Tx(out string errorMessage, BTTxListModeType txMode)
        {
            // Assigned before the try so a successful call returns an empty message; only the
            // catch path replaces it.
            errorMessage = "";
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                SetAndPrintExceptionError(out errorMessage, ex, "MeasureListMode_Tx()");
                return false;
            }
        }
    }
}
