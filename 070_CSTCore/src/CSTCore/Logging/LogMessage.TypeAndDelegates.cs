/*
 * Declares delegates that handle published lines and error lines, each taking one string, plus the
 * log message categories.
 */
using System.Net.Sockets;

namespace CSTCore.Logging
{ 
    public delegate void MessagePublished(string line);
    public delegate void ErrorMessagePublished(string line);

    public enum LogMessageType
    {
        Info,
        Verbose,
        TestRunInfo,
        Special,
        RawCmdRsp
    }
}
