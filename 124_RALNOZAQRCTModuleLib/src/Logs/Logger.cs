/*
 * Turns a message and a category into a timestamped LogItem and raises MessageLogged with it.
 * Nothing is stored; handlers receive each entry as it is logged.
 */
using System;

namespace RALNOZA.QRCT.ModuleLib.Logs
{
    public class Logger : ILogger
    {
        public Logger()
        {
            
        }

        public event EventHandler<MessageLoggedArgs> MessageLogged;

        public void LogMessage(string message, LogCategory category)
        {
            // The lock covers the whole call, including the handlers, so concurrent LogMessage
            // calls deliver their events one at a time.
            lock (this)
            {
                //trim newlines
                message = message.Trim(new char[] { '\n'});
                LogItem logItem = new LogItem(message, category);
                addLogMessage(logItem);
            }
        }

        private void addLogMessage(LogItem logItem)
        {
            onMessagedLogged(new MessageLoggedArgs(logItem));            
        }
      
        private void onMessagedLogged(MessageLoggedArgs messageLoggedArgs)
        {
            if (MessageLogged != null)
                MessageLogged(this, messageLoggedArgs);
        }
    }
}
