/*
 * Forwards each log message to the debug output. Raw command/response messages go line by line to
 * the "CmdRsp" channel unchanged, while all other types go to "Log" with a timestamp:header:type:
 * prefix on each line.
 */
using System;
using CSTCore.Logging;
using CSTCore.Utils;
using RALNOZA.QTMDotNetKernelInterface;

using RALNOZA.CYSAVO.WLAN_11adTestSuite;

namespace RALNOZA.CTE.WLAN_11adTestSuite
{
    class CSTLogObserver : CSTCore.Utils.IObserver<LogMessage>
    {
        #region ITestLogObserver Members
        public void NotifyObserver(LogMessage arg)
        {       
              WriteDebugWindow(arg);
        }
        #endregion

        #region Internal Members

        private void WriteDebugWindow(LogMessage logMessage)
        {
            // The prefix is built once per message and reused for every line; for example, a
            // header of Net with type Info gives "<timestamp>:Net:Info:line".
            string uniformPrefix = logMessage.GetTimestampString()
                 + ":"
                 + logMessage.Header
                 + ":"
                 + logMessage.Type.ToString()
                 + ":";

            foreach (string line in logMessage.Lines)
            {
                if (logMessage.Type == LogMessageType.RawCmdRsp)
                {
                    DebugMessage.Write("CmdRsp", (line + "\r\n"));
                }
                else
                {
                    DebugMessage.Write("Log", (uniformPrefix + line + "\r\n"));
                }
            }
        }

        #endregion
    }
}
