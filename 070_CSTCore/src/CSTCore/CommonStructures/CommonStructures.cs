/*
 * Plain data types for a wireless test setup: per-band access point settings, controller and
 * station configurations, link state, scan results, ping and iPerf measurements, and P2P group
 * details. Most are structs, so assigning or passing them copies every field, while
 * AvailableNetwork and DeviceSTAConfig are classes shared by reference. Nearly every type
 * overrides ToString to emit one "name = value" line per field through a StringBuilder. The
 * composite configs build their text by appending each band's own text under a header line. The
 * only conversion is Ap11ADBandConfig.ToApBandConfig, which turns the 60 GHz variant into the
 * common band form.
 */
using CSTCore.CommonEnums;
using CSTCore.Utils;
using System;
using System.Collections.Generic;
using System.Text;

namespace CSTCore.CommonStructures
{
    /// <summary>
    /// Settings for one access point band. Because it is a struct, a default instance has null
    /// strings, zero numbers, false for hiddenState and each enum at its zero value. Nothing here
    /// checks that the passphrase, WEP or enterprise fields agree with securityType.
    /// </summary>
    public struct ApBandConfig
    {
        public WLANWirelessMode mode;
        public WLANSecurity securityType;
        public string ssid;
        public WLANBandwidth wlanBandWidth;
        public string macId;
        public WLANChannel channel;
        public int beaconInterValMs;
        public int dtim;
        public int rts;
        public int fragmentationThreshold;
        public bool hiddenState;
        public string passphrase;
        public WmmState wmmState;
        public WLANCountryCode wlancountrycode;
        public string identity;
        public string identityPassword;
        public WLANEnterpriseSecurityEncryption keyEncryption;
        public WLANEnterprisePhase2Auth phase;
        public string deviceCertificate;
        public WepKeyIndex wlanWepKeyIndex;
        public WepKeyType wlanWepKeyType;
        /// <summary>
        /// Writes one line per field in declaration order. ssid, macId and passphrase are joined by
        /// plain string concatenation, which renders null as an empty value; the other fields go
        /// through ToStringWithNullCheck. The wlancountrycode label has no space before its value.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("mode = " + mode.ToStringWithNullCheck());
            s.AppendLine("securityType = " + securityType.ToStringWithNullCheck());
            s.AppendLine("ssid = " + ssid);
            s.AppendLine("wlanBandWidth = " + wlanBandWidth.ToStringWithNullCheck());
            s.AppendLine("macId = " + macId);
            s.AppendLine("channel = " + channel.ToStringWithNullCheck());
            s.AppendLine("beaconInterValMs = " + beaconInterValMs.ToStringWithNullCheck());
            s.AppendLine("dtim = " + dtim.ToStringWithNullCheck());
            s.AppendLine("rts = " + rts.ToStringWithNullCheck());
            s.AppendLine("fragmentationThreshold = " + fragmentationThreshold.ToStringWithNullCheck());
            s.AppendLine("hiddenState = " + hiddenState.ToStringWithNullCheck());
            s.AppendLine("passphrase = " + passphrase);
            s.AppendLine("wmmState = " + wmmState.ToStringWithNullCheck());
            s.AppendLine("wlancountrycode =" + wlancountrycode.ToStringWithNullCheck());
            s.AppendLine("identity = " + identity.ToStringWithNullCheck());
            s.AppendLine("identityPassword = " + identityPassword.ToStringWithNullCheck());
            s.AppendLine("keyEncryption = " + keyEncryption.ToStringWithNullCheck());
            s.AppendLine("phase = " + phase.ToStringWithNullCheck());
            s.AppendLine("deviceCertificate = " + deviceCertificate.ToStringWithNullCheck());
            s.AppendLine("wlanWepKeyIndex = " + wlanWepKeyIndex.ToStringWithNullCheck());
            s.AppendLine("wlanWepKeyType = " + wlanWepKeyType.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Same fields as ApBandConfig, in the same order and with the same types, except that channel
    /// is a WLAN_11AD_Channel. ToApBandConfig bridges that single difference.
    /// </summary>
    public struct Ap11ADBandConfig
    {
        public WLANWirelessMode mode;
        public WLANSecurity securityType;
        public string ssid;
        public WLANBandwidth wlanBandWidth;
        public string macId;
        public WLAN_11AD_Channel channel;
        public int beaconInterValMs;
        public int dtim;
        public int rts;
        public int fragmentationThreshold;
        public bool hiddenState;
        public string passphrase;
        public WmmState wmmState;
        public WLANCountryCode wlancountrycode;
        public string identity;
        public string identityPassword;
        public WLANEnterpriseSecurityEncryption keyEncryption;
        public WLANEnterprisePhase2Auth phase;
        public string deviceCertificate;
        public WepKeyIndex wlanWepKeyIndex;
        public WepKeyType wlanWepKeyType;
        /// <summary>
        /// Produces the same layout and labels as ApBandConfig.ToString, so the two forms read
        /// alike.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("mode = " + mode.ToStringWithNullCheck());
            s.AppendLine("securityType = " + securityType.ToStringWithNullCheck());
            s.AppendLine("ssid = " + ssid);
            s.AppendLine("wlanBandWidth = " + wlanBandWidth.ToStringWithNullCheck());
            s.AppendLine("macId = " + macId);
            s.AppendLine("channel = " + channel.ToStringWithNullCheck());
            s.AppendLine("beaconInterValMs = " + beaconInterValMs.ToStringWithNullCheck());
            s.AppendLine("dtim = " + dtim.ToStringWithNullCheck());
            s.AppendLine("rts = " + rts.ToStringWithNullCheck());
            s.AppendLine("fragmentationThreshold = " + fragmentationThreshold.ToStringWithNullCheck());
            s.AppendLine("hiddenState = " + hiddenState.ToStringWithNullCheck());
            s.AppendLine("passphrase = " + passphrase);
            s.AppendLine("wmmState = " + wmmState.ToStringWithNullCheck());
            s.AppendLine("wlancountrycode =" + wlancountrycode.ToStringWithNullCheck());
            s.AppendLine("identity = " + identity.ToStringWithNullCheck());
            s.AppendLine("identityPassword = " + identityPassword.ToStringWithNullCheck());
            s.AppendLine("keyEncryption = " + keyEncryption.ToStringWithNullCheck());
            s.AppendLine("phase = " + phase.ToStringWithNullCheck());
            s.AppendLine("deviceCertificate = " + deviceCertificate.ToStringWithNullCheck());
            s.AppendLine("wlanWepKeyIndex = " + wlanWepKeyIndex.ToStringWithNullCheck());
            s.AppendLine("wlanWepKeyType = " + wlanWepKeyType.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
        /// <summary>
        /// Copies every field into a new ApBandConfig. All fields except channel are assigned
        /// directly because both structs declare them with the same types.
        /// </summary>
        public ApBandConfig ToApBandConfig()
        {
            ApBandConfig apBandConfig = new ApBandConfig();
            apBandConfig.beaconInterValMs = this.beaconInterValMs;
            // The channel is converted by member name, not by numeric value. GetName yields the
            // WLAN_11AD_Channel name, and TryParse looks for a WLANChannel member with that exact
            // name. If the value has no name, GetName returns null; if WLANChannel has no matching
            // member, TryParse fails. In both cases the out field is set to WLANChannel's zero
            // value, and the ignored return value gives no sign of it. For example, a member named
            // X in both enums maps to WLANChannel.X even if the two enums give X different
            // numbers.
            Enum.TryParse(Enum.GetName(typeof(WLAN_11AD_Channel), this.channel), out apBandConfig.channel);
            apBandConfig.deviceCertificate = this.deviceCertificate;
            apBandConfig.dtim = this.dtim;
            apBandConfig.fragmentationThreshold = this.fragmentationThreshold;
            apBandConfig.hiddenState = this.hiddenState;
            apBandConfig.identity = this.identity;
            apBandConfig.identityPassword = this.identityPassword;
            apBandConfig.keyEncryption = this.keyEncryption;
            apBandConfig.macId = this.macId;
            apBandConfig.mode = this.mode;
            apBandConfig.passphrase = this.passphrase;
            apBandConfig.phase = this.phase;
            apBandConfig.rts = this.rts;
            apBandConfig.securityType = this.securityType;
            apBandConfig.ssid = this.ssid;
            apBandConfig.wlanBandWidth = this.wlanBandWidth;
            apBandConfig.wlancountrycode = this.wlancountrycode;
            apBandConfig.wlanWepKeyIndex = this.wlanWepKeyIndex;
            apBandConfig.wlanWepKeyType = this.wlanWepKeyType;
            apBandConfig.wmmState = this.wmmState;
            return apBandConfig;
        }
    }

    /// <summary>
    /// Holds one configuration per band. The 60 GHz band keeps the 11ad form, while 2.4 and 5 GHz
    /// use ApBandConfig. Copying an ApConfig copies all three band structs.
    /// </summary>
    public struct ApConfig
    {
        public ApBandConfig band5Ghz;
        public ApBandConfig band24Ghz;
        public Ap11ADBandConfig band60Ghz;

        /// <summary>
        /// Prints 2.4 GHz, then 5 GHz, then 60 GHz, each after its own header line. Each band's
        /// text comes from ToStringWithNullCheck and is added with Append, so no extra line break
        /// follows it.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("2.4GHz config follows");
            s.Append(band24Ghz.ToStringWithNullCheck());
            s.AppendLine("5GHz config follows");
            s.Append(band5Ghz.ToStringWithNullCheck());
            s.AppendLine("60GHz config follows");
            s.Append(band60Ghz.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Controller-side configuration. Unlike ApConfig, its 60 GHz entry is already an ApBandConfig.
    /// lwapInfo is an array, so copies of this struct share the same array, and nothing here ties
    /// numOfLwap to that array's length.
    /// </summary>
    public struct ControllerConfig
    {
        public ApBandConfig band5Ghz;
        public ApBandConfig band24Ghz;
        public ApBandConfig band60Ghz;
        public LWAPInfo[] lwapInfo;
        public string controllerSsid;
        public int numOfLwap;
        public int wlanId;

        /// <summary>
        /// Only the 2.4 GHz and 5 GHz bands are written. band60Ghz, lwapInfo, controllerSsid,
        /// numOfLwap and wlanId do not appear in the text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("2.4GHz config follows");
            s.Append(band24Ghz.ToStringWithNullCheck());
            s.AppendLine("5GHz config follows");
            s.Append(band5Ghz.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Snapshot of a station link. rssi and linkspeed are ints, and no unit is stated for them
    /// here.
    /// </summary>
    public struct ConnectionStatus
    {
        public bool connected;
        public string ipAddress;
        public string macAddress;
        public string ssid;
        public int rssi;
        public int linkspeed;

        /// <summary>
        /// Unlike most types here, it returns the builder's own ToString directly.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("connected = " + connected.ToStringWithNullCheck());
            s.AppendLine("ipAddress = " + ipAddress.ToStringWithNullCheck());
            s.AppendLine("macAddress = " + macAddress.ToStringWithNullCheck());
            s.AppendLine("ssid = " + ssid.ToStringWithNullCheck());
            s.AppendLine("rssi = " + rssi.ToStringWithNullCheck());
            s.AppendLine("linkspeed = " + linkspeed.ToStringWithNullCheck());
            return (s.ToString());
        }
    }

    /// <summary>
    /// Scan results kept as separate lists. As a class, instances are shared by reference, and each
    /// list starts empty rather than null. The code does not make the lists equal in length or make
    /// totalNetwork match them. Pairing entry i of one list with entry i of another relies on
    /// whoever fills them adding entries in step.
    /// </summary>
    public class AvailableNetwork
    {
        public int totalNetwork;
        public string bestNetwork;
        public List<string> networkNames = new List<string>();
        public List<string> macIds = new List<string>();
        public List<int> frequencies = new List<int>();
        public List<int> rssi = new List<int>();
        public List<string> capabilities = new List<string>();
    }

    /// <summary>
    /// Station configuration for two bands plus the band in use. The band fields hold
    /// DeviceSTAConfig class references. A default DeviceConfig therefore holds null for both, and
    /// copying the struct shares the same two objects.
    /// </summary>
    public struct DeviceConfig
    {
        public WLANBand currentBand;
        public DeviceSTAConfig band5Ghz;
        public DeviceSTAConfig band24Ghz;

        /// <summary>
        /// Writes currentBand first, then the 2.4 GHz and 5 GHz sections under short headers.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("currentBand = " + currentBand.ToStringWithNullCheck());
            s.AppendLine("2.4GHz config");
            s.Append(band24Ghz.ToStringWithNullCheck());
            s.AppendLine("5GHz config");
            s.Append(band5Ghz.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Per-band station settings. ssids starts as an empty list, so entries can be added without
    /// creating one first.
    /// </summary>
    public class DeviceSTAConfig
    {
        public WLANWirelessMode mode;
        public WLANSecurity securityType;
        public List<string> ssids = new List<string>();
        public string wlanMacId;
        public string p2pMacId;
        public WLANBandwidth wlanBandWidth;

        /// <summary>
        /// The ssids list appears twice in the output. It is written once through
        /// ToStringWithNullCheck on the list itself under the label ssid, and again as its
        /// individual entries. wlanMacId and p2pMacId use plain concatenation.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("mode = " + mode.ToStringWithNullCheck());
            s.AppendLine("securityType = " + securityType.ToStringWithNullCheck());
            s.AppendLine("ssid = " + ssids.ToStringWithNullCheck());
            s.AppendLine("wlanMacId = " + wlanMacId);
            s.AppendLine("p2pMacId = " + p2pMacId);
            s.AppendLine("wlanBandWidth = " + wlanBandWidth.ToStringWithNullCheck());
            s.Append("ssids = ");
            // Each name is followed by one space. An empty list leaves just the label, and a list
            // of A and B yields "ssids = A B " with a trailing space.
            foreach (string ssid in ssids)
            {
                s.Append(ssid + " ");
            }
            // Ends the ssids line, since the loop only used Append.
            s.AppendLine("");
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Summary of one ping run. The packet counts are ints, while loss and the round-trip
    /// statistics are doubles.
    /// </summary>
    public struct PingResults
    {
        public int PacketsTransmitted;
        public int PacketsReceived;
        public double PacketLoss;
        public double RttMinMs;
        public double RttMaxMs;
        public double RttAvgMs;

        /// <summary>
        /// Fields are written in declaration order, using the field names as labels.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("PacketsTransmitted = " + PacketsTransmitted.ToStringWithNullCheck());
            s.AppendLine("PacketsReceived = " + PacketsReceived.ToStringWithNullCheck());
            s.AppendLine("PacketLoss = " + PacketLoss.ToStringWithNullCheck());
            s.AppendLine("RttMinMs = " + RttMinMs.ToStringWithNullCheck());
            s.AppendLine("RttMaxMs = " + RttMaxMs.ToStringWithNullCheck());
            s.AppendLine("RttAvgMs = " + RttAvgMs.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Aggregate iPerf statistics: average, minimum, maximum and standard deviation for both
    /// throughput and jitter, plus packet loss.
    /// </summary>
    public struct IPerfResults
    {
        public double ThroughputAvgMbps;
        public double ThroughputMinMbps;
        public double ThroughputMaxMbps;
        public double ThroughputStdDev;
        public double JitterAvgMs;
        public double JitterMinMs;
        public double JitterMaxMs;
        public double JitterStdDev;
        public double PacketLoss;

        /// <summary>
        /// Writes throughput first, then jitter, then packet loss last.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("ThroughputAvgMbps = " + this.ThroughputAvgMbps.ToStringWithNullCheck());
            s.AppendLine("ThroughputMinMbps = " + this.ThroughputMinMbps.ToStringWithNullCheck());
            s.AppendLine("ThroughputMaxMbps = " + this.ThroughputMaxMbps.ToStringWithNullCheck());
            s.AppendLine("ThroughputStdDev = " + this.ThroughputStdDev.ToStringWithNullCheck());
            s.AppendLine("JitterAvgMs = " + this.JitterAvgMs.ToStringWithNullCheck());
            s.AppendLine("JitterMinMs = " + this.JitterMinMs.ToStringWithNullCheck());
            s.AppendLine("JitterMaxMs = " + this.JitterMaxMs.ToStringWithNullCheck());
            s.AppendLine("JitterStdDev = " + this.JitterStdDev.ToStringWithNullCheck());
            s.AppendLine("PacketLoss = " + this.PacketLoss.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// State of a P2P connection. The ToString labels differ from the field names, each carrying a
    /// P2P or Is prefix, so searches of the text must use those labels.
    /// </summary>
    public struct P2PStatus
    {
        public bool connected;
        public bool isGroupOwner;
        public string ipAddress;
        public string macAddress;
        public string deviceName;
        public string ssid;
        public string passphrase;
        public double rssi;
        public double dataRateMbps;
        /// <summary>
        /// p2pchannel uses WLANChannel, the same enum as ApBandConfig, not the 11ad channel type.
        /// </summary>
        public WLANChannel p2pchannel;
        public string p2pGroupPeerList;

        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("IsP2PConnected = " + connected.ToStringWithNullCheck());
            s.AppendLine("IsGroupOwner = " + isGroupOwner.ToStringWithNullCheck());
            s.AppendLine("P2PIPAddress = " + ipAddress.ToStringWithNullCheck());
            s.AppendLine("P2PMACAddress = " + macAddress.ToStringWithNullCheck());
            s.AppendLine("P2PDeviceName = " + deviceName.ToStringWithNullCheck());
            s.AppendLine("P2PSSID = " + ssid.ToStringWithNullCheck());
            s.AppendLine("P2PPassphrase = " + passphrase.ToStringWithNullCheck());
            s.AppendLine("P2PRSSI = " + rssi.ToStringWithNullCheck());
            s.AppendLine("P2PDataRate = " + dataRateMbps.ToStringWithNullCheck());
            s.AppendLine("P2PConnectedChannel = " + p2pchannel.ToStringWithNullCheck());
            s.AppendLine("P2PGroupPeerList = " + p2pGroupPeerList.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Durations for each stage of a connection. totalConnectionTime is stored on its own and is
    /// not computed here from the other five values.
    /// </summary>
    public struct ConnectionTimes
    {
        public double enableRadioTime;
        public double scanTime;
        public double associationTime;
        public double authenticationTime;
        public double dhcpTime;
        public double totalConnectionTime;

        /// <summary>
        /// Returns the builder's own ToString directly, with one labelled line per stage in
        /// declaration order.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("enableRadioTime = " + enableRadioTime.ToStringWithNullCheck());
            s.AppendLine("scanTime = " + scanTime.ToStringWithNullCheck());
            s.AppendLine("associationTime = " + associationTime.ToStringWithNullCheck());
            s.AppendLine("authenticationTime = " + authenticationTime.ToStringWithNullCheck());
            s.AppendLine("dhcpTime = " + dhcpTime.ToStringWithNullCheck());
            s.AppendLine("totalConnectionTime = " + totalConnectionTime.ToStringWithNullCheck());
            return s.ToString();
        }
    }

    /// <summary>
    /// Options for an iPerf run, all ints apart from the variant and type-of-service enums. Nothing
    /// here validates them, so zero or negative values pass through unchanged.
    /// </summary>
    public struct IPerfParameter
    {
        public int iperfBandwidthForUdpMBitsSec;
        public int iperfClientWindowSizeForTcpK;
        public int iperfServerWindowSizeForTcpK;
        public int iperfIntervalSec;
        public int iperfNoOfParallelThreads;
        public int iperfLengthOfBufferToReadOrWrite;
        public int iperfNumberOfBytesToTransmit;
        public IPerfVariant iperfVariant;
        public IPerfTypeOfService iperfTyoeOfService;

        /// <summary>
        /// Writes every parameter in declaration order, using the field names, including
        /// iperfTyoeOfService, as labels.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("iperfBandwidthForUdpMBitsSec = " + iperfBandwidthForUdpMBitsSec.ToStringWithNullCheck());
            s.AppendLine("iperfClientWindowSizeForTcpK = " + iperfClientWindowSizeForTcpK.ToStringWithNullCheck());
            s.AppendLine("iperfServerWindowSizeForTcpK = " + iperfServerWindowSizeForTcpK.ToStringWithNullCheck());
            s.AppendLine("iperfIntervalSec = " + iperfIntervalSec.ToStringWithNullCheck());
            s.AppendLine("iperfNoOfParallelThreads = " + iperfNoOfParallelThreads.ToStringWithNullCheck());
            s.AppendLine("iperfLengthOfBufferToReadOrWrite = " + iperfLengthOfBufferToReadOrWrite.ToStringWithNullCheck());
            s.AppendLine("iperfNumberOfBytesToTransmit = " + iperfNumberOfBytesToTransmit.ToStringWithNullCheck());
            s.AppendLine("iperfVariant = " + iperfVariant.ToStringWithNullCheck());
            s.AppendLine("iperfTyoeOfService = " + iperfTyoeOfService.ToStringWithNullCheck());
            return (s.ToStringWithNullCheck());
        }
    }

    /// <summary>
    /// Pairs the client and group owner sides of a P2P link, with matching MAC address, device
    /// name, IP and SSID fields on each side. Only the client side records a connected channel.
    /// </summary>
    public struct GoClientInformation
    {
        public string ClientMacAddress;
        public string ClientdeviceName;
        public string ClientIpAddress;
        public string ClientSSID;
        public int ClientconnectedChannel;
        public int ClientmobileIdentifier;

        public string GoMacAddress;
        public string GodeviceName;
        public string GoIpAddress;
        public string GoSSID;
        public int GomobileIdentifier;

        /// <summary>
        /// Writes the client fields, then the group owner fields. ClientmobileIdentifier and
        /// GomobileIdentifier are not included in the text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("ClientMacAddress = " + ClientMacAddress.ToStringWithNullCheck());
            s.AppendLine("ClientdeviceName = " + ClientdeviceName.ToStringWithNullCheck());
            s.AppendLine("ClientIpAddress = " + ClientIpAddress.ToStringWithNullCheck());
            s.AppendLine("ClientSSID = " + ClientSSID.ToStringWithNullCheck());
            s.AppendLine("ClientconnectedChannel = " + ClientconnectedChannel.ToStringWithNullCheck());
            s.AppendLine("GoMacAddress = " + GoMacAddress.ToStringWithNullCheck());
            s.AppendLine("GodeviceName = " + GodeviceName.ToStringWithNullCheck());
            s.AppendLine("GoIpAddress = " + GoIpAddress.ToStringWithNullCheck());
            s.AppendLine("GoSSID = " + GoSSID.ToStringWithNullCheck());
            return s.ToString();
        }
    }
}
