using RALNOZA.QTMDotNetKernelInterface;
using QC.QMSLPhone;
using System;
using System.Linq;
using System.IO;
using System.Management;

using System.Threading;

using System.IO.Ports;
using System.Diagnostics;

using System.Text.RegularExpressions;

namespace SwDownload
{
    public partial class SwDownloadTest
    {
        /// <summary>
        /// Reports whether COM&lt;portNumber&gt; is among the serial ports the system lists, by
        /// exact string comparison against SerialPort.GetPortNames; for example, 5 is searched as
        /// "COM5". A port that is not found sets code 1136 and returns false without throwing. A
        /// number of 0 or less sets 1137 and throws, and the catch below turns that into the same
        /// false result.
        /// </summary>
        public bool CheckIfPortExists(int portNumber)
        {
            bool logErrorToFile = false;
            // Cleared first so a true result leaves no code from an earlier call.
            SwDownloadErrCode = 0;

            try
            {
                UpdateDebugWindow("------------------------Util_LogicalDriveToPhysicalDrive------------------------\r\n");
                UpdateDebugWindow("*****Port number is " + portNumber);
                if (portNumber > 0)
                {
                    string searchCOMPort = "COM" + portNumber.ToString();
                    
                    string[] ports = SerialPort.GetPortNames();
                    UpdateDebugWindow("Looking for port " + searchCOMPort);
                    foreach (var port in ports)
                    {
                        UpdateDebugWindow(String.Format("Port Detected {0}", port));
                        // CompareTo is case-sensitive, so a listed "com5" would not match the
                        // searched "COM5".
                        if (port.CompareTo(searchCOMPort) == 0)
                        {
                            UpdateDebugWindow("Target Port Match found!");
                            return true;
                        }
                    }
                    // Reached when the loop saw no match, which includes an empty port list.
                    SwDownloadErrCode = 1136;
                    Verify_Error_Type(logErrorToFile);
                    UpdateDebugWindow("Failed to find the target port " + searchCOMPort);
                }
                else
                {
                    SwDownloadErrCode = 1137;
                    // Thrown only to share the catch's reporting path; the 1137 set above is still
                    // in place when the catch runs.
                    throw new Exception("PortNumber needs to be > 0");
                }
            }
            catch (Exception e)
            {
                // Runs for the 1137 throw and for any exception from GetPortNames; in the latter
                // case the code is still 0 from the reset above.
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Flashes each recognized image in a comma-separated list to the device with serial token,
        /// like UploadAPImageUsingFastBoot. Each command goes through ExecuteCommand_Asynch with
        /// separate process-exit and response timeouts, and this variant sets no SwDownloadErrCode
        /// and never calls Verify_Error_Type. It outputs the summed size, the summed reported time
        /// and their ratio; all three stay 0 when it returns false.
        /// </summary>
        public bool UploadAPImageUsingFastBoot_Asynch(string token, string fastbootToolDirectory, string apImageDirectory, 
            string commaDelimitedFileNames,
            int timeout_CmdProcessExit_InSecs,
            int timeout_WaitCommandResponse_InSecs,
            out double TotalTimeInSecs,
            out double TotalFileSizeMB, 
            out double ThroughputForAllFiles)

        {
            double sizeMB = 0, timeInSecs = 0;
            double totalTimeInSecs = 0, totalFileSizeMB = 0;
            // Seconds are scaled to milliseconds for the wait calls, so 120 becomes 120000. Inputs
            // above about 2.1 million seconds exceed int and wrap to a negative number in an
            // unchecked context.
            int timeout_CmdProcessExit_InMilliSecs = timeout_CmdProcessExit_InSecs * 1000;
            int timeoutInMilliSecs_Response = timeout_WaitCommandResponse_InSecs * 1000;

            TotalTimeInSecs = 0;
            TotalFileSizeMB = 0;
            ThroughputForAllFiles = 0;

            // The asynchronous runner appends stderr lines to this shared field and returns it, so
            // the field is emptied before the first command.
            fastbootOutput = "";
            try
            {
                UpdateDebugWindow("------------UploadAPImageUsingFastBoot_Asynch--------------");
                string fastbootCommand = "fastboot";

                // A null token, like any null string argument here, throws NullReferenceException
                // on Length; the method then ends in the catch and returns false.
                if (token.Length == 0)
                {
                    throw new Exception("Incorrect Token provided!");
                }

                // An empty tool directory is allowed. It means the bare "fastboot" name, which cmd
                // looks up on its search path.
                if (fastbootToolDirectory.Length > 0 && !Directory.Exists(fastbootToolDirectory))
                {
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);
                }

                if (!Directory.Exists(apImageDirectory))
                {
                    throw new Exception("APImageDirectory Tool Directory does not exists! " + apImageDirectory);
                }

                if (commaDelimitedFileNames.Length == 0)
                {
                    throw new Exception("Comma delimited file name field is empty " + commaDelimitedFileNames);
                }

                // Wrapping the combined path in quotes keeps a directory with spaces as one token
                // for cmd. For example, "tools" with token ABC gives "\"tools\\fastboot\" -s ABC".
                if (fastbootToolDirectory.Length > 0)
                {
                    fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                    fastbootCommand = fastbootCommand.Insert(0, "\"");
                    fastbootCommand += "\"";
                }

                fastbootCommand += " -s ";
                fastbootCommand += token;

                // Entries are not trimmed. In "boot.img, system.img" the second entry is "
                // system.img", whose base " system" matches no partition and is skipped.
                string[] filesList = commaDelimitedFileNames.Split(',');
                if (filesList.Length == 0)
                {
                    throw new Exception("Failed to get the file names !");
                }

                string partitionName = "";
                string baseFileName = "";
                string file="";

                for (int i = 0; i < filesList.Length; i++)
                {
                    baseFileName = filesList[i];
                    // The base name is everything before the first dot, compared in lower case:
                    // "Boot.img" gives "boot" and "system.sparse.img" gives "system". For a name
                    // with no dot, IndexOf returns -1, Substring throws, and the method returns
                    // false.
                    baseFileName = filesList[i].Substring(0, filesList[i].IndexOf('.'));
                    baseFileName = baseFileName.ToLower();

                    // Only six base names are accepted, and each maps to a "flash <partition>"
                    // verb for the partition of the same name.
                    if (baseFileName.CompareTo("boot") == 0)
                    {
                        partitionName = "flash boot";
                    }
                    else if (baseFileName.CompareTo("system") == 0)
                    {
                        partitionName = "flash system";
                    }
                    else if (baseFileName.CompareTo("userdata") == 0)
                    {
                        partitionName = "flash userdata";
                    }

                    else if (baseFileName.CompareTo("persist") == 0)
                    {
                        partitionName = "flash persist";
                    }
                    else if (baseFileName.CompareTo("recovery") == 0)
                    {
                        partitionName = "flash recovery";
                    }
                    else if (baseFileName.CompareTo("splash") == 0)
                    {
                        partitionName = "flash splash";
                    }
                    else
                    {
                        // Unrecognized names are logged and skipped rather than failing the whole
                        // upload, and they add nothing to the totals.
                        UpdateDebugWindow("Ignoring the Un-recognized file type " + filesList[i]);
                        continue;
                    }

                    // Existence is checked only for recognized names. A missing file with an
                    // unknown base name is just logged as ignored, while a missing boot image
                    // stops the loop with false.
                    file = Path.Combine(apImageDirectory, filesList[i]);
                    string inputQuoteFilePath = "\"" + file + "\"";
                    if (!File.Exists(file))
                    {
                        throw new Exception("Failed to locate the file " + file);
                    }
                    // For example: "\"tools\\fastboot\" -s ABC flash boot \"images\\boot.img\"".
                    // The image path is quoted for the same reason as the tool path.
                    string fastbootFlashCommand = fastbootCommand + " " + partitionName + " " + inputQuoteFilePath;
                    UpdateDebugWindow("Executing the command " + fastbootFlashCommand);
                    
                    string response = ExecuteCommand_Asynch(fastbootFlashCommand,
                        timeout_CmdProcessExit_InMilliSecs,
                        timeoutInMilliSecs_Response);

                    // The response must match the fastbootFlashRegular pattern; any mismatch
                    // throws and the remaining files in the list are not attempted.
                    if (!Regex.IsMatch(response, fastbootFlashRegular))
                    {
                        throw new Exception("Failed to program the command " + fastbootFlashCommand);
                    }

                    //Debug info only
                    sizeMB = 0;
                    timeInSecs = 0;
                    // Takes the transfer time from the response text and the size from the file on
                    // disk. A response without a parsable number throws, and the method returns
                    // false.
                    FastBootThroughput(response, file, out sizeMB, out timeInSecs);
                    UpdateDebugWindow(string.Format("File: {0}\r\nSize: {1} MB\r\nDownload Time: {2} Secs\r\n",
                        file, sizeMB, timeInSecs));
                    // Totals cover only flashed files, so the later ratio leaves out skipped names
                    // and any time spent outside the flash commands.
                    totalTimeInSecs += timeInSecs;
                    totalFileSizeMB += sizeMB;
                    partitionName = file = "";
                }
                // Computes MB per second from the two sums; 30 MB in 12 s gives 2.5. If every name
                // was skipped, both sums are 0, the double division gives NaN, and that is still
                // returned with true.
                double throughputExcludingReBoot = totalFileSizeMB / totalTimeInSecs;
                UpdateDebugWindow(string.Format("Total File Size: {0:0.##} MB\r\nTotal Time: {1:0.##} Secs\r\nTotal Throughput: {2:0.##} MB/Secs\r\n",
                        totalFileSizeMB, totalTimeInSecs, throughputExcludingReBoot));
                // The out values are assigned only here, after the loop finishes; when any step
                // throws, the zeros set at the start stand.
                TotalTimeInSecs = totalTimeInSecs;
                TotalFileSizeMB = totalFileSizeMB;
                ThroughputForAllFiles = throughputExcludingReBoot;

                return true;
            }
            catch (Exception exp)
            {
                // Failures are only logged here; this variant leaves SwDownloadErrCode as it was.
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        public bool UploadAPImageUsingFastBoot(string token, string fastbootToolDirectory, string apImageDirectory, string commaDelimitedFileNames,
            int timeoutInSecs,
            out double TotalTimeInSecs,
            out double TotalFileSizeMB,
            out double ThroughputForAllFiles
        )
        {
            double sizeMB = 0, timeInSecs = 0;
            double totalTimeInSecs = 0, totalFileSizeMB = 0;
            // This is a per-command exit timeout: 60 seconds becomes 60000 ms for each flash
            // command, not for the whole list.
            int timeoutInMilliSecForEveryCommand = timeoutInSecs *1000;

            TotalTimeInSecs = 0;
            TotalFileSizeMB = 0;
            ThroughputForAllFiles = 0;

            // Cleared here, and ExecuteCommand clears it again on every run, so a code seen after
            // a failure belongs to the last step that set one.
            SwDownloadErrCode = 0;
            bool logErrorToFile = false;

            fastbootOutput = "";
            try
            {
                UpdateDebugWindow("------------UploadAPImageUsingFastBoot--------------");
                string fastbootCommand = "fastboot";

                if (token.Length == 0)
                {
                    SwDownloadErrCode = 1138;
                    throw new Exception("Incorrect Token provided!");
                }

                // Same rule as the asynchronous variant: an empty directory means bare "fastboot",
                // and a non-empty one must exist or code 1139 is set.
                if (fastbootToolDirectory.Length > 0 && !Directory.Exists(fastbootToolDirectory))
                {                 
                    SwDownloadErrCode = 1139;
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);                    
                }

                if (!Directory.Exists(apImageDirectory))
                {
                    SwDownloadErrCode = 1140;
                    throw new Exception("APImageDirectory Tool Directory does not exists! " + apImageDirectory);
                }

                if (commaDelimitedFileNames.Length == 0)
                {
                    SwDownloadErrCode = 1141;
                    throw new Exception("Comma delimited file name field is empty " + commaDelimitedFileNames);
                }

                 // Quoting is applied only when a directory is given; the bare name needs none.
                 if (fastbootToolDirectory.Length > 0)
                 {
                     fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                     fastbootCommand = fastbootCommand.Insert(0, "\"");
                     fastbootCommand += "\"";
                 }

                fastbootCommand += " -s ";
                fastbootCommand += token;

                string[] filesList = commaDelimitedFileNames.Split(',');
                if (filesList.Length == 0)
                {
                    SwDownloadErrCode = 1142;
                    throw new Exception("Failed to get the file names !");
                }

                string partitionName = "";
                string baseFileName = "";
                string file="";

                for (int i = 0; i < filesList.Length; i++)
                {
                    baseFileName = filesList[i];
                    // Uses the part before the first dot, lower-cased, so "USERDATA.img" gives
                    // "userdata". A name without a dot makes Substring throw before any code is
                    // set, so the catch runs with the code still 0.
                    baseFileName = filesList[i].Substring(0, filesList[i].IndexOf('.'));
                    baseFileName = baseFileName.ToLower();

                    if (baseFileName.CompareTo("boot") == 0)
                    {
                        partitionName = "flash boot";
                    }
                    else if (baseFileName.CompareTo("system") == 0)
                    {
                        partitionName = "flash system";
                    }
                    else if (baseFileName.CompareTo("userdata") == 0)
                    {
                        partitionName = "flash userdata";
                    }
                    
                    else if (baseFileName.CompareTo("persist") == 0)
                    {
                        partitionName = "flash persist";
                    }
                    else if (baseFileName.CompareTo("recovery") == 0)
                    {
                        partitionName = "flash recovery";
                    }
                    else if (baseFileName.CompareTo("splash") == 0)
                    {
                        partitionName = "flash splash";
                    }
                    else
                    {
                        UpdateDebugWindow("Ignoring the Un-recognized file type " + filesList[i]);
                        continue;
                    }

                    file = Path.Combine(apImageDirectory, filesList[i]);
                    string inputQuoteFilePath =   "\"" +file + "\"";  
                    // A missing recognized image throws without a code of its own; the catch still
                    // reports it.
                    if (!File.Exists(file))
                    {
                        throw new Exception("Failed to locate the file " + file);
                    }
                    string fastbootFlashCommand = fastbootCommand + " " + partitionName + " " +inputQuoteFilePath;
                    UpdateDebugWindow("Executing the command " + fastbootFlashCommand);
                    // The response is everything cmd wrote to standard error during the run, and
                    // both the pattern check and the throughput parse search that text.
                    string response = ExecuteCommand(fastbootFlashCommand, timeoutInMilliSecForEveryCommand);
                    if (!Regex.IsMatch(response, fastbootFlashRegular))
                    {
                        // Set after ExecuteCommand has returned, so its reset at the start of each
                        // run does not overwrite this code.
                        SwDownloadErrCode = 1143;
                        throw new Exception("Failed to program the command " + fastbootFlashCommand);
                    }

                    //Debug info only
                    sizeMB = 0; timeInSecs = 0;
                    // Logged per file. For example, a 10485760-byte image reported at "total time:
                    // 4.000s" gives 10 MB and 4 s.
                    FastBootThroughput(response, file, out sizeMB, out timeInSecs);
                    UpdateDebugWindow(string.Format("File: {0}\r\nSize: {1} MB\r\nDownload Time: {2} Secs\r\n",
                        file, sizeMB, timeInSecs));
                    totalTimeInSecs += timeInSecs;
                    totalFileSizeMB += sizeMB;
                    partitionName = file = "";
                }
                // Same ratio as the asynchronous variant; with every name skipped it is 0/0, which
                // gives NaN, and the method still returns true.
                double throughputExcludingReBoot = totalFileSizeMB / totalTimeInSecs;
                UpdateDebugWindow(string.Format("Total File Size: {0:0.##} MB\r\nTotal Time: {1:0.##} Secs\r\nTotal Throughput: {2:0.##} MB/Secs\r\n",
                        totalFileSizeMB, totalTimeInSecs, throughputExcludingReBoot));
                TotalTimeInSecs = totalTimeInSecs;
                TotalFileSizeMB = totalFileSizeMB;
                ThroughputForAllFiles = throughputExcludingReBoot;

                return true;
            }
            catch (Exception exp)
            {
                // Called for every failure, including those where only a message and no code was
                // set.
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        public bool ExecuteFastBootFlashCommand(string  token, 
            string fastbootToolDirectory,     string fastBootParams, string file,
            int timeoutMilliSecForEveryCommand)
        {
            SwDownloadErrCode = 0;
            fastbootOutput = "";
            try
            {
                UpdateDebugWindow("------------ExecuteFastBootFlashCommand--------------");
                string fastbootCommand = "fastboot";

                if (token.Length == 0)
                {
                    SwDownloadErrCode = 1144;
                    throw new Exception("Incorrect Token provided!");
                }

                if (!Directory.Exists(fastbootToolDirectory))
                {
                    SwDownloadErrCode = 1145;
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);
                }

                // Unlike the upload methods, the tool path is not wrapped in quotes.
                // fastBootParams and file are inserted verbatim, so any quoting they need must
                // come from the caller.
                fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                fastbootCommand += " -s ";
                fastbootCommand += token;

                string fastbootFlashCommand = fastbootCommand + " " + fastBootParams + " " + file;

                string response = "";
                string dquoteFastbootFlashCommand;
                dquoteFastbootFlashCommand = "";
               
                dquoteFastbootFlashCommand = fastbootFlashCommand;

                UpdateDebugWindow("Executing the command " + fastbootFlashCommand);
                response = ExecuteCommand(dquoteFastbootFlashCommand, timeoutMilliSecForEveryCommand);
                // A command that runs but does not match returns false without a code of its own;
                // SwDownloadErrCode is then 0 from ExecuteCommand's reset.
                if (Regex.IsMatch(response, fastbootFlashRegular))
                {
                    return true;
                }
            }
            catch (Exception exp)
            {
                Verify_Error_Type(false);
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        /// <summary>
        /// Sends "fastboot -s &lt;token&gt; reboot" through the quoted tool path and returns true
        /// when the stderr response matches fastbootRebootRegular. The token must be non-empty
        /// (1146 otherwise) and the directory must exist (1147 otherwise).
        /// </summary>
        public bool ExecuteFastBootRebootCommand(string token,string fastbooToolDirectory)
        {
            SwDownloadErrCode = 0;
            fastbootOutput = "";
            try
            {
                UpdateDebugWindow("------------ExecuteFastBootRebootCommand--------------");
                string fastbootCommand = "fastboot";

                if (token.Length == 0)
                {
                    SwDownloadErrCode = 1146;
                    throw new Exception("Incorrect Token provided!");
                }

                if (!Directory.Exists(fastbooToolDirectory))
                {
                    SwDownloadErrCode = 1147;
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbooToolDirectory);
                }

                fastbootCommand = Path.Combine(fastbooToolDirectory, fastbootCommand);
                fastbootCommand = "\"" + fastbootCommand + "\"";
                fastbootCommand += " -s ";
                fastbootCommand += token;

                string fastbootFlashCommand = fastbootCommand + " reboot";
                // A fixed 1000 ms exit wait. It bounds only the time after cmd closes standard
                // error, because ExecuteCommand reads that stream to its end first.
                const int timeoutInMilliSecForEveryCommand = 1000;
                
                string response = "";
                string dquoteFastbootFlashCommand;

                dquoteFastbootFlashCommand = "";
                dquoteFastbootFlashCommand = fastbootFlashCommand;
              

                UpdateDebugWindow("Executing the command " + fastbootFlashCommand);
                response = ExecuteCommand(dquoteFastbootFlashCommand, timeoutInMilliSecForEveryCommand);
                // The result depends only on the pattern; a reboot whose output does not match
                // returns false.
                if (Regex.IsMatch(response, fastbootRebootRegular))
                {
                    return true;
                }
            }
            catch (Exception exp)
            {
                Verify_Error_Type(false);
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        /// <summary>
        /// Runs "fastboot devices" and returns true when an output line contains both the token and
        /// the word "fastboot", the form in which fastboot lists a serial, e.g. "ABC123\tfastboot".
        /// Empty output or no matching line sets 1148 and returns false. Exceptions are reported
        /// and also give false.
        /// </summary>
        public bool IsDeviceInFastBootMode(string fastbootToolDirectory,string token,
            int timeoutMilliSec)
        {
            SwDownloadErrCode = 0;
            try
            {
                UpdateDebugWindow("------------IsDeviceInFastBootMode--------------");              
                string adbFilePath = "";
                if (fastbootToolDirectory.Length == 0)
                {
                     // With no directory, the bare command is left for cmd to resolve. Otherwise
                     // the path is quoted and joined with a backslash, so "tools" gives
                     // "\"tools\\fastboot\" devices".
                     adbFilePath = "fastboot devices";
                }
                else
                {
                    adbFilePath  = string.Format("\"{0}\\fastboot\" devices", fastbootToolDirectory);                   
                }

                UpdateDebugWindow("Executing command: " + adbFilePath);
                string output = "";              
                // The device list arrives on standard output, so this uses the stdout runner
                // rather than ExecuteCommand.
                output = ExecuteCommand_StandardOut(adbFilePath, timeoutMilliSec);
                if (output.Length > 0)
                {                    
                    // Splitting on '\n' leaves a trailing '\r' on each line. Contains still
                    // matches because it tests for substrings.
                    string[] results = output.Split('\n');
                    foreach (var result in results)
                    {
                        // Both substrings must appear on the same line for the device to count.
                        if (result.Contains(token) && result.Contains("fastboot"))
                        {
                            UpdateDebugWindow("Device Found to be in ADB Mode : " + result);
                            return true;
                        }
                    }
                    // The code and message are the same whether lines existed without a match or
                    // the output was empty.
                    SwDownloadErrCode = 1148;
                    UpdateDebugWindow("Device not found to be in ADB mode with Token " + token);                    
                }
                else
                {
                    SwDownloadErrCode = 1148;
                    UpdateDebugWindow("Device not found to be in ADB mode with Token " + token);
                }
               
            }
            catch (Exception exp)
            {
                Verify_Error_Type(false);
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        /// <summary>
        /// Starts or stops the phone object's logging. With false it stops logging and returns
        /// true. With true, LogPath must exist; logging starts to LogPath combined with LogName,
        /// and then the log flags are set. A missing phone object returns false before anything
        /// else, and SwDownloadErrCode is never touched.
        /// </summary>
        [QTMTest(Description = "Start QMSL Log or Stop QMSL Log")]
        public bool QPHONE_StartLog(bool bIsStartLog,
                                    String LogPath,
                                    String LogName)
        {

            if (phone == null)
            {
                UpdateDebugWindow("Failed to get the phone object");
                return false;
            }

            UpdateDebugWindow("------------------------QPHONEMS_StartQlibLog------------------------\r\n");
            try
            {
                if (bIsStartLog == false)
                {
                    // Stopping ignores LogPath and LogName entirely.
                    phone.StopLogging();
                    return true;
                }

                if (!Directory.Exists(LogPath))
                {
                    UpdateDebugWindow("Build directory does not exists !" + LogPath);
                    return false;
                }
                string qmslLogPath = Path.Combine(LogPath, LogName);

                phone.StartLogging(qmslLogPath);

                // SetLogFlags runs only after StartLogging returned; if StartLogging throws, the
                // flags are not set and the method returns false.
                phone.SetLogFlags();
                return true;
            }
            catch (Exception e)
            {
                // Exceptions from the phone object are only logged.
                UpdateDebugWindow(e.Message);
            }
            return false;
        }

        /// <summary>
        /// Runs an arbitrary fastboot argument string for the device with the given token through
        /// ExecuteCommand_Asynch and returns the collected stderr text unchanged. It returns true
        /// whenever the command completes within both timeouts, whatever the device answered, so
        /// callers must judge RawRespString themselves. On any exception the out string is "" and
        /// the result is false.
        /// </summary>
        public bool FastBootRawCommand_Asynch(string token, string fastbootToolDirectory, 
            string RawCmdString, 
            int timeoutInSecs_ExitProcess,
             int timeoutInSecs_Response,
            out string RawRespString)
        {
            int timeout_CmdProcessExit_InMilliSecs = timeoutInSecs_ExitProcess * 1000;
            int timeoutInMilliSecs_Response = timeoutInSecs_Response*1000;

            try
            {
                UpdateDebugWindow("------------ExcuteFastBootRawCommand_AsyncRead--------------");
                string fastbootCommand = "fastboot";

                if (token.Length == 0)
                {
                    throw new Exception("Incorrect Token provided!");
                }

                if (fastbootToolDirectory.Length > 0 && !Directory.Exists(fastbootToolDirectory))
                {
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);
                }

                if (fastbootToolDirectory.Length > 0)
                {
                    // No quotes are added around the tool path here, unlike the upload methods.
                    fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                }

                // Only surrounding whitespace is removed, so "  getvar product " becomes "getvar
                // product"; the inner text reaches cmd as typed.
                string rawcmd = RawCmdString.TrimStart();
                rawcmd = rawcmd.TrimEnd();

                fastbootCommand += " -s ";
                fastbootCommand += token;
                fastbootCommand += " ";
                fastbootCommand += rawcmd;
                UpdateDebugWindow("Executing the command " + fastbootCommand);
                // Cleared right before the run so that text from earlier runs is not carried into
                // the result.
                fastbootOutput = "";
                string response = ExecuteCommand_Asynch(fastbootCommand, 
                    timeout_CmdProcessExit_InMilliSecs,
                    timeoutInMilliSecs_Response);
                // The response is not checked against any pattern.
                RawRespString = response;
                return true;
            }
            catch (Exception exp)
            {
                UpdateDebugWindow(exp.Message);
            }
            RawRespString = "";
            return false;
        }

        /// <summary>
        /// Synchronous form of the raw command: the trimmed string is appended to "fastboot -s
        /// &lt;token&gt;" and run through ExecuteCommand with one exit timeout, and the stderr text
        /// is returned as is. Success means only that the process ran. An empty token or missing
        /// directory sets 1149 or 1150, and every failure reaches Verify_Error_Type and leaves an
        /// empty out string.
        /// </summary>
        public bool FastBootRawCommand(string token, string fastbootToolDirectory, string RawCmdString, 
            int timeoutInSecs,
            out string RawRespString)
        {
            SwDownloadErrCode = 0;
            // For example, 30 s becomes 30000 ms.
            int timeoutInMilliSecForEveryCommand = timeoutInSecs * 1000;
            bool logErrorToFile = false;
            try
            {
                UpdateDebugWindow("------------ExcuteFastBootRawCommand--------------");
                string fastbootCommand = "fastboot";

                if (token.Length == 0)
                {
                    SwDownloadErrCode = 1149;
                    throw new Exception("Incorrect Token provided!");
                }

                if (fastbootToolDirectory.Length > 0 && !Directory.Exists(fastbootToolDirectory))
                {
                    SwDownloadErrCode = 1150;
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);
                }

                 if (fastbootToolDirectory.Length > 0)
                 {
                     fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                 }

                string rawcmd = RawCmdString.TrimStart();
                rawcmd = rawcmd.TrimEnd();
               
                fastbootCommand += " -s ";
                fastbootCommand += token;
                fastbootCommand += " ";
                fastbootCommand += rawcmd;

                UpdateDebugWindow("Executing the command " + fastbootCommand);
                // A timeout throws inside ExecuteCommand with 1157 or 1158 already set, and the
                // catch below then reports it.
                string response = ExecuteCommand(fastbootCommand, timeoutInMilliSecForEveryCommand);
                RawRespString = response;
                return true;
            }
            catch (Exception exp)
            {
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(exp.Message);
            }
            RawRespString = "";
            return false;
        }

        /// <summary>
        /// Erases each partition in a comma-separated list with "fastboot -s &lt;token&gt; erase
        /// &lt;name&gt;", one ExecuteCommand run per name. It stops at the first response that does
        /// not match fastbootEraseRegular, setting code 1154. An empty token, empty list or missing
        /// tool directory sets 1151, 1152 or 1153, and all failures call Verify_Error_Type and
        /// return false.
        /// </summary>
        public bool ExecuteFastBootEraseCommand(string token, string fastbootToolDirectory,
             string EraseUserPartitionList, int timeoutMilliSecForEveryCommand)
        {
            SwDownloadErrCode = 0;
            fastbootOutput = "";
            bool logErrorToFile = false;
            try
            {
                UpdateDebugWindow("------------ExecuteFastBootEraseCommand--------------");

                if (token.Length == 0)
                {
                    SwDownloadErrCode = 1151;
                    throw new Exception("Incorrect Token provided!");
                }

                if (EraseUserPartitionList.Length == 0)
                {
                    SwDownloadErrCode = 1152;
                    throw new Exception("Incorrect Partition name provided!");
                }

                if (!Directory.Exists(fastbootToolDirectory))
                {
                    SwDownloadErrCode = 1153;
                    throw new Exception("FastBoot Tool Directory does not exists! " + fastbootToolDirectory);
                }

                string fastbootCommand = "fastboot";
                fastbootCommand = Path.Combine(fastbootToolDirectory, fastbootCommand);
                fastbootCommand += " -s ";
                fastbootCommand += token;
                fastbootCommand += " erase";

                string commandToSendPonse;
                // Names are used as given, not trimmed. "userdata,cache" yields two commands, and
                // a trailing comma yields a final "erase " with an empty name.
                string[] partitionList = EraseUserPartitionList.Split(',');
                string partitionName = "";

                for (int i = 0; i < partitionList.Length; i++)
                {
                    partitionName = partitionList[i];
                    commandToSendPonse = fastbootCommand + " " + partitionName;
                    UpdateDebugWindow("Executing the command " + commandToSendPonse);
                    // Each erase gets its own full timeout rather than sharing one budget.
                    string response = ExecuteCommand(commandToSendPonse, timeoutMilliSecForEveryCommand);

                    // A failed match ends the loop; partitions after it are not attempted and none
                    // are retried.
                    if (!Regex.IsMatch(response, fastbootEraseRegular))
                    {
                        SwDownloadErrCode = 1154;
                        throw new Exception("Failed to program the command " + commandToSendPonse);
                    }
                }                
            return true;
            }
            catch (Exception exp)
            {
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(exp.Message);
            }
            return false;
        }

        /// <summary>
        /// Runs a command line in a hidden cmd process, collects its standard error asynchronously
        /// through process_ErrorDataReceived, and returns the shared fastbootOutput text. It first
        /// waits up to timeoutMilliSecForResponse for m_ADBEvent, which the handler sets at end of
        /// stream, and then up to timeoutMilliSecForEveryCommand for the process to exit. A process
        /// still running after that is killed and an exception is thrown. If the event never fired,
        /// the method also throws.
        /// </summary>
        private string ExecuteCommand_Asynch(string command, int timeoutMilliSecForEveryCommand, int timeoutMilliSecForResponse)
         {
            //Create process
            System.Diagnostics.ProcessStartInfo pStartInfo = new System.Diagnostics.ProcessStartInfo("cmd");
            // Shell execution must be off for stream redirection; cmd reads the command from its
            // redirected input rather than from arguments.
            pStartInfo.UseShellExecute = false;
            pStartInfo.RedirectStandardInput = true;
            pStartInfo.RedirectStandardOutput = true;
            pStartInfo.RedirectStandardError = true;
            pStartInfo.CreateNoWindow = true;
            bool bTimedOut = false;

            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(pStartInfo))
            {
                using (StreamWriter defaultinput = process.StandardInput)
                {
                    //http://stackoverflow.com/questions/139593/processstartinfo-hanging-on-waitforexit-why             
                    process.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
                    // The handler is attached and reading starts before the command is written, so
                    // stderr lines produced early are not missed.
                    process.BeginErrorReadLine();

                    defaultinput.WriteLine(command);
                    // Closing input makes cmd exit after the single command line, which ends the
                    // error stream and fires the end-of-stream callback.
                    defaultinput.Close();

                    // WaitOne returns true when the handler signalled the end of the error stream,
                    // and false when the response timeout expired first. The exit wait below runs
                    // in either case.
                    bTimedOut = m_ADBEvent.WaitOne(timeoutMilliSecForResponse);

                    // This is a second, separate budget, so the total wait can reach both timeouts
                    // added together, e.g. 30000 plus 60000 ms.
                    process.WaitForExit(timeoutMilliSecForEveryCommand);
                    if (!process.HasExited)
                    {
                        // Responding only selects the message; both branches detach the handler
                        // and kill the process before throwing.
                        if (process.Responding)
                        {
                            // Detaching stops later lines from this process from landing in the
                            // shared fastbootOutput. Removing by a new delegate works because
                            // delegates for the same method and target compare equal.
                            process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                            process.CloseMainWindow();
                            process.Kill();
                            throw new Exception("Timedout! closing the process");
                        }
                        else
                        {
                            process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                            process.Kill();
                            throw new Exception("Timedout, and not responding; therefore, Kill the process");
                        }
                    }

                    // Checked only after a normal exit, so a process that exited before the end
                    // signal arrived within its window still fails.
                    if (bTimedOut == false)
                    {
                        throw new Exception("ADB command response Timedout!");
                    }
                }
            }
            // The same field is the return value, so it also holds anything appended since a
            // caller last cleared it.
            UpdateDebugWindow(fastbootOutput);

            return fastbootOutput;
        }

        /// <summary>
        /// Runs a command line in a hidden cmd process and returns everything written to standard
        /// output. That includes cmd's own startup text and echoed command line as well as the
        /// command's output. IsDeviceInFastBootMode relies on this runner.
        /// </summary>
        private string ExecuteCommand_StandardOut(string command, int timeoutMilliSecForEveryCommand)
        {
            //Create process
            System.Diagnostics.ProcessStartInfo pStartInfo = new System.Diagnostics.ProcessStartInfo("cmd");
            pStartInfo.UseShellExecute = false;
            pStartInfo.RedirectStandardInput = true;
            pStartInfo.RedirectStandardOutput = true;
            pStartInfo.RedirectStandardError = true;
            pStartInfo.CreateNoWindow = true;
            string output="";
             // Cleared so that any code afterwards comes only from the timeout branches below.
             SwDownloadErrCode = 0;

            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(pStartInfo))
            {
                using (StreamWriter defaultinput = process.StandardInput)
                {
                    using (StreamReader stdOut = process.StandardOutput)
                    {
                    defaultinput.WriteLine(command);
                    defaultinput.Close();

                    // ReadToEnd returns only when cmd closes standard output, normally when it
                    // exits, so the wait below covers only what remains after that.
                    output = stdOut.ReadToEnd();

                    process.WaitForExit(timeoutMilliSecForEveryCommand);
                    if (!process.HasExited)
                    {
                        // The responding branch closes the main window without killing the
                        // process, while the other branch kills it. Each sets its own code (1155
                        // or 1156) and throws.
                        if (process.Responding)
                        {
                            process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                            process.CloseMainWindow();
                            SwDownloadErrCode = 1155;
                            throw new Exception("Timedout! closing the process");
                        }
                        else
                        {
                            process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                            process.Kill();
                            SwDownloadErrCode = 1156;

                            throw new Exception("Timedout, and not responding; therefore, Kill the process");
                        }
                    }
                }
                }
            }
            // The full output is logged before it is returned.
            UpdateDebugWindow(output);

            return output;
        }
        /// <summary>
        /// Runs a command line in a hidden cmd process and returns what it wrote to standard error,
        /// which is the text the fastboot callers in this file check for results and timing. It
        /// clears SwDownloadErrCode first; the two timeout cases set 1157 or 1158 and throw.
        /// </summary>
        private string ExecuteCommand(string command, int timeoutMilliSecForEveryCommand)
        {
            SwDownloadErrCode = 0;
            //Create process
            System.Diagnostics.ProcessStartInfo pStartInfo = new System.Diagnostics.ProcessStartInfo("cmd");
            pStartInfo.UseShellExecute = false;
            pStartInfo.RedirectStandardInput = true;
            pStartInfo.RedirectStandardOutput = true;
            pStartInfo.RedirectStandardError = true;
            pStartInfo.CreateNoWindow = true;

            string output="";
            using (System.Diagnostics.Process process = System.Diagnostics.Process.Start(pStartInfo))
            {
                using (StreamWriter defaultinput = process.StandardInput)
                {
                    // Only standard error is read and returned.
                    using (StreamReader stdOut = process.StandardError)
                    {
                        defaultinput.WriteLine(command);
                        defaultinput.Close();

                        // Blocks until the stream closes, normally at process exit, so the exit
                        // timeout below counts from that point.
                        output = stdOut.ReadToEnd();

                        process.WaitForExit(timeoutMilliSecForEveryCommand);
                        if (!process.HasExited)
                        {
                            if (process.Responding)
                            {
                                process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                                // In this branch the process is asked to close but is not killed
                                // before the exception leaves the using blocks.
                                process.CloseMainWindow();
                                SwDownloadErrCode = 1157;
                                throw new Exception("Timedout! closing the process");
                            }
                            else
                            {
                                process.ErrorDataReceived -= new DataReceivedEventHandler(process_ErrorDataReceived);
                                process.Kill();
                                SwDownloadErrCode = 1158;
                                throw new Exception("Timedout, and not responding; therefore, Kill the process");
                            }
                        }
                    }
                }
            }
            UpdateDebugWindow(output);

            return output;
        }

        /// <summary>
        /// Derives one file's size in MB from its length on disk, and its transfer time from the
        /// text after "finished. total time:" in the fastboot response, cut at the first 's'. For
        /// example, a 10485760-byte file and a response ending "finished. total time: 4.321s" give
        /// 10 MB and 4.321 s. A missing file sets 1159, is reported, and throws; text that does not
        /// parse as a number throws FormatException to the caller.
        /// </summary>
        private void FastBootThroughput(string input, string file,
              out double sizeMB,
              out double  timeInSecs
            )
        {
            string front = "";
            sizeMB = 0; timeInSecs = 0;
             SwDownloadErrCode = 0;
            bool logErrorToFile = false;
            if (File.Exists(file))
            {
                FileInfo info = new FileInfo(file);
                double size = info.Length;
                 string searchSubString = "finished. total time:";
                 // Takes everything after the marker to the end of the input, so "... finished.
                 // total time: 4.321s\r\n" leaves " 4.321s\r\n".
                 front = input.Substring(input.IndexOf(searchSubString) +
                    searchSubString.Length, input.Length - input.IndexOf(searchSubString) - searchSubString.Length);
                 if (front.Contains("s"))
                 {
                     front = front.Substring(0, front.IndexOf('s'));
                 }
                // Dividing the byte count by 1024 twice gives binary megabytes, so 10485760 bytes
                // becomes 10.
                size = size / 1024f / 1024f;
                sizeMB = size;
                timeInSecs = Convert.ToDouble(front);
            }
            else
            {
                   // The code is set and reported before the throw, so callers' catches see 1159
                   // already in place.
                   SwDownloadErrCode = 1159;
                  Verify_Error_Type(logErrorToFile);
                 throw new Exception("Failed to find the file " + file);
            }
        }

        /// <summary>
        /// Handles cmd's asynchronous standard-error lines during ExecuteCommand_Asynch. Each
        /// non-empty line is logged and appended to fastbootOutput; a null or empty line sets
        /// m_ADBEvent and releases the wait there.
        /// </summary>
        void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            if (!string.IsNullOrEmpty(e.Data))
            {
                UpdateDebugWindow(e.Data);
                // Lines are joined without a separator, so "OKAY" followed by "finished" becomes
                // "OKAYfinished". The response patterns and the throughput marker are searched in
                // that joined text.
                fastbootOutput += e.Data;
            }
            else
            {   //if it is null!!, then we assume it has reached to the end of the file!
                Debug.WriteLine("******************\r\n");
                // An empty line sets the event as well as the end-of-stream null, since both fail
                // the check above.
                m_ADBEvent.Set();
            }
        }

        /// <summary>
        /// Uploads a CEFS modem file and its partition file through the phone object. When
        /// bUseDirectoryPathFromQMSCT is Yes, both names are first joined onto the
        /// BINARY_IMAGE_FOLDER_PATH global folder, which must exist (1160). Either file missing
        /// sets 1161 or 1162. The message callback is on during the upload and is switched off in
        /// finally; any failure returns false after Verify_Error_Type(true).
        /// </summary>
        [QTMTest(Description = "Test requires a QPST connection")]
        public bool UploadCEFSFile()
        {
             SwDownloadErrCode = 0;
            bool logErrorToFile = false;

            try
            {
                if (bUseDirectoryPathFromQMSCT == SelectOption.Yes)
                {
                    string buildFolderPath = "";
                    GlobalVariable.GetGlobalVariable("BINARY_IMAGE_FOLDER_PATH", out buildFolderPath);
                    if (Directory.Exists(buildFolderPath))
                    {
                        // The combined paths replace the field values, so they stay in effect
                        // after this call.
                        sCefsModemFileName = Path.Combine(buildFolderPath, sCefsModemFileName);
                        sPartitionFileName = Path.Combine(buildFolderPath, sPartitionFileName);
                    }
                    else
                    {
                         SwDownloadErrCode = 1160;
                        Verify_Error_Type(logErrorToFile);
                        throw new Exception("Directory: " + buildFolderPath + " does not exists!");
                    }
                }

                if (!File.Exists(sCefsModemFileName))
                {
                     SwDownloadErrCode = 1161;
                  
                    throw new Exception("Failed to find CEFS file: " + sCefsModemFileName);
                }
                if (!File.Exists(sPartitionFileName))
                {
                     SwDownloadErrCode = 1162;
                    throw new Exception("Failed to find CEFS file: " + sPartitionFileName);
                }

                UpdateDebugWindow("Uploading CEFS File: " + sCefsModemFileName + "partition file: " + sPartitionFileName);

                phone.EnableSwDownloadMessagesCallback(true);
                // A 300 ms pause separates enabling the callback from starting the upload.
                Thread.Sleep(300);
                phone.UploadCEFSFile(sCefsModemFileName, sPartitionFileName);



                UpdateDebugWindow("Successfully uploaded the CEFS file " + sCefsModemFileName);
                return true;
            }
            catch (Exception e)
            {
                // Unlike most methods here, this method passes true to Verify_Error_Type on
                // failure.
                logErrorToFile = true;
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(e.Message);
                return false;
            }
            finally
            {
                // Runs on success and failure alike, so the callback is switched off on both exit
                // paths.
                phone.EnableSwDownloadMessagesCallback(false);
            }
        }

        /// <summary>
        /// Sleeps a random time below maximumDelayInMilliSecs. The generator is seeded from the
        /// COMPORT_AT_START global plus the current millisecond, so different port values give
        /// different seeds. With no value stored it returns at once, and it always returns true.
        /// </summary>
        public bool RandomDelay(int maximumDelayInMilliSecs)
        {
            string tStr = "";
            GlobalVariable.GetGlobalVariable("COMPORT_AT_START", out tStr);
            if (tStr.Length > 0)
            {
                // A non-numeric value makes Convert.ToInt32 throw, and nothing in this method
                // catches it.
                int dynamicPortNumber = Convert.ToInt32(tStr);
                int seed = DateTime.Now.Millisecond;
                // For example, port 7 at millisecond 250 gives seed 257. Next(0, max) returns a
                // value from 0 to max-1, and a negative maximum throws.
                Random randGen = new Random(dynamicPortNumber + seed);
                int result = randGen.Next(0, maximumDelayInMilliSecs);
                UpdateDebugWindow("Waiting for " + result + " milisecs ");
                Thread.Sleep(result);
            }
            return true;
        }

        /// <summary>
        /// Waits a fixed base time, then a delay proportional to the part of the port number above
        /// 1000. For example, port 1003 with the default 100 ms offset sleeps 1000 ms and then 300
        /// ms. A port of 1000 or less still takes the base sleep, then sets 1163 and returns false.
        /// Exceptions are only logged, and the method returns true.
        /// </summary>
        public bool DelayBasedOnPort(int portNumber,
            int offsetInMilliSecs = 100, int baseTimeOutInSecs = 1)
        {
            SwDownloadErrCode = 0;
            bool logErrorToFile = false;
            UpdateDebugWindow("------------DelayBasedOnPort--------------");
            try
            {
                // The base sleep runs before the port is checked, so even a rejected number costs
                // baseTimeOutInSecs.
                Thread.Sleep(baseTimeOutInSecs * 1000);
                if (portNumber > 1000)
                {
                    // Only the part above 1000 counts: 1010 becomes 10, which gives 1000 ms with
                    // the default offset.
                    portNumber -= 1000;
                    int waitTime = portNumber * offsetInMilliSecs;
                    UpdateDebugWindow("Waiting for Milli Secs: " + waitTime);
                    Thread.Sleep(waitTime);
                }
                else
                {
                    UpdateDebugWindow("Do not have the panel number in correct format: "
                        + portNumber);
                    SwDownloadErrCode = 1163;
                    Verify_Error_Type(logErrorToFile);
                    return false;
                }
            }
            catch (Exception e)
            {
                UpdateDebugWindow(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Sleeps the panel number times offsetInMilliSecs, so "4" with 250 gives 1000 ms. An empty
        /// panel is logged and returns true without waiting, and a value of 0 or less returns
        /// false. A non-numeric value sets 1164 in the catch but still returns true.
        /// </summary>
        public bool DelayBasedOnPanel(string panel, int offsetInMilliSecs)
        {
            SwDownloadErrCode = 0;
            bool logErrorToFile = false;
            UpdateDebugWindow("------------DelayBasedOnPanel--------------");
            try
            {
                if (panel.Length > 0)
                {
                    int panelNumber = Convert.ToInt32(panel);
                    if (panelNumber > 0)
                    {
                        int waitTime = panelNumber * offsetInMilliSecs;
                        UpdateDebugWindow("Panel Number " + panelNumber + " Waiting for Milli Secs: " + waitTime);
                        Thread.Sleep(waitTime);
                    }
                    else
                    {
                        UpdateDebugWindow("Panel needs to be > 0");
                        return false;
                    }
                }
                else
                {
                    // No code is set and the method does not fail: a missing panel value means no
                    // delay.
                    UpdateDebugWindow("Panel variable does not contain any value");
                }

            }
            catch (Exception e)
            {
                SwDownloadErrCode = 1164;
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow(e.Message);
            }
            return true;
        }

        /// <summary>
        /// Records the current local time in the startTime field that EndTime reads, so it must be
        /// called before EndTime.
        /// </summary>
        public bool StartTime()
        {
            startTime = DateTime.Now;
            return true;
        }

        /// <summary>
        /// Computes the seconds elapsed since the last StartTime call from the shared startTime
        /// field, logs both timestamps and the difference, and always returns true. A start at
        /// 10:00:00 and an end at 10:01:30.5 gives 90.5. Both calls use local DateTime.Now, so a
        /// clock change between them shifts the result.
        /// </summary>
        public bool EndTime(out double totalElapsedTimeInSeconds)
        {
            DateTime stopTime = DateTime.Now;
            TimeSpan elapsedTime = stopTime.Subtract(startTime);
            UpdateDebugWindow("-------------- Total Time Diff --------------");
            UpdateDebugWindow("Start Time    : " + startTime.ToString());
            UpdateDebugWindow("End Time      : " + stopTime.ToString());
            UpdateDebugWindow("TimeDiff      : " + elapsedTime.TotalSeconds.ToString() + " secs");

            totalElapsedTimeInSeconds = elapsedTime.TotalSeconds;
            return true;
        }

        /// <summary>
        /// Starts a factory image download of sLocalFile through the phone object, passing the
        /// custom-programmer flag cast to byte and armprgID cast to uint. The message callback is
        /// on for the duration and is switched off in finally. Any exception returns false after
        /// Verify_Error_Type(true).
        /// </summary>
        [QTMTest(Description = "Test requires a QPST connection")]
        public bool FactoryImageDownload()
        {
            SwDownloadErrCode = 0;
            try
            {
                UpdateDebugWindow("Factory Image download File: " + sLocalFile);
                UpdateDebugWindow("Program ID: " + armprgID);

                phone.EnableSwDownloadMessagesCallback(true);
                // A 300 ms pause between enabling the callback and starting the download, as in
                // UploadCEFSFile.
                Thread.Sleep(300);

                //set to false to not using the custom arm.mbn which is hardcoded to 8960
                //true to use the custom arm.mbn
                phone.StartFactoryImageDownload(sLocalFile, (byte)bUseCustomArmProg, (uint)armprgID);
                UpdateDebugWindow("Factory Image downloaded: " + sLocalFile);
                return true;
            }
            catch (Exception e)
            {
                // Called with true, the same as UploadCEFSFile's failure path.
                Verify_Error_Type(true);

                UpdateDebugWindow(e.Message);
                return false;
            }

            finally
            {
                phone.EnableSwDownloadMessagesCallback(false);
            }
        }

        /// <summary>
        /// Writes status as the only line of a text file named filebaseName plus a global
        /// variable's value plus ".txt"; "run_" and "3" give "run_3.txt". Opening without sharing
        /// can fail while another process holds the file, so the write is retried up to
        /// MAX_EMMC_USER_PARTITION_ENTRY times with no pause. It returns true on the first success
        /// and false when every attempt fails.
        /// </summary>
        public bool UpdateTestRunProcess(string filebaseName, string globalVariableName, string status)
        {
            SwDownloadErrCode = 0;
            bool logErrorToFile = false;
            try
            {
                string partitionConfigVariableValue = "";
                GlobalVariable.GetGlobalVariable(globalVariableName, out partitionConfigVariableValue);
                string fullFilePath = filebaseName + partitionConfigVariableValue + ".txt";
                // The loop counter only counts attempts; every attempt writes the same path.
                for (int i = MAX_EMMC_USER_PARTITION_ENTRY; i > 0; i--)
                {
                    try
                    {
                        // Create replaces any existing content. The status is written from the
                        // start of the file.
                        FileStream fs = File.Open(fullFilePath, FileMode.Create, FileAccess.Write, FileShare.None);
                        StreamWriter sw = new StreamWriter(fs);
                        sw.WriteLine(status);
                        // Flush is needed because fs is closed directly and the StreamWriter is
                        // never disposed; without it the buffered status would not reach the file.
                        sw.Flush();
                        fs.Close();
                        UpdateDebugWindow("Updated File " + fullFilePath + " with status " + status);
                        return true;
                    }
                    catch (Exception e)
                    {
                        // A failed attempt is only logged, and the loop moves straight on to the
                        // next one.
                        UpdateDebugWindow(e.Message + " Retrying to update the file status ");
                    }
                }
            }
            catch (Exception e)
            {
                // Reached when the global lookup or the path building throws. Failures inside the
                // loop are handled above and end in the final false without a code.
                SwDownloadErrCode = 1166;
                Verify_Error_Type(logErrorToFile);
                UpdateDebugWindow("Error encounter: " + e.Message);
            }
            return false;
        }



    }
}
