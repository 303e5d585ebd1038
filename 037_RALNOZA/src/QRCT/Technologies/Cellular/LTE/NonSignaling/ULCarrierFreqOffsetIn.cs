/*
 * Holds one byte frequency offset, 0 to 255, at Order position 1.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    internal class ULCarrierFreqOffsetIn
    {
        [Order(1)]
        public byte FreqOffset { get; set; }
    }
}
