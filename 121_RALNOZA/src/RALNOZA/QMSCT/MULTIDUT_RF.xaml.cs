/*
 * Code-behind for the RF panel, which lets the user choose the multiplex manager configuration
 * file, stores its full path in the shared settings dictionary and then notifies listeners.
 */
using System.Windows.Controls;
using RALNOZA.ProductConfigurationController;
using System.IO;
using System.Qualcomm.QTMSecurity;
using System.Windows.Forms;

namespace RALNOZA.QMSCT
{
    public partial class MULTIDUT_RF : TechnologyInformationControl
    {
        public MULTIDUT_RF()
        {
            Updater = new MULTIDUT_RF_UPDATER(this);
            InitializeComponent();
        }

        private void button_BinaryImageFolderPath_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            openFileDialog1.Multiselect = false;
            // Setting the start folder is best effort: a missing key, a null dictionary or an
            // unusable path is swallowed, and the dialog opens at its default folder.
            try
            {
                if (technologySpecificGV[MULTIDUT_RF_UPDATER.MULTIPLEX_MANAGER_CONFIG_FILE] != null)
                    openFileDialog1.InitialDirectory = System.IO.Path.GetDirectoryName(technologySpecificGV[MULTIDUT_RF_UPDATER.MULTIPLEX_MANAGER_CONFIG_FILE]);
            }
            catch { }
            // Nothing is stored or announced if the user cancels or picks the file already stored;
            // the text box shows only the file name while the dictionary keeps the full path.
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK && 
                technologySpecificGV[MULTIDUT_RF_UPDATER.MULTIPLEX_MANAGER_CONFIG_FILE] != openFileDialog1.FileName)
            {
                textbox_MultiplexManagerConfigFile.Text = openFileDialog1.SafeFileName;
                technologySpecificGV[MULTIDUT_RF_UPDATER.MULTIPLEX_MANAGER_CONFIG_FILE] = openFileDialog1.FileName;
                NotifyParameterChange();
            }
        }
    }
}
