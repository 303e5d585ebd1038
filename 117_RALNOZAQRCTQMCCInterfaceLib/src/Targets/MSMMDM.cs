using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.QMCCInterfaceLib.Targets
{
    /// <summary>
    /// Placeholder target type with no members of its own.
    /// </summary>
    public class MSMMDM
    {
        public MSMMDM()
        {
        }
    }
}
