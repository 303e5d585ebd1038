/*
 * Wraps one LogItem for a grid row. It passes through the category and the item, shows the
 * timestamp as time of day only, and hands the message to a LogMessageVM over the same item.
 */
using RALNOZA.QRCT.ModuleLib.Logs;
using RALNOZA.QRCT.UI.Mvvm;


namespace RALNOZA.QRCT.UI.Logs
{
    public class LogItemVM : ViewModelBase
    {
        private readonly LogItem _logItem;

        private LogMessageVM logMessage;

        public LogItemVM(LogItem logItem)
        {
            _logItem = logItem;
            LogMessage = new LogMessageVM(_logItem);
        }

        public LogCategory LogCategory
        {
            get { return _logItem.LogCategory; }
        }

        /// <summary>
        /// The date part is dropped, so entries from different days can show the same text, and
        /// GetLogsAsString writes this same string to saved logs.
        /// </summary>
        public string TimeStamp
        {
            // "HH" is a 24-hour clock, so 1 PM and 1 AM show differently.
            get { return _logItem.TimeStamp.ToString("HH:mm:ss.fff"); }
        }

        public LogMessageVM LogMessage
        {
            get
            {
                return logMessage;
            }
            set
            {
                logMessage = value;
                OnPropertyChanged("LogMessage");
            }
        }

        public LogItem Log { get { return _logItem; } }
    }
}
