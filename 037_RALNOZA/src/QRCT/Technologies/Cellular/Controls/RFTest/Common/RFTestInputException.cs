/*
 * Declares an exception type whose three constructors pass an optional message and inner exception
 * straight to Exception.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class RFTestInputException : Exception
    {
        public RFTestInputException() : base() { }

        public RFTestInputException(string message) : base(message) { }

        public RFTestInputException(string message, Exception inner) : base(message, inner) { }
    }
}
