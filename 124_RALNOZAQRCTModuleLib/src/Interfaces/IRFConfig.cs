/*
 * File operations shared by RF configuration engines: save in place, save to a path, and check
 * support, giving a reason through error.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IRFConfig
    {
        bool Save();
        bool SaveAs(string filePath);
        bool IsFileSupported(string filePath, out string error);
    }
}
