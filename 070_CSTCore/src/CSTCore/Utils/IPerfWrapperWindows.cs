/*
 * Builds iperf server and client option strings for the local Windows machine, kills local iperf
 * processes, and checks that the iperf executables resolve on the PATH. The constructor fills the
 * inherited maps from variant to executable name. The Format overrides produce argument strings
 * for IPerfWrapperBase, appending -V for IPv6, and the client side drops -P for a single thread.
 * IsInstalledAndSetupProperly runs the Windows where command for each candidate name and passes
 * only when every name resolves to exactly one location. No connection is held; kills go through
 * ProcessRunner on this machine.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using CSTCore.CommonEnums;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    /// <summary>
    /// A class for wrapping IPerf.exe on Windows from C#
    /// </summary>
    public class IPerfWrapperWindows : IPerfWrapperBase
    {
        //This wrapper is setup for a dual stack machine where
        //it is beneficial to use the ".exe" variants of IPerf

        /// <summary>
        /// A class for wrapping IPerf.exe on Windows from C#
        /// </summary>
        public IPerfWrapperWindows() : base()
        {
            // DEFAULT and CYGWIN both map to iperf_cygwin.exe and WIN32 maps to iperf_win32.exe.
            // The server and client maps carry identical entries, so a variant selects the same
            // build for both roles.
            iperfVariantToServerExecutableNameMap = new Dictionary<IPerfVariant, string>();
            iperfVariantToServerExecutableNameMap.Add(IPerfVariant.DEFAULT, "iperf_cygwin.exe");
            iperfVariantToServerExecutableNameMap.Add(IPerfVariant.CYGWIN, "iperf_cygwin.exe");
            iperfVariantToServerExecutableNameMap.Add(IPerfVariant.WIN32, "iperf_win32.exe");

            iperfVariantToClientExecutableNameMap = new Dictionary<IPerfVariant, string>();
            iperfVariantToClientExecutableNameMap.Add(IPerfVariant.DEFAULT, "iperf_cygwin.exe");
            iperfVariantToClientExecutableNameMap.Add(IPerfVariant.CYGWIN, "iperf_cygwin.exe");
            iperfVariantToClientExecutableNameMap.Add(IPerfVariant.WIN32, "iperf_win32.exe");

            onlyLastServerDataLineValidForTcp = false;
        }

        /// <summary>
        /// Kills by the three base names, the plain, cygwin and win32 builds, so a process started
        /// from any mapped variant, or a plain iperf, is stopped. Mode Always is passed for each.
        /// </summary>
        protected override void RunKillCommand()
        {
            Logger.EnqueueInfoText("Killing all IPerf processes on local machine");
            ProcessRunner.KillAllByName("iperf", ProcessRunner.KillAllByNameMode.Always);
            ProcessRunner.KillAllByName("iperf_cygwin", ProcessRunner.KillAllByNameMode.Always);
            ProcessRunner.KillAllByName("iperf_win32", ProcessRunner.KillAllByNameMode.Always);
        }

        /// <summary>
        /// Builds server-mode options: -s, -B to bind to ipAddress, -i, an optional -w, -f m, -p
        /// for the stream's port, and -l only for a positive buffer length. -V is added last when
        /// ipVersion is IPv6.
        /// </summary>
        protected override string FormatBeginIperfServerCommand(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec,
                                                                int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier,
                                                                int lengthOfBufferToReadOrWrite, IPVersion ipVersion = IPVersion.IPv4)
        {
            // The Dictionary indexer throws KeyNotFoundException for an identifier with no port
            // entry.
            int portForSpecifiedIperfStream = streamIdentifierToPortMap[iperfStreamIdentifier];

            string fullOptionSuffix = "";
            if (wlanTrafficType == WLANTrafficType.TCP)
            {
                if (lengthOfBufferToReadOrWrite > 0)
                {
                    // A window of 0 makes the third slot a single space. A window of 64 makes the
                    // middle read "-i 1 -w 64K -f m" for intervalSec 1.
                    fullOptionSuffix += String.Format("-s -B {0} -i {1}{2}-f m -p {3} -l {4}",
                          ipAddress,
                          intervalSec,
                          (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                          portForSpecifiedIperfStream,
                          lengthOfBufferToReadOrWrite);
                }
                else
                {
                    fullOptionSuffix += String.Format("-s -B {0} -i {1}{2}-f m -p {3}",
                          ipAddress,
                          intervalSec,
                          (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                          portForSpecifiedIperfStream);
                }

                // -V follows every other server option. IPv4, the default, adds nothing.
                if (ipVersion == IPVersion.IPv6)
                {
                    fullOptionSuffix += " -V";
                }
            }
            else if (wlanTrafficType == WLANTrafficType.UDP)
            {
                // UDP inserts -u after -s. The window, buffer and IPv6 rules match the TCP branch.
                if (lengthOfBufferToReadOrWrite > 0)
                {
                    fullOptionSuffix += String.Format("-s -u -B {0} -i {1}{2}-f m -p {3} -l {4}",
                          ipAddress,
                          intervalSec,
                          (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                          portForSpecifiedIperfStream,
                          lengthOfBufferToReadOrWrite);
                }
                else
                {
                    fullOptionSuffix += String.Format("-s -u -B {0} -i {1}{2}-f m -p {3}",
                          ipAddress,
                          intervalSec,
                          (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                          portForSpecifiedIperfStream);
                }
                if (ipVersion == IPVersion.IPv6)
                {
                    fullOptionSuffix += " -V";
                }
            }
            else
            {
                // Traffic types other than TCP and UDP end here with an exception instead of a
                // command.
                throw new Exception("Unsupported traffic type: " + wlanTrafficType.ToString());
            }

            return fullOptionSuffix;
        }

        /// <summary>
        /// Builds client-mode options. It requires exactly one of timeSec and
        /// numberOfBytesToTransmit to be positive, then adjusts bandwidth and window for the thread
        /// count. It looks up the port and prepares the -P text, then formats -t or -n with the UDP
        /// -u and -b options. -S is appended for a type of service in 0 to 255, and -V for IPv6.
        /// </summary>
        protected override string FormatBeginIperfClientCommand(string serverIpAddress,
                                                                WLANTrafficType wlanTrafficType,
                                                                int bandWidthForUdpMBitsSec,
                                                                int intervalSec,
                                                                int windowSizeForTcpK,
                                                                IPerfStreamIdentifier iperfStreamIdentifier,
                                                                int timeSec,
                                                                int numberOfParallelThreads,
                                                                int lengthOfBufferToReadOrWrite,
                                                                int numberOfBytesToTransmit,
                                                                int typeOfServiceParameter,
                                                                IPVersion ipVersion = IPVersion.IPv4)
        {
            // Example: timeSec 0 and 0 bytes throws here. timeSec 5 with 0 bytes uses -t 5.
            // timeSec 0 with 500000 bytes uses -n 500000. Both positive throws below.
            if (timeSec < 1 && numberOfBytesToTransmit < 1)
            {
                throw new Exception("timeSec and numberOfBytesToTransmit can't both be < 1");
            }
            if (timeSec > 0 && numberOfBytesToTransmit > 0)
            {
                throw new Exception("timeSec and numberOfBytesToTransmit can't both be > 0");
            }
            bandWidthForUdpMBitsSec = AdjustUdpBandwidth(bandWidthForUdpMBitsSec, numberOfParallelThreads);
            // The window goes through AdjustTcpWindowSize even when it is 0. Whether -w appears
            // below therefore depends on the adjusted value, not on the caller's value.
            windowSizeForTcpK = AdjustTcpWindowSize(windowSizeForTcpK, numberOfParallelThreads);

            int portForSpecifiedIperfStream = streamIdentifierToPortMap[iperfStreamIdentifier];

            // For 4 threads this is "-P 4". A zero or negative count still produces -P with that
            // number, because only exactly 1 is dropped below.
            string commandLineParametersParallelThreads = "-P " + numberOfParallelThreads.ToString();
            
            // When the text is empty, the format strings still keep spaces around its slot, so two
            // spaces end up side by side in the result.
            if (numberOfParallelThreads == 1)
            {
                commandLineParametersParallelThreads = ""; //not using -P for speed
            }

            string fullOptionSuffix = "";
            if (wlanTrafficType == WLANTrafficType.TCP)
            {

                // A positive time selects -t. Otherwise the checks above guarantee a positive byte
                // count for -n.
                if (timeSec > 0)
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        // Example: timeSec 10, intervalSec 1, a zero adjusted window and 2 threads
                        // give "-c", the server address, "-t 10 -i 1 -f m -p", the port and "-P
                        // 2", with "-l" and the length added only in this form.
                        fullOptionSuffix += String.Format("-c {0} -t {1} -i {2}{3}-f m -p {4} {5} -l {6}",
                            serverIpAddress,
                            timeSec,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            commandLineParametersParallelThreads,
                            lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -t {1} -i {2}{3}-f m -p {4} {5}",
                            serverIpAddress,
                            timeSec,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            commandLineParametersParallelThreads);
                    }
                }
                else
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        fullOptionSuffix += String.Format("-c {0} -n {1} -i {2}{3}-f m -p {4} {5} -l {6}",
                            serverIpAddress,
                            numberOfBytesToTransmit,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            commandLineParametersParallelThreads,
                            lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -n {1} -i {2}{3}-f m -p {4} {5}",
                            serverIpAddress,
                            numberOfBytesToTransmit,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            commandLineParametersParallelThreads);
                    }
                }

                // Only 0 through 255 add -S; a negative value such as -1 skips the option.
                if (typeOfServiceParameter >= 0 && typeOfServiceParameter <= 255)
                {
                    fullOptionSuffix += String.Format(" -S {0}",
                        typeOfServiceParameter);
                }

                // -V is appended after -S, so it is always the last option for IPv6.
                if (ipVersion == IPVersion.IPv6)
                {
                    fullOptionSuffix += " -V";
                }
            }
            else if (wlanTrafficType == WLANTrafficType.UDP)
            {
                if (timeSec > 0)
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        // The bandwidth gets an M suffix, so 20 becomes "-b 20M". The -w slot uses
                        // the same zero rule as TCP.
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -t {2} -i {3}{4}-f m -p {5} {6} -l {7}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        timeSec,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        commandLineParametersParallelThreads,
                        lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -t {2} -i {3}{4}-f m -p {5} {6}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        timeSec,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        commandLineParametersParallelThreads);
                    }
                }
                else
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -n {2} -i {3}{4}-f m -p {5} {6} -l {7}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        numberOfBytesToTransmit,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        commandLineParametersParallelThreads,
                        lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -n {2} -i {3}{4}-f m -p {5} {6}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        numberOfBytesToTransmit,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        commandLineParametersParallelThreads);
                    }
                }

                // Same 0 to 255 range check as the TCP branch.
                if (typeOfServiceParameter >= 0 && typeOfServiceParameter <= 255)
                {
                    fullOptionSuffix += String.Format(" -S {0}",
                        typeOfServiceParameter);
                }

                // IPv6 adds -V last for UDP as well.
                if (ipVersion == IPVersion.IPv6)
                {
                    fullOptionSuffix += " -V";
                }
            }
            else
            {
                // Unsupported traffic types throw instead of returning a partial string.
                throw new Exception("Unsupported traffic type: " + wlanTrafficType.ToString());
            }

            return fullOptionSuffix;
        }

        /// <summary>
        /// Method to check whether this program has been setup and will run successfully
        /// Used by the CSTCore object to determine a capability
        /// </summary>
        /// <returns>If the the dependencies of this class are setup correctly</returns>
        public override bool IsInstalledAndSetupProperly()
        {
            // Starts true and is only ever set to false. Every name is still checked after a
            // failure, so each problem is logged.
            bool result = true;

            // All three names must resolve, including plain iperf, which no variant map uses. The
            // where command matches names against the PATH with executable extensions, so no .exe
            // suffix is needed.
            string[] possibleFileNamesToSearchFor = new string[] 
            { 
                "iperf_cygwin",
                "iperf_win32", 
                "iperf"
            };

            // One runner is reused for all three lookups.
            ProcessRunner processRunner = new ProcessRunner();
            foreach (string filename in possibleFileNamesToSearchFor)
            {
                // Passes the bare name as where's argument, with int.MaxValue as the timeout
                // value.
                var windowsWhereOutput = processRunner
                    .RunProcessToCompletion("where", filename, int.MaxValue, "");

                // RemoveEmptyEntries drops blank lines so a trailing newline is not counted. Each
                // remaining line is one found path, and only standard output is read.
                var windowsWhereOutputLines = TextParsing
                    .SplitStringIntoLines(windowsWhereOutput.StandardOutput, StringSplitOptions.RemoveEmptyEntries);

                // Example: one path is logged and leaves result unchanged. Two paths are joined
                // with ";" and logged, and the check fails. No lines means the name was not found,
                // which also fails.
                if (windowsWhereOutputLines.Count() == 1)
                {
                    string msg = "Only one " + filename + " in system PATH";
                    Logger.EnqueueVerboseText(msg);
                    //Nothing wrong here
                }
                else if (windowsWhereOutputLines.Count() > 1)
                {
                    string msg = filename + " exists in multiple locations: " + String.Join(";", windowsWhereOutputLines);
                    Logger.EnqueueVerboseText(msg);
                    result = false;
                    //Likely to cause issues, hence failure condition
                }
                else
                {
                    string msg = filename + " was not found on the system PATH";
                    Logger.EnqueueVerboseText(msg);
                    result = false;
                }
            }

            // True only when each of the three names resolved to exactly one path. Otherwise
            // false, with the reasons written to the verbose log.
            return result;
        }
    }
}
