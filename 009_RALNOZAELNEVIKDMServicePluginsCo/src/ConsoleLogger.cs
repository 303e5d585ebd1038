/*
 * Writes log messages to the console. Errors go to standard error; diagnostics, information and
 * warnings go to standard output. Any other LogType value is not written anywhere.
 */
using System;
using RALNOZA.ELNEVIK.DM.SharedLibrary;
using RALNOZA.ELNEVIK.DM.DataStructures;

namespace RALNOZA.ELNEVIK.DM.ServicePlugins.CommandLineService
{
    public class ConsoleLogger: ILogger
    {
        public void WriteLog(string message, LogType logType)
        {
            if (logType == LogType.Diagnostics)
            {
                System.Console.WriteLine(message);
            }
            else if (logType == LogType.Error)
            {
                // Only errors use the error stream, so they can be redirected separately from the
                // other messages.
                System.Console.Error.WriteLine(message);
            }
            else if (logType == LogType.Information)
            {
                System.Console.WriteLine(message);
            }
            else if (logType == LogType.Warning)
            {
                System.Console.WriteLine(message);
            }
        }
    }
}
