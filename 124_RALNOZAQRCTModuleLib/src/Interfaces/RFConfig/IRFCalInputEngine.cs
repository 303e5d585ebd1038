/*
 * Contract for an RF cal input engine, like the other cal engines, except that diffing two files
 * returns a UserControl.
 */
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces.RFConfig
{
    public interface IRFCalInputEngine : IRFConfig
    {
        UserControl GetControlForFile(string rfcFile);
        void GetCalAlgorithms(ref string[] algorithmList);
        void Activate(string algorithmName);

        void Diff_RFCalInput_Data_With_Current_DataSet(string rfcalInputFile);
        UserControl Diff_2_RFCalInput_Files(string rfcalInputFilePath1, string rfcalInputFilePath2);
    }
}
