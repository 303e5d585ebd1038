/*
 * Serializable record of thirteen string fields covering technology, device, signal and antenna
 * paths, channel, chain, carrier and lane identifiers. Every field starts empty rather than null.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.ENDC
{
    [Serializable]
    public class RRABlock
    {
        public string tech = string.Empty;
        public string rfmDevice = string.Empty;
        public string signalPath = string.Empty;
        public string antennaPath = string.Empty;
        public string antennaNumber = string.Empty;
        public string pllID = string.Empty;
        public string channel = string.Empty;
        public string chainIndex = string.Empty;
        public string rxTxIndicator = string.Empty;
        public string carrierIndex = string.Empty;
        public string subCarrierSpacing = string.Empty;
        public string nbID = string.Empty;
        public string laneID = string.Empty;
    }
}
