using System;
using System.Collections.Generic;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.CTE.BTDUT
{
    /// <summary>
    /// Contains methods to control logging below the level of a test code.
    /// </summary>
    public static class BT_Log_Control
    {

        /// <summary>
        /// Takes an exception and writes it to the log stream and also outputs it in a string parameter.
        /// </summary>
        /// <param name="errorMessageParameter">An out parameter holding the error message.</param>
        /// <param name="ex">An exception to print the messages for.</param>
        /// <param name="callerName">The name of the caller that the exception was thrown in.</param>
        public static void SetAndPrintExceptionError(out string errorMessageParameter, Exception ex, string callerName)
        {
            // Source and Message are copied but not the stack trace or inner exceptions, so those
            // never reach the log or the out parameter.
            string errorString = callerName + " threw an exception.\r\n";
            errorString += "Source: " + ex.Source + "\r\n";
            errorString += "Message: " + ex.Message + "\r\n";

            SetAndPrintError(out errorMessageParameter, errorString);
        }

        /// <summary>
        /// Takes a string as an error message and writes it to the log stream.
        /// </summary>
        /// <param name="errorMessageParameter">An out parameter holding the error message.</param>
        /// <param name="errorMessage">The error message to return.</param>
        public static void SetAndPrintError(out string errorMessageParameter, string errorMessage)
        {
            // The full message goes to the log before truncation, so only the out parameter is
            // shortened.
            DebugMessage.Write("Error", errorMessage);

            // Messages over 255 characters are cut to 240 and given the 11-character "(Truncated)"
            // suffix, giving 251 characters, which stays under the limit; a 255-character message
            // is returned unchanged.
            if (errorMessage.Length > 255)
            {
                errorMessage = errorMessage.Remove(240);
                
                errorMessage += "(Truncated)";
            }
            errorMessageParameter = errorMessage;
        }
    }

}
