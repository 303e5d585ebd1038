using System;
using System.Windows;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;


namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigBbRxAdcControlUserControl.xaml
    /// </summary>
    public partial class WiGigBbRxAdcControlUserControl : GenericQRCTBase
    {
        private string _fileNameText;
        private bool _graphChecked;
        private bool _saveChecked;

        /// <summary>
        /// Constructor
        /// </summary>
        public WiGigBbRxAdcControlUserControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Property for QRCT to call when this control is clicked.
        /// </summary>
        /// <returns></returns>
        public string DisplayName
        {
            get { return "WiGig BB Rx Energy Stats"; }
        }

        /// <summary>
        /// Identifying which technology this control can be used with. Leave TECH_NONE if it can be used by any technology.
        /// </summary>
        /// <value></value>
        public string Technology
        {
            get { return "WIGIG"; }
        }
        /// <summary>
        /// Identifies this control as a panel (if it affects the DUT Control panel) or a control tab control (if it exists as a tab on the QRCT Main Window).
        /// </summary>
        /// <value></value>
        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.Control; }
        }
        /// <summary>
        /// Function for QRCT to use to send messages to all active/loaded controls.
        /// </summary>
        /// <returns></returns>
        public override InitiateMessageSendDelegate InitiateMessageSend
        { get; set; }

        /// <summary>
        /// This function is called by the QRCT when any control has called "InitiateMessageSend". 
        /// This function will returns 'true' if it processed the message, 'false' otherwise.
        /// </summary>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Raised when the run recording button is clicked.
        /// </summary>
        public event EventHandler RunClick;

        /// <summary>
        /// Holds the path chosen through Browse or typed into the text box, whichever happened
        /// last.
        /// </summary>
        public string FileNameText
        {
            get { return _fileNameText; }
            set { _fileNameText = value; }
        }

        public bool GraphChecked
        {
            get { return _graphChecked; }
            set { _graphChecked = GraphCheckBox.IsChecked.Value; }
        }
        public bool SaveChecked
        {
            get { return _saveChecked; }
            set { _saveChecked = SaveCheckBox.IsChecked.Value; }
        }


        private void GraphCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            GraphChecked = true;
        }

        private void SaveCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            SaveChecked = true;
        }

        /// <summary>
        /// Lets the user pick a file and stores its path in FileNameText.
        /// </summary>
        private void FileBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel, which keeps the earlier choice.
            if (result == true)
            {
                FileNameText = dlg.FileName;
            }
        }

        /// <summary>
        /// Raises RunClick so the host can start the recording. Nothing happens if no handler is
        /// attached.
        /// </summary>
        private void RunRecordingButton_Click(object sender, RoutedEventArgs e)
        {

            // Without this null check, clicking with no subscriber would throw a
            // NullReferenceException.
            if (RunClick != null)
            {
                RunClick(this, new EventArgs());
            }
        }


        /// <summary>
        /// Fires on every keystroke, so FileNameText always matches the text box content after
        /// typing.
        /// </summary>
        private void ConfigFileTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            FileNameText = ConfigFileTextBox.Text;
        }

        private void GraphCheckBox_UnChecked(object sender, RoutedEventArgs e)
        {
            GraphChecked = false;
        }

        private void SaveCheckBox_UnChecked(object sender, RoutedEventArgs e)
        {
            SaveChecked = false;
        }
    }
}
