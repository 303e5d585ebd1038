/*
 * Code-behind for the software download panel, where a folder picker sets the binary image folder
 * path in the shared settings dictionary and notifies listeners when it changes.
 */
using System.Windows.Controls;
using RALNOZA.ProductConfigurationController;
using System.Qualcomm.QTMSecurity;
using System.Windows.Forms;

namespace RALNOZA.QMSCT
{
    public partial class MULTIDUT_SWDL : TechnologyInformationControl
    {
        public MULTIDUT_SWDL()
        {
            Updater = new MULTIDUT_SWDL_UPDATER(this);
            InitializeComponent();
        }

        private void button_BinaryImageFolderPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            folderBrowserDialog1.ShowNewFolderButton = true;
            // The dialog starts at the stored folder; unlike the RF panel, this lookup has no try
            // block, so the key must already be present.
            folderBrowserDialog1.SelectedPath = technologySpecificGV[MULTIDUT_SWDL_UPDATER.BINARY_IMAGE_FOLDER_PATH];
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK && 
                technologySpecificGV[MULTIDUT_SWDL_UPDATER.BINARY_IMAGE_FOLDER_PATH] != folderBrowserDialog1.SelectedPath)
            {
                // Here the text box shows the full path, matching what updateParameter writes.
                textbox_BinaryImageFolderPath.Text = folderBrowserDialog1.SelectedPath;
                technologySpecificGV[MULTIDUT_SWDL_UPDATER.BINARY_IMAGE_FOLDER_PATH] = folderBrowserDialog1.SelectedPath;
                NotifyParameterChange();
            }
        }
    }
}
