/*
 * Pairs a channel display name with its byte value; it has no behaviour.
 */
namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    public class HSDPAChannel
    {
        public string ChannelName { get; set; }
        public byte BitValue { get; set; }
    }
}
