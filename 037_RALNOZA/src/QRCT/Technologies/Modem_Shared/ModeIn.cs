/*
 * Wraps one unsigned 16-bit Mode value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class ModeIn
    {
        [Order(1)]
        public ushort Mode
        {
            get;
            set;
        }
    }
}
