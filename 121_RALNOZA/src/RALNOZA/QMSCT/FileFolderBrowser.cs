using System;
using System.IO;

namespace RALNOZA.QMSCT
{
	/// <summary>
	/// This class opens a common file dialog to select files and a selects folders.
	/// </summary>
	public class FileFolderBrowser
	{
        /// <summary>
        /// This function opens a common file dialog box to select a file
        /// </summary>
        /// <param name="filter">The filter for the box</param>
        /// <param name="initialDir">The initial directory to be opened when box is open</param>
        /// <returns>A file path, if successful</returns>
        public static string GetFile(string filter, string initialDir)
		{
			// Stays empty when the user cancels, so callers must check for "" rather than null.
			string filePath = "";

			string filePathTemp = Directory.GetCurrentDirectory();

			System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();

            openFileDialog1.InitialDirectory = initialDir;

			openFileDialog1.Filter = filter;
			// FilterIndex counts from 1, so this preselects the first description and pattern pair
			// in the filter string.
			openFileDialog1.FilterIndex = 1;
			// Puts the process's current directory back after the dialog closes, so relative paths
			// used elsewhere still resolve against the same folder.
			openFileDialog1.RestoreDirectory = true;

			if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				filePath = openFileDialog1.FileName;
			}

			return filePath;
		}

        /// <summary>
        /// This functions shows a common file dialog box to save a file
        /// </summary>
        /// <param name="filter">The filter for the box.</param>
        /// <returns>The path of the file with the name</returns>
        public static string GetFileToSave(string filter)
        {
            string filePath = "";

            string tempPath = Directory.GetCurrentDirectory();

            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            // This overload always starts in the process's current directory; use the two-argument
            // overload to choose the starting folder.
            saveFileDialog1.InitialDirectory = tempPath;

            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = saveFileDialog1.FileName;
            }

            return filePath;
        }

        /// <summary>
        /// This functions shows a common file dialog box to save a file
        /// </summary>
        /// <param name="initialDirectory">The initial directory to be opened when box is open</param>
        /// <param name="filter">The filter for the box.</param>
        /// <returns>The path of the file with the name</returns>
        public static string GetFileToSave(string initialDirectory, string filter)
        {
            string filePath = "";

            string tempPath = initialDirectory;

            System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();

            saveFileDialog1.InitialDirectory = tempPath;

            saveFileDialog1.Filter = filter;
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                filePath = saveFileDialog1.FileName;
            }

            return filePath;
        }

        /// <summary>
        /// This function opens a folder dialog box and let the user to select a folder
        /// </summary>
        /// <param name="initialDir">The initial directory to be opened when box is open</param>
        public static string GetFolderName(string initialDir)
        {
            string folderPath = "";

            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();

            // MyComputer as the root lets the user browse every drive; SelectedPath is only
            // preselected when it lies under this root.
            folderBrowserDialog1.RootFolder = Environment.SpecialFolder.MyComputer;

            folderBrowserDialog1.SelectedPath = initialDir;

            folderBrowserDialog1.ShowNewFolderButton = true;

            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                folderPath = folderBrowserDialog1.SelectedPath;
            }

            // Empty when the user cancels.
            return folderPath;
        }
	}
}
