using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Diagnostics;

using CSTCore.Logging;

namespace CSTCore.Utils
{

    /// <summary>
    ///     Abstract class to wrap the adb executable
    /// </summary>
    public abstract class AdbWrapperBase : SupportedApplicationBase
    {
        /// <summary>
        /// Default timeout for every adb call that takes no explicit one: 60000 ms, about one
        /// minute.
        /// </summary>
        public const int ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS = 60000;
        /// <summary>
        /// The process-name checks use this name without its extension, so "adb" is what is looked
        /// up in the process list.
        /// </summary>
        protected const string adbExecutable = "adb.exe";


        /// <summary>
        /// Sent as the "-s" serial on every per-device command. When it is empty the commands keep
        /// a bare "-s" with nothing after it, and the presence checks look for an empty entry in
        /// the device list.
        /// </summary>
        protected string deviceId = "";			
        /// <summary>
        /// Passed to the interactive runner as the text that marks the end of a command's output.
        /// It is only read when runShellCommandsInteractively is true.
        /// </summary>
        protected string prompt = "";
        /// <summary>
        /// When this is empty, busybox is run by name from the device's own PATH. Otherwise
        /// "/busybox" is added to this folder.
        /// </summary>
        protected string busyboxlocation = "";
        protected bool runShellCommandsInteractively;
        /// <summary>
        /// This is only read by RunShellCommandWithBusyBox. Every other shell call ignores it.
        /// </summary>
        protected bool useBusyBox;
        /// <summary>
        /// This flag is passed on as the skip-logging flag for some calls. So true means ADB output
        /// is kept out of the other log windows, and it is the inverse of
        /// SetLoggingToOtherWindowsState's argument.
        /// </summary>
        protected bool dontShowADBonOtherWindows;


        // Base constructor is protected so that it can only be instantiated from a derived class
        protected AdbWrapperBase()
        {
        }

        public abstract int StartBackgroundShellCommand( string command );

        public abstract void WaitForBackgroundShellCommandToComplete( int processId, int timeoutMs );

        public abstract void KillProcessById( int processId );

        public abstract void KillProcessByName( string processName );

        public abstract bool IsProcessRunning( string processName );

        public bool UseBusyBox
        {
            get
            {
                return this.useBusyBox;
            }
            set
            {
                this.useBusyBox = value;
            }
        }

        /// <summary>
        ///     Gets the ADB process running and /re-starts it as needed
        /// </summary>
        /// <returns>Nothing</returns>
        public static void StartServer()
        {
            // Counts tries of "adb devices". The first branch allows 3 tries and the second allows
            // 12. A try counts even if it fails.
            int deviceIdTryCount = 0;
            // Counts one-second polls while waiting for the start-server banner. The limit is 30.
            int serverStartLoopCount = 0;
            // If a server is already running, only check that it answers. Starting a second one is
            // not needed.
            if ( ProcessRunner.IsRunningByName( Path.GetFileNameWithoutExtension( adbExecutable ) ) )
            {
                // Up to 3 tries, 1 s apart. The third failure rethrows the last exception as it
                // is.
                while ( true )
                {
                    deviceIdTryCount += 1;
                    try
                    {
                        GetDeviceIdList( 5000 );
                        Logger.EnqueueVerboseText( "Got device ID list, deviceIdTryCount = " + deviceIdTryCount.ToString() );
                        break;
                    }
                    catch
                    {
                        if ( deviceIdTryCount == 3 )
                        {
                            throw;
                        }
                        Thread.Sleep( 1000 );
                    }
                }
            }
            else
            {
                // Interactive mode lets the loop below read the output so far while adb
                // start-server is still running.
                ProcessRunner adbRunner = new ProcessRunner();
                adbRunner.StartInteractiveProcess( adbExecutable, "start-server", "", 100 );
                serverStartLoopCount = 0;
                // Poll once a second for the daemon banner, giving about 30 s in total. It breaks
                // out early once the device list comes back.
                do
                {
                    // Success is judged only by this text in stdout. If adb changes the wording,
                    // this loop waits out the full 30 s and then throws.
                    if ( adbRunner.GetInteractiveOutput().StandardOutput.Contains( "daemon started successfully" ) )
                    {
                        Logger.EnqueueVerboseText( "Server started, startLoopCount = " + serverStartLoopCount.ToString() );
                        deviceIdTryCount = 0;
                        while ( true )
                        {
                            deviceIdTryCount += 1;
                            try
                            {
                                GetDeviceIdList( 5000 );
                                Logger.EnqueueVerboseText( "Got device ID list, deviceIdTryCount = " + deviceIdTryCount.ToString() );
                                break;
                            }
                            catch
                            {
                                // 2018-07-23: looks like "adb devices" can return successfully on a freshly started instance of the server, but will actually fail with a timeout
                                // on the first few tries, so retry a number of times to allow the server to settle
                                if ( deviceIdTryCount == 12 )
                                {
                                    throw;
                                }
                                Thread.Sleep( 1000 );
                            }
                        }
                        // Leaves the do-while with serverStartLoopCount below 30, so the check
                        // after the loop does not throw.
                        break;
                    }
                    Thread.Sleep( 1000 );
                    serverStartLoopCount += 1;
                }
                while ( serverStartLoopCount != 30 );
                // The loop only ends with the count at 30 when the banner never showed up.
                if ( serverStartLoopCount == 30 )
                {
                    throw new Exception( "Unable to start ADB after ~30 seconds, giving up" );
                }
            }
        }


