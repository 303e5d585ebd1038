/*
 * Shows receive statistics as seventeen string values, each mirrored into its own read-out text
 * box when set, plus a packet count mirrored into a numeric up-down. The control computes and
 * fetches nothing itself. Its buttons and value changes only raise events with empty EventArgs,
 * and the string properties must be set from outside to change what is displayed. Of the handlers,
 * only the packet-count one also updates a property before notifying. The AGC handler raises its
 * event without touching RxAgc.
 */
#region Namespace Directives
using System;
using System.Windows;
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
#endregion

namespace RALNOZA.QRCT.Technologies.WiGig
{
    public partial class WiGigBbRxStatisticsUserControl : GenericQRCTBase
    {
        #region Private Data Members

        /// <summary>
        /// Backing fields for the display properties; each stays null until its setter runs, and
        /// the setter copies the new value into its text box.
        /// </summary>
        private string _inaSyncDp;
        private string _inaSyncCp;
        private string _sfdSyncSc;
        private string _sfdSyncCp;
        private string _sfdTimeoutDp;
        private string _sfdTimeoutCp;
        private string _crcOkSc;
        private string _crcOkCp;
        private string _crcErrorSc;
        private string _crcErrorCp;
        private string _berLastZeroSc;
        private string _berLastZeroCp;
        private string _berLastNonZeroSc;
        private string _berLastNonZeroCp;
        private string _per;
        private string _her;
        private string _der;
        /// <summary>
        /// Packet count shown in RxStatisticNumberOfPackets, kept in step with that control by both
        /// the property setter and the Changed handler.
        /// </summary>
        private int _rxStatisticNumPackets;

        #endregion

