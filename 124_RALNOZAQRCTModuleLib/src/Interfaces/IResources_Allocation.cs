/*
 * RF configuration engine that builds a UserControl for a resources allocation XML file.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IResources_Allocation : IRFConfig
    {
        UserControl GetControlForFile(string resources_allocation_xml_file_path);
    }
}
