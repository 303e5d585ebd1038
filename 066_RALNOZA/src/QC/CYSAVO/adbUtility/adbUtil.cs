using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using RALNOZA.QTMDotNetKernelInterface;
using QC.CYSAVO.QSPRWCNUtility;
using RALNOZA.CYSAVO.adbUtility;

namespace QC.CYSAVO.adbUtility
{
    [QTMTestClass]
    public class adbUtil
    {
        #region Variables

        /// <summary>
        /// Poll interval for the wait/fail string loop in SendadbCommand. These fields keep their
        /// initial values until SetGlobalSettingsForadbUtility runs.
        /// </summary>
        private int delayForWaitStringSpawnProcess = 500;
        private int delayForAdbWaitDeviceState     = 500;
        private bool RedirectStandardOutput        = true;
        private bool RedirectStandardError         = true;
        private const string dbgwindowName         = "adbUtil";
        /// <summary>
        /// Captured output of the current adb process. It is reset per device and appended to from
        /// the read callbacks, so it only holds the last device's output.
        /// </summary>
        private string processStdOut;
        private string processStdErr;
        private ProcessWindowStyle WindowStyle     = ProcessWindowStyle.Hidden;
        
        // config variables
        private int delayForWaitForProcessExit;
        private bool turnOnAsyncReads;
        /// <summary>
        /// Left false unless settings are applied. Redirecting streams requires UseShellExecute to
        /// be false, so it must stay false.
        /// </summary>
        private bool UseShellExecute;
        private bool CreateWindow;

        #endregion

        /// <summary>
        /// Only a parent grouping for the string-check parameters of SendadbCommand. The value is
        /// never stored or read.
        /// </summary>
        [QTMParameter(ArgumentName = "responseStringValidation", TestList = "SendadbCommand")]
        public string responseStringValidation
        {
            get
            {
                return "";
            }
            set
            {
            }
        }

        /// <summary>
        /// This test lets the user modify parameters related to the process that will be used to invoke adb commands. Defaults are applied when this test is not run
        /// </summary>
        /// <param name="delayForWaitForProcessExit">Amount of time to wait after process exits to gather all messages [ms] (default: 0)</param>
        /// <param name="delayForAdbWaitDeviceState">Amount of time to wait between adb get-state [ms] (default: 500)</param>
        /// <param name="turnOnAsyncReads">Keeps the stream open even after the test has finished. (default: False)</param>
        /// <param name="createWindow">Shows or hides the console window. AsyncReads will be turned ON when this is enabled (default: False)</param>
        /// <returns>True if success false if failed</returns>
        [QTMTest(Description = "This test lets the user modify parameters related to the process that will be used to invoke adb commands. Defaults are applied when this test is not run")]
        [QTMParameter(ArgumentName = "delayForWaitForProcessExit", Description = "Amount of time to wait after process exits to gather all messages", UnitOfMeasure = "ms", DefaultValue = "0")]
        [QTMParameter(ArgumentName = "delayForWaitStringSpawnProcess", Description = "Amount of time to wait between each loop to check for wait string", UnitOfMeasure = "ms", DefaultValue = "500")]
        [QTMParameter(ArgumentName = "delayForAdbWaitDeviceState", Description = "Amount of time to wait between adb get-state", UnitOfMeasure = "ms", DefaultValue = "500")]
        [QTMParameter(ArgumentName = "turnOnAsyncReads", Description = "Keeps the stream open even after the test has finished.", DefaultValue = "False")]
        [QTMParameter(ArgumentName = "createWindow", Description = "Shows or hides the console window. AsyncReads will be turned ON when this is enabled", DefaultValue = "False")]
        public bool SetGlobalSettingsForadbUtility(int delayForWaitStringSpawnProcess, 
                                                    int delayForWaitForProcessExit, 
                                                    int delayForAdbWaitDeviceState,
                                                    bool turnOnAsyncReads,
                                                    bool createWindow)
        {
            try
            {
                this.delayForAdbWaitDeviceState     = delayForAdbWaitDeviceState;
                this.delayForWaitForProcessExit     = delayForWaitForProcessExit;
                this.delayForWaitStringSpawnProcess = delayForWaitStringSpawnProcess;
                // Redirection is forced on because SendadbCommand only starts async reads when
                // both streams are redirected, and adbWaitForDeviceState reads StandardOutput
                // directly.
                RedirectStandardOutput              = true;
                RedirectStandardError               = true;
                CreateWindow                        = createWindow;
                this.turnOnAsyncReads               = turnOnAsyncReads;

                // asyncreads have to be turned on if a window is created
                if (CreateWindow) 
                {
                    this.turnOnAsyncReads = true;
                }

                // Forced off because stream redirection is not allowed with shell execute.
                UseShellExecute                     = false;
                WindowStyle                         = ProcessWindowStyle.Hidden;
                return true;
            }
            catch (Exception e)
            {
                LogMessage("SetDelaysForProcessUtility: " + e.Message);
                return false;
            }
        }

