using System;
using System.Collections.Generic;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.ENDC
{
    /// <summary>
    /// An EN-DC configuration file as the ENDC helper writes it and the radio configure panels
    /// read it back: its TRM blocks.
    /// </summary>
    [Serializable]
    public class ENDC
    {
        public List<TRMBlock> trm = new List<TRMBlock>();
    }

    /// <summary>
    /// One TRM block: band, bandwidth, channels and their sources, carrier and chain counts, the
    /// resource block offsets and its RRA entries. The values are strings, empty when absent (like
    /// RRABlock), except the counts.
    /// </summary>
    [Serializable]
    public class TRMBlock
    {
        public string band = string.Empty;
        public string bandWidth = string.Empty;
        public string txchannel = string.Empty;
        public string txchannelSource = string.Empty;
        public string rxchannel = string.Empty;
        public string rxchannelSource = string.Empty;
        public int ulCount;
        public int dlCount;
        public int rxChainCount;
        public string txOffsetPRB = string.Empty;
        public string rxOffsetPRB = string.Empty;
        public List<RRABlock> rra = new List<RRABlock>();
    }
}
