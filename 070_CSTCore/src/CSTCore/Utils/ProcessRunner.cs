using System;
using CSTCore.Logging;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using CSTCore.Exceptions;
using System.Text.RegularExpressions;
using System.Management;

namespace CSTCore.Utils
{

    /// <summary>
    /// Runs one external process at a time, either to completion or as an interactive session fed
    /// through redirected standard input. Output arrives on thread-pool callbacks, so the shared
    /// buffers are locked while they are read or written.
    /// </summary>
    public class ProcessRunner : ProcessRunnerBase
    {

        public enum KillAllByNameMode
        {
            Always,
            OnlyIfNotRunningAsCurrentUser
        }

        // Kill all processes by name. Does not throw exception if no processes are found
        public static void KillAllByName(string processName, KillAllByNameMode killAllByNameMode = KillAllByNameMode.Always)
        {
            StopWatch stopWatch = new StopWatch();
            bool anyFailedToKill = false;
            int numNotKilled = 0;
            // Processes skipped because they belong to the current user are subtracted from the
            // count, so the loop can end while those processes keep running. For example, 3
            // matches with 1 skipped gives 3 - 1 = 2 still to kill.
            while (System.Diagnostics.Process.GetProcessesByName(processName).Length - numNotKilled > 0)
            {
                // After 5 seconds of retries the loop stops and reports failure instead of
                // spinning on a process that will not die.
                if (stopWatch.GetElapsedTime().TotalSeconds > 5)
                {
                    anyFailedToKill = true;
                    break;
                }
                // The skip count is rebuilt on every pass because the process list is fetched
                // again each time.
                numNotKilled = 0;
                foreach (System.Diagnostics.Process process in System.Diagnostics.Process.GetProcessesByName(processName))
                {
                    if (killAllByNameMode == KillAllByNameMode.OnlyIfNotRunningAsCurrentUser)
                    {
                        // This is upper-cased so it can be compared with
                        // GetProcessDomainAndUsername, which returns DOMAIN\USER upper-cased. If
                        // the owner lookup fails it returns an empty string, which never matches,
                        // so that process is killed.
                        string currentUser = Environment.UserDomainName + "\\" + Environment.UserName;
                        currentUser = currentUser.ToUpper();
                        string processUserAndDomain = GetProcessDomainAndUsername(process.Id);
                        if (currentUser == processUserAndDomain)
                        {
                            numNotKilled += 1;
                            continue;
                        }
                    }

                    try
                    {
                        // A process can exit between listing and Kill, so a failure here is only
                        // logged. The outer loop checks again and retries until the 5-second
                        // limit.
                        process.Kill();
                    }
                    catch (Exception ex)
                    {
                        Logger.EnqueueVerboseText("Caught exception killing " + processName + ": " + ex.Message);
                    }
                }
            }
            if (anyFailedToKill)
                throw new Exception("Unable to kill all processes with name " + processName);
        }

