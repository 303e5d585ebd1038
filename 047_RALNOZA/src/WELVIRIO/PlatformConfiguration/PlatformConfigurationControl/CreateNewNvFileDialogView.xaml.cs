/*
 * Collects a file name and a folder, then reports whether the user confirmed. The folder can be
 * typed or picked in a Windows Forms folder browser. Create and Cancel each record the choice in a
 * flag and close the window. The caller then reads the name, folder and flag through the read-only
 * properties.
 */
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl
{
    public partial class CreateNewNvFileDialogView : QWindow
    {
        /// <summary>
        /// Starts false and only Create sets it, so closing the window any other way reads as not
        /// created.
        /// </summary>
        bool isCreateClicked;
        public CreateNewNvFileDialogView()
        {
            InitializeComponent();
        }

        public string NvFileName
        {
            get
            {
                return NvFileNameText.Text;
            }
        }

        public string Path
        {
            get
            {
                return PathText.Text;
            }
        }

        public bool  IsCreateClicked
        {
            get
            {
                return isCreateClicked;
            }
        }
        private void Browse_Button_Click(object sender, RoutedEventArgs e)
        {
            using (System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    PathText.Text = folderBrowserDialog.SelectedPath.ToString();
                }
            }
        }

        private void Create_Button_Click(object sender, RoutedEventArgs e)
        {
            isCreateClicked = true;
            this.Close();
        }

        private void Cancel_Button_Click(object sender, RoutedEventArgs e)
        {
            isCreateClicked = false;
            this.Close();
        }
    }
}
