using System;
using System.Collections.Generic;
using System.Diagnostics;
using RALNOZA.QTMDotNetKernelInterface;
using RALNOZA.TILib.LibraryManager;
using RALNOZA.CYSAVO.ProcessUtility;

namespace RALNOZA.CTE.ProcessUtility
{
    /*
     * Purpose: This class can be used to spawn a process, and be able to redirect
     * stdout and stderr. You can wait for strings to show up or just wait till the
     * process exits, with a timeout value. 
     */
    [QTMTestClass()]
    public class ProcessUtil
    {
        const string dbgwindowName = "ProcessUtil";
        /// <summary>
        /// Shared by every spawned process: the output handlers of all running processes append
        /// here, and several methods reset it to empty, so text from different processes can mix.
        /// </summary>
        private string processStdOut;
        private string processStdErr;
        private int delayForWaitForProcessExit;
        private int delayForWaitStringSpawnProcess = 100;
        /// <summary>
        /// Per-process record kept for processes started without waiting for exit, keyed by
        /// executable file name, so InputToProcess can find them later.
        /// </summary>
        struct ProcInfo
        {
            public bool runningProcStartedAsyncReads;
            public Process runningProc;
        }
        /// <summary>
        /// Keyed by Path.GetFileName of the spawned file, so a second spawn of the same executable
        /// replaces the earlier entry and the earlier Process object is no longer reachable from
        /// here.
        /// </summary>
        Dictionary<string, ProcInfo> procList = new Dictionary<string, ProcInfo>();
        /// <summary>
        /// When true, SpawnProcess leaves the async reads running after it returns, so later output
        /// keeps appending to processStdOut for checkStdOut and InputToProcess.
        /// </summary>
        private bool turnOnAsyncReads;
        private int delayForAdbWaitDeviceState = 100;

        #region Test Method