        // Checks if a Process by name is running
        public static bool IsRunningByName(string processName)
        {
            if (Process.GetProcessesByName(processName).Length > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // Wrappers to call from other libraries
        public override void KillAllProcessesByName(string processName)
        {
            KillAllByName(processName, KillAllByNameMode.Always);
        }
        public override bool IsProcessRunningByName(string processName)
        {
            return IsRunningByName(processName);
        }

        // Start an interactive process with an optional end pattern and
        // specified number of occurrences of end pattern. 
        // outputWaitTimeMs is used to wait for output which has not yet returned. This can happen, especially with 
        // long outputs where garbage collection is run, so you need to wait a little while for the output to be collected
        public override ProcessOutput StartInteractiveProcess(string filename, string arguments = "", string workingDirectory = "", int outputWaitTimeMs = 100, string endPattern = "", int requiredEndPatternOccurrence = 1)
        {
            // Only one interactive session is allowed per instance. Reset would replace the stream
            // and process of the running session without closing them.
            if (interactiveProcessStream != null)
            {
                throw new Exception("Already running an interactive process");
            }

            Reset();

            // Output pattern that will end the command
            interactiveCommandEndPattern = endPattern;

            // Number of occurrences of the end pattern to receive before exiting
            interactiveCommandRequiredEndPatternOccurrence = requiredEndPatternOccurrence;
            interactiveCommandEndPatternOccurrence = 0;

            // Set up and start the process for interactive use
            Init(filename, arguments, workingDirectory, true);
            // This waits up to outputWaitTimeMs for the start-up output, or for the end pattern if
            // one is given, and returns whatever has been collected by then.
            CheckOutput(true, outputWaitTimeMs);
            return processOutput;
        }

        // Send to an already-started interactive process
        public override ProcessOutput SendInteractiveCommand(string command, int outputWaitTimeMs, string endPattern = "", int requiredEndPatternOccurrence = 1)
        {
            if (interactiveProcessStream == null)
            {
                throw new Exception("Interactive process needs to be started with StartInteractiveProcess()");
            }

            // Output pattern that will end the command
            interactiveCommandEndPattern = endPattern;

            // Number of occurrences of the end pattern to receive before exiting
            interactiveCommandRequiredEndPatternOccurrence = requiredEndPatternOccurrence;
            // The occurrence count restarts for each command, so matches from an earlier command
            // do not count toward this one.
            interactiveCommandEndPatternOccurrence = 0;

            // Clear output buffers
            ClearCurrentOutput();

            // Clear end signals left by an earlier command whose wait timed out
            outputWaitHandle.Reset();
            errorWaitHandle.Reset();

            // Send the command
            interactiveProcessStream.WriteLine(command);

            CheckOutput(true, outputWaitTimeMs);
            return processOutput;
        }

        // Retrieve output from interactive process
        public override ProcessOutput GetInteractiveOutput()
        {
            this.SetProcessOutputFromStringBuilders();
            this.processOutput.ElapsedTime = this.timer.GetElapsedTime();
            // An "Unhandled Exception:" text on standard error is treated as a crash. The session
            // is torn down before throwing, so a new interactive process can be started
            // afterwards.
            if (this.processOutput.StandardError.Contains("Unhandled Exception:"))
            {
                this.interactiveProcessStream.Close();
                this.interactiveProcessStream = null;
                this.KillProcess();
                throw new ProcessException(this.processOutput.StandardError, this.processOutput);
            }
            return this.processOutput;
        }



        // Returns true on DidNotTimeout
        public override bool WaitForPatternOnInteractiveOutput(string waitPattern, int timeoutMs)
        {
            // The pattern is set before waiting, so the output callbacks can match it. It is
            // cleared afterwards so later lines stop signalling. A match that arrives with no
            // waiter leaves the AutoResetEvent set, and the next wait then returns immediately.
            interactiveCommandWaitPattern = waitPattern;
            bool retVal = gotInteractiveCommandWaitPatternEvent.WaitOne(timeoutMs);
            interactiveCommandWaitPattern = "";
            return retVal;
        }

        // End an interactive process
        public override void EndInteractiveProcess()
        {
            if (interactiveProcessStream == null)
            {
                return;
            }

            // This lock is taken only here in the code shown, so it does not exclude the output
            // callbacks.
            System.Threading.Monitor.Enter(lockObject);
            try
            {
                interactiveProcessStream.Close();
                interactiveProcessStream = null;
                KillProcess();
                processOutput.ElapsedTime = timer.GetElapsedTime();
            }
            finally
            {
                System.Threading.Monitor.Exit(lockObject);

            }
        }

        // Start collecting output by default:
        private bool collectOutput = true;

        // Disable/enable collecting output.
        public override void SetOutputCollectionState(bool enabled, bool clearCurrentOutput = false)
        {
            collectOutput = enabled;
            if (clearCurrentOutput)
                ClearCurrentOutput();
        }

        // Clear current output
        public override void ClearCurrentOutput()
        {
            // The output callbacks lock these same builder objects, so clearing here cannot
            // interleave with an append.
            System.Threading.Monitor.Enter(sbOutput);
            try
            {
                sbOutput.Clear();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbOutput);
            }
            
            System.Threading.Monitor.Enter(sbError);
            try
            {
                sbError.Clear();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbError);
            }
        }

