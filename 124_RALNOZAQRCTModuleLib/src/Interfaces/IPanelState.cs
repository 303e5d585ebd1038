using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.WPFControls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Saves and restores the panel layout.
    /// </summary>
    public interface IPanelState
    {
        bool LoadPanelState(PanelCollection pc);
        PanelCollection SavePanelState();
    }
}
