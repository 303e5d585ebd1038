/*
 * Static helpers that write text to the kernel interface's debug output. Plain messages go to the
 * "Debug" window, and errors and exceptions go to the "Error" window.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace RALNOZA.CTE.WPAN_15p4TestSuite
{
    public static class WPANQSPRLogger
    {
        private const string debugWindowName = "Debug";
        private const string errorWindowName = "Error";

        public static void LogMessage(string line)
        {
            QTMDotNetKernelInterface.DebugMessage.Write(debugWindowName, line + "\r\n");
        }

        public static void LogError(string line)
        {
            QTMDotNetKernelInterface.DebugMessage.Write(errorWindowName, line + "\r\n");
        }

        public static void LogException(Exception ex)
        {
            StringBuilder sb = new StringBuilder();

            // Each AppendLine ends its part with Environment.NewLine, so unlike the other two
            // methods this one adds no "\r\n" by hand.
            sb.AppendLine("Caught exception.");
            sb.AppendLine("Source: " + ex.Source);
            sb.AppendLine("Message: " + ex.Message);
            sb.AppendLine("Stack trace: " + ex.StackTrace);

            QTMDotNetKernelInterface.DebugMessage.Write(errorWindowName, sb.ToString());
        }
    }
}
