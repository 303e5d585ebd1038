/*
 * Two single-byte values, carrier then chain, are tagged with Order 1 and Order 2.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class DLLevelENHIn
    {
        [Order(1)]
        public byte Carrier { get; set; }
        [Order(2)]
        public byte Chain { get; set; }
    }
}
