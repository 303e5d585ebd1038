/*
 * Log message categories, and a logger contract that writes one message under one category.
 */
namespace RALNOZA.ELNEVIK.DM.DataStructures
{
    public enum LogType
    {
        Warning,
        Error,
        Verbose,
        Status,
        Information,
        Diagnostics
    }

    public interface ILogger
    {
        void WriteLog(string message, LogType logType);
    }
}
