/*
 * Declares a serializable exception type whose constructors pass an optional message and inner
 * exception to the base Exception.
 */
using System;

namespace RALNOZA.CTE.BTTestSuite
{
    [Serializable]
    public class BTException : Exception
    {
        public BTException()
        {
        }
        public BTException(string ExceptionMessage)
            : base(ExceptionMessage)
        {
        }
        /// <summary>
        /// Keeps the causing exception as InnerException, so its stack trace stays available to
        /// callers.
        /// </summary>
        public BTException(string ExceptionMessage, Exception innerException)
            : base(ExceptionMessage, innerException)
        {
        }
    }
}
