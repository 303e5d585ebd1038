/*
 * Declares a serializable exception whose three constructors pass an optional message and inner
 * exception unchanged to the matching Exception constructors.
 */
using System;

namespace RALNOZA.CTE.NFCTestSuite
{
    [Serializable()]
    public class NFCException : Exception
    {
        public NFCException()
            : base() { }

        public NFCException(string ExceptionMessage)
            : base(ExceptionMessage) { }

        public NFCException(string ExceptionMessage, Exception innerException)
            : base(ExceptionMessage, innerException) { }
    }
}
