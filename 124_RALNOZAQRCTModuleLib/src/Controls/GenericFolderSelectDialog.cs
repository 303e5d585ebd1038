using System.Windows.Forms;

namespace RALNOZA.QRCT.ModuleLib.Controls
{
    /// <summary>
    /// Asks the user for a folder; FileName holds the chosen folder once ShowDialog returns true.
    /// </summary>
    public class GenericFolderSelectDialog
    {
        public string Title { get; set; }
        public string InitialDirectory { get; set; }
        public string FileName { get; private set; }

        public bool ShowDialog()
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { Description = Title, SelectedPath = InitialDirectory })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return false;
                FileName = dialog.SelectedPath;
                return true;
            }
        }
    }
}
