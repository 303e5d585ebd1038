/*
 * Contract for a control hosted in RF configuration, exposing display name, control type, an
 * identifier object, tab icon, tooltip and a flag against closing by default.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IRFConfigControl : ICommunication
    {
        string DisplayName { get; }
        ApplicationConstants.ControlType ControlType { get;}
        object Identifier { get;}
        UserControl TabIcon { get;}
        string ControlToolTip { get; }
        bool DoNotCloseByDefault { get;}
    }
}
