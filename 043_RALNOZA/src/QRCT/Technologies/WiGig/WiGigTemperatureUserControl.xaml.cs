using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// The baseband temperature readout, in C or F, shown red from WarningTemperatureC on.
    /// </summary>
    public partial class WiGigTemperatureUserControl : UserControl
    {
        public event EventHandler RefreshTemperatureClickedEvent;
        public event EventHandler SelectTypeOfTempeartureChangeEvent;

        public double WarningTemperatureC { get; set; } = 85;

        /// <summary>"C" or "F".</summary>
        public string TypeOfTemperature
        {
            get { return FahrenheitRadioButton.IsChecked == true ? "F" : "C"; }
        }

        /// <summary>The last temperature shown, in the selected unit.</summary>
        public double UpdateTemeperaturereVsType { get; set; }

        public WiGigTemperatureUserControl()
        {
            InitializeComponent();
        }

        public void UpdateWarningTemperature()
        {
            double limit = TypeOfTemperature == "C" ? WarningTemperatureC : WarningTemperatureC / 5 * 9 + 32;
            TempBbLabel.Foreground = UpdateTemeperaturereVsType >= limit ? Brushes.Red : Brushes.Black;
        }

        private void Refresh_Click(object sender, RoutedEventArgs e) { RefreshTemperatureClickedEvent?.Invoke(this, EventArgs.Empty); }

        private void Type_Checked(object sender, RoutedEventArgs e) { SelectTypeOfTempeartureChangeEvent?.Invoke(this, EventArgs.Empty); }
    }
}
