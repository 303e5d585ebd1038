/*
 * Base contract for a control, giving a display name, a technology string and a control type on
 * top of ICommunication.
 */
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTControl:ICommunication
    {
        string DisplayName { get; }
        string Technology { get; }
        ApplicationConstants.ControlType ControlType { get; }        
    }
}
