/*
 * Contract for an RFC file engine: it builds a UserControl for a file, lists and activates
 * activities, diffs a file against the current data set or two files against each other, and
 * exposes FileModified. Save, SaveAs and IsFileSupported come from IRFConfig.
 */
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.ModuleLib.Interfaces
{
    public interface IRFCEngine : IRFConfig
    {
        UserControl GetControlForFile(string rfcFile);
        /// <summary>
        /// The array is passed by ref, so an implementation may replace the caller's array.
        /// </summary>
        void GetActivities(ref string[] actvityList);
        void Activate(string actvityName);

        void Diff_RFC_Data_With_Current_DataSet(string rfcFile);
        UserControl Diff_2_RFC_Data_Files(string rfcFilePath1, string rfcFilePath2);
        event EventHandler FileModified;

        string CurrentSelectedFile { get; set; }
    }
}