        /// <summary>
        ///     Stops the ADB server and waits for the adb process to exit
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public static void KillServer()
        {
            // Nothing to stop if no adb process is running, and calling kill-server would just
            // start a new client.
            if ( Process.GetProcessesByName( Path.GetFileNameWithoutExtension( adbExecutable ) ).Length > 0 )
            {
                RunAdbCommand( "kill-server" );

                // 2018-02-26
                // in the past, we would simply call "adb kill-server" and then later reference the adb assembly (which meant we'd dynamically spawn an adb.exe instance)
                // but this causes a race condition, since we don't wait on "adb kill-server" to fully complete before moving on.. 
                //
                // now we explicitly wait for the process named "adb" to no longer be running before leaving this method
                //

                bool adbWasRunning = false;

                // Wait up to 10 × 250 ms, about 2.5 s, for every adb process to be gone.
                for ( int count = 0; count < 10; count += 1 )
                {
                    if ( Process.GetProcessesByName( Path.GetFileNameWithoutExtension( adbExecutable ) ).Length == 0 )
                    {
                        // Despite its name, true here means adb has exited.
                        adbWasRunning = true;
                        break; // adb successfully exited
                    }

                    Thread.Sleep( 250 );
                }

                // This is still false when some adb process, from any source, is running after
                // about 2.5 s.
                if ( adbWasRunning == false )
                {
                    throw new Exception( "Adb process found in process list" );
                }
            }
        }

        /// <summary>
        ///     Issues an ADB kill but then starts it again
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public static void RestartServer()
        {
            // The kill has to fully finish first, or StartServer would see the dying process and
            // only poll it.
            KillServer();
            StartServer();
        }

        /// <summary>
        ///     Gets the IDs of the devices visible to adb
        /// </summary>
        ///
        /// <returns>
        ///     List of device IDs
        /// </returns>
        public static List<string> GetDeviceIdList( int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, bool checkInFastboot = false )
        {
            // This stays empty when adb prints only its header line, which means no devices are
            // attached. An empty list is returned; nothing is thrown.
            List<string> result = new List<string>();

            string response;
            if ( checkInFastboot )
            {
                // This is passed to adb as its arguments, so "fastboot" is sent to adb here and
                // not to fastboot.exe.
                response = RunAdbCommand( "fastboot devices", timeoutMs, true );
            }
            else
            {
                response = RunAdbCommand( "devices", timeoutMs, true );
            }

            // Even with no devices, adb prints a header line. So fully empty output is treated as
            // a failed call, and that is what StartServer's retry loops catch.
            if ( response.Trim() == "" )
            {
                throw new Exception( "ADB devices returned no output" );
            }

            string[] fields = TextParsing.SplitStringIntoLines( response, StringSplitOptions.RemoveEmptyEntries );

            //no, really...thats how you check for device in adb
            for ( int index = 0; index < fields.Length; index++ )
            {
                // Device lines are "serial<TAB>state"; the header line has no tab.
                if ( fields[ index ].Contains( '\t' ) )
                {
                    // Only "\tdevice" is stripped. A device in another state, such as "offline" or
                    // "unauthorized", is added with its tab and state still attached, so it won't
                    // equal a plain serial.
                    result.Add( fields[ index ].Replace( "\tdevice", "" ) );
                }
            }

            return result;
        }

        /// <summary>
        ///     Gets the selectable online states of a CPU
        /// </summary>
        ///
        /// <returns>
        ///     List of online states, or "Not Exist" if the CPU has no online setting
        /// </returns>
        public static List<string> GetCpuOnlineStateList( string cpuId, string deviceId = "", int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            List<string> result = new List<string>();

            // With no deviceId, adb picks the one attached device itself and fails when more than
            // one is attached.
            string command;
            if ( deviceId == "" )
            {
                command = "shell ";
            }
            else
            {
                command = string.Format( "-s {0} shell ", deviceId );
            }
            // cpuId is put into the path as given, for example "cpu1".
            command = command + "cat /sys/devices/system/cpu/" + cpuId + "/online";

            string response = RunAdbCommand( command, timeoutMs, true );

            // A missing file still returns text, so empty output means the call itself failed.
            if ( response.Trim() == "" )
            {
                throw new Exception( "ADB devices returned no output" );
            }

            // The file's content is not parsed. Any readable online file gives the fixed choices
            // default, online and offline.
            if ( response.Contains( "No such file or directory" ) )
            {
                // This is a sentinel value the caller must check for; no exception is thrown.
                result.Add( "Not Exist" );
            }
            else
            {
                result.Add( "default" );
                result.Add( "online" );
                result.Add( "offline" );
            }

            return result;
        }

        /// <summary>
        /// Returns "default" followed by each governor the kernel lists. If the file is missing, it
        /// returns a single empty string.
        /// </summary>
        public static List<string> GetCpuAvailableScalingGovernorList( string cpuId, string deviceId = "", int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            List<string> result = new List<string>();

            string command;
            if ( deviceId == "" )
            {
                command = "shell ";
            }
            else
            {
                command = string.Format( "-s {0} shell ", deviceId );
            }
            // The sysfs file holds the governor names on one line, separated by spaces.
            command = command + "cat /sys/devices/system/cpu/" + cpuId + "/cpufreq/scaling_available_governors";

            string response = RunAdbCommand( command, timeoutMs, true );

            if ( response.Trim() == "" )
            {
                throw new Exception( "ADB devices returned no output" );
            }

            if ( response.Contains( "No such file or directory" ) )
            {
                // Sentinel: a one-item list holding "", not an empty list.
                result.Add( "" );
            }
            else
            {
                result.Add( "default" );

                // Splitting on tab and space with empty entries removed turns "a b\n" into its
                // names. Any trailing newline is left to the helper's trimming.
                string[] fields = TextParsing.SplitStringIntoFields( response, new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries );

                for ( int index = 0; index < fields.Length; index++ )
                {
                    result.Add( fields[ index ] );
                }
            }

            return result;
        }

        /// <summary>
        /// Same shape as the governor list: "default" and then each frequency as a string, or a
        /// single "" if the file is missing.
        /// </summary>
        public static List<string> GetCpuAvailableFrequency( string cpuId, string deviceId = "", int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            List<string> result = new List<string>();

            string command;
            if ( deviceId == "" )
            {
                command = "shell ";
            }
            else
            {
                command = string.Format( "-s {0} shell ", deviceId );
            }
            // Values are the kernel's listed frequencies, taken as text and not converted.
            command = command + "cat /sys/devices/system/cpu/" + cpuId + "/cpufreq/scaling_available_frequencies";

            string response = RunAdbCommand( command, timeoutMs, true );

            if ( response.Trim() == "" )
            {
                throw new Exception( "ADB devices returned no output" );
            }

            if ( response.Contains( "No such file or directory" ) )
            {
                result.Add( "" );
            }
            else
            {
                result.Add( "default" );

                // For example, "300000 600000 " gives ["default", "300000", "600000"] once empty
                // entries are dropped.
                string[] fields = TextParsing.SplitStringIntoFields( response, new char[] { '\t', ' ' }, StringSplitOptions.RemoveEmptyEntries );

                for ( int index = 0; index < fields.Length; index++ )
                {
                    result.Add( fields[ index ] );
                }
            }

            return result;
        }

