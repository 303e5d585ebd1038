/*
 * Contract for an APT char engine: UserControl for a file, algorithm list filled by ref,
 * activation by name, and diffs of cal input files, both returning nothing.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IAPTCharEngine : IRFConfig
    {
        UserControl GetControlForFile(string aptCharPath);
        void GetCalAlgorithms(ref string[] algorithmList);
        void Activate(string algorithmName);

        void Diff_RFCalInput_Data_With_Current_DataSet(string rfcalInputFile);
        void Diff_2_RFCalInput_Files(string rfcalInputFilePath1, string rfcalInputFilePath2);
    }
}
