#region Namespace Directives
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
#endregion

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigBbCalUserControl : GenericQRCTBase
    {
        /// <summary>
        /// Backing fields for the eight public properties; in this class they are assigned only
        /// inside those setters, which also update the matching control.
        /// </summary>
        private int _iq_i;
        private int _iq_q;
        private int _dc_i;
        private int _dc_q;
        private int _lo_i;
        private int _lo_q;
        private int _dd_Attn_I;
        private int _dd_Attn_Q;
        /// <summary>
        /// Constant strings; neither depends on any state of the control.
        /// </summary>
        public string DisplayName
        {
            get
            {
                return "WiGig BB Calibration";
            }
        }
        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }
        /// <summary>
        /// Always reports the main control type; unlike InitiateMessageSend and OnMessageRecieved
        /// it does not override a base member.
        /// </summary>
        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.MainControlType; }
        }

        /// <summary>
        /// Overrides the base member as a plain stored delegate with no added logic.
        /// </summary>
        public override RALNOZA.QRCT.ModuleLib.Interfaces.InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        /// <summary>
        /// Ignores both the message type and the supplied data and returns false for every call.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        /// <summary>
        /// Each event is shared by an I/Q pair: IqChangeEvent fires after either Iq_I or Iq_Q
        /// changes in its control, and likewise for Dc, Lo and the two Dd_Attn values, so a
        /// subscriber cannot tell which half changed.
        /// </summary>
        public event EventHandler DcChangeEvent;
        public event EventHandler IqChangeEvent;
        public event EventHandler AttenChangeEvent;
        public event EventHandler LoIqChangeEvent;
        /// <summary>
        /// The field is written before the control so that reading Iq_I on the next line yields the
        /// new value; e.g. setting Iq_I to 5 stores 5 and then shows 5. Swapping the two lines
        /// would push the old value instead.
        /// </summary>
        public int Iq_I
        {
            get { return _iq_i; }
            set
            {   
                _iq_i = value;
                Iq_I_GainNumUpDown.IntValue = Iq_I;
            }
        }
        public int Iq_Q
        {
            get { return _iq_q; }
            set
            {
                _iq_q = value;
                Iq_Q_GainNumUpDown.IntValue = Iq_Q;
            }
        }
        /// <summary>
        /// Same store-then-display order as Iq_I; the control is filled from the getter, so it
        /// shows what Dc_I returns.
        /// </summary>
        public int Dc_I
        {
            get { return _dc_i; }
            set
            {
                _dc_i = value;
                Dc_I_GainNumUpDown.IntValue = Dc_I;
            }
        }
        public int Dc_Q
        {
            get { return _dc_q; }
            set
            {
                _dc_q = value;
                Dc_Q_GainNumUpDown.IntValue = Dc_Q;
            }
        }
        public int Lo_I
        {
            get { return _lo_i; }
            set
            {
                _lo_i = value;
                Lo_I_GainNumUpDown.IntValue = Lo_I;
            }
        }
        public int Lo_Q
        {
            get { return _lo_q; }
            set
            {
                _lo_q = value;
                Lo_Q_GainNumUpDown.IntValue = Lo_Q;
            }
        }
        public int Dd_Attn_I
        {
            get { return _dd_Attn_I; }
            set
            {
                _dd_Attn_I = value;
                D_attn_I_GainNumUpDown.IntValue = Dd_Attn_I;
            }
        }
        public int Dd_Attn_Q
        {
            get { return _dd_Attn_Q; }
            set
            {
                _dd_Attn_Q = value;
                D_attn_Q_GainNumUpDown.IntValue = Dd_Attn_Q;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public WiGigBbCalUserControl()
        {
            // Creates the XAML controls that every property setter and handler dereferences, so
            // none of them can be used before this call.
            InitializeComponent();
        }
        #region Events Handlers
        /// <summary>
        /// Copies the control's number into Iq_Q, whose setter writes that same number back into
        /// the control. IqChangeEvent is raised afterwards, so subscribers already see the updated
        /// property value.
        /// </summary>
        private void Iq_Q_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Iq_Q = Iq_Q_GainNumUpDown.IntValue;
            // Skips raising when nothing is subscribed.
            if (this.IqChangeEvent != null)
            {
                IqChangeEvent(this, new EventArgs());
            }
        }
        private void Iq_I_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Iq_I = Iq_I_GainNumUpDown.IntValue;
            if (this.IqChangeEvent != null)
            {
                IqChangeEvent(this, new EventArgs());
            }
        }
        /// <summary>
        /// The Dc handlers follow the same copy-then-notify order and raise DcChangeEvent.
        /// </summary>
        private void Dc_I_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Dc_I = Dc_I_GainNumUpDown.IntValue;
            if (this.DcChangeEvent != null)
            {
                DcChangeEvent(this, new EventArgs());
            }
        }
        private void Dc_Q_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Dc_Q = Dc_Q_GainNumUpDown.IntValue;
            if (this.DcChangeEvent != null)
            {
                DcChangeEvent(this, new EventArgs());
            }
        }
        /// <summary>
        /// The Lo handlers follow the same copy-then-notify order and raise LoIqChangeEvent.
        /// </summary>
        private void Lo_I_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Lo_I = Lo_I_GainNumUpDown.IntValue;
            if (this.LoIqChangeEvent != null)
            {
                LoIqChangeEvent(this, new EventArgs());
            }
        }
        private void Lo_Q_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Lo_Q = Lo_Q_GainNumUpDown.IntValue;
            if (this.LoIqChangeEvent != null)
            {
                LoIqChangeEvent(this, new EventArgs());
            }
        }
        /// <summary>
        /// The Dd_Attn handlers follow the same copy-then-notify order and raise AttenChangeEvent.
        /// </summary>
        private void D_attn_I_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Dd_Attn_I = D_attn_I_GainNumUpDown.IntValue;
            if (this.AttenChangeEvent != null)
            {
                AttenChangeEvent(this, new EventArgs());
            }
        }
        private void D_attn_Q_GainNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            Dd_Attn_Q = D_attn_Q_GainNumUpDown.IntValue;
            if (this.AttenChangeEvent != null)
            {
                AttenChangeEvent(this, new EventArgs());
            }
        }
        /// <summary>
        /// Acts only on Return. Other keys leave the control unchanged, as does any text that
        /// int.TryParse rejects, such as empty text, letters, or a number outside the int range
        /// like 3000000000. For the text "12" the control's IntValue becomes 12.
        /// </summary>
        private void Iq_I_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Iq_I_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Iq_I_GainNumUpDown.IntValue = value;
            }
        }
        private void Iq_Q_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Iq_Q_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Iq_Q_GainNumUpDown.IntValue = value;
            }
        }
        private void Dc_I_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Dc_I_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Dc_I_GainNumUpDown.IntValue = value;
            }
        }
        private void Dc_Q_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Dc_Q_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Dc_Q_GainNumUpDown.IntValue = value;
            }
        }
        private void Lo_I_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Lo_I_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Lo_I_GainNumUpDown.IntValue = value;
            }
        }
        private void Lo_Q_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.Lo_Q_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.Lo_Q_GainNumUpDown.IntValue = value;
            }
        }
        private void D_attn_I_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.D_attn_I_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.D_attn_I_GainNumUpDown.IntValue = value;
            }
        }

        /// <summary>
        /// Although its name uses a lowercase q, this handler reads and writes
        /// D_attn_Q_GainNumUpDown.
        /// </summary>
        private void D_attn_q_GainNumUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            int value;
            if (e.Key == Key.Return && int.TryParse(this.D_attn_Q_GainNumUpDown.WiGigNumericTextBox.Text, out value))
            {
                this.D_attn_Q_GainNumUpDown.IntValue = value;
            }
        }

        #endregion
    }
}
