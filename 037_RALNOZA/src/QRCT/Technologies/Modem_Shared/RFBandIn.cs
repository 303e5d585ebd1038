/*
 * Wraps one signed 16-bit RFBand value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class RFBandIn
    {
        [Order(1)]
        public short RFBand
        {
            get;
            set;
        }
    }
}
