/*
 * Single-byte receive chain selection, sent as the only request field.
 */
using RALNOZA.QRCT.ModuleLib;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    class RxLevelIn
    {
        [Order(1)]
        public byte RxLevelChain { get; set; }
    }
}
