/*
 * Code-behind for a WPF panel that relays user edits of four IfMux stages, a GC value and a LoGc
 * value to whatever subscribes to its public events. Each stage handler first writes a snapshot
 * (ActiveStgNumber, ActiveStgValue, ActiveStgPWDN) and then raises one of two shared events, so
 * subscribers read the snapshot back from the sender. The GC text box is cleaned and clamped on
 * every key event. It is committed either on Return or by the routed-event handler when
 * skipLostFoucs is false; the commit runs through the clamping NumericValue setter. LoGc is kept
 * in step with LoGcNumericUpDown and announced through LoGcChangeEvent.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigBBTxIfMuxUserControl : GenericQRCTBase
    {
        /// <summary>
        /// All four stage value handlers raise this with empty EventArgs, so a subscriber can tell
        /// the stages apart only by ActiveStgNumber ("1", "2", "3_0" or "3_1").
        /// </summary>
        public event EventHandler IfMuxStgValueChangeEvent;
        public event EventHandler IfMuxStgPwdnChangeEvent;
        /// <summary>
        /// Raised after a GC commit, once GcValue holds the clamped number as a string.
        /// </summary>
        public event EventHandler IfMuxnGcChangeEvent;

        /// <summary>
        /// Backing value for NumericValue; in this class it is only ever written through the
        /// clamping setter.
        /// </summary>
        int _numericValue;


        /// <summary>
        /// False means the GC box has key edits that are not yet committed. It starts true, so the
        /// routed-event handler does nothing until a key event has cleared it.
        /// </summary>
        bool skipLostFoucs = true;

        #region properties
        /// <summary>
        /// Both bounds default to 0, so until the host sets them every committed GC value clamps to
        /// 0.
        /// </summary>
        public int minValueGC { get; set; }
        public int maxValueGC { get; set; }
        /// <summary>
        /// The setter clamps to the bounds and then mirrors the result into IfMuxGcValue. For
        /// example, with min 0 and max 31, 40 is stored as 31 and -3 as 0.
        /// </summary>
        public int NumericValue
        {
            get
            {
                return _numericValue;
            }
            set
            {
                if (value > this.maxValueGC)
                {
                    value = this.maxValueGC;
                }
                else if (value < this.minValueGC)
                {
                    value = this.minValueGC;
                }

                _numericValue = value;
                this.IfMuxGcValue.Text = _numericValue.ToString();
            }
        }

        /// <summary>
        /// The stage handlers overwrite this snapshot just before raising an event. It keeps the
        /// last values between events and stays null until the first event.
        /// </summary>
        public string ActiveStgNumber { get; set; }
        public string ActiveStgValue { get; set; }
        public string ActiveStgPWDN { get; set; }
        public string GcValue { get; set; }

        int _loGc;
        /// <summary>
        /// Setting LoGc also pushes the value into LoGcNumericUpDown.IntValue, so the property and
        /// the control show the same number.
        /// </summary>
        public int LoGc
        {
            get
            {
                return _loGc;
            }
            set
            {
                _loGc = value;

                this.LoGcNumericUpDown.IntValue = this._loGc;
            }

        }

        #endregion properties


        #region constructor

        public WiGigBBTxIfMuxUserControl()
        {
            this.InitializeComponent();
        }

        #endregion constructor

        #region Methods
        public string DisplayName
        {
            get { return "WiGig BBTxIfMux"; }
        }
        #region IQRCTCommunication Members

        public string Technology
        {
            get { return "WIGIG"; }
        }

        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get
            {
                return RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType.DedicatedControl;
            }
        }

        /// <summary>
        /// Holds the delegate the host assigns; no code in this class invokes it.
        /// </summary>
        public override RALNOZA.QRCT.ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend
        {
          get;set;
        }

        /// <summary>
        /// Returns false for every message type and ignores the supplied data.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }
        #endregion
        #endregion Methods

        /// <summary>
        /// When no subscriber is attached, this handler and the seven like it leave the snapshot
        /// untouched. ActiveStgPWDN is inverted: a checked box gives "0", while unchecked or
        /// indeterminate gives "1".
        /// </summary>
        private void IfMuxStg1_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgValueChangeEvent != null)
            {
                this.ActiveStgNumber = "1";
                this.ActiveStgValue = this.IfMuxStg1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgValueChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg2_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgValueChangeEvent != null)
            {
                this.ActiveStgNumber = "2";
                this.ActiveStgValue = this.IfMuxStg2.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg2.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgValueChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg3_0_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgValueChangeEvent != null)
            {
                this.ActiveStgNumber = "3_0";
                this.ActiveStgValue = this.IfMuxStg3_0.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg3_0.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgValueChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg3_1_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgValueChangeEvent != null)
            {
                this.ActiveStgNumber = "3_1";
                this.ActiveStgValue = this.IfMuxStg3_1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg3_1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgValueChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same snapshot as the value handler for this stage, but it raises
        /// IfMuxStgPwdnChangeEvent, so subscribers can tell a checkbox change from a value change.
        /// </summary>
        private void IfMuxStg1_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgPwdnChangeEvent != null)
            {
                this.ActiveStgNumber = "1";
                this.ActiveStgValue = this.IfMuxStg1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgPwdnChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg2_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgPwdnChangeEvent != null)
            {
                this.ActiveStgNumber = "2";
                this.ActiveStgValue = this.IfMuxStg2.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg2.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgPwdnChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg3_0_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgPwdnChangeEvent != null)
            {
                this.ActiveStgNumber = "3_0";
                this.ActiveStgValue = this.IfMuxStg3_0.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg3_0.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgPwdnChangeEvent(this, new EventArgs());
            }
        }

        private void IfMuxStg3_1_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfMuxStgPwdnChangeEvent != null)
            {
                this.ActiveStgNumber = "3_1";
                this.ActiveStgValue = this.IfMuxStg3_1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfMuxStg3_1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfMuxStgPwdnChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Handles each key event of the GC box. Removing '-', '.' and spaces leaves only unsigned
        /// whole numbers to parse. Return commits the value, while any other key only clamps the
        /// displayed text.
        /// </summary>
        private void IfMuxGC_ValueChangeEvent(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Cleared here so that the routed-event handler later commits edits that Return never
            // confirmed.
            this.skipLostFoucs = false;
            this.IfMuxGcValue.Text = this.IfMuxGcValue.Text.Replace("-", "");
            this.IfMuxGcValue.Text = this.IfMuxGcValue.Text.Replace(".", "");
            this.IfMuxGcValue.Text = this.IfMuxGcValue.Text.Replace(" ", "");
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Set back to true before committing, so the routed-event handler does not commit
                // and raise the event a second time.
                this.skipLostFoucs = true;

                // A failed parse leaves numVal at 0. Empty text, or an overflowing value such as
                // "99999999999", therefore becomes 0 and is then clamped up to minValueGC.
                int numVal; int.TryParse(this.IfMuxGcValue.Text, out numVal);
                this.NumericValue = numVal;
                if (this.IfMuxnGcChangeEvent != null)
                {
                    this.GcValue = this.NumericValue.ToString();
                    this.IfMuxnGcChangeEvent(this, new EventArgs());
                }
            }
            else
            {
                double typed;
                // Double is parsed here so that digit strings too long for int can still be
                // compared. For example, with max 63, typing "70" replaces the text with "63"; no
                // event is raised on this path.
                if (this.IfMuxGcValue.Text != "" && Double.TryParse(this.IfMuxGcValue.Text, out typed))
                {
                    if (this.maxValueGC < typed)
                    {
                        this.IfMuxGcValue.Text = this.maxValueGC.ToString();
                    }
                    else if (this.minValueGC > typed)
                    {
                        this.IfMuxGcValue.Text = this.minValueGC.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The routed-event overload does the same commit as the Return path, but only while
        /// skipLostFoucs is false, and then sets the flag back so it does not commit twice.
        /// </summary>
        private void IfMuxGC_ValueChangeEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.skipLostFoucs == false)
            {
                int numVal; int.TryParse(this.IfMuxGcValue.Text, out numVal);
                this.NumericValue = numVal;

                if (this.IfMuxnGcChangeEvent != null)
                {
                    this.GcValue = this.NumericValue.ToString();
                    this.IfMuxnGcChangeEvent(this, new EventArgs());
                }
                this.skipLostFoucs = true;
            }
        }

        public event EventHandler LoGcChangeEvent;

        /// <summary>
        /// KeyDown and KeyUp both parse the inner text box on Return and assign IntValue; text that
        /// does not parse leaves IntValue unchanged.
        /// </summary>
        private void LoGcNumericUpDown_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int loVal;
                if (int.TryParse(this.LoGcNumericUpDown.WiGigNumericTextBox.Text, out loVal))
                {
                    this.LoGcNumericUpDown.IntValue = loVal;
                }
            }
        }

        private void LoGcNumericUpDown_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                int loVal;
                if (int.TryParse(this.LoGcNumericUpDown.WiGigNumericTextBox.Text, out loVal))
                {
                    this.LoGcNumericUpDown.IntValue = loVal;
                }
            }
        }

        private void LoGcNumericUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            // Copies the control's value into LoGc, whose setter writes it back into the control,
            // and then raises LoGcChangeEvent so subscribers can read LoGc.
            this.LoGc = this.LoGcNumericUpDown.IntValue;

            if (this.LoGcChangeEvent != null)
            {
                this.LoGcChangeEvent(this, new EventArgs());
            }
        }
    }
}
