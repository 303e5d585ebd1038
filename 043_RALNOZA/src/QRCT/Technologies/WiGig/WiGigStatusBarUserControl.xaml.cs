/*
 * Shows firmware, bootloader, RF, board, flow and user-message details in a WPF status bar. Each
 * string property keeps its value in a backing field and writes it straight to the matching text
 * element, so a getter returns the last value assigned through that property. The refresh and
 * reset buttons only raise public events and leave the work to subscribers. update_UserMessage
 * drives a one-shot dispatcher timer that recolours the message. Updatelabel writes the message
 * element directly and bypasses the UserMsg field.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using RALNOZA.QRCT.ModuleLib;
using RALNOZA.QRCT.ModuleLib.Constants;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigStatusBarUserControl : GenericQRCTBase
    {
        private string _date;
        private string _fw;
        private string _bl;
        private string _rfStatus;
        private string _bbRev;
        private string _rfRev;
        private string _fwType;
        private string _fwErr;
        private string _brdText;
        private string _flowVer;
        private string _userMsg;
        /// <summary>
        /// Created on the first wait-true call and reused afterwards; its Tick handler stops it, so
        /// it fires once per Start.
        /// </summary>
        private DispatcherTimer _waitTimer;

        public event EventHandler StatusRefreshClick;
        public event EventHandler StatusResetClick;

        public WiGigStatusBarUserControl()
        {
            InitializeComponent();
        }

        public string DisplayName
        {
            get { return "WiGig status bar"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.FIXED_CONTROL_TYPE; }
        }

        /// <summary>
        /// Returns false for every message type, so no message changes this control.
        /// </summary>
        public override Boolean OnMessageRecieved(String messageType, Object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Like every property below, the setter writes to a WPF element, so it must be called on
        /// the UI thread or WPF throws.
        /// </summary>
        public string Date
        {
            set
            {
                _date = value;
                mainStatusBar_Date.Text = _date;
            }
            get
            {
                return _date;
            }
        }

        public string FW
        {
            set
            {
                _fw = value;
                mainStatusBar_FW.Text = _fw;
            }
            get
            {
                return _fw;
            }
        }

        public string BL
        {
            set
            {
                _bl = value;
                mainStatusBar_BL.Text = _bl;
            }
            get
            {
                return _bl;
            }
        }

        public string RfStatus
        {
            set
            {
                _rfStatus = value;
                mainStatusBar_RF_status.Text = _rfStatus;
            }
            get
            {
                return _rfStatus;
            }
        }

        public string BbRev
        {
            set
            {
                _bbRev = value;
                mainStatusBar_BB_Rev.Text = _bbRev;
            }
            get
            {
                return _bbRev;
            }
        }

        public string RfRev
        {
            set
            {
                _rfRev = value;
                mainStatusBar_RF_Rev.Text = _rfRev;
            }
            get { return _rfRev; }
        }

        public string FwType
        {
            set
            {
                _fwType = value;
                mainStatusBar_FW_Type.Text = _fwType;
            }
            get { return _fwType; }
        }

        public string FwErr
        {
            set
            {
                _fwErr = value;
                mainStatusBar_FwErr.Text = _fwErr;
            }
            get { return _fwErr; }
        }

        public string BrdText
        {
            set
            {
                _brdText = value;
                mainStatusBar_BRD.Text = _brdText;
            }
            get { return _brdText; }
        }

        public string Flow
        {
            set
            {
                _flowVer = value;
                mainStatusBar_Flow.Text = _flowVer;
            }
            get { return _flowVer; }
        }

        public string UserMsg
        {
            set
            {
                _userMsg = value;
                mainStatusBar_UserMsg.Text = _userMsg;
            }
            get { return _userMsg; }
        }

        private void mainStatusBar_btRefresh_Click(object sender, RoutedEventArgs e)
        {
            // With no subscriber attached, the click does nothing.
            if (StatusRefreshClick != null)
                StatusRefreshClick(this, new EventArgs());
        }

        /// <summary>
        /// With wait true, the message is shown first, and one second later the text turns red
        /// without blocking the calling thread. With wait false, the message is
        /// cleared and the colour is set to green, so the next message starts green unless it goes
        /// through this method again.
        /// </summary>
        public void update_UserMessage(bool wait)
        {
            if (wait == true)
            {
                UserMsg = "Please wait in\r\n process...";
                // The one-second pause runs on a dispatcher timer, so the UI stays responsive.
                if (_waitTimer == null)
                {
                    _waitTimer = new DispatcherTimer();
                    _waitTimer.Interval = TimeSpan.FromSeconds(1);
                    _waitTimer.Tick += (s, args) =>
                    {
                        _waitTimer.Stop();
                        mainStatusBar_UserMsg.Foreground = Brushes.Red;
                    };
                }
                // Stop then Start restarts the one-second interval, so a later wait-true call
                // delays the red change. For example, calls at 0 s and 0.6 s turn the text red at
                // 1.6 s. The colour is not reset here, so text already red from an earlier wait
                // stays red.
                _waitTimer.Stop();
                _waitTimer.Start();

            }
            else
            {
                // Stopping a pending tick keeps it from turning the cleared message red after it
                // has been set to green.
                if (_waitTimer != null)
                    _waitTimer.Stop();
                UserMsg = "";
                mainStatusBar_UserMsg.Foreground = Brushes.Green;
            }
        }

        /// <summary>
        /// Only the displayed text changes, so the UserMsg getter still returns the value from the
        /// last UserMsg assignment.
        /// </summary>
        public void Updatelabel(string y)
        {
            mainStatusBar_UserMsg.Text = y;
        }

        private void mainStatusBar_btReset_Click(object sender, RoutedEventArgs e)
        {
            // As with refresh, the click only raises the event, and nothing happens without a
            // subscriber.
            if (StatusResetClick != null)
                StatusResetClick(this, new EventArgs());
        }
    }
}
