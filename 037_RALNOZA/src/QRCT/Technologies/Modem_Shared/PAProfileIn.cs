/*
 * Wraps one ProfileName string tagged with Order index 1; it stays null until set.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class PAProfileIn
    {
        [Order(1)]
        public string ProfileName
        {
            get;
            set;
        }
    }
}
