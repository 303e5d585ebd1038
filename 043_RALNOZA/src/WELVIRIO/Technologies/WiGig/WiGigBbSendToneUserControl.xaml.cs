using RALNOZA.WPF.Controls.CustomControls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using UserControl = System.Windows.Controls.UserControl;
using System.Windows.Input;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigBbSendToneUserControl.xaml
    /// </summary>
    public partial class WiGigBbSendToneUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Set when a ValueChanged handler has raised SendToneChangeParamsChangeEvent. The KeyUp
        /// handlers check it on Return so they do not report the same change a second time, and
        /// they clear it at the end of every key release in either box.
        /// </summary>
        private bool valueChange = false;

        private int iValue = 0;
        private int qValue = 0;

        /// <summary>
        /// Holds the MaxVal combo's selected index rather than a numeric limit, and _modeIndex
        /// likewise holds ModeCombo's index.
        /// </summary>
        private int _maxValue = 0;
        /// <summary>
        /// Mode is stored only through its property and is not tied to any control here.
        /// </summary>
        private string mode;
        private int _modeIndex = 0;

        public WiGigBbSendToneUserControl()
        {
            InitializeComponent();
        }

        #region Properties
        public string DisplayName
        {
            get
            {
                return "WiGig BB Send Tone";
            }
        }

        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.None;
            }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        #endregion

        #region Events

        #endregion

        #region Methods

        #endregion

        #region Event Handling

        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        public event EventHandler SendToneChangeEvent;
        public event EventHandler SendToneChangeParamsChangeEvent;

        public int IValue
        {
            get
            {
                return iValue;
            }
            set
            {
                iValue = value;
                // Pushes the value into the up-down so the host can preset it. QValue does the
                // same for freqBNumUpDown.
                freqANumUpDown.IntValue = iValue;
            }
        }

        public int QValue
        {
            get
            {
                return qValue;
            }
            set
            {
                qValue = value;
                freqBNumUpDown.IntValue = qValue;
            }
        }

        public int MaxValue
        {
            get
            {
                return _maxValue;
            }
            set
            {
                _maxValue = value;
                // The value is used as an index into MaxVal's items, and -1 clears the selection.
                MaxVal.SelectedIndex = value;
            }
        }

        public string Mode
        {
            get
            {
                return mode;
            }
            set
            {
                mode = value;
            }
        }

        public int ModeIndex
        {
            get
            {
                return _modeIndex;
            }
            set
            {
                _modeIndex = value;
                ModeCombo.SelectedIndex = _modeIndex;
            }
        }

        /// <summary>
        /// Only the KeyUp handlers read this. When it is true, pressing Return in either numeric
        /// box can raise SendToneChangeParamsChangeEvent.
        /// </summary>
        public bool ButtonSendTone
        {
            get;
            set;
        }


        /// <summary>
        /// Copies the up-down's value into IValue and notifies subscribers. valueChange is set only
        /// when a subscriber exists.
        /// </summary>
        private void iNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {

            IValue = freqANumUpDown.IntValue;
            if (SendToneChangeParamsChangeEvent != null)
            {
                SendToneChangeParamsChangeEvent(this, new EventArgs());
                valueChange = true;
            }


        }

        private void qNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            QValue = freqBNumUpDown.IntValue;

            if (SendToneChangeParamsChangeEvent != null)
            {
                SendToneChangeParamsChangeEvent(this, new EventArgs());
                valueChange = true;
                
            }


        }

        private void MaxVal_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            // Writes the index back through MaxValue, which reassigns the same SelectedIndex, then
            // notifies subscribers.
            MaxValue = MaxVal.SelectedIndex;
            
            if (SendToneChangeParamsChangeEvent != null)
            {
                SendToneChangeParamsChangeEvent(this, new EventArgs());

            }

        }

        private void ModeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ModeIndex = ModeCombo.SelectedIndex;

            if (SendToneChangeParamsChangeEvent != null)
            {
                SendToneChangeParamsChangeEvent(this, new EventArgs());

            }
        }

        /// <summary>
        /// The control keeps no on/off state of its own; the event only signals the click.
        /// </summary>
        private void On_Off_Click(object sender, RoutedEventArgs e)
        {
            if (SendToneChangeEvent != null)
            {
                SendToneChangeEvent(this, new EventArgs());
            }

        }
        #endregion
        #region Send Tone KeyUp validation 
        private void freqANumUpDown_KeyUp(object sender, KeyEventArgs e)
        {

            // Empty text and a lone "-" are left alone so typing can start with a minus.
            // valueChange is still cleared below.
            if (freqANumUpDown.WiGigNumericTextBox.Text != "-" && freqANumUpDown.WiGigNumericTextBox.Text != "")
            {
                // Dots and spaces are removed, so "1.5" becomes "15".
                freqANumUpDown.WiGigNumericTextBox.Text = freqANumUpDown.WiGigNumericTextBox.Text.Replace(".", "");
                freqANumUpDown.WiGigNumericTextBox.Text = freqANumUpDown.WiGigNumericTextBox.Text.Replace(" ", "");

                // Splitting on '-' gathers every minus into one leading sign. "12-3" splits into
                // "12","3" and becomes "-123", "-5" splits into "","5" and stays "-5", and "--"
                // becomes "-".
                var sArray = freqANumUpDown.WiGigNumericTextBox.Text.Split('-');
                freqANumUpDown.WiGigNumericTextBox.Text = (sArray.Length == 1) ? sArray[0] : ("-" + string.Join("", sArray));
                // Return replaces the typed text with the up-down's current IntValue. It then
                // raises the params event if ButtonSendTone is set and no ValueChanged handler has
                // reported a change since the last key release.
                if (e.Key == Key.Return)
                {
                    freqANumUpDown.WiGigNumericTextBox.Text = freqANumUpDown.IntValue.ToString();
                    if (ButtonSendTone && !valueChange)
                    {
                        SendToneChangeParamsChangeEvent(this, new EventArgs());
                    }
                }
                else if (freqANumUpDown.WiGigNumericTextBox.Text != "-")
                {
                    // On keys other than Return, the text is clamped to the up-down bounds on each
                    // release. For example, with MaximumIntValue 100, "250" becomes "100". Parsing
                    // as a double lets numbers beyond int range still be compared and clamped.
                    if (freqANumUpDown.MaximumIntValue < Double.Parse(freqANumUpDown.WiGigNumericTextBox.Text))
                    {
                        freqANumUpDown.WiGigNumericTextBox.Text = freqANumUpDown.MaximumIntValue.ToString();
                    }
                    else if (freqANumUpDown.MinimumIntValue > Double.Parse(freqANumUpDown.WiGigNumericTextBox.Text))
                    {
                        freqANumUpDown.WiGigNumericTextBox.Text = freqANumUpDown.MinimumIntValue.ToString();
                    }

                }
            }
            // Cleared on every key release, so only a ValueChanged between two key releases
            // suppresses the Return-triggered event.
            valueChange = false;
        }

        /// <summary>
        /// Applies the same cleanup, minus gathering, Return handling and clamping as
        /// freqANumUpDown_KeyUp to the Q box. Both handlers share valueChange, so a key release in
        /// either box clears it.
        /// </summary>
        private void freqBNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (freqBNumUpDown.WiGigNumericTextBox.Text != "-" && freqBNumUpDown.WiGigNumericTextBox.Text != "")
            {
                freqBNumUpDown.WiGigNumericTextBox.Text = freqBNumUpDown.WiGigNumericTextBox.Text.Replace(".", "");
                freqBNumUpDown.WiGigNumericTextBox.Text = freqBNumUpDown.WiGigNumericTextBox.Text.Replace(" ", "");

                var sArray = freqBNumUpDown.WiGigNumericTextBox.Text.Split('-');
                freqBNumUpDown.WiGigNumericTextBox.Text = (sArray.Length == 1) ? sArray[0] : ("-" + string.Join("", sArray));
                if (e.Key == Key.Return)
                {
                    freqBNumUpDown.WiGigNumericTextBox.Text = freqBNumUpDown.IntValue.ToString();
                    if (ButtonSendTone && !valueChange)
                    {
                        SendToneChangeParamsChangeEvent(this, new EventArgs());
                    }
                }
                else if (freqBNumUpDown.WiGigNumericTextBox.Text != "-")
                {
                    if (freqBNumUpDown.MaximumIntValue < Double.Parse(freqBNumUpDown.WiGigNumericTextBox.Text))
                    {
                        freqBNumUpDown.WiGigNumericTextBox.Text = freqBNumUpDown.MaximumIntValue.ToString();
                    }
                    else if (freqBNumUpDown.MinimumIntValue > Double.Parse(freqBNumUpDown.WiGigNumericTextBox.Text))
                    {
                        freqBNumUpDown.WiGigNumericTextBox.Text = freqBNumUpDown.MinimumIntValue.ToString();
                    }
                }
            }
            valueChange = false;
        }


        #endregion
    }
}
