using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using CSTCore.CommonEnums;
using CSTCore.CommonStructures;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    /// <summary>
    /// Base for the platform iperf wrappers. Subclasses build the command options and kill the
    /// processes; this class runs servers and clients per stream identifier and turns their
    /// output ("-f m" report lines) into IPerfResults.
    /// </summary>
    public abstract class IPerfWrapperBase : SupportedApplicationBase
    {
        protected Dictionary<IPerfVariant, string> iperfVariantToServerExecutableNameMap = new Dictionary<IPerfVariant, string>();
        protected Dictionary<IPerfVariant, string> iperfVariantToClientExecutableNameMap = new Dictionary<IPerfVariant, string>();
        protected Dictionary<IPerfStreamIdentifier, int> streamIdentifierToPortMap =
            Enum.GetValues(typeof(IPerfStreamIdentifier)).Cast<IPerfStreamIdentifier>().ToDictionary(s => s, s => 5001 + (int)s);
        protected Dictionary<IPerfTypeOfService, int> typeOfServiceNameMap = new Dictionary<IPerfTypeOfService, int>();

        /// <summary>
        /// When true, a TCP server's report is its last data line only (the whole-run summary).
        /// </summary>
        protected bool onlyLastServerDataLineValidForTcp = true;

        protected class IPerfStreamInfo
        {
            public ProcessRunnerBase processRunner;
            public string output = "";
            public WLANTrafficType wlanTrafficType;
            public int intervalSec;
        }

        protected Dictionary<IPerfStreamIdentifier, IPerfStreamInfo> serverStreams = new Dictionary<IPerfStreamIdentifier, IPerfStreamInfo>();
        protected Dictionary<IPerfStreamIdentifier, IPerfStreamInfo> clientStreams = new Dictionary<IPerfStreamIdentifier, IPerfStreamInfo>();

        protected abstract void RunKillCommand();

        protected abstract string FormatBeginIperfServerCommand(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int lengthOfBufferToReadOrWrite, IPVersion ipVersion = IPVersion.IPv4);

        protected abstract string FormatBeginIperfClientCommand(string serverIpAddress, WLANTrafficType wlanTrafficType, int bandWidthForUdpMBitsSec, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int timeSec, int numberOfParallelThreads, int lengthOfBufferToReadOrWrite, int numberOfBytesToTransmit, int typeOfServiceParameter, IPVersion ipVersion = IPVersion.IPv4);

        protected virtual ProcessRunnerBase CreateNewProcessRunner()
        {
            return new ProcessRunner();
        }

        public override bool IsInstalledAndSetupProperly()
        {
            return iperfVariantToServerExecutableNameMap.Count > 0 && iperfVariantToClientExecutableNameMap.Count > 0;
        }

        /// <summary>
        /// iperf applies -b to each parallel thread, so the total is shared out (at least 1).
        /// </summary>
        protected int AdjustUdpBandwidth(int bandWidthForUdpMBitsSec, int numberOfParallelThreads)
        {
            return Math.Max(1, bandWidthForUdpMBitsSec / Math.Max(1, numberOfParallelThreads));
        }

        /// <summary>
        /// The window is per thread as well, so the total is shared out (at least 1K).
        /// </summary>
        protected int AdjustTcpWindowSize(int windowSizeForTcpK, int numberOfParallelThreads)
        {
            return Math.Max(1, windowSizeForTcpK / Math.Max(1, numberOfParallelThreads));
        }

        public void SetStreamIdentifierToPortMap(Dictionary<IPerfStreamIdentifier, int> map)
        {
            streamIdentifierToPortMap = map;
        }

        public void SetIperfTypeOfServiceNameMap(Dictionary<IPerfTypeOfService, int> map)
        {
            typeOfServiceNameMap = map;
        }

        public void KillAllIperfProcesses()
        {
            RunKillCommand();
        }

        public void BeginIperfServer(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int lengthOfBufferToReadOrWrite, bool disconnectedMode, IPerfVariant iperfVariant, IPVersion ipVersion = IPVersion.IPv4)
        {
            if (serverStreams.ContainsKey(iperfStreamIdentifier) && serverStreams[iperfStreamIdentifier].processRunner.IsRunning())
                throw new Exception("IPerf server already running for " + iperfStreamIdentifier);
            string options = FormatBeginIperfServerCommand(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, iperfStreamIdentifier, lengthOfBufferToReadOrWrite, ipVersion);
            IPerfStreamInfo info = new IPerfStreamInfo { processRunner = CreateNewProcessRunner(), wlanTrafficType = wlanTrafficType, intervalSec = intervalSec };
            Logger.EnqueueInfoText("Starting IPerf server: " + iperfVariantToServerExecutableNameMap[iperfVariant] + " " + options);
            info.processRunner.StartInteractiveProcess(iperfVariantToServerExecutableNameMap[iperfVariant], options);
            serverStreams[iperfStreamIdentifier] = info;
        }

        public void EndIperfServer(IPerfStreamIdentifier iperfStreamIdentifier)
        {
            IPerfStreamInfo info = serverStreams[iperfStreamIdentifier];
            info.output += info.processRunner.GetInteractiveOutput().StandardOutput;
            info.processRunner.EndInteractiveProcess();
        }

        public void RunIperfClient(string serverIpAddress, WLANTrafficType wlanTrafficType, int bandWidthForUdpMBitsSec, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int timeSec, int numberOfParallelThreads, int lengthOfBufferToReadOrWrite, int numberOfBytesToTransmit, IPerfVariant iperfVariant, IPerfTypeOfService typeOfService, IPVersion ipVersion = IPVersion.IPv4)
        {
            // A service class with no entry in the map sends no -S option.
            int typeOfServiceParameter;
            if (!typeOfServiceNameMap.TryGetValue(typeOfService, out typeOfServiceParameter))
                typeOfServiceParameter = -1;
            string options = FormatBeginIperfClientCommand(serverIpAddress, wlanTrafficType, bandWidthForUdpMBitsSec, intervalSec, windowSizeForTcpK, iperfStreamIdentifier, timeSec, numberOfParallelThreads, lengthOfBufferToReadOrWrite, numberOfBytesToTransmit, typeOfServiceParameter, ipVersion);
            IPerfStreamInfo info = new IPerfStreamInfo { processRunner = CreateNewProcessRunner(), wlanTrafficType = wlanTrafficType, intervalSec = intervalSec };
            Logger.EnqueueInfoText("Running IPerf client: " + iperfVariantToClientExecutableNameMap[iperfVariant] + " " + options);
            ProcessOutput output = info.processRunner.RunProcessToCompletion(iperfVariantToClientExecutableNameMap[iperfVariant], options);
            info.output = output.StandardOutput;
            clientStreams[iperfStreamIdentifier] = info;
        }

        public IPerfResults GetIperfClientResults(IPerfStreamIdentifier iperfStreamIdentifier)
        {
            IPerfStreamInfo info = clientStreams[iperfStreamIdentifier];
            return ParseOutput(info.output, info.intervalSec, false);
        }

        public IPerfResults GetIperfServerResults(IPerfStreamIdentifier iperfStreamIdentifier)
        {
            IPerfStreamInfo info = serverStreams[iperfStreamIdentifier];
            return ParseOutput(info.output, info.intervalSec, info.wlanTrafficType == WLANTrafficType.TCP && onlyLastServerDataLineValidForTcp);
        }

        // "[  3]  0.0- 1.0 sec  11.2 MBytes  94.1 Mbits/sec   0.012 ms    0/ 8504 (0%)"
        private static readonly Regex reportLine = new Regex(
            @"^\[\s*(?<id>\d+|SUM)\]\s+(?<start>[\d.]+)\s*-\s*(?<end>[\d.]+)\s+sec\s+[\d.]+\s+\w?Bytes\s+(?<bw>[\d.]+)\s+Mbits/sec(\s+(?<jitter>[\d.]+)\s+ms\s+(?<lost>\d+)/\s*(?<total>\d+))?");

        /// <summary>
        /// Interval lines give the statistics; the whole-run summary line (longer than one
        /// interval) is used only when there is no interval line, or when lastLineOnly. With
        /// parallel threads only the [SUM] lines count. Packet loss is from the summary.
        /// </summary>
        public static IPerfResults ParseOutput(string output, int intervalSec, bool lastLineOnly)
        {
            List<Match> lines = TextParsing.SplitStringIntoLines(output ?? "", StringSplitOptions.RemoveEmptyEntries)
                .Select(l => reportLine.Match(l.Trim())).Where(m => m.Success).ToList();
            if (lines.Any(m => m.Groups["id"].Value == "SUM"))
                lines = lines.Where(m => m.Groups["id"].Value == "SUM").ToList();
            if (lines.Count == 0)
                throw new Exception("No IPerf results in the output");
            Func<Match, bool> isSummary = m => Number(m, "end") - Number(m, "start") > intervalSec + 0.5;
            List<Match> intervals = lines.Where(m => !isSummary(m)).ToList();
            Match summary = lines.LastOrDefault(isSummary) ?? lines.Last();
            if (lastLineOnly || intervals.Count == 0)
                intervals = new List<Match> { lines.Last() };

            IPerfResults results = new IPerfResults();
            List<double> bw = intervals.Select(m => Number(m, "bw")).ToList();
            results.ThroughputAvgMbps = bw.Average();
            results.ThroughputMinMbps = bw.Min();
            results.ThroughputMaxMbps = bw.Max();
            results.ThroughputStdDev = StdDev(bw);
            List<double> jitter = intervals.Where(m => m.Groups["jitter"].Success).Select(m => Number(m, "jitter")).ToList();
            if (jitter.Count > 0)
            {
                results.JitterAvgMs = jitter.Average();
                results.JitterMinMs = jitter.Min();
                results.JitterMaxMs = jitter.Max();
                results.JitterStdDev = StdDev(jitter);
            }
            if (summary.Groups["total"].Success && Number(summary, "total") > 0)
                results.PacketLoss = 100.0 * Number(summary, "lost") / Number(summary, "total");
            return results;
        }

        private static double Number(Match m, string group)
        {
            return double.Parse(m.Groups[group].Value, CultureInfo.InvariantCulture);
        }

        private static double StdDev(List<double> values)
        {
            double avg = values.Average();
            return Math.Sqrt(values.Sum(v => (v - avg) * (v - avg)) / values.Count);
        }
    }
}
