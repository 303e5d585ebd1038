using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// One antenna chain of the RF antenna map: its edge gain, phase and distribution gain; each
    /// change raises the matching event for the map.
    /// </summary>
    public partial class WiGigGainPhaseUserControl : UserControl
    {
        public event EventHandler ChainPhaseChange;
        public event EventHandler ChainEdgeChange;
        public event EventHandler ChainDistChange;

        public int IndexChain { get; set; }
        public int Phase { get; set; }
        public string EdgeGain { get; set; }
        public int DistGain { get; set; }
        public float TssiValue { get; set; }

        /// <summary>Green while the chain's edge gain is set, grey when it is off.</summary>
        public Brush CircleColor
        {
            get { return string.IsNullOrEmpty(EdgeGain) || EdgeGain == "off" ? Brushes.Gray : Brushes.Green; }
        }

        public WiGigGainPhaseUserControl()
        {
            InitializeComponent();
        }

        private void EdgeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            EdgeGain = Convert.ToString(EdgeComboBox.SelectedItem);
            ChainEdgeChange?.Invoke(this, EventArgs.Empty);
        }

        private void PhaseTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int value;
            if (int.TryParse(PhaseTextBox.Text, out value) && value != Phase)
            {
                Phase = value;
                ChainPhaseChange?.Invoke(this, EventArgs.Empty);
            }
        }

        private void DistTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int value;
            if (int.TryParse(DistTextBox.Text, out value) && value != DistGain)
            {
                DistGain = value;
                ChainDistChange?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