        /// <summary>
        /// This test lets the user send an adb command to one or more than one adb devices.
        /// A single device ID or a comma separated string can be specified for multiple devices. 
        /// Can be left blank if only one device is online
        /// </summary>
        /// <param name="deviceId">Specify the device id/string for the device. A single device ID or a comma separated list can be specified. Can be left blank if only one device is online (default: "")</param>
        /// <param name="arguments">Argument for the adb command (default: "root")</param>
        /// <param name="waitString">String that adb process needs to wait for. Case insensitive</param>
        /// <param name="enableWaitStringCheck">Enable/disable to wait for a string on output. Waits until 'timeOutSeconds' for the 'waitString' (default: "False)</param>
        /// <param name="enableFailStringCheck">Enable/disable to check for a fail string on output (default: True)</param>
        /// <param name="failString">Comma separated list of strings to be checked on stdOut and stdErr for error. Case insensitive (default: "error")</param>
        /// <param name="timeOutSeconds">Time out in seconds (default: 5)</param>
        /// <param name="checkStdErrStream">Enable/disable check standard error (default: True)</param>
        /// <param name="waitForProcessToExit">Enable/disable Wait for process to Exit. Keep this disabled for 'ftm daemon' type commands where the console does not return back to prompt (default: True)</param>
        /// <param name="waitForProcessToExitTimeout">Wait for Process To exit Time out in seconds (default: 5)</param>
        /// <param name="waitTillDeviceOnlineBeforeExit">Enable/disable Wait for the device to be online before exiting. Useful for 'reboot' or 'root' type commands where phone or adb server is restarted and you want to wait until the device is online and accessible again (default: True)</param>
        /// <param name="checkDeviceStateTimeoutSecs">Wait for device timeout in secs after sending the adb command (default: 60)</param>
        /// <param name="stdOutput">Standard Output from process</param>
        /// <param name="stdError">Standard Error from process</param>
        /// <param name="errorMsg">Error message</param>
        /// <returns>True if success false if failed</returns>
        [QTMTest(Description = "This test lets the user send an adb command to one or more than one adb devices. A single device ID or a comma separated string can be specified for multiple devices. Can be left blank if only one device is online")]
        [QTMParameter(ArgumentName = "deviceId", Description = "Specify the device id/string for the device. A single device ID or a comma separated list can be specified. Can be left blank if only one device is online", DefaultValue = "")]
        [QTMParameter(ArgumentName = "arguments", Description = "Argument for the adb command", DefaultValue = "root")]
        [QTMParameter(ArgumentName = "enableWaitStringCheck", ParentName = "responseStringValidation", Description = "Enable/disable to wait for a string on output. Waits until 'timeOutSeconds' for the 'waitString'", DefaultValue = "False")]
        [QTMParameter(ArgumentName = "enableFailStringCheck", ParentName = "responseStringValidation", Description = "Enable/disable to check for a fail string on output", DefaultValue = "True")]
        [QTMParameter(ArgumentName = "waitString", ParentName = "responseStringValidation", Description = "String that adb process needs to wait for. Case insensitive")]
        [QTMParameter(ArgumentName = "failString", ParentName = "responseStringValidation", Description = "Comma separated list of strings to be checked on stdOut and stdErr for error. Case insensitive", DefaultValue = "error")]
        [QTMParameter(ArgumentName = "timeOutSeconds", ParentName = "responseStringValidation", Description = "Time out in seconds", DefaultValue = "5")]
        [QTMParameter(ArgumentName = "checkStdErrStream", ParentName = "responseStringValidation", Description = "Enable/disable check standard error", DefaultValue = "True")]
        [QTMParameter(ArgumentName = "waitForProcessToExit", Description = "Enable/disable Wait for process to Exit. Keep this disabled for 'ftm daemon' type commands where the console does not return back to prompt", DefaultValue = "True")]
        [QTMParameter(ArgumentName = "waitForProcessToExitTimeout", ParentName = "waitForProcessToExit", Description = "Wait for Process To exit Time out in seconds", DefaultValue = "5")]
        [QTMParameter(ArgumentName = "waitTillDeviceOnlineBeforeExit", Description = "Enable/disable Wait for the device to be online before exiting. Useful for 'reboot' or 'root' type commands where phone or adb server is restarted and you want to wait until the device is online and accessible again", DefaultValue = "True")]
        [QTMParameter(ArgumentName = "checkDeviceStateTimeoutSecs", ParentName = "waitTillDeviceOnlineBeforeExit", Description = "WaitForDevice timeout in secs after sending the adb command", DefaultValue = "60")]
        [QTMParameter(ArgumentName = "stdOutput"       , Description = "Standard Output from process")]
        [QTMParameter(ArgumentName = "stdError"        , Description = "Standard Error from process")]
        [QTMParameter(ArgumentName = "errorMsg"        , Description = "Error message")]
        public bool SendadbCommand(string deviceId, 
                                    string arguments,                                    
                                    bool enableWaitStringCheck,
                                    bool enableFailStringCheck,
                                    string waitString,
                                    string failString,
                                    long timeOutSeconds,
                                    bool checkStdErrStream,
                                    bool waitForProcessToExit,
                                    long waitForProcessToExitTimeout,                                    
                                    bool waitTillDeviceOnlineBeforeExit,
                                    int checkDeviceStateTimeoutSecs,
                                    out string stdOutput, 
                                    out string stdError, 
                                    out string errorMsg)
        {
            stdOutput = "";
            stdError  = "";
            errorMsg  = "";

            try
            {
                // An empty deviceId gives one empty entry, so the loop runs once and the command
                // is sent without "-s".
                string[] deviceIdList = deviceId.Split(',');
                foreach (string B_deviceId in deviceIdList)
                {
                    // A new Process per device, so event handlers and stream reads from one device
                    // never carry over to the next.
                    Process process       = new Process();
                    bool AreAsyncReadsOn  = false;

                    try
                    {
                        LogMessage(Environment.NewLine + "####################");
                        LogMessage("Sending adb command to device " + B_deviceId + " ...");

                        // initialise process reads.
                        processStdOut      = "";
                        processStdErr      = "";
                        
                        // handle to delegates to get information from process
                        process.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
                        process.ErrorDataReceived  += new DataReceivedEventHandler(process_ErrorDataReceived);
                        process.Exited             += new EventHandler(process_Exited);

                        // kickstart process with given arguments
                        if(B_deviceId  != "")
                        {
                            KickStartProcess("adb", "", "-s " + B_deviceId + " " + arguments, process);
                        }
                        else
                        {
                            KickStartProcess("adb", "", arguments, process);
                        }

                        // begin output and error read lines
                        if (RedirectStandardOutput && RedirectStandardError)
                        {
                            process.BeginOutputReadLine();

                            // Stderr is read for every device, so its pipe never fills, but it is
                            // only searched when checkStdErrStream is set.
                            process.BeginErrorReadLine();

                            // mark asyncreads as on
                            AreAsyncReadsOn = true;
                        }

                        //start stopwatch
                        Stopwatch sw  = new Stopwatch();
                        sw.Start();

                        // process output and checking for success strings
                        bool waitStringFound = false;

                        // error check
                        if (!enableWaitStringCheck)
                        {
                            waitString = "";
                        }
                        else
                        {
                            // The Trim result is discarded, so surrounding spaces stay in
                            // waitString.
                            waitString.Trim();
                        }

                        // error check
                        if (!enableFailStringCheck)
                        {
                            failString = "";
                        }
                        else
                        {
                            // The Trim result is discarded. Each failString entry is trimmed later
                            // when it is compared.
                            failString.Trim();
                        }

                        if (enableWaitStringCheck || enableFailStringCheck)
                        {
                            // split fail string array
                            string[] failStrings = failString.Split(',');

                            if (enableWaitStringCheck)
                            {
                                LogMessage("WaitStringCheck started for Device " + B_deviceId);
                            }

                            if (enableFailStringCheck)
                            {
                                LogMessage("FailStringCheck started for Device " + B_deviceId);
                            }

                            // With only the fail check on, found never becomes true, so the loop
                            // runs until timeout or until the process has exited and its output has
                            // ended. A fail string throws out of the loop at once.
                            // Set once the process has exited: the parameterless wait also waits
                            // for the redirected streams to reach end of file.
                            System.Threading.Tasks.Task outputEnded = null;
                            while (!waitStringFound)
                            {
                                // taken before the check, so once it is set the check has seen all
                                // of the output
                                bool outputDone = outputEnded != null && outputEnded.IsCompleted;

                                // check for waitString and failStrings on adbOuput and adbError
                                CheckForWaitAndFailString(processStdOut, waitString, failStrings, ref waitStringFound);

                                if (checkStdErrStream)
                                {
                                    CheckForWaitAndFailString(processStdErr, waitString, failStrings, ref waitStringFound);
                                }

                                LogMessage("Elapsed time: " + (sw.ElapsedMilliseconds) + "ms");                            

                                // check for timeout, or for the end of the output of an exited process
                                if (sw.Elapsed.TotalSeconds > timeOutSeconds || outputDone)
                                {
                                    break;
                                }

                                if (outputEnded == null && process.HasExited)
                                {
                                    outputEnded = System.Threading.Tasks.Task.Run(() => process.WaitForExit());
                                }

                                // Checked each pass so an operator stop ends the poll within one
                                // sleep interval.
                                CheckQTMStopOrAbort();

                                // take a breather and then check again for condition
                                if (outputEnded != null)
                                    outputEnded.Wait(delayForWaitStringSpawnProcess);
                                else
                                    System.Threading.Thread.Sleep(delayForWaitStringSpawnProcess);
                            }

                            // check if the waitstring has been found
                            // error out otherwise - if waitStringcheck is enabled
                            if (enableWaitStringCheck && !waitStringFound)
                            {
                                throw new adbUtilException("adb wait string not found for device " + B_deviceId + 
                                            ". Either the process exited or timeout period was reached");
                            }
                            else
                            {
                                LogMessage("Response string check passed for Device " + B_deviceId);
                            }
                        }

                        // check for exit of process
                        if (waitForProcessToExit)
                        {
                            LogMessage("Wait for adb Process to exit" + Environment.NewLine + "device " + B_deviceId);
                            LogMessage("Elapsed time: " + (sw.ElapsedMilliseconds) + "ms");
                            CheckQTMStopOrAbort();

                            // Remaining budget in ms. For example 5 s with 1200 ms already spent
                            // leaves 3800 ms, and with 6000 ms spent the result is negative, so
                            // the wait is skipped.
                            int adbExitTimeLeft = (int)((waitForProcessToExitTimeout * 1000) - sw.ElapsedMilliseconds);

                            // wait for remaining time
                            if (adbExitTimeLeft > 0)
                            {
                                process.WaitForExit(adbExitTimeLeft);
                            }

                            // check if it has exited
                            if (!process.HasExited)
                            {
                                throw new adbUtilException("Time out: the process never exited within timeout period for device " + B_deviceId);
                            }

                            // the process has exited - wait, for what is left of the timeout, for the
                            // redirected streams to reach end of file (a server the command started
                            // can keep them open)
                            System.Threading.Tasks.Task.Run(() => process.WaitForExit()).Wait(Math.Max(0, (int)((waitForProcessToExitTimeout * 1000) - sw.ElapsedMilliseconds)));

                            // wait for some delay - this is needed to capture all delegates raised by the process
                            System.Threading.Thread.Sleep(delayForWaitForProcessExit);
                        }

                        // stop stopwatch
                        sw.Stop();

                        LogMessage(Environment.NewLine + "Finished sending adb command to device " + B_deviceId + " ...");
                        LogMessage("####################");
                    }
                    catch (Exception e)
                    {
                        // The first failing device ends the whole call, so later devices in the
                        // list are not sent the command.
                        LogError("Exception: Device " + B_deviceId + " " + e.Source + " : " + e.Message);
                        errorMsg = "Exception: Device " + B_deviceId + " " + e.Source + " : " + e.Message;
                        return false;
                    }
                    finally
                    {
                        // transfer outputs to test outputs
                        stdOutput = processStdOut;
                        stdError  = processStdErr;

                        try
                        {
                            // if EndReads are not on
                            // then cancel the output read streams 
                            // this can cause a "InvalidOperationException" 
                            // if already canceled by "waitForExit"
                            if (AreAsyncReadsOn && !turnOnAsyncReads)
                            {
                                process.CancelOutputRead();
                                process.CancelErrorRead();
                            }
                        }
                        catch (Exception e)
                        {
                            LogError("Exception: Device " + B_deviceId + " " + e.Source + " : " + e.Message);
                            // Only errorMsg is set here, so a cancel failure after a successful
                            // send is reported but the method still returns true.
                            errorMsg = "Exception: Device " + B_deviceId + " " + e.Source + " : " + e.Message;
                        }
                    }
                }

                string s = "";

                // Runs only after every device was sent the command, using the same comma-split
                // list. An empty entry checks the single default device.
                if (waitTillDeviceOnlineBeforeExit)
                {
                    foreach (string deviceId_p in deviceIdList)
                    {
                        // Short pause before each get-state so a device restarting after root or
                        // reboot has time to drop off first.
                        System.Threading.Thread.Sleep(500);

                        if (!adbWaitForDeviceState(deviceId_p, checkDeviceStateTimeoutSecs, out s))
                        {
                            throw new adbUtilException("adb get-state for device " + deviceId_p + " timed out. Device not online");
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogError("Exception " + e.Source + " : " + e.Message);
                errorMsg = "Exception " + e.Source + " : " + e.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Kills the adb server by sending 'adb kill-server' command
        /// </summary>
        /// <param name="errorMsg">error msg</param>
        /// <returns>true if success else false</returns>
        [QTMTest(Description = "Kills the adb server by sending 'adb kill-server' command")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool KilladbServer(out string errorMsg)
        {
            string stdOut;
            string stdErr;

            errorMsg = "";

            try
            {
                // Runs without a device id and without the online wait, since no device is
                // reachable once the server is killed. The return value of SendadbCommand is
                // ignored, so this step only fails if an exception escapes it.
                SendadbCommand("", "kill-server", false, true, "", "error", 5, true, true, 5, false, 5, 
                                out stdOut, out stdErr, out errorMsg);

                return true;
            }
            catch (Exception e)
            {
                LogError("Exception " + e.Source + " : " + e.Message);
                errorMsg = "Exception " + e.Source + " : " + e.Message;
                return false;
            }
        }
        
        /// <summary>
        /// This test gets the serial id's for all the adb devices connected.
        /// All serial id's (except the ones in the ignore list) are presented in the form of an output array.
        /// Device count check can be enabled to wait for a specific number of devices
        /// </summary>
        /// <param name="enableDeviceCountCheck">Enable or Disable expected device count check. This function can be used to validate the number of devices as a pass condition for the test result (default: False)</param>
        /// <param name="expectedDeviceCount">Throws an error if the number of adb devices does not match this count. leave blank to set no limit. (default: 1)</param>
        /// <param name="scanTimeoutSec">Specify the timeout to wait for the expected number of devices [sec] (default: 30)</param>
        /// <param name="ignoreDeviceIDList">Comma separated list of adb devices to be ignored from the search (default: "")</param>
        /// <param name="deviceIdCount">Total number of devices found.</param>
        /// <param name="deviceIdList">List of all the adb devices found</param>
        /// <param name="errorMsg">Error message</param>
        [QTMTest(Description = "This test gets the serial id's for all the adb devices connected. All serial id's (except the ones in the ignore list) are presented in the form of an output array. Device count check can be enabled to wait for a specific number of devices")]
        [QTMParameter(ArgumentName = "enableDeviceCountCheck", IOType = ParameterIOType.Input    , UnitOfMeasure = "NA", DefaultValue = "False", Description = "Enable or Disable expected device count check. This function can be used to validate the number of devices as a pass condition for the test result"   )]
        [QTMParameter(ArgumentName = "expectedDeviceCount"   , ParentName = "enableDeviceCountCheck", IOType = ParameterIOType.Input    , UnitOfMeasure = "NA", DefaultValue = "1"    , Description = "Throws an error if the number of adb devices does not match this count. leave blank to set no limit."   )]
        [QTMParameter(ArgumentName = "scanTimeoutSec"        , ParentName = "enableDeviceCountCheck", IOType = ParameterIOType.Input    , UnitOfMeasure = "s" , DefaultValue = "30"   , Description = "Specify the timeout to wait for the expected number of devices"   )]
        [QTMParameter(ArgumentName = "ignoreDeviceIDList"    , IOType = ParameterIOType.Input    , UnitOfMeasure = "NA", DefaultValue = ""     , Description = "Comma separated list of adb devices to be ignored from the search"   )]
        [QTMParameter(ArgumentName = "deviceIdCount"         , IOType = ParameterIOType.Output   , UnitOfMeasure = "s" , DefaultValue = "99"   , Description = "Total number of devices found."   )]        
        [QTMParameter(ArgumentName = "deviceIdList"          , IOType = ParameterIOType.Output   , UnitOfMeasure = "NA", DefaultValue = ""     , Description = "List of all the adb devices found", NumberOfElements = 1   )]
        [QTMParameter(ArgumentName = "errorMsg"              , Description = "Error message" )]
        public bool adbGetDeviceId(bool enableDeviceCountCheck, 
                                    int expectedDeviceCount, 
                                    int scanTimeoutSec,
                                    string ignoreDeviceIDList,
                                    out int deviceIdCount,
                                    out string[] deviceIdList,
                                    out string errorMsg)
        {
            errorMsg = "";
            string stdOut;
            string stdError;
            deviceIdList = new string[] {};
            deviceIdCount = 0;
            Stopwatch sw = new Stopwatch();
            List<string> deviceIdListForTest = new List<string>();

            try
            {
                // An empty ignore list gives {""}, which never matches a parsed id because empty
                // tokens are removed.
                string[] ignoreDeviceIDs = ignoreDeviceIDList.Split(',');

                sw.Start();
                do
                {
                    // Sends "devices" and parses stdout. The return value is ignored, so if the
                    // command fails stdOut may be empty and no devices are counted for that pass.
                    SendadbCommand("", "devices", false, true, "", "error", 5, true, true, 5, false, 0,
                        out stdOut, out stdError, out errorMsg);

                    // parse for devices                
                    string[] adbArray = stdOut.Split(new char[] { ' ', '\n', '\t', '\r', '\f', '\v', '\\' },
                                                        StringSplitOptions.RemoveEmptyEntries);

                    deviceIdListForTest.Clear();

                    for (int iCnt = 0; iCnt < adbArray.Length; iCnt++)
                    {
                        // The Trim result is discarded. Whitespace is already removed by the
                        // split.
                        adbArray[iCnt].Trim();
                        // Only the exact state "device" is counted. Entries such as "offline" or
                        // "unauthorized" are skipped.
                        if (adbArray[iCnt] == "device")
                        {
                            bool foundIgnored = false;
                            foreach (string ignoreDeviceID in ignoreDeviceIDs)
                            {
                                // Indexing at iCnt - 1 assumes "device" is never the first token.
                                if(ignoreDeviceID == adbArray[iCnt - 1])
                                {
                                    foundIgnored = true;
                                }
                            }

                            if(!foundIgnored)
                            {
                                deviceIdListForTest.Add(adbArray[iCnt - 1]);                                
                            }
                        }
                    }

                    // Placeholder array sized to the count. The real contents are filled only
                    // after the loop.
                    deviceIdList = new string[deviceIdListForTest.Count];
                    deviceIdCount = deviceIdListForTest.Count;

                    LogMessage("Elapsed time: " + (sw.ElapsedMilliseconds) + "ms");

                    CheckQTMStopOrAbort();

                    int adbDevicesTimeLeft = (int)(scanTimeoutSec * 1000 - sw.ElapsedMilliseconds);

                    // check for timeout
                    if (adbDevicesTimeLeft < 0 || !enableDeviceCountCheck)
                    {
                        sw.Stop();
                        break;
                    }

                    System.Threading.Thread.Sleep(delayForAdbWaitDeviceState);

                } while (deviceIdCount < expectedDeviceCount);

                // check for device ids
                if (deviceIdListForTest.Count == 0)
                {
                    throw new adbUtilException("No devices found!");
                }

                deviceIdList = deviceIdListForTest.ToArray();

                // if we want to enable count check
                // then we do want to throw exceptions
                // if counts to do match
                if (enableDeviceCountCheck)
                {
                    if (deviceIdListForTest.Count < expectedDeviceCount)
                    {
                        throw new adbUtilException("Expected No of Devices not found");
                    }

                    // More devices than expected is also a failure, so expectedDeviceCount must
                    // equal the real count exactly.
                    if (deviceIdListForTest.Count > expectedDeviceCount)
                    {
                        throw new adbUtilException("Devices exceeded expected count");
                    }
                }

                return true;
            }
            catch (Exception e)
            {
                LogError("Exception " + e.Source + " : " + e.Message);
                errorMsg = "Exception " + e.Source + " : " + e.Message;
                return false;
            }
        }


        /// <summary>
        /// Waits for device/devices to be available via adb
        /// </summary>
        /// <param name="deviceId">Specify the device id/string for the device we need to wait for. A single device ID or a comma separated list can be specified. Can be left blank if only one device is online </param>
        [QTMTest(Description = "Waits for device/devices to be available via adb")]
        [QTMParameter(ArgumentName = "deviceId", IOType = ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "", Description = "Specify the device id/string for the device we need to wait for. A single device ID or a comma separated list can be specified. Can be left blank if only one device is online ")]
        [QTMParameter(ArgumentName = "timeoutSec", IOType = ParameterIOType.Input, UnitOfMeasure = "NA", DefaultValue = "60", Description = "Timeout in secs")]
        [QTMParameter(ArgumentName = "errorMsg", Description = "Error message")]
        public bool adbWaitForDeviceState(string deviceId, int timeoutSec, out string errorMsg)
        {
            errorMsg = "";
            string arguments = "get-state";

            // Each id is polled in turn, and the first id that times out fails the whole call.
            string[] deviceIdList = deviceId.Split(',');
            foreach (string deviceId_p in deviceIdList)
            {
                try
                {
                    // One Process object is reused for every get-state attempt. Each
                    // KickStartProcess call restarts it with fresh StartInfo.
                    Process process = new Process();
                    string stdOut = "";

                    Stopwatch sw = new Stopwatch();
                    sw.Start();

                    // Polls until get-state prints exactly "device". Any other state, or no
                    // output, keeps the loop going.
                    while (stdOut != "device")
                    {
                        if (deviceId_p != "")
                        {
                            KickStartProcess("adb", "", "-s " + deviceId_p + " " + arguments, process);
                        }
                        else
                        {
                            KickStartProcess("adb", "", arguments, process);
                        }

                        // Blocks without a timeout, so a hung adb stops the loop before the
                        // timeout check can run.
                        process.WaitForExit();
                        System.IO.StreamReader adbOutput = process.StandardOutput;

                        // Only the first stdout line is read. Reading after exit is possible
                        // because the output is short and redirected.
                        stdOut = adbOutput.ReadLine();
                        if (stdOut == null)
                        {
                            stdOut = "";
                        }

                        LogMessage(stdOut);

                        LogMessage("Elapsed time: " + (sw.ElapsedMilliseconds) + "ms");

                        // check for timeout
                        if (sw.Elapsed.TotalSeconds > timeoutSec)
                        {
                            throw new adbUtilException("Timeout occured for Device " + deviceId_p);
                        }

                        CheckQTMStopOrAbort();

                        // take a breather and then check again for condition
                        System.Threading.Thread.Sleep(delayForAdbWaitDeviceState);
                    }

                    sw.Stop();
                }
                catch (Exception e)
                {
                    LogError("Exception " + e.Source + " : " + e.Message);
                    errorMsg = "Exception " + e.Source + " : " + e.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        ///parse the comma separated Device ID list and returns the id at the provided Index
        /// </summary>
        /// <param name="DevIdList">* Comma Separated List of Device Id's</param>
        /// <param name="DevIdIndex">* Please provide the index of the required Id. Index numbering starts from 1</param>
        /// <param name="Delimiter">(default: ",",)Single character Delimiter for parsing the string</param>
        /// <param name="DevId">(default: 99)Device Id at the required index</param>
        /// <param name="errorMsg">Error message</param>
        /// <returns></returns>
        [QTMTest(Description = "This test parse the comma separated Device ID list and returns the id at the provided Index")]
        [QTMParameter(ArgumentName = "DevIdIndex", IOType = ParameterIOType.Input , UnitOfMeasure = "NA", DefaultValue = "1",    Description = "Please provide the index of the required Id. Index numbering starts from 1")]
        [QTMParameter(ArgumentName = "DevIdList" , IOType = ParameterIOType.Input , UnitOfMeasure = "NA", DefaultValue = "",     Description = "Comma Separated List of Device Id's")]
        [QTMParameter(ArgumentName = "Delimiter" , IOType = ParameterIOType.Input , UnitOfMeasure = "NA", DefaultValue = ",",    Description = "Single character Delimiter for parsing the string")]
        [QTMParameter(ArgumentName = "DevId"     , Description = "Device Id at the required index", DefaultValue = "99")]
        [QTMParameter(ArgumentName = "errorMsg"  , Description = "Error message" )]
        public bool GetSingleDevIdFromList(string DevIdList, int DevIdIndex, string Delimiter, out string DevId, out string errorMsg)
        {
            errorMsg = "";
            DevId = "";
            try
            {
                if ((DevIdList == ""))
                {
                    throw new adbUtilException("Error: DevIdList is empty");
                }
                // Only zero is rejected here. A negative index passes this check and fails later
                // when indexing the array.
                if (DevIdIndex == 0)
                {
                    throw new adbUtilException("Error: DevIdIndex = 0 is invalid. Minimum allowed DevIdIndex is 1");
                }
                // The Trim result is discarded, so " ," still counts as two characters and is
                // rejected.
                Delimiter.Trim();
                if(Delimiter.Length>1)
                {
                    throw new adbUtilException("Error: Delimiter can only be a single character");
                }
                // An empty Delimiter throws here at Delimiter[0], which is caught and reported as
                // an error.
                string[] L_DevIdlist = DevIdList.Split(Delimiter[0]);
                if (L_DevIdlist.Length < DevIdIndex)
                {
                    throw new adbUtilException("Error: Device ID List contains less than " + DevIdIndex + " devices");
                }
                // The index is 1-based. For example "a,b,c" with index 2 returns "b".
                DevId = L_DevIdlist[(DevIdIndex - 1)];

                return true;

            }
            catch (Exception e)
            {
                LogError("Exception " + e.Source + " : " + e.Message);
                errorMsg = "Exception " + e.Source + " : " + e.Message;
                return false;
            }
        }

        /// <summary>
        /// Replaces each $name$ in cmdStr with the value of that global variable. For example
        /// "shell $X$" becomes "shell " followed by X's value. A single unmatched '$' stops the
        /// translation and is left as it is.
        /// </summary>
        private string TranslateGlobals(string cmdStr)
        {
            // if it has more global variables
            // then translate them
            int indexStart;

            string translated = cmdStr;

            while((indexStart = translated.IndexOf('$')) >= 0)
            {
                int indexEnd = translated.IndexOf('$', indexStart + 1);

                if (indexEnd < 0)
                {
                    break;
                }

                string variableSubStr = translated.Substring(indexStart + 1, indexEnd - indexStart - 1);
                
                string variable;

                // An undefined variable fails the whole command before adb is launched.
                if (!GlobalVariable.GetGlobalVariable(variableSubStr, out variable))
                {
                    throw new adbUtilException("Failed to get global variable:" + variableSubStr);
                }
                
                variableSubStr = "$" + variableSubStr + "$";
                
                // Replaces every copy of the token at once, so the loop then moves on to the next
                // '$'.
                translated = translated.Replace(variableSubStr, variable);
            }

            return translated;
        }

        /// <summary>
        /// Sets found when waitString appears, and throws on any fail string. Both matches ignore
        /// case, and blank strings are ignored so an empty entry never matches.
        /// </summary>
        private void CheckForWaitAndFailString(string input, string waitString, string[] failStrings, ref bool found)
        {
            if (input.ToUpper().Contains(waitString.ToUpper()) && waitString.ToUpper().Trim().CompareTo("") != 0)
            {
                found = true;
            }

            if (failStrings.Length >= 1)
            {
                foreach (string failStr in failStrings)
                {
                    if (input.ToUpper().Contains(failStr.ToUpper().Trim()) && failStr.ToUpper().CompareTo("") != 0)
                    {
                        throw new adbUtilException("Found failString " + failStr);
                    }
                }
            }
        }

        #region Delegates

        /// <summary>
        /// Runs on a thread-pool thread. It appends to processStdErr while SendadbCommand reads the
        /// same field.
        /// </summary>
        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    processStdErr += e.Data + "\r\n";
                    string fileStr = ((Process)sender).StartInfo.FileName + "  " + ((Process)sender).StartInfo.Arguments;
                    LogMessage(dbgwindowName, fileStr + " : " + e.Data);

                    // Echoes the line into the visible adb console. Any failure is ignored because
                    // the process may already be gone.
                    if (CreateWindow)
                    {
                        try
                        {
                            Process.GetProcessById(((Process)sender).Id);
                            AttachConsole(((Process)sender).Id);
                            Console.WriteLine(e.Data);
                            FreeConsole(((Process)sender).Id);
                        }
                        catch (Exception)
                        {
                            // the process may not exist - error is seen here
                            // ignore if its the case
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }

        /// <summary>
        /// Same as the error handler but appends to processStdOut.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            try
            {
                if (e.Data != null)
                {
                    processStdOut += e.Data + "\r\n";
                    string fileStr = ((Process)sender).StartInfo.FileName + " " + ((Process)sender).StartInfo.Arguments;
                    LogMessage(dbgwindowName, fileStr + " : " + e.Data);

                    if (CreateWindow)
                    {
                        try
                        {
                            Process.GetProcessById(((Process)sender).Id);
                            AttachConsole(((Process)sender).Id);
                            Console.WriteLine(e.Data);
                            FreeConsole(((Process)sender).Id);
                        }
                        catch (Exception)
                        {
                            // the process may not exist - error is seen here
                            // ignore if its the case
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }

        /// <summary>
        /// Only raised when EnableRaisingEvents is true, and KickStartProcess always sets it to
        /// false.
        /// </summary>
        private void process_Exited(object sender, EventArgs e)
        {
            try
            {
                string fileStr = ((Process)sender).StartInfo.FileName + " " + ((Process)sender).StartInfo.Arguments;
                LogMessage(dbgwindowName, fileStr + " : " + "****************************************");
                LogMessage(dbgwindowName, fileStr + " : " + "process exited");
                LogMessage(dbgwindowName, fileStr + " : " + "****************************************");
            }
            catch (Exception ex)
            {
                LogError(ex.Message);
            }
        }

        #endregion 

        #region dllimports

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool AttachConsole(int dwProcessId);

        [DllImport("kernel32", SetLastError = true)]
        private static extern bool FreeConsole(int dwProcessId);

        #endregion

        /// <summary>
        /// Configures StartInfo from the current settings and starts the process. Globals are
        /// translated before launch, so a translation error means no process is started.
        /// </summary>
        private void KickStartProcess(string fileName, string directory, string arguments, Process process)
        {
            process.EnableRaisingEvents = false;
            process.StartInfo.FileName  = fileName;
            process.StartInfo.Arguments = TranslateGlobals(arguments);
            LogMessage(process.StartInfo.FileName + " " + process.StartInfo.Arguments);

            // An empty directory still passes this check. An empty WorkingDirectory means the
            // current directory is used.
            if (directory != null)
            {
                process.StartInfo.WorkingDirectory = directory;
            }

            process.StartInfo.RedirectStandardOutput = RedirectStandardOutput;
            process.StartInfo.RedirectStandardError  = RedirectStandardError;
            process.StartInfo.UseShellExecute        = UseShellExecute;
            process.StartInfo.WindowStyle            = this.WindowStyle;
            process.StartInfo.CreateNoWindow         = !CreateWindow;

            process.Start();
        }

        private void LogMessage(string msg)
        {
            DebugMessage.Write(dbgwindowName, msg + Environment.NewLine);
        }

        private void LogMessage(string windowName, string msg)
        {
            DebugMessage.Write(windowName, msg);
        }

        private void LogError(string msg)
        {
            DebugMessage.Write("Error", msg);
        }

        /// <summary>
        /// Throws so the caller's catch turns an operator stop into a failed step.
        /// </summary>
        private void CheckQTMStopOrAbort()
        {
            if (QTMInfo.CheckForAnyStopAbortMsg)
            {
                throw new adbUtilException("Test Stopped or Aborted by User");
            }
        }
    }
}