        /// <summary>
        ///     Gets the version of the the ADB.exe reported by the binary
        /// </summary>
        ///
        /// <returns>
        ///     string - adb executable version string
        /// </returns>
        public static string GetAdbVersionString()
        {
            string fullMessage = RunAdbCommand( "version" );
            // Only the first line of "adb version" is kept, up to the first CRLF.
            return TextParsing.GetFirstInstanceOfTextBetween( fullMessage, "", "\r\n" );
        }

        /// <summary>
        ///     Gets the current device ID
        /// </summary>
        ///
        /// <returns>
        ///     string - Serial Number
        /// </returns>
        public string GetDeviceId()
        {
            return this.deviceId;
        }

        /// <summary>
        ///     Verifies that the configured device is still visible on the ADB interface
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void VerifyDeviceIsPresent()
        {
            // This does an exact match against the list. A device listed with a non-"device" state
            // is not matched, because its state text is still attached.
            if ( !GetDeviceIdList().Contains( deviceId ) )
            {
                throw new Exception( String.Format( "Device {0} not present", deviceId ) );
            }
        }

        /// <summary>
        /// Like VerifyDeviceIsPresent, but returns false instead of throwing. An exception from
        /// GetDeviceIdList itself still comes through.
        /// </summary>
        public bool IsDeviceAvailable()
        {
            if ( !GetDeviceIdList().Contains( deviceId ) )
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        ///     Issues a reboot to the phone
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void Reboot( AdbRebootMode adbRebootMode, int timeoutMs )
        {
            // The timer starts before the fixed 5 s sleep, but 5 s is then taken off the budget.
            // So the total wait is still about timeoutMs when it is above 5000.
            StopWatch stopwatch = new StopWatch();
            if ( adbRebootMode == AdbRebootMode.Normal )
            {
                RunAdbCommand( string.Format( "-s {0} reboot", deviceId ) );
                // Gives the device time to drop off the bus. Polling at once would find it still
                // listed from before the reboot.
                Thread.Sleep( 5000 );
                // Budgets of 5000 ms or less are left as they are, so for those the wait can go
                // past timeoutMs.
                if ( timeoutMs > 5000 )
                {
                    timeoutMs -= 5000;
                }
                TimeSpan timeElapsed;
                while ( true )
                {
                    // Being listed only means adb sees the device again. Boot may not be finished,
                    // so only a 1 s settle pause follows.
                    if ( GetDeviceIdList().Contains( deviceId ) )
                    {
                        Thread.Sleep( 1000 );
                        return;
                    }
                    timeElapsed = stopwatch.GetElapsedTime();
                    // For example, with timeoutMs 60000: after the 5 s sleep the budget is 55000,
                    // measured from the timer that started before that sleep.
                    if ( timeElapsed.TotalMilliseconds > timeoutMs )
                    {
                        throw new TimeoutException();
                    }
                    Thread.Sleep( 1000 );
                }
            }
            else
            {
                throw new Exception( "Unsupported ADB reboot mode: " + adbRebootMode.ToString() );
            }
        }

        /// <summary>
        /// Polls with no pause between tries, so "adb devices" runs back to back until the device
        /// appears or the time runs out.
        /// </summary>
        public void WaitForDevice( int timeoutMs )
        {
            StopWatch stopwatch = new StopWatch();
            do
            {
                if ( GetDeviceIdList().Contains( deviceId ) )
                {
                    Logger.EnqueueVerboseText( "Device found on ADB" );
                    return;
                }
            } while ( stopwatch.GetElapsedTime().TotalMilliseconds <= timeoutMs );
            throw new Exception( "Didn't see device after " + timeoutMs.ToString() + "ms" );
        }

        /// <summary>
        ///     Send a shell command to the phone to run on the device
        /// </summary>
        ///
        /// <param name="commandString">Command to send to the device</param>
        /// <param name="timeoutMs">Timeout in ms to process the command</param>
        /// <param name="ignoreUnknownErrors">If false, an error is thrown is encountered with the command</param>
        ///
        /// <returns>
        ///     Output of the command
        /// </returns>
        public string RunShellCommand( string commandString, int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, bool skipLoggingOutput = false, bool ignoreUnknownErrors = false )
        {
            string result;
            // The command is wrapped in double quotes for the host side. Any double quotes inside
            // commandString are not escaped, so they end the quoted part early.
            string fullCommandString = string.Format( "-s {0} shell \"{1}\"", deviceId, commandString );
            try
            {
                // The interactive path sends the bare command to an open shell and waits for the
                // prompt. The other path runs a new adb process for each command.
                if ( runShellCommandsInteractively )
                {
                    result = RunAdbCommandInteractively( commandString, deviceId, prompt, timeoutMs, ignoreUnknownErrors, skipLoggingOutput );
                }
                else
                {
                    result = RunAdbCommand( fullCommandString, timeoutMs, ignoreUnknownErrors, skipLoggingOutput );
                }
            }
            catch ( CSTCore.Exceptions.ProcessException e )
            {
                Logger.EnqueueVerboseLineSeparator();
                Logger.EnqueueVerboseText( e.processOutput.StandardOutput );
                // Only stderr goes into the new exception. Stdout is written to the log just
                // before.
                throw new System.Exception( e.processOutput.StandardError );
            }
            // The interactive path returns the shell's full stdout, which may include echoed
            // lines. Only the first non-empty line is checked below.
            string[] resultLines = TextParsing.SplitStringIntoLines( result, StringSplitOptions.RemoveEmptyEntries );
            if ( resultLines.Length > 0 )
            {
                // ": not found" on the first line is how the device shell reports an unknown
                // command. It is raised even when ignoreUnknownErrors is true.
                if ( resultLines[ 0 ].EndsWith( ": not found" ) )
                {
                    throw new Exception( string.Format( "Unexpected output: {0}", result ) );
                }
            }
            return result;
        }

        /// <summary>
        ///     Send a shell command to the phone to run on the device through busybox
        /// </summary>
        ///
        /// <param name="commandString">Command to send to the device</param>
        ///
        /// <returns>
        ///     Output of the command
        /// </returns>
        public string RunShellCommandWithBusyBox( string commandString )
        {
            string result;
            // Any exception from the busybox try, including a timeout, is caught and the command
            // is run once more without busybox.
            if ( this.useBusyBox )
            {
                try  
                {   
                    if (String.IsNullOrEmpty(busyboxlocation))
                        result = RunShellCommand( "busybox " + commandString, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, dontShowADBonOtherWindows, false );
                    else
                        result = RunShellCommand(busyboxlocation + "/busybox " + commandString, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, dontShowADBonOtherWindows, false);
                }
                catch (Exception)
                {
                    // Try again without busybox
                    result = RunShellCommand( commandString, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, false, false );
                }
            }
            else
            {
                // Run the command without busybox
                Logger.EnqueueVerboseText( "Running busybox command on device that doesn't support busybox: " + commandString );
                result = RunShellCommand( commandString, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, false, false );
            }
            return result;
        }

        /// <summary>
        /// Uses the default 60 s timeout. A long bug report can go past it.
        /// </summary>
        public string GetBugReport()
        {
            string command = string.Format( "-s {0} bugreport", deviceId );
            return RunAdbCommand( command );
        }
        
        /// <summary>
        ///     Restarts the ADB service through the device with the root account
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void RestartDaemonAsRoot()
        {
            // adbd restarts as root and the device drops off briefly, so later commands need the
            // wait that follows.
            string commandString = string.Format( "-s {0} root", deviceId );
            RunAdbCommand( commandString );
            // The pause lets the device go away first. Otherwise wait-for-device could return
            // right away against the old connection.
            Thread.Sleep( 1000 );
            RunAdbCommand( string.Format( "-s {0} wait-for-device", deviceId ) );
        }

        /// <summary>
        ///     Remounts the system for READ/WRITE capability
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void Remount()
        {
            string commandString = string.Format( "-s {0} remount", deviceId );
            string message = RunAdbCommand( commandString );
            Thread.Sleep( 1000 );
            RunAdbCommand( string.Format( "-s {0} wait-for-device", deviceId ) );
            // Exact text match, CRLF included. Any other wording, even a success reported
            // differently, goes to the fallback below.
            if ( message != "remount succeeded\r\n" )
            {
                // The fallback only waits for the device again and does not try the remount a
                // second time. If the waits succeed, the method returns without error even though
                // the message did not match.
                try
                {
                    Logger.EnqueueVerboseText( "Original Remount Did Not Work - Now performing workarounds" );
                    RunAdbCommand( string.Format( "-s {0} wait-for-device", deviceId ) );
                    WaitForDevice( ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS );
                }
                catch (System.Exception exception)
                {
                    Logger.EnqueueExceptionMsg( exception );
                    throw new Exception( String.Format( "Unexpected output: {0}", message ) );
                }
            }
        }

        /// <summary>
        ///     Pushes a file onto the device at the specified path
        /// </summary>
        ///
        /// <param name="localFilename">Full path of the file, including filename, to be pushed onto the Device</param>
        /// <param name="remoteFilename">Full path of the file, including filename, of where to place the file on the device</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void PushFile( string localFilename, string remoteFilename, int defaultTimeOut = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            // Checked before pushing, so a missing local file fails here and adb is never called.
            if ( !File.Exists( localFilename ) )
            {
                throw new Exception( "File to push " + localFilename + " does not exist" );
            }
            // Paths are not quoted, so a path with spaces splits into extra adb arguments.
            string command = string.Format( "-s {0} push {1} {2}", deviceId, localFilename, remoteFilename );
            string response = RunAdbCommand( command, defaultTimeOut );
            // These are matched against text. RunAdbCommand returns stderr in place of stdout when
            // stdout is empty, so errors printed only on stderr are caught here too.
            if ( response.Contains( "failed to copy" ) || response.Contains( "No such file or directory" ) || response.Contains( "error: protocol fault (no status)" ) )
            {
                throw new Exception( "Error pushing file " + localFilename + " to device" );
            }
        }

