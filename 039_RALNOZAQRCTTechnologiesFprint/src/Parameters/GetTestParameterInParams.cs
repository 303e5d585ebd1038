using System;
using System.Linq;

namespace RALNOZA.QRCT.Technologies.Fprint.Parameters
{
    /// <summary>
    /// Corresponds to QMCC II/III Input message GetTestParameterIn
    /// </summary>
    class GetTestParameterInParams
    {
        #region Public properties

        /// <summary>
        /// Parameter ID
        /// </summary>
        [Common.Order(1)]
        public UInt16 TestParameterID { get; set; }

        #endregion

        #region ctor

        /// <summary>
        /// A parameter ID of 0 is sent unless the caller sets one.
        /// </summary>
        public GetTestParameterInParams()
        {
            TestParameterID = 0;
        }

        #endregion
    }
}
