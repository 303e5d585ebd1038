/*
 * Single-byte channel value, sent as the only reconfigure request field.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class HsdpaReconfigureIn
    {
        [Order(1)]
        public byte ReconfigureChannel { get; set; }
    }
}
