/*
 * Shows a modal open-file dialog whose filter lists every FileParserTypes value, and returns the
 * chosen path. If the user cancels, it returns an empty string rather than null.
 */
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;
using System;
using System.Text;

namespace EVNEZO.CustomControls.BeamPlot.FileIO
{
    public class FileBrowser : IFileBrowser
    {
        public FileBrowser() { }

        public string GetFilePath()
        {
            string filepath = String.Empty;

            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Filter = GetFilterString();

            // ShowDialog returns a nullable bool, so the comparison with true treats both false
            // and null as a cancel.
            bool? result = fileDialog.ShowDialog();

            if (result == true)
            {
                filepath = fileDialog.FileName;
            }

            return filepath;
        }

        private string GetFilterString()
        {
            StringBuilder filterBuilder = new StringBuilder();

            // Filters appear in enum declaration order. Each description must be a complete
            // label|pattern pair, because the joined string is rejected by the dialog if it holds
            // an odd number of parts.
            foreach (var type in System.Enum.GetValues(typeof(FileParserTypes)))
            {
                string filter = EnumUtility.GetDescription((FileParserTypes)type);
                // The separator is added only between entries, which avoids a leading "|" that
                // would make the filter invalid.
                if (filterBuilder.Length == 0)
                {
                    filterBuilder.Append(filter);
                }
                else
                {
                    filterBuilder.Append(String.Format("|{0}", filter));
                }
            }

            return filterBuilder.ToString();
        }
    }
}
