/*
 * Asks for a platform name and a folder for it; the folder can be typed or chosen in a Windows
 * Forms folder browser. Create and Cancel each set the confirmation flag before closing. The
 * caller shows the window, waits for it to close, then checks IsCreateClicked before using
 * PlatformName and PlatformPath.
 */
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;

namespace RALNOZA.QRCT.PlatformConfiguration.PlatformConfigurationControl
{
    public partial class CreatePlatformDialogView : QWindow
    {
        /// <summary>
        /// False until Create is clicked, so a title-bar close leaves it false.
        /// </summary>
        bool isCreateClicked;
        public CreatePlatformDialogView()
        {
            InitializeComponent();
        }

        public string PlatformName
        {
            get
            {
                return PlatformNameText.Text;
            }
        }

        public string PlatformPath
        {
            get
            {
                return PlatformPathText.Text;
            }
        }

        public bool IsCreateClicked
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
                // If the browser is cancelled, the path box keeps whatever it held before.
                if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    PlatformPathText.Text = folderBrowserDialog.SelectedPath.ToString();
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
