/*
 * RF configuration engine that builds a UserControl for a QSEQ test record interface file.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IQSEQ_TestRecord_Engine : IRFConfig
    {
        UserControl GetControlForFile(string QSEQ_test_record_interface_file_path);
    }
}
