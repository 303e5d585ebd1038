using System.Windows;
using System.Windows.Controls;

using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.WPFControls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    /// <summary>
    /// Places in the main window where a control can be hosted.
    /// </summary>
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
    

    public interface IQRCTControl
    {
        PanelCollection PanelCollection { get; set; }

        string Description { get; }
        UserControl UserControl { get; }
    }

    /// <summary>
    /// The typed members hide the UserControl and Description members of IQRCTControl, so an
    /// implementation has to provide both forms.
    /// </summary>
    public interface IQRCTControlEx<T>:IQRCTControl
    {
        string Description { get;  }
        T UserControl{ get;  }
    }

    
}