        /// <summary>
        /// Pushes the directory's contents into remoteDirectoryName rather than making a subfolder
        /// under it.
        /// </summary>
        public void PushDirectory( string localDirectoryName, string remoteDirectoryName, int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            // Add special "." character to get everything in the local directory
            if ( localDirectoryName.EndsWith( "\\" ) )
            {
                // For example, "C:\\a\\" becomes "C:\\a\\." and "C:\\a" becomes "C:\\a\\.". A path
                // that already ends in "\\." is left as it is.
                localDirectoryName = localDirectoryName + ".";
            }
            else if ( !localDirectoryName.EndsWith( "\\." ) )
            {
                localDirectoryName = localDirectoryName + "\\.";
            }
            string command = string.Format( "-s {0} push {1} {2}", deviceId, localDirectoryName, remoteDirectoryName );
            string response = RunAdbCommand( command, timeoutMs );
            // This check comes after the push, so for a missing folder adb runs first. Its output
            // is then thrown away in favour of this message.
            if ( !Directory.Exists( localDirectoryName ) )
            {
                throw new Exception( "Directory to push " + localDirectoryName + " does not exist" );
            }
            if ( response.Contains( "failed to copy" ) || response.Contains( "No such file or directory" ) )
            {
                throw new Exception( "Error pushing directory " + localDirectoryName + " to device" );
            }
        }

