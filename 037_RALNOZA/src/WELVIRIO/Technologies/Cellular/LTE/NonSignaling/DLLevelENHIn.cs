using RALNOZA.WELVIRIO.Technologies.Cellular.Common;

namespace RALNOZA.WELVIRIO.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Input for the enhanced downlink level query; carrier goes before chain.
    /// </summary>
    class DLLevelENHIn
    {
        [Order(1)]
        public byte Carrier { get; set; }
        [Order(2)]
        public byte Chain { get; set; }
    }
}
