using System;
using System.Collections.Generic;
using System.Threading;

namespace SELSATRO.Framework {
    /// <summary>
    /// Observer class which receives all LogMessageEvents in the system
    /// </summary>
    public sealed class Logger : IObserver<LogMessage> {        
        /// <summary>
        /// Starts up the Logger object, which simply instantiates and
        /// spawns the object's notifiactionThread
        /// 
        /// The TechnologyName and DutName properties must be set before
        /// a call to Startup
        /// </summary>
        public void Startup() {
            // A second Startup while running returns here, so only one notification thread exists.
            if (running)
                return;
            
            notificationThread = new Thread(NotificationThread);
            // The thread name uses the names as they are now; changing TechnologyName or DutName
            // later does not rename the thread.
            notificationThread.Name = string.Format(
                "Logger-Notification ({0}-{1})", technologyName, dutName);
            // A background thread does not keep the process alive if Shutdown is never called.
            notificationThread.IsBackground = true;
            
            notificationThread.Start();
            
            running = true;
        }

        /// <summary>
        /// Enqueues a LogMessageEvent to be logged
        /// </summary>
        /// <param name="logMessage"></param>
        public void Enqueue(LogMessage logMessage) {
            // Messages sent before Startup or after Shutdown are dropped.
            if (!running)
                return;
            
            lock (logMessageQueue) {
                // Overwrites any names the caller set and changes the caller's object, not a copy.
                logMessage.TechnologyName = technologyName;
                logMessage.DutName = dutName;

                logMessageQueue.Enqueue(logMessage);
                // Set under the same lock the thread holds when it drains the queue and resets. A
                // message added after the drain always sets the event again, so it is not left
                // waiting.
                messagesInQueueEvent.Set();
            }
        }

        /// <summary>
        /// Log the event passed in.  Call Enqueue because the Notifier is passing by ref.
        /// </summary>
        /// <param name="logMessage">The LogMessage to log</param>
        public void NotifyObserver(LogMessage logMessage) {
            // The notifier that calls this has already passed a copy, so queueing it keeps the
            // sender's thread from waiting on this logger's observers.
            Enqueue(logMessage);
        }

        /// <summary>
        /// IObservable implementation.  Call the GenericNotifier object.
        /// Register an observer to receive LogMessages.
        /// </summary>
        /// <param name="observer"></param>
        public void RegisterObserver(IObserver<LogMessage> observer) {
            logMessageNotifier.RegisterObserver(observer);
        }

        /// <summary>
        /// IObservable implementation.  Call the GenericNotifier object.
        /// Unregister an observer from receiving LogMessages.
        /// </summary>
        /// <param name="observer"></param>
        public void UnregisterObserver(IObserver<LogMessage> observer) {
            logMessageNotifier.UnregisterObserver(observer);
        }

        /// <summary>
        /// Shut down the Logge object and join its thread
        /// </summary>
        public void Shutdown() {
            if (!running)
                return;
            
            // Reset after Join so that a later Startup does not start a thread that exits at once.
            shuttingDownEvent.Set();
            notificationThread.Join();
            shuttingDownEvent.Reset();
            
            running = false;
        }
        
        /// <summary>
        /// Thread which maintains and processes the log event queue
        /// </summary>
        private void NotificationThread() {
            ManualResetEvent[] events = new ManualResetEvent[]
                {messagesInQueueEvent, shuttingDownEvent};
            
            while (true) {
                // When both events are set, WaitAny returns the lowest index. Queued messages are
                // therefore delivered before the shutdown is seen.
                int signalledIndex = WaitHandle.WaitAny(events);
                
                if (events[signalledIndex] == messagesInQueueEvent) {
                    // This list is reused for every batch, so it must be emptied before refilling.
                    logMessageNotificationList.Clear();
                    
                    lock (logMessageQueue) {
                        while (logMessageQueue.Count > 0)
                            logMessageNotificationList.Add(logMessageQueue.Dequeue());
                        
                        this.messagesInQueueEvent.Reset();
                    }
                    
                    // Observers run outside the queue lock, so Enqueue callers are not blocked
                    // while messages are delivered.
                    foreach (LogMessage logMessage in
                            logMessageNotificationList)
                        logMessageNotifier.NotifyObservers(logMessage);
                    
                    continue; // short circuit, skip the below if-statement eval
                }
                
                if (events[signalledIndex] == shuttingDownEvent)
                    break;
            }
        }
        
        /// <summary>
        /// The thread in which LogMessageEvents are processed
        /// </summary>
        private Thread notificationThread;

        /// <summary>
        /// Indication of whether the NotificationThread is running
        /// </summary>
        private bool running;
        
        /// <summary>
        /// Queue of LogMessageEvents that are to be logged
        /// </summary>
        private Queue<LogMessage> logMessageQueue = new
            Queue<LogMessage>();
        
        /// <summary>
        /// List of LogMessageEvents which are to be logged. This list is
        /// maintained separately from the logMessageQueue list so that
        /// the logMessageQueue list need only have its contents copied
        /// to this object.
        /// </summary>
        private List<LogMessage> logMessageNotificationList = new
            List<LogMessage>();

        /// <summary>
        /// GenericNotifier object used internally to send LogMessages to
        /// observers.
        /// </summary>
        private GenericNotifier<LogMessage> logMessageNotifier = new
            GenericNotifier<LogMessage>();
        
        /// <summary>
        /// Event which is signalled whenever LogMessageEvents are in
        /// the logMessageQueue. The NotificationThread, which copies the
        /// contents of the logMessageQueue to the logMessageNotificationList,
        /// logs the contents, and then clears the logMessageNotificationList,
        /// waits on this event
        /// </summary>
        private ManualResetEvent messagesInQueueEvent = new
            ManualResetEvent(false);
        
        /// <summary>
        /// Event which is set whenever the NotificationThread needs to quit
        /// </summary>
        private ManualResetEvent shuttingDownEvent = new ManualResetEvent(false);

        /// <summary>
        /// Sent to Log object, then added to the LogMessage.  This property is
        /// not used by the logger, but needed so the viewer can figure out
        /// which tech and dut to assign this log message.  The logging thread
        /// doesn't know its own name.
        /// </summary>
        public string TechnologyName {
            get { return technologyName; }
            set { technologyName = value; }
        }
        private string technologyName;

        /// <summary>
        /// Sent to Log object, then added to the LogMessage.  See note above.
        /// </summary>
        public string DutName {
            get { return dutName; }
            set { dutName = value; }
        }
        private string dutName;

        /// <summary>
        /// Constructor.  Accept the technology name and DUT name.
        /// </summary>
        /// <param name="technologyName"></param>
        /// <param name="dutName"></param>
        public Logger(string technologyName, string dutName) {
            this.technologyName = technologyName;
            this.dutName = dutName;
        }
    }
}
