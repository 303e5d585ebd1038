/*
 * Builds iperf server and client option strings for a remote Linux machine reached through a
 * LinuxShellWrapper, and supplies the pieces IPerfWrapperBase needs to run and stop iperf there.
 * The protected overrides divide the work. The Format methods turn test settings into an argument
 * string. CreateNewProcessRunner returns a runner bound to the shell's terminal connection.
 * RunKillCommand clears iperf processes over the same shell. The shell wrapper given to the
 * constructor is the one piece of state they share, and ports come from the inherited
 * streamIdentifierToPortMap, keyed by stream identifier.
 */
using System;
using System.Collections.Generic;
using CSTCore.CommonEnums;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    /// <summary>
    /// A class for wrapping iperf on a remote Linux machine through a shell connection
    /// </summary>
    public class IperfWrapperLinuxShellWrapper : IPerfWrapperBase
    {
        /// <summary>
        /// Shell connection supplied by the caller. RunKillCommand sends its command through it and
        /// CreateNewProcessRunner takes its terminal connection, so both act on the same remote
        /// machine.
        /// </summary>
        LinuxShellWrapper linuxShellWrapper;

        /// <summary>
        /// A class for wrapping iperf on a remote Linux machine through a shell connection
        /// </summary>
        public IperfWrapperLinuxShellWrapper(LinuxShellWrapper linuxShellWrapper)
        {
            // Only the DEFAULT variant gets an entry, and both the server and client maps name the
            // plain iperf executable.
            iperfVariantToServerExecutableNameMap = new Dictionary<IPerfVariant, string>();
            iperfVariantToServerExecutableNameMap.Add(IPerfVariant.DEFAULT, "iperf");
            

            iperfVariantToClientExecutableNameMap = new Dictionary<IPerfVariant, string>();
            iperfVariantToClientExecutableNameMap.Add(IPerfVariant.DEFAULT, "iperf");

            this.linuxShellWrapper = linuxShellWrapper;
        }

        /// <summary>
        /// killall -9 sends SIGKILL to every process named iperf on the remote machine, so a
        /// process cannot catch or ignore it.
        /// </summary>
        protected override void RunKillCommand()
        {
            Logger.EnqueueInfoText("Killing all IPerf processes on remote machine");
            // The 60 * 1000 argument, 60000, is the timeout value handed to RunShellCommand.
            linuxShellWrapper.RunShellCommand("killall -9 iperf", 60 * 1000, false);
        }

        /// <summary>
        /// Builds server-mode options: -s, -B to bind to ipAddress, -i for the report interval, an
        /// optional -w window, -f m for megabit output, -p for the stream's port, and -l only when
        /// a positive buffer length is given.
        /// </summary>
        protected override string FormatBeginIperfServerCommand(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int lengthOfBufferToReadOrWrite, IPVersion ipVersion = IPVersion.IPv4)
        {
            // The Dictionary indexer throws KeyNotFoundException when the identifier has no entry,
            // so no option string is built for an unmapped stream.
            int portForSpecifiedIperfStream = streamIdentifierToPortMap[iperfStreamIdentifier];

            string fullOptionSuffix = "";
            if (wlanTrafficType == WLANTrafficType.TCP)
            {
                // Zero or a negative length leaves -l out, so iperf falls back to its own default
                // buffer length.
                if (lengthOfBufferToReadOrWrite > 0)
                {
                    // The third slot is a single space when windowSizeForTcpK is 0, otherwise " -w
                    // NK " with spaces on both sides. For intervalSec 1 and window 64 the text
                    // reads "-i 1 -w 64K -f m", and with window 0 it reads "-i 1 -f m".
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
            }
            else if (wlanTrafficType == WLANTrafficType.UDP)
            {
                // UDP differs from TCP only by the -u flag after -s. The window and buffer rules
                // are the same.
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
            }
            else
            {
                // Any traffic type other than TCP or UDP fails here before a command is returned.
                throw new Exception("Unsupported traffic type: " + wlanTrafficType.ToString());
            }

            return fullOptionSuffix;
        }

        /// <summary>
        /// Builds client-mode options. It first requires exactly one of timeSec and
        /// numberOfBytesToTransmit to be positive. It then scales bandwidth and window by the
        /// thread count through the base helpers and looks up the port. Finally it writes -t or -n,
        /// -u and -b for UDP, an optional -l, -P, and -S when the type of service is in range.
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
            // Example: timeSec 0 with bytes 0 throws here. timeSec 10 with bytes 0 passes both
            // checks and later uses -t 10. timeSec 0 with bytes 1000000 uses -n.
            if (timeSec < 1 && numberOfBytesToTransmit < 1)
            {
                throw new Exception("timeSec and numberOfBytesToTransmitK can't both be < 1");
            }
            if (timeSec > 0 && numberOfBytesToTransmit > 0)
            {
                throw new Exception("timeSec and numberOfBytesToTransmitK can't both be > 0");
            }
            // The adjusted bandwidth is only written into the UDP commands; the TCP branches do
            // not read it.
            bandWidthForUdpMBitsSec = AdjustUdpBandwidth(bandWidthForUdpMBitsSec, numberOfParallelThreads);
            // A zero window skips adjustment and stays 0, which keeps the -w option out of the
            // strings below.
            if (windowSizeForTcpK != 0)
            {
                windowSizeForTcpK = AdjustTcpWindowSize(windowSizeForTcpK, numberOfParallelThreads);
            }

            // Same lookup as the server formatter, so a client and a server built for one stream
            // identifier share a port.
            int portForSpecifiedIperfStream = streamIdentifierToPortMap[iperfStreamIdentifier];

            string fullOptionSuffix = "";
            if (wlanTrafficType == WLANTrafficType.TCP)
            {

                // After the checks above, timeSec is either positive or 0 or below with a positive
                // byte count. Any positive time chooses -t, and the byte count is used when
                // timeSec is 0 or below.
                if (timeSec > 0)
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        // -P is written in every client form, so one thread still produces "-P 1".
                        fullOptionSuffix += String.Format("-c {0} -t {1} -i {2}{3}-f m -p {4} -P {5} -l {6}",
                            serverIpAddress,
                            timeSec,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            numberOfParallelThreads,
                            lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -t {1} -i {2}{3}-f m -p {4} -P {5}",
                            serverIpAddress,
                            timeSec,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            numberOfParallelThreads);
                    }
                }
                else
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        // -n receives numberOfBytesToTransmit as a plain count with no unit suffix
                        // added.
                        fullOptionSuffix += String.Format("-c {0} -n {1} -i {2}{3}-f m -p {4} -P {5} -l {6}",
                            serverIpAddress,
                            numberOfBytesToTransmit,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            numberOfParallelThreads,
                            lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -n {1} -i {2}{3}-f m -p {4} -P {5}",
                            serverIpAddress,
                            numberOfBytesToTransmit,
                            intervalSec,
                            (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                            portForSpecifiedIperfStream,
                            numberOfParallelThreads);
                    }
                }

                // Only 0 through 255 produce -S, so a value such as -1 or 256 leaves the
                // type-of-service option out entirely.
                if (typeOfServiceParameter >= 0 && typeOfServiceParameter <= 255)
                {
                    fullOptionSuffix += String.Format(" -S {0}",
                        typeOfServiceParameter);
                }
            }
            else if (wlanTrafficType == WLANTrafficType.UDP)
            {
                if (timeSec > 0)
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        // The bandwidth gets an M suffix, so an adjusted value of 50 becomes "-b
                        // 50M". The -w slot follows the same zero rule as in the TCP branch.
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -t {2} -i {3}{4}-f m -p {5} -P {6} -l {7}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        timeSec,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        numberOfParallelThreads,
                        lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -t {2} -i {3}{4}-f m -p {5} -P {6}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        timeSec,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        numberOfParallelThreads);
                    }
                }
                else
                {
                    if (lengthOfBufferToReadOrWrite > 0)
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -n {2} -i {3}{4}-f m -p {5} -P {6} -l {7}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        numberOfBytesToTransmit,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        numberOfParallelThreads,
                        lengthOfBufferToReadOrWrite);
                    }
                    else
                    {
                        fullOptionSuffix += String.Format("-c {0} -u -b {1}M -n {2} -i {3}{4}-f m -p {5} -P {6}",
                        serverIpAddress,
                        bandWidthForUdpMBitsSec,
                        numberOfBytesToTransmit,
                        intervalSec,
                        (windowSizeForTcpK == 0) ? " " : String.Format(" -w {0}K ", windowSizeForTcpK),
                        portForSpecifiedIperfStream,
                        numberOfParallelThreads);
                    }
                }

                // Same 0 to 255 range check as the TCP branch, appended after the UDP options.
                if (typeOfServiceParameter >= 0 && typeOfServiceParameter <= 255)
                {
                    fullOptionSuffix += String.Format(" -S {0}",
                        typeOfServiceParameter);
                }
            }
            else
            {
                throw new Exception("Unsupported traffic type: " + wlanTrafficType.ToString());
            }

            return fullOptionSuffix;
        }


        /// <summary>
        /// Builds the runner on the shell wrapper's terminal connection with LINUX list-and-kill
        /// mode, so processes started through it run over that connection.
        /// </summary>
        protected override ProcessRunnerBase CreateNewProcessRunner()
        {
            ProcessRunnerBase processRunner = new ProcessRunnerTerminalConnection
                                             (    linuxShellWrapper.GetTerminalConnection(), 
                                                  ProcessListAndKillMode.LINUX);
            return processRunner;
        }
    }
}
