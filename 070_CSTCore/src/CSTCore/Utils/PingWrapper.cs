/*
 * Builds and runs ping commands on an Android device through an ADB wrapper, on a Linux shell and
 * on the local Windows PC, and turns each tool's reply lines into packet counts and round-trip
 * times. Each class overrides hooks of PingWrapperBase. The Run methods start a blocking,
 * streaming or background ping. IsOutputStartLine, IsOutputEndLine and ParseReplyLine read the
 * output and fill the base's parseOutput counters and time list. PingShellArgument screens
 * addresses and interfaces before they are put into a device shell command line, and the ADB class
 * keeps per-run sequence state that IsOutputStartLine resets.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Net.NetworkInformation;
using System.IO;
using System.Net.Sockets;
using CSTCore;
using CSTCore.Logging;
using System.Management;


namespace CSTCore.Utils
{
    /// <summary>
    /// Rejects any non-empty value holding a character other than letters, digits and . : % _ -,
    /// which still admits IPv4 text, IPv6 text with a '%' scope id and interface names. Null and
    /// empty values pass unchanged.
    /// </summary>
    internal static class PingShellArgument
    {
        public static string Check(string value)
        {
            if (!string.IsNullOrEmpty(value) && !Regex.IsMatch(value, @"^[A-Za-z0-9.:%_\-]+$"))
            {
                throw new ArgumentException("Invalid characters in ping argument: " + value);
            }
            // The value is returned so a call can be used inline, but every caller in this file
            // ignores it.
            return value;
        }
    }

    /// <summary>
    /// Pings through the ADB wrapper and parses the device's ping output, tracking sequence numbers
    /// so that lost and late replies are counted.
    /// </summary>
    public class PingWrapperADB : PingWrapperBase
    {
        private AdbWrapperBase adbWrapper;
        /// <summary>
        /// Next seq value expected in the reply stream; IsOutputStartLine sets it to 1 for each
        /// run.
        /// </summary>
        private int expectedSequenceNumber;
        /// <summary>
        /// Number of non-duplicate lines in the current run that failed the reply pattern but were
        /// still counted as transmitted.
        /// </summary>
        private int badReplyLines;
        /// <summary>
        /// Device-side prefix for background output files, joined to the file name by plain
        /// concatenation, so it must end with its own separator when it names a directory.
        /// </summary>
        private string tempPath = "";
        /// <summary>
        /// Seq values skipped in the current run and not yet received late.
        /// </summary>
        private List<int> missedSequenceNumbers = new List<int>();

        public PingWrapperADB(AdbWrapperBase adbWrapper,string tempPath = "")
        {
            this.adbWrapper = adbWrapper;
            this.tempPath = tempPath;
        }

        protected override void RunKillCommand()
        {
            Logger.EnqueueInfoText("Killing all ping processes on device");
            // Matches by process name, so this stops every ping on the device, not just one
            // stream.
            adbWrapper.KillProcessByName("ping");
        }

        /// <summary>
        /// Builds a blocking ping for the device shell and returns its output. The shell timeout is
        /// count times blockingPingTimeoutPerPingMs; for example, 10 pings at a per-ping allowance
        /// of 1000 gives 10000.
        /// </summary>
        protected override string RunPingCommand(string ipAddress, int count, int pingSize, CommonEnums.IPAddressVersion ipAddrVersion = CommonEnums.IPAddressVersion.IPv4, string iface = null)
        {
            string cmd = string.Empty;

            // Stays UNICAST on the IPv6 path, because only the IPv4 branch recomputes it.
            CommonEnums.WlanTrafficType trafficType = CommonEnums.WlanTrafficType.UNICAST;
            Logger.EnqueueVerboseText("Interface to be used for ping is" + iface);
            // Both values are screened before being formatted into the command; a null iface
            // passes the check.
            PingShellArgument.Check(ipAddress);
            PingShellArgument.Check(iface);
            // With IPv6, the interface is appended after '%' as a scope id. A null iface leaves the
            // address without a scope id.
            if (ipAddrVersion == CommonEnums.IPAddressVersion.IPv6)
            {
                cmd = string.IsNullOrEmpty(iface)
                    ? string.Format("ping6 -c {0} -s {1} {2}", count, pingSize, ipAddress)
                    : string.Format("ping6 -c {0} -s {1} {2}%{3}", count, pingSize, ipAddress, iface);
            }


            // For IPv4, the traffic type picks the flags: multicast binds to an interface with -I,
            // broadcast adds -b, and anything else gets a plain ping.
            if (ipAddrVersion == CommonEnums.IPAddressVersion.IPv4)
            {

                trafficType = FindTrafficType(ipAddress);

                if (trafficType == CommonEnums.WlanTrafficType.MULTICAST)
                {
                    if (iface != null)
                    {
                        // The interface is placed into the format string itself. PingShellArgument
                        // allows no braces, so it cannot add format placeholders.
                        cmd = string.Format("ping -I " + iface + " -c {0} -s {1} {2}", count, pingSize, ipAddress);
                    }
                    else
                    {
                        // Multicast without an interface fails here, before any command reaches
                        // the device.
                        throw new Exception("Select proper interface type for Multicast pinging");
                    }
                }
                else if (trafficType == CommonEnums.WlanTrafficType.BROADCAST)
                {
                    cmd = string.Format("ping -b -c {0} -s {1} {2}", count, pingSize, ipAddress);
                }
                else
                {
                    cmd = string.Format("ping -c {0} -s {1} {2}", count, pingSize, ipAddress);
                }

            }



            return adbWrapper.RunShellCommand(cmd, count * blockingPingTimeoutPerPingMs, false, false);
        }

        private CommonEnums.WlanTrafficType FindTrafficType(string ipAddress)
        {
            CommonEnums.WlanTrafficType op = CommonEnums.WlanTrafficType.UNICAST;
            string regexValue = @"^(\d{3})";

            if (ipAddress.Contains("255"))
            {
                Logger.EnqueueVerboseText("Ipv4 Address type is Broadcast");
                op = CommonEnums.WlanTrafficType.BROADCAST;
            }

            Match match = Regex.Match(ipAddress, regexValue);
            if (match.Success)
            {

                // The group is exactly three digits, so the conversion cannot fail or overflow.
                int count = Convert.ToInt32(match.Groups[1].Value); ;
                Logger.EnqueueVerboseText(count.ToString());
                if (count >= 224 && count <= 239)
                {
                    Logger.EnqueueVerboseText("Ipv4 Address type is Multicast");
                    op = CommonEnums.WlanTrafficType.MULTICAST;
                }
            }

            return op;

        }

        protected override string RunArpPingCommand(CommonEnums.ArpPingTrafficType arpPingTrafficType, int arpPingPktCount, int arpPingPktInterval, string destMacAddress, string destIpAddress, string sourceIpAddress)
        {
            throw new NotSupportedException("RunArpPingCommand is not supported in this configuration!");
        }

        /// <summary>
        /// Always adds -b, whatever the address, and uses the same per-ping timeout rule as
        /// RunPingCommand.
        /// </summary>
        protected override string RunBroadcastPingCommand(string ipAddress, int count, int pingSize)
        {
            PingShellArgument.Check(ipAddress);
            string cmd = string.Format("ping -c {0} -s {1} -b {2}", count, pingSize, ipAddress);
            return adbWrapper.RunShellCommand(cmd, count * blockingPingTimeoutPerPingMs, false, false);
        }

        /// <summary>
        /// Without -c, the ping runs until it is stopped. The streaming runner is stored in the
        /// existing map entry for this stream id; the entry is looked up here, not created.
        /// </summary>
        protected override void RunBeginPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier,string tos ="")
        {
            PingShellArgument.Check(ipAddress);
            string cmd = string.Format("ping -s {0} {1}", pingSize, ipAddress);
            pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner = adbWrapper.StartStreamingCommand(cmd);
        }
        /// <summary>
        /// Redirects the ping's output into a device file named from tempPath and the stream id,
        /// and returns the PID boxed as object; GetDisconnectedPingOutput expects that value back
        /// as its tag.
        /// </summary>
        protected override object RunBeginDisconnectedPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier, string tos = "")
        {
            PingShellArgument.Check(ipAddress);
            string tempFile = tempPath + "PingOutput_" + pingStreamIdentifier.ToString() + ".txt";
            string cmd = string.Format("ping -s {0} {1}", pingSize, ipAddress);
            int PID = adbWrapper.StartBackgroundShellCommand(cmd + " > " + tempFile);
            return PID;
        }
        /// <summary>
        /// Kills the background ping by PID, copies its device file to a fixed PC path and reads it
        /// back. The device file name must be built exactly as in RunBeginDisconnectedPingCommand,
        /// and tag must be the int returned there, or the cast throws. Every stream copies to the
        /// same PC file, so each call overwrites the previous copy.
        /// </summary>
        protected override string GetDisconnectedPingOutput(object tag, int pingStreamIdentifier)
        {
            var PID = (int)tag;
            string tempFilePath = tempPath + "PingOutput_" + pingStreamIdentifier.ToString() + ".txt";
            string tempPCFilePath = @"C:\Temp\temp.txt";
            adbWrapper.KillProcessById(PID);
            adbWrapper.PullFile(tempFilePath,tempPCFilePath);
           return File.ReadAllText(tempPCFilePath);
        }
        protected override string GetLogId(int pingStreamIdentifier)
        {
            return "ADB Ping Output " + pingStreamIdentifier.ToString();
        }

        /// <summary>
        /// Resets the sequence state on every call, whether or not the line turns out to be a start
        /// line; either header wording counts as the start.
        /// </summary>
        protected override bool IsOutputStartLine(string line)
        {
            this.expectedSequenceNumber = 1;
            this.missedSequenceNumbers = new List<int>();
            this.badReplyLines = 0;
            if (line.Contains("bytes of data") || line.Contains("data bytes"))
            {
                return true;
            }
            return false;
        }

        protected override bool IsOutputEndLine(string line)
        {
            return line.Contains("ping statistics");
        }

        /// <summary>
        /// Counts one transmitted packet per non-duplicate line, then matches the reply pattern:
        /// group 1 is the source address, 2 the seq, 3 the comparison sign and 4 the time.
        /// </summary>
        protected override void ParseReplyLine(string line)
        {
            // Duplicate replies return before any counter changes, so they count as neither sent
            // nor received.
            if(line.Contains("DUP!"))
            {
                return;
            }
            this.parseOutputPacketsTransmitted++;
            string pattern = @"[0-9]+[\s]+bytes[\s]+from[\s]+([0-9]+.[0-9]+.[0-9]+.[0-9]+|[0-9a-fA-F:%]+):[\s]+.*seq=([0-9]+)[\s]ttl=[0-9]+[\s]+time([><=])([0-9.]+)[\s]ms";

            Match regMatch = Regex.Match(line, pattern);
            if (!regMatch.Success)
            {
                // The line was already counted as transmitted above; badReplyLines lets
                // GetTransmittedPacketAdjustment take it back out.
                this.badReplyLines++;
                return;
            }

            // The source must equal parseOutputIpAddress as exact text, including any '%' scope id
            // on IPv6.
            if (regMatch.Groups[1].Value != this.parseOutputIpAddress)
            {
                throw new Exception("Ping response from wrong IP address: " + regMatch.Groups[1].Value);
            }

            int sequenceNum = Convert.ToInt32(regMatch.Groups[2].Value);
            // With expectedSequenceNumber 3 and a reply with seq=6, the values 3, 4 and 5 are
            // recorded as missed and the expected value moves to 6; the increment at the end then
            // makes it 7.
            if (sequenceNum > this.expectedSequenceNumber)
            {
                // Packet/s lost
                for (int i = this.expectedSequenceNumber; i < sequenceNum; i++)
                {
                    this.missedSequenceNumbers.Add(i);
                }
                int missingPackets = sequenceNum - this.expectedSequenceNumber;
                this.expectedSequenceNumber += missingPackets;
            }
            else if (sequenceNum < this.expectedSequenceNumber && this.missedSequenceNumbers.Contains(sequenceNum))
            {
                // Out of order reply. Remove 'seq' from list of missed packets
                this.missedSequenceNumbers.Remove(sequenceNum);
            }

            // Record ping RTT/time
            // If time greater than X ms, Android's ping utility will write 
            // 'time>X ms' rather than 'time=Xms'
            if (regMatch.Groups[3].Value == "=")
            {
                // A reply with '=' records its parsed time. A reply with '<' records 0, and one
                // with '>' records no time at all.
                this.parseOutputPingTimes.Add(double.Parse(regMatch.Groups[4].Value));
            }
            else if (regMatch.Groups[3].Value == "<")
            {
                this.parseOutputPingTimes.Add(0);
            }
            // Every matched reply counts as received, including a 'time>' reply that adds no time.
            this.parseOutputPacketsReceived++;
            this.expectedSequenceNumber++;
        }

        /// <summary>
        /// Each missed seq is a sent packet that produced no reply line, and each bad line was
        /// counted as transmitted without being a reply. For example, 2 missed seqs and 1 bad line
        /// give +1.
        /// </summary>
        protected override int GetTransmittedPacketAdjustment()
        {
            return this.missedSequenceNumbers.Count - this.badReplyLines;
        }
    }



    /// <summary>
    /// Runs only blocking pings through a Linux shell wrapper; begin and ARP pings throw, and
    /// replies are parsed without sequence tracking.
    /// </summary>
    public class PingWrapperLinuxShellWrapper : PingWrapperBase
    {
        private LinuxShellWrapper linuxShellWrapper;

        public PingWrapperLinuxShellWrapper(LinuxShellWrapper linuxShellWrapper)
        {
            this.linuxShellWrapper = linuxShellWrapper;
        }

        /// <summary>
        /// Does nothing, because this class starts no ping that outlives its own call.
        /// </summary>
        protected override void RunKillCommand()
        {
        }

        /// <summary>
        /// Always sends "ping -c count -s size address", whatever ipAddrVersion and iface are.
        /// </summary>
        protected override string RunPingCommand(string ipAddress, int count, int pingSize, CommonEnums.IPAddressVersion ipAddrVersion = CommonEnums.IPAddressVersion.IPv4, string iface = null)
        {
            PingShellArgument.Check(ipAddress);
            string extraArg = string.Format("-c {0} -s {1} {2}", count, pingSize, ipAddress);
            // The timeout is at least 60 s and grows with count, so a long run can finish.
            string output = this.linuxShellWrapper.RunShellCommand("ping " + extraArg, Math.Max(60000, count * blockingPingTimeoutPerPingMs), false);

            return output;
        }

        protected override string RunArpPingCommand(CommonEnums.ArpPingTrafficType arpPingTrafficType,
            int arpPingPkCount,
            int arpPingPktInterval,
            string destMacAddress,
            string destIpAddress,
            string sourceIpAddress)
        {
            throw new NotSupportedException("RunArpPingCommand is not supported in this configuration!");
        }

        protected override void RunBeginPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier,string tos ="")
        {
            throw new Exception("Begin ping not supported");
        }

        protected override string GetLogId(int pingStreamIdentifier)
        {
            return "Remote Ping Output " + pingStreamIdentifier.ToString();
        }

        protected override bool IsOutputStartLine(string line)
        {
            return line.Contains("bytes of data") || line.Contains("data bytes");
        }

        protected override bool IsOutputEndLine(string line)
        {
            return line.Contains("ping statistics");
        }

        /// <summary>
        /// Counts every line passed in as transmitted. A reply matches only with an IPv4 source and
        /// an '=' time, either whole or decimal; group 2 is the seq field name and group 3 the
        /// time.
        /// </summary>
        protected override void ParseReplyLine(string line)
        {
            string pattern;

            this.parseOutputPacketsTransmitted++;
            pattern = @"bytes[\s]+from[\s]+([0-9]+.[0-9]+.[0-9]+.[0-9]+):[\s]+(icmp_req|icmp_seq|seq)=[0-9]+[\s]+ttl=[0-9]+[\s]+time=([0-9]+\.[0-9]+|[0-9]+)";

            Match regMatch = Regex.Match(line, pattern);
            if (!regMatch.Success)
            {
                // Non-matching lines stay counted as transmitted but not received.
                return;
            }

            if (regMatch.Groups[1].Value != this.parseOutputIpAddress)
            {
                throw new Exception("Ping response from wrong IP address: " + regMatch.Groups[1].Value);
            }

            this.parseOutputPingTimes.Add(double.Parse(regMatch.Groups[3].Value));
            this.parseOutputPacketsReceived++;
        }
    } // PingWrapperLinuxShellWrapper





    /// <summary>
    /// Pings from the local PC with ping.exe. A blocking run that reports "Destination host
    /// unreachable" clears the ARP table and handles the default route before retrying once.
    /// </summary>
    public class PingWrapperWindows : PingWrapperBase
    {
        protected override void RunKillCommand()
        {
            Logger.EnqueueInfoText("Killing all ping processes on local machine");
            // Stops every local ping process, not only those this object started.
            ProcessRunner.KillAllByName("ping", ProcessRunner.KillAllByNameMode.Always);
        }

        /// <summary>
        /// Windows ping takes the count with -n and the size with -l; the IPv6 form adds -6.
        /// </summary>
        protected override string RunPingCommand(string ipAddress, int count, int pingSize, CommonEnums.IPAddressVersion ipAddrVersion = CommonEnums.IPAddressVersion.IPv4, string iface = null)
        {
            string extraArg = string.Format("{0} -n {1} -l {2}", ipAddress, count, pingSize);

            if (ipAddrVersion == CommonEnums.IPAddressVersion.IPv6)
            {
                extraArg = string.Format(" -6 {0} -n {1} -l {2}", ipAddress, count, pingSize);
            }

            //Get the gateway ip addresses.
            List<string> gatewayAddresses = new List<string>();
            // Each entry holds the dotted addresses found on the route print line for one gateway,
            // in the order they appear on that line.
            List<string[]> destinationAddressDetails = new List<string[]>();
            bool zeroRouteExistsAlready = false;
            Logger.EnqueueInfoText("Pinging from PC with command " + extraArg);
            ProcessRunner processRunner = new ProcessRunner();
            // The timeout grows with count, using the same per-ping allowance as the other
            // wrappers.
            ProcessOutput processOutput = processRunner.RunProcessToCompletion("ping.exe", extraArg, timeoutMs: count * blockingPingTimeoutPerPingMs);

            if (processOutput.StandardOutput.Contains("Destination host unreachable"))
            {
                Logger.EnqueueInfoText("Ping output contains 'Destination host unreachable', clearing ARP entries and retrying");

                //Clear the ARP table to prevent this error message.
                processRunner = new ProcessRunner();
                // The ARP table is printed before and after "arp -d *" only so the log shows the
                // effect.
                processOutput = processRunner.RunProcessToCompletion("arp.exe", "-a", timeoutMs: 10000);
                Logger.EnqueueVerboseText("Arp -a output before clear follows\r\n" + processOutput.StandardOutput);
                processRunner = new ProcessRunner();
                processRunner.RunProcessToCompletion("arp.exe", "-d *", timeoutMs: 10000);
                Logger.EnqueueInfoText("Clearing ARP entries on PC");
                processRunner = new ProcessRunner();
                processOutput = processRunner.RunProcessToCompletion("arp.exe", "-a", timeoutMs: 10000);
                Logger.EnqueueVerboseText("Arp -a output after clear follows\r\n" + processOutput.StandardOutput);

                //Delete the default route and re-try - this should solve the problem mentioned in the Jira trouble ticket item.
                Logger.EnqueueInfoText("Deleting the 0.0.0.0 route if it exists");

                // Collects the IPv4 gateways of every adapter; InterNetwork is the AddressFamily
                // name for IPv4.
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                Logger.EnqueueInfoText("Number of interfaces"+interfaces.Length); // Number for each operating system will be different.
                foreach (NetworkInterface adapter in interfaces)
                {
                    var properties = adapter.GetIPProperties();
                    GatewayIPAddressInformationCollection GatewayAddresses = properties.GatewayAddresses;
                    foreach (GatewayIPAddressInformation gatewayAddress in GatewayAddresses)
                    {
                        if (gatewayAddress.Address.AddressFamily.ToString().Equals("InterNetwork"))
                        {
                            gatewayAddresses.Add(gatewayAddress.Address.ToString());
                        }

                    }
                }

                if (gatewayAddresses.Count != 0)
                {
                    foreach (string item in gatewayAddresses)
                    {
                        Logger.EnqueueInfoText("Gateway IP Address is" + item);
                    }

                    processOutput = processRunner.RunProcessToCompletion("route.exe", "print", timeoutMs: Int32.MaxValue);
                    Logger.EnqueueInfoText("Output of route print as follows" + processOutput.StandardOutput);
                    string[] splitRouteOutput = processOutput.StandardOutput.Split('\n');
                    // k walks gatewayAddresses in order: each route line is checked only against
                    // gateway k, and gateway k+1 is looked for only after gateway k was found.
                    int k = 0;
                    string[] temp = new string[splitRouteOutput.Length];
                    int c = 0 ;
                    foreach(string s in splitRouteOutput)
                    {
                        if (s.Contains(gatewayAddresses[k]))
                        {
                            temp = new string[splitRouteOutput.Length];
                            
                            MatchCollection destinationAddresses = Regex.Matches(s, @"(\d+).(\d+).(\d+).(\d+)");
                            if(destinationAddresses.Count != 0)
                            {
                                foreach(Match match in destinationAddresses)
                                    {
                                    if(match.Value.Contains("0.0.0.0"))
                                    {
                                        zeroRouteExistsAlready = true;
                                    }
                                    temp[c] = match.Value;
                                    c++;
                                }
                                c=0;
                            }
                            

                            // temp is sized to the whole route output, so slots after the last
                            // match stay null.
                            destinationAddressDetails.Add(temp);
                            k++;
                            // Stops scanning once every gateway has had a line recorded.
                            if(k >= gatewayAddresses.Count)
                            {
                                break;
                            }
                        }
                    }
                    
                }

                foreach (string[] temp2 in destinationAddressDetails)
                {
                    for (int j = 0; j < temp2.Length; j++)
                    {
                        Logger.EnqueueInfoText("Ip addresses extracted from route command" + temp2[j]);
                    }
                }

                // The default route is deleted only when it was seen on a gateway line.
                if (zeroRouteExistsAlready && gatewayAddresses.Count != 0)
                {
                    processOutput = processRunner.RunProcessToCompletion("route.exe", "delete 0.0.0.0", timeoutMs: Int32.MaxValue);
                }

                // Retries the ping after the ARP and route changes, then adds the saved routes
                // back with metric 10; this retry's output is what the method returns.
                processOutput = processRunner.RunProcessToCompletion("ping.exe", extraArg, timeoutMs: count * blockingPingTimeoutPerPingMs);
                foreach (string[] item in destinationAddressDetails)
                {
                    string addrCmd = string.Format("add {0} MASK {1} {2} METRIC 10", item[0], item[1], item[2]);
                    processRunner.RunProcessToCompletion("route.exe",addrCmd , timeoutMs: Int32.MaxValue);
                }

                //Final check
                ProcessOutput routeOutput = processRunner.RunProcessToCompletion("route.exe", "print", timeoutMs: Int32.MaxValue);
                // Only logs the result; nothing is restored here if the default route is gone.
                if (!routeOutput.StandardOutput.Contains("0.0.0.0"))
                {
                    Logger.EnqueueInfoText("Deafult route is not added - you might have lost qualnet");
                }
               
            }

            // Holds the first run's output when the host was reachable, or the retry's output
            // otherwise.
            return processOutput.StandardOutput;
        }

        protected override string RunArpPingCommand(CommonEnums.ArpPingTrafficType arpPingTrafficType,
            int arpPingPktCount,
            int arpPingPktInterval,
            string destMacAddress,
            string destIpAddress,
            string sourceIpAddress)
        {
            throw new Exception("RunArpPingCommand is not supported in this configuration!");
        }

        /// <summary>
        /// -t keeps ping running until it is stopped, and a non-empty tos is passed with -v. The
        /// process runner must already sit in the map entry for this stream id.
        /// </summary>
        protected override void RunBeginPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier, string tos = "")
        {
            string pingExtraArg = string.Format("{0} -t -l {1}", ipAddress, pingSize);
            if (!string.IsNullOrEmpty(tos))
            {
                pingExtraArg = pingExtraArg + " -v " + tos;
            }
            Logger.EnqueueInfoText("pingarguments is" + pingExtraArg);
            this.pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.StartInteractiveProcess(
                "ping.exe", pingExtraArg, outputWaitTimeMs: 100);
        }

        protected override string GetLogId(int pingStreamIdentifier)
        {
            return "Local Ping Output " + pingStreamIdentifier.ToString();
        }

        protected override bool IsOutputStartLine(string line)
        {
            // Windows spells its end line "Ping statistics" with a capital P, unlike the other
            // tools.
            return line.Contains("bytes of data");
        }

        protected override bool IsOutputEndLine(string line)
        {
            return line.Contains("Ping statistics");
        }

        /// <summary>
        /// Group 1 is the source address, group 2 the comparison sign and group 3 a whole number of
        /// milliseconds; the bytes and TTL fields are optional.
        /// </summary>
        protected override void ParseReplyLine(string line)
        {
            string pattern;

            this.parseOutputPacketsTransmitted++;
            //Windows8.1 ping output has removed spaces from before ':'
            pattern = @"Reply[\s]+from[\s]+([0-9]+.[0-9]+.[0-9]+.[0-9]+|[0-9a-fA-F:%]+):[\s]+(?:bytes=[0-9]+[\s]+)?time([><=])([0-9]+)(?:.*TTL=[0-9.]+)?";

            Match regMatch = Regex.Match(line, pattern);
            if (!regMatch.Success)
            {
                // Lines such as "Request timed out" stay counted as transmitted but not received.
                return;
            }

            if (regMatch.Groups[1].Value != this.parseOutputIpAddress)
            {
                throw new Exception("Ping response from wrong IP address: " + regMatch.Groups[1].Value);
            }

            // Record ping RTT/time
            // If time greater than X ms, Windows ping utility will write 
            // 'time>X ms' rather than 'time=Xms'
            if (regMatch.Groups[2].Value == "=")
            {
                this.parseOutputPingTimes.Add(double.Parse(regMatch.Groups[3].Value));
            }
            else if (regMatch.Groups[2].Value == "<")
            {
                // A reply with '<' records 0 ms, and one with '>' records no time but still counts
                // as received.
                this.parseOutputPingTimes.Add(0);
            }
            this.parseOutputPacketsReceived++;
        }
    } // PingWrapperWindows
} // CSTCore.Utils
