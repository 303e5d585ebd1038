/*
 * Connects a logger to the log view model: each MessageLogged event from the logger is passed
 * straight to LogsControlVM.AddLogItem. AddLogItem then queues the row onto the UI thread.
 */
using RALNOZA.QRCT.ModuleLib.Logs;
using System.Collections.Concurrent;
using System.Threading;

namespace RALNOZA.QRCT.UI.Logs
{
    public class LogsProcessor
    {
        private readonly ILogger _logger;
        private readonly LogsControlVM _logsControlVM;
        private volatile ConcurrentQueue<LogItem> logbuffer = new ConcurrentQueue<LogItem>();
        private ManualResetEvent pauseLogBufferProcessingEvent = new ManualResetEvent(true);

        public LogsProcessor(ILogger logger, LogsControlVM logsControlVM)
        {
            _logger = logger;
            _logsControlVM = logsControlVM;
            // Subscribes in the constructor, so only messages logged after this object exists
            // reach the view.
            _logger.MessageLogged += Logger_MessageLogged;
        }

        public LogsControlVM LogsControlVM
        {
            get { return _logsControlVM; }
        }

        void Logger_MessageLogged(object sender, MessageLoggedArgs e)
        {
            _logsControlVM.AddLogItem(e.LogItem);
        }
    }
}
