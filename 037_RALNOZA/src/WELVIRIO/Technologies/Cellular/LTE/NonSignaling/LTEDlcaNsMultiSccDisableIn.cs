/*
 * Holds only one byte, CarrierCfg, tagged Order 1.
 */
using RALNOZA.QRCT.Technologies.Cellular.Common;

namespace RALNOZA.QRCT.Technologies.Cellular.LTE.NonSignaling
{
    class LTEDlcaNsMultiSccDisableIn
    {
        [Order(1)]
        public byte CarrierCfg { get; set; }
    }
}
