/*
 * Wraps one signed 16-bit PADelta value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class PADeltaIn
    {
        [Order(1)]
        public short PADelta
        {
            get;
            set;
        }
    }
}
