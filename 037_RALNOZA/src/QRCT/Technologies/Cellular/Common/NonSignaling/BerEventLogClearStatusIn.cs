/*
 * Holds a single 32-bit loopback type, marked as ordered field 1 of a command input.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class BerEventLogClearStatusIn
    {
        [Order(1)]
        public UInt32 LoopbackType { get; set; }
    }
}
