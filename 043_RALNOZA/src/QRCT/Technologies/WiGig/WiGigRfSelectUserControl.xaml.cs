using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// Picks the active RF module (0..7, -1 for none) and shows the baseband temperature.
    /// </summary>
    public partial class WiGigRfSelectUserControl : UserControl
    {
        public event EventHandler SelectionRFICChangedEvent;
        public event EventHandler RefreshTempRFICEvent;

        public int SelectedRFICIndex { get; set; } = -1;

        public string BbTemp
        {
            get { return Convert.ToString(BbTempLabel.Content); }
            set { BbTempLabel.Content = value; }
        }

        public WiGigRfSelectUserControl()
        {
            InitializeComponent();
        }

        private void RfId_Checked(object sender, RoutedEventArgs e)
        {
            SelectedRFICIndex = int.Parse((string)((RadioButton)sender).Tag);
            SelectionRFICChangedEvent?.Invoke(this, EventArgs.Empty);
        }

        private void RefreshTemp_Click(object sender, RoutedEventArgs e) { RefreshTempRFICEvent?.Invoke(this, EventArgs.Empty); }
    }
}
