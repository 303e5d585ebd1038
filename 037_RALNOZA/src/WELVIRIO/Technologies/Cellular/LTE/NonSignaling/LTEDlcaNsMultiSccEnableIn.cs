/*
 * Pairs the byte CarrierCfg (Order 1) with the byte array MultiSccUlDlCfg (Order 2), which stays
 * null until it is assigned.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class LTEDlcaNsMultiSccEnableIn
    {
        [Order(1)]
        public byte CarrierCfg { get; set; }
        [Order(2)]
        public byte[] MultiSccUlDlCfg { get; set; }
    }
}
