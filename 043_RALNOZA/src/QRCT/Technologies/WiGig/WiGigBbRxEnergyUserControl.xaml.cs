using System;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigBbRxEnergyUserControl.xaml
    /// </summary>
    public partial class WiGigBbRxEnergyUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Raised when Get Energy Stats is clicked. The host responds by assigning the statistic
        /// properties, and each assignment updates its text box.
        /// </summary>
        public event EventHandler GetRxEnergyStatsClick;
        /// <summary>
        /// The plain fields hold overall values, and the Ant fields hold values across antennas.
        /// Each is shown in the text box next to its overall counterpart in the two-column grid.
        /// </summary>
        private string _rssiAvg;
        private string _RssiMin;
        private string _rssiMax;
        private string _snrAvg;
        private string _snrMin;
        private string _snrMax;
        /// <summary>
        /// StartTsf and EndTsf are kept as strings in the same way as the other fields, so no
        /// ordering or range between them is checked here.
        /// </summary>
        private string _startTsf;
        private string _rssiAvgAnt;
        private string _rssiMinAnt;
        private string _rssiMaxAnt;
        private string _snrAvgAnt;
        private string _snrMinAnt;
        private string _snrMaxAnt;
        private string _endTsf;


        /// <summary>
        /// Constructor
        /// </summary>
        public WiGigBbRxEnergyUserControl()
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
        /// This function is used to display avg rssi value on GUI.
        /// </summary>
        public string RssiAvg
        {
            get { return _rssiAvg; }
            // This pattern repeats for every property: store the string, then copy it to the text
            // box. The getter does not read the text box back, so edits typed into it are not
            // returned.
            set
            {
                _rssiAvg = value;
                RssiAvgTextBox.Text = _rssiAvg;
            }
        }

        /// <summary>
        /// This function is used to display minimum value of rssi on GUI.
        /// </summary>
        public string RssiMin
        {
            get { return _RssiMin; }
            set
            {
                _RssiMin = value;
                RssiMinTextBox.Text = _RssiMin;
            }
        }

        /// <summary>
        /// This function is used to display maximum value of rssi on gui.
        /// </summary>
        public string RssiMax
        {
            get { return _rssiMax; }
            set
            {
                _rssiMax = value;
                RssiMaxTextBox.Text = _rssiMax;
            }
        }

        /// <summary>
        /// This function is used to display average snr value on GUI.
        /// </summary>
        public string SnrAvg
        {
            get { return _snrAvg; }
            set
            {
                _snrAvg = value;
                SnrAvgTextBox.Text = _snrAvg;
            }
        }

        /// <summary>
        /// This function is used to display minimum intensity of SNR on GUI
        /// </summary>
        public string SnrMin
        {
            get { return _snrMin; }
            set
            {
                _snrMin = value;
                SnrMinTextBox.Text = _snrMin;
            }
        }

        /// <summary>
        /// This function is used to display maximum intensity of SNR on gui.
        /// </summary>
        public string SnrMax
        {
            get { return _snrMax; }
            set
            {
                _snrMax = value;
                SnrMaxTextBox.Text = _snrMax;
            }
        }

        /// <summary>
        /// This function is used to display starting time stamp value on GUI.
        /// </summary>
        public string StartTsf
        {
            get { return _startTsf; }
            set
            {
                // Stored as given, with no parsing, so any text the host supplies is displayed
                // unchanged.
                _startTsf = value;
                StartTsfTextBox.Text = _startTsf;
            }
        }

        /// <summary>
        /// This function is used to display average values of RSSI from all the active antennas.
        /// </summary>
        public string RssiAvgAnt
        {
            get { return _rssiAvgAnt; }
            set
            {
                _rssiAvgAnt = value;
                RssiAvgAntTextBox.Text = _rssiAvgAnt;
            }
        }

        /// <summary>
        /// This function displays the minimum value of RSSI over all the antennas on gui.
        /// </summary>
        public string RssiMinAnt
        {
            get { return _rssiMinAnt; }
            set
            {
                _rssiMinAnt = value;
                RssiMinAntTextBox.Text = _rssiMinAnt;
            }
        }

        /// <summary>
        /// This function displays the maximum value of RSSI over all the antennas on gui.
        /// </summary>
        public string RssiMaxAnt
        {
            get { return _rssiMaxAnt; }
            set
            {
                _rssiMaxAnt = value;
                RssiMaxAntTextBox.Text = _rssiMaxAnt;
            }
        }

        /// <summary>
        /// This function displays the average value of SNR over all the active antennas on gui.
        /// </summary>
        public string SnrAvgAnt
        {
            get { return _snrAvgAnt; }
            set
            {
                _snrAvgAnt = value;
                SnrAvgAntTextBox.Text = _snrAvgAnt;
            }
        }

        /// <summary>
        /// This function is used to display minimum value of SNR over all the antennas on Gui.
        /// </summary>
        public string SnrMinAnt
        {
            get { return _snrMinAnt; }
            set
            {
                _snrMinAnt = value;
                SnrMinAntTextBox.Text = _snrMinAnt;
            }
        }

        /// <summary>
        /// This function displays the maximum value of SNR over all the active antennas on Gui.
        /// </summary>
        public string SnrMaxAnt
        {
            get { return _snrMaxAnt; }
            set
            {
                _snrMaxAnt = value;
                SnrMaxAntTextBox.Text = _snrMaxAnt;
            }
        }

        /// <summary>
        /// This function displays the ending TSF value for the collected packets on gui.
        /// </summary>
        public string EndTsf
        {
            get { return _endTsf; }
            set
            {
                _endTsf = value;
                EndTsfTextBox.Text = _endTsf;
            }
        }

        /// <summary>
        /// Initiates the click event on selecting the GetRxEnergyStats button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetEnergyStats_Click(object sender, RoutedEventArgs e)
        {
            // Without this check, clicking with no handler attached would throw a
            // NullReferenceException.
            if (GetRxEnergyStatsClick !=null)
            {
                GetRxEnergyStatsClick(this,new EventArgs());
            }
        }
    }
}
