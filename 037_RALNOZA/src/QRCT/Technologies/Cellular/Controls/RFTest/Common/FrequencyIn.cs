/*
 * Carries band, channel, bandwidth and technology tagged with order positions one to four; only
 * the channel is held as a string.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.Controls.RFTest.Common
{
    class FrequencyIn
    {
        [Order(1)]
        public int Band { get; set; }
        [Order(2)]
        public string Channel { get; set; }
        [Order(3)]
        public int BandWidth { get; set; }
        [Order(4)]
        public int Technology { get; set; }
    }
}