        #region Properties
        /// <summary>
        /// Six notification events. Each is raised with an empty EventArgs, so subscribers must
        /// read the properties for any value.
        /// </summary>
        public event EventHandler ClearRxStatsClick;
        public event EventHandler GetRxStatsClick;
        public event EventHandler GetRxFullStatsClick;
        public event EventHandler SetConfigureFullStatisticClick;
        public event EventHandler RxStatisticNumPacketsNumericUpDownChanged;
        /// <summary>
        /// Fixed label and technology strings, independent of any statistic.
        /// </summary>
        public event EventHandler RxAgcValueChanged;
        public string DisplayName
        {
            get
            {
                return "WiGig BB Rx Statistics";
            }
        }
        public string Technology
        {
            get
            {
                return "WIGIG";
            }
        }
        public RALNOZA.QRCT.ModuleLib.Constants.ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.MainControlType; }
        }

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
        /// The field is assigned first and the text box is filled from the field, so the box always
        /// shows what the getter returns. Every string property below repeats this pattern with its
        /// own text box.
        /// </summary>
        public string InaSyncDp
        {
            get { return _inaSyncDp; }
            set
            {
                _inaSyncDp = value;
                this.InaSyncDpTextBox.Text = this._inaSyncDp;
            }
        }

        public string InaSyncCp
        {
            get { return _inaSyncCp; }
            set
            {
                _inaSyncCp = value;
                this.InaSyncCpTextBox.Text = this._inaSyncCp;
            }
        }

        public string SfdSyncSc
        {
            get { return _sfdSyncSc; }
            set
            {
                _sfdSyncSc = value;
                this.SfdSyncScTextBox.Text = this._sfdSyncSc;
            }
        }

        public string SfdSyncCp
        {
            get { return _sfdSyncCp; }
            set
            {
                _sfdSyncCp = value;
                this.SfdSyncCpTextBox.Text = this._sfdSyncCp;
            }
        }

        public string SfdTimeoutDp
        {
            get { return _sfdTimeoutDp; }
            set
            {
                _sfdTimeoutDp = value;
                this.SfdTimeoutDpTextBox.Text = this._sfdTimeoutDp;
            }
        }

        public string SfdTimeoutCp
        {
            get { return _sfdTimeoutCp; }
            set
            {
                _sfdTimeoutCp = value;
                this.SfdTimeoutCpTextBox.Text = this._sfdTimeoutCp;
            }
        }

        public string CrcOkSc
        {
            get { return _crcOkSc; }
            set
            {
                _crcOkSc = value;
                this.CrcOkScTextBox.Text = this._crcOkSc;
            }
        }

        public string CrcOkCp
        {
            get { return _crcOkCp; }
            set
            {
                _crcOkCp = value;
                this.CrcOkCpTextBox.Text = this._crcOkCp;
            }
        }

        public string CrcErrorSc
        {
            get { return _crcErrorSc; }
            set
            {
                _crcErrorSc = value;
                this.CrcErrorScTextBox.Text = this._crcErrorSc;
            }
        }

        public string CrcErrorCp
        {
            get { return _crcErrorCp; }
            set
            {
                _crcErrorCp = value;
                this.CrcErrorCpTextBox.Text = this._crcErrorCp;
            }
        }

        /// <summary>
        /// The last-zero and last-nonzero pairs each split into Sc and Cp values with separate text
        /// boxes.
        /// </summary>
        public string BerLastZeroSc
        {
            get { return _berLastZeroSc; }
            set
            {
                _berLastZeroSc = value;
                this.BerLastZeroScTextBox.Text = this._berLastZeroSc;
            }
        }

        public string BerLastZeroCp
        {
            get { return _berLastZeroCp; }
            set
            {
                _berLastZeroCp = value;
                this.BerLastZeroCpTextBox.Text = this._berLastZeroCp;
            }
        }


        public string BerLastNonZeroSc
        {
            get { return _berLastNonZeroSc; }
            set
            {
                _berLastNonZeroSc = value;
                this.BerLastNonZeroScTextBox.Text = this._berLastNonZeroSc;
            }
        }

        public string BerLastNonZeroCp
        {
            get { return _berLastNonZeroCp; }
            set
            {
                _berLastNonZeroCp = value;
                this.BerLastNonZeroCpTextBox.Text = this._berLastNonZeroCp;
            }
        }

        /// <summary>
        /// PER, HER and DER are single values with no Sc/Cp split.
        /// </summary>
        public string PER
        {
            get { return _per; }
            set
            {
                _per = value;
                this.PERTextBox.Text = this._per;
            }
        }

        public string HER
        {
            get { return _her; }
            set
            {
                _her = value;
                this.HERTextBox.Text = this._her;
            }
        }

        public string DER
        {
            get { return _der; }
            set
            {
                _der = value;
                this.DERTextBox.Text = this._der;
            }
        }

        /// <summary>
        /// Unlike the string properties, this drives a numeric up-down through IntValue. The
        /// Changed handler below calls this setter with the control's own value, writing that same
        /// value back into the control.
        /// </summary>
        public int RxStatisticNumPackets
        {
            get { return _rxStatisticNumPackets; }
            set
            {
                _rxStatisticNumPackets = value;
                this.RxStatisticNumberOfPackets.IntValue = this._rxStatisticNumPackets;
            }
        }

        /// <summary>
        /// Plain auto-property with no control behind it; AgcNumUpDown_ValueChanged never assigns
        /// it, so it holds only what outside code sets.
        /// </summary>
        public int RxAgc { get; set; }

        #endregion Properties

        #region Constructor
        public WiGigBbRxStatisticsUserControl()
        {
            // Creates the named text boxes and controls that every property setter writes to, so
            // no setter can run before this call.
            InitializeComponent();
        }


        #endregion Constructor

        #region Events Handlers

        /// <summary>
        /// Raises ClearRxStatsClick only when something is subscribed; the control itself clears no
        /// fields or text boxes.
        /// </summary>
        private void ClearStats_Click(object sender, RoutedEventArgs e)
        {
            if (ClearRxStatsClick != null)
            {
                ClearRxStatsClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Only notifies subscribers; the displayed values change only if the properties are set
        /// later.
        /// </summary>
        private void GetStats_Click(object sender, RoutedEventArgs e)
        {
            if (GetRxStatsClick != null)
            {
                this.GetRxStatsClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Signals an AGC change without reading the AGC control or updating RxAgc, so subscribers
        /// cannot get the new value from this class.
        /// </summary>
        private void AgcNumUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            if (RxAgcValueChanged != null)
            {
                this.RxAgcValueChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises SetConfigureFullStatisticClick; it passes no packet count, so a subscriber must
        /// read RxStatisticNumPackets.
        /// </summary>
        private void SetConfigureFullStatistic_Click(object sender, RoutedEventArgs e)
        {
            if (null != SetConfigureFullStatisticClick)
            {
                SetConfigureFullStatisticClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Raises GetRxFullStatsClick with an empty EventArgs, and only if it has subscribers.
        /// </summary>
        private void GetFullStatistic_Click(object sender, RoutedEventArgs e)
        {
            if (null != GetRxFullStatsClick)
            {
                GetRxFullStatsClick(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies the up-down value into RxStatisticNumPackets before raising the event, so
        /// subscribers reading the property get the new count. For example, changing the control to
        /// 1000 makes RxStatisticNumPackets return 1000 when the event fires.
        /// </summary>
        private void RxStatisticNumPacketsNumericUpDown_Changed(object sender, RoutedEventArgs e)
        {
            RxStatisticNumPackets = this.RxStatisticNumberOfPackets.IntValue;
            if (null != RxStatisticNumPacketsNumericUpDownChanged)
            {
                this.RxStatisticNumPacketsNumericUpDownChanged(this, new EventArgs());
            }
        }
        #endregion
    }
}
