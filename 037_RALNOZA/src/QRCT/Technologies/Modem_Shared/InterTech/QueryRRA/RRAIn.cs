/*
 * Input for an RRA query: a property count and raw property bytes.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryRRA
{
    class RRAIn
    {
        public UInt32 NumProperties { get; set; }
        public byte[] Properties { get; set; }

    }
}