        #region SetEventDelaysForProcessUtility
        /// <summary>
        /// Sets the global settings for accessing ProcessUtility
        /// </summary>
        /// <param name="delayForWaitForProcessExit">Time to be added after the process has responded or has exited in milliseconds</param>
        /// <param name="delayForWaitStringSpawnProcess">Time to sleep for in millisec in between when back-ground is checking for the required/missing response</param>
        /// <param name="delayForAdbWaitDeviceState">Time to sleep for in millisecond when doing adb-wait-for-device-state is being ran in back-ground</param>
        /// <param name="turnOnAsyncReads">true if want to leave the async read on. You need to use this if you need to background different commands to the shell and need to be able to send and receive responses from them at anytime</param>
        /// <returns>true/false</returns>
        /// <remarks><para>Sets the global settings for accessing ProcessUtility.
        /// 
        /// You can assume all the times are in milliseconds
        /// </para>
        /// </remarks>
        /// <example>
        /// <code>bool passFail (TestResult.Pass or TestResult.Fail) = SpawnProcesUtility.SetGlobalSettingsForProcessUtility(1000,0,0,false);</code>
        /// <para></para>
        /// <para>Returns Pass if delayForWaitForProcessExit was successfully set</para>
        /// </example>
        [QTMTest()]
        [QTMParameter(ArgumentName = "delayForWaitForProcessExit",
        Description = "Amount of time to wait after process exits to gather all messages",
        UnitOfMeasure = "ms", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "turnOnAsyncReads",
            Description = "Set Global settings for process utility", DefaultValue = "false")]
        [QTMParameter(ArgumentName = "delayForWaitStringSpawnProcess",
            Description = "Amount of time to wait between each loop to check for wait string",
            UnitOfMeasure = "ms", DefaultValue = "100")]
        [QTMParameter(ArgumentName = "delayForAdbWaitDeviceState",
            Description = "Amount of time to wait between adb get-state",
            UnitOfMeasure = "ms", DefaultValue = "100")]
        public bool SetGlobalSettingsForProcessUtility(int delayForWaitStringSpawnProcess, int delayForWaitForProcessExit, int delayForAdbWaitDeviceState, bool turnOnAsyncReads)
        {
            try
            {
                this.delayForAdbWaitDeviceState = delayForAdbWaitDeviceState;
                this.delayForWaitForProcessExit = delayForWaitForProcessExit;
                this.delayForWaitStringSpawnProcess = delayForWaitStringSpawnProcess;
                this.turnOnAsyncReads = turnOnAsyncReads;
                return true;
            }
            catch (Exception x)
            {
                LogMessage("SetDelaysForProcessUtility: " + x.Message);
                return false;
            }
        }
        #endregion
        #region Input To Process
        /// <summary>
        /// Sends input to a running background process
        /// </summary>
        /// <param name="input">String to be input into the process window, pressing enter is added by the function</param>
        /// <param name="processName">Process name to send input to e.g. adb</param>
        /// <returns>true/false</returns>
        /// <remarks><para>Sends command to popen process. This is typically for the shell . With commands like adb or fastboot shell or something to that nature.
        /// </para>
        /// <para>You need to set turnOnAsyncReads to true using SetGlobalSettingsProcessUtility if you plan on using this test as it will need to leave async reads turned on</para>
        /// </remarks>
        /// <example>
        /// <code>bool passFail (TestResult.Pass or TestResult.Fail) = SpawnProcesUtility.InputToProcess("ls -l", "adb");</code>
        /// <para></para>
        /// <para>Returns Pass if the input was sent to the process</para>
        /// </example>
        public bool InputToProcess(string input, string processName)
        {
            try
            {
                string cmdStr = input;
                // Clearing here means checkStdOut afterwards only sees output that arrives after
                // this input was written.
                processStdOut = "";
                if (!procList.ContainsKey(processName))
                {
                    throw new Exception("Error: process name: " + processName + " does not exist");
                }
                procList[processName].runningProc.StandardInput.WriteLine(cmdStr);
                // BeginOutputReadLine may be called only once per process; calling it again
                // throws, so the flag records that reads were started here.
                if (!procList[processName].runningProcStartedAsyncReads)
                {
                    // ProcInfo is a struct and the dictionary indexer returns a copy, so the flag
                    // cannot be set in place; a new value is built and stored back.
                    ProcInfo tempProcInfo = new ProcInfo();
                    tempProcInfo.runningProc = procList[processName].runningProc;
                    tempProcInfo.runningProcStartedAsyncReads = true;
                    procList[processName].runningProc.BeginOutputReadLine();
                    procList[processName] = tempProcInfo;
                }

            }
            catch (Exception ex)
            {
                LogError("Exception " + ex.Source + " : " + ex.Message);
                return false;
            }
            return true;
        }
        #endregion
        #region checkStdOut
        /// <summary>
        /// Checks for pass and fail strings on standard output
        /// </summary>
        /// <param name="passStr">Pass string to look for</param>
        /// <param name="errorStr">Error string to look for</param>
        /// <param name="timeoutSec">Time to wait to look for strings</param>
        /// <returns>true/false</returns>
        /// <remarks><para>Checks for pass and fail strings on standard output
        /// You need to set turnOnAsyncReads to true using SetGlobalSettingsProcessUtility if you plan on using this test as it will need to leave async reads turned on
        /// </para>
        /// </remarks>
        /// <example>
        /// <code>bool passFail (TestResult.Pass or TestResult.Fail) = SpawnProcesUtility.checkStdOut("DEVICE", "ERROR", 20);</code>
        /// <para></para>
        /// <para>Returns Pass if successfully find the DEVICE string within 20 seconds</para>
        /// </example>
        public bool checkStdOut(string passStr, string errorStr, int timeoutSec)
        {
            try
            {
                // The loop sleeps 100 ms per pass, so ten passes make a second; a timeoutSec of 20
                // gives 200 passes, about 20 seconds. Zero or a negative value times out on the
                // first pass.
                int tick = timeoutSec * 10;

                // With an empty passStr or errorStr, Contains is always true and the loop exits at
                // once.
                while (!processStdOut.Contains(passStr) && !processStdOut.Contains(errorStr))
                {
                    tick--;
                    if (tick <= 0)
                    {
                        throw new Exception("checkStdOut(): timeed out waiting for response");
                    }
                    System.Threading.Thread.Sleep(100);
                }
                // The pass string is checked first, so output holding both strings counts as a
                // pass.
                if (processStdOut.Contains(passStr))
                {
                    processStdOut = "";
                    return true;
                }
                if (processStdOut.Contains(errorStr))
                {
                    LogError("Resonse: " + processStdOut + " contains: " + errorStr);
                    processStdOut = "";
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogError("Exception " + ex.Source + " : " + ex.Message);
                return false;
            }
            return true;
        }
        #endregion

        #region SpawnProcess
        /// <summary>
        /// Spawns a process on operating system
        /// </summary>
        /// <param name="fileName">File to be executed, file has to be at the directory specified unless its in the windows path</param>
        /// <param name="directory">Directory to execute the filename from</param>
        /// <param name="arguments">Arguments to the filename</param>
        /// <param name="waitForString">Enable/disable to look for a string on stdout and stderr - a specified with checkStdErr</param>
        /// <param name="waitString">String that the process needs to wait for</param>
        /// <param name="failString">Fail string that would fail the process if its found</param>
        /// <param name="timeOutSeconds">Time out to wait for when WaitForString or WaitForProcessToExit is set to true</param>
        /// <param name="checkStdErr">Look for waitString and failString on stdErr as well as stdOut</param>
        /// <param name="waitForProcessToExit">Wait for process to Exit</param>
        /// <param name="stdOutput">Standard Output produced by executed process</param>
        /// <param name="stdError">Standard Error produced by executed process</param>
        /// <param name="errorMsg">Error Message</param>
        /// <returns>true/false</returns>
        /// <remarks><para>Spawns a process on operating system
        /// </para>
        /// </remarks>
        [QTMTest()]
        [QTMParameter(ArgumentName = "fileName",
        Description = "Filename to be executed")]
        [QTMParameter(ArgumentName = "directory",
        Description = "Working directory to launch the process")]
        [QTMParameter(ArgumentName = "arguments",
        Description = "Arguments for the process being launched")]
        [QTMParameter(ArgumentName = "waitForString",
        Description = "Enable/disable to look for a string on output")]
        [QTMParameter(ArgumentName = "waitString",
        Description = "String that Spawn process needs to wait for")]
        [QTMParameter(ArgumentName = "failString",
        Description = "Comma separated list of strings to be checked on stdOut and stdErr for error")]
        [QTMParameter(ArgumentName = "timeOutSeconds",
        Description = "Time out in seconds",
        DefaultValue = "5")]
        [QTMParameter(ArgumentName = "checkStdErr",
        Description = "Enable/disable check standard error")]
        [QTMParameter(ArgumentName = "waitForProcessToExit",
        Description = "Enable/disable Wait for process to Exit")]
        [QTMParameter(ArgumentName = "stdOutput",
        Description = "Standard Output from process")]
        [QTMParameter(ArgumentName = "stdError",
        Description = "Standard Error from process")]
        [QTMParameter(ArgumentName = "errorMsg",
        Description = "Error message")]
        public bool SpawnProcess(
        string fileName,
        string directory,
        string arguments,
        bool waitForString,
        string waitString,
        string failString,
        long timeOutSeconds,
        bool checkStdErr,
        bool waitForProcessToExit,
        out string stdOutput,
        out string stdError,
        out string errorMsg
            )
        {

            stdOutput = "";
            stdError = "";
            errorMsg = "";
            Process backgroundProcess = new Process();
            bool retVal = false;
            bool backgrounProcInitOnceReadsStarted = false;
            try
            {
                //1. do cleanup to make sure flags are in the proper state
                processStdOut = "";
                processStdErr = "";


                //2. register evnet handlers
                backgroundProcess.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                backgroundProcess.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
                backgroundProcess.Exited += new EventHandler(process_Exited);

                //3. kick start the process - takes arguments and passes to the process
                KickStartProcess(fileName, directory, arguments, backgroundProcess);

                //store the information of the started process
                if (!waitForProcessToExit)
                {
                    ProcInfo tempProcInfo = new ProcInfo();
                    tempProcInfo.runningProc = backgroundProcess;
                    tempProcInfo.runningProcStartedAsyncReads = turnOnAsyncReads;
                    String key = System.IO.Path.GetFileName(fileName);
                    if (!procList.ContainsKey(key))
                    {
                        procList.Add(key, tempProcInfo);
                    }
                    else
                    {
                        procList[key] = tempProcInfo;
                    }
                }

                //4. start executing asynchronously the output read - either on finish or kill
                backgroundProcess.BeginOutputReadLine();
                // Stderr is redirected and read for every process, but it is only searched when
                // checkStdErr is set.
                backgroundProcess.BeginErrorReadLine();
                // Lets the finally block cancel the reads only when they were really started,
                // since CancelOutputRead on a process without async reads throws.
                backgrounProcInitOnceReadsStarted = true; // added so that we can cancel async reads if we initialize output then exit if exception occurs
                //5. Wait for wait string to return with timeout
                Stopwatch sw = new Stopwatch();
                sw.Start();
                bool waitStrFound = false;
                if (waitForString)
                {
                    // An empty failString splits into a single empty entry, which
                    // CheckForWaitAndFailString treats as "no fail strings".
                    String[] failStrings = failString.Split(',');
                    // Set once the process has exited: the parameterless wait also waits for the
                    // redirected output to end.
                    System.Threading.Tasks.Task outputEnded = null;
                    while (!waitStrFound)
                    {
                        // Taken before the check below, so once it is set the check has seen all
                        // of the output.
                        bool outputDone = outputEnded != null && outputEnded.IsCompleted;
                        //The following will check current strings already buffered in stdOut
                        CheckForWaitAndFailString(processStdOut, waitString, failStrings, ref waitStrFound);
                        if (checkStdErr)
                        {
                            CheckForWaitAndFailString(processStdErr, waitString, failStrings, ref waitStrFound);
                        }
                        LogMessage("Elapsed time: " + sw.ElapsedMilliseconds + "ms");
                        // The loop also ends when the process has exited and its output has
                        // ended, since no more output will come.
                        if (sw.Elapsed.TotalSeconds > timeOutSeconds || outputDone)
                        {
                            break;
                        }
                        if (outputEnded == null && backgroundProcess.HasExited)
                        {
                            outputEnded = System.Threading.Tasks.Task.Run(() => backgroundProcess.WaitForExit());
                        }
                        //look for a stop requested by the qtm
                        CheckQTMStopOrAbort();
                        if (outputEnded != null)
                            outputEnded.Wait(delayForWaitStringSpawnProcess);
                        else
                            System.Threading.Thread.Sleep(delayForWaitStringSpawnProcess);
                    }
                }
                if (waitForString && !waitStrFound)
                {
                    throw new ProcessUtilException("SpawnProcess wait string not found in timeout period");
                }

                //waitForProcessToExist	After the wait string is found wait for process to exit
                if (waitForProcessToExit)
                {
                    LogMessage("Elapsed time: " + sw.ElapsedMilliseconds + "ms");
                    //look for a stop requested by the qtm
                    CheckQTMStopOrAbort();
                    // Waits only for what is left of the shared timeout, already used partly by
                    // the wait-string phase. If that phase went past the timeout the value is
                    // negative; -1 means wait forever and other negatives throw.
                    backgroundProcess.WaitForExit((int)(timeOutSeconds * 1000 - sw.ElapsedMilliseconds));
                    //if it didnt exit in the timeout then error

                    if (!backgroundProcess.HasExited)
                    {
                        throw new ProcessUtilException("Timed out the process never exited within timeout period");
                    }
                    // The process has exited: wait, for what is left of the timeout, for the
                    // redirected output to end.
                    System.Threading.Tasks.Task.Run(() => backgroundProcess.WaitForExit()).Wait(Math.Max(0, (int)(timeOutSeconds * 1000 - sw.ElapsedMilliseconds)));
                    //If the process exited, we need to make sure that we have got the complete response. We will add delay for this as feadback was that even if the process is exited, the output may be still pending to be received.
                    System.Threading.Thread.Sleep(delayForWaitForProcessExit);
                }
                sw.Stop();
                retVal = true;
            }
            catch (Exception ex)
            {
                //set the flag to indicate failure
                LogError("Exception " + ex.Source + " : " + ex.Message);
                errorMsg = "Exception " + ex.Source + " : " + ex.Message;
                retVal = false;

            }
            finally
            {
                // Runs on success and failure alike, so the caller always gets whatever output was
                // gathered, even after a timeout or a fail-string hit.
                stdOutput = processStdOut;
                stdError = processStdErr;
                try
                {
                    // With turnOnAsyncReads set the reads stay active so later input and checks
                    // still see output; otherwise they are cancelled so this process stops writing
                    // to the shared buffers.
                    if ((backgrounProcInitOnceReadsStarted) && (!turnOnAsyncReads))
                    {
                        backgroundProcess.CancelOutputRead();
                        backgroundProcess.CancelErrorRead();
                    }
                }
                catch (Exception ex)
                {
                    LogError("Exception " + ex.Source + " : " + ex.Message);
                    errorMsg = "Exception " + ex.Source + " : " + ex.Message;
                }
            }
            return retVal;
        }
        #endregion

        #region killProcess
        /// <summary>
        /// Kills the process
        /// </summary>
        /// <param name="processName">Process name to be killed</param>
        /// <param name="errorMsg">Error Message</param>
        /// <returns>true/false</returns>
        /// <remarks><para>Kills all processes with the given name on operating system
        /// </para>
        /// </remarks>
        /// <example>
        /// <code>bool passFail (TestResult.Pass or TestResult.Fail) = SpawnProcesUtility.KillProcess("adb");</code>
        /// <para></para>
        /// <para>Sets return value to pass if killed "adb" process</para>
        /// </example>
        [QTMTest()]
        [QTMParameter(ArgumentName = "processName",
        Description = "Process name to be killed")]
        [QTMParameter(ArgumentName = "errorMsg",
        Description = "Error message")]
        public bool KillProcess(string processName, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Process[] processesToDie;
                // Matches by name without the ".exe" extension and kills every instance, including
                // ones not started by this class; no instances still returns true.
                processesToDie = Process.GetProcessesByName(processName);
                foreach (Process processToEnd in processesToDie)
                {
                    LogMessage("Process ID = " + processToEnd.Id.ToString());
                    processToEnd.Kill();
                }
                return true;
            }
            catch (Exception x)
            {
                LogError(("Exception " + x.Source + " : " + x.Message));
                errorMsg = "Exception " + x.Source + " : " + x.Message;
                return false;
            }
        }
        #endregion
        #endregion
        #region AdbWaitForDeviceState
        /// <summary>
        /// Waits until adb reports the device state
        /// </summary>
        /// <param name="timeoutSec">Time out to wait to detect that phone is plugged in</param>
        /// <param name="errorMsg">Error Message</param>
        /// <returns>true/false</returns>
        /// <remarks><para>This test will do adb get-state until device comes up with a device -> shell from bootloader -> adb or adb root (because file system is reset to normal mode)
        /// </para>
        /// </remarks>
        [QTMTest()]
        public bool AdbWaitForDeviceState(int timeoutSec, out string errorMsg)
        {
            errorMsg = "";
            try
            {
                Process adbGetStateProc = new Process();
                string tf = "";
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // Repeats adb get-state until its first stdout line is exactly "device"; any other
                // state, or no output at all, means another pass.
                while (tf != "device")
                {
                    // The same Process object is started again on each pass with a fresh
                    // StartInfo.
                    KickStartProcess("adb", "", "get-state", adbGetStateProc);
                    LogMessage(adbGetStateProc.StartInfo.FileName + " " + adbGetStateProc.StartInfo.Arguments);
                    // Waiting for exit before reading stdout is safe here because get-state prints
                    // only one short line, far too little to fill the pipe buffer.
                    adbGetStateProc.WaitForExit();
                    System.IO.StreamReader standardOutput = adbGetStateProc.StandardOutput;
                    tf = standardOutput.ReadLine();
                    if (tf == null)
                    {
                        tf = "";
                    }
                    LogMessage(tf);
                    LogMessage("Elapsed time: " + sw.ElapsedMilliseconds + "ms");
                    // The timeout is only checked after a get-state call returns, so a hanging adb
                    // call can hold the loop past timeoutSec.
                    if (sw.Elapsed.TotalSeconds > timeoutSec)
                    {
                        LogError("Timeout occured");
                        return false;
                    }
                    CheckQTMStopOrAbort();
                    System.Threading.Thread.Sleep(delayForAdbWaitDeviceState);
                }
                sw.Stop();

                return true;
            }
            catch (Exception x)
            {
                LogError("Exception " + x.Source + " : " + x.Message);
                errorMsg = "Exception " + x.Source + " : " + x.Message;
                return false;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Replaces each $name$ pair with the value of that global variable, e.g. "-s $SERIAL$"
        /// becomes "-s " plus the value of SERIAL. A missing variable throws; a single unpaired '$'
        /// ends the search and is left as it is.
        /// </summary>
        private string TranslateGlobals(string cmdStr)
        {
            int start, end;
            string key;
            string rcmdStr = cmdStr;
            //search for pairs of '$'
            while ((start = rcmdStr.IndexOf('$')) >= 0)
            {
                end = rcmdStr.IndexOf('$', start + 1);
                if (end >= 0)
                {
                    //pull out key
                    key = rcmdStr.Substring(start + 1, end - start - 1);
                    //lookup key
                    string value;
                    if (!GlobalVariable.GetGlobalVariable(key, out value))
                    {
                        throw new ProcessUtilException("Failed to get global variable:" + key);
                    }
                    //translate
                    key = "$" + key + "$";
                    // Replace swaps every occurrence of the same $key$, so later passes never meet
                    // it again. A value that itself holds a '$' would be read again on the next
                    // pass.
                    rcmdStr = rcmdStr.Replace(key, value);
                }
                else
                {
                    break;
                }
            }
            return rcmdStr;
        }


        private void CheckForWaitAndFailString(string input, string waitString, string[] failStrings, ref bool found)
        {
            if (input.Contains(waitString))
            {
                found = true;
            }
            // A failStrings array holding only an empty first entry is how "no fail strings" is
            // passed in; without this check Contains("") would always match and throw.
            if ((failStrings.Length >= 1) && (failStrings[0].CompareTo("") != 0))
            {
                foreach (String failStr in failStrings)
                {
                    if (input.Contains(failStr))
                    {
                        throw new ProcessUtilException("Found failString " + failStr);
                    }
                }
            }
        }

        //When asynchronous reads are turned on these events will fire on reset lines    

        #region Error Data Event
        void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                // Null Data marks the end of the stream, so it is skipped rather than appended.
                if (e.Data != null)
                {
                    //store output in processStdErr
                    processStdErr += e.Data + "\r\n";
                    String procNameAndArg = ((Process)sender).StartInfo.FileName + "  " + ((Process)sender).StartInfo.Arguments;
                    LogMessage(dbgwindowName, procNameAndArg + " : " + e.Data);
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }
        #endregion

        #region Standard Output Event
        void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    //store output in processStdOut
                    processStdOut += e.Data + "\r\n";
                    String procNameAndArg = ((Process)sender).StartInfo.FileName + " " + ((Process)sender).StartInfo.Arguments;
                    LogMessage(dbgwindowName, procNameAndArg + " : " + e.Data);
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }
        #endregion

        #region Exited
        void process_Exited(object sender, EventArgs e)
        {
            try
            {
                String procNameAndArg = ((Process)sender).StartInfo.FileName + " " + ((Process)sender).StartInfo.Arguments;
                LogMessage(dbgwindowName, procNameAndArg + " : ****************************************");
                LogMessage(dbgwindowName, procNameAndArg + " : exited");
                LogMessage(dbgwindowName, procNameAndArg + " : ****************************************");
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }
        #endregion
        private void KickStartProcess(string fileName, string directory, string arguments, Process process)
        {
            process.StartInfo = new ProcessStartInfo();
            // Events are off, so the Exited handler attached in SpawnProcess never fires for
            // processes started here.
            process.EnableRaisingEvents = false;

            process.StartInfo.FileName = fileName;
            process.StartInfo.Arguments = TranslateGlobals(arguments);
            LogMessage(process.StartInfo.FileName + " " + process.StartInfo.Arguments);
            if (directory != null)
            {
                process.StartInfo.WorkingDirectory = directory;
            }
            // UseShellExecute must be false for the stream redirections below to be allowed.
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.ErrorDialog = false;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            // Stdin is always redirected so InputToProcess can write to any process left running.
            process.StartInfo.RedirectStandardInput = true;
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.CreateNoWindow = true;
            process.Start();
        }
        private void LogMessage(string msg)
        {
            DebugMessage.Write(dbgwindowName, msg);
        }
        private void LogMessage(string windowName, string msg)
        {
            DebugMessage.Write(windowName, msg);
        }
        private void LogError(string msg)
        {
            DebugMessage.Write("Error", msg);
        }

        private void CheckQTMStopOrAbort()
        {
            // Lets the QTM stop or abort request end the wait loops through the normal exception
            // path.
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new ProcessUtilException("Test Stopped or Aborted by User");
            }
        }
        #endregion
    }
}
