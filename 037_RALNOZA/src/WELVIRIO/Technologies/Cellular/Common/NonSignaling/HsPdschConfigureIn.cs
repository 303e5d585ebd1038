using RALNOZA.WELVIRIO.Technologies.ModuleCellularLib.QmslWrap;
using RALNOZA.WELVIRIO.ModuleLib.Interfaces;
using RALNOZA.WELVIRIO.ModuleLib.Targets;
using Export = System.Reflection;
using Constants = RALNOZA.WELVIRIO.Technologies.ModuleCellularLib.ModuleCellular.Constants;

namespace RALNOZA.WELVIRIO.Technologies.Cellular.Common.NonSignaling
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
