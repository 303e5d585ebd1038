/*
 * Shows three calibration settings, a gain choice from a list and two integer values from up-down
 * controls, and raises a separate change event for each. Each widget handler copies the widget's
 * value into its property and then fires the matching event, so listeners read the updated
 * property. Property setters push values back into the widgets. XifGc does not return what it was
 * given: the setter takes a list index and stores a translated code. Text typed into either
 * up-down is committed only when Enter is pressed.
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
    /// Interaction logic for WiGigBbLOPowerCalibUserControl.xaml
    /// </summary>
    public partial class WiGigBbLOPowerCalibUserControl : GenericQRCTBase
    {
        int _xifGc;
        int _gcBias;
        int _loGc;

        public event EventHandler XifGcChangeEvent;
        public event EventHandler GcBiasChangeEvent;
        public event EventHandler LoGcChangeEvent;

        public int XifGc
        {
            set
            {
                // Maps a list index to a code: 1→4, 2→6, 3→7. Index 0, no selection (-1) and any
                // other value give 0. For example, choosing the third entry (index 2) stores 6,
                // and XifGc then returns 6.
                switch (value)
                {
                    case 1 :
                        _xifGc = 4;
                        break;
                    case 2 :
                        _xifGc = 6;
                        break;
                    case 3 :
                        _xifGc = 7;
                        break;
                    default:
                        _xifGc = 0;
                        break;
                }
                // The list receives the raw index, not the mapped code, so the highlighted entry
                // matches the index that was passed in.
                XifGcList.SelectedIndex = value;
            }
            get
            {
                return _xifGc;
            }
        }

        public int GcBias
        {
            set
            {
                _gcBias = value;
                GcBiasNumericUpDown.IntValue = _gcBias;
            }
            get
            {
                return _gcBias;
            }
        }

        public int LoGc
        {
            set
            {
                _loGc = value;
                LoGcNumericUpDown.IntValue = _loGc;
            }
            get
            {
                return _loGc;
            }
        }
        public WiGigBbLOPowerCalibUserControl()
        {
            InitializeComponent();
        }

        public string DisplayName { get { return ("WiGig LOPowerCalib"); } }
        public string Technology { get { return "WIGIG"; } }

        public ApplicationConstants.ControlType ControlType
        {
            get { return ApplicationConstants.ControlType.BuiltInTechnology; }
        }

        /// <summary>
        /// Returns false for every incoming message.
        /// </summary>
        public override bool OnMessageRecieved(string messageType, object suppliedData)
        {
            return false;
        }

        public override InitiateMessageSendDelegate InitiateMessageSend
        {
            get;
            set;
        }

        private void XifGc_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and the setter maps that to code 0.
            XifGc = XifGcList.SelectedIndex;
            if (XifGcChangeEvent != null)
            {
                XifGcChangeEvent(this, new EventArgs());
            }
        }

        private void GcBiasNumericUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            // The property is updated first, so GcBiasChangeEvent listeners read the new bias.
            GcBias = GcBiasNumericUpDown.IntValue;
            if (GcBiasChangeEvent != null)
            {
                GcBiasChangeEvent(this, new EventArgs());
            }
        }

        private void LoGcNumericUpDown_ValueChanged(object sender, RoutedEventArgs e)
        {
            LoGc = LoGcNumericUpDown.IntValue;
            if (LoGcChangeEvent != null)
            {
                LoGcChangeEvent(this, new EventArgs());
            }
        }

        /// <summary>
        /// Enter commits the typed text. Empty or non-numeric text is ignored.
        /// </summary>
        private void GcBiasNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int gcBiasValue;
                // Non-numeric or out-of-range text leaves the widget unchanged. A valid value is
                // handed to the widget, and if the widget raises ValueChanged, that handler
                // updates GcBias and fires GcBiasChangeEvent.
                if (int.TryParse(GcBiasNumericUpDown.WiGigNumericTextBox.Text, out gcBiasValue))
                {
                    GcBiasNumericUpDown.IntValue = gcBiasValue;
                }
            }
        }

        private void LoGcNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                int loGcValue;
                // Follows the same Enter-to-commit rule for the LoGc text, which feeds
                // LoGcNumericUpDown_ValueChanged when the widget reports the change.
                if (int.TryParse(LoGcNumericUpDown.WiGigNumericTextBox.Text, out loGcValue))
                {
                    LoGcNumericUpDown.IntValue = loGcValue;
                }
            }
        }

    }
}
