using RALNOZA.QRCT.ModuleLib.Interfaces;
using RALNOZA.QRCT.ModuleLib.Targets;
using Export = System.Reflection;
using Constants = RALNOZA.QRCT.Technologies.Cellular.Constants;

namespace RALNOZA.QRCT.Technologies.Cellular.Common.NonSignaling
{
    /// <summary>
    /// In-parameters class for API call HSDPA
    /// </summary>
    class HsPdschConfigureIn
    {
        /// <summary>
        /// Property
        /// </summary>
        [Order(1)]
        public ushort RadiolinkPsc { get; set; }
    }
}
