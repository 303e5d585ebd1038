/*
 * Wraps a single unsigned 64-bit Modulation value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class ModulationIn
    {
        [Order(1)]
        public ulong Modulation
        {
            get;
            set;
        }
    }
}
