/*
 * Defines an immutable log entry (category, time, text) and the event payload that carries one to
 * MessageLogged handlers.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.Logs
{
    public class LogItem
    {
        public LogItem(LogCategory type, DateTime timeStamp, string message)
        {
            this.LogCategory = type;
            TimeStamp = timeStamp;
            Message = message;
        }
        /// <summary>
        /// Defaults to the Info category. Like the overload below, it stamps the entry with local
        /// DateTime.Now at construction.
        /// </summary>
        public LogItem(string message)
            : this(LogCategory.Info, DateTime.Now, message)
        {

        }

        public LogItem(string message, LogCategory category)
            : this(category, DateTime.Now, message)
        {

        }

        /// <summary>
        /// The properties have getters only, so an entry cannot change once it is built.
        /// </summary>
        public LogCategory LogCategory
        {
            get;
        }
        public DateTime TimeStamp
        {
            get;
        }
        public string Message
        {
            get;
        }
    }

    public class MessageLoggedArgs
    {
        public LogItem LogItem { get; }
        public MessageLoggedArgs(LogItem logItem)
        {
            this.LogItem = logItem;
        }
    }
}
