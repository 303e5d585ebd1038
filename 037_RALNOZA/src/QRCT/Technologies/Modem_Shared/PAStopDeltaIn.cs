/*
 * Wraps one signed 16-bit PAStopDelta value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class PAStopDeltaIn
    {
        [Order(1)]
        public short PAStopDelta
        {
            get;
            set;
        }
    }
}