        // Return true if the process has not exited
        public override bool IsRunning()
        {
            // This is false for processes run to completion, because only interactive runs keep a
            // stream.
            return null != interactiveProcessStream && process.HasExited == false;
        }

        // Write command to file, execute it, and get the output
        // Output is buffered so there could be a delay between the command exiting and the output complete event
        // Wait a bit to make sure all the output has been buffered
        public override ProcessOutput RunProcessToCompletion(string filename, string arguments = "", int timeoutMs = int.MaxValue, string workingDirectory = "")
        {
            if (interactiveProcessStream != null)
            {
                throw new Exception("Already running an interactive process");
            }

            Reset();

            Logger.EnqueueCmdRspText("CMD >> " + filename + " " + arguments);

            // Set up and start the process for non-interactive use
            Init(filename, arguments, workingDirectory, false);

            StopWatch stopwatch = new StopWatch();

            // Will run until either the process exits or we reach the timeoutMs
            bool timeoutOccurred = !process.WaitForExit(timeoutMs);
            if (timeoutOccurred)
            {
                KillProcess();

                // The output collected up to the kill is attached to the exception so the caller
                // can see how far the tool got.
                SetProcessOutputFromStringBuilders();

                throw new ProcessException("Timeout while running process.  Timeout limit is " + timeoutMs.ToString() + " ms", this.processOutput);
            }

            // Whatever is left of the timeout budget bounds the wait for the buffered output to
            // drain. For example, with a 10000 ms timeout and 9400 ms spent, up to 600 ms remain,
            // split across both streams.
            int checkOutputWaitTime = timeoutMs - (int)stopwatch.GetElapsedTime().TotalMilliseconds;
            if (checkOutputWaitTime < 0)  // We don't want to wait more than the desired amount of time, even if that means missing outputs
                checkOutputWaitTime = 0;
            CheckOutput(false, checkOutputWaitTime);

            Logger.EnqueueCmdRspText("CMD << " + processOutput.StandardOutput + processOutput.StandardError);

            return processOutput;
        }

        private string interactiveCommandEndPattern = "";
        private string interactiveCommandWaitPattern = "";
        private int interactiveCommandRequiredEndPatternOccurrence;
        private int interactiveCommandEndPatternOccurrence;
        private AutoResetEvent gotInteractiveCommandWaitPatternEvent = new AutoResetEvent(false);

        private AutoResetEvent outputWaitHandle;
        private AutoResetEvent errorWaitHandle;
        private StringBuilder sbOutput;
        private StringBuilder sbError;

        private ProcessOutput processOutput;
        private StreamWriter interactiveProcessStream = null;
        private Process process;

        private StopWatch timer;

        private object lockObject = new object();

        // Resets object state before starting a new process
        private void Reset()
        {
            // Init replaces this process object, but it keeps KillProcess and IsRunning from
            // touching the previous process.
            process = new Process();

            outputWaitHandle = new AutoResetEvent(false);
            errorWaitHandle = new AutoResetEvent(false);
            sbOutput = new StringBuilder();
            sbError = new StringBuilder();
            processOutput = new ProcessOutput();

            interactiveProcessStream = null;

            // The timer is set only in Init, so reading elapsed time before a start would fail.
            timer = null;
        }

        private void Init(string filename, string arguments, string workingDirectory, bool redirectInput = false)
        {
            // Set up the basic attributes of the process
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.Arguments = arguments;
            startInfo.CreateNoWindow = true;
            startInfo.FileName = filename;
            startInfo.RedirectStandardError = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardInput = redirectInput;
            startInfo.UseShellExecute = false;

            // Set optional working directory
            if (workingDirectory != "")
            {
                startInfo.WorkingDirectory = workingDirectory;
            }

            // Set event handlers to collect output
            process = new Process();
            process.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
            process.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);

