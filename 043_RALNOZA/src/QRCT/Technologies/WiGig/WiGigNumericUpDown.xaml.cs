using System;
using System.Windows;
using System.Windows.Controls;

namespace RALNOZA.QRCT.Technologies.WiGig
{
    /// <summary>
    /// An integer entry with up/down buttons, kept within MinimumIntValue..MaximumIntValue.
    /// </summary>
    public partial class WiGigNumericUpDown : UserControl
    {
        private int intValue;

        public event RoutedEventHandler IntValueChanged;
        public event RoutedEventHandler ValueChanged;

        public int MinimumIntValue { get; set; } = int.MinValue;
        public int MaximumIntValue { get; set; } = int.MaxValue;

        public int IntValue
        {
            get { return intValue; }
            set
            {
                int clamped = Math.Max(MinimumIntValue, Math.Min(MaximumIntValue, value));
                WiGigNumericTextBox.Text = clamped.ToString();
                if (clamped == intValue)
                    return;
                intValue = clamped;
                IntValueChanged?.Invoke(this, new RoutedEventArgs());
                ValueChanged?.Invoke(this, new RoutedEventArgs());
            }
        }

        public WiGigNumericUpDown()
        {
            InitializeComponent();
        }

        private void Up_Click(object sender, RoutedEventArgs e) { IntValue = intValue + 1; }

        private void Down_Click(object sender, RoutedEventArgs e) { IntValue = intValue - 1; }

        private void WiGigNumericTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            int typed;
            IntValue = int.TryParse(WiGigNumericTextBox.Text, out typed) ? typed : intValue;
        }
    }
}