        /// <summary>
        ///     Pulls a file from the device and places it on the local machine at the specified path
        /// </summary>
        ///
        /// <param name="remoteFilename">Full path of the file, including filename, to be pulled from the Device</param>
        /// <param name="localFilename">Full path of the file, including filename, of where to place the file on the local machine</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void PullFile( string remoteFilename, string localFilename )
        {
            string command = string.Format( "-s {0} pull {1} {2}", deviceId, remoteFilename, localFilename );
            string message = RunAdbCommand( command );

            // Text match on the adb response. The local check below covers pulls that fail
            // silently.
            if ( message.Contains( "does not exist" ) )
            {
                throw new Exception( remoteFilename + " does not exist on device" );
            }
            // A directory passes this check too, because pulling a remote folder leaves a local
            // folder.
            if ( !File.Exists( localFilename ) && !Directory.Exists( localFilename ) )
            {
                throw new Exception( "Pulled file not found at " + localFilename );
            }
        }

        /// <summary>
        ///     Install an apk file on the device
        /// </summary>
        ///
        /// <param name="filename">Full pathname to the file to install</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void Install( string filename, int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS )
        {
            if ( !File.Exists( filename ) )
            {
                throw new Exception( "File to install " + filename + " does not exist" );
            }
            // "-r" replaces an app that is already installed instead of failing.
            string command = string.Format( "-s {0} install -r {1}", deviceId, filename );
            string installMsg = RunAdbCommand( command, timeoutMs );
            Logger.EnqueueVerboseText("The Response Msg of AdbWrapperBase Install API is - " + installMsg);
            // Success is judged by "Success" appearing anywhere in the response. The response
            // comes from stderr when stdout is empty.
            if ( !installMsg.Contains( "Success" ) )
            {
                throw new Exception( "Error installing: " + filename + " .ADB Response while installing: " + installMsg );
            }
        }

        /// <summary>
        ///     Uninstalls an apk file on the device
        /// </summary>
        ///
        /// <param name="filename">Full pathname to the file to uninstall</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void Uninstall( string filename )
        {
            // adb uninstall expects a package name. Whatever is passed here goes to adb as it is.
            string command = string.Format( "-s {0} uninstall {1}", deviceId, filename );
            string uninstallMsg = RunAdbCommand( command );
            if ( !uninstallMsg.Contains( "Success" ) )
            {
                throw new Exception( "Error uininstalling " + filename );
            }
        }

        /// <summary>
        ///     Checks whether a file with the given name exists on the device
        /// </summary>
        ///
        /// <param name="remoteFilename">Full filename (including path) to the file</param>
        ///
        /// <returns>
        ///     bool - true if the file exists, false if it doesn't
        /// </returns>
        public bool FileExists( string remoteFilename, bool skiplogginonGUI = false )
        {
            // Any output without "No such file or directory" counts as existing, including other
            // errors such as "Permission denied".
            string response = RunShellCommand( "ls " + remoteFilename, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, skiplogginonGUI );
            if ( response.Contains( "No such file or directory" ) )
            {
                return false;
            }
            return true;
        }


        /// <summary>
        ///     Makes a directory on the device
        /// </summary>
        ///
        /// <param name="pathName">Full path to the directory to be created</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void MakeDirectory( string pathName )
        {
            // A path that already exists, whether a file or a folder, is treated as done.
            if ( FileExists( pathName ) )
            {
                return;
            }
            // "-p" creates missing parent folders and does not fail when the folder already
            // exists.
            RunShellCommandWithBusyBox( "mkdir -p " + pathName );
            if ( !FileExists( pathName ) )
            {
                throw new Exception( "Couldn't make directory " + pathName );
            }
        }


        /// <summary>
        ///     Removes a file with the given name on the device
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file that will be removed</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void DeleteFile( string filename )
        {
            // Deleting a path that does not exist is not an error.
            if ( !FileExists( filename , dontShowADBonOtherWindows ) )
            {
                return;
            }
            // "-f" stops rm from prompting. The result is then checked by looking for the file
            // again, not by reading rm's output.
            string response = RunShellCommandWithBusyBox( "rm -f " + filename );
            if ( FileExists( filename ) )
            {
                throw new Exception( "Error deleting file " + filename + " : " + response );
            }
        }

        /// <summary>
        ///     Removes all files in a particular folder
        /// </summary>
        ///
        /// <param name="FolderPath">Full path to the folder whose files will be removed</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void DeleteAllFilesInaFolder( string FolderPath )
        {
            if ( !FileExists( FolderPath ) )
            {
                return;
            }
            // The "*" is added with no separator, so FolderPath must end in "/" to match the files
            // inside it. Without the slash, this matches siblings whose names start with the
            // folder's name.
            RunShellCommandWithBusyBox( "rm -f " + FolderPath + "*" );

            // Any entry left over, such as a subfolder that "rm -f" will not remove, makes this
            // throw.
            List<string> ioutput = GetFileNames( FolderPath );
            if ( ioutput.Count != 0 )
            {
                throw new Exception( "Failed to delete files in a folder" );
            }
        }

        /// <summary>
        ///     Gets the permissions bits of a file Since the android filesystem does not adhere to POSIX standards, we don't convert these into
        ///     a Permissions object.
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        ///
        /// <returns>
        ///     int - permission bits, one hex digit each for owner, group and others
        /// </returns>
        public int GetFilePermissions( string filename )
        {
            // Only the first whitespace-separated field of the listing is used. On a folder, that
            // field belongs to the first entry listed, not to the folder itself.
            string results = RunShellCommand( "ls -al " + filename, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, false, false );
            string[] tokens = TextParsing.SplitStringIntoFields( results, ' ', StringSplitOptions.RemoveEmptyEntries );
            // At least 3 fields are needed here, but the check below reads mode characters 1–9, so
            // the first field must be at least 10 characters long.
            if ( tokens.Length < 3 )
            {
                throw new Exception( "Error getting fields from ls response: " + results );
            }
            // One hex digit per class, matching what chmod expects. For example, "-rwxr-x---"
            // gives 0x0750, which SetFilePermissions writes back as "750".
            int permissions = 0;

            // Index 0 is the file-type character and is skipped.
            if ( tokens[ 0 ][ 1 ] == 'r' )
            {
                permissions = permissions + 0x0400;
            }
            if ( tokens[ 0 ][ 2 ] == 'w' )
            {
                permissions = permissions + 0x0200;
            }
            if ( tokens[ 0 ][ 3 ] == 'x' )
            {
                permissions = permissions + 0x0100;
            }
            if ( tokens[ 0 ][ 4 ] == 'r' )
            {
                permissions = permissions + 0x0040;
            }
            if ( tokens[ 0 ][ 5 ] == 'w' )
            {
                permissions = permissions + 0x0020;
            }
            if ( tokens[ 0 ][ 6 ] == 'x' )
            {
                permissions = permissions + 0x0010;
            }
            if ( tokens[ 0 ][ 7 ] == 'r' )
            {
                permissions = permissions + 0x0004;
            }
            if ( tokens[ 0 ][ 8 ] == 'w' )
            {
                permissions = permissions + 0x0002;
            }
            if ( tokens[ 0 ][ 9 ] == 'x' )
            {
                permissions = permissions + 0x0001;
            }
            return permissions;
        }

