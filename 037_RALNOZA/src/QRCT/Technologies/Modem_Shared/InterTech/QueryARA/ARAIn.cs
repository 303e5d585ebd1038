/*
 * Holds a technology code, a property count and raw property bytes as query input.
 */
using System;

namespace RALNOZA.QRCT.Technologies.Modem_Shared.InterTech.QueryARA
{
    class ARAIn
    {

        public UInt32 Technology { get; set; }
        public UInt32 NumProperties { get; set; }
        public byte[] Properties { get; set; }
    }
}
