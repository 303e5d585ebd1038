/*
 * Turns each string notification into a LogMessage on the Logger queue. Every message carries the
 * type, special log name and display flags fixed at construction.
 */
using System;
using CSTCore.Utils;

namespace CSTCore.Logging
{
    public class StringToLogMessageObserver : CSTCore.Utils.IObserver<string>
    {

        private LogMessageType logMessageType = LogMessageType.Verbose;
        private string specialLogName = "";
        private bool displayOnly = false;
        private bool excludeFromOtherLogs = false;



        public StringToLogMessageObserver(LogMessageType logMessageType, string specialLogName = "", bool displayOnly = false, bool excludeFromOtherLogs = false)
        {
            this.logMessageType = logMessageType;
            this.specialLogName = specialLogName;
            this.displayOnly = displayOnly;
            this.excludeFromOtherLogs = excludeFromOtherLogs;
        }

        #region IObserver Members

        public void NotifyObserver(string text)
        {
            // Each notification becomes its own message. Logger.Enqueue drops it if the logger has
            // not been started, and may block while the queue is above its high threshold.
            Logger.Enqueue(new LogMessage(logMessageType, text, specialLogName) { DisplayOnly = displayOnly , ExcludeFromOtherLogs = excludeFromOtherLogs });
        }

        #endregion
    }
}
