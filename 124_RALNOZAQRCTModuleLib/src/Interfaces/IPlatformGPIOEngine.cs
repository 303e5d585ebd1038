/*
 * An RF configuration extension for GPIO files. It builds a control per file, lists and activates
 * named activities, and diffs RFC data against the current set or against another file.
 */
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IPlatformGPIOEngine : IRFConfig
    {
      UserControl GetControlForFile(String rfcGPIOFile);
      void GetActivities(ref string[] actvityList);
      void Activate(string actvityName);
      void Diff_RFC_Data_With_Current_DataSet(string rfcFile);
      void Diff_2_RFC_Data_Files(string rfcFilePath1, string rfcFilePath2);
    }
}
