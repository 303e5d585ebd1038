using System;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.NFCTestSuite
{
    /// <summary>
    /// Logger to be used by the other classes to log messages to the QTM interface as well as needed.
    /// To hook up a main message logger and raw bytes logger (if used), simply instantiate each object
    /// with a static variable in a common file (such as NFCTestCommon), and initialize the logIDs to the
    /// ones you want to hook up to.
    /// </summary>
    public class Logger
    {
        /// <summary>
        /// ID of main log for messages
        /// </summary>
        private string mainLoggerID;

        /// <summary>
        /// ID of logger for raw RS232 bytes between PC and DUT.
        /// </summary>
        private string rawBytesLoggerID;

        /// <summary>
        /// Constructor that takes in the IDs of the two log windows.
        /// </summary>
        /// <param name="mainWindowName">ID of the main log window</param>
        /// <param name="rawBytesWindowName">ID of the raw bytes log window</param>
        public Logger(string mainWindowName, string rawBytesWindowName)
        {
            mainLoggerID = mainWindowName;
            rawBytesLoggerID = rawBytesWindowName;
        }

        /// <summary>
        /// Writes a message to the main log.
        /// </summary>
        /// <param name="message">Message to write</param>
        public void LogMessage(string message)
        {
            // Every message goes to the window named at construction, so both IDs must match the
            // windows the test manager has open.
            DebugMessage.Write(mainLoggerID, message);
        }

        /// <summary>
        /// Used for logging exceptions.
        /// </summary>
        /// <param name="ErrorMessage">Receives the formatted exception text</param>
        /// <param name="ex">Exception to log</param>
        public void LogException(out string ErrorMessage, Exception ex)
        {
            // The text is built fully before logging so the caller gets back exactly what was
            // written; the stack trace and inner exceptions are not included.
            ErrorMessage = "Exception info:\r\n";
            ErrorMessage += "Source: " + ex.Source + "\r\n";
            ErrorMessage += "Message: " + ex.Message + "\r\n";
            this.LogMessage(ErrorMessage);
        }

        /// <summary>
        /// Writes a raw bytes message.
        /// </summary>
        /// <param name="message">Message to write</param>
        public void LogRawBytesMessage(string message)
        {
            // Raw traffic has its own window so hex dumps do not bury the step messages in the
            // main log.
            DebugMessage.Write(rawBytesLoggerID, message);
        }
    }
}
