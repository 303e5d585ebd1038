/*
 * Records how the window was closed: the Save button sets IsSolutionSaved to true and closes,
 * Cancel sets it to false and closes, and closing any other way leaves the field at its initial
 * false. Browse opens a WinForms folder picker and copies the chosen path into the location text
 * box only when the dialog returns OK.
 */
using RALNOZA.WPF.Controls;
using RALNOZA.WPF.Controls.CustomControls;
using System.Windows;
using System.Windows.Forms;

namespace RALNOZA.QRCT.UI
{
    /// <summary>
    /// Interaction logic for CreateNewPlatformConfigurationWindow.xaml
    /// </summary>
    public partial class CreateNewPlatformConfigurationWindow : QWindow
    {
        private bool _isSolutionSaved = false;

        public CreateNewPlatformConfigurationWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Read after the window has closed to learn whether it was closed with Save.
        /// </summary>
        public bool IsSolutionSaved { get { return _isSolutionSaved; } }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            _isSolutionSaved = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            _isSolutionSaved = false;
            this.Close();
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // The using block disposes the WinForms dialog once the selected path has been copied.
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

                if (result == System.Windows.Forms.DialogResult.OK)
                {
                    txtLocation.Text = folderBrowserDialog.SelectedPath.ToString();
                }
            }
        }
    }
}
