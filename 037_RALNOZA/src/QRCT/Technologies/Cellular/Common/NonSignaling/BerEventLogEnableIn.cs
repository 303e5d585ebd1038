/*
 * Command input with two ordered 32-bit fields: the loopback type, then a bit count.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class BerEventLogEnableIn
    {
        [Order(1)]
        public UInt32 LoopbackType { get; set; }
        [Order(2)]
        public UInt32 NumBits { get; set; }
        /// <summary>
        /// Sets only NumBits, to 50000; LoopbackType keeps its default of 0 unless set.
        /// </summary>
        public void Init()
        {
            NumBits = 50000;
        }
    }
}
