/*
 * Contract for loading custom XML files as UI controls, one path at a time or from a list, and for
 * checking whether given data is already open in a tab.
 */
using System.Collections.Generic;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.CustomXML
{
    
    public interface ICustomXML
    {
        bool IsCustomXMLOpenedInTab(List<object> data);
        List<IQRCTControlEx<UserControl>> GetCustomXMLList(List<string> pathList);
        IQRCTControlEx<UserControl> GetCustomXML(string filePath);
    }
}
