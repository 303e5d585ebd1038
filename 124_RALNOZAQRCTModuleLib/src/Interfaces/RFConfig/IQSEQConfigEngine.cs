/*
 * Contract for a QSEQ config engine that builds a file's UserControl, fills a catalog by ref and
 * activates a category.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IQSEQConfigEngine : IRFConfig
    {
        UserControl GetControlForFile(string qseqConfigFile);
        void GetQSEQCatalog(ref string[] catalog);
        void Activate(string category);
    }
}
