/*
 * Shows a labelled latch made of a radio button and a filled shape. Checking it darkens the
 * shape's fill and sets Enabled; unchecking it lightens the fill and clears Enabled. Setting
 * Enabled from code moves the radio button to match.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RALNOZA.QRCT.Technologies.WiGig.UserControls
{
    /// <summary>
    /// Interaction logic for WiGigLatchButtonUserControl.xaml
    /// </summary>
    public partial class WiGigLatchButtonUserControl : UserControl
    {
        private string _buttonName;
        private bool _enabled;
        /// <summary>
        /// Both handlers share this one brush, changing only its Color and reassigning it, so the
        /// fill shows the last state set.
        /// </summary>
        public SolidColorBrush brush = new SolidColorBrush();
        public WiGigLatchButtonUserControl()
        {
            InitializeComponent();
        }

        public string ButtonName
        {
            get { return this._buttonName; }
            set
            {
                this._buttonName = value;
                this.label.Content = ButtonName;
            }
        }

        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;

                if (Enabled)
                {
                    radioButton.IsChecked = true;
                }

                if (!Enabled)
                {
                    radioButton.IsChecked = false;
                }
            }
        }




        private void radioButton_Checked(object sender, RoutedEventArgs e)
        {
            brush.Color = Color.FromArgb(255, 151, 144, 144);
            // Setting Enabled here sets IsChecked to the value it already has, and WPF raises
            // Checked only on a change, so this does not recurse.
            Enabled = true;
            Button.Fill = brush;
        }

        private void radioButton_UnChecked(object sender, RoutedEventArgs e)
        {
            brush.Color = Color.FromArgb(255, 221, 221, 221);
            Enabled = false;
            Button.Fill = brush;
        }
    }
}
