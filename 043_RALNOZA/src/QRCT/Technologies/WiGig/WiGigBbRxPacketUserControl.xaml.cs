using System;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigBbRxPacketUserControl.xaml
    /// </summary>
    public partial class WiGigBbRxPacketUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Raised when Get Packet Stats is clicked. The host is expected to read the device and
        /// then fill in the properties below.
        /// </summary>
        public event EventHandler GetRxPacketStatsClick;

        /// <summary>
        /// Each field backs a property whose setter also writes the value into its matching text
        /// box. The getter returns the last value set, not any text the user typed.
        /// </summary>
        private string _tsf;
        private string _rfRxSector;
        private string _rfGain;
        private string _mcs;
        private string _snrLocked;
        private string _packetLength;
        private string _packetFreqOffset;
        private string _rssiLockedAdc;
        private string _rssiLockedAntenna;

        /// <summary>
        /// Constructor
        /// </summary>
        public WiGigBbRxPacketUserControl()
        {
            InitializeComponent();
        }



        /// <summary>
        /// Property for QRCT to call when this control is clicked.
        /// </summary>
        /// <returns></returns>
        public string DisplayName
        {
            get { return "WiGig BB Rx"; }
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
        /// This function is called to display the colect packets TSF on GUI.
        /// </summary>
        public string Tsf
        {
            get { return _tsf; }
            // Assigning null shows an empty text box. The value is passed through unparsed and
            // unformatted.
            set
            {
                _tsf = value;
                TsfTextBox.Text = _tsf;
            }
        }

        /// <summary>
        /// This function is called to display the RX sector value on Gui.
        /// </summary>
        public string RfRxSector
        {
            get { return _rfRxSector; }
            set
            {
                _rfRxSector = value;
                RfRxSectorTextBox.Text = _rfRxSector;
            }
        }

        /// <summary>
        /// This function is called to display the RF gain on GUI.
        /// </summary>
        public string RfGain
        {
            get { return _rfGain; }
            set
            {
                _rfGain = value;
                RfGainTextBox.Text = _rfGain;
            }
        }

        /// <summary>
        /// This function is called to display the MCS on gui.
        /// </summary>
        public string Mcs
        {
            get { return _mcs; }
            set
            {
                _mcs = value;
                McsTextBox.Text = _mcs;
            }
        }

        /// <summary>
        /// This function is called to display the SNR lock values on GUI.
        /// </summary>
        public string SnrLocked
        {
            get { return _snrLocked; }
            set
            {
                _snrLocked = value;
                SnrLockedTextBox.Text = _snrLocked;
            }
        }

        /// <summary>
        /// This function is called to display the packet length on GUI.
        /// </summary>
        public string PacketLength
        {
            get { return _packetLength; }
            set
            {
                _packetLength = value;
                PacketLengthTextBox.Text = _packetLength;
            }
        }

        /// <summary>
        /// This function is called to display the freq offset on GUI.
        /// </summary>
        public string PacketFreqOffset
        {
            get { return _packetFreqOffset; }
            set
            {
                _packetFreqOffset = value;
                PacketFreqOffsetTextBox.Text = _packetFreqOffset;
            }
        }

        /// <summary>
        /// This function is called to display the RSSI after ADC lock on GUI.
        /// </summary>
        public string RssiLockedAdc
        {
            get { return _rssiLockedAdc; }
            set
            {
                _rssiLockedAdc = value;
                RssiLockedAdcTextBox.Text = _rssiLockedAdc;
            }
        }

        /// <summary>
        /// This function is called to display the antenna RSSI lock on gui.
        /// </summary>
        public string RssiLockedAntenna
        {
            get { return _rssiLockedAntenna; }
            set
            {
                _rssiLockedAntenna = value;
                RssiLockedAntennaTextBox.Text = _rssiLockedAntenna;
            }
        }
        /// <summary>
        /// Initiates the click event on selecting the GetRxPacketStats button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetPacketStats_Click(object sender, RoutedEventArgs e)
        {
            // Without this check, clicking with no handler attached would throw a
            // NullReferenceException.
            if (GetRxPacketStatsClick != null)
            {
                GetRxPacketStatsClick(this, new EventArgs());
            }
        }
    }
}
