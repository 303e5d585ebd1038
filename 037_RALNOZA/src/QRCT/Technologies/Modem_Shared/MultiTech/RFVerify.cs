using System;
using System.Xml.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.MultiTech
{
    /// <summary>
    /// Exception class when we can't prepare the input before encoding for RF verify
    /// </summary>
    internal class RFVerifyInputException : Exception
    {
        /// <summary>
        /// Thrown when the input for RF verify cannot be prepared before encoding.
        /// </summary>
        public RFVerifyInputException() { }
        public RFVerifyInputException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying failure as InnerException, so the original cause stays visible to
        /// whoever catches this.
        /// </summary>
        public RFVerifyInputException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>
    /// Exception class when we can't prepare the input before encoding for RF test
    /// </summary>
    internal class RFTestInputException : Exception
    {
        public RFTestInputException() { }
        public RFTestInputException(string message) : base(message) { }
        /// <summary>
        /// Keeps the underlying failure as InnerException, as the RF verify variant does.
        /// </summary>
        public RFTestInputException(string message, Exception inner) : base(message, inner) { }
    }
}
