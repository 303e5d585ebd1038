using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;

namespace RALNOZA.TestResource
{
    /// <summary>
    /// Logging of the QTA test resources: each message goes to the QTM kernel's debug window of
    /// its kind (Log, Error, Debug).
    /// </summary>
    public static class QTALogMgr
    {
        public static void Log(string message)
        {
            DebugMessage.Write("Log", message, TraceLevel.Info);
        }

        public static void LogHeader(string header)
        {
            DebugMessage.Write("Log", "---------- " + header + " ----------", TraceLevel.Info);
        }

        public static void Error(string message)
        {
            DebugMessage.Write("Error", message, TraceLevel.Error);
        }

        public static void Debug(string message)
        {
            DebugMessage.Write("Debug", message, TraceLevel.Verbose);
        }
    }
}
