/*
 * Groups a slot byte, an active flag byte, an unsigned 16-bit power and an MCS byte, tagged with
 * Order indexes 1 through 4 in that sequence.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class MatrixIn
    {
        [Order(1)]
        public byte Slot
        {
            get;
            set;
        }

        [Order(2)]
        public byte Active
        {
            get;
            set;
        }

        [Order(3)]
        public ushort Power
        {
            get;
            set;
        }

        [Order(4)]
        public byte MCS
        {
            get;
            set;
        }
    }
}
