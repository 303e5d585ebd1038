/*
 * Backs a WPF panel of WiGig RF sector settings. Each integer property keeps a private copy and
 * pushes it into its numeric up-down control. The handlers copy control values back into those
 * properties and pass each button click, check box toggle or value change on as a parameterless
 * event for a host to handle. On every key release in a numeric entry, the typed text is cleaned
 * and clamped to the control's limits. Pressing Return then re-reads the value and raises the
 * change event only when no ValueChanged has fired since the previous KeyUp; three flags track
 * this, and every KeyUp clears its flag.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigRFSectorParamUserControl : GenericQRCTBase
    {

        /// <summary>
        /// Shared by the ETypeCommon, DTypeCommon and RTypeCommon handlers: each of their
        /// ValueChanged handlers sets it and each of their KeyUp handlers clears it. A ValueChanged
        /// on one of the three therefore suppresses the Return-key event on whichever of them next
        /// receives a KeyUp.
        /// </summary>
        private bool valueBaseChange = false;
        /// <summary>
        /// Same scheme, shared by the sector number and sector gain handlers.
        /// </summary>
        private bool valueSectorChange = false;
        /// <summary>
        /// Used only by the RTypeOffset handlers, so offset changes never interact with the other
        /// two flags.
        /// </summary>
        private bool valueRoffsetChange = false;

        #region Events

        /// <summary>
        /// Every event below is raised with this control as sender and empty EventArgs. Subscribers
        /// to value events read the matching property, which is always set before the event fires.
        /// </summary>
        public event EventHandler SysTxModeClick;
        
        public event EventHandler SysRxModeClick;
        
        public event EventHandler RfTxModeClick;
       
        public event EventHandler RfRxModeClick;
        
        public event EventHandler CorrelatorClicked;
        
        public event EventHandler RefreshClicked;

        public event EventHandler SectorNumChanged;

        public event EventHandler SectorGainChanged;

        public event EventHandler RTypeChanged;

        public event EventHandler UpdatAllRfChanged;

        public event EventHandler RxLineupSelectG0G1;

        public event EventHandler EtypeCommonChanged;

        public event EventHandler DtypeCommonChanged;

        public event EventHandler RtypeCommonChanged;

        public event EventHandler Add90PhaseRF;
        #endregion

        private int _sectorNumber;

        /// <summary>
        /// Setting the property also moves the up-down control, so a host can push a value into the
        /// display. Reading it returns the last value stored, not whatever text the control
        /// currently shows.
        /// </summary>
        public int SectorNumber
        {

            get { return this._sectorNumber; }
            set { 
                _sectorNumber = value;         
                SectorNumUpDown.IntValue = _sectorNumber;
            }
        }

        private int _sectorGain;

        public int SectorGain
        {
            get { return this._sectorGain; }
            set { 
                _sectorGain = value;              
                SectorGainNumUpDown.IntValue = _sectorGain;
            }
        }

        private int _rTypeOffset;

        public int RTypeOffset
        {
            get { return this._rTypeOffset; }
            set { 
                _rTypeOffset = value;
                RtypeOffset.IntValue = _rTypeOffset;
            }
        }
        
        private string _g0G1;
      
        /// <summary>
        /// Holds "G0" or "G1" after one of the receive-lineup buttons is clicked. It starts as null
        /// and is not shown in any control.
        /// </summary>
        public string G0G1
        {
            get { return this._g0G1; }
            set { 
                _g0G1 = value.ToString();
            }
        }

        private bool _updateAllRf;

        /// <summary>
        /// The two if blocks together set IsChecked to exactly the new value, keeping the check box
        /// in step with the flag.
        /// </summary>
        public bool UpdateAllRf
        {
            get { return this._updateAllRf; }
            set { 
                _updateAllRf = value;
                if(_updateAllRf)
                {
                    UpdateAllCheckBox.IsChecked = true;
                }
                if(!_updateAllRf)
                {
                    UpdateAllCheckBox.IsChecked = false;
                }
            }
        }

        private int _eTypeCommon;

        public int ETypeCommon
        {
            get { return this._eTypeCommon; }
            set {
                _eTypeCommon = value;
                EtypeCommon.IntValue = this._eTypeCommon;
            }
        }

        private int _dTypeCommon;

        public int DTypeCommon
        {
            get { return this._dTypeCommon; }
            set {
                _dTypeCommon = value;
                DtypeCommon.IntValue = this._dTypeCommon;        
            }
        }

        private int _rTypeCommon;

        public int RTypeCommon
        {
            get { return this._rTypeCommon; }
            set {
                _rTypeCommon = value;
                RtypeCommon.IntValue = this._rTypeCommon;
            }
        }


        public WiGigRFSectorParamUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixed identification strings and a fixed control type that a host can query.
        /// </summary>
        public string DisplayName
        {
            get { return "WiGig Mode Switch"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public ApplicationConstants.ControlType ControlType
        {
            get
            {
                return ApplicationConstants.ControlType.UserControl;
            }
        }

        /// <summary>
        /// Plain auto-property that stores whatever delegate is assigned to it.
        /// </summary>
        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Returns false for every message type and data, and no incoming message changes this
        /// panel.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }


        /// <summary>
        /// Each click handler here only forwards the click as its own event, and does nothing when
        /// no handler is subscribed.
        /// </summary>
        private void InitSysTxModeClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SysTxModeClick != null)
            {
                this.SysTxModeClick(this, new EventArgs());
            }
        }

        private void InitSysRxModeClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.SysRxModeClick != null)
            {
                this.SysRxModeClick(this, new EventArgs());
            }
        }

        private void CorrelatorClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.CorrelatorClicked != null)
            {
                this.CorrelatorClicked(this, new EventArgs());
            }
        }

        private void RefreshClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.RefreshClicked != null)
            {
                this.RefreshClicked(this, new EventArgs());
            }
        }

        private void InitRfRxModeClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.RfRxModeClick != null)
            {
                this.RfRxModeClick(this, new EventArgs());
            }
        }

        private void InitRfTxModeClick_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.RfTxModeClick != null)
            {
                this.RfTxModeClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies the new control value into SectorNumber and notifies subscribers. It then sets
        /// the flag so that a Return KeyUp following this change does not raise SectorNumChanged a
        /// second time.
        /// </summary>
        private void SectorNumUpDown_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SectorNumber = SectorNumUpDown.IntValue;
            if (this.SectorNumChanged != null)
            {
                this.SectorNumChanged(this, new EventArgs());
            }
            valueSectorChange = true;
        }

        /// <summary>
        /// Runs on every key release: first cleans and clamps the typed text, then on Return
        /// commits the control's IntValue. For example, if typing changes the value and fires
        /// ValueChanged, the Return that follows raises nothing more; if the value did not change,
        /// Return raises the event itself. The flag is cleared whatever the key, so only a
        /// ValueChanged between two consecutive KeyUps counts.
        /// </summary>
        private void SectorNumUpDown_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref SectorNumUpDown);

            if (e.Key == System.Windows.Input.Key.Return)
            {           
                this.SectorNumber = SectorNumUpDown.IntValue;
                // Raises the event here only if no ValueChanged fired since the last KeyUp and a
                // handler is subscribed.
                if (!valueSectorChange && this.SectorNumChanged != null)
                {
                    this.SectorNumChanged(this, new EventArgs());
                }
            }
            valueSectorChange = false;
        }
       

        /// <summary>
        /// Sets valueSectorChange rather than a gain-specific flag. It therefore also suppresses
        /// the Return event in SectorNumUpDown_KeyUp if that handler receives the next KeyUp.
        /// </summary>
        private void SectorGainNumUpDown_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SectorGain = SectorGainNumUpDown.IntValue;
            if (this.SectorGainChanged != null)
            {
                this.SectorGainChanged(this, new EventArgs());
            }
            valueSectorChange = true;
        }

        private void SectorGainNumUpDown_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref SectorGainNumUpDown);

            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.SectorGain = SectorGainNumUpDown.IntValue;
                // The event is raised only when a handler is subscribed.
                if (!valueSectorChange && this.SectorGainChanged != null)
                {
                    this.SectorGainChanged(this, new EventArgs());
                }
            }
            valueSectorChange = false;
        }

        /// <summary>
        /// Same pattern as the sector handlers, but with the offset's own flag.
        /// </summary>
        private void RTypeOffset_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RTypeOffset = RtypeOffset.IntValue;
            if (this.RTypeChanged != null)
            {
                this.RTypeChanged(this, new EventArgs());
            }
            valueRoffsetChange = true;
        }

        private void RTypeOffset_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref RtypeOffset);

            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.RTypeOffset = RtypeOffset.IntValue;
                if (!valueRoffsetChange && this.RTypeChanged != null)
                {
                    // The event is raised only when a handler is subscribed.
                    this.RTypeChanged(this, new EventArgs());
                }
            }
            valueRoffsetChange = false;
        }

        /// <summary>
        /// The string is stored before the event fires so a subscriber reading G0G1 sees the lineup
        /// just selected.
        /// </summary>
        private void Lineup_Rx_G0_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.G0G1 = "G0";
            if (this.RxLineupSelectG0G1 != null)
            {
                this.RxLineupSelectG0G1(this, new EventArgs());
            }
        }

        private void Lineup_Rx_G1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.G0G1 = "G1";
            if (this.RxLineupSelectG0G1 != null)
            {
                this.RxLineupSelectG0G1(this, new EventArgs());
            }
        }

        /// <summary>
        /// Both toggles raise the same UpdatAllRfChanged event. Subscribers tell them apart by
        /// reading UpdateAllRf, which is set first.
        /// </summary>
        private void UpdateAllCheckBox_Checked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.UpdateAllRf = true;
            if (this.UpdatAllRfChanged != null)
            {
                this.UpdatAllRfChanged(this, new EventArgs());
            }
        }

        private void UpdateAllCheckBox_UnChecked(object sender, System.Windows.RoutedEventArgs e)
        {
            this.UpdateAllRf = false;
            if (this.UpdatAllRfChanged != null)
            {
                this.UpdatAllRfChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Sets the shared valueBaseChange flag, so a Return in any of the three common-value
        /// entries can be suppressed by this change.
        /// </summary>
        private void EtypeCommon_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ETypeCommon = EtypeCommon.IntValue;
            if (this.EtypeCommonChanged != null)
            {
                this.EtypeCommonChanged(this, new EventArgs());
            }
            valueBaseChange = true;
        }

        private void EtypeCommon_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref EtypeCommon);

            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.ETypeCommon = EtypeCommon.IntValue;
                if (!valueBaseChange && this.EtypeCommonChanged != null)
                {
                    // The event is raised only when a handler is subscribed.
                    this.EtypeCommonChanged(this, new EventArgs());
                }
            }
            valueBaseChange = false;
        }

        /// <summary>
        /// Same pattern as EtypeCommon, using the shared valueBaseChange flag.
        /// </summary>
        private void DtypeCommon_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DTypeCommon = DtypeCommon.IntValue;
            if (this.DtypeCommonChanged != null)
            {
                this.DtypeCommonChanged(this, new EventArgs());
            }
            valueBaseChange = true;
        }

        private void DtypeCommon_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref DtypeCommon);

            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.DTypeCommon = DtypeCommon.IntValue;
                if (!valueBaseChange && this.DtypeCommonChanged != null)
                {
                    // The event is raised only when a handler is subscribed.
                    this.DtypeCommonChanged(this, new EventArgs());
                }
            }
            valueBaseChange = false;
        }

        /// <summary>
        /// Same pattern as EtypeCommon, using the shared valueBaseChange flag.
        /// </summary>
        private void RtypeCommon_ValueChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            this.RTypeCommon = RtypeCommon.IntValue;
            if (this.RtypeCommonChanged != null)
            {
                this.RtypeCommonChanged(this, new EventArgs());
            }
            valueBaseChange = true;
        }

        private void RtypeCommon_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            updateWiGigNumericUpDownPositiveOnly(ref RtypeCommon);

            if (e.Key == System.Windows.Input.Key.Return)
            { 
                this.RTypeCommon = RtypeCommon.IntValue;
                if (!valueBaseChange && this.RtypeCommonChanged != null)
                {
                    // The event is raised only when a handler is subscribed.
                    this.RtypeCommonChanged(this, new EventArgs());
                }
            }
            valueBaseChange = false;
        }

        /// <summary>
        /// Removes every '-', ' ' and '.' from the text, then clamps it against the control's
        /// integer limits, returning after the first clamp. For example, "-12.5" becomes "125", and
        /// with MaximumIntValue 100 the text is replaced by "100". With MinimumIntValue 5, "3"
        /// becomes "5". Empty text is left as it is and skips both checks.
        /// </summary>
        private void updateWiGigNumericUpDownPositiveOnly(ref  WiGigNumericUpDown valueText)
        {
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace("-", "");
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace(" ", "");
            valueText.WiGigNumericTextBox.Text = valueText.WiGigNumericTextBox.Text.Replace(".", "");

            if (valueText.WiGigNumericTextBox.Text != "")
            {
                // Double.Parse accepts digit strings longer than an int can hold, so an over-long
                // entry is still compared with the maximum and clamped.
                if (valueText.MaximumIntValue < Double.Parse(valueText.WiGigNumericTextBox.Text))
                {
                    valueText.WiGigNumericTextBox.Text = valueText.MaximumIntValue.ToString();
                    return;
                }

                if (valueText.MinimumIntValue > Double.Parse(valueText.WiGigNumericTextBox.Text))
                {
                    valueText.WiGigNumericTextBox.Text = valueText.MinimumIntValue.ToString();
                    return;
                }
            }
        }

        /// <summary>
        /// Forwards the click as Add90PhaseRF without changing any property.
        /// </summary>
        private void Add90Phase_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.Add90PhaseRF != null)
            {
                Add90PhaseRF(this, new EventArgs());
            }

        }
    }
}
