using System.Diagnostics;

namespace RALNOZA.QRCT.ModuleLib.Logging
{
    public static class Utils
    {
        /// <summary>
        /// Logs a handled exception's message and stack trace as an error.
        /// </summary>
        public static void HandleException(string message, string stackTrace)
        {
            Trace.TraceError("{0}{1}{2}", message, System.Environment.NewLine, stackTrace);
        }
    }
}
