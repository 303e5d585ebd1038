/*
 * Code-behind for a WPF panel that relays edits of three IfCom stages and a GC value to
 * subscribers of its public events. Each stage handler stores a snapshot (ActiveStgNumber "1" to
 * "3", the stage text and the inverted power-down flag) and then raises either the value event or
 * the power-down event, which carry no data of their own. The GC text box is cleaned and clamped
 * on each key event. It is committed on Return or by the routed-event handler while skipLostFoucs
 * is false, and each commit goes through the clamping NumericValue setter before
 * IfCommonGcChangeEvent fires.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigBbIfCommon : GenericQRCTBase
    {
        public event EventHandler IfCommonStgChangeEvent;
        /// <summary>
        /// Raised by the three checkbox handlers with the same snapshot the value handlers write,
        /// so subscribers can tell the change type only by which event fired.
        /// </summary>
        public event EventHandler IfCommonStgPwdnEvent;
        public event EventHandler IfCommonGcChangeEvent;

        int _numericValue;
        

        /// <summary>
        /// False means the GC box holds key edits that are not yet committed. It starts true, so
        /// the routed-event handler is idle until a key is handled.
        /// </summary>
        bool skipLostFoucs = true;

        #region properties
        /// <summary>
        /// Both bounds default to 0, so until the host assigns them every committed GC value clamps
        /// to 0.
        /// </summary>
        public int minValueGC { get; set; }
        public int maxValueGC { get; set; }
        /// <summary>
        /// Clamps into the bounds and then shows the result in IfComGcValue. For example, with min
        /// 0 and max 15, 20 becomes 15.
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
                this.IfComGcValue.Text = _numericValue.ToString();
            }
        }
        #endregion properties

        //this method should remove some charactors
        private void RemoveSomeChar(ref string value)
        {
            // Removes minus signs, spaces and dots from the caller's string, writing the result
            // back through ref.
            value = value.Replace("-", "");
            value = value.Replace(" ", "");
            value = value.Replace(".", "");
        }

        /// <summary>
        /// Written only when a subscriber exists, just before an event is raised; the values stay
        /// null until the first stage event.
        /// </summary>
        public string ActiveStgNumber { get; set; }
        public string ActiveStgValue { get; set; }
        public string ActiveStgPWDN { get; set; }
        public string GcValue { get; set; }

        /// <summary>
        /// ActiveStgPWDN is "0" when the checkbox is checked and "1" otherwise, including the
        /// indeterminate state.
        /// </summary>
        private void IfComStage1_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgChangeEvent != null)
            {
                this.ActiveStgNumber = "1";
                this.ActiveStgValue = this.IfComStg1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgChangeEvent(this, new EventArgs());
            }
        }

        private void IfComStage2_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgChangeEvent != null)
            {
                this.ActiveStgNumber = "2";
                this.ActiveStgValue = this.IfComStg2.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg2.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgChangeEvent(this, new EventArgs());
            }
        }

        private void IfComStage3_ValueChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgChangeEvent != null)
            {
                this.ActiveStgNumber = "3";
                this.ActiveStgValue = this.IfComStg3.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg3.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgChangeEvent(this, new EventArgs());
            }
        }

        private void IfComStage1_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgPwdnEvent != null)
            {
                this.ActiveStgNumber = "1";
                this.ActiveStgValue = this.IfComStg1.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg1.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgPwdnEvent(this, new EventArgs());
            }
        }

        private void IfComStage2_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgPwdnEvent != null)
            {
                this.ActiveStgNumber = "2";
                this.ActiveStgValue = this.IfComStg2.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg2.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgPwdnEvent(this, new EventArgs());
            }
        }

        private void IfComStage3_PwdnChangeEvent(object sender, EventArgs e)
        {
            if (this.IfCommonStgPwdnEvent != null)
            {
                this.ActiveStgNumber = "3";
                this.ActiveStgValue = this.IfComStg3.NumericInput.Text;
                this.ActiveStgPWDN = (this.IfComStg3.CheckBox.IsChecked == true) ? "0" : "1";
                this.IfCommonStgPwdnEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// On each key event it strips '-', '.' and spaces, so only unsigned digits can be parsed.
        /// Return commits the value, while any other key only clamps the visible text; an empty box
        /// fails Double.TryParse and is left unchanged.
        /// </summary>
        private void IfComGC_ValueChangeEvent(object sender, System.Windows.Input.KeyEventArgs e)
        {
            this.skipLostFoucs = false;
            this.IfComGcValue.Text = this.IfComGcValue.Text.Replace("-", "");
            this.IfComGcValue.Text = this.IfComGcValue.Text.Replace(".", "");
            this.IfComGcValue.Text = this.IfComGcValue.Text.Replace(" ", "");
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Setting the flag to true before committing keeps the routed-event handler from
                // repeating this commit.
                this.skipLostFoucs = true;
                // A failed parse yields 0, for example for empty or overflowing text, and the
                // setter then clamps 0 into the range.
                int numVal; int.TryParse(this.IfComGcValue.Text, out numVal);
                this.NumericValue = numVal;
                if (this.IfCommonGcChangeEvent != null)
                {
                    // This path does not set GcValue; subscribers find the committed number in
                    // NumericValue.
                    this.IfCommonGcChangeEvent(this, new EventArgs());
                }
            }
            else
            {
                double gcVal;
                if (Double.TryParse(this.IfComGcValue.Text, out gcVal))
                {
                    // For example, with max 15, typing "17" replaces the text with "15" before any
                    // commit.
                    if (this.maxValueGC < gcVal)
                    {
                        this.IfComGcValue.Text = this.maxValueGC.ToString();
                    }
                    else if (this.minValueGC > gcVal)
                    {
                        this.IfComGcValue.Text = this.minValueGC.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// The routed-event overload commits uncommitted key edits in the same way as Return, then
        /// sets the flag back so the same edit is not committed twice.
        /// </summary>
        private void IfComGC_ValueChangeEvent(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.skipLostFoucs == false)
            {
                int numVal; int.TryParse(this.IfComGcValue.Text, out numVal);
                this.NumericValue = numVal;
                if (this.IfCommonGcChangeEvent != null)
                {
                    this.IfCommonGcChangeEvent(this, new EventArgs());
                }
                this.skipLostFoucs = true;
            }
        }

        public WiGigBbIfCommon()
        {
            InitializeComponent();
        }

        #region IQRCTCommunication Members - Methods
        public string DisplayName
        {
            get { return "WiGig BBIFCommon"; }
        }

        public string Technology
        {
            get { return "WIGIG"; }
        }

        /// <summary>
        /// Specifies the type of this control
        /// </summary>
        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get
            {
                return RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType.DedicatedControl;
            }
        }

        /// <summary>
        /// Holds the delegate the host assigns; nothing in this class calls it.
        /// </summary>
        public override RALNOZA.QRCT.ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend
        {
            get;set;
        }

        /// <summary>
        /// Returns false whatever the message type or data.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #endregion IQRCTCommunication Members - Methods
    }
}
