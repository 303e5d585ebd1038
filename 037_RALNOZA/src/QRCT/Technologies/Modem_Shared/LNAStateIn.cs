/*
 * Holds two short values, DLPower and RxBursts, tagged with Order indexes 1 and 2.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class LNAStateIn
    {
        [Order(1)]
        public short DLPower
        {
            get;
            set;
        }

        [Order(2)]
        public short RxBursts
        {
            get;
            set;
        }
    }
}
