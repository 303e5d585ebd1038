/*
 * A module exposes its ID, lists the target types it supports and returns its controls as an
 * enumerable.
 */
using System.Collections.Generic;
using RALNOZA.QRCT.ModuleLib.Constants;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IModule
    {
        string ModuleID { get; }
        List<ApplicationConstants.QRCTTargetType> SupportedTargets { get; }
        IEnumerable<IQRCTControlEx<UserControl>> GetQRCTControls();
    }
}
