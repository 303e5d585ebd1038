using System.Collections.Generic;

namespace SELSATRO.CYNENIA.BT
{
    /// <summary>
    /// The settings kept for one LE remote device: its address, how a long term key request is
    /// answered and with which key, random number and diversifier, and the connection update
    /// parameters and the answer to the device's own update requests.
    /// </summary>
    public class LERemoteDeviceOptions : OptionsForm
    {
        public string BDAddress { get; set; }
        public bool PositiveReply { get; set; }
        public bool NegativeReply { get; set; }
        public string LeLongTermKey { get; set; }
        public string LeRandomNumber { get; set; }
        public string LeEncryptedDiversifier { get; set; }
        public List<string> LeLongTermKeys { get; set; }
        public List<string> LeRandomNumbers { get; set; }
        public uint LEConnUpdateIntervalMin { get; set; }
        public uint LEConnUpdateIntervalMax { get; set; }
        public uint LEConnUpdateTimeoutmsec { get; set; }
        public uint LEConnUpdateLatency { get; set; }
        public uint LEConnUpdateCELengthMin { get; set; }
        public uint LEConnUpdateCELengthMax { get; set; }
        public bool LEConnRequestPositiveAutoReply { get; set; }
        public bool LEConnRequestNegativeAutoReply { get; set; }
        public uint LEConnRequestRejectReason { get; set; }

        public LERemoteDeviceOptions() : base("LE Remote Device", "LEConnRequestRejectReason") { }
    }
}
