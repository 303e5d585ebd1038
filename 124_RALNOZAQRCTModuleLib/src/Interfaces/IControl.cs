/*
 * Lists the layout areas a control can target. As a plain enum, its twelve members are numbered 0
 * (Menu) to 11 (PlatformConfigurationPanel) in declared order.
 */
using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public enum ControlArea
    {
        Menu,
        Toolbar,
        Statusbar,
        PeripheralToolbar,
        Master,
        Command,
        Log,
        RFConfig,
        Activity,
        Navigation,
        Selection,
        PlatformConfigurationPanel
    }
    

    
}