            // This count must be 0 before BeginOutputReadLine, or early lines could be counted
            // against an old total.
            interactiveCommandEndPatternOccurrence = 0;

            // Start the process
            process.StartInfo = startInfo;
            // The timer starts before Process.Start, so ElapsedTime includes the start-up cost.
            timer = new StopWatch();

            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                // A missing executable is detected by the text of the exception message, so this
                // depends on the message language.
                if (ex.Message.Contains("cannot find the file"))
                {
                    throw new Exception("Error running " + filename + ", the file cannot be found.  Does it exist, and is it in the path if needed?");
                }
                else
                {
                    throw;
                }
            }

            if(filename.Contains("powershell"))
            {
                Logger.EnqueueVerboseText(string.Format("powershell with argument {0}.", arguments));
            }

            if (filename == "adb.exe")
            {
                Logger.EnqueueSpecialLogText(string.Format("Started process {0} with PID of {1}", filename, process.Id.ToString()), "ADB", excludeFromOtherLogWindow: false);
            }
            else
            {
                Logger.EnqueueVerboseText(string.Format("Started process {0} with PID of {1}", filename, process.Id.ToString()));
            }
            

            // Begin async collection of output
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            // Save the output stream to send further commands later, on interactive processes
            if (redirectInput)
            {
                interactiveProcessStream = process.StandardInput;
            }
        }

        // Check if we're done processing the output of the process
        // Wait an initial amount of time to make sure the output from the process that has already finished
        //    has been completely buffered
        // outputWaitTimeMs is used to wait for output which has not yet returned. This can happen, especially with 
        //    long outputs where garbage collection is run, so you need to wait a little while for the output to be collected
        private void CheckOutput(bool interactive, int outputWaitTimeMs)
        {
            StopWatch stopWatch = new StopWatch();
            // Each wait handle is set either when its stream ends (a null line) or when the end
            // pattern reaches its required count. A timeout is not an error.
            outputWaitHandle.WaitOne(outputWaitTimeMs);

            // Both waits share one budget. For example, if stdout takes 70 ms of 100, stderr gets
            // 30 ms, and never less than 0.
            int subtractTime = outputWaitTimeMs;
            int errorWaitTimeMs = subtractTime - (int)stopWatch.GetElapsedTime().TotalMilliseconds;
            if (errorWaitTimeMs < 0)
            {
                errorWaitTimeMs = 0;
            }

            errorWaitHandle.WaitOne(errorWaitTimeMs);

            // Set ProcessOutput when all standard and error output has been received from the process
            System.Threading.Monitor.Enter(sbOutput);
            try
            {
                // Output is copied under the same lock the callbacks use, so a line is never half
                // appended.
                processOutput.StandardOutput = sbOutput.ToString();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbOutput);
            }

            System.Threading.Monitor.Enter(sbError);
            try
            {
                processOutput.StandardError = sbError.ToString();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbError);
            }
            processOutput.ElapsedTime = timer.GetElapsedTime();

            // If we threw an unhandled exception, throw an exception 
            if (processOutput.StandardError.Contains("Unhandled Exception:"))
            {
                if (interactive)
                {
                    interactiveProcessStream.Close();
                    interactiveProcessStream = null;
                    KillProcess();
                }
                throw new ProcessException(processOutput.StandardError, processOutput);
            }
        }

        // Collect process standard output
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null indicates end of output
            if (e.Data == null)
            {
                outputWaitHandle.Set();
                return;
            }
            // Blank lines are dropped. They never reach the buffers, the observers or the pattern
            // checks.
            if (e.Data == "")
            {
                return;
            }

            if (collectOutput)
            {
                System.Threading.Monitor.Enter(sbOutput);
                try
                {
                    sbOutput.AppendLine(e.Data);
                }
                finally
                {
                    System.Threading.Monitor.Exit(sbOutput);

                }
            }
            // Observers are notified even when collection is disabled, so live listeners still see
            // every line.
            standardOutputNotifier.NotifyObservers(e.Data + "\r\n");

            CheckForWaitAndEndPatterns(e.Data);
        }

        // Collect process error output
        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null indicates end of output
            if (e.Data == null)
            {
                errorWaitHandle.Set();
                return;
            }
            if (e.Data == "")
            {
                return;
            }

            if (collectOutput)
            {
                System.Threading.Monitor.Enter(sbError);
                try
                {
                    sbError.AppendLine(e.Data);
                }
                finally
                {
                    System.Threading.Monitor.Exit(sbError);

                }
            }

            standardErrorNotifier.NotifyObservers(e.Data + "\r\n");

            CheckForWaitAndEndPatterns(e.Data);
        }

        // If a caller is waiting for a pattern to happen on output, see if the last received line matches the pattern
        // If the command completion pattern has occurred, we're done, so end the dual wait handlers so that we can return
        private void CheckForWaitAndEndPatterns(string receivedLine)
        {
            // First off, check to see if any wait patterns have been received
            if (interactiveCommandWaitPattern != "" && Regex.Match(receivedLine, interactiveCommandWaitPattern).Success)
            {
                gotInteractiveCommandWaitPatternEvent.Set();
            }

            // Next off, see if an end pattern has been received
            if (interactiveCommandEndPattern != "" && Regex.Match(receivedLine, interactiveCommandEndPattern).Success)
            {
                interactiveCommandEndPatternOccurrence++;

                // Done if we've received the desired number of end occurrences
                if (interactiveCommandEndPatternOccurrence == interactiveCommandRequiredEndPatternOccurrence)
                {
                    // Both handles are released so CheckOutput returns immediately even though the
                    // streams are still open.
                    outputWaitHandle.Set();
                    errorWaitHandle.Set();
                }
            }
        }

        // Kill the running process
        private void KillProcess()
        {
            try
            {
                process.Kill();
            }
            catch (InvalidOperationException ex)
            {
                // Killing a process that has already exited is ignored. That case is recognised
                // only by the message text.
                if (false == ex.Message.Contains("has exited"))
                {
                    throw;
                }
            }
        }

        // Save accumulated output to strings
        private void SetProcessOutputFromStringBuilders()
        {
            System.Threading.Monitor.Enter(sbOutput);
            try
            {
                processOutput.StandardOutput = sbOutput.ToString();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbOutput);
            }

            System.Threading.Monitor.Enter(sbError);
            try
            {
                processOutput.StandardError = sbError.ToString();
            }
            finally
            {
                System.Threading.Monitor.Exit(sbError);
            }
        }

        // Return the user:domain of the supplied processId (win32)
        static private string GetProcessDomainAndUsername(int processId)
        {
            string retVal = "";
            try
            {
                ObjectQuery sq = new ObjectQuery
                    ("Select * from Win32_Process Where ProcessID = '" + processId + "'");

                //Execute the query
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(sq);
                // When WMI finds no such process, the result is an empty owner. The caller then
                // treats it as not belonging to the current user.
                if (searcher.Get().Count == 0)
                {
                    return "";
                }

                foreach (ManagementObject disk in searcher.Get())
                {
                    string[] propArgs = new string[2];
                    // GetOwner fills the array in place: index 0 is the user and index 1 is the
                    // domain. A null entry becomes an empty string.
                    disk.InvokeMethod("GetOwner", (object[])propArgs);
                    var user = propArgs[0];
                    if (user == null)
                        user = "";
                    var domain = propArgs[1];
                    if (domain == null)
                        domain = "";
                    retVal = domain + "\\" + user;
                    retVal = retVal.ToUpper();
                    // Want to do this only for the first (and should only be one) hit
                    return retVal;
                }
            }
            catch (Exception)
            {

            }
            return retVal;
            
        }
    }
}
