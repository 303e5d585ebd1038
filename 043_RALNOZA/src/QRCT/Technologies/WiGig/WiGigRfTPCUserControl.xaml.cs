using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Transmit power control: measures TSSI and runs a power offset of DeltaTPCValue dB.
    /// </summary>
    public partial class WiGigRfTPCUserControl : UserControl
    {
        public event EventHandler TSSIClickEvent;
        public event EventHandler TPCRunDeltaChangeEvent;

        public string TSSIValue
        {
            get { return TSSITextBox.Text; }
            set { TSSITextBox.Text = value; }
        }

        /// <summary>The offset typed in; 0 when it is not a number.</summary>
        public int DeltaTPCValue
        {
            get { int value; return int.TryParse(DeltaTextBox.Text, out value) ? value : 0; }
        }

        public WiGigRfTPCUserControl()
        {
            InitializeComponent();
        }

        private void Tssi_Click(object sender, RoutedEventArgs e) { TSSIClickEvent?.Invoke(this, EventArgs.Empty); }

        private void RunDelta_Click(object sender, RoutedEventArgs e) { TPCRunDeltaChangeEvent?.Invoke(this, EventArgs.Empty); }
    }
}
