/*
 * Shows a save-file dialog whose filter lists every ImageSaveFormat value, and returns the chosen
 * path. It returns an empty string when the user cancels. It implements the same interface as the
 * open-file browser, so callers can use either through IFileBrowser.
 */
using System;
using System.Text;
using EVNEZO.CustomControls.BeamPlot.Enum;
using EVNEZO.CustomControls.BeamPlot.Interface;
using EVNEZO.CustomControls.BeamPlot.Utility;


namespace EVNEZO.CustomControls.BeamPlot.FileIO
{
    public class ImageSaveDialog : IFileBrowser
    {
        /// <summary>
        /// One dialog object is created per instance and reused. Its properties, including the file
        /// name picked last time, carry over to the next GetFilePath call.
        /// </summary>
        private Microsoft.Win32.SaveFileDialog saveFileDialog;

        public ImageSaveDialog()
        {
            saveFileDialog = new Microsoft.Win32.SaveFileDialog();
            // The filter is built once here. Enum values added later are picked up only by new
            // instances.
            saveFileDialog.Filter = GetFilterString();
        }

        public string GetFilePath()
        {
            string filepath = String.Empty;

            bool? result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                filepath = saveFileDialog.FileName;
            }

            return filepath;                
        }

        private string GetFilterString()
        {
            StringBuilder filterBuilder = new StringBuilder();

            // Each description is joined with "|" in enum declaration order and must form whole
            // label|pattern pairs, or the dialog rejects the filter.
            foreach (var type in System.Enum.GetValues(typeof(ImageSaveFormat)))
            {
                string filter = EnumUtility.GetDescription((ImageSaveFormat)type);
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
