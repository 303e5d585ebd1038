namespace RALNOZA.QRCT.Technologies.WLAN.Controls.Common
{
    using System;

    /// <summary>
    /// Class of the WLAN test input exception. This class inherits from the exception class.
    /// </summary>
    internal class WLANTestInputException : System.Exception
    {
        /// <summary>
        /// Constructor of the WLANTestInputException.
        /// </summary>
        public WLANTestInputException() : base()
        {
        }

        /// <summary>
        /// Constructor of the WLANTestInputException.
        /// </summary>
        /// <param name="message">Exception message.</param>
        public WLANTestInputException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructor of the WLANTestInputException.
        /// </summary>
        /// <param name="message">Exception message.</param>
        /// <param name="inner">Inner exception object.</param>
        public WLANTestInputException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
