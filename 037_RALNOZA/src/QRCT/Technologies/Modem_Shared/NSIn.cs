/*
 * Wraps one byte NsValue tagged with Order index 1.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class NSIn
    {
        [Order(1)]
        public byte NsValue
        {
            get;
            set;
        }
    }
}