        /// <summary>
        ///     Sets the file permissions
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        /// <param name="permissions">Permissions to set, in hex</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void SetFilePermissions( string filename, int permissions )
        {
            // "X" formatting turns 0x0644 into "644", which chmod then reads as octal. This only
            // round-trips when each digit is 0–7.
            string formattedChmod = permissions.ToString( "X" ); // convert permissions to hex string (as implied by X)
            RunShellCommand( "chmod " + formattedChmod + " " + filename );
        }

        /// <summary>
        ///     Returns the group of a file with the supplied filename
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        ///
        /// <returns>
        ///     string - group that the file belongs to
        /// </returns>
        public string GetFileGroup( string filename )
        {
            string results = RunShellCommand( "ls -al " + filename, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, false, false );
            string[] tokens = TextParsing.SplitStringIntoFields( results, ' ', StringSplitOptions.RemoveEmptyEntries );
            if ( tokens.Length < 3 )
            {
                throw new Exception( "Error getting fields from ls response: " + results );
            }
            // Index 1 of the ls fields is returned as the group. This only holds if the ls output
            // puts the group second.
            return tokens[ 1 ].Trim();
        }

        /// <summary>
        ///     Gets a list of files in a particular folder
        /// </summary>
        ///
        /// <param name="remotePath">path to the folder</param>
        ///
        /// <returns>
        ///     list<string> - a sorted list of files in the particular folder
        /// </returns>
        public List<string> GetFileNames( string remotePath )
        {
            // Errors are detected by text, and ls prints to stdout. So a missing folder can come
            // back as a one-line list holding the error text.
            string response = RunShellCommand( "ls " + remotePath );
            string[] lines = TextParsing.SplitStringIntoLines( response, StringSplitOptions.RemoveEmptyEntries );

            Logger.EnqueueVerboseText( "The file names are " + string.Join( "; ", lines ) );

            // Sorted with the default string comparer, so the order is consistent from one call to
            // the next.
            var filteredSortedResponse = lines.OrderBy( p => p ).ToList();

            Logger.EnqueueVerboseText( "The count list in GetFileNames " + filteredSortedResponse.Count );

            return filteredSortedResponse;
        }

        /// <summary>
        ///     Gets a list of file hashes in a particular folder
        /// </summary>
        ///
        /// <param name="remotePath">path to the file</param>
        ///
        /// <returns>
        ///     list<string> - a list of file hashes in the particular folder
        /// </returns>
        public List<string> GetFileHashes( string remotePath )
        {
            List<string> hashList = new List<string>();

            // Used only to time the hash step for the log.
            StopWatch watch = new StopWatch();

            ProcessRunner streamingCommand = new ProcessRunner();
            // Opens a shell with nothing after "shell", so it stays open for the commands sent
            // next.
            streamingCommand.StartInteractiveProcess( adbExecutable, string.Format( "-s {0} shell {1}", deviceId, "" ), "", 100 );
            // Changes to the folder given by remotePath.
            streamingCommand.SendInteractiveCommand( string.Format( "cd {0}", remotePath ), 200 );

            // The whole folder gets 10 s to print all its hashes. Output after that is not
            // captured.
            ProcessOutput myShellOutput = streamingCommand.SendInteractiveCommand( "md5 *", 10000 );
            streamingCommand.EndInteractiveProcess();
            
            // Captures the first run of letters and digits on each line that has a dot in the rest
            // of the line and ends in CR. Lines without an extension are skipped.
            string regExpr = "([a-zA-Z0-9]+)[\\s]+.*\\..*\r";
            MatchCollection matches = Regex.Matches( myShellOutput.StandardOutput.ToString(), regExpr, RegexOptions.Compiled);
            foreach ( Match m in matches )
            {
                hashList.Add( m.Groups[ 1 ].Value );
            }
            
            CSTCore.Logging.Logger.EnqueueVerboseText( "Time taken to get file hashes is: " + watch.GetElapsedTime().TotalSeconds );
            return hashList;
        }

        /// <summary>
        ///     Sets the file group name
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        /// <param name="group">Group to set the file to</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void SetFileGroup( string filename, string group )
        {
            // Format is "chown user.group". GetFileUser's value goes in the first slot, and the
            // group argument goes second.
            RunShellCommand( string.Format( "chown {0}.{1} {2}", GetFileUser( filename ), group, filename ) );
        }

        /// <summary>
        ///     Returns the user name of a file with the supplied filename
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        ///
        /// <returns>
        ///     string - user name that the file belongs to
        /// </returns>
        public string GetFileUser( string filename )
        {
            // Index 2 of the ls fields is returned as the user.
            string results = RunShellCommand( "ls -al " + filename, ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, false, false );
            string[] tokens = TextParsing.SplitStringIntoFields( results, ' ', StringSplitOptions.RemoveEmptyEntries );
            if ( tokens.Length < 3 )
            {
                throw new Exception( "Error getting fields from ls response: " + results );
            }
            return tokens[ 2 ].Trim();
        }

        /// <summary>
        ///     Sets the file user name
        /// </summary>
        ///
        /// <param name="filename">Full filename (including path) to the file</param>
        /// <param name="user">User to set the file owner to</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void SetFileUser( string filename, string user )
        {
            // user goes in the first slot of "chown a.b", and GetFileGroup's value goes in the
            // second.
            RunShellCommand( string.Format( "chown {0}.{1} {2}", user, GetFileGroup( filename ), filename ) );
        }

