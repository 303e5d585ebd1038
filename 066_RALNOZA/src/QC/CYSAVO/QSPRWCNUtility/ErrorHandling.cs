using System;
using RALNOZA.QTMDotNetKernelInterface;

namespace QC.CYSAVO.QSPRWCNUtility
{
    /// <summary>
    /// Error handling static class that contains common functions to handle errors
    /// </summary>
    public static class ErrorHandling
    {
        private static string errorWindowName = "Error";

        /// <summary>
        /// set error output parameter and also print command trace
        /// </summary>
        /// <param name="errorMessageParameter">output string error message parameter</param>
        /// <param name="ex">exception caught</param>
        /// <param name="callerName">Name of the caller to this exception</param>
        public static void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            string errorMessage = callerName + " threw an exception.\r\n";
            errorMessage += "Source: " + ex.Source + "\r\n";
            errorMessage += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, errorMessage);
        }

        /// <summary>
        /// Set error message output parameter
        /// </summary>
        /// <param name="errorMessageParameter">output string error message parameter</param>
        /// <param name="errorMessage">error message that will be printed in the command trace window</param>
        private static void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            DebugMessage.Write(errorWindowName, errorMessage);

            // Keeps errorMessageParameter within 255 characters. 240 characters plus "(Truncated)"
            // (11 characters) gives 251. The full text is still written to the trace window first.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                errorMessage += "(Truncated)";
            }

            errorMessageParameter = errorMessage;
        }
    }
}
