/*
 * Extends the user control contract with two setup calls, SetGenericNVControl and
 * RegisterOnPropertyChanged.
 */
using System.Windows.Controls;
namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IQRCTNVControl : IQRCTControlEx<UserControl>

    {
        void SetGenericNVControl();
        void RegisterOnPropertyChanged();
    }
}