        /// <summary>
        ///     Sends an event to the input event logger on the phone
        ///     Examples: sendinput keyevent 43
        /// </summary>
        ///
        /// <param name="eventType">Type of Event, such as keyevent, swipe, press, or touch</param>
        /// <param name="input">Input event to send, can be mutliple e.g. keyevent 4 keyevent 5</param>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void SendInputEvent( EventType eventType, string input )
        {
            // EventType names are lower-cased to match the device's "input" subcommands, for
            // example keyevent.
            string response = RunShellCommand( "input " + eventType.ToString().ToLower() + " " + input, 10000 );

            // This only decides whether success is logged. A missing echo is not treated as a
            // failure.
            if ( response.Contains( "input " + eventType.ToString().ToLower() + " " + input ))
            {
                Logger.EnqueueVerboseText( "Sucessfully sent the event" );
            }
        }

        /// <summary>
        ///     Sets the time of the phone's date and time to the current computer time
        /// </summary>
        ///
        /// <returns>
        ///     Nothing
        /// </returns>
        public void SetTimeToCurrentPcTime()
        {
            // Uses the PC's local time with no time zone in the format "yyyyMMdd.HHmmss", for
            // example "20240105.134501" for 13:45:01 on 5 January.
            RunShellCommand( "date -s " + DateTime.Now.ToString( "yyyyMMdd.HHmmss" ) );
        }

        /// <summary>
        ///     Creates a command line process to interact with the device
        /// </summary>
        ///
        /// <param name="command">Command to start up the streaming command interface</param>
        ///
        /// <returns>
        ///     ProcessRunner
        /// </returns>
        public ProcessRunner StartStreamingCommand( string command, List<IObserver<string>> standardOutputObserverList = null, List<IObserver<string>> standardErrorObserverList = null )
        {
            Logger.EnqueueSpecialLogText( "StartStreamingCommand (" + deviceId + "): " + command, "ADB", dontShowADBonOtherWindows );

            ProcessRunner adbRunner = new ProcessRunner();

            // Observers must be registered before the process starts, or early output lines would
            // be missed.
            if (standardOutputObserverList != null)
            {
                foreach (IObserver<string> observer in standardOutputObserverList)
                {
                    adbRunner.RegisterStandardOutputObserver(observer);
                }
            }

            if (standardErrorObserverList != null)
            {
                foreach (IObserver<string> observer in standardErrorObserverList)
                {
                    adbRunner.RegisterStandardErrorObserver(observer);
                }
            }

            // The caller owns the returned runner and has to end the process.
            adbRunner.StartInteractiveProcess( adbExecutable, string.Format( "-s {0} shell {1}", deviceId, command ) );

            return adbRunner;
        }

        /// <summary>
        ///     Gets a value indicating whether the tool is installed and setup properly.
        /// </summary>
        ///
        /// <value>
        ///     true if this object is installed and setup properly, false if not
        /// </value>
        public override bool IsInstalledAndSetupProperly()
        {
            bool installedCorrectly = true;

            // Verify adb.exe and fastboot.exe are each present once and only once (on the same system PATH that is running this plugin)
            string[] filesToVerify = new string[] { adbExecutable, "fastboot.exe" };
            foreach (string fileToVerify in filesToVerify)
            {
                ProcessOutput output;
                ProcessRunner runner = new ProcessRunner();
                // An int.MaxValue timeout means "where" is allowed to run with no real limit.
                output = runner.RunProcessToCompletion("where", fileToVerify, int.MaxValue, "");
                
                // 2017-03-30
                // note that the "where" command can return an exit code of "1" if there are no matches for the provided pattern, but it still
                // prints the empty result a carriage return and linefeed to the console
                // RunProcess has an assertion that the nonzero exit code is 0 or 1, so we can safely access the output without trapping on
                // a possible exception
                //

                string[] resultLines = TextParsing.SplitStringIntoLines(output.StandardOutput, StringSplitOptions.RemoveEmptyEntries);
                // Each match is one non-empty output line. Zero lines means not found, and more
                // than one means several copies are on PATH.
                if (resultLines.Count() == 1)
                {
                    string verboseMessage = "Only one " + fileToVerify + " in system PATH";
                    Logger.EnqueueVerboseText(verboseMessage);
                }
                else if (resultLines.Count() > 1)
                {
                    // multiple instances of "adb.exe" tends to show up just after installing genymotion (i.e., there is the genymotion install
                    // folder with a copy of adb.exe and the usual android platform tools folder with adb.exe
                    //
                    string verboseMessage = fileToVerify + " exists in multiple locations: " + String.Join(";", resultLines);
                    Logger.EnqueueVerboseText(verboseMessage);
                    installedCorrectly = false;
                }
                else
                {
                    string verboseMessage = fileToVerify + " was not found on the system PATH";
                    Logger.EnqueueVerboseText(verboseMessage);
                    installedCorrectly = false;
                }
                        
            }

            // Every file is checked and logged even after one has failed, so the log shows every
            // problem.
            return installedCorrectly;
        }

        public void SetLoggingToOtherWindowsState( bool enabled )
        {
            // The stored flag is the inverse of the argument.
            if ( enabled )
            {
                dontShowADBonOtherWindows = false;
            }
            else
            {
                dontShowADBonOtherWindows = true;
            }
        }

        public void SetBusyBoxLocation( string location )
        {
            this.busyboxlocation = location;
        }
        
        # region Protected Adb Helpers

