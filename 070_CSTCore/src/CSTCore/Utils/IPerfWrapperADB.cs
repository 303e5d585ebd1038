using System.Collections.Generic;
using CSTCore.CommonEnums;
using CSTCore.Logging;

namespace CSTCore.Utils
{
    /// <summary>
    /// Wraps iperf on an Android device: the options are those of the Linux shell wrapper, run as
    /// "adb -s SERIAL shell iperf ..." on this machine.
    /// </summary>
    public class IPerfWrapperADB : IperfWrapperLinuxShellWrapper
    {
        private AdbWrapperBase adbWrapper;
        private string tempPath;

        public IPerfWrapperADB(AdbWrapperBase adbWrapper, string tempPath = "") : base(null)
        {
            this.adbWrapper = adbWrapper;
            this.tempPath = tempPath;
            iperfVariantToServerExecutableNameMap = new Dictionary<IPerfVariant, string> { { IPerfVariant.DEFAULT, "adb" } };
            iperfVariantToClientExecutableNameMap = new Dictionary<IPerfVariant, string> { { IPerfVariant.DEFAULT, "adb" } };
        }

        private string ShellPrefix()
        {
            string deviceId = adbWrapper.GetDeviceId();
            return (string.IsNullOrEmpty(deviceId) ? "" : "-s " + deviceId + " ") + "shell iperf ";
        }

        protected override void RunKillCommand()
        {
            Logger.EnqueueInfoText("Killing all IPerf processes on device");
            adbWrapper.KillProcessByName("iperf");
        }

        protected override string FormatBeginIperfServerCommand(string ipAddress, WLANTrafficType wlanTrafficType, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int lengthOfBufferToReadOrWrite, IPVersion ipVersion = IPVersion.IPv4)
        {
            return ShellPrefix() + base.FormatBeginIperfServerCommand(ipAddress, wlanTrafficType, intervalSec, windowSizeForTcpK, iperfStreamIdentifier, lengthOfBufferToReadOrWrite, ipVersion);
        }

        protected override string FormatBeginIperfClientCommand(string serverIpAddress, WLANTrafficType wlanTrafficType, int bandWidthForUdpMBitsSec, int intervalSec, int windowSizeForTcpK, IPerfStreamIdentifier iperfStreamIdentifier, int timeSec, int numberOfParallelThreads, int lengthOfBufferToReadOrWrite, int numberOfBytesToTransmit, int typeOfServiceParameter, IPVersion ipVersion = IPVersion.IPv4)
        {
            return ShellPrefix() + base.FormatBeginIperfClientCommand(serverIpAddress, wlanTrafficType, bandWidthForUdpMBitsSec, intervalSec, windowSizeForTcpK, iperfStreamIdentifier, timeSec, numberOfParallelThreads, lengthOfBufferToReadOrWrite, numberOfBytesToTransmit, typeOfServiceParameter, ipVersion);
        }

        protected override ProcessRunnerBase CreateNewProcessRunner()
        {
            return new ProcessRunner();
        }
    }
}
