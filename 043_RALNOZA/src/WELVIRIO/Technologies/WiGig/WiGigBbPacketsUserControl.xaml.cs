/*
 * Collects baseband packet transmit settings for WiGig: packet count, silence, length, an MCS
 * index and a calibration-run flag. Each TextChanged handler passes its box's text to a string
 * property whose setter strips stray characters, reverts unparsable text, clamps numbers to the
 * min/max bounds the host sets, and writes the result back into the box. Combo and checkbox
 * changes are mirrored into McsIndex and FlagCalibRunActivate. The click and checkbox handlers
 * raise events that carry no data, so a subscriber gets the settings from the properties.
 * OnMessageRecieved handles no messages and returns false.
 */
using RALNOZA.QRCT.ModuleLib.Constants;
using RALNOZA.QRCT.ModuleLib.Interfaces;
using System;
using System.Windows;
using System.Windows.Controls;
namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Interaction logic for WiGigBbPacketsUserControl.xaml
    /// </summary>
    public partial class WiGigBbPacketsUserControl : GenericQRCTBase
    {
        #region declaration

        /// <summary>
        /// These fields hold the last accepted text, already cleaned and clamped, and the getters
        /// return it. Each stays null until its setter first stores a value.
        /// </summary>
        private string _numPacketsInput;
        private string _silenceInput;
        private string _lengthInput;
        /// <summary>
        /// Mirrors McsComboBox.SelectedIndex, and _flagCalibRunActivate mirrors the checkbox state.
        /// </summary>
        private int _mcsIndex;
        private bool _flagCalibRunActivate;

        #endregion

        public WiGigBbPacketsUserControl()
        {
            InitializeComponent();
        }
        #region Properties

        public string DisplayName { get { return "WiGig Baseband Packets"; } }

        public string Technology { get { return "WIGIG"; } }

        public ApplicationConstants.ControlType ControlType { get { return ApplicationConstants.ControlType.None; } }

        public override InitiateMessageSendDelegate InitiateMessageSend { get; set; }

        #endregion

        #region Events

        #endregion

        #region Methods
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        #endregion

        #region bb pkt parameter

        /// <summary>
        /// Both bounds default to 0, so until the host sets them every in-range number clamps to
        /// "0".
        /// </summary>
        public int minNumPackets { get; set; }
        public int maxNumPackets { get; set; }
        public string NumPacketsInput
        {
            get
            {
                return _numPacketsInput;
            }
            set
            {
                // Spaces and dots are stripped rather than rejected, so "1 2.5" becomes "125".
                value = value.Replace(" ", "");
                value = value.Replace(".", "");

                // A lone "-" or empty text is neither stored nor rewritten. This lets the user
                // type a leading minus or clear the box, while the getter keeps returning the
                // previous value.
                if (value != "-" && value != "")
                {
                    // A minus after the first character turns the whole text into "-1", which the
                    // clamp then moves to minNumPackets when that is above -1. For example, "5-3"
                    // becomes "-1".
                    if (value.Substring(1).Contains("-"))
                        value = "-1";

                    // Letters or numbers outside the int range fall back to the stored value; only
                    // in-range integers reach the clamp.
                    int parsedPackets;
                    if (!Int32.TryParse(value, out parsedPackets))
                        value = _numPacketsInput ?? minNumPackets.ToString();
                    // Clamp example: with maxNumPackets 1000, "2500" becomes "1000".
                    if (Int32.Parse(value) > maxNumPackets)
                        value = maxNumPackets.ToString();
                    else if (Int32.Parse(value) < minNumPackets)
                        value = minNumPackets.ToString();

                    _numPacketsInput = value;

                    // Shows the normalised value in the box. NumPacketsTextBox_TextChanged feeds
                    // the box text back into this setter, and because the text is already clamped
                    // it passes through unchanged.
                    NumPacketsTextBox.Text = _numPacketsInput;
                }
            }
        }

        public int minSilence { get; set; }
        public int maxSilence { get; set; }
        public string SilenceInput
        {
            get
            {
                return _silenceInput;
            }
            set
            {
                // RemoveSomeChar also strips "-", so silence can never be negative, and "2.5"
                // turns into "25".
                RemoveSomeChar(ref value);
                double parsedSilence;
                // Unparsable text reverts to the previous value, or to "" when none is stored.
                // Unlike NumPacketsInput, empty text is stored, so clearing the box clears the
                // value.
                if (value != "" && !Double.TryParse(value, out parsedSilence))
                    value = _silenceInput ?? "";
                if (value != "")
                {
                    // The value is parsed as a double but compared with the int bounds. For
                    // example, with maxSilence 50, "75" becomes "50".
                    if (Double.Parse(value) > maxSilence)
                        value = maxSilence.ToString();
                    else if (Double.Parse(value) < minSilence)
                        value = minSilence.ToString();
                }
                _silenceInput = value;
                SilenceTextBox.Text = SilenceInput;
            }
        }

        public int minLength { get; set; }
        public int maxLength { get; set; }
        public string LengthInput
        {
            get
            {
                return _lengthInput;
            }
            set
            {
                RemoveSomeChar(ref value);
                int parsedLength;
                // Parsing as Int32 means an overflowing entry such as "3000000000" reverts to the
                // previous length.
                if (value != "" && !Int32.TryParse(value, out parsedLength))
                    value = _lengthInput ?? "";
                if (value != "")
                {
                    if (Int32.Parse(value) > maxLength)
                        value = maxLength.ToString();
                    else if (Int32.Parse(value) < minLength)
                        value = minLength.ToString();
                }
                _lengthInput = value;
                LengthTextBox.Text = LengthInput;
            }
        }


        /// <summary>
        /// Property to handle Rate.
        /// </summary>
        public int McsIndex
        {
            get
            {
                return _mcsIndex;
            }
            set
            {
                _mcsIndex = value;
                // McsComboBox_SelectionChanged writes the selected index back into this property.
                // An index of -1 means no selection.
                McsComboBox.SelectedIndex = value;
            }
        }

        /// <summary>
        /// Flag to activate or not MfgCalibrationRun(true)
        /// </summary>
        public bool FlagCalibRunActivate
        {
            get
            {
                return _flagCalibRunActivate;
            }
            set
            {
                _flagCalibRunActivate = value;
                // Only the checkbox state changes here. FlagCalibRunChangeEvent is raised by the
                // PressChecked and PressUnChecked handlers, not by this setter.
                Flag_CalibRun.IsChecked = _flagCalibRunActivate;
            }
        }

        public bool ButtonTxPackets { get; set; }
        #endregion

        #region Events Definition

        /// <summary>
        /// Both events pass this control as sender with empty EventArgs, so any values a subscriber
        /// needs must be read from the properties.
        /// </summary>
        public event EventHandler TxPacketsClickedEvent;

        public event EventHandler FlagCalibRunChangeEvent;
        #endregion

        #region Private Methods

        /// <summary>
        /// Strips minus signs, spaces and dots in place through the ref parameter. The silence and
        /// length setters use it, so those inputs never carry a sign or decimal point.
        /// </summary>
        private void RemoveSomeChar(ref string value)
        {
            value = value.Replace("-", "");
            value = value.Replace(" ", "");
            value = value.Replace(".", "");

        }

        #endregion
        #region Command Handlings
        private void TxPackets_Click(object sender, RoutedEventArgs e)
        {
            if (TxPacketsClickedEvent != null)
            {
                TxPacketsClickedEvent(this, new EventArgs());
            }
        }

        private void NumPacketsTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            NumPacketsInput = NumPacketsTextBox.Text ;
          
        }

        private void SilenceTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            SilenceInput = SilenceTextBox.Text;
        }

        private void LengthTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            LengthInput = LengthTextBox.Text;
        }

        private void McsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            McsIndex = McsComboBox.SelectedIndex;
        }


        /// <summary>
        /// Both checkbox handlers update the flag before raising the event, so FlagCalibRunActivate
        /// already holds the new state when subscribers run.
        /// </summary>
        private void Flag_CalibRun_PressChecked(object sender, RoutedEventArgs e)
        {
            FlagCalibRunActivate = true;
            if (FlagCalibRunChangeEvent != null)
            {
                FlagCalibRunChangeEvent(this, new EventArgs());
            }
        }

        private void Flag_CalibRun_PressUnChecked(object sender, RoutedEventArgs e)
        { 
            FlagCalibRunActivate = false;
            if (FlagCalibRunChangeEvent != null)
            {
                FlagCalibRunChangeEvent(this, new EventArgs());
            }
        }

        #endregion
    }
}
