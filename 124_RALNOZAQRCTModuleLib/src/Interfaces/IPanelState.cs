/*
 * Loads panel state from a PanelCollection with a bool result, and saves state as a
 * PanelCollection.
 */
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IPanelState
    {
        bool LoadPanelState(PanelCollection pc);
        PanelCollection SavePanelState();
    }
}
