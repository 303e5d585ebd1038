/*
 * Forwards instrument and phone log messages to the TPL debug window "WCN", grouped under the test
 * that QTM is running. Two reader threads wait on their logger's MessagesAvailable handle, format
 * each message as "type, data, source, timestamp" and append it to a shared list under a Monitor
 * lock on this object. A writer thread sorts that list by timestamp, prints each entry with the
 * "TILib" or "Phone" filter chosen by its type name, and opens a TPL test when a new one is
 * pending. QTM messages reach OnQsprMessaging, which sets the test name and the newTest/tplTest
 * flags under the same lock. EnableLogging stops any running threads before reconfiguring the
 * loggers and starting new ones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.QTMInterface;
using RALNOZA.TILib.Logger;
using System.Collections.Concurrent;

namespace RALNOZA.CTE.QSPRWCNUtility
{
    [QTMTestClass]
    public class TPL3Logger
    {
        /// <summary>
        /// Window name passed to every TPL call in this class.
        /// </summary>
        private const string DebugWindowName = "WCN";
        /// <summary>
        /// Milliseconds the writer waits before running its abort check.
        /// </summary>
        private const int WriteThreadTimeout = 1000;
        /// <summary>
        /// Set by StartNewLoop and cleared by StopTest; while true the loop details prefix the test
        /// name.
        /// </summary>
        private bool loop = false;
        /// <summary>
        /// Set when a TestResult names a test; the writer consumes it by calling TPLStartTest.
        /// </summary>
        private bool newTest = false;
        /// <summary>
        /// True once the writer has opened a TPL test, so StartTest/EndTest know to close it.
        /// </summary>
        private bool tplTest = false;
        private string testName = string.Empty;

        /// <summary>
        /// Order matters: Write tags instrument messages with filters[0] and phone messages with
        /// filters[1].
        /// </summary>
        private string[] filters = new string[] { "TILib", "Phone" };
        /// <summary>
        /// The writer compares each message's first field against these names to tell the source
        /// apart.
        /// </summary>
        private string[] instrumentMessageTypes = Enum.GetNames(typeof(MessageType));
        private string[] phoneMessageTypes = Enum.GetNames(typeof(QMSLPhone.MessageType));

        /// <summary>
        /// Set by readers after adding to messageList and reset by the writer, under the lock,
        /// after it drains the list.
        /// </summary>
        private ManualResetEvent messagesAvailable = new ManualResetEvent(false);
        private ManualResetEvent stopReadingEvent = new ManualResetEvent(false);
        private ManualResetEvent stopWritingEvent = new ManualResetEvent(false);

        Thread instrumentReaderThread = null;
        Thread phoneReaderThread = null;
        Thread writerThread = null;

        /// <summary>
        /// Shared between all three threads and only touched while holding the Monitor on this. The
        /// timestamp key drives the writer's sort.
        /// </summary>
        List<KeyValuePair<DateTime, string>> messageList = new List<KeyValuePair<DateTime, string>>();

        [QTMTest]
        public void EnableLogging(bool enable)
        {
            // Readers stop first so no messages arrive after the writer's last drain; the writer
            // then flushes what is pending and exits.
            if (instrumentReaderThread != null ||
                phoneReaderThread != null ||
                writerThread != null)
            {
                // Stop thread looping
                StopReaderThreads();
                stopWritingEvent.Set();
                if (writerThread != null) writerThread.Join();
                // Reset so a newly started writer does not see the old stop request and exit at
                // once.
                stopWritingEvent.Reset();
            }

            if (enable)
            {
                // Update filters
                DebugMessage.TPLSetFilters(DebugWindowName, new List<string>(filters));

                //Start instrument logging
                Log.Enabled = true;
                // Clearing both loggers drops messages queued before logging was enabled.
                Log.Clear();
                Log.MaxMessageSize = 256;
                Log.MaxQueueCount = 0;
                Log.EnableMessageType(MessageType.CommandResponse);
                Log.EnableMessageType(MessageType.CommandResponseError);
                Log.DisableMessageType(MessageType.CommandResponseQuiet);
                Log.EnableMessageType(MessageType.RetryResponse);
                Log.EnableMessageType(MessageType.Info);
                Log.EnableMessageType(MessageType.Warning);
                Log.EnableMessageType(MessageType.Error);
                Log.EnableMessageType(MessageType.Debug);
                Log.DisableMessageType(MessageType.SystemDebug);

                // Start phone logging
                QMSLPhone.Logger.Enabled = true;
                QMSLPhone.Logger.Clear();
                QMSLPhone.Logger.MaxMessageSize = 256;
                QMSLPhone.Logger.MaxQueueCount = 0;
                QMSLPhone.Logger.EnableMessageType(QMSLPhone.MessageType.NextLineDebug);
                QMSLPhone.Logger.EnableMessageType(QMSLPhone.MessageType.DiagProtocol);
                QMSLPhone.Logger.EnableMessageType(QMSLPhone.MessageType.Main);

                // Start test logging
                QTMInfo.fromQTMMessageReceived += new FromQTMMessageDelegate(OnQsprMessaging);

                // Start looping
                StartThreads();
            }
            else
            {
                // Only the loggers are switched off here; any threads were already stopped above.
                Log.Enabled = false;
                QMSLPhone.Logger.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on the QTM messaging side, concurrently with the reader and writer threads.
        /// </summary>
        private void OnQsprMessaging(TestMsgType msgType, MsgData message)
        {
            switch (msgType)
            {
                case TestMsgType.StopTest:
                    loop = false;
                    break;
                case TestMsgType.StartNewLoop:
                    loop = true;
                    break;
                case TestMsgType.StartTest:
                case TestMsgType.EndTest:
                    // Same lock as the writer, so the test cannot be closed in the middle of a
                    // batch that is opening or printing it.
                    lock (this)
                    {
                        if (!string.IsNullOrEmpty(testName))
                        {
                            // Tell other threads to stop test if it is running
                            testName = string.Empty;
                            newTest = false;
                            if (tplTest)
                            {
                                DebugMessage.TPLStopTest(TPL3Logger.DebugWindowName);
                                tplTest = false;
                            }
                        }
                    }
                    break;
                case TestMsgType.TestResult:
                    if (string.IsNullOrEmpty(testName))
                    {
                        // Only update the name if we're not in the middle of a test
                        testName = (loop ? QTMInfo.CurrentLoopDetails + "_" : string.Empty) + QTMInfo.CurrentTestName;

                        // Added check for empty string. Will highjack QSPR thread 
                        // waiting on message_test_result.notify() with empty testName if coincidenally 
                        // a QPST testWrite() results in QTM kernel sending a MANUAL TEST RESULT.  This
                        // caused red text in WCN to persist into next test.
                        if (!string.IsNullOrEmpty(testName))
                        {
                            tplTest = false;
                            newTest = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Creates fresh foreground threads on each call; the previous ones must already have
        /// ended, which EnableLogging ensures.
        /// </summary>
        private void StartThreads()
        {
            // Spawn threads
            instrumentReaderThread = new Thread(ReadInstrumentLog);
            instrumentReaderThread.Start();

            phoneReaderThread = new Thread(ReadPhoneLog);
            phoneReaderThread.Start();

            writerThread = new Thread(Write);
            writerThread.Start();
        }

        private void StopReaderThreads()
        {
            // The stop event stays set until both readers have joined, then is reset for the next
            // start.
            stopReadingEvent.Set();
            if (instrumentReaderThread != null) instrumentReaderThread.Join();
            if (phoneReaderThread != null) phoneReaderThread.Join();
            stopReadingEvent.Reset();
        }

        // Continuously reads instrument log 
        private void ReadInstrumentLog()
        {
            // Index 0 is the stop event; WaitAny reports the lowest signalled index, so a stop
            // wins when both are set.
            WaitHandle[] waitHandles = { stopReadingEvent, Log.MessagesAvailable };

            int ind;
            string message;
            bool lockTaken;

            do
            {
                // Wait for an event
                ind = WaitHandle.WaitAny(waitHandles);

                // Messages are still drained after a stop signal, so the last batch is queued
                // before the thread exits.
                foreach (Message logMessage in Log.GetAllMessages())
                {
                    // Format instrument log message
                    message = string.Format("{0}, {1}{2}, {3}, {4}",
                        logMessage.type,
                        logMessage.data.Replace("\r", "\\r").Replace("\n", "\\n"),
                        logMessage.truncated ? "... (truncated)" : string.Empty,
                        logMessage.source,
                        logMessage.timestamp.ToString("MM/dd/yyyy hh:mm:ss.FFFFFF tt"));

                    // Lock and add to queue
                    lockTaken = false;

                    try
                    {
                        // The lockTaken form guarantees Exit runs only when Enter actually
                        // acquired the lock.
                        Monitor.Enter(this, ref lockTaken);
                        messageList.Add(new KeyValuePair<DateTime, string>(logMessage.timestamp, message));
                        this.messagesAvailable.Set();
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(this);
                    }
                }
            } while (ind != 0); // Keep looping until stop reading event
        }

        // Continuously reads phone log 
        private void ReadPhoneLog()
        {
            // Same as the instrument reader, but fed by the phone logger's handle and message
            // type.
            WaitHandle[] waitHandles = { stopReadingEvent, QMSLPhone.Logger.MessagesAvailable };

            int ind;
            string message;
            bool lockTaken;

            do
            {
                // Wait for an event
                ind = WaitHandle.WaitAny(waitHandles);

                // Read phone log
                foreach (QMSLPhone.Message logMessage in QMSLPhone.Logger.GetAllMessages())
                {
                    // Format phone log message
                    message = string.Format("{0}, {1}{2}, {3}, {4}",
                        logMessage.type,
                        logMessage.data.Replace("\r", "\\r").Replace("\n", "\\n"),
                        logMessage.truncated ? "... (truncated)" : string.Empty,
                        logMessage.source,
                        logMessage.timestamp.ToString("MM/dd/yyyy hh:mm:ss.FFFFFF tt"));

                    // Lock and add to queue
                    lockTaken = false;

                    try
                    {
                        Monitor.Enter(this, ref lockTaken);
                        messageList.Add(new KeyValuePair<DateTime, string>(logMessage.timestamp, message));
                        this.messagesAvailable.Set();
                    }
                    finally
                    {
                        if (lockTaken) Monitor.Exit(this);
                    }
                }
            } while (ind != 0); // Keep looping until stop reading event
        }

        // Writes output of message queue to TPL3
        private void Write()
        {
            int ind;
            string[] splitMessage;
            string messsageHeader, message;
            bool lockTaken;

            while (true)
            {
                // Wait for an event
                WaitHandle[] waitHandles = { stopWritingEvent, messagesAvailable };
                // On timeout WaitAny returns WaitHandle.WaitTimeout, which falls through to the
                // default case.
                ind = WaitHandle.WaitAny(waitHandles, WriteThreadTimeout);

                switch (ind)
                {
                    case 0:
                        {
                            // Stop writing event
                            if (messagesAvailable.WaitOne(0)) goto case 1;
                            return;
                        }
                    case 1:
                        {
                            // Messages are available

                            // Sort messages in place and remove those added to queue
                            lockTaken = false;

                            try
                            {
                                Monitor.Enter(this, ref lockTaken);

                                // Sort in place
                                messageList = messageList.OrderBy(x => x.Key).ToList();

                                int messageCount = messageList.Count;

                                // The TPL test is opened before printing so this batch appears
                                // under the new test name.
                                if (newTest)
                                {
                                    DebugMessage.TPLStartTest(TPL3Logger.DebugWindowName, testName);
                                    newTest = false;
                                    tplTest = true;
                                }

                                // The count is taken once; readers cannot add entries while the
                                // lock is held, so each pass removes the oldest remaining entry.
                                for (int index = 0; index < messageCount; index++)
                                {
                                    KeyValuePair<DateTime, string> pair = messageList.First();
                                    splitMessage = pair.Value.Split(new char[] { ',' }, 2);
                                    messsageHeader = splitMessage[0].Trim();

                                    // Instrument type names are checked first, so a name found in
                                    // both enums gets the instrument filter; unknown types are
                                    // printed with an empty filter.
                                    if (instrumentMessageTypes.Contains(messsageHeader))
                                    {
                                        message = splitMessage[1].Trim();

                                        // Print to TPL3
                                        DebugMessage.TPLPrintMessage(TPL3Logger.DebugWindowName, filters[0], message);
                                    }
                                    else if (phoneMessageTypes.Contains(splitMessage[0].Trim()))
                                    {
                                        message = splitMessage[1].Trim();

                                        DebugMessage.TPLPrintMessage(TPL3Logger.DebugWindowName, filters[1], message);
                                    }
                                    else
                                    {
                                        message = splitMessage[1].Trim();

                                        DebugMessage.TPLPrintMessage(TPL3Logger.DebugWindowName, string.Empty, message);
                                    }

                                    messageList.Remove(pair);
                                }

                                // Note this is within lock to insure this
                                // does not happen right before AddToQueue in other threads
                                messagesAvailable.Reset();
                            }
                            finally { if (lockTaken) Monitor.Exit(this); }

                            break;
                        }
                    default:
                        {
                            // Timeout -> check if we should force exit QTM
                            if (QTMInfo.CheckForAnyStopAbortMsg)
                            {
                                if (Process.GetCurrentProcess().MainWindowHandle.ToInt32() == 0)
                                {
                                    // QTM is aborted and no QTM UI is running
                                    StopReaderThreads();
                                    return;
                                }
                            }
                            break;
                        }
                }
            }
        }
    }
}
