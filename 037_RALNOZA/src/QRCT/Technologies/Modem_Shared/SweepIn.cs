/*
 * Holds start, stop and step DAC values as unsigned 16-bit fields, tagged with Order indexes 1, 2
 * and 3 in that sequence.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Modem_Shared
{
    internal class SweepIn
    {
        [Order(1)]
        public ushort DACStart
        {
            get;
            set;
        }

        [Order(2)]
        public ushort DACStop
        {
            get;
            set;
        }

        [Order(3)]
        public ushort DACStep
        {
            get;
            set;
        }
    }
}
