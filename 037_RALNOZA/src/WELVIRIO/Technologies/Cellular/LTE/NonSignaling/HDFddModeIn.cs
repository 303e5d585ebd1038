using RALNOZA.WELVIRIO.Technologies.Cellular.Common;

namespace RALNOZA.WELVIRIO.Technologies.Cellular.LTE.NonSignaling
{
    /// <summary>
    /// Half-duplex FDD mode input; FddMode is the only serialized field.
    /// </summary>
    class HDFddModeIn
    {
        [Order(1)]
        public byte FddMode { get; set; }

        public HDFddModeIn()
        {
        }
    }
}
