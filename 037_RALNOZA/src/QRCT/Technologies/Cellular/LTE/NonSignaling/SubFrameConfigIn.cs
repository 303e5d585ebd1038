/*
 * Holds two byte values, Assign and Pattern, each tagged with an Order position.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    internal class SubFrameConfigIn
    {
        [Order(1)]
        public byte Assign { get; set; }

        [Order(2)]
        public byte Pattern { get; set; }
    }
}
