using RALNOZA.WELVIRIO.ModuleLib;

namespace RALNOZA.WELVIRIO.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// A single Order(1) field makes up the entire request payload.
    /// </summary>
    class DlTfcsConfigIn
    {
        [Order(1)]
        public byte DownlinkTfcs { get; set; }
    }
}
