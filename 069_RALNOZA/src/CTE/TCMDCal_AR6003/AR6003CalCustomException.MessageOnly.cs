namespace RALNOZA.CTE.TCMDCal_AR6003
{
    using System;

    /// <summary>
    /// calibrationCUstom exceptions
    /// </summary>
    public class AR6003CalCustomException: Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AR6003CalCustomException"/> class.
        /// </summary>
        /// <param name="message"> message.</param>
        public AR6003CalCustomException(string message)
            : base(message)
        {
        }
    }
}
