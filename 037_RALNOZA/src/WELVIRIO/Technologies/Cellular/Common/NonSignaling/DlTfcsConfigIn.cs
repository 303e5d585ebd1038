/*
 * Single-byte downlink TFCS value, sent as the only request field.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class DlTfcsConfigIn
    {
        [Order(1)]
        public byte DownlinkTfcs { get; set; }
    }
}
