/*
 * Runs commands on a remote shell through an ITerminalConnection, either to completion or as a
 * long-lived interactive session. A background thread polls ReadExisting and splits each chunk
 * into lines. It appends the lines to the shared sbOutput buffer, notifies standardOutputNotifier
 * observers and tests each line against the current patterns. The calling thread sends the command
 * and blocks on outputWaitHandle. The reader sets that handle when the sampled prompt reappears in
 * run-to-completion mode, or when the interactive end pattern has matched the required number of
 * times. While an interactive session is open, every other entry point except the session methods
 * throws until EndInteractiveProcess clears the flag. Process listing and killing are built on
 * RunProcessToCompletion, with shell commands chosen by the list/kill mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    public class ProcessRunnerTerminalConnection : ProcessRunnerBase
    {
        private CSTCore.Connections.ITerminalConnection connection;
        private ProcessListAndKillMode processListAndKillMode;

        /// <summary>
        /// Byte written by SendEndProcessByte to stop the command running on the remote shell; it
        /// is sent on a run-to-completion timeout and when an interactive session ends.
        /// </summary>
        private byte stopProcessByte = 0x03;

        /// <summary>
        /// Prompt sampled before each run. In run-to-completion mode, a received line ending with
        /// it marks the command as finished. It is compared with a fresh sample after a timeout or
        /// session end, and any difference is logged.
        /// </summary>
        private string lastExpectedPrompt;

        private bool runningInteractiveProcess = false;
        /// <summary>
        /// End-pattern bookkeeping: the wait is released only when the match count equals the
        /// required count. For example, with a required count of 2, the first matching line only
        /// raises the count to 1.
        /// </summary>
        private string interactiveCommandEndPattern = "";
        private int interactiveCommandRequiredEndPatternOccurrence  = 0;
        private int interactiveCommandEndPatternOccurrence = 0;
        /// <summary>
        /// Regex that is non-empty only while WaitForPatternOnInteractiveOutput is blocked, so
        /// lines arriving outside a wait cannot signal the event.
        /// </summary>
        private string interactiveCommandWaitPattern = "";
        AutoResetEvent gotInteractiveCommandWaitPatternEvent = new AutoResetEvent(false);
        /// <summary>
        /// Replaced by Reset and then updated in place by CheckOutput and GetInteractiveOutput, so
        /// the interactive methods hand back the same instance on each call.
        /// </summary>
        private ProcessOutput processOutput;

        /// <summary>
        /// Collected output, guarded by locking on it; the reader thread appends to it while the
        /// caller side reads, clears or replaces it.
        /// </summary>
        private StringBuilder sbOutput = new StringBuilder();
        /// <summary>
        /// In interactive mode, holds the trailing partial line between reads so that patterns are
        /// matched against whole lines.
        /// </summary>
        private string tempOutput = "";
        /// <summary>
        /// When false, received lines still reach observers and pattern checks but are not added to
        /// sbOutput.
        /// </summary>
        private bool collectOutput = true;
        /// <summary>
        /// Set by the reader thread when the current command counts as finished; CheckOutput waits
        /// on it.
        /// </summary>
        private AutoResetEvent outputWaitHandle = new AutoResetEvent(false);

        private bool ignoreNonPrintableCharacters = true;

        /// <summary>
        /// Polled by the reader loop; StopReadExistingThread sets it, joins the thread, then clears
        /// it so the next thread can run.
        /// </summary>
        private bool stopReadExistingThread = false;
        private Thread readExistingThread = null;

        StopWatch timer = null;

        public ProcessRunnerTerminalConnection(CSTCore.Connections.ITerminalConnection connection, ProcessListAndKillMode processListAndKillMode)
        {
            SetConnection(connection);
            SetProcessListAndKillMode(processListAndKillMode);
        }

        public void SetConnection(CSTCore.Connections.ITerminalConnection connection)
        {
            this.connection = connection;
        }

        public void SetProcessListAndKillMode(ProcessListAndKillMode processListAndKillMode)
        {
            this.processListAndKillMode = processListAndKillMode;
        }

        #region ProcessRunnerBase overrides

        /// <summary>
        /// Kills every process with the given name using the shell command for the configured mode.
        /// Success is decided by matching known text in the captured output; unrecognised output is
        /// logged and throws.
        /// </summary>
        public override void KillAllProcessesByName(string processName)
        {
            if (runningInteractiveProcess)
            {
                throw new Exception("Already running an interactive process");
            }

            if (processListAndKillMode == ProcessListAndKillMode.WINDOWS)
            {
                // Builds, for a name foo, "taskkill /f /im foo.* & echo DoneRunningTaskKill"; the
                // trailing echo adds a marker line to the output.
                string args = "/f /im " + processName + ".*" + " & echo DoneRunningTaskKill";
                ProcessOutput po = RunProcessToCompletion("taskkill", args, int.MaxValue);

                Logger.EnqueueInfoText("po = " + po.StandardOutput);

                // A name with no running process counts as success, just like a successful kill.
                if (po.StandardOutput.Contains("not found"))
                {
                    return;
                }
                else if (po.StandardOutput.Contains("SUCCESS:"))
                {
                    return;
                }
                else
                {
                    Logger.EnqueueVerboseText("Output = " + po.StandardOutput);
                    throw new Exception("Unexpected taskkill output");
                }
            }
            else if (processListAndKillMode == ProcessListAndKillMode.LINUX)
            {
                ProcessOutput po = RunProcessToCompletion("killall", processName, int.MaxValue);
                Logger.EnqueueInfoText("po = " + po.StandardOutput);

                // killall output is accepted when it is empty, reports no process found, or ends
                // with the process name; anything else throws.
                if (po.StandardOutput == "")
                {
                    return;
                }
                else if (po.StandardOutput.Contains("no process found"))
                {
                    return;
                }
                else if (po.StandardOutput.EndsWith(processName))
                {
                    return;
                }
                else
                {
                    Logger.EnqueueVerboseText("Output = " + po.StandardOutput);
                    throw new Exception("Unexpected killall output");
                }
            }
            else if (processListAndKillMode == ProcessListAndKillMode.QNX)
            {
                StopWatch t1 = new StopWatch();
                int timeOut = 10;
                bool success = false;
                while (t1.GetElapsedTime().TotalSeconds < timeOut && success == false)
                {
                    ProcessOutput po = RunProcessToCompletion("slay -f ", processName, int.MaxValue);
                    Logger.EnqueueVerboseText("process killed");
                    success=true;
                }
            }
            else
            {
                throw new Exception("Unsupported process list/kill mode: " + processListAndKillMode.ToString());
            }
        }

        /// <summary>
        /// Reports whether a process with the given name is running by parsing the listing
        /// command's output for the configured mode, comparing names without regard to case.
        /// </summary>
        public override bool IsProcessRunningByName(string processName)
        {
            if (runningInteractiveProcess)
            {
                throw new Exception("Already running an interactive process");
            }

            if (processListAndKillMode == ProcessListAndKillMode.WINDOWS)
            {
                string args = "/fi \"imagename eq " + processName + ".*\" & echo DoneRunningTaskList";
                ProcessOutput po = RunProcessToCompletion("tasklist", args, int.MaxValue);
                Logger.EnqueueInfoText("po = " + po.StandardOutput);

                // "No tasks" means nothing matched. Otherwise the name must appear in the
                // upper-cased output, or the output counts as unexpected and throws.
                if (po.StandardOutput.Contains("No tasks"))
                {
                    return false;
                }
                else if ((po.StandardOutput.ToUpper()).Contains(processName.ToUpper()))
                {
                    return true;
                }
                else
                {
                    Logger.EnqueueVerboseText("Output = " + po.StandardOutput);
                    throw new Exception("Unexpected tasklist output");
                }
            }
            else if (processListAndKillMode == ProcessListAndKillMode.LINUX)
            {
                // Runs "ps aux | grep name" through the shell; lines containing "grep" are skipped
                // so the grep command's own entry does not count as a match.
                string args = "aux | grep " + processName;
                ProcessOutput po = RunProcessToCompletion("ps", args, int.MaxValue);
                Logger.EnqueueInfoText("po = " + po.StandardOutput);

                string[] lines = po.StandardOutput.Split(new[]{"\r\n"}, StringSplitOptions.None);
                foreach (string line in lines)
                {
                    if (!line.Contains("grep") && line.ToUpper().Contains(processName.ToUpper()))
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                throw new Exception("Unsupported process list/kill mode: " + processListAndKillMode.ToString());
            }
        }

        /// <summary>
        /// Starts a command without waiting for the prompt. It returns when the end pattern has
        /// matched requiredEndPatternOccurrence times or when outputWaitTimeMs elapses, whichever
        /// comes first, with the output gathered so far.
        /// </summary>
        public override ProcessOutput StartInteractiveProcess(string filename, string arguments = "", string workingDirectory = "", int outputWaitTimeMs = 100, string endPattern = "", int requiredEndPatternOccurrence = 1)
        {
            if (runningInteractiveProcess)
            {
                throw new Exception("Already running an interactive process");
            }

            // Reset runs before the interactive flag is set, so a fresh wait handle and empty
            // buffers are in place before any output can arrive.
            Reset();

            this.interactiveCommandEndPattern = endPattern;
            this.interactiveCommandRequiredEndPatternOccurrence = requiredEndPatternOccurrence;
            this.interactiveCommandEndPatternOccurrence = 0;

            // The prompt is sampled before the reader thread starts, so the reader cannot consume
            // the probe's reply.
            lastExpectedPrompt = this.GetExpectedPrompt();

            // Set before the reader starts, so the reader holds partial lines in tempOutput and
            // matches the interactive patterns instead of the prompt.
            runningInteractiveProcess = true;

            // Starting another thread to constantly go into with ReadExisting, since the QTAL C++ library
            // only gives us data when ReadExisting is called.

            StartReadExistingThread();

            timer = new StopWatch();

            if (arguments == "")
            {
                this.connection.SendString(filename + "\r\n");
            }
            else
            {
                this.connection.SendString(filename + " " + arguments + "\r\n");
            }

            // A timeout is not an error here: the boolean from CheckOutput is discarded and the
            // partial output is returned.
            CheckOutput(outputWaitTimeMs);

            return processOutput;
        }

        /// <summary>
        /// Sends one more line to the running interactive command and waits in the same way as
        /// StartInteractiveProcess. The returned output holds only what arrived after this send,
        /// because the buffer is replaced first.
        /// </summary>
        public override ProcessOutput SendInteractiveCommand(string command, int outputWaitTimeMs, string endPattern = "", int requiredEndPatternOccurrence = 1)
        {
            if (!runningInteractiveProcess)
            {
                throw new Exception("Interactive process needs to be started with StartInteractiveProcess()");
            }

            this.interactiveCommandEndPattern = endPattern;
            this.interactiveCommandRequiredEndPatternOccurrence = requiredEndPatternOccurrence;
            this.interactiveCommandEndPatternOccurrence = 0;

            // For end pattern checking, want to blank all buffers and start from scratch
            tempOutput = "";
            lock (sbOutput)
            {
                sbOutput = new StringBuilder();
            }

            // Clears any signal left from the previous command so the wait below cannot return at
            // once on a stale match.
            outputWaitHandle.Reset();

            this.connection.SendString(command + "\r\n");

            CheckOutput(outputWaitTimeMs);

            return processOutput;
        }

        /// <summary>
        /// Takes a snapshot of the buffer without waiting. A start must have run first, since timer
        /// is used without a null check.
        /// </summary>
        public override ProcessOutput GetInteractiveOutput()
        {
            string output;
            lock (sbOutput)
            {
                output = sbOutput.ToString();
            }
            processOutput.ElapsedTime = timer.GetElapsedTime();
            processOutput.StandardOutput = output;

            return processOutput;
        }

        /// <summary>
        /// Blocks until a line received during the wait matches waitPattern as a regex, or until
        /// timeoutMs passes; earlier output is not rescanned. The reader checks wait patterns only
        /// in interactive mode.
        /// </summary>
        public override bool WaitForPatternOnInteractiveOutput(string waitPattern, int timeoutMs)
        {
            this.interactiveCommandWaitPattern = waitPattern;
            bool success = gotInteractiveCommandWaitPatternEvent.WaitOne(timeoutMs);
            this.interactiveCommandWaitPattern = "";

            return success;
        }

        public override void EndInteractiveProcess()
        {
            // The reader is stopped first so that the final drain below is the only consumer of
            // the connection.
            StopReadExistingThread();

            SendEndProcessByte();

            if (timer != null)
            {
                processOutput.ElapsedTime = timer.GetElapsedTime();
            }

            System.Threading.Thread.Sleep(1000);
            // Wait for any backlogged responses to come in
            lock (sbOutput)
            {
                // This tail is appended raw: it is not split into lines or checked against
                // patterns, observers are not notified, and collectOutput is not consulted.
                sbOutput.Append(this.connection.ReadExisting());
            }

            // The prompt is probed again and compared with the one sampled at start; a difference
            // is only logged.
            string postEndProcessExpectedPrompt = this.GetExpectedPrompt();
            if (postEndProcessExpectedPrompt != lastExpectedPrompt)
            {
                Logger.EnqueueVerboseText("Prompt after ending is not the same as originally expected");
                Logger.EnqueueVerboseText("Original = " + lastExpectedPrompt);
                Logger.EnqueueVerboseText("Post-ending = " + postEndProcessExpectedPrompt);
            }

            // Cleared last, so the other entry points keep throwing until teardown has finished.
            runningInteractiveProcess = false;
        }

        public override void SetOutputCollectionState(bool enabled, bool clearCurrentOutput = false)
        {
            collectOutput = enabled;

            if (clearCurrentOutput)
            {
                lock (sbOutput)
                {
                    sbOutput.Clear();
                }
            }
        }

        public override void ClearCurrentOutput()
        {
            lock (sbOutput)
            {
                sbOutput.Clear();
            }
        }

        public override bool IsRunning()
        {
            return runningInteractiveProcess;
        }

        /// <summary>
        /// Sends one command and waits until a received line ends with the prompt sampled
        /// beforehand, then returns the output with the echoed command and prompts trimmed off. The
        /// default timeout of int.MaxValue ms is about 24.8 days, not an infinite wait.
        /// </summary>
        public override ProcessOutput RunProcessToCompletion(string filename, string arguments = "", int timeoutMs = int.MaxValue, string workingDirectory = "")
        {
            if (runningInteractiveProcess)
            {
                throw new Exception("Already running an interactive process");
            }

            Reset();

            lastExpectedPrompt = this.GetExpectedPrompt();

            timer = new StopWatch();

            // Trying to clear out anything stale that might still be sitting there for this batch process
            this.connection.ReadExisting();

            // Starting another thread to constantly go into with ReadExisting, since the QTAL C++ library
            // only gives us data when ReadExisting is called.
            StartReadExistingThread();

            bool completed = false;

            string command = "";
            if (arguments == "")
            {
                command = filename + "\r\n";
            }
            else
            {
                command = filename + " " + arguments + "\r\n";
            }

            // The reader is stopped in finally so it does not outlive a failed send or wait.
            try
            {
                Logger.EnqueueCmdRspText(" >> " + command);
                this.connection.SendString(command);

                completed = CheckOutput(timeoutMs);
            }
            finally
            {
                StopReadExistingThread();
            }

            string postTimeoutExpectedPrompt = "";

            // Timeout path: the stop byte interrupts the remote command, and the prompt is probed
            // again only for logging. The method then throws without returning output.
            if (!completed)
            {
                SendEndProcessByte();
                postTimeoutExpectedPrompt = this.GetExpectedPrompt();
                if (postTimeoutExpectedPrompt != lastExpectedPrompt)
                {
                    Logger.EnqueueVerboseText("Prompt after timeout is not the same as originally expected");
                    Logger.EnqueueVerboseText("Original = " + lastExpectedPrompt);
                    Logger.EnqueueVerboseText("Post-timeout = " + postTimeoutExpectedPrompt);
                }
                throw new Exception("Timeout while running process.");
            }

            ProcessOutput po = new ProcessOutput();
            lock (sbOutput)
            {
                po.StandardOutput = CleanupOutputString(sbOutput.ToString(), command, lastExpectedPrompt);
            }
            Logger.EnqueueCmdRspText(" << " + po.StandardOutput);
            return po;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Prepares state for a new run. A new AutoResetEvent replaces the old one so a signal left
        /// from an earlier run cannot end the next wait early. The timer is cleared until the
        /// caller creates a new one.
        /// </summary>
        private void Reset()
        {
            outputWaitHandle = new AutoResetEvent(false);
            tempOutput = "";
            lock (sbOutput)
            {
                sbOutput = new StringBuilder();
            }
            processOutput = new ProcessOutput();

            runningInteractiveProcess = false;
            timer = null;
        }

        /// <summary>
        /// Every caller runs this while no reader thread is active, so the probe's reply never
        /// reaches sbOutput or observers. The result drives completion detection in
        /// CheckForWaitAndEndPatterns.
        /// </summary>
        private string GetExpectedPrompt()
        {
            string expectedPrompt = "";

            // Determine the expected prompt by sending a CR LF and waiting for a timeout
            expectedPrompt = this.connection.SendCommand("\r\n", 1000, "").Prompt;
            
            Logger.EnqueueVerboseText("Determined expected prompt: " + expectedPrompt);
            
            return expectedPrompt;
        }

        private void SendEndProcessByte()
        {
            this.connection.SendBytes(new byte[] { stopProcessByte }, 1);
        }

        /// <summary>
        /// Stopping first keeps at most one reader alive. Marking it as a background thread means
        /// it does not keep the process running.
        /// </summary>
        private void StartReadExistingThread()
        {
            // Just to make sure there isn't one that we forgot to kill running
            StopReadExistingThread();

            readExistingThread = new Thread(new ThreadStart(ReadExistingThread));
            readExistingThread.IsBackground = true;
            readExistingThread.Start();
        }

        /// <summary>
        /// Join blocks until the loop sees the flag, which can take the current ReadExisting call
        /// plus a 100 ms sleep, then a further 100 ms after the loop.
        /// </summary>
        private void StopReadExistingThread()
        {
            if (readExistingThread != null)
            {
                stopReadExistingThread = true;
                readExistingThread.Join();
                readExistingThread = null;
            }
            // Cleared even when no thread existed, so the next started thread does not exit at
            // once.
            stopReadExistingThread = false;
        }

        /// <summary>
        /// Reader loop: read errors are logged and treated as no data, and an empty read sleeps 100
        /// ms before polling again.
        /// </summary>
        private void ReadExistingThread()
        {
            while (!stopReadExistingThread)
            {
                string line = "";
                try
                {
                    line = this.connection.ReadExisting();
                }
                catch (Exception e)
                {
                    Logger.EnqueueVerboseText("Error reading data from connection");
                    Logger.EnqueueExceptionMsg(e);
                }

                if (line != "")
                {
                    // Empty entries are removed, so a chunk made only of line endings yields no
                    // lines and leaves any held partial line in tempOutput.
                    string[] lines = TextParsing.SplitStringIntoLines(line, StringSplitOptions.RemoveEmptyEntries);

                    if (lines.Length > 0)
                    {
                        // Completes the partial line held over from the previous chunk.
                        lines[0] = tempOutput + lines[0];

                        int lastLineIndex = lines.Length - 1;

                        if (runningInteractiveProcess)
                        {
                            // Interactive example: chunk "abc\r\nde" yields "abc" and "de". Since
                            // the chunk does not end in CR or LF, "de" is held and only "abc" is
                            // emitted; a following "f\r\n" then yields "def".
                            if (line.EndsWith("\r") || line.EndsWith("\n"))
                            {
                                tempOutput = "";
                            }
                            else
                            {
                                tempOutput = lines[lastLineIndex];
                                lastLineIndex--;
                            }
                        }
                        else
                        {
                            // In run-to-completion mode every piece is emitted at once, so a
                            // prompt arriving without a line ending still completes the command.
                            tempOutput = "";
                        }

                        // Go through each received line until reach the last line
                        for (int rcvLineCount = 0; rcvLineCount <= lastLineIndex; rcvLineCount++)
                        {
                            string receivedLine = lines[rcvLineCount];

                            if (collectOutput)
                            {
                                lock (sbOutput)
                                {
                                    sbOutput.AppendLine(receivedLine);
                                }
                            }

                            this.standardOutputNotifier.NotifyObservers(receivedLine + "\r\n");
                        }

                        // Pattern checks run after all lines are buffered and published, so the
                        // output is complete when the waiting caller wakes. Checking stops at the
                        // first line that fires an event, so later lines in the chunk do not add
                        // to the end-pattern count.
                        for (int rcvLineCount = 0; rcvLineCount <= lastLineIndex; rcvLineCount++)
                        {
                            string receivedLine = lines[rcvLineCount];

                            if (CheckForWaitAndEndPatterns(receivedLine))
                            {
                                break;
                            }
                        }

                        // A held partial line that already matches the end pattern, such as a
                        // prompt with no line ending, is flushed and checked now rather than
                        // waiting for more data.
                        if (MatchesEndPattern(tempOutput))
                        {
                            string receivedLine = tempOutput;
                            tempOutput = "";

                            if (collectOutput)
                            {
                                lock (sbOutput)
                                {
                                    sbOutput.AppendLine(receivedLine);
                                }
                            }

                            this.standardOutputNotifier.NotifyObservers(receivedLine + "\r\n");

                            CheckForWaitAndEndPatterns(receivedLine);
                        }
                    }
                }
                else
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            System.Threading.Thread.Sleep(100);
        }

        /// <summary>
        /// Waits up to outputWaitTimeMs for the reader's signal, then copies the buffer and elapsed
        /// time into processOutput whether or not the wait succeeded. It returns true only if the
        /// handle was signalled.
        /// </summary>
        private bool CheckOutput(int outputWaitTimeMs)
        {
            // Use an AutoResetEvent to wake up as soon as catch an end pattern
            bool success = outputWaitHandle.WaitOne(outputWaitTimeMs);
            lock (sbOutput)
            {
                processOutput.StandardOutput = sbOutput.ToString();
            }
            processOutput.ElapsedTime = timer.GetElapsedTime();

            return success;
        }

        /// <summary>
        /// Tests one received line and returns true when it set an event; blank lines never match.
        /// Run-to-completion mode looks only for the sampled prompt at the end of the line, while
        /// interactive mode tries the wait pattern and end pattern independently as regexes.
        /// </summary>
        private bool CheckForWaitAndEndPatterns(string receivedLine)
        {
            if (receivedLine.Trim() == "")
            {
                return false;
            }

            bool patternMatched = false;

            if (ignoreNonPrintableCharacters)
            {
                // Strip out a few common non-printable characters that seem to make their way into our streams that
                // can interfere with expected patterns
                receivedLine = receivedLine.Replace("\0", "");
                receivedLine = receivedLine.Replace("\x07", "");
                receivedLine = receivedLine.Replace("\x1b", "");
            }

            if (!runningInteractiveProcess)
            {
                if (receivedLine.EndsWith(lastExpectedPrompt))
                {
                    outputWaitHandle.Set();
                    patternMatched = true;
                }
            }
            else
            {
                if (interactiveCommandWaitPattern != "" && Regex.Match(receivedLine, interactiveCommandWaitPattern).Success)
                {
                    gotInteractiveCommandWaitPatternEvent.Set();
                    patternMatched = true;
                }

                if (interactiveCommandEndPattern != "" && MatchesEndPattern(receivedLine))
                {
                    interactiveCommandEndPatternOccurrence++;
                    // Equality releases the wait once per command, on the required occurrence;
                    // since the count is 1 at its first comparison, a required count of 0 or less
                    // is never reached.
                    if (interactiveCommandEndPatternOccurrence == interactiveCommandRequiredEndPatternOccurrence)
                    {
                        outputWaitHandle.Set();
                        patternMatched = true;
                    }
                }
            }

            return patternMatched;
        }

        /// <summary>
        /// An empty end pattern means there is no end pattern, rather than a regex that matches
        /// everything.
        /// </summary>
        private bool MatchesEndPattern(string receivedLine)
        {
            if (interactiveCommandEndPattern == "")
            {
                return false;
            }

            return Regex.Match(receivedLine, interactiveCommandEndPattern).Success;
        }

        /// <summary>
        /// Example with prompt "$" and command "ls": "$ ls\r\na\r\n$" loses the leading "$", then
        /// the echoed "ls", then the trailing "$", and trims to "a".
        /// </summary>
        private string CleanupOutputString(string output, string command, string prompt)
        {
            output = output.Trim();
            command = command.Trim();
            prompt = prompt.Trim();

            if (output.StartsWith(prompt))
            {
                output = output.Remove(0, prompt.Length);
            }

            output = output.Trim();

            if (output.StartsWith(command))
            {
                output = output.Remove(0, command.Length);
            }

            // Sometimes get the prompt tacked on to the end of the response
            if (output.EndsWith(prompt))
            {
                output = output.Remove(output.Length - prompt.Length, prompt.Length);
            }

            return output.Trim();
        }

        #endregion
    }
}
