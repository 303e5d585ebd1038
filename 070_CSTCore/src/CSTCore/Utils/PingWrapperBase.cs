/*
 * Provides the shared logic for running pings and turning their text output into PingResults,
 * while subclasses supply the commands and line recognition through abstract members. Ping runs a
 * blocking ping and parses its output at once. BeginPing and EndPing manage long-running streams
 * keyed by an integer the caller chooses, each tracked by a PingInfo in one dictionary. A stream
 * either runs through a process runner whose output is logged live, or in disconnected mode
 * through a tag that a subclass returns and later turns back into output. ParseOutput drives the
 * subclass hooks over the lines between a start marker and an end marker, gathers counts and
 * round-trip times in protected fields, and computes loss and RTT statistics from them.
 */
using CSTCore.Logging;
using CSTCore.Utils;
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CSTCore.Utils
{
    public abstract class PingWrapperBase
    {

        /// <summary>
        /// Filled during ParseOutput by subclass hooks. The base class only resets these and adds
        /// GetTransmittedPacketAdjustment.
        /// </summary>
        protected int parseOutputPacketsTransmitted;
        protected int parseOutputPacketsReceived;
        protected abstract void RunKillCommand();
        protected abstract string RunPingCommand(String ipAddress, int count, int pingSize, IPAddressVersion ipAddrVersion = IPAddressVersion.IPv4, string iface = null);
        protected abstract string RunArpPingCommand(ArpPingTrafficType arpPingTrafficType, int arpPingPkCount, int arpPingPktInterval, string destMacAddress, string destIpAddress, string sourceIpAddress);
        protected abstract void RunBeginPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier, string tos = "");
        protected abstract string GetLogId(int pingStreamIdentifier);
        protected abstract bool IsOutputStartLine(string line);
        protected abstract bool IsOutputEndLine(string line);
        protected abstract void ParseReplyLine(string line);

        /// <summary>
        /// State for one ping stream. processRunner is null in disconnected mode, where tag holds
        /// whatever RunBeginDisconnectedPingCommand returned. started is true from BeginPing until
        /// EndPing.
        /// </summary>
        protected class PingInfo
        {
            public ProcessRunnerBase processRunner;
            public ProcessOutput processOutput;
            public string ipAddress;
            public bool started;
            public bool disconnectedMode;
            public object tag;
            public PingResults pingResults;
        }

        /// <summary>
        /// Holds one entry per stream identifier. Entries remain after EndPing so results can still
        /// be read, and they are dropped only when BeginPing reuses a stopped identifier or
        /// KillAllPingProcesses runs.
        /// </summary>
        protected Dictionary<int, PingInfo> pingStreamIdentifierToPingInfoMap = new Dictionary<int, PingInfo>();

        /// <summary>
        /// Round-trip times collected by ParseReplyLine during the current ParseOutput call.
        /// Because this parse state lives in fields, ParseOutput calls on one instance must not
        /// overlap.
        /// </summary>
        protected List<double> parseOutputPingTimes = new List<double>();
        protected string parseOutputIpAddress = "";

        protected int blockingPingTimeoutPerPingMs = 6000;



        /// <summary>
        /// Overridable so a subclass can supply another kind of runner. Every connected BeginPing
        /// creates its runner here.
        /// </summary>
        public virtual ProcessRunnerBase CreateNewProcessRunner()
        {
            return new ProcessRunner();
        }

        /// <summary>
        /// Replaces the map rather than ending each runner, so after the subclass kill command
        /// runs, all stream state, started or not, is forgotten.
        /// </summary>
        public void KillAllPingProcesses()
        {
            RunKillCommand();
            pingStreamIdentifierToPingInfoMap = new Dictionary<int, PingInfo>();
        }

        public PingResults Ping(String ipAddress, int count, int pingSize, IPAddressVersion ipAddrVersion = IPAddressVersion.IPv4, string iface = null)
        {
            Logger.EnqueueInfoText(String.Format("Running ping to {0}, count = {1}, pingSize = {2}", ipAddress, count, pingSize));
            
            // Blocking form: the subclass command returns the whole output, which is parsed at
            // once against ipAddress.
            string output = RunPingCommand(ipAddress, count, pingSize, ipAddrVersion, iface);
            Logger.EnqueueVerboseText("Ping output follows\r\n" + output);
            return ParseOutput(output, ipAddress);
        }

        public void BroadcastPing(String ipAddress, int count, int pingSize)
        {
            Logger.EnqueueInfoText(String.Format("Running broadcast ping to {0}, count = {1}, pingSize = {2}", ipAddress, count, pingSize));
            // The output is only logged, never parsed. The default runs an ordinary IPv4 ping with
            // no interface chosen.
            string output = RunBroadcastPingCommand(ipAddress, count, pingSize);
            Logger.EnqueueVerboseText("Broadcast ping output follows\r\n" + output);
        }

        virtual protected string RunBroadcastPingCommand(String ipAddress, int count, int pingSize)
        {
            return RunPingCommand(ipAddress, count, pingSize);
        }

        public void BeginPing(string ipAddress, int pingSize, int pingStreamIdentifier, bool disconnectedMode = false, string tos = "")
        {
            Logger.EnqueueInfoText(String.Format("Starting ping to {0}, pingSize = {1}, pingStreamIdentifier = {2}", ipAddress, pingSize, pingStreamIdentifier, tos));
            string logId = GetLogId(pingStreamIdentifier);

            // A stopped stream's identifier can be reused, which discards its old entry and
            // results. Reusing the identifier of a running stream throws.
            if (pingStreamIdentifierToPingInfoMap.Keys.Contains(pingStreamIdentifier))
            {
                if (pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].started == false)
                {
                    pingStreamIdentifierToPingInfoMap.Remove(pingStreamIdentifier);
                }
                else
                {
                    throw new Exception("Ping already started with identifier " + pingStreamIdentifier.ToString());
                }
            }

            if (disconnectedMode == false)
            {
                // Both standard output and standard error of the runner go to the special log
                // under this stream's log id.
                ProcessRunnerBase processRunner = CreateNewProcessRunner();
                processRunner.RegisterStandardOutputObserver(new StringToLogMessageObserver(LogMessageType.Special, logId, false, false));
                processRunner.RegisterStandardErrorObserver(new StringToLogMessageObserver(LogMessageType.Special, logId, false, false));

                PingInfo pingInfo = new PingInfo();
                pingInfo.processRunner = processRunner;
                pingInfo.ipAddress = ipAddress;
                pingInfo.started = true;
                pingInfo.disconnectedMode = false;
                pingInfo.tag = null;
                pingInfo.pingResults = new PingResults();
                pingInfo.processOutput = new ProcessOutput();

                // The entry goes into the map before RunBeginPingCommand runs, because that method
                // receives only the identifier and must find the runner through the map.
                pingStreamIdentifierToPingInfoMap.Add(pingStreamIdentifier, pingInfo);
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.EndInteractiveProcess();
                RunBeginPingCommand(ipAddress, pingSize, pingStreamIdentifier, tos);

            }

            else
            {
                PingInfo pingInfo = new PingInfo();
                pingInfo.processRunner = null;
                pingInfo.ipAddress = ipAddress;
                pingInfo.started = true;
                pingInfo.disconnectedMode = true;
                pingInfo.tag = null;
                pingInfo.pingResults = new PingResults();
                pingInfo.processOutput = new ProcessOutput();
                // The entry is added before the subclass call. If that call throws, as the base
                // version does, the identifier stays marked started until KillAllPingProcesses
                // clears the map.
                pingStreamIdentifierToPingInfoMap.Add(pingStreamIdentifier, pingInfo);
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processOutput = new ProcessOutput();
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].tag = RunBeginDisconnectedPingCommand(ipAddress, pingSize, pingStreamIdentifier, tos);
            }

        }

        /// <summary>
        /// The base version rejects disconnected mode. A subclass that supports it overrides this
        /// together with GetDisconnectedPingOutput, and the object returned here is stored as the
        /// stream's tag.
        /// </summary>
        protected virtual object RunBeginDisconnectedPingCommand(string ipAddress, int pingSize, int pingStreamIdentifier, string tos = "")
        {
            throw new NotSupportedException("Disconnected ping is not supported");
        }
        protected virtual string GetDisconnectedPingOutput(object tag, int pingStreamIdentifier)
        {
            throw new NotSupportedException("Disconnected ping is not supported");
        }

        public PingResults EndPing(int pingStreamIdentifier)
        {
            string output = "";
            Logger.EnqueueInfoText(String.Format("Stopping ping, pingStreamIdentifier = {0}", pingStreamIdentifier));

            // Throws for an unknown identifier and for a stream that has already stopped, so each
            // BeginPing is matched by exactly one EndPing.
            if (pingStreamIdentifierToPingInfoMap.Keys.Contains(pingStreamIdentifier) == false)
            {
                throw new Exception("Ping not found for identifier " + pingStreamIdentifier.ToString());
            }

            if (pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].started == false)
            {
                throw new Exception("Ping not started for identifier " + pingStreamIdentifier.ToString());
            }

            if (pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].disconnectedMode == false)
            {
                // Output is captured before the process ends and read again afterwards. The later
                // read is what gets parsed, while processOutput keeps the earlier snapshot.
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processOutput = pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.GetInteractiveOutput();
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.EndInteractiveProcess();
                output = pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.GetInteractiveOutput().StandardOutput;
            }

            else
            {
                output = GetDisconnectedPingOutput(pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].tag, pingStreamIdentifier);
                ProcessOutput processOutput = new ProcessOutput();
                processOutput.StandardOutput = output;
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processOutput = processOutput;
                // No observer logged disconnected output while it ran, so it is written to the
                // stream's special log here.
                Logger.EnqueueSpecialLogText(output, GetLogId(pingStreamIdentifier), false);
            }

            // The stream is marked stopped before parsing, so even if parsing throws, the
            // identifier can be started again.
            pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].started = false;
            Logger.EnqueueInfoText("Ping stopped");
            PingResults pingResults = ParseOutput(output, pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].ipAddress);
            pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].pingResults = pingResults;
            return pingResults;
        }

        public PingResults GetPingResults(int pingStreamIdentifier)
        {
            Logger.EnqueueInfoText("Getting ping results for " + pingStreamIdentifier.ToString());
            
            if (pingStreamIdentifierToPingInfoMap.Keys.Contains(pingStreamIdentifier) == false)
            {
                throw new Exception("Ping output not found for identifier " + pingStreamIdentifier.ToString());
            }
            
            // Connected streams are re-parsed from the runner's current output on every call,
            // during or after the run. Disconnected streams return the results stored by EndPing,
            // which are an empty PingResults until EndPing has run.
            if (pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].disconnectedMode == false)
            {
                return ParseOutput(pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.GetInteractiveOutput().StandardOutput, pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].ipAddress);

            }

            return pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].pingResults;
        }

        public void PrintPingResults(int pingStreamIdentifier)
        {
            Logger.EnqueueVerboseText("Ping results for Ping Stream Identifier " + pingStreamIdentifier);
            string output = "";
            // Unlike EndPing and GetPingResults, an unknown identifier here is only logged, not
            // thrown.
            if (pingStreamIdentifierToPingInfoMap.Keys.Contains(pingStreamIdentifier) == false)
            {
                Logger.EnqueueVerboseText("Ping not found for identifier " + pingStreamIdentifier.ToString());
                return;
            }
            
            // For a connected stream this ends the process just as EndPing does, but it leaves
            // started set and stores no parsed results.
            if (pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].disconnectedMode == false)
            {
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processOutput = pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.GetInteractiveOutput();
                pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.EndInteractiveProcess();
                output = pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].processRunner.GetInteractiveOutput().StandardOutput;
            }

            else
            {
                // In disconnected mode the subclass is asked for the output again, using the
                // stored tag.
                output = GetDisconnectedPingOutput(pingStreamIdentifierToPingInfoMap[pingStreamIdentifier].tag, pingStreamIdentifier);
            }
            string[] lines = TextParsing.SplitStringIntoLines(output, StringSplitOptions.RemoveEmptyEntries);

            foreach (string line in lines)
            {
                Logger.EnqueueVerboseText(line);
            }
        }

        public void ArpPing(ArpPingTrafficType arpPingTrafficType, int arpPingPktCount, int arpPingPktInterval, string destMacAddress, string destIpAddress, string sourceIpAddress)
        {
            Logger.EnqueueInfoText(String.Format("Running ARP ping to {0}, ARP Pkt Count = {1}, ARP Ping Interval(ms) = {2}", destIpAddress, arpPingPktCount, arpPingPktInterval));
            // The output is only logged; an ARP ping produces no PingResults.
            string output = RunArpPingCommand(arpPingTrafficType, arpPingPktCount, arpPingPktInterval, destMacAddress, destIpAddress, sourceIpAddress);
            Logger.EnqueueVerboseText("ARP ping output follows\r\n" + output);
        }

        public PingResults ParseOutput(string output, string ipAddress)
        {
            string[] lines = TextParsing.SplitStringIntoLines(output, StringSplitOptions.RemoveEmptyEntries);
            PingResults pingResults = new PingResults();
            // Resets the shared parse state so that counts from an earlier call do not carry into
            // this one.
            parseOutputPingTimes.Clear();
            parseOutputPacketsTransmitted = 0;
            parseOutputPacketsReceived = 0;
            // Makes the target address of this parse available to ParseReplyLine.
            parseOutputIpAddress = ipAddress;

            bool started = false;
            bool ended = false;

            foreach (string line in lines)
            {
                // The start line itself is skipped, like every line before it. If no start line
                // appears, nothing is parsed and the result reports 100 percent loss.
                if (!started)
                {
                    if (IsOutputStartLine(line))
                    {
                        started = true;
                    }
                    continue;
                }

                // The end line and every line after it are skipped. Since ended never resets,
                // summary lines past the marker never reach ParseReplyLine.
                if (IsOutputEndLine(line))
                {
                    ended = true;
                }

                // Reply lines
                if (line.Trim() == "")
                {
                    continue;
                }
                if (ended)
                {
                    continue;
                }

                ParseReplyLine(line);
            }

            // Lets a subclass correct the transmitted count for its command's output; the base
            // class adds zero.
            parseOutputPacketsTransmitted += GetTransmittedPacketAdjustment();

            // When nothing was sent or no round-trip time was recorded, only PacketLoss is set to
            // 100 and the other fields keep their defaults, even if some packets were counted as
            // received.
            if (parseOutputPacketsTransmitted == 0 || parseOutputPingTimes.Count == 0)
            {
                pingResults.PacketLoss = 100;
                return pingResults;
            }

            pingResults.PacketsTransmitted = parseOutputPacketsTransmitted;
            pingResults.PacketsReceived = parseOutputPacketsReceived;
            // Example: 4 transmitted and 3 received gives (4 - 3) * 100 / 4.0 = 25 percent. The
            // division is done in double, so losing 1 of 3 gives 33.33 rather than 33.
            pingResults.PacketLoss = (parseOutputPacketsTransmitted - parseOutputPacketsReceived) * 100 / (double)pingResults.PacketsTransmitted;
            // Max, Min and Average cannot meet an empty list here, because the check above ensures
            // at least one recorded time.
            pingResults.RttMaxMs = parseOutputPingTimes.Max();
            pingResults.RttMinMs = parseOutputPingTimes.Min();
            pingResults.RttAvgMs = parseOutputPingTimes.Average();

            return pingResults;
        }

        protected virtual int GetTransmittedPacketAdjustment()
        {
            return 0;
        }
    }
}
