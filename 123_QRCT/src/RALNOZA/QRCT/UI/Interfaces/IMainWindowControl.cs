using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.UI.Interfaces
{
    /// <summary>
    /// The interface that allows the ability to communicate with the main window and its other controls.
    /// </summary>
    public interface IMainWindowControl : ICommunication
    {
        /// <summary>
        /// Entry point for UI parts to reach the main window's control area, alongside the
        /// ICommunication members.
        /// </summary>
        ControlArea ControlArea { get; }
    }
}
