/*
 * Wraps one unsigned 16-bit PADAC value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class PADACIn
    {
        [Order(1)]
        public ushort PADAC
        {
            get;
            set;
        }
    }
}
