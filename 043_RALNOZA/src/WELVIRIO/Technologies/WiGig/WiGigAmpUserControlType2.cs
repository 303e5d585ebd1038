/*
 * Wraps a numeric up-down, a check box and a label into one WiGig amplifier control that keeps
 * each widget's value in a backing field and passes user changes on through two events. Changes
 * from the numeric control, including text committed with Enter, refresh NumericValue and raise
 * AmpUserValueInputChangeEvent. Checking or unchecking the box updates IsChecked and raises
 * AmpUserPWDNChangeEvent. The property setters push values into the widgets, so outside code can
 * preset the control. Every incoming message is declined, and the send delegate is only stored.
 */
using System;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigAmpUserControlType2.xaml
    /// </summary>
    public partial class WiGigAmpUserControlType2 : GenericQRCTBase
    {
        /// <summary>
        /// The getters return these cached fields, not the widgets' live state, so they hold
        /// whatever was last written through the properties.
        /// </summary>
        int _numericValue;
        bool _isChecked;
        string _labelTxt;

        public event EventHandler AmpUserValueInputChangeEvent;
        public event EventHandler AmpUserPWDNChangeEvent;

        public int NumericValue
        {
            set
            {
                _numericValue = value;
                ampNumericUpDown.IntValue = _numericValue;
            }
            get
            {
                return _numericValue;
            }
        }

        public bool IsChecked
        {
            set
            {
                _isChecked = value;
                ampCheckBox.IsChecked = _isChecked;
            }
            get
            {
                return _isChecked;
            }
        }

        public string LabelTxt
        {
            set
            {
                _labelTxt = value;
                ampLabel.Content = _labelTxt;
            }
            get
            {
                return _labelTxt;
            }
        }

        public WiGigAmpUserControlType2()
        {
            InitializeComponent();
        }

        private void ampNumericUpDown_IntValueChanged(object sender, RoutedEventArgs e)
        {
            // Going through the setter updates _numericValue before subscribers are notified, so a
            // handler that reads NumericValue sees the new value.
            NumericValue = ampNumericUpDown.IntValue;
            if (AmpUserValueInputChangeEvent != null)
            {
                AmpUserValueInputChangeEvent(this, new EventArgs());
            }
        }

        public string DisplayName { get { return ("WiGig Temp"); } }
        public string Technology { get { return "WIGIG"; } }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.BuiltInTechnology; }
        }

        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            // Returns false for every message type, whatever the payload.
            return false;
        }

        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Enter commits the typed text. Empty or non-numeric text, or a value outside the int
        /// range, is ignored.
        /// </summary>
        private void ampNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int parsedValue;
                // TryParse rejects text such as "12a" or "3000000000" without throwing. A valid
                // value goes to the widget, and if the widget raises IntValueChanged, that handler
                // updates NumericValue and notifies listeners.
                if (int.TryParse(ampNumericUpDown.WiGigNumericTextBox.Text, out parsedValue))
                {
                    ampNumericUpDown.IntValue = parsedValue;
                }
            }
        }

        private void ampCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            IsChecked = true;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }

        private void ampCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            IsChecked = false;
            if (AmpUserPWDNChangeEvent != null)
            {
                AmpUserPWDNChangeEvent(this, new EventArgs());
            }
        }

    }
}
