/*
 * Plain value types and enums for terminal exchanges, AP and radio readings, connection latency
 * breakdowns, logger counters and a supported-versus-current version pair. None of them has
 * behavior. Because they are structs, assigning one copies it, so changing a field of the copy
 * leaves the source unchanged.
 */
using CSTCore.CommonEnums;
using CSTCore.Utils;

namespace CSTCore.CommonStructures
{
    /// <summary>
    /// One terminal exchange: the command written, the text read back and the prompt.
    /// ITerminalConnection returns it from Connect and SendCommand.
    /// </summary>
    public struct ConnectionOutput
    {
        public string CommandSent;
        public string DataReceived;
        public string Prompt;
    }
    public struct LWAPInfo       // For 11P
    {
        public WLANChannel lwapChannel;
        public WLANBandwidth lwapBandwidth;
        public WLANBand lwapBand;
        public WLANWirelessMode lwapWirelessMode;
        public string lwapName;
        public string lwapMacAddress;
    }

    public struct WLANAPUTATFPercentage      // For 11P
    {
        public float Allocated;
        public float Configured;
    }

    public struct WLANRXStats      // For 11P
    {
        public double PacketErrorRate;

    }

    public struct WlanConnectionLatency
    {
        public double AutoConnectTime;
        public double InitializationTime;
        public double ScanRequestTime;
        public double ScanDurationTime;
        public double AssociationTime;
        public double GetIPTime;
        public int DisconnectCount;
        public string CountryCode;
        public string Channels;
        public int gActiveMaxChannelTime;
        public int gActiveMinChannelTime;
    }

    // Used in WlanLogger
    public enum WlanLoggerConnectionState
    {
        NoConnection,
        AssocConnection,
        ReAssocConnection
    }

    public enum AdditionalScanTestType
    {
        None,
        Scan,
        Beacon,
        PathLossMeasurement,
        Deauth,
        Csa,
        PreAuth
    }


    /// <summary>
    /// default(WlanLoggerConnectionInfo) starts at NoConnection with every counter zero, because
    /// NoConnection is value 0.
    /// </summary>
    public struct WlanLoggerConnectionInfo
    {
        public WlanLoggerConnectionState wlanLoggerConnectionState;
        public int disconnectCount;
        public int scanFailure;
        public int pathLossMeasurementReport;
        public int beaconReport;
    }

    //For firefox version check-up
    public struct firefoxversion
    {
        public double supportedversion;
        public double currentversion;
    }

} //end of namespace CSTCore.CommonStructures
