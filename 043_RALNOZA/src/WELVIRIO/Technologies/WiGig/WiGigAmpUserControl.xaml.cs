using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigAmpUserControl.xaml
    /// </summary>
    public partial class WiGigAmpUserControl : GenericQRCTBase
    {
        #region Private member

        private int _numericValue;
        private bool _isChecked;
        private string _labelTxt;
        /// <summary>
        /// This starts true, so losing focus before any key is pressed commits nothing.
        /// </summary>
        private bool skipLostFoucs = true;
        #endregion

        #region Constructor

        public WiGigAmpUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region WELVIRIO INPUT properties
        /// <summary>
        /// Diplay name of the Module that will be displayed in WELVIRIO
        /// </summary>
        public string DisplayName
        {
            get
            {
                return "WiGig Temp";
            }
        }

        /// <summary>
        /// Technology - Parent for the Module:should match with Constants_App.cs
        /// Example -- Technology = Constants_App.PM_TECHNOLOGY_WLAN;
        /// </summary>
        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }

        /// <summary>
        /// Type of Output control -- Chart/# control/Valid Invalid Alert control/None etc
        /// Currently supported types are Chart and # control
        /// </summary>
        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.None;
            }
        }

        /// <summary>
        /// To send the message request in WELVIRIO architecture
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// To recieve the messages in the archiitecture
        /// </summary>
        /// <param name="messageType"></param>
        /// <param name="suppliedData"></param>
        /// <returns></returns>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // No messages are handled here; returning false leaves them unconsumed.
            return false;
        }
        public event EventHandler AmpUserValueInputChangeEvent;
        public event EventHandler AmpUserPWDNChangeEvent;
        /// <summary>
        /// Sets the minimum value of NumericInput.Text
        /// </summary>
        public int minValue
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the maximum value of NumericInput.Text
        /// </summary>
        public int maxValue
        {
            get;
            set;
        }

        /// <summary>
        /// Sets the value of NumericInput.Text
        /// Do not set minValue or maxValue after this call.
        /// </summary>
        public int NumericValue
        {
            get
            {
                return _numericValue;
            }
            set
            {
                // The value is clamped against the current bounds only once. Changing minValue or
                // maxValue later does not re-clamp the stored value. If minValue is above
                // maxValue, a large input becomes maxValue.
                if (value > maxValue) { value = maxValue; }
                else if (value < minValue) { value = minValue; }
                _numericValue = value;
                // Writing the clamped value back replaces out-of-range text, so the box shows the
                // value that is stored.
                this.NumericInput.Text = _numericValue.ToString();
            }
        }
        /// <summary>
        /// Sets the value of CheckBox.IsChecked
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                _isChecked = value;
                // The checkbox is updated to match. When the box already holds this value, WPF
                // raises no further Checked or Unchecked event, so the handlers below do not loop.
                this.CheckBox.IsChecked = _isChecked;
            }
        }

        /// <summary>
        /// Sets the value of Label.Content
        /// </summary>
        public string LabelTxt
        {
            get
            {
                return _labelTxt;
            }
            set
            {
                _labelTxt = value;
                this.Label.Content = _labelTxt;
            }
        }

        #endregion
        /// <summary>
        /// The stored flag is synchronised before listeners run, so they read the new state through
        /// IsChecked.
        /// </summary>
        private void checkBox_Checked(object sender, RoutedEventArgs e)
        {
            IsChecked = true;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }

        private void checkBox_UnChecked(object sender, RoutedEventArgs e)
        {
            IsChecked = false;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Any key marks the text as uncommitted so that losing focus later commits it; Return
        /// commits at once and clears the mark again.
        /// </summary>
        private void NumericInput_KeyUp(object sender, KeyEventArgs e)
        {
            skipLostFoucs = false;
            if (e.Key == Key.Return)
            {
                // The text is parsed as a double and then truncated, so "3.7" becomes 3 and "-2.9"
                // becomes -2. Unparsable text yields 0, and the clamp then applies.
                double dtemp = 0;
                double.TryParse(NumericInput.Text, out dtemp);
                NumericValue = (int)dtemp;
                skipLostFoucs = true;
                if (AmpUserValueInputChangeEvent != null)
                {
                    AmpUserValueInputChangeEvent(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// This commits only text typed since the last commit, so leaving the box after Return
        /// raises no second change event.
        /// </summary>
        private void NumericInput_LostFoucs(object sender, RoutedEventArgs e)
        {
            if (!skipLostFoucs)
            {
                // This parses as int, unlike the Return path, so "3.7" fails and gives 0. That 0
                // is then raised to minValue if minValue is above zero.
                int temp = 0;
                int.TryParse(NumericInput.Text, out temp);
                NumericValue = temp;
                if (AmpUserValueInputChangeEvent != null)
                {
                    AmpUserValueInputChangeEvent(this, new EventArgs());
                }
                skipLostFoucs = true;
            }
        }
    }
}
