/*
 * Holds the single input for an execute-test command: a Timeout at Order 1, which defaults to 0.
 */
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    class ExecuteTestInParams
    {
        #region Public properties

        [Common.Order(1)]
        public double Timeout { get; set; }
        #endregion

        #region  C'tors

        public ExecuteTestInParams()
        {
            Timeout = 0;
        }
        #endregion
    }
}
