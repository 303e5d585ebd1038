/*
 * Connects to a serial console: Connect opens the port, retrying until a timeout, then starts a
 * background thread that reads incoming bytes and cuts them into lines or delimited messages
 * according to the current receive mode. Each piece is pushed to registered observers and into a
 * shared, locked queue. SendCommand drains that queue, clears the port buffers and writes the
 * command. Receive then takes queued pieces until one matches the expected prompt as a regex or
 * the timeout passes, and stores the cleaned response and prompt in fields. ReadExisting drains
 * the queue without sending anything, and Close and Dispose clear a flag and join the thread
 * before closing the port.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using CSTCore.CommonStructures;
using CSTCore.Logging;
using CSTCore.Utils;
using System.Text;

namespace CSTCore.Connections
{
    /// <summary>
    /// Serial Port connection class which connects to a Serial Port Console
    /// </summary>
    public class SerialPortConnection : ITerminalConnection, IDisposable
    {
        /// <summary>
        /// The mode decides how the receive thread cuts incoming data into queued pieces: LINE uses
        /// ReadLine, and the other two build a buffer one character at a time. The thread rereads
        /// the mode on every pass, so a Set...Mode call takes effect for the next data read.
        /// </summary>
        public enum SerialPortReceiveMode { LINE, LINE_WITH_EXPECTED_PROMPT_CHECKING, MESSAGE }
        private const string logIdentifier = "Serial";
        private SerialPortReceiveMode serialPortReceiveMode = SerialPortReceiveMode.LINE;

        private string comPortNo;

        /// <summary>
        /// The Serial Port Number
        /// </summary>
        public string ComPortNo
        {
            // Only Connect reads this to build the port, so setting it while a port is open
            // changes the name in log text, not the open port.
            get { return comPortNo; }
            set { comPortNo = value; }
        }

        private int baudRate;
        private bool skipCommandInResponse;
        private SerialPort serialObj;
        private bool removeEmptyLinesInReceivedData = true;

        private string expectedPrompt = string.Empty;
        private string response = string.Empty;
        private string prompt = string.Empty;
        private string commandSent = string.Empty;

        /// <summary>
        /// Shared between the receive thread, which fills it, and Receive and ReadExisting, which
        /// empty it; every access locks on the queue itself.
        /// </summary>
        private Queue<string> receivedDataQueue = new Queue<string>();
        private Thread receiveThread;
        private GenericValueTypeNotifier<string> dataReceivedNotifier = new GenericValueTypeNotifier<string>();
        /// <summary>
        /// Cleared by Close and Dispose to end the receive thread's loop; Connect sets it back to
        /// true before starting a new thread.
        /// </summary>
        private bool keepReceiving = true;

        /// <summary>
        /// The two delimiters are used only in MESSAGE mode and are set by SetMessageMode.
        /// </summary>
        private string messageStart = "";
        private string messageEnd = "";

        /// <summary>
        /// Constructor, init Serial Port object
        /// </summary>
        /// <param name="comPortNo">Serial Port number</param>
        /// <param name="baudRate">Serial Port BaudRate</param>
        /// <param name="skipCommandInResponse">Skip command in response?</param>
        /// <param name="removeEmptyLinesInReceivedData">Remove empty lines from received data?</param>
        public SerialPortConnection(string comPortNo, int baudRate = 115200, bool skipCommandInResponse = false, bool removeEmptyLinesInReceivedData = true)
        {
            this.comPortNo = comPortNo;
            this.baudRate = baudRate;
            this.skipCommandInResponse = skipCommandInResponse;
            this.removeEmptyLinesInReceivedData = removeEmptyLinesInReceivedData;
        }

        public void SetLineMode()
        {
            serialPortReceiveMode = SerialPortReceiveMode.LINE;
        }

        public void SetLineModeWithExpectedPromptChecking()
        {
            serialPortReceiveMode = SerialPortReceiveMode.LINE_WITH_EXPECTED_PROMPT_CHECKING;
        }

        /// <summary>
        /// The checks reject delimiter pairs where one could be matched inside the other. If start
        /// contained end, a message would complete as soon as its start arrived. For example, start
        /// "&lt;" with end "&lt;&lt;" throws "End cannot contain start".
        /// </summary>
        public void SetMessageMode(string start, string end)
        {
            if (string.IsNullOrWhiteSpace(start))
            {
                throw new Exception("Invalid message start");
            }

            if (string.IsNullOrWhiteSpace(end))
            {
                throw new Exception("Invalid message end");
            }

            if (start == end)
            {
                throw new Exception("Start and end cannot be the same");
            }

            if (start.Contains(end))
            {
                throw new Exception("Start cannot contain end");
            }

            if (end.Contains(start))
            {
                throw new Exception("End cannot contain start");
            }

            messageStart = start;
            messageEnd = end;

            serialPortReceiveMode = SerialPortReceiveMode.MESSAGE;
        }

        /// <summary>
        /// Get whether the connection is established or not
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return ((serialObj != null) && serialObj.IsOpen);
            }
        }

        /// <summary>
        /// Connects to the Serial Port Console
        /// </summary>
        /// <param name="connectionTimeoutMs">Connection Timeout in milliseconds</param>
        /// <param name="initialDataReceiveTimeoutMs">Initial data receive time out in milliseconds</param>
        /// <param name="expectedPrompt">Expected Prompt</param>
        /// <returns>Connection status</returns>
        public ConnectionOutput Connect(int connectionTimeoutMs, int initialDataReceiveTimeoutMs = 2000, string expectedPrompt = "")
        {
            if (this.IsConnected)
            {
                // Returns the default value and leaves the open port and its receive thread as
                // they are.
                return default(ConnectionOutput);
            }

            serialObj = new SerialPort();
            serialObj.PortName = comPortNo;
            serialObj.BaudRate = baudRate;

            try
            {
                var sw = new StopWatch();
                // Open is retried once per second. When a failure happens after
                // connectionTimeoutMs has elapsed, it is rethrown and the outer catch turns it
                // into a TimeoutException; with 3000 ms the port is tried about four times.
                while (true)
                {
                    try
                    {
                        serialObj.Open();
                        break;
                    }
                    catch (Exception)
                    {
                        if (sw.GetElapsedTime().TotalMilliseconds > connectionTimeoutMs)
                        {
                            throw;
                        }

                        Thread.Sleep(1000);
                        Logger.EnqueueVerboseText("Couldn't open port " + comPortNo + ", trying again");
                    }
                }
            }
            catch
            {
                throw new TimeoutException("Timeout occurred while connecting to Serial Port - " + comPortNo);
            }

            Logger.EnqueueSpecialLogText("Connected to Serial Port - " + comPortNo, logIdentifier);

            keepReceiving = true;
            receiveThread = new Thread(ReceiveThread);
            // A background thread does not keep the process alive if Close or Dispose is never
            // called.
            receiveThread.IsBackground = true;
            receiveThread.Start();

            // The initial wait uses the expectedPrompt parameter of this method.
            this.expectedPrompt = expectedPrompt;
            // Blocks for up to initialDataReceiveTimeoutMs to collect startup output into response
            // and prompt; with the default empty prompt, the wait ends at the first queued piece.
            Receive(initialDataReceiveTimeoutMs);

            return new ConnectionOutput { DataReceived = response, CommandSent = "", Prompt = prompt };
        }

        private void ReceiveThread()
        {
            string msg = "";

            while (keepReceiving)
            {
                if (serialObj != null)
                {
                    try
                    {
                        // Reads continue while bytes are waiting. The blocking ReadLine and
                        // ReadChar calls are bounded by ReadTimeout, which Receive sets, and a
                        // timeout lands in the catch below.
                        while (serialObj.BytesToRead > 0 && keepReceiving)
                        {
                            if (serialPortReceiveMode == SerialPortReceiveMode.LINE)
                            {
                                // ReadLine strips the port's NewLine, which is "\n" by default, so
                                // "\r\n" is appended to keep each queued piece line-terminated;
                                // observers get the piece before it is queued.
                                string data = serialObj.ReadLine() + "\r\n";
                                dataReceivedNotifier.NotifyObservers(data);

                                lock (receivedDataQueue)
                                {
                                    receivedDataQueue.Enqueue(data);
                                }
                            }

                            else if (serialPortReceiveMode == SerialPortReceiveMode.LINE_WITH_EXPECTED_PROMPT_CHECKING)
                            {
                                char ch = Convert.ToChar(serialObj.ReadChar());
                                msg += ch;

                                // On a CR or LF the buffer is trimmed. The LF after a CR leaves an
                                // empty buffer, which is not queued, so "ok\r\n" yields a single
                                // "ok\r\n" piece.
                                if (msg.EndsWith("\r") || msg.EndsWith("\n"))
                                {
                                    msg = msg.TrimEnd();

                                    if (msg != "")
                                    {
                                        msg += "\r\n";
                                        dataReceivedNotifier.NotifyObservers(msg);

                                        lock (receivedDataQueue)
                                        {
                                            receivedDataQueue.Enqueue(msg);
                                        }

                                        msg = "";
                                    }
                                }

                                else if (!string.IsNullOrWhiteSpace(expectedPrompt) &&
                                         msg.EndsWith(expectedPrompt))
                                {
                                    msg = msg.TrimEnd();
                                    msg += "\r\n";
                                    dataReceivedNotifier.NotifyObservers(msg);

                                    lock (receivedDataQueue)
                                    {
                                        receivedDataQueue.Enqueue(msg);
                                    }

                                    msg = "";
                                }
                            }

                            else if (serialPortReceiveMode == SerialPortReceiveMode.MESSAGE)
                            {
                                char ch = Convert.ToChar(serialObj.ReadChar());
                                msg += ch;

                                // Characters before the start delimiter are dropped one at a time.
                                // The message, with both delimiters, is queued once the buffer
                                // ends with the end delimiter: with start "<" and end ">", the
                                // input "xx<ab>" queues "<ab>".
                                if (msg.Contains(messageStart))
                                {
                                    while (!msg.StartsWith(messageStart))
                                    {
                                        msg = msg.Remove(0, 1);
                                    }

                                    if (msg.EndsWith(messageEnd))
                                    {
                                        dataReceivedNotifier.NotifyObservers(msg);

                                        lock (receivedDataQueue)
                                        {
                                            receivedDataQueue.Enqueue(msg);
                                        }

                                        msg = "";
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // nothing to do, just loop on again
                    }

                    // The 10 ms pause follows each drain of waiting bytes, whether or not an
                    // exception was caught.
                    Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Sends command to the Serial Port Console
        /// </summary>
        /// <param name="command">Command to be sent</param>
        /// <param name="timeoutMs">Timeout in milliseconds</param>
        /// <param name="expectedPrompt">Expected response</param>
        /// <returns>Command Sent, Response, Prompt received based the expected prompt passed</returns>
        public ConnectionOutput SendCommand(string command, int timeoutMs, string expectedPrompt = "")
        {
            if (!this.IsConnected)
            {
                // Returns the default value without writing anything when the port is not open.
                return default(ConnectionOutput);
            }

            // These are reset here because Receive leaves them unchanged when no data arrives.
            response = string.Empty;
            prompt = string.Empty;

            this.expectedPrompt = expectedPrompt;
            commandSent = command;

            // Pieces left in the queue from earlier output are drained and logged so they are not
            // taken as this command's response. DiscardInBuffer then drops bytes the receive
            // thread has not read yet.
            string data = ReadExisting();
            if (!String.IsNullOrEmpty(data))
            {
                Logger.EnqueueVerboseText("Clearing Existing Buffer - " + data);
            }

            serialObj.DiscardOutBuffer();
            serialObj.DiscardInBuffer();
            serialObj.WriteTimeout = timeoutMs;

            // When the expected prompt ends with "sword:", only a CR is appended. Otherwise CRLF
            // is added unless the command already ends with it, so "ls" is sent as "ls\r\n" and
            // "ls\r" becomes "ls\r\r\n".
            if (expectedPrompt.EndsWith("sword:"))
            {
                command += "\r";
            }
            else if (!command.EndsWith("\r\n"))
            {
                command += "\r\n";
            }

            Byte[] buffer = System.Text.Encoding.ASCII.GetBytes(command.Replace("\0xFF", "\0xFF\0xFF"));
            serialObj.Write(buffer, 0, buffer.Length);

            // Receive fills response and prompt and may replace commandSent with the echoed line;
            // outObj is built from those fields after Receive returns.
            Receive(timeoutMs);

            ConnectionOutput outObj;
            outObj = default(ConnectionOutput);
            outObj.DataReceived = response;
            outObj.CommandSent = commandSent;
            outObj.Prompt = prompt;

            Logger.EnqueueSpecialLogText("Command (" + comPortNo + "): " + outObj.CommandSent, logIdentifier);
            Logger.EnqueueSpecialLogText("Response (" + comPortNo + "): " + outObj.DataReceived, logIdentifier);
            Logger.EnqueueSpecialLogText("Prompt (" + comPortNo + "): " + outObj.Prompt, logIdentifier);

            return outObj;
        }

        /// <summary>
        /// Writes straight to the port without clearing buffers or waiting for a reply. Any reply
        /// stays queued for ReadExisting, and the next SendCommand drains and logs it.
        /// </summary>
        public void SendString(string s)
        {
            serialObj.Write(s);
        }

        public void SendBytes(byte[] bytes, int count)
        {
            serialObj.Write(bytes, 0, count);
        }


        /// <summary>
        /// Reads existing data string from Serial Port Console without sending any command
        /// </summary>
        /// <returns>Data string</returns>
        public string ReadExisting()
        {
            StringBuilder result = new StringBuilder();
            string data;

            // Concatenates every queued piece in arrival order under the lock; returns an empty
            // string when nothing is queued.
            lock (receivedDataQueue)
            {
                while (receivedDataQueue.Count > 0)
                {
                    data = receivedDataQueue.Dequeue();
                    result.Append(data);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Closes the Serial Port Connection
        /// </summary>
        public void Close()
        {
            // Does nothing when no port has been created.
            if (serialObj == null)
            {
                return;
            }

            if (receiveThread != null)
            {
                // Join waits for the loop to see the cleared flag and exit, so the thread has
                // stopped reading before the port is closed and set to null.
                keepReceiving = false;
                receiveThread.Join();
                receiveThread = null;
            }

            serialObj.Close();
            serialObj = null;

            Logger.EnqueueSpecialLogText("Disconnected from Serial Port - " + comPortNo, logIdentifier);
        }

        private void Receive(int timeoutMs)
        {
            StopWatch sw = new StopWatch();
            StringBuilder dataReceived = new StringBuilder();

            // Set 10 s beyond this wait; it bounds the receive thread's blocking reads rather than
            // this loop.
            serialObj.ReadTimeout = (timeoutMs + 10000);
            bool promptFound = false;
            bool isCommandEcho = true;

            // Each pass dequeues at most one piece and tests it against expectedPrompt as a regex,
            // so an empty prompt matches the first piece. Prompt text with regex metacharacters is
            // read as a pattern. The loop also stops once timeoutMs has elapsed.
            while ((sw.GetElapsedTime().TotalMilliseconds < timeoutMs) && (promptFound != true))
            {
                bool deferDelay = false;
                lock (receivedDataQueue)
                {
                    if (receivedDataQueue.Count > 0)
                    {
                        string data = receivedDataQueue.Dequeue();

                        dataReceived.Append(data);

                        string pattern = expectedPrompt;
                        if (System.Text.RegularExpressions.Regex.IsMatch(data, pattern))
                        {
                            promptFound = true;
                            break;
                        }
                    }
                }

                if (!deferDelay)
                {
                    Thread.Sleep(1);
                }
            }

            if (!promptFound && !String.IsNullOrEmpty(expectedPrompt))
            {
                Logger.EnqueueSpecialLogText("Timeout Occurred - Unable to get the Expected Prompt " + expectedPrompt, logIdentifier);
            }

            // When nothing was received, response and prompt keep whatever values they had before
            // this call.
            if (dataReceived.Length == 0)
            {
                return;
            }

            response = dataReceived.ToString();
            var so = StringSplitOptions.None;
            // Only the split option depends on this flag.
            if (removeEmptyLinesInReceivedData)
            {
                so = StringSplitOptions.RemoveEmptyEntries;
            }

            string[] linesReceived = TextParsing.SplitStringIntoLines(response, so);
            string lines = "";

            for (int i = 0; i < linesReceived.Length; i++)
            {
                // With skipCommandInResponse on, the first line containing the sent command is
                // taken as its echo: it is left out of the response and stored in commandSent.
                // After sending "ls", an echo line "# ls" makes CommandSent "# ls".
                if (isCommandEcho && !string.IsNullOrEmpty(commandSent) && linesReceived[i].Contains(commandSent) && skipCommandInResponse)
                {
                    commandSent = linesReceived[i];
                    isCommandEcho = false;
                }
                else
                {
                    lines += linesReceived[i] + "\r\n";

                    // Every other line is rejoined with CRLF. The last line matching the expected
                    // prompt regex becomes prompt, so with an empty prompt that is the final line.
                    if (System.Text.RegularExpressions.Regex.IsMatch(linesReceived[i], expectedPrompt))
                    {
                        prompt = linesReceived[i];
                    }

                }
            }

            response = lines;
        }

        /// <summary>
        /// Observers are called on the receive thread with each piece, before that piece is queued.
        /// </summary>
        public void RegisterObserver(CSTCore.Utils.IObserver<string> observer)
        {
            dataReceivedNotifier.RegisterObserver(observer);
        }

        public void UnregisterObserver(CSTCore.Utils.IObserver<string> observer)
        {
            dataReceivedNotifier.UnregisterObserver(observer);
        }

        public void UnregisterAllObservers()
        {
            dataReceivedNotifier.UnregisterAllObservers();
        }

        /// <summary>
        /// Dispose without finalize method
        /// </summary>
        public void Dispose()
        {
            Logger.EnqueueSpecialLogText("In Dispose - " + comPortNo, logIdentifier);

            // Unlike Close, Dispose stops the thread before it checks serialObj, so the thread is
            // joined even when no port object exists.
            if (receiveThread != null)
            {
                Logger.EnqueueSpecialLogText("Waiting For Receive Thread To Finish - " + comPortNo, logIdentifier);
                keepReceiving = false;
                receiveThread.Join();
                receiveThread = null;
            }

            if (serialObj == null)
            {
                Logger.EnqueueSpecialLogText("Serial Port Object is NULL - " + comPortNo, logIdentifier);
                return;
            }

            // Close and Dispose of the port are tried separately and their errors are only logged,
            // so a failing Close still lets Dispose run.
            try
            {
                Logger.EnqueueSpecialLogText("Closing Serial Port Object - " + comPortNo, logIdentifier);
                serialObj.Close();
            }
            catch (Exception e)
            {
                Logger.EnqueueSpecialLogText("Error Closing Serial Port Object - " + comPortNo + ": " + e.Message, logIdentifier);
            }

            try
            {
                Logger.EnqueueSpecialLogText("Disposing Serial Port Object - " + comPortNo, logIdentifier);
                serialObj.Dispose();
            }
            catch (Exception e)
            {
                Logger.EnqueueSpecialLogText("Error Disposing Serial Port Object - " + comPortNo + ": " + e.Message, logIdentifier);
            }

            serialObj = null;

            System.GC.SuppressFinalize(this);
        }

        ~SerialPortConnection()
        {
            // The finalizer runs the same Dispose path; a completed Dispose suppresses it through
            // SuppressFinalize.
            Dispose();
        }
    }
}
