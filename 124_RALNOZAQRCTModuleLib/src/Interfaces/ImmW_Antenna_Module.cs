/*
 * RF configuration engine that builds a UserControl for an antenna module XML file.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface ImmW_Antenna_Module : IRFConfig
    {
        UserControl GetControlForFile(string antenna_module_xml_file_path);
    }
}
