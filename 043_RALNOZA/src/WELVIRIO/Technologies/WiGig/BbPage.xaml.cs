/*
 * Provides the code-behind for a WiGig baseband settings page: WPF control handlers copy the
 * control's new value into a backing property and then raise a public, argument-less EventHandler,
 * so subscribers read the page's properties to learn what changed. Several property setters also
 * push values back into their controls, so the handlers and setters write to each other in turn.
 * Numeric row entry is filtered twice. The WiGigNumericTextBox class rejects typed characters
 * other than digits, minus and period, and a key-up step strips those symbols and clamps the text
 * to the control's limits. A separate flag keeps the Return key from raising the row event a
 * second time.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for BbPage.xaml
    /// </summary>
    public partial class BbPage : GenericQRCTBase
    {
        #region Constructor and Helper Functions 

        /// <summary>
        /// Each of these delegates is raised with this page as sender and a fresh, empty EventArgs,
        /// so the new value never travels in the event and has to be read from the matching
        /// property.
        /// </summary>
        public System.EventHandler BBRefreshEvent;
        public System.EventHandler DoInternalCalibAllEvent;
        public System.EventHandler ChannelSelectionEvent;
        public System.EventHandler TypeChannelSelectionEvent;
        public System.EventHandler BBWorkModeSelectEvent;
        public System.EventHandler EnableDisableTransmitEvent;
        public System.EventHandler McsLineupChangeEvent;
        public System.EventHandler TxRowChangeEvent;
        public System.EventHandler LoCalChangeEvent;
        public System.EventHandler DacChangeEvent;
        public System.EventHandler IfComChangeEvent;
        public System.EventHandler IfMuxChangeEvent;
        public System.EventHandler McsChange;
        public System.EventHandler McsListChange;
        public System.EventHandler RxLoGcNumericUpDownChangeEvent;
        public System.EventHandler BbRxCorrelatorClickEvent;

        public BbPage()
        {
            InitializeComponent();            
        }

        private int _bbWorkMmodeIndex;
        private int _txRowVal;
        private int _mcsLineupVal;
        private bool _cbBool;
        private bool _dmgBool;
        private int _prevCB12_EDMG;
        private int _rxLoGcVal;
        /// <summary>
        /// Holds the work mode that was active before the latest change. It starts as the literal
        /// "empty" until a real change happens.
        /// </summary>
        private string _bbWorkMmodePreivew = "empty";
        private string _bbWorkMmode = "";
        private string _bbSelectedChannel;
        private string _bbSelectedTypeChannel;
        private bool _enableTransmitter;
        /// <summary>
        /// Set by TxRowNumericUpDown_Changed and cleared by every TxRowNumericUpDown_KeyUp, so the
        /// Return key can tell whether the row event has already fired since the previous key-up.
        /// </summary>
        private bool valueLineUpChange = false;
        
        
        public String BbWorkModePreivew
        {
            get { return _bbWorkMmodePreivew; }
            set { _bbWorkMmodePreivew = value; }
        }

        /// <summary>
        /// The preview field is only updated when the new value differs: setting "A" then "B"
        /// leaves the preview at "A", and setting "B" again still leaves it at "A".
        /// </summary>
        public String BbWorkMode
        {
            get { return _bbWorkMmode; }
            set
            {
                if (_bbWorkMmode != value)
                {
                    _bbWorkMmodePreivew = _bbWorkMmode;
                }
                _bbWorkMmode = value;
            }
        }

        /// <summary>
        /// Writing this also sets the combo box's SelectedIndex, so assigning it in code moves the
        /// visible selection as well.
        /// </summary>
        public Int32 BbWorkModeIndex
        {
            get { return _bbWorkMmodeIndex; }
            set
            {
                _bbWorkMmodeIndex = value;
                BBWorkModeSelect.SelectedIndex = value;
            }
        }

        /// <summary>
        /// The setter writes the value into TxRowNumericUpDown, so any code that assigns this
        /// property also updates the control.
        /// </summary>
        public Int32 TxRowVal
        {
            get { return _txRowVal; }
            set
            {
                _txRowVal = value;
                TxRowNumericUpDown.IntValue = TxRowVal;
            }
        }

        public Int32 McsLineupVal
        {
            get { return _mcsLineupVal; }
            set
            {
                _mcsLineupVal = value;
                McsLineupNumericUpDown.IntValue = McsLineupVal;
            }
        }

        public bool CbBool
        {
            get { return _cbBool; }
            set
            {
                _cbBool = value;
            }
        }

        public bool DmgBool
        {
            get { return _dmgBool; }
            set
            {
                _dmgBool = value;
            }
        }

        /// <summary>
        /// The assigned value is always replaced by one of three constants. CbBool false gives 0x7.
        /// CbBool true with DmgBool true gives 0x0, and CbBool true with DmgBool false gives 0x4.
        /// CbBool and DmgBool must be set before this property for the result to reflect them.
        /// </summary>
        public int PrevCB12_EDMG
        {
            get { return _prevCB12_EDMG; }
            set
            {
                _prevCB12_EDMG = value;

                if (CbBool)
                {
                    if (DmgBool)
                    {
                        _prevCB12_EDMG = 0x0;
                    }
                    else
                    {
                        _prevCB12_EDMG = 0x4;
                    }
                }
                else
                {
                    _prevCB12_EDMG = 0x7;
                }
            }
        }

        public Int32 RxLoGcVal
        {
            get { return _rxLoGcVal; }
            set
            {
                _rxLoGcVal = value;
                RxLoGcNumericUpDown.IntValue = RxLoGcVal;
            }
        }

        /// <summary>
        /// DisplayName, Technology and ControlType return fixed values that identify this page as a
        /// WIGIG settings control.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return "WiGig BB Page";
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
                return ApplicationConstants.ControlType.Settings;
            }
        }

        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get; set;
        }

        /// <summary>
        /// Reports every incoming message as not handled by returning false, whatever its type or
        /// data.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #endregion

        #region Event Handler Functions 

        #region "BB Common Event Handler"
        /// <summary>
        /// Setting this selects the matching item in ChannelComboBox. If the string is not one of
        /// the items, WPF leaves the selection unchanged.
        /// </summary>
        public string BbSelectedChannel
        {
            get { return _bbSelectedChannel; }
            set
            {
                _bbSelectedChannel = value;
                ChannelComboBox.SelectedItem = BbSelectedChannel; 
            }
        }

        public string BbSelectedTypeChannel
        {
            get { return _bbSelectedTypeChannel; }
            set
            {
                _bbSelectedTypeChannel = value;
                TypeChannelComboBox.SelectedItem = BbSelectedTypeChannel;
            }
        }

        /// <summary>
        /// Both the enable and the disable buttons raise the same event, so the subscriber checks
        /// this flag to tell which action was requested.
        /// </summary>
        public bool EnableTransmitter
        {
            get { return _enableTransmitter; }
            set { _enableTransmitter = value; }
        }
        #endregion


         #region "BB Rx Tab Event Handler"

        private void RxAgcNumericUpDown_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void XifGcNumericUpDown_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        #endregion "BB Tab Event Handler"

        #region "BB Tx Tab Event Handler"

        private void McsLineupNumericUpDown_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        
        private void DacControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        #endregion

        #region "BB Common Event Handlers 2 "

        /// <summary>
        /// The refresh and calibrate-all buttons only forward the click when something has
        /// subscribed to their events.
        /// </summary>
        private void BB_RefreshButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BBRefreshEvent != null)
            {
                BBRefreshEvent(this, new EventArgs());
            }
        }

        private void InternalCalibAllButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (DoInternalCalibAllEvent != null)
            {
                DoInternalCalibAllEvent(this, new EventArgs());
            }
        }

        private void RefreshTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void FahrenheitRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void CelciusRadioButton_Checked(object sender, System.Windows.RoutedEventArgs e)
        {

        }

        private void ChannelComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // A null selection, for example while the item list is being replaced, is ignored, so
            // no event fires without a channel.
            if (ChannelComboBox.SelectedItem != null)
            {
                BbSelectedChannel = ChannelComboBox.SelectedItem.ToString();

                if (ChannelSelectionEvent != null)
                {
                    ChannelSelectionEvent(this, new EventArgs());
                }
            }
        }

        private void TypeChannelComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (TypeChannelComboBox.SelectedItem != null)
            {
                BbSelectedTypeChannel = TypeChannelComboBox.SelectedItem.ToString();

                if (TypeChannelSelectionEvent != null)
                {
                    TypeChannelSelectionEvent(this, new EventArgs());
                }
            }
        }

        private void BBWorkMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Assigning the property also writes SelectedIndex back to the combo box. Because the
            // value is unchanged, this does not start a new selection change.
            BbWorkModeIndex = BBWorkModeSelect.SelectedIndex;

            // An index of -1 means nothing is selected, so the mode string and the event are
            // skipped.
            if (BbWorkModeIndex != -1)
            {
                // Setting BbWorkMode here moves the old mode into the preview before subscribers
                // are notified, so they can compare the old and new modes.
                BbWorkMode = BBWorkModeSelect.SelectedItem.ToString();

                if (BBWorkModeSelectEvent != null)
                {
                    BBWorkModeSelectEvent(this, new EventArgs());
                }
            }
        }

        private void EnableTransmitButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Enable
            EnableTransmitter = true;

            if (EnableDisableTransmitEvent != null)
            {
                EnableDisableTransmitEvent(this, new EventArgs());
            }
        }

        private void DisableTransmitButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Disable
            EnableTransmitter = false;

            if (EnableDisableTransmitEvent != null)
            {
                EnableDisableTransmitEvent(this, new EventArgs());
            }
        }

        private void DacControl_Changed(object sender, EventArgs e)
        {
            if (DacChangeEvent != null)
            {
                DacChangeEvent(this, new EventArgs());
            }
        }

        private void TxRowNumericUpDown_Changed(object sender, System.Windows.RoutedEventArgs e)
        {
            TxRowVal = TxRowNumericUpDown.IntValue;
            if (TxRowChangeEvent != null)
            {
                TxRowChangeEvent(this, new EventArgs());
            }
            // This flag is set after the event is raised, so a following Return key-up can see
            // that the change was already reported.
            valueLineUpChange = true;
        }

        private void TxRowNumericUpDown_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The text is cleaned and clamped on every key-up, not just on Return, so the box
            // never keeps a minus sign or a value out of range.
            updateWiGigNumericUpDownPositiveOnly(ref TxRowNumericUpDown);
            if (e.Key == System.Windows.Input.Key.Return)
            {
                TxRowVal = TxRowNumericUpDown.IntValue;
                // If the Changed handler already reported this edit, Return would otherwise raise
                // the row event a second time for the same value.
                if(!valueLineUpChange)
                {
                    TxRowChangeEvent(this, new EventArgs());
                }
            }
            // The flag is cleared on every key-up, so each Return press only checks for a Changed
            // event since the previous key.
            valueLineUpChange = false;
        }

        private void McsLineupNumericUpDown_Changed(object sender, System.Windows.RoutedEventArgs e)
        {
            // The MCS lineup value is first synchronised from the control, so subscribers read the
            // current number.
            McsLineupVal = McsLineupNumericUpDown.IntValue;
            if (McsLineupChangeEvent != null)
            {
                McsLineupChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Removes minus signs, spaces and periods, then clamps the remaining digits to the
        /// control's integer limits. For example, "-12.5" becomes "125", and with MaximumIntValue
        /// 100 it becomes "100". The parameter is passed by ref, so the page's control field itself
        /// is the one edited.
        /// </summary>
        private void updateWiGigNumericUpDownPositiveOnly(ref WiGigNumericUpDown valueText)
        {
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace("-", "");
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace(" ", "");
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace(".", "");
            // An empty box is left as it is, so double.Parse is never called on an empty string.
            if(valueText.WiGigNumericTextBox.Text != "")
            {
                if (valueText.MaximumIntValue < double.Parse(valueText.WiGigNumericTextBox.Text))
                {
                    valueText.WiGigNumericTextBox.Text = valueText.MaximumIntValue.ToString();
                }
                else if (valueText.MinimumIntValue > double.Parse(valueText.WiGigNumericTextBox.Text))
                {
                    valueText.WiGigNumericTextBox.Text = valueText.MinimumIntValue.ToString();
                    
                }
            }
        }

        /// <summary>
        /// All three IF combiner stage controls raise the same IfComChangeEvent, so a subscriber
        /// cannot tell from the event which stage changed.
        /// </summary>
        private void IfComStage1_Changed(object sender, EventArgs e)
        {
            if (IfComChangeEvent != null)
            {
                IfComChangeEvent(this, new EventArgs());
            }

        }

        private void IfComStage2_Changed(object sender, EventArgs e)
        {
            if (IfComChangeEvent != null)
            {
                IfComChangeEvent(this, new EventArgs());
            }
        }

        private void IfComStage3_Changed(object sender, EventArgs e)
        {
            if (IfComChangeEvent != null)
            {
                IfComChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// All four IF mux stage controls, including both parts of stage 3, share IfMuxChangeEvent
        /// in the same way.
        /// </summary>
        private void IfMuxStage1_Changed(object sender, EventArgs e)
        {
            if (IfMuxChangeEvent != null)
            {
                IfMuxChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStage2_Changed(object sender, EventArgs e)
        {
            if (IfMuxChangeEvent != null)
            {
                IfMuxChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStage3_0_Changed(object sender, EventArgs e)
        {
            if (IfMuxChangeEvent != null)
            {
                IfMuxChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStage3_1_Changed(object sender, EventArgs e)
        {
            if (IfMuxChangeEvent != null)
            {
                IfMuxChangeEvent(this, new EventArgs());
            }
        }
        #endregion

        #region "BB Rx Tab Event Handler"

        private void RxLoGcNumericUpDown_Changed(object sender, System.Windows.RoutedEventArgs e)
        {
            // Like the other numeric handlers, this copies the control's value into the property
            // before notifying, and that setter writes the same value back into the control.
            RxLoGcVal = RxLoGcNumericUpDown.IntValue;
            if (RxLoGcNumericUpDownChangeEvent != null)
            {
                RxLoGcNumericUpDownChangeEvent(this, new EventArgs());
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Forwards the Rx correlator button click to subscribers only if there are any.
        /// </summary>
        private void BB_RxCorrelator_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (BbRxCorrelatorClickEvent != null)
            {
                BbRxCorrelatorClickEvent(this, new EventArgs());
            }
        }

        private void ForceAgcCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {

        }

    }
    /// <summary>
    /// A TextBox that filters typed input in its PreviewTextInput handler before the text reaches
    /// the box.
    /// </summary>
    public class WiGigNumericTextBox : TextBox 
    {
			
		public WiGigNumericTextBox() 
		{
			PreviewTextInput += WiGigNumericTextBox_PreviewTextInput;
		}


		private void WiGigNumericTextBox_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
		{
			// Marking the event handled blocks the input. It is rejected when it contains any
			// character other than a digit, a minus or a period.
			e.Handled = !AllowNumeric(e.Text);
		}
        private static bool AllowNumeric(string text)
        {
            // The character class matches anything outside 0-9, '-' and '.', so "5", "-3.2" and
            // "--" all pass while "a" or "1e" is rejected. Only the characters are checked, not
            // whether they form a valid number.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex (@"[^0-9\-\.]");
            return !regex.IsMatch(text);
        }
    }
}
