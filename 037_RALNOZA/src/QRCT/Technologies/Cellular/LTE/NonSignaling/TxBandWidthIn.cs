/*
 * Holds one byte bandwidth value, tagged as Order position 1.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    internal class TxBandWidthIn
    {
        [Order(1)]
        public byte BandWidth { get; set; }
    }
}
