/*
 * A user control that also exchanges messages and exposes a read-only FilePath.
 */
using System.Windows.Controls;


namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface ICustomXMLControl : IQRCTControlEx<UserControl>, IQRCTControl,ICommunication
    {
        string FilePath { get; }
    }
}
