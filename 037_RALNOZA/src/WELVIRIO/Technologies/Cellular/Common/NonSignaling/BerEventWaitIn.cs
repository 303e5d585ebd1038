/*
 * Request fields for a BER event wait: event type first, then timeout.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class BerEventWaitIn
    {
        [Order(1)]
        public byte EventType { get; set; }

        [Order(2)]
        public uint Timeout { get; set; }

    }
}
