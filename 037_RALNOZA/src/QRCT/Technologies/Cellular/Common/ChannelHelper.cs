using System;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using RALNOZA.QRCT.Technologies.Modem_Shared;

namespace RALNOZA.QRCT.Technologies.Cellular.Common
{
    /// <summary>
    /// Channel arithmetic of the non-signaling panels, done by the QMSL band helper: the uplink
    /// channel paired with a downlink channel, and the downlink and uplink frequencies (MHz) of a
    /// channel in a band. The band is the panel's band value (its combo's number) for the technology.
    /// </summary>
    /// <summary>The downlink and uplink frequencies of a channel: the modem shared panels' FreqOut.</summary>
    class FreqOut : Modem_Shared.FreqOut
    {
    }

    internal class ChannelHelper
    {
        /// <summary>Technology numbers of the band helper.</summary>
        public enum CellularTechType : uint
        {
            CDMA = 0,
            WCDMA = 1,
            GSM = 2,
            LTE = 3,
            TD_SCDMA = 4,
        }

        private class BandChannelIn
        {
            [Order(1)]
            public uint Technology { get; set; }
            [Order(2)]
            public int Band { get; set; }
            [Order(3)]
            public long Channel { get; set; }
        }

        private class ULChannelOut
        {
            [Order(1)]
            public uint UlChannel { get; set; }
        }

        private Delegate messageSendDelegate;

        public Delegate MessageSendDelegate { set { messageSendDelegate = value; } }

        public uint CalculateULChannel(string band, uint dlChannel, uint technology)
        {
            BandChannelIn bandChannelIn = new BandChannelIn { Technology = technology, Band = Convert.ToInt32(band), Channel = dlChannel };
            ULChannelOut ulChannelOut = new ULChannelOut();
            string request = string.Empty, response = string.Empty;
            byte status = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_BandHelper_CalculateULChannel", ref request, ref response,
                CommandObjectParser.GetSortedListFromCommandObject(bandChannelIn), bandChannelIn,
                CommandObjectParser.GetSortedListFromCommandObject(ulChannelOut), ulChannelOut);
            return status == 1 ? ulChannelOut.UlChannel : dlChannel;
        }

        public void ConvertChannelToFrequency(int technology, string band, object channel, FreqOut freqOut)
        {
            ConvertChannelToFrequency(technology, band, channel, freqOut, false);
        }

        public void ConvertChannelToFrequency(Constants.Technology technology, string band, object channel, FreqOut freqOut, bool logResult)
        {
            ConvertChannelToFrequency((int)(CellularTechType)Enum.Parse(typeof(CellularTechType), technology.ToString()), band, channel, freqOut, logResult);
        }

        private void ConvertChannelToFrequency(int technology, string band, object channel, FreqOut freqOut, bool logResult)
        {
            BandChannelIn bandChannelIn = new BandChannelIn { Technology = (uint)technology, Band = Convert.ToInt32(band), Channel = Convert.ToInt64(channel) };
            string request = string.Empty, response = string.Empty;
            byte status = TargetFactory.Target.MSMMDMTarget.CallAPI("QLIB_BandHelper_CalculateFrequency", ref request, ref response,
                CommandObjectParser.GetSortedListFromCommandObject(bandChannelIn), bandChannelIn,
                CommandObjectParser.GetSortedListFromCommandObject(freqOut), freqOut);
            if (!logResult || messageSendDelegate == null) return;
            messageSendDelegate.DynamicInvoke(ControlArea.Log, "ADD_QRCT_MESSAGE", "SEND: " + request);
            messageSendDelegate.DynamicInvoke(ControlArea.Log, "ADD_QRCT_MESSAGE", status == 1 ? "REC: " + response : "Failed: " + request);
        }
    }
}
