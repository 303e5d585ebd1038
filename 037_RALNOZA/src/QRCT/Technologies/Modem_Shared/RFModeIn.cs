/*
 * Wraps one signed 16-bit RFMode value tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class RFModeIn
    {
        [Order(1)]
        public short RFMode
        {
            get;
            set;
        }
    }
}