        /// <summary>
        ///     Runs an ADB command
        /// </summary>
        ///
        /// <param name="arguments">Full command line to issue, just as if you were issuing it against the adb executable</param>
        /// <param name="timeoutMs">Timeout in ms</param>
        /// <param name="ignoreUnknownErrors">If false, an error is thrown is encountered with the command</param>
        /// <param name="skipLoggingOutput">(optional) Skips logging the result string to keep test output smaller</param>
        ///
        /// <returns>
        ///     Output of the command
        /// </returns>
        protected static string RunAdbCommand( string arguments, int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, bool ignoreUnknownErrors = true, bool skipLoggingOutput = false )
        {
            // RunAdbCommand is static, so the shared helpers do not depend on any instance's
            // deviceId. Callers have to put "-s" in arguments themselves.
            Logger.EnqueueSpecialLogText( "RunAdbCommand: " + arguments, "ADB", skipLoggingOutput );
            
            ProcessRunner adbRunner = new ProcessRunner();
            ProcessOutput processOutput;

            try
            {
                // A ProcessException from the runner is rethrown as a plain Exception that carries
                // only stderr. Stdout goes only to the log.
                processOutput = adbRunner.RunProcessToCompletion( adbExecutable, arguments, timeoutMs );
            }
            catch ( CSTCore.Exceptions.ProcessException e )
            {
                Logger.EnqueueExceptionMsg( e );
                Logger.EnqueueVerboseText( e.processOutput.StandardOutput );
                throw new System.Exception( e.processOutput.StandardError );
            }

            // This check comes first, so device-not-found and failed-to-copy throw even when
            // ignoreUnknownErrors is true.
            CheckForErrors( processOutput, arguments, ignoreUnknownErrors );

            string commandResult = processOutput.StandardOutput;
            // Some adb commands write only to stderr. In that case stderr is returned as the
            // result, and it is not logged.
            if ( processOutput.StandardOutput.Trim() == "" && processOutput.StandardError.Trim() != "" )
            {
                return processOutput.StandardError;
            }

            if ( skipLoggingOutput )
            {
                Logger.EnqueueSpecialLogText( "RunAdbCommand result suppressed from log", "ADB", skipLoggingOutput );
            }
            else
            {
                // The result is logged to the ADB log only, with the other-windows display always
                // suppressed.
                Logger.EnqueueSpecialLogText( "RunAdbCommand result: " + commandResult, "ADB", true );
            }
            return commandResult;
        }

        /// <summary>
        ///     Runs an ADB command in an interactive mode
        ///     This allows the ADB 'prompt' to be used, and can be used in certain situations where normal ADB 
        ///     command line doesn't work (such as Android Jelly Bean and the CTS Verifier requires this)
        /// </summary>
        ///
        /// <param name="arguments">Full command line to issue, just as if you were issuing it against the adb executable</param>
        /// <param name="deviceId">Device Id to run the command on</param>
        /// <param name="prompt">Prompt to look for from the Adb prompt, this tool will look for this to know when it has completed its task</param>
        /// <param name="timeoutMs">Timeout in ms</param>
        /// <param name="ignoreUnknownErrors">If false, an error is thrown is encountered with the command</param>
        /// <param name="skipLoggingOutput">(optional) Skips logging the result string to keep test output smaller</param>
        ///
        /// <returns>
        ///     Output of the command
        /// </returns>
        protected static string RunAdbCommandInteractively( string arguments, string deviceId, string prompt = "", int timeoutMs = ADB_RUN_COMMAND_DEFAULT_TIMEOUT_MS, bool ignoreUnknownErrors = true, bool skipLoggingOutput = false )
        {
            Logger.EnqueueSpecialLogText( "RunAdbCommandInteractively (" + deviceId + "): " + arguments, "ADB", false );
            ProcessRunner adbRunner = new ProcessRunner();
            ProcessOutput processOutput;

            try
            {

                string initialCommand = string.Format( "-s {0} shell", deviceId );
                // The output is read through prompt matching, so the shell is started with no
                // command of its own.
                adbRunner.StartInteractiveProcess( adbExecutable, initialCommand, "", 100 );
                // prompt marks the end of the output. With an empty prompt, completion depends on
                // the runner's own handling of the value 2 and the timeout.
                processOutput = adbRunner.SendInteractiveCommand( arguments + "\r\n", timeoutMs, prompt, 2 );
                // This is not reached when SendInteractiveCommand throws, so the shell process is
                // left as it was on that path.
                adbRunner.EndInteractiveProcess();
            }
            catch ( CSTCore.Exceptions.ProcessException e )
            {
                Logger.EnqueueVerboseText( e.processOutput.StandardOutput );
                throw new System.Exception( e.processOutput.StandardError );
            }

            CheckForErrors( processOutput, arguments, ignoreUnknownErrors );

            if ( skipLoggingOutput )
            {
                Logger.EnqueueSpecialLogText( "RunAdbCommandInteractively result (" + deviceId + ") suppressed from log", "ADB", skipLoggingOutput );
            }
            else
            {
                Logger.EnqueueSpecialLogText( "RunAdbCommandInteractively result (" + deviceId + "): " + processOutput.StandardOutput, "ADB", false );
            }
            // Unlike RunAdbCommand, this never falls back to stderr.
            return processOutput.StandardOutput;
        }


        /// <summary>
        ///     Checks for standard ADB errors that are common throughout the ADB commands
        /// </summary>
        ///
        /// <param name="processOutput">ADB Process Output through the ProcessClass</param>
        /// <param name="arguments">Arguments used for the command</param>
        /// <param name="ignoreUnknownErrors">true to ignore unknown errors, false to not ignore, and cause an exception</param>
        ///
        /// <returns>
        ///     void
        /// </returns>
        protected static void CheckForErrors( ProcessOutput processOutput, string arguments, bool ignoreUnknownErrors )
        {
            // These checks use StartsWith, so the same error text anywhere other than the start of
            // stderr is not caught by them.
            if ( processOutput.StandardError.StartsWith( "error: device not found" ) )
            {
                Logger.EnqueueVerboseText( processOutput.StandardOutput );
                throw new System.Exception( processOutput.StandardError );
            }
            else if ( processOutput.StandardError.StartsWith( "failed to copy" ) )
            {
                Logger.EnqueueVerboseLineSeparator();
                Logger.EnqueueVerboseText( processOutput.StandardOutput );
                throw new System.Exception( processOutput.StandardError );
            }
            else if ( !ignoreUnknownErrors && processOutput.StandardError != "" )
            {
                Logger.EnqueueVerboseLineSeparator();
                Logger.EnqueueVerboseText( processOutput.StandardOutput );
                throw new System.Exception( string.Format( "Error running adb with arguments {0}.  Standard error is {1}.", arguments, processOutput.StandardError ) );
            }
        }

        # endregion
    }
}
