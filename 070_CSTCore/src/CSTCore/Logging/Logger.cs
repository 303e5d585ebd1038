using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.ServiceModel;
using CSTCore.Utils;

namespace CSTCore.Logging
{
    /// <summary>
    /// Implementation of the Logger singleton object.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Sleep 10ms for each iteration wait, when logQueue over queueSizeHighThreshold
        /// until it reduce to at most queueSizeLowThreshold.
        /// </summary>
        private static Queue<LogMessage> logMessageQueue = new Queue<LogMessage>();
        /// <summary>
        /// Scratch list, reused on each pass of the notification thread so observers are called
        /// outside the queue lock.
        /// </summary>
        private static List<LogMessage> logMessageNotificationList = new List<LogMessage>();
        private static GenericNotifier<LogMessage> logMessageNotifier = new GenericNotifier<LogMessage>();
        /// <summary>
        /// Set by Enqueue while holding the queue lock and reset by the notification thread under
        /// the same lock after draining, so a message added after the drain always leaves the event
        /// set.
        /// </summary>
        private static ManualResetEvent messagesInQueueEvent = new ManualResetEvent(false);
        private static ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);
        /// <summary>
        /// Background thread, so it does not keep the process alive if Shutdown is never called.
        /// </summary>
        private static Thread notificationThread;
        private static bool running = false;

        /// <summary>
        /// The producer starts waiting above 10125 queued messages and resumes once the count falls
        /// to 9750 or fewer, a gap of 375 that keeps callers from blocking on every single message.
        /// </summary>
        private static int queueSizeHighThreshold = 10125;  // Goes up and down with a range of 375
        private static int queueSizeLowThreshold = 9750;
        private static StopWatch stopWatch = new StopWatch();

        #region DLL SETUP
        private static IWindowsRemoteLogMessageCallback windowsRemoteLogMessageCallback;
        /// <summary>
        /// Starts the notification thread. A second call while running does nothing. The running
        /// flag is set only after the thread starts, and there is no lock, so two concurrent first
        /// calls can each start a thread.
        /// </summary>
        public static void Startup()
        {
            if (running)
            {
                return;
            }
                        
            notificationThread = new Thread(new ThreadStart(NotificationThread));
            notificationThread.IsBackground = true;
            notificationThread.Start();

            running = true;
        }

        /// <summary>
        /// Enqueues a message to be sent to the UI.
        /// </summary>
        /// <param name="logMessage">The object containing the information to be logged</param>
        public static void Enqueue(LogMessage logMessage)
        {
            // Messages enqueued before Startup or after Shutdown are dropped silently.
            if (!running)
            {
                return;
            }

            //before we enqueue the log, make sure the queue isn't backing up
            //if it is, we wait until the logging thread catches up

            if (logMessageQueue.Count > queueSizeHighThreshold)
            {
                // The stop watch is reset here but never read in this class.
                stopWatch.Reset();
                // Throttles the producer by polling every 10 ms outside the lock. The count is
                // read without the lock, so the thresholds are approximate.
                while (logMessageQueue.Count > queueSizeLowThreshold)
                {
                    Thread.Sleep(10);
                }
            }

            lock (logMessageQueue)
            {
                // A message whose caller set no TestCaseLogFilePath gets the default path here.
                if (string.IsNullOrEmpty(logMessage.TestCaseLogFilePath))
                {
                    logMessage.TestCaseLogFilePath = "C:\\Temp\\CSTLog.txt";
                }
                logMessageQueue.Enqueue(logMessage);
                // The event is set inside the lock, so it cannot interleave with the reset in
                // NotificationThread.
                messagesInQueueEvent.Set();           
            }

        }

        /// <summary>
        /// Enqueues an error message
        /// </summary>
        /// <param name="logText">The text of the error message</param>
        public static void EnqueueErrorMsg(string logText)
        {
            // Errors are logged at Info level and differ only by the "Error: " prefix.
            EnqueueInfoText("Error: " + logText);
        }

        public static void EnqueueExceptionMsg(Exception ex)
        {
            Enqueue(new LogMessage(LogMessageType.Info, ex));
        }

        /// <summary>
        /// Enqueues a info-level message
        /// </summary>
        /// <param name="logText">The text of the info message</param>
        public static void EnqueueInfoText(string logText)
        {
            Enqueue(new LogMessage(LogMessageType.Info, logText));
        }

        /// <summary>
        /// Enqueues a command-response message
        /// </summary>
        /// <param name="logText">The text of the command-response message</param>

        public static void EnqueueCmdRspText(string logText)
        {     
            Enqueue(new LogMessage(LogMessageType.RawCmdRsp, logText));        
        }

        /// <summary>
        /// Enqueues an info-level line separator
        /// </summary>
        public static void EnqueueInfoLineSeparator()
        {
            Enqueue(new LogMessage(LogMessageType.Info, "-------------------------------------------------------------"));
        }

        /// <summary>
        /// Three separate messages. A message from another thread can land between them in the
        /// queue.
        /// </summary>
        public static void EnqueueBannerMsg(LogMessageType Type, string Msg)
        {
            Enqueue(new LogMessage(Type, "-------------------------------------------------------------"));
            Enqueue(new LogMessage(Type, Msg));
            Enqueue(new LogMessage(Type, "-------------------------------------------------------------"));
        }

        /// <summary>
        /// Enqueues a verbose message
        /// </summary>
        /// <param name="logText">The text of the verbose message</param>
        public static void EnqueueVerboseText(string logText)
        {
            Enqueue(new LogMessage(LogMessageType.Verbose, logText));
        }

        /// <summary>
        /// Enqueues a verbose line separator
        /// </summary>
        public static void EnqueueVerboseLineSeparator()
        {
            Enqueue(new LogMessage(LogMessageType.Verbose, "----------------------------------------"));
        }

        /// <summary>
        /// Enqueues a special-log message, which subclasses the message to a special log display tab and log file
        /// </summary>
        /// <param name="logText">The text of the log message</param>
        /// <param name="specialLogName">The name of the tab to be displayed and log to be written to</param>
        public static void EnqueueSpecialLogText(string logText, string specialLogName, bool excludeFromOtherLogWindow = false)
        {
            // ExcludeFromOtherLogs is set before Enqueue, so it is already in place when the
            // message reaches the queue.
            Enqueue(new LogMessage(LogMessageType.Special, logText, specialLogName) { ExcludeFromOtherLogs = excludeFromOtherLogWindow });
        }

        /// <summary>
        /// Enqueues a special-log line separator, which subclasses the message to a special log display tab and log file
        /// </summary>
        /// <param name="specialLogName">The name of the tab to be displayed and log to be written to</param>
        public static void EnqueueSpecialLogLineSeparator(string specialLogName)
        {
            Enqueue(new LogMessage(LogMessageType.Special, "================================================================", specialLogName));
        }

        public static void EnqueueSpecialException(Exception ex, string specialLogName)
        {
            Enqueue(new LogMessage(LogMessageType.Special, ex, specialLogName));
        }

        /// <summary>
        /// Call this method to notify all the registered observers with this string
        /// </summary>
        /// <param name="logMessage">The object containing the information to be logged</param>
        public static void NotifyObserver(LogMessage logMessage)
        {
            // Observers are not called here. The message is only queued, and observers see it
            // later on the notification thread.
            Enqueue(logMessage);
        }

        /// <summary>
        /// This method allows an object to register as an observer to this notifier
        /// </summary>
        /// <param name="observer">The object which derives from the interface IObserver and 
        /// desires to be notified when there are messages to be logged</param>
        public static void RegisterObserver(CSTCore.Utils.IObserver<LogMessage> observer)
        {
            logMessageNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// This method allows an observer to unregister itself from this notifier.
        /// </summary>
        /// <param name="observer">The derived object which desires to unregister itself</param>
        public static void UnregisterObserver(CSTCore.Utils.IObserver<LogMessage> observer)
        {
            logMessageNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// This method cancels the logger thread.
        /// </summary>
        public static void Shutdown()
        {
            // Shutdown is a no-op when not running. Messages still in the queue are not flushed,
            // because the thread exits as soon as the shutdown event wins the wait.
            if (!running)
            {
                return;
            }
            // The event is reset after Join so a later Startup does not find it already set and
            // exit at once.
            shuttingDownEvent.Set();
            notificationThread.Join();
            shuttingDownEvent.Reset();
            running = false;

        }

        /// <summary>
        /// Waits for <paramref name="maxMessageCountAllowed"/> or less messages to be queued before returning control.
        /// </summary>
        public static void WaitForQueueToReachThreshold(int maxMessageCountAllowed)
        {
            // Returns at once, with nothing logged, if the queue is already at or below the limit.
            lock (logMessageQueue)
            {
                if (logMessageQueue.Count <= maxMessageCountAllowed)
                {
                    return;
                }
            }

            // This message is itself enqueued, and so is the progress text below. They add to the
            // count being waited on, so a limit of zero can take longer to reach.
            EnqueueInfoText("Waiting for log queue to reduce to " + maxMessageCountAllowed + " messages");

            StopWatch sw = new StopWatch();
            while (true)
            {
                Thread.Sleep(10);
                int reportedCount = -1;
                lock (logMessageQueue)
                {
                    if (logMessageQueue.Count <= maxMessageCountAllowed)
                    {
                        break;
                    }

                    // Reports the queue size at most about every 250 ms while waiting.
                    if (sw.GetElapsedTime().TotalMilliseconds > 250)
                    {
                        sw.Reset();
                        reportedCount = logMessageQueue.Count;
                    }
                }
                if (reportedCount >= 0)
                {
                    EnqueueVerboseText(reportedCount + " messages in the queue");
                }
            }

            EnqueueInfoText("Done waiting for log queue to reduce");
        }
        #endregion
                
        /// <summary>
        /// Pass null to stop forwarding. The field is read by the notification thread without a
        /// lock.
        /// </summary>
        public static void SetWindowsLogMessageRemoteCallback(IWindowsRemoteLogMessageCallback windowsRemoteLogMessageCallback)
        {
            Logger.windowsRemoteLogMessageCallback = windowsRemoteLogMessageCallback;
        }

        private static void NotificationThread()
        {
            //Waits for a message to be enqueued, more messages might be added as we are processing them
            //If a message shows up, notify the UI (LogsView) of the new messages.
            //Note that UI might be closed and it's OK to go through the motions of calling NotifyObservers
            ManualResetEvent[] waitEvents = {messagesInQueueEvent, shuttingDownEvent};
            while (true)
            {                
                // WaitAny returns the lowest index when both events are signalled, so pending
                // messages are drained before a shutdown is noticed on that pass.
                int triggerIndex = WaitHandle.WaitAny(waitEvents);               
                if (waitEvents[triggerIndex] == messagesInQueueEvent)
                {
                    // This list is touched only by this thread, so it needs no lock.
                    logMessageNotificationList.Clear();
                    
                    lock (logMessageQueue)
                    {
                        while (logMessageQueue.Count > 0)
                        {
                            logMessageNotificationList.Add(logMessageQueue.Dequeue());
                        }
                        
                        messagesInQueueEvent.Reset();
                    }
                    // Observers and the remote callback run outside the queue lock, so a slow
                    // observer does not block callers of Enqueue.
                    foreach (LogMessage lm in logMessageNotificationList)
                    {
                        logMessageNotifier.NotifyObservers(lm);
                        // Each message goes to local observers first, then to the remote process
                        // unless it is flagged to stay local.
                        if (   windowsRemoteLogMessageCallback != null
                            && !lm.ExcludeFromSendingUsingRemoteCallback)
                        {
                            try
                            {
                                windowsRemoteLogMessageCallback.EnqueueLogMessage(lm);
                            }
                            catch (Exception)
                            {
                                // The first failed remote call drops the callback for good. A new
                                // one must be set through SetWindowsLogMessageRemoteCallback.
                                windowsRemoteLogMessageCallback = null;
                            }
                        }
                    }
                }
                else if (waitEvents[triggerIndex] == shuttingDownEvent)
                {
                    break;
                }
            }

        }
    }

    /// <summary>
    /// WCF callback that can be used for sending log messages to the UI from another process.
    /// </summary>
    [CallbackBehaviorAttribute(ConcurrencyMode = ConcurrencyMode.Single, UseSynchronizationContext = false)]
    public class WindowsRemoteLogMessageCallback : IWindowsRemoteLogMessageCallback
    {
        #region IWindowsRemoteLogMessageCallback Members

        /// <summary>
        /// Interface for WCF. This function enqueues log messages and should NOT BE USED
        /// by the tool. It exists so a remote client using WCF can send log messages.
        /// </summary>
        /// <param name="logMessage">LogMessages from a remote client</param>
        public void EnqueueLogMessage(LogMessage logMessage)
        {
            // Goes through the normal queue, so it is dropped if the Logger in this process is not
            // running.
            Logger.Enqueue(logMessage);
        }

        #endregion
    }

    /// <summary>
    /// Implementation of a Logger with an Id that can be set by the owner.
    /// </summary>
    public class LoggerWithId
    {
        /// <summary>
        /// A custom header which is prepended to the log message
        /// </summary>
        private string header = "";

        public LoggerWithId(string id)
        {
            // Example: the id "DUT1" gives the header "DUT1: ".
            header = id + ": ";
        }

        #region DLL SETUP
        /// <summary>
        /// Enqueues a message to be sent to the UI, with the header of this logger.
        /// </summary>
        /// <param name="logMessage">The object containing the information to be logged</param>
        public void Enqueue(LogMessage logMessage)
        {           
            // Overwrites any header already set on the message, including one passed in by the
            // caller.
            logMessage.Header = header;
            Logger.Enqueue(logMessage);                     
        }

        /// <summary>
        /// Enqueues an error message
        /// </summary>
        /// <param name="logText">The text of the error message</param>
        public void EnqueueErrorMsg(string logText)
        {
            // Logged at Info level, the same as the static Logger.
            EnqueueInfoText("Error: " + logText);
        }

        /// <summary>
        /// Enqueues an exception
        /// </summary>
        /// <param name="ex">The exception, logged with its message and call tree</param>
        public void EnqueueExceptionMsg(Exception ex)
        {
            Enqueue(new LogMessage(LogMessageType.Info, ex));
        }

        /// <summary>
        /// Enqueues a info-level message
        /// </summary>
        /// <param name="logText">The text of the info message</param>
        
        public void EnqueueInfoText(string logText)
        {
            Enqueue(new LogMessage(LogMessageType.Info, logText));
        }

        /// <summary>
        /// Enqueues an info-level line separator
        /// </summary>
        public void EnqueueInfoLineSeparator()
        {
            Enqueue(new LogMessage(LogMessageType.Info, "-------------------------------------------------------------"));
        }

        public void EnqueueBannerMsg(LogMessageType Type, string Msg)
        {
            Enqueue(new LogMessage(Type, "-------------------------------------------------------------"));
            Enqueue(new LogMessage(Type, Msg));
            Enqueue(new LogMessage(Type, "-------------------------------------------------------------"));
        }


        /// <summary>
        /// Enqueues a verbose message
        /// </summary>
        /// <param name="logText">The text of the verbose message</param>
        public void EnqueueVerboseText(string logText)
        {
            Enqueue(new LogMessage(LogMessageType.Verbose, logText));
        }

        /// <summary>
        /// Enqueues a verbose line separator
        /// </summary>
        public void EnqueueVerboseLineSeparator()
        {
            Enqueue(new LogMessage(LogMessageType.Verbose, "----------------------------------------"));
        }

        /// <summary>
        /// Enqueues a special-log message, which subclasses the message to a special log display tab and log file
        /// </summary>
        /// <param name="logText">The text of the log message</param>
        /// <param name="specialLogName">The name of the tab to be displayed and log to be written to</param>
        public void EnqueueSpecialLogText(string logText, string specialLogName, bool excludeFromOtherLogWindow = false)
        {
            LogMessage logMessage = new LogMessage(LogMessageType.Special, logText, specialLogName);
            logMessage.ExcludeFromOtherLogs = excludeFromOtherLogWindow;
            Enqueue(logMessage);
        }

        /// <summary>
        /// Enqueues a special-log line separator, which subclasses the message to a special log display tab and log file
        /// </summary>
        /// <param name="specialLogName">The name of the tab to be displayed and log to be written to</param>
        public void EnqueueSpecialLogLineSeparator(string specialLogName, bool excludeFromOtherLogWindow = false)
        {
            LogMessage logMessage = new LogMessage(LogMessageType.Special, "================================================================", specialLogName);
            logMessage.ExcludeFromOtherLogs = excludeFromOtherLogWindow;
            Enqueue(logMessage);
        }

        public void EnqueueSpecialException(Exception ex, string specialLogName)
        {
            Enqueue(new LogMessage(LogMessageType.Special, ex, specialLogName));
        }
        #endregion        
    }
}
